// Stand-in for the vendor's design-time helpers in DevExpress.Web.ASPxDataControls.Design.Helpers used by the tree's
// frames; compile-time only, no design-time behaviour.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
public class AutoFormatPreviewManager {
	public AutoPreviewControlSet this[int index] { get { return null; } }
	public void AddControlSet(AutoPreviewControlSet set) { }
}
public class AutoPreviewControlSet : IEnumerable {
	/// <summary>
	/// This stub returns null, so a foreach over a control set throws a NullReferenceException at
	/// its first step. Any IEnumerable implementation is expected to hand back a usable enumerator,
	/// even one with no items.
	/// </summary>
	public IEnumerator GetEnumerator() { return default(IEnumerator); }
}
public class AxWebBrowser : Control, ISupportInitialize {
	public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers) { }
	public void SetHtml(string html) { }
	public void BeginInit() { }
	public ContainerControl ContainingControl { get; set; }
	public void EndInit() { }
}
public class BrowserUserControl : UserControl {
	public string NavigateUrl { get; set; }
	public string HeaderText { get; set; }
	public bool IsApplyLookAndFeelKind { get; set; }
	public bool IsNeedCheckBox { get; set; }
	public void RefreshBrowser() { }
}
public class ClientEventsFrameStartUpInfo {
	public string ClientEventName { get; set; }
	public object ClientEventsObject { get; set; }
}
public class CollectionListBoxItemPainter : IDisposable {
	public CollectionListBoxItemPainter(ListBox listBox) { }
	public bool ShowIndexButtons { get; set; }
	public void Dispose() { }
	public void Paint(ListBox listBox, DrawItemEventArgs e, DrawItemState state) { }
}
public class DesignUtils {
	public static object GetComObjectProperty(object comObject, string propertyName) { return default(object); }
	public static object InvokeComObjectMethod(object comObject, string methodName, object[] args) { return default(object); }
	public static void SetComObjectProperty(object comObject, string propertyName, object value) { }
	public static string GetProjectFullName(IDesignerHost host) { return default(string); }
	public static object GetObjectPropertyValue(object obj, string propertyName) { return default(object); }
}
public enum EventHandlerDefinitionType { FunctionDefenition, ExternalFunctionName }
public interface IAutoPreviewSupport {
	AutoPreviewControlSet[] GetControlSets();
}
public interface ISupportClientEventsEditorFrame {
	object GetClientEventsOwnerObject();
}
public class TagPrefixRegistrator {
	public static string GetNameSpaceFromLine(string line) { return default(string); }
	public static string GetTagPrefixFromLine(string line) { return default(string); }
}
}
