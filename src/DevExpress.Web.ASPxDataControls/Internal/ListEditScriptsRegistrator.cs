/*
 * Registers the list editors' client scripts on a page. The shared base editor scripts are
 * registered first, then the list editor script file under the "ASPxListEditors" key with the
 * given path.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class ListEditScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxListEditorsClientScriptKey = "ASPxListEditors";

		private static void RegisterListEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxListEditorsClientScriptKey, path);
		}

		public static void RegisterListEditorsClientScripts(Page page, string path) {
			EditorScriptsRegistrator.RegisterBaseEditorClientScripts(page, path);
			RegisterListEditorsClientScript(page, path);
		}
	}
}
