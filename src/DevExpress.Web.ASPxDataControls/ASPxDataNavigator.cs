/*
 * ASPxDataNavigator renders a one-row HTML table of bar items (buttons and status sections) that
 * drives navigation, editing, paging and searching on a data source implementing INavigatable,
 * plus INavigatableEx for paging. The data source reports changes through the INavigator
 * callbacks, and each of them only clears fControlsCreated. The table is then rebuilt lazily by
 * the next CreateControlHierarchy call, which runs in OnLoad, in OnPreRenderInternal, and in
 * Render at design time. While the source is bound, its state is read live and copied into
 * ViewState; while it is not, the state properties fall back to those copies and then to fixed
 * defaults. Clicks come back as postbacks to RaisePostBackEvent, which raises ButtonClick and,
 * unless a handler marks it handled, calls the matching navigation method.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxDataNavigatorDesigner))]
	[DefaultEvent("ButtonClick")]
	public class ASPxDataNavigator : 
			ASPxLinkedWebDataControl, INavigator,
			ISerialPropertiesOwner, IOptionsOwner, IClientSideEventsOwner, 
			INamingContainer, IPostBackEventHandler {
		/// <summary>
		/// Client handler formats whose {0} is replaced by RenderID in PrepareControlHierarchy; for
		/// a RenderID of nav1 the focus handler becomes OnDNGetFocus("nav1").
		/// </summary>
		protected const string GetFocusProcName = @"OnDNGetFocus(""{0}"")";
		protected const string LostFocusProcName = @"OnDNLostFocus(""{0}"")";
		protected const string MouseUpProcName = @"OnDNMouseUp(""{0}"")";
		/// <summary>
		/// Default delete prompt; the startup script writes confirmDeleteMessage only when
		/// ConfirmDeleteMessage differs from this text.
		/// </summary>
		protected const string DefaultConfirmDeleteMessage = "Delete record?";
		
		/// <summary>
		/// Keys into the inherited Events list; each key is a distinct object instance, so the
		/// three events never share handlers.
		/// </summary>
		private static readonly object EventButtonClick = new object();
		private static readonly object EventItemCommand = new object();
		private static readonly object EventItemCreated = new object();

		private DataNavigatorClientSideEvents clientSideEvents = null;
		/// <summary>
		/// False when built with the bool constructor and false. In that case item/option
		/// synchronization is skipped, ResolveDataSource and listener removal are skipped, commands
		/// are not raised as ItemCommand, and the script sets standAlone = false.
		/// </summary>
		private bool standAlone = true;
		private ITemplate buttonTemplate;
		/// <summary>
		/// Restored from request parameters in LoadViewState; -1 and the empty string mean nothing
		/// is focused, and the startup script then leaves them out.
		/// </summary>
		private int focusedEditorIndex = -1;
		private string focusedEditorKind = "";
		/// <summary>
		/// The table and its single row are built by CreateControlHierarchy and styled by
		/// PrepareControlHierarchy; both are null until the first build.
		/// </summary>
		private WebControl navigatorTable = null;
		private WebControl navigatorTableRow = null;
		private LookAndFeel lookAndFeel = null;
		private BarItemCollection barItems = null;
		/// <summary>
		/// Guard set while SynchronizeOptions or SynchronizeItems runs, so a nested call made
		/// during synchronization does nothing instead of starting another pass.
		/// </summary>
		private bool inItemsSynchronization = false;
		private BarButtons buttons = null; 
		private BarButtonImages images = null; 
		private BarButtonToolTips toolTips = null; 
		private BarStatusSectionCaptions statusSectionCaptions = null; 
		private BarStatusSections statusSections = null;
		private ITemplate statusSectionTemplate;
		/// <summary>
		/// Cleared by ControlsHierarchChanged and set at the end of a build; CreateControlHierarchy
		/// rebuilds only while it is false.
		/// </summary>
		protected bool fControlsCreated = false;

		public ASPxDataNavigator() : base() {
		}
		/// <summary>
		/// The standAlone flag set here is read by most members, so it should be fixed before the
		/// data source is assigned.
		/// </summary>
		public ASPxDataNavigator(bool standAlone) : base() {
			this.standAlone = standAlone;
		}

		/// <summary>
		/// Without a look-and-feel controller the control's own ImageFilesPath is used; otherwise
		/// the inherited lookup decides. GetScriptFilesPath below follows the same rule.
		/// </summary>
		protected internal override String GetImageFilesPath() {
			return (LookAndFeelControllerInternal == null) ? ImageFilesPath : base.GetImageFilesPath();
		}
		protected internal override String GetScriptFilesPath() {
			return (LookAndFeelControllerInternal == null) ? ScriptFilesPath : base.GetScriptFilesPath();
		}

		/// <summary>
		/// A data source is accepted only if it implements both interfaces, since binding needs the
		/// controller and navigation needs INavigatable.
		/// </summary>
		public override bool IsValidDataSourceType(object value) {
			return (value is IGetDataController) && (value is INavigatable);
		}

		/// <summary>
		/// Runs before the data source is replaced: detaches this navigator from the old source,
		/// and only a stand-alone navigator also removes itself as a listener.
		/// </summary>
		protected override void BeforeDataPropertyChanged() {
			if (fDataSource is INavigatable)
				(fDataSource as INavigatable).RemoveNavigator(this);
			if (standAlone && (fDataSource is IGetDataController))
				(fDataSource as IGetDataController).RemoveListener(this);
		}

		/// <summary>
		/// After the change, Bound is reset so the next CheckDataBound binds again. The new source
		/// gets this navigator registered, and the table is marked for rebuild.
		/// </summary>
		protected override void OnDataPropertyChanged() {
			Bound = false;
			if (standAlone)
				ResolveDataSource();
			if (fDataSource is INavigatable)
				(fDataSource as INavigatable).AddNavigator(this);
			ControlsHierarchChanged();
		}

		/// <summary>
		/// Virtual hook; when it returns true, PrepareControlHierarchy adds the accesskey, tabindex
		/// and focus/blur/mouseup handlers to the table.
		/// </summary>
		protected virtual bool CanFocus() {
			return true;
		}

		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether a postback occurs for a stand-alone data navigator when an end user clicks on its button.")]
		public bool AutoPostBack {
			// Stored in the property bag under this key with default false; it only takes effect
			// through IsAutoPostBack, that is, when no Navigatable is bound.
			get { return GetBooleanProperty("AutoPostBack", false); }
			set { SetBooleanProperty("AutoPostBack", false, value); }
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[TemplateContainer(typeof(ASPxBarButtonCell))]
		public virtual ITemplate ButtonTemplate {
			get { return buttonTemplate; }
			// Clears fControlsCreated so the next CreateControlHierarchy rebuilds the cells with
			// the new template.
			set {
				buttonTemplate = value;
				ControlsHierarchChanged();
			}
		}

		[Browsable(false)]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[TemplateContainer(typeof(ASPxBarStatusSectionCell))]
		public virtual ITemplate StatusSectionTemplate {
			get { return statusSectionTemplate; }
			set {
				statusSectionTemplate = value;
				ControlsHierarchChanged();
			}
		}

		[Category("Layout")]
		[DefaultValue(typeof(Unit), "24px")]
		[Description("Gets or sets the height of the buttons within the data navigator.")]
		public Unit ButtonHeight {
			get { return GetUnitProperty("ButtonHeight", Unit.Pixel(24)); }
			set { SetUnitProperty("ButtonHeight", Unit.Pixel(24), value); }
		}

		[Category("Layout")]
		[Description("Gets or sets the width of the buttons within the data navigator.")]
		[DefaultValue(typeof(Unit), "24px")]
		public Unit ButtonWidth {
			get { return GetUnitProperty("ButtonWidth", Unit.Pixel(24)); }
			set { SetUnitProperty("ButtonWidth", Unit.Pixel(24), value); }
		}

		[Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets the collection of bar items within the data navigator.")]
		[NotifyParentProperty(true)]
		public BarItemCollection BarItems {
			get {
				// Created on first access with this control as owner; BarItemsCollectionChanged is
				// the path by which collection edits resync options and trigger a rebuild.
				if (barItems == null)
					barItems = new BarItemCollection(this);
				return barItems;
			}
		}

		[Category("Layout")]
		[DefaultValue(0)]
		[Description("Gets or sets the amount of space between the bar items in the data navigator.")]
		public int BarItemSpacing {
			get { return GetIntProperty("BarItemSpacing", 0); }
			// Negative values are stored as 0. The value becomes the table's cellspacing and feeds
			// the pixel width correction in GetTotalWidthValue.
			set { SetIntProperty("BarItemSpacing", 0, (value >= 0) ? value : 0); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that lists the client-side events specific to the data navigator.")]
		[NotifyParentProperty(true)]
		public DataNavigatorClientSideEvents ClientSideEvents {
			get {
				// Lazily created. If view-state tracking has already started, the new object
				// starts tracking at once so changes made to it in this request are saved. The
				// other option objects below use the same pattern.
				if (clientSideEvents == null) {
					clientSideEvents = new DataNavigatorClientSideEvents(this);
					if (IsTrackingViewState)
						((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}

		[Category("Behavior")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Description("Gets or sets a value indicating whether to display a confirmation dialog when the end user tries to delete a row by clicking a BarButtonType.DeleteRow button.")]
		[DefaultValue(true)]
		public bool ConfirmDelete {
			get { return GetBooleanProperty("ConfirmDelete", true); }
			set { SetBooleanProperty("ConfirmDelete", true, value); }
		}

		[Description("Gets or sets the text of the confirmation dialog displayed when clicking a BarButtonType.DeleteRow button.")]
		[DefaultValue(DefaultConfirmDeleteMessage)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		public string ConfirmDeleteMessage {
			get { return GetStringProperty("ConfirmDeleteMessage", DefaultConfirmDeleteMessage); }
			set { SetStringProperty("ConfirmDeleteMessage", DefaultConfirmDeleteMessage, value); }
		}

		[Category("Behavior")]
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Description("Gets or sets a value specifying how the data navigator control should fit in the width specified for it, either by changing the width of the status sections only or the widths of all the bar items proportionally.")]
		public bool FixStatusSectionsWidth {
			// The stored key is FixWidth, not the property name; view state saved earlier is
			// looked up by this key.
			get { return GetBooleanProperty("FixWidth", false); }
			set { SetBooleanProperty("FixWidth", false, value); }
		}

		[Category("Behavior")]
		[Description("Gets or sets a value specifying whether the button template's contents are placed into a standard button element or rendered directly into a cell.")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool InstantiateTemplatesInButtons {
			// Stored under InstTemplInBtns; changing it forces a rebuild because it decides how
			// button templates are placed.
			get { return GetBooleanProperty("InstTemplInBtns", false); }
			set {
				SetBooleanProperty("InstTemplInBtns", false, value);
				ControlsHierarchChanged();
			}
		}

		[DefaultValue(true)]
		[Category("Behavior")]
		[Description("Gets or sets a value indicating where a bar item will be added in the collection (at the end or in its default position) when the corresponding option accessible via the ASPxDataNavigator.Buttons or ASPxDataNavigator.StatusSections property is enabled.")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool KeepRegularBarItemsOrder {
			get { return GetBooleanProperty("KeepRegularBarItemsOrder", true); }
			set { SetBooleanProperty("KeepRegularBarItemsOrder", true, value); }
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Appearance")]
		[NotifyParentProperty(true)]
		[Description("Gets the LookAndFeel object that manages the data navigator's appearance. ")]
		public LookAndFeel LookAndFeel {
			get {
				if (lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if (IsTrackingViewState)
						((IStateManager)lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}
		[Description("Gets an object that contains the paths to the images displayed within the data navigator's buttons.")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Behavior")]
		public BarButtonImages ButtonImages {
			get {
				if (images == null) {
					images = new BarButtonImages(this);
					if (IsTrackingViewState)
						((IStateManager)images).TrackViewState();
				}
				return images;
			}
		}
		[Description("Gets an object that contains Boolean properties specifying the visibility of the bar buttons within the data navigator. ")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		public BarButtons Buttons {
			get {
				if (buttons == null) {
					buttons = new BarButtons(this);
					if (IsTrackingViewState)
						((IStateManager)buttons).TrackViewState();
				}
				return buttons;
			}
		}
		[Description("Gets an object that contains tooltip texts for buttons which can be displayed within the data navigator.")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Behavior")]
		public BarButtonToolTips ButtonToolTips {
			get {
				if (toolTips == null) {
					toolTips = new BarButtonToolTips(this);
					if (IsTrackingViewState)
						((IStateManager)toolTips).TrackViewState();
				}
				return toolTips;
			}
		}
		[Description("Gets an object whose properties are used to control the visibility of the various status sections within the data navigator. ")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Behavior")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public BarStatusSections StatusSections {
			get {
				if (statusSections == null) {
					statusSections = new BarStatusSections(this);
					if (IsTrackingViewState)
						((IStateManager)statusSections).TrackViewState();
				}
				return statusSections;
			}
		}

		[Description("Gets an object that contains the default captions for status sections of the data navigator.")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Behavior")]
		public BarStatusSectionCaptions StatusSectionCaptions {
			get {
				if (statusSectionCaptions == null) {
					statusSectionCaptions = new BarStatusSectionCaptions(this);
					if (IsTrackingViewState)
						((IStateManager)statusSectionCaptions).TrackViewState();
				}
				return statusSectionCaptions;
			}
		}

		[Description("Gets or sets a value specifying whether a colon along with blank spaces are used to separate captions from their values within status sections.")]
		[Category("Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool ShowStatusSectionSeparator {
			// Stored under the short key ShowSSSeparator.
			get { return GetBooleanProperty("ShowSSSeparator", true); }
			set { SetBooleanProperty("ShowSSSeparator", true, value); }
		}

		[Description("Gets or sets the root path of all the images used by the data navigator control. ")]
		[DefaultValue(@"/dxWebControls/Images/")]
		public string ImageFilesPath {
			// The default comes from GetDefaultImageFilesPath on each access, and
			// ShouldSerializeImageFilesPath compares against the same value. ScriptFilesPath below
			// works the same way under key ScriptsPath.
			get { return GetStringProperty("ImagesPath", GetDefaultImageFilesPath()); }
			set { SetStringProperty("ImagesPath", GetDefaultImageFilesPath(), value); }
		}

		[Description("Gets or sets the virtual path to the Java script files used by the data navigator. ")]
		[DefaultValue(@"/dxWebControls/Scripts/")]
		public string ScriptFilesPath {
			get { return GetStringProperty("ScriptsPath", GetDefaultScriptFilesPath()); }
			set { SetStringProperty("ScriptsPath", GetDefaultScriptFilesPath(), value); }
		}

		/// <summary>
		/// Null when the data source does not implement the interface; most members check this
		/// before use.
		/// </summary>
		protected internal INavigatable Navigatable { 
			get { return DataSource as INavigatable; } 
		}
		protected internal INavigatableEx NavigatableEx { 
			get { return DataSource as INavigatableEx; } 
		}
		
		/// <summary>
		/// Same three-step lookup as the properties below: the live value while the source is
		/// bound, else the ViewState copy written by CreateControlHierarchy, else a fixed default
		/// (Browse here).
		/// </summary>
		protected internal DataMode DataMode {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.DataMode;
					else
						if (ViewState["DataMode"] != null)
							return (DataMode) ViewState["DataMode"];
				}
				return DataMode.Browse;
			}
		}
		/// <summary>
		/// Falls back to "Ok" when there is neither a bound source nor a saved copy.
		/// </summary>
		protected internal String StatusText {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.StatusText;
					else
						if (ViewState["StatusText"] != null)
							return (String) ViewState["StatusText"];
				}
				return "Ok";
			}
		}
		/// <summary>
		/// Defaults are 0 for the first visible index and 1 for the last index and the record
		/// count, so an unbound navigator still shows one record.
		/// </summary>
		protected internal int FirstVisibleIndex {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.FirstVisibleIndex;
					else
						if (ViewState["FirstVisibleIndex"] != null)
							return (int) ViewState["FirstVisibleIndex"];
				}
				return 0;
			}
		}
		protected internal int LastVisibleIndex {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.LastVisibleIndex;
					else
						if (ViewState["LastVisibleIndex"] != null)
							return (int) ViewState["LastVisibleIndex"];
				}
				return 1;
			}
		}
		protected internal int RecordCount {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.RecordCount;
					else
						if (ViewState["RecordCount"] != null)
							return (int) ViewState["RecordCount"];
				}
				return 1;
			}
		}
		/// <summary>
		/// The paging properties need INavigatableEx as well, while boundness is still read from
		/// INavigatable; each falls back to 1, except CurrentPageIndex, which falls back to 0.
		/// </summary>
		protected internal int PageSize {
			get {
				if ((Navigatable != null) && (NavigatableEx != null)) {
					if (Navigatable.IsBound)
						return NavigatableEx.PageSize;
					else
						if (ViewState["PageSize"] != null)
							return (int) ViewState["PageSize"];
				}
				return 1;
			}
		}
		protected internal int PageCount {
			get {
				if ((Navigatable != null) && (NavigatableEx != null)) {
					if (Navigatable.IsBound)
						return NavigatableEx.PageCount;
					else
						if (ViewState["PageCount"] != null)
							return (int) ViewState["PageCount"];
				}
				return 1;
			}
		}
		protected internal int CurrentPageIndex {
			get {
				if ((Navigatable != null) && (NavigatableEx != null)) {
					if (Navigatable.IsBound)
						return NavigatableEx.CurrentPageIndex;
					else
						if (ViewState["CurrentPageIndex"] != null)
							return (int) ViewState["CurrentPageIndex"];
				}
				return 0;
			}
		}
		protected internal int PageIndexButtonCount {
			get {
				if ((Navigatable != null) && (NavigatableEx != null)) {
					if (Navigatable.IsBound)
						return NavigatableEx.PageIndexButtonCount;
					else
						if (ViewState["PageIndexButtonCount"] != null)
							return (int) ViewState["PageIndexButtonCount"];
				}
				return 1;
			}
		}
		protected internal int RowCount {
			get {
				if ((Navigatable != null) && (NavigatableEx != null)) {
					if (Navigatable.IsBound)
						return NavigatableEx.RowCount;
					else
						if (ViewState["RowCount"] != null)
							return (int) ViewState["RowCount"];
				}
				return 1;
			}
		}
		protected internal int VisibleRowCount {
			get {
				if ((Navigatable != null) && (NavigatableEx != null)) {
					if (Navigatable.IsBound)
						return NavigatableEx.VisibleRowCount;
					else
						if (ViewState["VisibleRowCount"] != null)
							return (int) ViewState["VisibleRowCount"];
				}
				return 1;
			}
		}
		/// <summary>
		/// Without a source or saved copy, a new empty array is returned on every call.
		/// </summary>
		protected internal int[] SearchColumnIndexes {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.GetSearchColumnIndexes();
					else
						if (ViewState["SearchColumnIndexes"] != null)
							return (int[]) ViewState["SearchColumnIndexes"];
				}
				return new int[0];
			}
		}
		protected internal String[] SearchColumnCaptions {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.GetSearchColumnCaptions();
					else
						if (ViewState["SearchColumnCaptions"] != null)
							return (String[]) ViewState["SearchColumnCaptions"];
				}
				return new string[0];
			}
		}
		protected internal int CurrentSearchColumnIndex {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.GetCurrentSearchColumnIndex();
					else
						if (ViewState["CurrentSearchColumnIndex"] != null)
							return (int) ViewState["CurrentSearchColumnIndex"];
				}
				return 0;
			}
		}
		/// <summary>
		/// Falls back to the empty string when no search state exists.
		/// </summary>
		protected internal String CurrentSearchString {
			get {
				if (Navigatable != null) {
					if (Navigatable.IsBound)
						return Navigatable.GetCurrentSearchString();
					else
						if (ViewState["CurrentSearchString"] != null)
							return (String) ViewState["CurrentSearchString"];
				}
				return "";
			}
		}
		
		[Description("Fires when a button belonging to the data navigator is clicked. ")]
		[Category("Action")]
		public event BarButtonClickEventHandler ButtonClick {
			// Handlers live in the Events list under the static key and are invoked by
			// OnButtonClick.
			add { Events.AddHandler(EventButtonClick, value); }
			remove { Events.RemoveHandler(EventButtonClick, value); }
		}
		[Description("Fires when a control contained within a button template raises the Command event. ")]
		[Category("Action")]
		public event CellCommandEventHandler ItemCommand {
			add { Events.AddHandler(EventItemCommand, value); }
			remove { Events.RemoveHandler(EventItemCommand, value); }
		}
		[Description("Occurs when the data navigator's contents are created.")]
		public event DataNavigatorItemEventHandler ItemCreated {
			add { Events.AddHandler(EventItemCreated, value); }
			remove { Events.RemoveHandler(EventItemCreated, value); }
		}

		/// <summary>
		/// Only the PageIndexes type gets a multi-button cell that uses buttonIndex; every other
		/// type gets a plain cell and buttonIndex is ignored.
		/// </summary>
		protected internal virtual ASPxBarButtonCell CreateButtonTemplateContainer(BarButtonType buttonType, String imageUrl, String text, Unit width, Unit height, int buttonIndex) {
			if (buttonType == BarButtonType.PageIndexes)
				return new ASPxBarMultiButtonCell(this, null, buttonType, imageUrl, text, width, height, buttonIndex);
			return new ASPxBarButtonCell(this, null, buttonType, imageUrl, text, width, height);
		}

		protected internal virtual ASPxBarStatusSectionCell CreateStatusSectionTemplateContainer(BarStatusSectionType statusSectionType, String text, Unit width, Unit height) {
			return new ASPxBarStatusSectionCell(this, null, statusSectionType, text, width, height);
		}

		/// <summary>
		/// Items are synchronized from the Buttons and StatusSections options before view state and
		/// load run.
		/// </summary>
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			SynchronizeItems();
		}
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Builds the table during load. OnPreRenderInternal calls this again, and it rebuilds
			// only if something cleared fControlsCreated in between.
			CreateControlHierarchy();
		}

		/// <summary>
		/// Binds without forcing a rebind, and only when no bind has happened yet.
		/// </summary>
		protected void CheckDataBound() {
			if (!Bound)
				DataBindInternal(false);
		}

		/// <summary>
		/// The parameterless overload forces a rebind only at design time.
		/// </summary>
		public override void DataBind() {
			this.DataBindInternal(DesignTime);
		}
		public new virtual void DataBind(bool rebind) {
			this.DataBindInternal(rebind);
		}

		/// <summary>
		/// Runs the inherited bind steps first. The data controller is rebound only in client-side
		/// mode, when RebindingNeeded is set, or when forced, and the flag is then cleared. Bound
		/// is set last so CheckDataBound skips further binds.
		/// </summary>
		protected override void DataBindInternal(bool rebind) {
			base.DataBind();
			base.DataBindInternal(rebind);
			if ((DataController != null) && (DataController.ClientSideMode || RebindingNeeded || rebind)) {
				DataController.DataBind(rebind);
				RebindingNeeded = false;
			}
			Bound = true;
		}
		public BarItem GetItemByName(String itemName) {
			return BarItems.GetItemByName(itemName);
		}

		/// <summary>
		/// The key includes RenderID, so each navigator on a page registers its own startup script.
		/// </summary>
		string GetStartupScriptKey() {
			return "InitializeDataNavigator" + RenderID;
		}
		string CreateStartupScript(String dataControllerID, String navigatableID) {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID, dataControllerID, navigatableID));
		}
		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientDataNavigator";
		}
		/// <summary>
		/// Backslashes are escaped first so the ones added later are not doubled. Quotes and line
		/// breaks are escaped, and '&lt;' becomes \x3C so a string holding &lt;/script&gt; cannot
		/// end the script block; a"b becomes a\"b.
		/// </summary>
		static string EscapeScriptString(string value) {
			return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3C");
		}
		/// <summary>
		/// Builds the client constructor call and then adds only settings that differ from client
		/// defaults. For ScriptID nav and RenderID nav1, the first line reads var nav = new
		/// ASPxClientDataNavigator("nav1","dc1", "grid1"); when rendering client side.
		/// </summary>
		String InitializeClientScriptObject(String localVarName, String dataControllerID, String navigatableID) {
			string navigatorCoreClass = IsClientSideRender() ? GetClientScriptObjectClass() : "ASPxDataNavigatorCore";
			string scriptString = "var " + localVarName + " = new " + navigatorCoreClass + @"(""" + RenderID + @""",""" + dataControllerID + @""", """ + navigatableID + @""");" + "\n";
			if (!standAlone)
				scriptString += localVarName + ".standAlone = false;\n";
			if (Focused)
				scriptString += localVarName+ ".focused = true;\n";
			// The index is written as a quoted string, not a number.
			if (focusedEditorIndex != -1)
				scriptString += localVarName + ".focusedEditorIndex = \"" + focusedEditorIndex + "\";\n";
			if (focusedEditorKind != "")
				scriptString += localVarName + ".focusedEditorKind = \"" + EscapeScriptString(focusedEditorKind) + "\";\n";
			if (IsClientSideRender())
				scriptString += localVarName + ".clientMode = true;\n";
			// When confirmation is off the message is not written at all; otherwise it is written
			// only when customized.
			if (!ConfirmDelete)
				scriptString += localVarName + ".confirmDelete = false;\n";
			else if (ConfirmDeleteMessage != DefaultConfirmDeleteMessage)
				scriptString += localVarName + ".confirmDeleteMessage=\"" + EscapeScriptString(ConfirmDeleteMessage) + "\";\n";
			// IsClientSideMode returns false when Navigatable is null, so the && keeps Navigatable
			// from being read as null here and below.
			if (IsClientSideMode() && Navigatable.IsIncrementalSerach())
				scriptString += localVarName + ".incrementalSearch = true;\n";
				
			// Each visible item adds its own setup lines, while barItemCount counts all items,
			// including hidden ones, and is written only for server rendering.
			for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
				if (BarItems[btnIndex].GetVisible())
					scriptString += BarItems[btnIndex].CreateItemStartupScript(localVarName);
			if (!IsClientSideRender())
				scriptString += localVarName + ".barItemCount=" + BarItems.Count + ";\n";
			if (IsClientSideRender())
				scriptString += ClientSideEvents.GetStartupScript(localVarName);
			if (IsClientSideMode() && Navigatable.PostBackOnEnteringEditMode)
				scriptString += localVarName + ".postBackOnEnteringEditMode = true;\n";
			if (IsClientSideMode() && Navigatable.PostBackOnPostingDataChanges)
				scriptString += localVarName + ".postBackOnPostingDataChanges = true;\n";
			// Gives the client the overall width and the width left for status sections, in the
			// control's unit, so it can lay them out the same way the server does.
			if (IsClientSideMode() && FixStatusSectionsWidth && CanFixWidth()) {
				scriptString += localVarName + ".totalWidth = " + Utils.GetUnitScript(Width) + ";\n";
				scriptString += localVarName + ".fixedWidth = " + Utils.GetUnitScript(new Unit(GetTotalWidthValue(), Width.Type)) + ";\n";
			}
			return scriptString;
		}
		/// <summary>
		/// Order matters. Binding comes first so the state copied in CreateControlHierarchy is
		/// current. The table is then rebuilt if needed and styled, and GetPostBackEventReference
		/// makes the page emit postback support. The shared scripts, this navigator's startup
		/// script and each visible item's script are registered after that.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			CheckDataBound();
			base.OnPreRenderInternal(e);
			CreateControlHierarchy();
			PrepareControlHierarchy();
			GetPage().GetPostBackEventReference(this, "");
			NavigatorScriptsRegistrator.RegisterNavigatorScripts(this.Page, GetScriptFilesPath(), IsClientSideRender());
			// Empty ids are passed when there is no controller outside client-side mode, or no
			// Navigatable.
			String dataControllerID = (DataController != null) && IsClientSideMode() ? DataController.RenderID : "";
			String navigatableID = Navigatable != null ? Navigatable.GetName() : "";
			ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), CreateStartupScript(dataControllerID, navigatableID));
			for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
				if (BarItems[btnIndex].GetVisible())
					BarItems[btnIndex].RegisterScript(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
		}

		/// <summary>
		/// At design time the hierarchy is rebuilt here before rendering. The contents are written
		/// only when there is at least one item.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			if (DesignTime)
				CreateControlHierarchy();
			PrepareControlHierarchy();
			if (BarItems.Count > 0)
				RenderContents(writer);
		}

		/// <summary>
		/// Rebuilds only when flagged and items exist. The table and row replace all child
		/// controls, each visible item adds its cells to the row, and ItemCreated receives the row.
		/// </summary>
		protected virtual void CreateControlHierarchy() {
			if (!fControlsCreated && (BarItems.Count > 0)) {
				Controls.Clear();
				navigatorTable = new WebControl(HtmlTextWriterTag.Table);
				Controls.Add(navigatorTable);
				navigatorTableRow = new WebControl(HtmlTextWriterTag.Tr);
				navigatorTable.Controls.Add(navigatorTableRow);
				for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
					if (BarItems[btnIndex].GetVisible())
						BarItems[btnIndex].CreateItemHierarchy(navigatorTableRow);
				DataNavigatorItemEventArgs e = new DataNavigatorItemEventArgs(navigatorTableRow);
				OnItemCreated(e);
				// While bound, the current state is copied into ViewState so the fallback getters
				// show the same values on requests where the source is not bound. The getters read
				// live values here because the source is bound.
				if ((Navigatable != null) && Navigatable.IsBound) {
					ViewState["DataMode"] = DataMode;
					ViewState["StatusText"] = StatusText;
					ViewState["FirstVisibleIndex"] = FirstVisibleIndex;
					ViewState["LastVisibleIndex"] = LastVisibleIndex;
					ViewState["RecordCount"] = RecordCount;
					ViewState["SearchColumnIndexes"] = SearchColumnIndexes;
					ViewState["SearchColumnCaptions"] = SearchColumnCaptions;
					ViewState["CurrentSearchColumnIndex"] = CurrentSearchColumnIndex;
					ViewState["CurrentSearchString"] = CurrentSearchString;
					// The paging fields are copied only when the source implements INavigatableEx,
					// matching the condition in their getters.
					if (NavigatableEx != null) {
						ViewState["PageSize"] = PageSize;
						ViewState["PageCount"] = PageCount;
						ViewState["CurrentPageIndex"] = CurrentPageIndex;
						ViewState["PageIndexButtonCount"] = PageIndexButtonCount;
						ViewState["RowCount"] = RowCount;
						ViewState["VisibleRowCount"] = VisibleRowCount;
					}
				}
				fControlsCreated = true;
			}
		}
		/// <summary>
		/// Reapplied on every call: base attributes, the control style and the table attributes.
		/// The table keeps the control's width only when no button item exists.
		/// </summary>
		protected virtual void PrepareControlHierarchy() {
			if( fControlsCreated && ( BarItems.Count > 0 ) ) {
				navigatorTable.CopyBaseAttributes( this );
				if(ControlStyleCreated) {
					navigatorTable.ControlStyle.Reset();
					navigatorTable.ApplyStyle(ControlStyle);
					if (!HasOnlyStatusSections())
						navigatorTable.Width = Unit.Empty; 
				}
				navigatorTable.Attributes.Add("border", "0");
				navigatorTable.Attributes.Add("cellpadding", "0");
				navigatorTable.Attributes.Add("cellspacing", BarItemSpacing.ToString());
				navigatorTable.Attributes.Add("id", RenderID);
				// The disabled attribute is written with an empty value; its presence alone
				// disables the table in the browser.
				if (!Enabled)
					navigatorTable.Attributes.Add("disabled", "");
				if (CanFocus()) {
					navigatorTable.Attributes.Add("accesskey", AccessKey);
					navigatorTable.Attributes.Add("tabindex", TabIndex.ToString());
					navigatorTable.Attributes.Add("onblur", String.Format(LostFocusProcName, RenderID));
					navigatorTable.Attributes.Add("onfocus", String.Format(GetFocusProcName, RenderID));
					navigatorTable.Attributes.Add("onmouseup", String.Format(MouseUpProcName, RenderID));
				}
				navigatorTableRow.Attributes.Add("id", RenderID + "Btns"); 
				
				// Spreads the remaining width over visible items that have no Width, in proportion
				// to their fixed-width parts. With totalWidth 300 and parts 1 and 2, the items get
				// 100 and 200.
				if (FixStatusSectionsWidth && CanFixWidth()) { 
					double totalWidth = GetTotalWidthValue();
					double totalFixedWidthPart = GetTotalFixedWidthPart();					
					for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
						if (BarItems[btnIndex].GetVisible())
							if (BarItems[btnIndex].Width.IsEmpty) {
								Unit newWidth = new Unit(BarItems[btnIndex].GetFixedWidthPart() * totalWidth / totalFixedWidthPart, Width.Type);
								BarItems[btnIndex].SetFixedWidth(newWidth);
							}
				} 
				// Each visible item is data-bound before it prepares its cells, so prepared
				// content reflects bound values.
				for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
					if (BarItems[btnIndex].GetVisible()) {
						BarItems[btnIndex].DataBind();
						BarItems[btnIndex].PrepareItemHierarchy();
					}
			}
		}
		
		/// <summary>
		/// Only marks the table stale; the actual rebuild waits for the next CreateControlHierarchy
		/// call.
		/// </summary>
		internal void ControlsHierarchChanged() {
			fControlsCreated = false;
		}
		/// <summary>
		/// A change to the item collection first updates the Buttons/StatusSections options to
		/// match, then marks the table stale.
		/// </summary>
		internal void BarItemsCollectionChanged() {
			SynchronizeOptions();
			ControlsHierarchChanged();
		}

		/// <summary>
		/// Items-to-options direction; SynchronizeItems below is the options-to-items direction.
		/// Both run only for an initialized stand-alone navigator, and the flag blocks re-entry.
		/// </summary>
		void SynchronizeOptions() {
			if(!inItemsSynchronization && standAlone && Initialized) {
				inItemsSynchronization = true;
				BarItems.SynchronizeOptions(Buttons, StatusSections);
				ControlsHierarchChanged();
				inItemsSynchronization = false;
			}
		}
		void SynchronizeItems() {
			if(!inItemsSynchronization && standAlone && Initialized) {
				inItemsSynchronization = true;
				BarItems.SynchronizeItems(Buttons, StatusSections, KeepRegularBarItemsOrder);
				ControlsHierarchChanged();
				inItemsSynchronization = false;
			}
		}
		
		/// <summary>
		/// Width fitting needs a set, non-percentage control width. Each visible item with an
		/// explicit non-percentage width must use the same unit; a 400px control with a 2em item
		/// returns false.
		/// </summary>
		bool CanFixWidth() {
			bool result = (!Width.IsEmpty) && (Width.Type != UnitType.Percentage); 
			if (result) {
				UnitType unitType = Width.Type;
				for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++)
					if (BarItems[btnIndex].GetVisible() &&
						!BarItems[btnIndex].GetWidth().IsEmpty &&
						(BarItems[btnIndex].GetWidth().Type != UnitType.Percentage) &&
						(BarItems[btnIndex].GetWidth().Type != unitType)) {
				        result = false;
						break;
					}
			}
			return result;
		}
		/// <summary>
		/// Worked example: Width 400px, visible percentage items totalling 25, fixed items
		/// totalling 60, spacing 2 and 5 items. That gives 400*75/100=300, minus 60 is 240, minus
		/// (2+1)*5*2=30 leaves 210. A percentage total of 100 or more leaves the full width, and a
		/// negative pixel result becomes 1.
		/// </summary>
		double GetTotalWidthValue() {
			double totalWidth = Width.Value;			
			double percentWidth = GetPercentWidth();
			if (percentWidth >= 0 && percentWidth < 100)
				totalWidth = totalWidth * (100 - percentWidth) / 100;
			totalWidth -= GetItemsWidth();
			// The pixel correction uses BarItems.Count, so hidden items are counted too.
			if (Width.Type == UnitType.Pixel) {
				totalWidth -= (BarItemSpacing + 1) * BarItems.Count * 2;
				if (totalWidth < 0)
					totalWidth = 1;
			}
			return totalWidth;
		}
		/// <summary>
		/// Adds up the fixed-width parts of visible items whose Width is empty; this is the divisor
		/// in PrepareControlHierarchy.
		/// </summary>
		double GetTotalFixedWidthPart() {
			double result = 0;
			for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
				if (BarItems[btnIndex].GetVisible())
					if (BarItems[btnIndex].Width.IsEmpty) 
						result += BarItems[btnIndex].GetFixedWidthPart();
			return result;
		}
		/// <summary>
		/// Sums the percentage values of visible items with an explicit percentage width.
		/// </summary>
		double GetPercentWidth() {
			double result = 0;
			for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
				if (BarItems[btnIndex].GetVisible())
					if (!BarItems[btnIndex].GetWidth().IsEmpty) 
						if (BarItems[btnIndex].GetWidth().Type == UnitType.Percentage)
                            result += BarItems[btnIndex].GetWidth().Value;
			return result;
		}
		/// <summary>
		/// Sums the values of visible items with an explicit non-percentage width, regardless of
		/// unit; CanFixWidth has already required matching units.
		/// </summary>
		double GetItemsWidth() {
			double result = 0;
			for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
				if (BarItems[btnIndex].GetVisible())
					if (!BarItems[btnIndex].GetWidth().IsEmpty) 
						if (BarItems[btnIndex].GetWidth().Type != UnitType.Percentage)
							result += BarItems[btnIndex].GetWidth().Value;
			return result;
		}
		/// <summary>
		/// Also returns true for an empty collection.
		/// </summary>
		bool HasOnlyStatusSections() {
			for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++) 
				if (BarItems[btnIndex] is BarButtonItem)
					return false;
			return true;
		}
		/// <summary>
		/// The designer persists the path only when it differs from the computed default.
		/// </summary>
		protected bool ShouldSerializeImageFilesPath() {
			return ImageFilesPath != GetDefaultImageFilesPath();
		}
		protected bool ShouldSerializeScriptFilesPath() {
			return ScriptFilesPath != GetDefaultScriptFilesPath();
		}

		/// <summary>
		/// Slots must match SaveViewState: 0 base, 1 LookAndFeel, 2 BarItems, 3 Buttons, 4
		/// ButtonImages, 5 ButtonToolTips, 6 StatusSectionCaptions, 7 StatusSections. Short arrays
		/// and null slots are skipped, and each property getter creates its object if needed.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] states = savedState as object[];
			if (states != null) {
				object state0 = (states.Length > 0 && states[0] != null) ? states[0] : null;
				base.LoadViewState(state0);
				if (states.Length > 1 && states[1] != null)
					((IStateManager)LookAndFeel).LoadViewState(states[1]);
				if (states.Length > 2 && states[2] != null)
					((IStateManager)BarItems).LoadViewState(states[2]);
				if (states.Length > 3 && states[3] != null)
					((IStateManager)Buttons).LoadViewState(states[3]);
				if (states.Length > 4 && states[4] != null)
					((IStateManager)ButtonImages).LoadViewState(states[4]);
				if (states.Length > 5 && states[5] != null)
					((IStateManager)ButtonToolTips).LoadViewState(states[5]);
				if (states.Length > 6 && states[6] != null)
					((IStateManager)StatusSectionCaptions).LoadViewState(states[6]);
				if (states.Length > 7 && states[7] != null)
					((IStateManager)StatusSections).LoadViewState(states[7]);
			}
			// Client-posted fields keyed by RenderID. They are read even when there is no saved
			// state, and missing fields reset to the no-focus values.
			String focusedEditorKind = GetRequestParam(RenderID + "FocusedEditorKind");
			this.focusedEditorKind = (focusedEditorKind != null) ? focusedEditorKind : "";
			String focusedEditorIndex = GetRequestParam(RenderID + "FocusedEditorIndex");
			this.focusedEditorIndex = (focusedEditorIndex != null) ? Utils.ParseInt(focusedEditorIndex) : -1;
			// A list split on semicolons and matched to items by position: an empty entry makes
			// the item visible, and any text hides it. Items past the end of the list keep their
			// visibility.
			String itemsVisibility = GetRequestParam(RenderID + "ItemsVisibility");
			if (itemsVisibility != null) {
				string[] ids = Utils.SplitString(itemsVisibility, ";");
				for (int btnIndex = 0; btnIndex < BarItems.Count; btnIndex++)
					if (btnIndex < ids.Length)
						BarItems[btnIndex].Visible = (ids[btnIndex] == "");
			}
		}
		/// <summary>
		/// Always returns eight slots in the order LoadViewState expects, which creates any option
		/// object not yet created.
		/// </summary>
		protected override object SaveViewState() {
			object[] states = new object[]{ base.SaveViewState(), 
										    ((IStateManager)LookAndFeel).SaveViewState(),
										    ((IStateManager)BarItems).SaveViewState(),
										    ((IStateManager)Buttons).SaveViewState(), 
										    ((IStateManager)ButtonImages).SaveViewState(), 
										    ((IStateManager)ButtonToolTips).SaveViewState(), 
										    ((IStateManager)StatusSectionCaptions).SaveViewState(),
										    ((IStateManager)StatusSections).SaveViewState()};
			return states;
		}
		/// <summary>
		/// Starts tracking on every option object, creating them if needed, so later changes are
		/// recorded.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
			((IStateManager)BarItems).TrackViewState();			
			((IStateManager)Buttons).TrackViewState();
			((IStateManager)ButtonImages).TrackViewState();
			((IStateManager)ButtonToolTips).TrackViewState();
			((IStateManager)StatusSectionCaptions).TrackViewState();
			((IStateManager)StatusSections).TrackViewState();
		}
		/// <summary>
		/// Client-side mode is whatever the bound Navigatable reports, and false without one.
		/// </summary>
		protected internal bool IsClientSideMode() {
			return ( Navigatable == null ) ? false : Navigatable.ClientSideMode;
		}
		/// <summary>
		/// With no Navigatable the navigator works on the client unless AutoPostBack is set;
		/// IsClientSideRender covers both client cases.
		/// </summary>
		protected internal bool IsUnboundClientSideMode() {
			return ( Navigatable == null ) && !IsAutoPostBack();
		}
		protected internal bool IsClientSideRender() {
			return IsClientSideMode() || IsUnboundClientSideMode();
		}
		protected internal bool IsAutoPostBack() {
			return ( Navigatable == null ) && AutoPostBack;
		}
		protected internal bool IsEditMode() {
			return Utils.IsEditMode(DataMode);
		}
		protected internal bool IsIECore() {
			return IsIE;
		}

		/// <summary>
		/// A data-mode change only marks the table stale.
		/// </summary>
		protected override void DataCtrlr_DataModeChanged() {
			ControlsHierarchChanged();
		}

		// bubbling
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			// Only a stand-alone navigator turns a Command from template controls into a
			// CellCommandEventArgs raised as ItemCommand. Returning true stops further bubbling,
			// and other events return false and keep bubbling.
			if(standAlone && (e is CommandEventArgs)) {
				CellCommandEventArgs cmdArgs = new CellCommandEventArgs(source, (CommandEventArgs)e);
				if(standAlone)
					OnItemCommand(cmdArgs);
				else 
					RaiseBubbleEvent(this, cmdArgs);		
				return true;
			}
			return false;
		}

		/// <summary>
		/// Searches the direct child controls that are button cells first, then falls back to the
		/// inherited lookup.
		/// </summary>
		public override Control FindControl(string id) {
			for(int btnIndex = 0; btnIndex < Controls.Count; btnIndex++) 
				if(Controls[btnIndex] is ASPxBarButtonCell) {
					Control control = Controls[btnIndex].FindControl(id);
					if(control != null)
						return control;
				}
			return base.FindControl(id);			
		}

		/// <summary>
		/// Handlers receive the same instance, so RaisePostBackEvent can read their Handled flag
		/// afterwards.
		/// </summary>
		private void OnButtonClick(ref BarButtonClickEventArgs e) {
			BarButtonClickEventHandler handler = (BarButtonClickEventHandler) Events[EventButtonClick];
			if(handler != null) handler(this, e);
		}
		private void OnItemCommand(CellCommandEventArgs e) {
			CellCommandEventHandler handler = (CellCommandEventHandler) Events[EventItemCommand];
			if(handler != null) handler(this, e);
		}

		protected void OnItemCreated(DataNavigatorItemEventArgs e) {
			DataNavigatorItemEventHandler handler = (DataNavigatorItemEventHandler) Events[EventItemCreated];
			if(handler != null) handler(this, e);
		}

		/// <summary>
		/// Binds first so the navigation calls act on live data. args[0] must be CLICK, args[1] is
		/// an index into BarItems, and for PageIndexes args[2] is the page index. Items that are
		/// not buttons are ignored, and a handler that sets Handled suppresses the default action.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			CheckDataBound();
			String[] args = Utils.ParseEventArgument(eventArgument);
			if ((args.Length > 0) && (args[0] == "CLICK")) {
				BarItem barItem = args.Length > 1 ? BarItems[Utils.ParseInt(args[1])] : null;
				if (barItem is BarButtonItem) {
					BarButtonItem button = barItem as BarButtonItem;
					BarButtonClickEventArgs bClickEventArgs = new BarButtonClickEventArgs(button);
					OnButtonClick(ref bClickEventArgs);
					if (!bClickEventArgs.Handled) {
						if (Navigatable != null) {
							switch (button.ButtonType){
								case BarButtonType.MoveFirst:
									Navigatable.MoveFirst();
									break;
								case BarButtonType.MovePrev:
									Navigatable.MovePrev();
									break;
								case BarButtonType.MoveNext:
									Navigatable.MoveNext();
									break;
								case BarButtonType.MoveLast:
									Navigatable.MoveLast();
									break;
								case BarButtonType.InsertRow:
									Navigatable.NewRow(false);
									break;
								case BarButtonType.AppendRow:
									Navigatable.NewRow(true);
									break;
								case BarButtonType.EditRow:
									Navigatable.StartEdit();
									break;
								case BarButtonType.DeleteRow:
									Navigatable.DeleteRow();
									break;
								case BarButtonType.Refresh:
									Navigatable.Refresh();
									break;
								case BarButtonType.Post:
									Navigatable.PostChanges();
									break;
								case BarButtonType.Cancel:
									Navigatable.CancelEdit();
									break;
								// The button's selection is a position in the search column list,
								// not a column index; with indexes {2,5} and selection 1, the
								// search runs on column 5.
								case BarButtonType.Search:
									int columnIndex = button.GetSearchColumnIndexValue();
									columnIndex = Navigatable.GetSearchColumnIndexes()[columnIndex];
									String searchString = button.GetSearchTextValue();
									Navigatable.SearchRow(columnIndex, searchString);
									break;
							}
						}
						// Paging actions need INavigatableEx; the listed record-level types have
						// no paging action here because the switch above already handled them.
						if (NavigatableEx != null) {
							switch (button.ButtonType) {
								case BarButtonType.MovePrevPage:
									NavigatableEx.MovePrevPage();
									break;
								case BarButtonType.MovePrev:
								case BarButtonType.MoveNext:
								case BarButtonType.MoveLast:
								case BarButtonType.MoveFirst:
								case BarButtonType.EditRow:
								case BarButtonType.InsertRow:
								case BarButtonType.AppendRow:
								case BarButtonType.DeleteRow:
								case BarButtonType.Refresh:
								case BarButtonType.Post:
								case BarButtonType.Cancel:
								case BarButtonType.Search:
									break;
								// After the new page size is applied, ButtonClick is raised again
								// so handlers see the updated state. GoToPage does the same.
								case BarButtonType.ChangePageSize:
									NavigatableEx.PageSize = button.GetPageSizeValue();
									OnButtonClick(ref bClickEventArgs);
									break;
								case BarButtonType.MoveNextPage:
									NavigatableEx.MoveNextPage();
									break;
								case BarButtonType.PageIndexes:
									// Without a third argument the page index is left unchanged.
									if (args.Length > 2)
										NavigatableEx.CurrentPageIndex = Utils.ParseInt(args[2]);
									break;
								case BarButtonType.GoToPage:
									NavigatableEx.CurrentPageIndex = button.GetGoToPageValue();
									OnButtonClick(ref bClickEventArgs);
									break;
								case BarButtonType.SelectPage:
									NavigatableEx.CurrentPageIndex = button.GetSelectPageValue();
									break;
							}
						}
					}
				}
			}
		}
		protected override LookAndFeel GetLookAndFeel() {
			return LookAndFeel;
		}
		protected override bool GetDefaultUsePressedStyle() {
			return true;
		}

		/// <summary>
		/// Only the font of the control style is copied into each look-and-feel style.
		/// </summary>
		protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle,
			LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			style.CopyFrom(controlStyle.GetStyleFont());
		}

		/// <summary>
		/// Marks the table stale before the inherited handling runs.
		/// </summary>
		protected override void LookAndFeelChanged() {
			ControlsHierarchChanged();
			base.LookAndFeelChanged();
		}

		/// <summary>
		/// Each INavigator notification only marks the table stale, apart from SearchStateChanged,
		/// which does nothing.
		/// </summary>
		void INavigator.StatusTextChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.FocusedChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.RecordCountChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.ClientSideModeChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.DataModeChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.FirstVisibleIndexChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.PageSizeChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.RowCountChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.VisibleRowCountChanged() {
			ControlsHierarchChanged();
		}
		void INavigator.SearchStateChanged() {
		}

		/// <summary>
		/// Serial property changes force a rebuild, while option changes re-sync the items, which
		/// also marks the table stale.
		/// </summary>
		void ISerialPropertiesOwner.SerialPropertiesChanged(SerialPropertyHolder serialProperties) {
			ControlsHierarchChanged();
		}
		void IOptionsOwner.OptionsChanged(Options options) {
			SynchronizeItems();
		}
		/// <summary>
		/// Client-side events are identified by the control's ClientID.
		/// </summary>
		string IClientSideEventsOwner.GetUniqueId() {
			return ClientID;
		}
	}
}
