/*
 * Declares the ASPxGrid control's backing fields and a group of properties marked Obsolete, each
 * pointing callers to a newer style, tool-tip or client-side event member. Most of these
 * properties keep their value in ViewState under a short key and store it only when it differs
 * from a fixed default. Assigning the default writes null, which removes the key from the
 * StateBag, so the getter falls back to that same default. Depending on the property, a setter
 * then calls ResetControlsCreated, SyncGridToButtonBars, SyncGridToButtonBars plus CalcHeight, or
 * nothing at all. PagerStyle and ButtonTitles are instead objects created on first read and cached
 * in their fields.
 */
namespace DevExpress.Web.ASPxGrid{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Drawing;
	using System.Security.Permissions;
	using System.Security;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxGrid.Design;


	[Designer(typeof(ASPxGridDesigner))]
	[DefaultProperty("DataSource"), DefaultEvent("FetchingRows")]
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IOptionsOwner, ISerialPropertiesOwner, IDataControllerRowComparer, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// File names of the header glyphs for ascending sort, descending sort, grouping and
		/// ungrouping.
		/// </summary>
		const string imgSortAsc			= "hbSortUp.gif";
		const string imgSortDesc		= "hbSortDown.gif";
		const string imgGrouping		= "hbGroup.gif";
		const string imgUngrouping		= "hbUngroup.gif";
		/// <summary>
		/// Fixed confirmation texts about unsaved data changes and about deleting a record; they
		/// are constants, not read from any property.
		/// </summary>
		const string confirmUnsavedChangesMessage = "The page contains unsaved data changes.";
		const string confirmDeleteMessage = "Delete record?";

		/// <summary>
		/// Each style field starts as null; the PagerStyle getter below shows how pagerStyle gets
		/// filled on first read.
		/// </summary>
		LookAndFeel lookAndFeel = null;
		LookAndFeelButtonStyle headerStyle = null;
		LookAndFeelStyle headerDraggedStyle = null;
		LookAndFeelButtonStyle groupedHeaderStyle = null;
		LookAndFeelButtonStyle expandBtnStyle = null;
		LookAndFeelButtonStyle rowBtnStyle = null;
		LookAndFeelButtonStyle barBtnStyle = null;
		LookAndFeelStyle barBtnEditorStyle = null;
		LookAndFeelButtonStyle searchBtnStyle = null;
		LookAndFeelStyle searchEditorStyle = null;
		LookAndFeelButtonStyle scrollBarButtonStyle = null;
		LookAndFeelStyle titleStyle = null;
		LookAndFeelStyle groupPanelStyle = null;
		LookAndFeelStyle itemStyle = null;
		LookAndFeelStyle alternatingItemStyle = null;
		LookAndFeelStyle groupItemStyle = null;
		LookAndFeelStyle groupIndentStyle = null;
		LookAndFeelStyle editItemStyle = null;
		LookAndFeelStyle footerItemStyle = null;
		LookAndFeelStyle footerStyle = null;
		LookAndFeelStyle searchItemStyle = null;
		LookAndFeelStyle statusBarStyle = null;
		LookAndFeelStyle buttonBarStyle = null;
		LookAndFeelStyle pagerStyle = null;
		LookAndFeelStyle previewStyle = null;

		/// <summary>
		/// Template fields start as null until a template is assigned.
		/// </summary>
		ITemplate itemTemplate = null;
		ITemplate editItemTemplate = null;
		ITemplate groupItemTemplate = null;
		ITemplate headerTemplate = null;
		ITemplate footerTemplate = null;
		ITemplate rowBtnTemplate = null;
		ITemplate barBtnTemplate = null;
		ITemplate expandBtnTemplate = null;
		ITemplate statusBarSectionTemplate = null;
		ITemplate titleTemplate = null;
		ITemplate groupPanelTemplate = null;
		ITemplate previewTemplate = null;

		/// <summary>
		/// Option groups, button and caption sets and column collections also start as null;
		/// buttonTitles is filled lazily by the ButtonTitles getter below.
		/// </summary>
		AppearanceOptions appearanceOptions = null;
		BehaviorOptions behaviorOptions = null;
		LayoutOptions layoutOptions = null;
		ASPxGridClientSideModeOptions clientSideModeOptions = null;
		SearchOptions searchOptions = null;
		NavigatorButtons navigatorButtons = null;
		PagerButtons pagerButtons = null;
		StatusBarSections statusBarSections = null;
		ASPxGridImages images = null;
		BarButtonToolTips buttonToolTips = null;
		ButtonTitles buttonTitles = null;
		BarStatusSectionCaptions statusBarSectionCaptions = null;
		ColumnCollection columnCollection = null;
		ColumnArray columns = null;
		ColumnArray autoGenColumnsArray = null;
		ButtonBarCollection buttonBars = null;
		StatusBarCollection statusBars = null;
		DataControllerColumn previewField = null;
		ItemCollection itemCollection = null;
		TableCell[] headerSamples = null;
		Row deletedRow = null;
		ArrayList listeners = null;
		ArrayList navigators = null;
		ASPxGridClientSideEvents clientSideEvents = null;

		object restoredViewState = null;

		bool cantFindFocusedRow = false;

		/// <summary>
		/// groupSummary and totalSummary have no initializer, so as reference fields they are null
		/// until assigned; summaryCount starts at zero.
		/// </summary>
		SummaryItemCollection groupSummary;
		SummaryItemCollection totalSummary;
		Hashtable summaryValues;
		Hashtable summaryCalculationStarted;
		int summaryCount = 0;

		int visibleCount = 0;
		int actualVisibleCount = 0;

		ArrayList cellLessItemTypes;

		string searchString = null;
		string restoredSearchString;
		/// <summary>
		/// As struct fields, these two colors hold Color.Empty until assigned.
		/// </summary>
		Color brightBtnBorder;
		Color darkBtnBorder;
		Table frameTable = null;
		Table gridTable = null;
		Table itemsTable = null;
		Table rowsTable = null;

		#region Sizes properties
		/// <summary>
		/// Hidden from the property browser and persisted as an inner property, so the designer
		/// serializes the style's contents rather than the reference.
		/// </summary>
		[
		Category("Style"), 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		AutoFormatEnable,
		Obsolete("Don't use the PagerStyle property; use the Style property of the corresponding bar instead")
		]
		public virtual LookAndFeelStyle PagerStyle {
			// Creates the style on first read with this grid as owner and caches it. If the grid
			// is already tracking view state, the new object must start tracking too. Otherwise
			// changes made to it after creation would not be marked dirty and would be missing
			// from the saved view state on the next postback.
			get {
				if(pagerStyle == null){
					pagerStyle = new LookAndFeelStyle(this);
					if (IsTrackingViewState)((IStateManager)pagerStyle).TrackViewState();
				}
				return pagerStyle;
			}
		}
		#endregion Sizes properties

		#region Colors properties
		/// <summary>
		/// The DefaultValue attribute names the same system color that the getter falls back to, so
		/// a designer sees the reset state as the default.
		/// </summary>
		[Obsolete("Don't use the RowBtnBackColor property; use the RowBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "Control"), Browsable(false)]
		public Color RowBtnBackColor {
			// Falls back to SystemColors.Control when the key is absent, so an unset property and
			// one reset to the default read the same.
			get {
				object o = ViewState[ "RowBtnBackColor" ];
				return( o == null ) ? SystemColors.Control : (Color) o;
			}
			set {
				// Only a non-default color is kept. The comparison uses Color equality, which also
				// checks whether a color is a known named color. So Color.FromArgb with the same
				// ARGB values as SystemColors.Control does not equal it and is stored, while
				// SystemColors.Control itself clears the key.
				if(value != SystemColors.Control)
					ViewState[ "RowBtnBackColor" ] = value;
				else
					ViewState[ "RowBtnBackColor" ] = null;
			}
		}

		[Obsolete("Don't use the RowBtnBorderColor property; use the RowBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color RowBtnBorderColor {
			get {
				// Same pattern with ControlDark as the default. The getter's fallback and the
				// setter's comparison must name the same color, or resetting to the default would
				// leave a value stored.
				object o = ViewState[ "RowBtnBorderColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "RowBtnBorderColor" ] = value;
				else
					ViewState[ "RowBtnBorderColor" ] = null;
			}
		}

		[Obsolete("Don't use the RowBtnHotTrackBackColor property; use the RowBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color RowBtnHotTrackBackColor {
			get {
				// The key is a shortened form, RowBtnHTBackColor, not the property name. View
				// state is looked up by this exact string, so renaming it would leave values saved
				// under the old key unread.
				object o = ViewState[ "RowBtnHTBackColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "RowBtnHTBackColor" ] = value;
				else
					ViewState[ "RowBtnHTBackColor" ] = null;
				// The hot-track setters call ResetControlsCreated after every assignment,
				// including one that resets to the default; the plain back and border color
				// setters above call nothing.
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the RowBtnHotTrackBorderColor property; use the RowBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false)]
		public Color RowBtnHotTrackBorderColor {
			get {
				object o = ViewState[ "RowBtnHTBorderColor" ];
				return( o == null ) ? SystemColors.ControlDarkDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDarkDark)
					ViewState[ "RowBtnHTBorderColor" ] = value;
				else
					ViewState[ "RowBtnHTBorderColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the ExpandBtnBackColor property; use the ExpandBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "Control"), Browsable(false)]
		public Color ExpandBtnBackColor {
			get {
				// Expand-button colors use the ExpBtn key prefix but keep the same store-or-clear
				// rule.
				object o = ViewState[ "ExpBtnBackColor" ];
				return( o == null ) ? SystemColors.Control : (Color) o;
			}
			set {
				if(value != SystemColors.Control)
					ViewState[ "ExpBtnBackColor" ] = value;
				else
					ViewState[ "ExpBtnBackColor" ] = null;
			}
		}

		[Obsolete("Don't use the ExpandBtnBorderColor property; use the ExpandBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color ExpandBtnBorderColor {
			get {
				object o = ViewState[ "ExpBtnBorderColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "ExpBtnBorderColor" ] = value;
				else
					ViewState[ "ExpBtnBorderColor" ] = null;
			}
		}

		[Obsolete("Don't use the ExpandBtnHotTrackBackColor property; use the ExpandBtnHotTrackStyle instead"),
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color ExpandBtnHotTrackBackColor {
			get {
				object o = ViewState[ "ExpBtnHTBackColor" ];
				// The default here is ControlDark, the same as ExpandBtnBorderColor, while the
				// hot-track border below defaults to ControlDarkDark.
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "ExpBtnHTBackColor" ] = value;
				else
					ViewState[ "ExpBtnHTBackColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the ExpandBtnHotTrackBorderColor property; use the ExpandBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false)]
		public Color ExpandBtnHotTrackBorderColor {
			get {
				object o = ViewState[ "ExpBtnHTBorderColor" ];
				return( o == null ) ? SystemColors.ControlDarkDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDarkDark)
					ViewState[ "ExpBtnHTBorderColor" ] = value;
				else
					ViewState[ "ExpBtnHTBorderColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the SearchBtnBackColor property; use the SearchBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "Control"), Browsable(false)]
		public Color SearchBtnBackColor {
			get {
				// Search-button colors use the SrchBtn key prefix, with the same defaults as the
				// row and expand buttons.
				object o = ViewState[ "SrchBtnBackColor" ];
				return( o == null ) ? SystemColors.Control : (Color) o;
			}
			set {
				if(value != SystemColors.Control)
					ViewState[ "SrchBtnBackColor" ] = value;
				else
					ViewState[ "SrchBtnBackColor" ] = null;
			}
		}

		[Obsolete("Don't use the SearchBtnBorderColor property; use the SearchBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color SearchBtnBorderColor {
			get {
				object o = ViewState[ "SrchBtnBorderColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "SrchBtnBorderColor" ] = value;
				else
					ViewState[ "SrchBtnBorderColor" ] = null;
			}
		}

		[Obsolete("Don't use the SearchBtnHotTrackBackColor property; use the SearchBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color SearchBtnHotTrackBackColor {
			get {
				object o = ViewState[ "SrchBtnHTBackColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "SrchBtnHTBackColor" ] = value;
				else
					ViewState[ "SrchBtnHTBackColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the SearchBtnHotTrackBorderColor property; use the SearchBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false)]
		public Color SearchBtnHotTrackBorderColor {
			get {
				object o = ViewState[ "SrchBtnHTBorderColor" ];
				return( o == null ) ? SystemColors.ControlDarkDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDarkDark)
					ViewState[ "SrchBtnHTBorderColor" ] = value;
				else
					ViewState[ "SrchBtnHTBorderColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the NavigatorBtnBackColor property; use the BarBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), ""), Browsable(false)]
		public Color NavigatorBtnBackColor {
			get {
				object o = ViewState[ "NavBtnBackColor" ];
				// The default here is Color.Empty rather than a system color, so an unset value
				// reads as Color.Empty.
				return( o == null ) ? Color.Empty : (Color) o;
			}
			set {
				// Any color other than Color.Empty is stored, and Color.Empty clears the key.
				// SyncGridToButtonBars runs in both cases.
				if(value != Color.Empty)
					ViewState[ "NavBtnBackColor" ] = value;
				else
					ViewState[ "NavBtnBackColor" ] = null;
				SyncGridToButtonBars();
			}
		}

		[Obsolete("Don't use the PagerBtnBackColor property; use the BarBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), ""), Browsable(false)]
		public Color PagerBtnBackColor {
			get {
				object o = ViewState[ "PgrBtnBackColor" ];
				return( o == null ) ? Color.Empty : (Color) o;
			}
			set {
				if(value != Color.Empty)
					ViewState[ "PgrBtnBackColor" ] = value;
				else
					ViewState[ "PgrBtnBackColor" ] = null;
				SyncGridToButtonBars();
			}
		}

		[Obsolete("Don't use the NavigatorBtnHeight property; use the BarBtnHeight instead"), 
		Category("Layout"), DefaultValue(typeof(Unit), "24"), Browsable(false)]
		public Unit NavigatorBtnHeight {
			get {
				// An absent key yields 24, which converts implicitly to Unit.Pixel(24). This
				// matches the value the setter treats as the default.
				if(ViewState["NavBtnHeight"] == null) return 24;
				return (Unit)ViewState["NavBtnHeight"];
			}
			set { 
				// Unit equality compares both the number and the unit type. So Unit.Pixel(24)
				// clears the key, while Unit.Point(24) is stored. For example, setting 30px stores
				// 30px and later reads return it; setting 24px afterwards removes the key and
				// reads return 24px again.
				if(value != Unit.Pixel(24)) 
					ViewState["NavBtnHeight"] = value;
				else
					ViewState["NavBtnHeight"] = null;
				SyncGridToButtonBars();
				// Height changes also call CalcHeight after syncing the bars; the width setters
				// call only SyncGridToButtonBars.
				CalcHeight();
			}
		}

		[Obsolete("Don't use the NavigatorBtnWidth property; use the BarBtnWidth instead"), 
		Category("Layout"), DefaultValue(typeof(Unit), "24"), Browsable(false)]
		public Unit NavigatorBtnWidth {
			get {
				// Uses the NavBtnWidth key, with the same 24-pixel default and Unit comparison as
				// the height.
				if(ViewState["NavBtnWidth"] == null) return 24;
				return (Unit)ViewState["NavBtnWidth"];
			}
			set {
				if(value != Unit.Pixel(24)) 
					ViewState["NavBtnWidth"] = value;
				else
					ViewState["NavBtnWidth"] = null;
				SyncGridToButtonBars();
			}
		}

		[Obsolete("Don't use the PagerBtnHeight property; use the BarBtnHeight instead"), 
		Category("Layout"), DefaultValue(typeof(Unit), "24"), Browsable(false)]
		public Unit PagerBtnHeight {
			get {
				// Pager sizes have their own keys, PagerBtnHeight and PagerBtnWidth, separate from
				// the navigator keys, although both defaults are 24 pixels.
				if(ViewState["PagerBtnHeight"] == null) return 24;
				return (Unit)ViewState["PagerBtnHeight"];
			}
			set { 
				if(value != Unit.Pixel(24)) 
					ViewState["PagerBtnHeight"] = value;
				else
					ViewState["PagerBtnHeight"] = null;
				SyncGridToButtonBars();
				CalcHeight();
			}
		}

		[Obsolete("Don't use the PagerBtnWidth property; use the BarBtnWidth instead"), 
		Category("Layout"), DefaultValue(typeof(Unit), "24"), Browsable(false)]
		public Unit PagerBtnWidth {
			get {
				if(ViewState["PagerBtnWidth"] == null) return 24;
				return (Unit)ViewState["PagerBtnWidth"];
			}
			set {
				if(value != Unit.Pixel(24)) 
					ViewState["PagerBtnWidth"] = value;
				else
					ViewState["PagerBtnWidth"] = null;
				SyncGridToButtonBars();
			}
		}

		[Obsolete("Don't use the BarBtnBorderColor property; use the BarBtnStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color BarBtnBorderColor {
			get {
				// Defaults to ControlDark. This setter calls nothing after storing, unlike the bar
				// hot-track setters that follow.
				object o = ViewState[ "BarBtnBorderColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "BarBtnBorderColor" ] = value;
				else
					ViewState[ "BarBtnBorderColor" ] = null;
			}
		}

		[Obsolete("Don't use the BarBtnHotTrackBackColor property; use the BarBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color BarBtnHotTrackBackColor {
			get {
				object o = ViewState[ "BarBtnHTBackColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "BarBtnHTBackColor" ] = value;
				else
					ViewState[ "BarBtnHTBackColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the BarBtnHotTrackBorderColor property; use the BarBtnHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false)]
		public Color BarBtnHotTrackBorderColor {
			get {
				object o = ViewState[ "BarBtnHTBorderColor" ];
				return( o == null ) ? SystemColors.ControlDarkDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDarkDark)
					ViewState[ "BarBtnHTBorderColor" ] = value;
				else
					ViewState[ "BarBtnHTBorderColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the DraggingHeaderBackColor property; use the HeaderDraggedStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDark"), Browsable(false)]
		public Color DraggingHeaderBackColor {
			get {
				// Uses the key DragHdrBackColor with a ControlDark default; the border counterpart
				// below uses DragHdrBrdrColor with ControlDarkDark.
				object o = ViewState[ "DragHdrBackColor" ];
				return( o == null ) ? SystemColors.ControlDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDark)
					ViewState[ "DragHdrBackColor" ] = value;
				else
					ViewState[ "DragHdrBackColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the DraggingHeaderBorderColor property; use the HeaderDraggedStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false)]
		public Color DraggingHeaderBorderColor {
			get {
				object o = ViewState[ "DragHdrBrdrColor" ];
				return( o == null ) ? SystemColors.ControlDarkDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDarkDark)
					ViewState[ "DragHdrBrdrColor" ] = value;
				else
					ViewState[ "DragHdrBrdrColor" ] = null;
				ResetControlsCreated();
			}
		}

		[Obsolete("Don't use the HeaderHotTrackBorderColor property; use the HeaderHotTrackStyle instead"), 
		Category("Colors"), DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false)]
		public Color HeaderHotTrackBorderColor {
			get {
				// Uses the key HdrHTBorderColor with a ControlDarkDark default; like the other
				// hot-track colors, the setter calls ResetControlsCreated.
				object o = ViewState[ "HdrHTBorderColor" ];
				return( o == null ) ? SystemColors.ControlDarkDark : (Color) o;
			}
			set {
				if(value != SystemColors.ControlDarkDark)
					ViewState[ "HdrHTBorderColor" ] = value;
				else
					ViewState[ "HdrHTBorderColor" ] = null;
				ResetControlsCreated();
			}
		}
		#endregion Colors properties

		#region Captions properties
		[Obsolete("Don't use the ButtonTitles property; use the ButtonToolTips instead"),  
		Category("ToolTips"), Browsable(false), AutoFormatDisable, 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonTitles ButtonTitles {
			// Created on first read with this grid as owner, then cached. Unlike PagerStyle, this
			// getter does not start view-state tracking on the new object.
			get {
				if(buttonTitles == null){
					buttonTitles = new ButtonTitles(this);
				}
				return buttonTitles;
			}
		}
		#endregion Captions properties

		#region Misc properties
		[Obsolete("Don't use the IndicatorFocusedFunction property; use the BindRowBtn client-side event instead"), 
		Bindable(false), Category("Behavior"), Description("The name of a JavaScript function to be executed when the row indicator cell on a focused data row is being initialized on the client side."), DefaultValue("function(td){}"), Browsable(false)]
		public string IndicatorFocusedFunction {
			// The getter returns the literal function(td){} when nothing is stored. The setter
			// stores null for exactly that literal, so assigning the default removes the key. The
			// check is plain string equality, so a variant such as function(td) { } with spaces is
			// stored as its own value.
			get		{ object o = ViewState["IndFcsdFunc"]; return( o == null ) ? "function(td){}" : (string) o; }
			set		{ ViewState["IndFcsdFunc"] = (value==("function(td){}")) ? null : value; }
		}

		[Obsolete("Don't use the IndicatorUnfocusedFunction property; use the BindRowBtn client-side event instead"), 
		Bindable(false), Category("Behavior"), Description("The name of a JavaScript function to be executed when the row indicator cell on a non-focused data row is being initialized on the client side."), DefaultValue("function(td){}"), Browsable(false)]
		public string IndicatorUnfocusedFunction {
			// Same storage rule and default literal, under the key IndUnfcsdFunc.
			get		{ object o = ViewState["IndUnfcsdFunc"]; return( o == null ) ?	"function(td){}": (string) o; }
			set		{ ViewState["IndUnfcsdFunc"] = (value==("function(td){}")) ? null : value; }
		}

		[Obsolete("Don't use the ExpandBtnExpandedFunction property; use the BindExpandBtn client-side event instead"), 
		Bindable(false), Category("ExpandingAtClient"), Description("The name of a JavaScript function to be executed on the client side, when the expand button of the expanded detail row is being initialized."), DefaultValue("function(td){}"), Browsable(false)]
		public string ExpandBtnExpandedFunction {
			// Key EBExpFunc. The literal is compared without the extra parentheses used in the
			// neighbouring setters, which makes no difference to the result.
			get		{ object o = ViewState["EBExpFunc"]; return( o == null ) ? "function(td){}" : (string) o; }
			set		{ ViewState["EBExpFunc"] = (value=="function(td){}") ? null : value; }
		}

		[Obsolete("Don't use the ExpandBtnCollapsedFunction property; use the BindExpandBtn client-side event instead"), 
		Bindable(false), Category("ExpandingAtClient"), Description("The name of a JavaScript function to be executed on the client side, when the expand button of the collapsed detail row is being initialized."), DefaultValue("function(td){}"), Browsable(false)]
		public string ExpandBtnCollapsedFunction {
			// Key EBColFunc, with the same default literal and the same clearing rule.
			get		{ object o = ViewState["EBColFunc"]; return( o == null ) ? "function(td){}" : (string) o; }
			set		{ ViewState["EBColFunc"] = (value==("function(td){}")) ? null : value; }
		}
		#endregion Misc properties
	}
}
