// Stand-in for the vendor runtime's helpers in DevExpress.Web.ASPxDataControls.Internal that the tree uses, written from
// the tree's calls: Utils (view-state values, unit arithmetic, script text), the popup, button and label parts rendered
// as plain elements, script registrators (no client script library: nothing is registered) and the editor control builder.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Internal {
public class ButtonScriptsRegistrator : ScriptsRegistrator {
	public static void RegisterButtonScripts(Page page, string path) { }
}
public class DataNavigatorManager {
	public static BarButtonItem CreateNavigatorBarButton(BarButtonType buttonType) { BarButtonItem item = new BarButtonItem(); item.ButtonType = buttonType; return item; }
}
// The control builder of an editor container: remembers which editor type the markup names.
public class EditorContainerBuilder : ControlBuilder {
	public EditorType EditorType { get; private set; }
	public EditorContainerBuilder() { }
	public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
		base.Init(parser, parentBuilder, type, tagName, id, attribs);
		EditorType = GetEditorType(type, attribs);
	}
	protected virtual EditorType GetEditorType(Type type, IDictionary attribs) { return EditorType.Default; }
}
public class EditorScriptsRegistrator : ScriptsRegistrator {
	public EditorScriptsRegistrator() { }
	public static void RegisterBaseEditorClientScripts(Page page, string path) { }
}
// A button rendered as a plain input with the tree's settings; a label rendered as its text.
public class LookAndFeelButton : ASPxWebControlBase {
	ILookAndFeelOwner owner;
	LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
	public LookAndFeelButton(ILookAndFeelOwner owner, LookAndFeelButtonRenderStyle renderStyle, LookAndFeelButtonType buttonType) { this.owner = owner; }
	public LookAndFeelButton(ILookAndFeelOwner owner, Control templateContainer, LookAndFeelButtonRenderStyle renderStyle) { this.owner = owner; }
	public static void RegisterStyleStartupScript(Page page, string registerID, Style style) { }
	public static string GetStyleRegisterID(string id) { return id + "Style"; }
	public static string GetHotTrackedStyleRegisterID(string id) { return id + "HotTrackedStyle"; }
	public static string GetPressedStyleRegisterID(string id) { return id + "PressedStyle"; }
	public LookAndFeelButtonStyle ButtonStyle { get { return buttonStyle; } }
	public string Text { get; set; }
	public string ImageUrl { get; set; }
	public string ImageHotTrackUrl { get; set; }
	public string ImagePressedUrl { get; set; }
	public int ImagePadding { get; set; }
	public int TextPaddingLeft { get; set; }
	public int TextPaddingRight { get; set; }
	public int TextPaddingTop { get; set; }
	public int TextPaddingBottom { get; set; }
	public int TextShifting { get; set; }
	public bool UseSpaceIndents { get; set; }
	public bool CanFocus { get; set; }
	public int CellSpacing { get; set; }
	public string OnClick { get; set; }
	public string OnFocus { get; set; }
	public string OnBlur { get; set; }
	public string OnMouseUp { get; set; }
	public void CreateControlHierarchy() { }
	public void PrepareControlHierarchy() { }
	protected override void Render(HtmlTextWriterEx writer) {
		writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
		writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
		writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
		if(!string.IsNullOrEmpty(OnClick)) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, OnClick);
		writer.RenderBeginTag(HtmlTextWriterTag.Input);
		writer.RenderEndTag();
	}
}
public enum LookAndFeelButtonRenderStyle { Table, Grid, Native }
public enum LookAndFeelButtonType { StandaloneButton, EditorButton, GridButton }
public class LookAndFeelLabel : ASPxWebControlBase {
	LookAndFeelStyle editorStyle = new LookAndFeelStyle();
	public LookAndFeelLabel(ILookAndFeelOwner owner, LookAndFeelLabelRenderStyle renderStyle, LookAndFeelLabelStyleType styleType) { }
	public string Text { get; set; }
	public int TextPadding { get; set; }
	public LookAndFeelStyle EditorStyle { get { return editorStyle; } }
	protected override void Render(HtmlTextWriterEx writer) { writer.Write(Utils.ReplaceHTMLSpecSymbols(Text)); }
}
public enum LookAndFeelLabelRenderStyle { Grid, Span }
public enum LookAndFeelLabelStyleType { Grid, Label }
// The drop-down of a date edit: a text input (PopupEditor) and a container for the tree's calendar sheet, rendered as plain elements.
public class LookAndFeelPopup : ASPxWebControlBase {
	ILookAndFeelOwner owner;
	PopupContainerControl popupContainer;
	PopupEditor editor;
	public LookAndFeelPopup(ILookAndFeelOwner owner) { this.owner = owner; }
	public PopupContainerControl PopupContainer { get { return popupContainer; } }
	public PopupEditor Editor { get { return editor; } }
	public void CreateControlHierarchy() {
		Controls.Clear();
		editor = new PopupEditor();
		Controls.Add(editor);
		popupContainer = new PopupContainerControl();
		Controls.Add(popupContainer);
	}
	public void PrepareControlHierarchy() {
		editor.ReadOnly = ReadOnly;
		editor.Enabled = Enabled;
		popupContainer.Width = PopupWidth;
		popupContainer.Height = PopupHeight;
	}
	public bool UseOwnerStyleAttributes { get; set; }
	public Unit PopupHeight { get; set; }
	public Unit PopupWidth { get; set; }
	public bool ReadOnly { get; set; }
	public bool EditorReadOnly { get; set; }
	public string OnMouseDown { get; set; }
	public string OnMouseUp { get; set; }
	public string OnDropDown { get; set; }
	public string OnCloseUp { get; set; }
	public string OnTextChanged { get; set; }
	public string OnFocus { get; set; }
	public string OnBlur { get; set; }
	public void RegisterScripts(Page page) { }
	protected override void Render(HtmlTextWriterEx writer) { RenderContents(writer); }
}
public class NavigatorScriptsRegistrator : ScriptsRegistrator {
	public static void RegisterNavigatorScripts(Page page, string path, bool clientSideRender) { }
}
// Script registration: the runtime's client script library is not part of the stand-in, so nothing is registered
// (startup scripts would only call client classes that do not exist).
public class ScriptsRegistrator {
	public ScriptsRegistrator() { }
	public static void RegisterScriptFile(Page page, string key, string path) { }
	public static void RegisterStartupScript(Page page, string key, string script) { }
	public static void RegisterUtilsScripts(Page page, string path) { }
	public static void RegisterCollectionScripts(Page page, string path) { }
	public static void RegisterStyleScripts(Page page, string path) { }
	public static void RegisterUnitScripts(Page page, string path) { }
	public static void RegisterEventScripts(Page page, string path) { }
	public static void RegisterFormattingScripts(Page page, string path) { }
}
public enum SerializerType { Layouts, Themes }
// Ordered CSS name/value pairs.
public class StyleAttributeCollection : IEnumerable {
	System.Collections.Specialized.OrderedDictionary items = new System.Collections.Specialized.OrderedDictionary();
	public void Add(string name, string value) { items[name] = value; }
	public IEnumerator GetEnumerator() { return items.Keys.GetEnumerator(); }
	public string this[string name] { get { return (string)items[name]; } }
}
// Helpers the controls call: view-state values kept only when they differ from the default, unit arithmetic, script text.
public class Utils {
	public static object GetObjectProperty(StateBag vs, string key, object def) { object v = vs[key]; return v != null ? v : def; }
	public static void SetObjectProperty(StateBag vs, string key, object def, object value) {
		if(object.Equals(value, def)) vs.Remove(key); else vs[key] = value;
	}
	public static object GetEnumProperty(StateBag vs, string key, object def) { return GetObjectProperty(vs, key, def); }
	public static void SetEnumProperty(StateBag vs, string key, object def, object value) { SetObjectProperty(vs, key, def, value); }
	public static bool GetBooleanProperty(StateBag vs, string key, bool def) { return (bool)GetObjectProperty(vs, key, def); }
	public static void SetBooleanProperty(StateBag vs, string key, bool def, bool value) { SetObjectProperty(vs, key, def, value); }
	public static string GetStringProperty(StateBag vs, string key, string def) { return (string)GetObjectProperty(vs, key, def); }
	public static void SetStringProperty(StateBag vs, string key, string def, string value) { SetObjectProperty(vs, key, def, value); }
	public static int GetIntProperty(StateBag vs, string key, int def) { return (int)GetObjectProperty(vs, key, def); }
	public static void SetIntProperty(StateBag vs, string key, int def, int value) { SetObjectProperty(vs, key, def, value); }
	public static decimal GetDecimalProperty(StateBag vs, string key, decimal def) { return (decimal)GetObjectProperty(vs, key, def); }
	public static void SetDecimalProperty(StateBag vs, string key, decimal def, decimal value) { SetObjectProperty(vs, key, def, value); }
	public static Unit GetUnitProperty(StateBag vs, string key, Unit def) { return (Unit)GetObjectProperty(vs, key, def); }
	public static void SetUnitProperty(StateBag vs, string key, Unit def, Unit value) { SetObjectProperty(vs, key, def, value); }
	public static Color GetColorProperty(StateBag vs, string key, Color def) { return (Color)GetObjectProperty(vs, key, def); }
	public static void SetColorProperty(StateBag vs, string key, Color def, Color value) { SetObjectProperty(vs, key, def, value); }
	public static bool UnitIsPixel(Unit unit) { return !unit.IsEmpty && unit.Type == UnitType.Pixel; }
	public static Unit UnitInc(Unit a, double delta) { return a.IsEmpty ? a : new Unit(a.Value + delta, a.Type); }
	public static Unit UnitAdd(Unit a, Unit b) { return a.IsEmpty ? b : b.IsEmpty ? a : new Unit(a.Value + b.Value, a.Type); }
	public static Unit UnitSub(Unit a, int b) { return UnitInc(a, -b); }
	public static Unit UnitSub(Unit a, Unit b) { return b.IsEmpty ? a : UnitInc(a, -b.Value); }
	public static Unit UnitMul(Unit a, int factor) { return a.IsEmpty ? a : new Unit(a.Value * factor, a.Type); }
	public static Unit CheckUnitPercentage(Unit unit) { return unit.Type == UnitType.Percentage ? Unit.Empty : unit; }
	public static string GetUnitScript(Unit unit) { return "\"" + unit.ToString() + "\""; }
	public static string MakeJavascript(string script) { return "<script type=\"text/javascript\">\n" + script + "</script>\n"; }
	public static string MakeJSArray(object[] values) {
		string[] items = new string[values.Length];
		for(int i = 0; i < values.Length; i++) items[i] = GetValueScriptRepresentation(values[i]);
		return "[" + string.Join(",", items) + "]";
	}
	public static string GetValueScriptRepresentation(object value) {
		if(value == null || value is DBNull) return "null";
		if(value is bool) return (bool)value ? "true" : "false";
		if(value is string) return "\"" + ((string)value).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "") + "\"";
		if(value is IFormattable) return ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
		return GetValueScriptRepresentation(value.ToString());
	}
	public static string GetCreateStyleScript(Style style, string varName) { return string.Empty; }
	public static int ParseInt(string s) { int i; return int.TryParse(s, out i) ? i : 0; }
	public static string ToString(object value) { return value == null ? string.Empty : value.ToString(); }
	public static string[] ParseEventArgument(string argument) { return SplitString(argument, ":"); }
	public static string[] SplitString(string s, string separator) { return string.IsNullOrEmpty(s) ? new string[0] : s.Split(new string[] { separator }, StringSplitOptions.None); }
	public static string ReplaceHTMLSpecSymbols(string text) { return HttpUtility.HtmlEncode(text); }
	public static void RenderHiddenInput(HtmlTextWriter writer, string id, string name, string value) {
		writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
		writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
		writer.AddAttribute(HtmlTextWriterAttribute.Name, name);
		writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
		writer.RenderBeginTag(HtmlTextWriterTag.Input);
		writer.RenderEndTag();
	}
	public static string FormatDataValue(object value, string format, bool editMode, CultureInfo culture) {
		if(value == null || value is DBNull) return string.Empty;
		if(!string.IsNullOrEmpty(format)) return string.Format(culture, format.IndexOf('{') < 0 ? "{0:" + format + "}" : format, value);
		return Convert.ToString(value, culture);
	}
	public static bool IsEditMode(DataMode mode) { return mode == DataMode.Edit || mode == DataMode.Insert; }
	public static void ThrowInvalidDataSource(string expectedInterface) { throw new ArgumentException("The data source must implement " + expectedInterface + "."); }
	public static void RenderCssStyle(HtmlTextWriter writer, string styleName, StyleAttributeCollection attributes) { }
}
public class PopupContainerControl : WebControl {
	LookAndFeelStyle popupStyle = new LookAndFeelStyle();
	public PopupContainerControl() : base(HtmlTextWriterTag.Div) { }
	public LookAndFeelStyle PopupStyle { get { return popupStyle; } }
	protected override void AddAttributesToRender(HtmlTextWriter writer) {
		base.AddAttributesToRender(writer);
		popupStyle.AddAttributesToRender(writer);
	}
}
public class PopupEditor : WebControl {
	public PopupEditor() : base(HtmlTextWriterTag.Input) { }
	public string InputID { get; set; }
	public string InputName { get; set; }
	public string Text { get; set; }
	public bool ReadOnly { get; set; }
	protected override void AddAttributesToRender(HtmlTextWriter writer) {
		writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
		if(InputID != null) writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID);
		if(InputName != null) writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
		writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
		if(ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
		base.AddAttributesToRender(writer);
	}
}
}
