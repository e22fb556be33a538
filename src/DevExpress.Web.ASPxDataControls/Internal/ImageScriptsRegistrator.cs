/*
 * Registers the image editors' client scripts on a page. The shared base editor scripts are
 * registered first, then the image editor script file under the "ASPxImageEditors" key with the
 * given path.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class ImageScriptsRegistrator: EditorScriptsRegistrator {
		protected static readonly string ASPxImageEditorsClientScriptKey = "ASPxImageEditors";

		private static void RegisterImageEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxImageEditorsClientScriptKey, path);
		}

		public static void RegisterImageEditorsClientScripts(Page page, string path) {
			EditorScriptsRegistrator.RegisterBaseEditorClientScripts(page, path);
			RegisterImageEditorsClientScript(page, path);
		}
	}
}
