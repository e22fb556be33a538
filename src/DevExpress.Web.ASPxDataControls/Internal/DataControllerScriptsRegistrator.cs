/*
 * Registers on a page the client scripts that a data controller needs: first the shared utility,
 * collection, style, unit, event and formatting scripts, then its own file under a fixed key, all
 * taken from the same path.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	using System.Web.UI;

	public class DataControllerScriptsRegistrator: ScriptsRegistrator {
		static private readonly string ASPxDataControllerScriptKey = "ASPxDataController";
		static private void RegisterDataControllerScript(Page page, string path) {
			RegisterScriptFile(page, ASPxDataControllerScriptKey, path);
		}
		static public void RegisterDataControllerScripts(Page page, string path) {
			ScriptsRegistrator.RegisterUtilsScripts(page, path);
			ScriptsRegistrator.RegisterCollectionScripts(page, path);
			ScriptsRegistrator.RegisterStyleScripts(page, path);
			ScriptsRegistrator.RegisterUnitScripts(page, path);
			ScriptsRegistrator.RegisterEventScripts(page, path);
			ScriptsRegistrator.RegisterFormattingScripts(page, path);
			RegisterDataControllerScript(page, path);
		}
	}
}
