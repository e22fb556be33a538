// Stand-in for the vendor runtime's types in namespace DevExpress.Web.ASPxDataControls that parts 003 and 008 use,
// written from the tree's calls (never from the vendor's code): the control and editor bases that run the page life cycle
// into the tree's overrides, view state through the tree's StateManager, editor properties, navigator bar items, the data
// controller, look-and-feel styles (no look-and-feel engine: actual styles are empty, rendering is native), interfaces,
// enums, delegates and event arguments named by the tree.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
// Navigator bar cells: a cell holding a plain button (raising the navigator's postback) or a status text.
public class ASPxBarButtonCell : TableCell, INamingContainer {
	/// <summary>
	/// The navigator, item, button type and image URL are ignored in this stub, so the cell holds
	/// only the encoded text and its size. The vendor's bar cell uses them to render its button.
	/// Here BarButtonItem.PrepareItemHierarchy adds a plain button instead.
	/// </summary>
	public ASPxBarButtonCell(ASPxDataNavigator navigator, BarButtonItem item, BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height) {
		Width = width;
		Height = height;
		Text = HttpUtility.HtmlEncode(text);
	}
}
public class ASPxBarMultiButtonCell : ASPxBarButtonCell {
	/// <summary>
	/// The button index is dropped in this stub, so the cell is the same as a single-button cell.
	/// The vendor's multi-button cell uses it to tell its buttons apart.
	/// </summary>
	public ASPxBarMultiButtonCell(ASPxDataNavigator navigator, BarButtonItem item, BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height, int buttonIndex) : base(navigator, item, buttonType, imageUrl, text, width, height) { }
}
public class ASPxBarStatusSectionCell : TableCell, INamingContainer {
	public ASPxBarStatusSectionCell(ASPxDataNavigator navigator, BarItem item, BarStatusSectionType sectionType, string text, Unit width, Unit height) {
		Width = width;
		Height = height;
		Text = HttpUtility.HtmlEncode(text);
	}
}
public class ASPxButtonEdit : ASPxTextEditBase {
	internal ASPxButtonEdit(EditorProperties p, bool editMode) : base(p, editMode) { }
}
public class ASPxCheckBox : ASPxEditorBase {
	internal ASPxCheckBox(EditorProperties p, bool editMode) : base(p, editMode) { }
}
// The data controller a navigator and a grid share: holds the bound rows and the data mode.
public class ASPxDataController : ASPxWebControlBase {
	IDataControllerOwner owner;
	public ASPxDataController(IDataControllerOwner owner, bool lockSynchronization) { this.owner = owner; }
	public bool ClientSideMode { get; set; }
	public string ConfirmUnsavedChangesMessage { get; set; }
	public bool IsBound { get; private set; }
	public DataMode DataMode { get; private set; }
	/// <summary>
	/// In this stub, binding only sets IsBound: no rows are read from any data source, and the
	/// rebind flag is ignored. DataMode keeps its default Browse because nothing here sets it. The
	/// vendor's controller loads its rows when it binds.
	/// </summary>
	public void DataBind(bool rebind) { IsBound = true; }
	public void SynchronizeDataState() { }
	/// <summary>
	/// This stub gives -1 for every row, as if no row were ever found. The vendor's controller
	/// returns the row's position among its bound rows.
	/// </summary>
	public int IndexOf(DataControllerRow row) { return -1; }
}
// Date editors: the visible month and the calendar sheet (a plain Calendar) that the tree's date edit puts in its popup.
// A posted text is parsed in the page's culture; a day picked in the sheet becomes the Value. On a post back the sheet is
// created at Load, so that its day links find it.
public class ASPxDateEditBase : ASPxEditorBase {
	Control calendarSheet;
	public ASPxDateEditBase() { }
	protected ASPxDateEditBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
	public DateTime VisibleDate {
		get { object v = ViewState["VisibleDate"]; return v != null ? (DateTime)v : Value is DateTime ? (DateTime)Value : DateTime.Today; }
		set { ViewState["VisibleDate"] = value; }
	}
	protected Control CalendarSheet { get { return calendarSheet; } }
	protected void CreateCalendarHierarchy() {
		System.Web.UI.WebControls.Calendar c = new System.Web.UI.WebControls.Calendar();
		c.ID = ID + "Sheet";
		c.VisibleDate = VisibleDate;
		c.Width = GetCalendarWidth();
		c.Height = GetCalendarHeight();
		c.ControlStyle.CopyFrom(GetCalendarSheetStyle());
		c.SelectionChanged += delegate { Value = c.SelectedDate; };
		calendarSheet = c;
	}
	protected override void OnLoad(EventArgs e) {
		base.OnLoad(e);
		if(Page.IsPostBack) CreateControlHierarchy(EditMode);
	}
	// The sheet shows the Value, also where the sheet's own view state holds an older selection.
	protected override void PrepareControlHierarchy(bool editMode) {
		if(calendarSheet != null) ((System.Web.UI.WebControls.Calendar)calendarSheet).SelectedDate = Value is DateTime ? (DateTime)Value : DateTime.MinValue;
	}
	protected override void LoadPostedValue(string text) {
		DateTime date;
		Value = DateTime.TryParse(text, GetCurrentCulture(), DateTimeStyles.None, out date) ? (object)date : null;
	}
	protected override void CreateControlHierarchy(bool editMode) {
		if(editMode && !fControlsCreated) {
			Controls.Clear();
			CreateCalendarHierarchy();
			Controls.Add(CalendarSheet);
			fControlsCreated = true;
		}
	}
	protected virtual Unit GetCalendarHeight() { return Unit.Empty; }
	protected virtual Unit GetCalendarWidth() { return Unit.Empty; }
	protected virtual LookAndFeelStyle GetCalendarStyle() { return new LookAndFeelStyle(); }
	protected virtual LookAndFeelStyle GetCalendarSheetStyle() { return GetCalendarStyle(); }
	protected virtual DateOnError GetDateOnError() { return DateOnError.Undefined; }
	public override string GetDisplayTextByValue(object value) { return Utils.FormatDataValue(value, EditorProperties.EditFormatString, false, GetCurrentCulture()); }
	protected override string GetDisplayEditText() { return GetDisplayTextByValue(Value); }
}
public class ASPxDropDownList : ASPxDropDownListBase {
	internal ASPxDropDownList(EditorProperties p, bool editMode) : base(p, editMode) { }
}
public class ASPxDropDownListBase : ASPxListEditBase {
	protected ASPxDropDownListBase() { }
	protected ASPxDropDownListBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
	protected virtual void DataBindInternal(bool rebind, bool lockValue) { }
}
// Base of the editors: holds Value and the EditorProperties, runs pre-render and render into the tree's editor overrides,
// and takes the field posted under its UniqueID into Value.
public class ASPxEditorBase : ASPxWebControl, IPostBackDataHandler {
	EditorProperties editorProperties;
	bool standAlone = true;
	protected bool fControlsCreated;
	protected bool fEditMode = true;
	protected const string GetFocusProcName = "";
	protected const string LostFocusProcName = "";
	protected const string MouseUpProcName = "";
	protected const string MouseDownProcName = "";
	protected const string ChangeProcName = "";
	protected const string CancelChangesProcName = "";
	protected ASPxEditorBase() { }
	protected ASPxEditorBase(EditorProperties editorProperties, bool editMode) {
		standAlone = false;
		fEditMode = editMode;
		this.editorProperties = editorProperties;
	}
	protected internal EditorProperties EditorProperties {
		get { if(editorProperties == null) editorProperties = CreateEditorProperties(); return editorProperties; }
		set { editorProperties = value; }
	}
	protected virtual EditorProperties CreateEditorProperties() { return null; }
	protected bool StandAlone { get { return standAlone; } }
	public object Value { get { return ViewState["Value"]; } set { ViewState["Value"] = value; } }
	public virtual bool ReadOnly { get { return GetBooleanProperty("ReadOnly", false); } set { SetBooleanProperty("ReadOnly", false, value); } }
	protected Unit EditorWidth { get { return GetEditorWidth(); } }
	protected Unit EditorHeight { get { return GetEditorHeight(); } }
	protected virtual Unit GetEditorWidth() { return Width; }
	protected virtual Unit GetEditorHeight() { return Height; }
	protected string DisplayEditText { get { return GetDisplayEditText(); } }
	protected object DisplayText { get { return GetDisplayTextByValue(Value); } }
	protected virtual string GetDisplayEditText() { return Utils.ToString(Value); }
	public virtual string GetDisplayTextByValue(object value) { return Utils.ToString(value); }
	protected virtual object GetEditValue() { return Value; }
	/// <summary>
	/// This stub returns the passed value unchanged and never touches useEditValue. The vendor's
	/// editor can supply its own edit value here.
	/// </summary>
	public object GetEditValue(ref bool useEditValue, object value) { return value; }
	protected bool IsEditorReadOnly() { return ReadOnly; }
	protected internal virtual bool SupportEditMode() { return true; }
	protected internal virtual bool SupportViewMode() { return true; }
	protected override LookAndFeel GetLookAndFeel() { return EditorProperties.LookAndFeel; }
	protected bool EditMode { get { return fEditMode && SupportEditMode(); } }
	protected override void OnPreRenderInternal(EventArgs e) {
		base.OnPreRenderInternal(e);
		PreRenderPattern(EditMode, false);
	}
	public void PreRenderPattern(bool editMode, bool altMode) {
		CreateControlHierarchy(editMode);
		PrepareControlHierarchy(editMode);
		PreRenderInternal(editMode);
	}
	protected virtual void CreateControlHierarchy(bool editMode) { }
	protected virtual void PrepareControlHierarchy(bool editMode) { }
	protected virtual void PreRenderInternal(bool editMode) { }
	protected virtual void RegisterClientIncludeScript(Page page, string path) { }
	protected virtual string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) { return string.Empty; }
	protected override void Render(HtmlTextWriterEx writer) { RenderPattern(writer, EditMode, false); }
	public void RenderPattern(HtmlTextWriter writer, bool editMode, bool altMode) {
		if(editMode) RenderEditor(writer); else RenderViewer(writer);
	}
	protected virtual void RenderEditor(HtmlTextWriter writer) { RenderViewer(writer); }
	protected virtual void RenderViewer(HtmlTextWriter writer) {
		RenderViewerStyleAttributes(writer);
		RenderViewerTooltip(writer);
		writer.RenderBeginTag(HtmlTextWriterTag.Span);
		writer.Write(Utils.ReplaceHTMLSpecSymbols(Utils.ToString(DisplayText)));
		writer.RenderEndTag();
	}
	protected void RenderViewerClass(HtmlTextWriter writer) { if(CssClass != "") writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass); }
	protected void RenderViewerStyleAttributes(HtmlTextWriter writer) {
		StyleAttributeCollection attributes = GetViewerStyleAttributes();
		foreach(string name in attributes) writer.AddStyleAttribute(name, attributes[name]);
	}
	protected void RenderViewerTooltip(HtmlTextWriter writer) {
		string tooltip = GetViewerTooltip();
		if(!string.IsNullOrEmpty(tooltip)) writer.AddAttribute(HtmlTextWriterAttribute.Title, tooltip);
	}
	public void RenderViewerCssStyle(HtmlTextWriter writer, string cssClassName) { }
	protected virtual string GetViewerTooltip() { return ToolTip; }
	protected virtual LookAndFeelStyle GetViewerStyle() { return new LookAndFeelStyle(); }
	protected virtual StyleAttributeCollection GetViewerStyleAttributes() {
		StyleAttributeCollection result = new StyleAttributeCollection();
		GetViewerStyle().AddAttributesToCollection(result);
		return result;
	}
	public void ApplyInplaceContainerStyle(Style style, bool editMode) { ControlStyle.CopyFrom(style); }
	public virtual void BindValues(DataControllerRow row, object value, bool renderValueDirectly) { Value = value; }
	protected virtual void ProcessRequest() { }
	public void ProcessRequestByPattern() { ProcessRequest(); }
	/// <summary>
	/// This stub's body is empty, so RaisePostDataChangedEvent raises nothing even when
	/// LoadPostData reports a changed value. The vendor's editor raises its value-changed event at
	/// this point.
	/// </summary>
	public void RaiseEditValueChangedEvent() { }
	bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
		object value = Value;
		LoadPostedValue(postCollection[postDataKey]);
		return !object.Equals(value, Value);
	}
	void IPostBackDataHandler.RaisePostDataChangedEvent() { RaiseEditValueChangedEvent(); }
	protected virtual void LoadPostedValue(string text) { Value = text; }
	protected override void TrackViewState() {
		base.TrackViewState();
		((IStateManager)EditorProperties).TrackViewState();
	}
	protected override object SaveViewState() { return new object[] { base.SaveViewState(), ((IStateManager)EditorProperties).SaveViewState() }; }
	protected override void LoadViewState(object savedState) {
		object[] states = savedState as object[];
		if(states == null) return;
		base.LoadViewState(states[0]);
		if(states[1] != null) ((IStateManager)EditorProperties).LoadViewState(states[1]);
	}
}
public class ASPxHyperLink : ASPxEditorBase {
	internal ASPxHyperLink(EditorProperties p, bool editMode) : base(p, editMode) { }
}
public class ASPxLabel : ASPxEditorBase {
	internal ASPxLabel(EditorProperties p, bool editMode) : base(p, editMode) { }
}
public class ASPxListBox : ASPxListEditBase {
	internal ASPxListBox(EditorProperties p, bool editMode) : base(p, editMode) { }
}
// List editors: the selected index is the index of Value among the properties' items; they post the selected index.
public class ASPxListEditBase : ASPxEditorBase {
	protected ASPxListEditBase() { }
	protected ASPxListEditBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
	EditorListItemCollection Items { get { return ((ListEditPropertiesBase)EditorProperties).Items; } }
	public int SelectedIndex {
		get { return Items.IndexOfValue(Value); }
		set { Value = value >= 0 && value < Items.Count ? Items[value].Value : null; }
	}
	protected override void LoadPostedValue(string text) {
		int index;
		SelectedIndex = int.TryParse(text, out index) ? index : -1;
	}
	protected virtual bool HasDefaultItem() { return false; }
	protected virtual bool HasUnboundItem() { return false; }
	protected string UnboundText { get { return DisplayEditText; } }
	public override string GetDisplayTextByValue(object value) {
		int i = Items.IndexOfValue(value);
		return i >= 0 ? Items[i].Text : Utils.ToString(value);
	}
	protected override void RenderEditor(HtmlTextWriter writer) {
		writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
		writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
		writer.RenderBeginTag(HtmlTextWriterTag.Select);
		for(int i = 0; i < Items.Count; i++) {
			writer.AddAttribute(HtmlTextWriterAttribute.Value, i.ToString());
			if(i == SelectedIndex) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
			writer.RenderBeginTag(HtmlTextWriterTag.Option);
			writer.Write(Utils.ReplaceHTMLSpecSymbols(Items[i].Text));
			writer.RenderEndTag();
		}
		writer.RenderEndTag();
	}
}
public class ASPxLookAndFeelController : ASPxWebControlBase {
	public string ImageFilesPath { get { return GetStringProperty("ImageFilesPath", GetDefaultImageFilesPath()); } set { SetStringProperty("ImageFilesPath", GetDefaultImageFilesPath(), value); } }
	public string ScriptFilesPath { get { return GetStringProperty("ScriptFilesPath", GetDefaultScriptFilesPath()); } set { SetStringProperty("ScriptFilesPath", GetDefaultScriptFilesPath(), value); } }
}
public class ASPxMemo : ASPxTextEditBase {
	internal ASPxMemo(EditorProperties p, bool editMode) : base(p, editMode) { }
}
public class ASPxNullDataController : ASPxDataController {
	public ASPxNullDataController(IDataControllerOwner owner) : base(owner, false) { }
	public override bool IsVisible() { return false; }
}
public class ASPxSpinEdit : ASPxTextEditBase {
	internal ASPxSpinEdit(EditorProperties p, bool editMode) : base(p, editMode) { }
	internal void OnSetMaxValue() { }
	internal void OnSetMinValue() { }
}
public class ASPxTextBox : ASPxTextEditBase {
	internal ASPxTextBox(EditorProperties p, bool editMode) : base(p, editMode) { }
}
// The editors the tree names but does not ship: a text input, or the base's plain view.
public class ASPxTextEditBase : ASPxEditorBase {
	protected ASPxTextEditBase() { }
	protected ASPxTextEditBase(EditorProperties p, bool editMode) : base(p, editMode) { }
	protected override void RenderEditor(HtmlTextWriter writer) {
		writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
		writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
		writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
		writer.AddAttribute(HtmlTextWriterAttribute.Value, DisplayEditText);
		writer.RenderBeginTag(HtmlTextWriterTag.Input);
		writer.RenderEndTag();
	}
}
// Base of every control: view-state helpers, the page life cycle into the tree's OnPreRenderInternal and Render(HtmlTextWriterEx).
public class ASPxWebControlBase : WebControl {
	string renderID, registerID;
	bool initialized;
	public ASPxWebControlBase() { }
	public ASPxWebControlBase(HtmlTextWriterTag tag) : base(tag) { }
	public virtual string RenderID { get { return renderID != null ? renderID : ClientID; } set { renderID = value; } }
	public string RegisterID { get { return registerID != null ? registerID : RenderID; } set { registerID = value; } }
	public string ScriptID { get { return "dx" + RenderID; } }
	public bool DesignTime { get { return Site != null && Site.DesignMode; } }
	public bool UseClientLocale { get { return GetBooleanProperty("UseClientLocale", false); } set { SetBooleanProperty("UseClientLocale", false, value); } }
	protected bool Initialized { get { return initialized; } }
	protected internal bool IsIE { get { HttpRequest r = GetRequest(); return r != null && r.Browser.Browser == "IE"; } }
	protected internal bool IsNetscape { get { HttpRequest r = GetRequest(); return r != null && r.Browser.Browser == "Netscape"; } }
	protected internal Page PageInternal { get { return Page; } }
	protected ASPxLookAndFeelController LookAndFeelControllerInternal { get { return null; } }
	protected void ResetLookAndFeelController() { }
	protected override void OnInit(EventArgs e) { base.OnInit(e); initialized = true; }
	protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); OnPreRenderInternal(e); }
	protected virtual void OnPreRenderInternal(EventArgs e) { }
	protected override void Render(HtmlTextWriter writer) {
		HtmlTextWriterEx ex = writer as HtmlTextWriterEx;
		if(ex == null) {
			ex = new HtmlTextWriterEx(writer.InnerWriter);
			Render(ex);
			ex.Flush();
		}
		else Render(ex);
	}
	protected virtual void Render(HtmlTextWriterEx writer) { }
	public virtual bool IsVisible() { return Visible; }
	protected virtual Page GetPage() { return Page; }
	protected HttpRequest GetRequest() { HttpContext c = HttpContext.Current; return c != null ? c.Request : null; }
	protected ISite GetSite() { return Site; }
	protected string GetRequestParam(string name) { HttpRequest r = GetRequest(); return r != null ? r.Params[name] : null; }
	protected internal virtual CultureInfo GetCurrentCulture() { return CultureInfo.CurrentCulture; }
	protected string GetDefaultImageFilesPath() { return "~/dxWebControls/Images/"; }
	protected string GetDefaultScriptFilesPath() { return "~/dxWebControls/Scripts/"; }
	protected internal virtual string GetImageFilesPath() { return GetDefaultImageFilesPath(); }
	protected internal virtual string GetScriptFilesPath() { return GetDefaultScriptFilesPath(); }
	protected internal string GetImageFullName(string name, string defaultName, bool forScript) { return string.IsNullOrEmpty(name) ? GetImageFilesPath() + defaultName : name; }
	protected void PropertyChanged(string propertyName) { }
	protected void PropertyChanged(object component, string propertyName, object oldValue, object newValue) { }
	protected void BeginPropertyChanged() { }
	protected void EndPropertyChanged() { }
	protected void UpdateControlsProperty(Type controlType, string propertyName, object value) {
		if(Page != null) UpdateControlsProperty(Page, controlType, propertyName, value);
	}
	void UpdateControlsProperty(Control parent, Type controlType, string propertyName, object value) {
		foreach(Control c in parent.Controls) {
			if(c != this && controlType.IsInstanceOfType(c)) {
				PropertyDescriptor p = TypeDescriptor.GetProperties(c)[propertyName];
				if(p != null && !p.IsReadOnly) p.SetValue(c, value);
			}
			UpdateControlsProperty(c, controlType, propertyName, value);
		}
	}
	protected bool GetBooleanProperty(string key, bool defaultValue) { return Utils.GetBooleanProperty(ViewState, key, defaultValue); }
	protected void SetBooleanProperty(string key, bool defaultValue, bool value) { Utils.SetBooleanProperty(ViewState, key, defaultValue, value); }
	protected string GetStringProperty(string key, string defaultValue) { return Utils.GetStringProperty(ViewState, key, defaultValue); }
	protected void SetStringProperty(string key, string defaultValue, string value) { Utils.SetStringProperty(ViewState, key, defaultValue, value); }
	protected int GetIntProperty(string key, int defaultValue) { return Utils.GetIntProperty(ViewState, key, defaultValue); }
	protected void SetIntProperty(string key, int defaultValue, int value) { Utils.SetIntProperty(ViewState, key, defaultValue, value); }
	protected Unit GetUnitProperty(string key, Unit defaultValue) { return Utils.GetUnitProperty(ViewState, key, defaultValue); }
	protected void SetUnitProperty(string key, Unit defaultValue, Unit value) { Utils.SetUnitProperty(ViewState, key, defaultValue, value); }
	protected class Utils : DevExpress.Web.ASPxDataControls.Internal.Utils { }
}
public class AutoFormatDisableAttribute : Attribute {
}
public class AutoFormatEnableAttribute : Attribute {
}
public class AutoFormatManager : IEnumerable {
	/// <summary>
	/// This stub has no auto formats: the stream is always null, ApplyAutoFormat changes nothing
	/// and enumeration yields no names. The vendor's manager supplies and applies its named
	/// formats.
	/// </summary>
	public Stream GetLookAndFeelControllerAutoFormatStream(string autoFormatName) { return default(Stream); }
	public void ApplyAutoFormat(string autoFormatName, object control, bool isNeedRestoreDefault) { }
	public IEnumerator GetEnumerator() { return new object[0].GetEnumerator(); }
}
public delegate void BarButtonClickEventHandler(object sender, BarButtonClickEventArgs e);
public class BarButtonItem : BarItem {
	public BarButtonType ButtonType { get { return (BarButtonType)GetEnumProperty("ButtonType", BarButtonType.Custom); } set { SetEnumProperty("ButtonType", BarButtonType.Custom, value); } }
	/// <summary>
	/// In this stub, these getters return fixed zeros or an empty string whatever the user entered
	/// in the bar. The vendor's button item returns the search column, search text, page size and
	/// page values taken from the bar.
	/// </summary>
	public int GetSearchColumnIndexValue() { return 0; }
	public string GetSearchTextValue() { return string.Empty; }
	public int GetPageSizeValue() { return 0; }
	public int GetGoToPageValue() { return 0; }
	public int GetSelectPageValue() { return 0; }
	protected override TableCell CreateCell() { return Navigator.CreateButtonTemplateContainer(ButtonType, "", ButtonType.ToString(), Width, Unit.Empty, Index); }
	public override void PrepareItemHierarchy() {
		base.PrepareItemHierarchy();
		Page page = Navigator.Page;
		if(page == null || Cell.Controls.Count > 0) return;
		System.Web.UI.HtmlControls.HtmlInputButton button = new System.Web.UI.HtmlControls.HtmlInputButton();
		button.Value = ButtonType.ToString();
		button.Attributes["onclick"] = page.ClientScript.GetPostBackEventReference(Navigator, "CLICK:" + Index);
		Cell.Controls.Add(button);
	}
}
public enum BarButtonType { Custom, MoveFirst, MovePrevPage, MovePrev, ChangePageSize, MoveNext, MoveNextPage, MoveLast, PageIndexes, GoToPage, SelectPage, InsertRow, AppendRow, EditRow, DeleteRow, Refresh, Post, Cancel, Search }
// One item of a navigator bar; a button item renders a cell with a plain button posting "CLICK:<index>" back to the navigator.
public class BarItem : CollectionItem {
	TableCell cell;
	public BarItem() { }
	public string Name { get { return GetStringProperty("Name", ""); } set { SetStringProperty("Name", "", value); } }
	public bool Visible { get { return GetBooleanProperty("Visible", true); } set { SetBooleanProperty("Visible", true, value); } }
	public Unit Width { get { return GetUnitProperty("Width", Unit.Empty); } set { SetUnitProperty("Width", Unit.Empty, value); } }
	protected ASPxDataNavigator Navigator { get { return Owner != null ? Owner.Owner as ASPxDataNavigator : null; } }
	protected TableCell Cell { get { return cell; } }
	public virtual bool GetVisible() { return Visible; }
	public virtual Unit GetWidth() { return Width; }
	public virtual double GetFixedWidthPart() { return 1; }
	public virtual void SetFixedWidth(Unit width) { if(cell != null) cell.Width = width; }
	public virtual string CreateItemStartupScript(string localVarName) { return string.Empty; }
	public virtual void RegisterScript(Page page, string scriptPath, CultureInfo culture) { }
	public virtual void CreateItemHierarchy(WebControl row) { cell = CreateCell(); row.Controls.Add(cell); }
	protected virtual TableCell CreateCell() { return new TableCell(); }
	public virtual void DataBind() { }
	public virtual void PrepareItemHierarchy() { if(!Width.IsEmpty) cell.Width = Width; }
}
// A navigator's bar items, made from the Buttons options (one item per button switched on, in BarButtonType order).
public class BarItemCollection : Collection {
	public BarItemCollection(object owner) : base(owner) { }
	public BarItem this[int index] { get { return (BarItem)List[index]; } }
	public override Type GetItemType() { return typeof(BarItem); }
	public BarItem GetItemByName(string name) {
		foreach(BarItem item in List) if(item.Name == name) return item;
		return null;
	}
	public void SynchronizeOptions(BarButtons buttons, BarStatusSections statusSections) {
		foreach(BarItem item in List) {
			BarButtonItem button = item as BarButtonItem;
			if(button != null) item.Visible = IsOn(buttons, button.ButtonType.ToString());
		}
	}
	public void SynchronizeItems(BarButtons buttons, BarStatusSections statusSections, bool keepRegularOrder) {
		Clear();
		foreach(BarButtonType type in Enum.GetValues(typeof(BarButtonType))) {
			if(!IsOn(buttons, type.ToString())) continue;
			BarButtonItem item = DataNavigatorManager.CreateNavigatorBarButton(type);
			item.Name = type.ToString();
			Add(item);
		}
	}
	static bool IsOn(Options options, string name) {
		PropertyDescriptor p = TypeDescriptor.GetProperties(options)[name];
		return p != null && p.PropertyType == typeof(bool) && (bool)p.GetValue(options);
	}
}
public enum BarStatusSectionType { Custom, Status, PageIndex, PageCount, VisibleInterval, TotalVisible, TotalRows, RecordCount }
public enum BinaryImageContentType { Jpeg, Bmp, Gif, Png }
public enum BooleanEx { Default, False, Auto, True }
public class ButtonEditProperties : TextBoxPropertiesBase {
	public ButtonEditProperties() { }
	internal ButtonEditProperties(EditorInplaceContainer container) : base(container) { }
	public override ASPxEditorBase GetEditorControl(bool editState) { return new ASPxButtonEdit(this, editState); }
}
public class CellCommandEventArgs : CommandEventArgs {
	public CellCommandEventArgs(object commandSource, CommandEventArgs originalArgs) : base(originalArgs) { }
}
public delegate void CellCommandEventHandler(object sender, CellCommandEventArgs e);
public class CheckBoxProperties : EditorProperties {
	public CheckBoxProperties() { }
	internal CheckBoxProperties(EditorInplaceContainer container) : base(container) { }
	public override ASPxEditorBase GetEditorControl(bool editState) { return new ASPxCheckBox(this, editState); }
}
// The name of a client function bound to a client event.
public class ClientSideEventHandler {
	string clientFunction = "";
	public string ClientFunction { get { return clientFunction; } set { clientFunction = value == null ? "" : value; } }
	public void Assign(ClientSideEventHandler source) { ClientFunction = source.ClientFunction; }
}
public enum CompareRowsAction { Sorting, Grouping, Searching }
public delegate void CompareRowsEventHandler(object sender, CompareRowsEventArgs e);
public class DataControllerColumn {
}
public class DataControllerRow {
	public object KeyValue { get; set; }
}
public enum DataMode { Browse, WebDataBinding, Edit, Insert }
public delegate void DataNavigatorItemEventHandler(object sender, DataNavigatorItemEventArgs e);
public class DateEditClientSideEventsBase : EditorClientSideEvents {
	public DateEditClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) { }
}
public enum DateOnError { Undefined, Undo, Null, Today }
public enum DropDownListStyle { DropDownList, DropDown }
public class EditorClientSideEvents : ClientSideEvents {
	public EditorClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
}
// Editor settings shared by a stand-alone editor and a grid column; view state through the tree's StateManager.
public abstract class EditorProperties : StateManager, IClientSideEventsOwner, ILookAndFeelStyleOwner {
	ASPxEditorBase editor;
	EditorInplaceContainer container;
	LookAndFeel lookAndFeel;
	ClientSideEvents clientSideEvents;
	protected EditorProperties() { }
	protected EditorProperties(ASPxEditorBase editor) { this.editor = editor; }
	protected EditorProperties(EditorInplaceContainer container) { this.container = container; }
	protected ASPxEditorBase Editor { get { return editor; } }
	public abstract ASPxEditorBase GetEditorControl(bool editState);
	public virtual void Assign(EditorProperties editorProperties) { EditFormatString = editorProperties.EditFormatString; }
	protected internal void ControlsHierarchChanged() { }
	protected internal void SetContainer(EditorInplaceContainer container) { this.container = container; }
	public virtual bool AutoPostBack { get { return GetBooleanProperty("AutoPostBack", false); } set { SetBooleanProperty("AutoPostBack", false, value); } }
	public string EditFormatString { get { return GetStringProperty("EditFormatString", ""); } set { SetStringProperty("EditFormatString", "", value); } }
	public LookAndFeel LookAndFeel { get { if(lookAndFeel == null) lookAndFeel = new LookAndFeel(this); return lookAndFeel; } }
	protected internal ClientSideEvents ClientSideEvents { get { if(clientSideEvents == null) clientSideEvents = CreateClientSideEvents(); return clientSideEvents; } }
	protected virtual ClientSideEvents CreateClientSideEvents() { return new EditorClientSideEvents(this); }
	public virtual bool EnableCustomEditValue() { return false; }
	protected virtual bool SupportNativeRender() { return false; }
	string IClientSideEventsOwner.GetUniqueId() { return editor != null ? editor.UniqueID : string.Empty; }
	void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() { }
}
public enum EditorType { Default, ButtonEdit, BinaryImage, Calendar, CheckBox, DateEdit, DropDownList, HyperLink, Image, Label, ListBox, Lookup, Memo, RadioButtonList, SpinEdit, TextBox, Custom }
public class ExtendedEventArgs : EventArgs {
	public ExtendedEventArgs(string eventName) { }
}
public interface IClientSideEventsOwner {
	string GetUniqueId();
}
public interface IDataControllerListener {
	void DataSourceChanged();
	bool CanEdit();
	bool GetReadOnly();
	int GetPageSize();
	void DesignerDataSourceChanged();
	void DesignerDataSourceNameChanged();
	void ClientSideModeChanged();
	void ReadOnlyChanged();
	void FocusedChanged();
	void DataModeChanged();
	void RowDeleted();
	bool ValidateEditValues();
	void StoreEditValues();
	void RebindingNeeded();
	bool BeforeStartEdit(DataControllerRow row);
	bool BeforeNewRow(DataControllerRow beforeRow, bool append);
	bool BeforeCancel();
	bool BeforeUpdate();
	bool BeforeDeleteRow(DataControllerRow row);
	void DoStartEdit();
	void DoNewRow(bool append);
	void DoCancel();
	void DoUpdate();
	void DoDeleteRow(DataControllerRow row);
	void RemoveRowInternal(DataControllerRow row);
	void DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append);
}
public interface IDataControllerOwner {
}
public interface IDataControllerRowComparer {
}
public interface IDesignDataSourceOwner {
	void SetDataSource(string dataSource);
}
public interface IGetDataController {
	void RemoveListener(IDataControllerListener listener);
	ASPxDataController GetDataController();
	void AddListener(IDataControllerListener listener);
	string GetDataControllerName();
}
public interface ILookAndFeelOwner {
	ASPxLookAndFeelController GetLookAndFeelController();
	void OnLookAndFeelChanged();
	void OnLookAndFeelControllerChanged();
	LookAndFeel GetLookAndFeel();
	bool GetDefaultUsePressedStyle();
	bool GetDefaultUseHotTrackStyle();
	bool GetDefaultNative();
	bool SupportNativeRender();
	void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind);
}
public interface ILookAndFeelStyleFiltersOwner {
	void OnLookAndFeelStyleFilterChanged();
}
public interface ILookAndFeelStyleOwner {
	void OnLookAndFeelStyleChanged();
}
public interface INavigatable {
	bool IsBound { get; }
	int[] GetSearchColumnIndexes();
	void NewRow(bool append);
	void RemoveNavigator(INavigator navigator);
	void AddNavigator(INavigator navigator);
	DataMode DataMode { get; }
	string StatusText { get; }
	int FirstVisibleIndex { get; }
	int LastVisibleIndex { get; }
	int RecordCount { get; }
	string[] GetSearchColumnCaptions();
	int GetCurrentSearchColumnIndex();
	string GetCurrentSearchString();
	bool IsIncrementalSerach();
	bool PostBackOnEnteringEditMode { get; }
	bool PostBackOnPostingDataChanges { get; }
	string GetName();
	bool ClientSideMode { get; }
	void MoveFirst();
	void MovePrev();
	void MoveNext();
	void MoveLast();
	void StartEdit();
	void DeleteRow();
	void Refresh();
	void PostChanges();
	void CancelEdit();
	void SearchRow(int columnIndex, string searchString);
}
public interface INavigatableEx {
	int CurrentPageIndex { get; set; }
	int PageSize { get; set; }
	int PageCount { get; }
	int PageIndexButtonCount { get; }
	int RowCount { get; }
	int VisibleRowCount { get; }
	void MovePrevPage();
	void MoveNextPage();
}
public interface INavigator {
	void StatusTextChanged();
	void FocusedChanged();
	void RecordCountChanged();
	void ClientSideModeChanged();
	void DataModeChanged();
	void FirstVisibleIndexChanged();
	void PageSizeChanged();
	void RowCountChanged();
	void VisibleRowCountChanged();
	void SearchStateChanged();
}
public interface IOptionsOwner {
	void OptionsChanged(Options options);
}
public interface IPathsOwner {
	void OnPathsChanged();
}
public interface ISerialPropertiesOwner {
	void SerialPropertiesChanged(SerialPropertyHolder serialProperties);
}
// Look-and-feel settings; with no look-and-feel engine every actual style is empty and rendering is native.
public class LookAndFeel : StateManager {
	object owner;
	public LookAndFeel(object owner) { this.owner = owner; }
	public object Owner { get { return owner; } }
	public LookAndFeel Parent { get; set; }
	public void OnChanged() { }
	public bool IsActualNative() { return true; }
	public Color GetActualGridBorderColor(Color color) { return color; }
	public LookAndFeelElementsSettings GetActualElementsSettings() { return new LookAndFeelElementsSettings(); }
	public LookAndFeelButtonStyle GetActualButtonStyle(ILookAndFeelOwner owner) { return new LookAndFeelButtonStyle(); }
	public LookAndFeelButtonStyle GetActualButtonClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelButtonStyle(); }
	public LookAndFeelStyle GetActualDataCellStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualDataCellClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualDataItemStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualDataItemClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualEditorStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualEditorClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualFooterStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualFooterCellStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualFooterCellClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualFooterClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualGroupItemStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualGroupItemClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualLabelStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualLabelClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualPanelStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualPanelClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualPopupStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualPreviewStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualPreviewClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualSearchItemStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualSearchItemClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualStatusSectionStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualStatusSectionClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualTitleStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
	public LookAndFeelStyle GetActualTitleClientSideStyle(ILookAndFeelOwner owner) { return new LookAndFeelStyle(); }
}
// A table item style with filters; its own view state runs through the tree's overridable style view-state methods.
public class LookAndFeelStyle : TableItemStyle, ILookAndFeelStyleFiltersOwner, IStateManager {
	ILookAndFeelStyleOwner owner;
	LookAndFeelStyleFilterCollection filters;
	public LookAndFeelStyle() { }
	public LookAndFeelStyle(ILookAndFeelStyleOwner owner) { this.owner = owner; }
	public void Assign(LookAndFeelStyle style) { CopyFrom(style); }
	public bool Empty { get { return IsEmpty; } }
	/// <summary>
	/// This stub counts two styles as equal whenever both are empty or both are not, without
	/// comparing colors, fonts or borders. The vendor's style compares its settings.
	/// </summary>
	public virtual bool Compare(LookAndFeelStyle style) { return style != null && style.IsEmpty == IsEmpty; }
	public LookAndFeelStyleFilterCollection Filters { get { if(filters == null) filters = new LookAndFeelStyleFilterCollection(this); return filters; } }
	public void BeginUpdate() { }
	public void EndUpdate() { }
	public bool FixedWidth { get; set; }
	public bool FixedHeight { get; set; }
	public void AddAttributesToCollection(StyleAttributeCollection attributes) {
		CssStyleCollection css = GetStyleAttributes(null);
		foreach(string key in css.Keys) attributes.Add(key, css[key]);
	}
	void IStateManager.LoadViewState(object state) { LoadStyleViewState(state); }
	object IStateManager.SaveViewState() { return SaveStyleViewState(); }
	void IStateManager.TrackViewState() { TrackStyleViewState(); }
	protected virtual void LoadStyleViewState(object savedState) { base.LoadViewState(savedState); }
	protected virtual object SaveStyleViewState() { return base.SaveViewState(); }
	protected virtual void TrackStyleViewState() { base.TrackViewState(); }
	public BorderSide BorderLeft { get { return new BorderSide(BorderWidth); } }
	public BorderSide BorderRight { get { return new BorderSide(BorderWidth); } }
	public Unit GetBorderLeftWidth() { return BorderWidth; }
	public Unit GetBorderRightWidth() { return BorderWidth; }
	public LookAndFeelStyle GetStyleFont() { LookAndFeelStyle s = new LookAndFeelStyle(); s.Font.CopyFrom(Font); return s; }
	public LookAndFeelStyle GetBorderLessStyle() { LookAndFeelStyle s = new LookAndFeelStyle(); s.CopyFrom(this); s.BorderStyle = BorderStyle.None; return s; }
	public LookAndFeelStyle GetFilterLessStyle() { LookAndFeelStyle s = new LookAndFeelStyle(); s.CopyFrom(this); return s; }
	void ILookAndFeelStyleFiltersOwner.OnLookAndFeelStyleFilterChanged() { if(owner != null) owner.OnLookAndFeelStyleChanged(); }
}
public class LookAndFeelStyleBlurFilter : LookAndFeelStyleFilter {
	protected internal override LookAndFeelStyleFilterType GetFilterType() { return LookAndFeelStyleFilterType.Blur; }
	protected internal override string GetFilterString() { return "progid:DXImageTransform.Microsoft.Blur()"; }
	protected internal override bool CanApplyToInnerElement() { return false; }
}
public enum LookAndFeelStyleFilterAlphaStyle { Uniform, Linear, Radial, Rectangular }
public enum LookAndFeelStyleFilterGradientMode { Vertical, Horizontal }
public enum LookAndFeelStyleFilterType { Gradient, Alpha, Shadow, Blur, Glow }
public class LookAndFeelStyleGlowFilter : LookAndFeelStyleFilter {
	protected internal override LookAndFeelStyleFilterType GetFilterType() { return LookAndFeelStyleFilterType.Glow; }
	protected internal override string GetFilterString() { return "progid:DXImageTransform.Microsoft.Glow()"; }
	protected internal override bool CanApplyToInnerElement() { return false; }
}
public enum LookAndFeelStyleKind { Button, Editor, Label, Panel, Popup }
// Items of a lookup come from ListDataSource (an enumerable of rows, values or texts).
public class LookupProperties : DropDownListPropertiesBase {
	public LookupProperties() { }
	internal LookupProperties(ASPxEditorBase editor) : base(editor) { }
	internal LookupProperties(EditorInplaceContainer container) : base(container) { }
	bool listBound;
	public object ListDataSource { get; set; }
	public void ListDataBind(bool rebind) {
		if(listBound && !rebind) return;
		listBound = true;
		ASPxLookup lookup = Editor as ASPxLookup;
		if(lookup != null) lookup.OnListDataBinding(EventArgs.Empty);
		IEnumerable list = ListDataSource is IListSource ? ((IListSource)ListDataSource).GetList() : ListDataSource as IEnumerable;
		if(list == null) return;
		Items.Clear();
		foreach(object row in list) {
			PropertyDescriptorCollection fields = row is ICustomTypeDescriptor ? TypeDescriptor.GetProperties(row) : null;
			if(fields != null && fields.Count > 0)
				Items.Add(Convert.ToString(fields[fields.Count > 1 ? 1 : 0].GetValue(row)), fields[0].GetValue(row));
			else
				Items.Add(Convert.ToString(row), row);
		}
	}
	public override ASPxEditorBase GetEditorControl(bool editState) { return new ASPxLookup(this, editState); }
}
public enum NumberOnError { Undo, Null, MinValue }
// Workaround (not vendor API): names the tree's Internal.ObjectConverter where System.Web.UI's would be ambiguous.
public class ObjectConverter : DevExpress.Web.ASPxDataControls.Internal.ObjectConverter {
}
public enum PartialSearchMode { Off, BeginsWith, Contains }
public enum RepeatDirection { Horizontal, Vertical }
public enum SortingOrder { None, Ascending, Descending }
public class SpinEditClientSideEvents : TextBoxClientSideEventsBase {
	public SpinEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
}
public class TextBoxClientSideEventsBase : EditorClientSideEvents {
	public TextBoxClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) { }
}
public class TextBoxPropertiesBase : TextEditPropertiesBase {
	protected TextBoxPropertiesBase() { }
	protected TextBoxPropertiesBase(ASPxEditorBase editor) : base(editor) { }
	protected TextBoxPropertiesBase(EditorInplaceContainer container) : base(container) { }
	protected internal new TextBoxClientSideEventsBase ClientSideEvents { get { return (TextBoxClientSideEventsBase)base.ClientSideEvents; } }
	protected override ClientSideEvents CreateClientSideEvents() { return new TextBoxClientSideEventsBase(this); }
}
public class TextEditPropertiesBase : EditorProperties {
	protected TextEditPropertiesBase() { }
	protected TextEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
	protected TextEditPropertiesBase(EditorInplaceContainer container) : base(container) { }
	public override ASPxEditorBase GetEditorControl(bool editState) { return new ASPxTextBox(this, editState); }
}
public enum TextMode { Text, Password }
public delegate void ValidateValueEventHandler(object sender, EventArgs e);
public class BorderSide {
	Unit width;
	public BorderSide(Unit width) { this.width = width; }
	public Unit Width { get { return width; } }
}
}
