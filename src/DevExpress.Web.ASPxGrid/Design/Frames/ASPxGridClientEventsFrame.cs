/*
 * Configures the client-events editor for the grid: it names the client object class and assembly,
 * and sends help for four navigator events to their own help pages. GetCtrlNamespace stores the
 * special page for the selected event in a field that GetHelpPageName reads later. The namespace
 * must therefore be requested before the help page name, or the help page may belong to an earlier
 * event.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class ASPxGridClientEventsFrame : ClientEventsEditorFrame {
		private IContainer components = null;
		string specialPageName = "";
		public ASPxGridClientEventsFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		protected override string GetClientObjectClass() {
			return "ASPxClientGrid";
		}
		protected override string GetCtrlNamespace() {
			string namespaceName = base.GetCtrlNamespace();
			// For the four navigator events the base namespace is kept; every other event gets
			// "ASPxGrid".
			specialPageName = GetSpecialPageName(SelectedEvent);
			if(specialPageName != "")
				return namespaceName;
			return "ASPxGrid";
		}
		protected override string GetCtrlAssembly() {
			return @"ASPxGrid2";
		}
		protected override string GetHelpPageName() {
			string helpPageName = base.GetHelpPageName();
			// An empty specialPageName falls back to the base page name.
			if(specialPageName != "")
				return specialPageName;
			return helpPageName;
		}
		/// <summary>
		/// Events not listed here, and null, return the empty string, which both callers treat as
		/// having no special page.
		/// </summary>
		private string GetSpecialPageName(string eventName) {
			string pageName = "";
			switch(eventName) {
				case "BindStatusBarSection":
					pageName = "DevExpressWebASPxDataControlsScriptsASPxClientDataNavigatorBindStatusSectiontopic.htm"; break;
				case "CustomRenderBarBtn":
					pageName = "DevExpressWebASPxDataControlsScriptsASPxClientDataNavigatorCustomRenderButtontopic.htm"; break;
				case "CustomRenderPageIndexBtn":
					pageName = "DevExpressWebASPxDataControlsScriptsASPxClientDataNavigatorCustomRenderPageIndexButtontopic.htm"; break;
				case "CustomRenderStatusBarSection":
					pageName = "DevExpressWebASPxDataControlsScriptsASPxClientDataNavigatorCustomRenderStatusSectiontopic.htm"; break;
			}
			return pageName;
		}
	}
}
