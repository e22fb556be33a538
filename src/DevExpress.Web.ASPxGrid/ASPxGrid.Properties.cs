using System;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
#if !PocketPC
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security.Permissions;
#endif
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.Web;
using DevExpress.Web.Internal;
using DevExpress.Web.Design;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid: ASPxWebDataControl,
#if !PocketPC
	IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner,
	ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
#else
	INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner,
	ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
#endif
//GridSettings settings properties
		#region Settings

		[
		Bindable(true), Category("Appearance"), DefaultValue(""),
		Description("Gets or sets the path to the grid control's background image."),
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
		public virtual string BackImageUrl {
			get { return ControlStyleCreated ? ((TableStyle)ControlStyle).BackImageUrl : String.Empty; }
			set { ((TableStyle)ControlStyle).BackImageUrl = value; }
		}

		[
		Bindable(true), Category("Appearance"), 
		DefaultValue(typeof(Color), "Highlight"),
		Description("Gets or sets the background color of the currently selected row within the grid control.")
		]
		public Color SelectedBackColor {
			get {
				object backColor = ViewState["SelBackColor"];
				return (backColor == null) ? Color.FromKnownColor(KnownColor.Highlight) : (Color)backColor;
			}
			set {
				if(value.IsKnownColor == false || value.ToKnownColor() != KnownColor.Highlight)
					ViewState["SelBackColor"] = value;
				else
					ViewState["SelBackColor"] = null;
			}
		}

		[
		Bindable(true), Category("Appearance"), 
		DefaultValue(typeof(Color), "HighlightText"),
		Description("Gets or sets the foreground color of the currently selected row within the grid control.")
		]
		public Color SelectedForeColor {
			get {
				object foreColor = ViewState["SelForeColor"];
				return (foreColor == null) ? Color.FromKnownColor(KnownColor.HighlightText) : (Color)foreColor;
			}
			set {
				if(value.IsKnownColor == false || value.ToKnownColor() != KnownColor.HighlightText)
					ViewState["SelForeColor"] = value;
				else
					ViewState["SelForeColor"] = null;
			}
		}

		[
		Bindable(true), Category("Appearance"), DefaultValue(BorderStyle.Dashed),
		Description("Gets or sets the style of the focused row border in the grid.")
		]
		public BorderStyle FocusedBorderStyle {
			get {
				object borderStyle = ViewState["FocusBrdStyle"];
				return (borderStyle == null) ? BorderStyle.Dashed : (BorderStyle)borderStyle;
			}
			set {
				if(value != BorderStyle.Dashed)
					ViewState["FocusBrdStyle"] = value;
				else
					ViewState["FocusBrdStyle"] = null;
			}
		}

		[
		Bindable(true), Category("Appearance"),
		DefaultValue(typeof(Color), "Highlight"),
		Description("Gets or sets the color of the focused row border in the grid.")
		]
		public Color FocusedBorderColor {
			get {
				object borderColor = ViewState["FocusBrdColor"];
				return (borderColor == null) ? Color.FromKnownColor(KnownColor.Highlight) : (Color)borderColor;
			}
			set {
				if(value.IsKnownColor == false || value.ToKnownColor() != KnownColor.Highlight)
					ViewState["FocusBrdColor"] = value;
				else
					ViewState["FocusBrdColor"] = null;
			}
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty), Category("Appearance"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Contains a set of flags controlling the appearance of grid control elements."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public AppearanceOptions AppearanceOptions {
			get {
				if(appearanceOptions == null) appearanceOptions = new AppearanceOptions(this);
				return appearanceOptions;
			}
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty), Category("Appearance"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets an object that contains the paths to the images displayed within the grid's bar buttons.")
		]
		public ASPxGridImages Images {
			get { return images ?? (images = new ASPxGridImages(this)); }
		}
		#endregion Settings

		#region Templates
		[
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate ItemTemplate {
			get { return itemTemplate; }
			set { itemTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate EditItemTemplate {
			get { return editItemTemplate; }
			set { editItemTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate GroupItemTemplate {
			get { return groupItemTemplate; }
			set { groupItemTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate HeaderTemplate {
			get { return headerTemplate; }
			set { headerTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate FooterTemplate {
			get { return footerTemplate; }
			set { footerTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridRowBtnCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate RowBtnTemplate {
			get { return rowBtnTemplate; }
			set { rowBtnTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridBarBtnCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate BarBtnTemplate {
			get { return barBtnTemplate; }
			set { barBtnTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridExpandBtnCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate ExpandBtnTemplate {
			get { return expandBtnTemplate; }
			set { expandBtnTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridStatusBarSectionCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate StatusBarSectionTemplate {
			get { return statusBarSectionTemplate; }
			set { statusBarSectionTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridTextCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate TitleTemplate {
			get { return titleTemplate; }
			set { titleTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridTextCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate GroupPanelTemplate {
			get { return groupPanelTemplate; }
			set { groupPanelTemplate = value; }
		}

		[
		TemplateContainer(typeof(ASPxGridPreviewCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null),
		Browsable(false)
		]
		public virtual ITemplate PreviewTemplate {
			get { return previewTemplate; }
			set { previewTemplate = value; }
		}
		#endregion Templates

		#region Options
		[
		DefaultValue(""), Category("Data"), 
		Description("Gets or sets a specific data member in a multimember data source to bind to a grid control."), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string DataMember {
			get { return dataMember; }
			set {
				dataMember = value;
				DataSourceChanged();
			}
		}
		[
		DefaultValue(""), Category("Data"),
		Description("Gets or sets the key field within the associated data source."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string DataKeyField {
			get {
				object keyField = ViewState["KeyFieldName"];
				return (keyField == null) ? String.Empty : (string)keyField;
			}
			set {
				ViewState["KeyFieldName"] = value;
				ResetRowListCreated();
			}
		}
		[
		DefaultValue(""), Category("Data"),
		Description("Determines the name of the Preview field."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string PreviewField {
			get {
				object previewFieldName = ViewState["PreviewField"];
				return (previewFieldName == null) ? String.Empty : (string)previewFieldName;
			}
			set {
				ViewState["PreviewField"] = (value != "") ? value : null;
				previewField = null;
				ResetControlsCreated();
			}
		}
		[
		DefaultValue("Drag a column header here to group by that column"), Category("Strings"),
		Description("Gets or sets the text displayed within the Group Panel when no grouping is applied."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string GroupPanelText {
			get {
				object groupPanelText = ViewState["GroupPanelText"];
				return (groupPanelText == null) ? "Drag a column header here to group by that column" : (string)groupPanelText;
			}
			set {
				ViewState["GroupPanelText"] = (value != "Drag a column header here to group by that column") ? value : null;
				ResetControlsCreated();
			}
		}
		[
		Category("Strings"),
		Description("Gets or sets the text displayed within the Title section of the ASPxGrid control."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), DefaultValue("")
		]
		public string TitleText {
			get {
				object objTitleText = ViewState["TitleText"];
				return (objTitleText == null) ? "" : (string)objTitleText;
			}
			set {
				ViewState["TitleText"] = (value != "")? value: null;
				ResetControlsCreated();
			}
		}
		string statusText = GridStrings.statusTextDef;
		[
		Category("Strings"), DefaultValue("Ok"),
		Description("Gets or sets the text displayed within a StatusBarSection of the StatusBarSectionType.Status type.")
		]
		public string StatusText {
			get {
				return statusText;
			}
			set {
				if(statusText != value) {
					statusText = value;
					Navigators_StatusTextChanged();
					ResetControlsCreated();
				}
			}
		}
		[
		Category("Strings"), DefaultValue(confirmDeleteMessage),
		Description("Gets or sets text of the confirmation dialog displayed when deleting a row."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string ConfirmDeleteMessage {
			get {
				object objConfirmDeleteMessage = ViewState["ConfDelMes"];
				return (objConfirmDeleteMessage == null) ? confirmDeleteMessage : (string)objConfirmDeleteMessage;
			}
			set {
				ViewState["ConfDelMes"] = (value != confirmDeleteMessage) ? value : null;
			}
		}
		[
		Category("Strings"), DefaultValue(confirmUnsavedChangesMessage),
		Description("Gets or sets the customizable text in the confirmation dialog which is displayed when an attempt to close a client browser's window which contains unsaved changes is made."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public string ConfirmUnsavedChangesMessage {
			get {
				object objConfirmSaveChangesMessage = ViewState["ConfChMes"];
				return (objConfirmSaveChangesMessage == null) ? confirmUnsavedChangesMessage : (string)objConfirmSaveChangesMessage;
			}
			set {
				ViewState["ConfChMes"] = (value != confirmUnsavedChangesMessage) ? value : null;
				if(UseInternalDataController())
					InternalDataController.ConfirmUnsavedChangesMessage = ConfirmUnsavedChangesMessage;
			}
		}

		#region Delimiters
		[
		Category("Delimiters"), DefaultValue("#"),
		Description("Gets or sets the string that separates the grid's postback arguments from each other.")
		]
		public string ArgsDelimiter {
			get { return argsDlmtr; }
			set {
				if(value != argsDlmtr) {
					argsDlmtr = value;
					OnArgsDelimiterChanged();
				}
			}
		}

		[
		Category("Delimiters"), DefaultValue("~"),
		Description("Gets or sets the string that separates the grid's postback arguments from each other.")
		]
		public string IdDelimiter {
			get { return idDlmtr; }
			set {
				if(value != idDlmtr) {
					idDlmtr = value;
					OnIdDelimiterChanged();
				}
			}
		}
		#endregion
		#endregion Options

		#region Buttons
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that contains tooltip texts for the button elements which can be displayed within the grid control."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public BarButtonToolTips ButtonToolTips {
			get {
				if(buttonToolTips == null) buttonToolTips = new BarButtonToolTips(this);
				return buttonToolTips;
			}
		}
		#endregion

		#region Paths
		[
		DefaultValue("/dxWebControls/Images/"),
		Description("Determines the root path of all images used by the ASPxGrid control.")
		]
		public string ImageFilesPath {
			get { return GetStringProperty("ImageFilesPath", GetDefaultImageFilesPath()); }
			set { SetStringProperty("ImageFilesPath", GetDefaultImageFilesPath(), value); }
		}

		[
		DefaultValue("/dxWebControls/Scripts/"),
		Description("Determines the virtual path of Java script files used by the grid.")
		]
		public string ScriptFilesPath {
			get { return GetStringProperty("ScriptFilesPath", GetDefaultScriptFilesPath()); }
			set { SetStringProperty("ScriptFilesPath", GetDefaultScriptFilesPath(), value); }
		}
		#endregion

		#region Columns
		[
		Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor)), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets the collection of column objects in the ASPxGrid control."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public ColumnCollection Columns {
			get {
				if(columnCollection == null) {
					if(columns == null) columns = new ColumnArray();
					columnCollection = new ColumnCollection(this, columns);
					if(IsTrackingViewState) ((IStateManager)columnCollection).TrackViewState();
				}
				return columnCollection;
			}
		}
		#endregion Columns

		#region ClientSideEvents
		[
		Description("Gets an object that lists the client-side events specific to the grid."),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public ASPxGridClientSideEvents ClientSideEvents {
			get { return clientSideEvents ?? (clientSideEvents = new ASPxGridClientSideEvents(this)); }
		}
		#endregion ClientSideEvents

	#region DataController
		protected internal bool IsBound { get { return DesignTime || DataController.IsBound; } }
		protected internal ASPxDataController InternalDataController {
			get {
				if(internalDataController == null) {
					internalDataController = (base.DataSource != null)
						? new ASPxDataController(this, lockDataControllerSynchronization)
						: new ASPxNullDataController(this);
					SynchronizeDataControllerProps();
					LinkToDataController(internalDataController, true);
				}
				return internalDataController;
			}
		}
		protected override ASPxDataController DataController {
			get {
				ResolveDataSource();
				if(fDataController != null && ((ASPxWebControlBase)fDataController).IsVisible())
					return fDataController;
				return InternalDataController;
			}
		}
		protected internal ASPxDataController DataControllerCore { get { return DataController; } }
		protected bool UseInternalDataController() { return fDataController == null || !((ASPxWebControlBase)fDataController).IsVisible(); }
	#endregion DataController

	#region Summaries
		protected internal Hashtable SummaryValues {
			get {
				if(summaryValues == null) summaryValues = new Hashtable();
				return summaryValues;
			}
		}
		internal int VisibleRowCount { get { return visibleCount; } }
		internal int ActualVisibleRowCount { get { return actualVisibleCount; } }
		internal int SummaryCount { get { return summaryCount; } set { summaryCount = value; } }
		[
		Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor)), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Represents a collection of summary items whose results are displayed within group rows."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)
		]
		public SummaryItemCollection GroupSummary {
			get {
				if(groupSummary == null) {
					groupSummary = new SummaryItemCollection(this, false);
					if(IsTrackingViewState) ((IStateManager)groupSummary).TrackViewState();
				}
				return groupSummary;
			}
		}
		internal SummaryItemCollection TotalSummary {
			get {
				if(totalSummary == null) {
					totalSummary = new SummaryItemCollection(this, true);
					if(IsTrackingViewState) ((IStateManager)totalSummary).TrackViewState();
				}
				return totalSummary;
			}
		}

		ColumnArray visibleColumns;
		internal ColumnArray VisibleColumns {
			get { return visibleColumns ?? (visibleColumns = new ColumnArray()); }
		}
		ColumnArray groupColumns;
		internal ColumnArray GroupColumns {
			get { return groupColumns ?? (groupColumns = new ColumnArray()); }
		}
		ColumnArray sortedColumns;
		internal ColumnArray SortedColumns {
			get { return sortedColumns ?? (sortedColumns = new ColumnArray()); }
		}
		internal ColumnArray InternalColumns {
			get { return internalColumns; }
		}
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowCollection Rows { get { CheckRowListCreated(); return rows; } }
		RowArray RootRows { get { return GetRootRows(); } }
		RowArray SelectedRows { get { return GetSelectedRows(); } }
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Row FirstVisibleRow { get { return GetFirstVisibleRow(); } set { SetFirstVisibleRow(value); } }
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Row FocusedRow { get { return GetFocusedRow(); } set { SetFocusedRow(value); } }
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Column FocusedColumn {
			get { return (focusedColumnIndex >= 0 && AutoGenerateColumns == false)? Columns[focusedColumnIndex] : null; }
			set { if(AutoGenerateColumns == false) SetFocusedColumn(value); }
		}
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataMode DataMode { get { return ReadOnly ? DataMode.WebDataBinding : DataController.DataMode; } }
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public int CurrentPageIndex {
			get {
				CheckRowListCreated();
				int pageSize = PageSize;
				if(pageSize == 0) return 0;	
				int rowsBeforeFVR = GetAbsoluteVisibleIndexByRowIndex(firstVisibleIndex);
				int result = rowsBeforeFVR / pageSize + ((rowsBeforeFVR % pageSize > 0)? 1: 0);
				return (result >= PageCount) ? PageCount - 1 : result;
			}
			set {
				CheckRowListCreated();
				if(value < 0) value = 0;
				if(value >= PageCount) value = PageCount - 1;
				int index = GetRowIndexByAbsoluteVisibleIndex(value * PageSize);
				if(index >= 0) FirstVisibleRow = rows[index];
			}
		}
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int PageCount {
			get {
				CheckRowListCreated();
				if(PageSize == 0) return 1;
				return visibleCount / PageSize + ((visibleCount % PageSize > 0)? 1: 0);
			}
		}
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ItemCollection Items {
			get {
				if(itemCollection == null) itemCollection = new ItemCollection();
				CheckControlsCreated(false);
				return itemCollection;
			}
		}
		internal string ImgSortAsc { get { return imgSortAsc; } }
		internal string ImgSortDesc { get { return imgSortDesc; } }
		internal string ImgGrouping { get { return imgGrouping; } }
		internal string ImgUngrouping { get { return imgUngrouping; } }
		internal int SortImgWidth { get { return sortImgWidth; } }
		internal int GroupImgWidth { get { return groupImgWidth; } }
		internal int ArrowImgWidth { get { return arrowImgWidth; } }
		internal bool ColumnsInitialized { get { return columnsInitialized; } }
		internal bool BarsInitialized { get { return barsInitialized; } }
		internal bool ChildControlsRestored { get { return childControlsRestored; } }
		internal int FirstColumnIndex { get { return firstColumnIndex; } }
		internal int SearchColumnIndex { get { return childControlsRestored ? restoredSearchColumn : searchColumn; } }
		internal int FocusedColumnIndex { get { return focusedColumnIndex; } }
		internal string SearchString { get { return childControlsRestored ? restoredSearchString : searchString; } }
		internal Color BrightBtnBorder { get { return brightBtnBorder; } }
		internal Color DarkBtnBorder { get { return darkBtnBorder; } }
		#endregion Summaries

//____ Properties _________________________________________________________

		#region Properties
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public override bool Enabled { get { return base.Enabled; } set { base.Enabled = value; ResetControlsCreated(); } }
		#endregion Properties
	}
}
