/*
 * Provides helper controls for rendering the spin editor. SpinEditElement forwards page, script
 * path, image path and culture lookups to its owning ASPxSpinEdit, and falls back to its own base
 * behaviour when the owner is null. SpinEditButtons writes a full-height, centred cell that holds
 * a borderless table with zero spacing around its child content. SpinEditButtonRow wraps its
 * contents in a table row, which fits inside that table. SpinEditScriptsRegistrator registers the
 * shared editor scripts and then the spin editor script under a fixed key.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Globalization;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxClasses.Internal;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxEditors.Internal;
using DevExpress.Web.ASPxHtmlEditor.Internal;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	#region SpinEditElement
	/// <summary>
	/// Hidden from the designer toolbox because it only works as part of a spin editor.
	/// </summary>
	[ToolboxItem(false)]
	public class SpinEditElement : ASPxWebControlBase {
		private ASPxSpinEdit owner = null;
		public SpinEditElement(ASPxSpinEdit owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Uses the owner's PageInternal rather than its own Page whenever an owner was supplied.
		/// </summary>
		protected override Page GetPage() {
			if(owner == null) return Page;
			return owner.PageInternal;
		}
		protected internal override string GetScriptFilesPath() {
			if(owner == null) return base.GetScriptFilesPath();
			return owner.GetScriptFilesPath();
		}
		protected internal override string GetImageFilesPath() {
			if(owner == null) return base.GetImageFilesPath();
			return owner.GetImageFilesPath();
		}		
		protected internal override System.Globalization.CultureInfo GetCurrentCulture() {
			if(owner == null) return base.GetCurrentCulture();
			return owner.GetCurrentCulture();
		}
	}
	#endregion
	#region SpinEditButtons
	public class SpinEditButtons : SpinEditElement {
		#region ctor
		public SpinEditButtons(ASPxSpinEdit owner) : base(owner) {}
		#endregion
		#region Render
		/// <summary>
		/// The td and table are opened in that order and closed in reverse at the end, so the child
		/// content sits inside the table.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "center");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			// The width style is written only when Width has been set; otherwise only the 100%
			// height applies.
			if(!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			RenderContents(writer);
			writer.RenderEndTag();	// TableHbuttons
			writer.RenderEndTag(); // cell buttons
		}
		#endregion
	}

	#endregion
	#region SpinEditButtonRow
	public class SpinEditButtonRow : SpinEditElement {
		#region ctor
		public SpinEditButtonRow(ASPxSpinEdit owner) : base(owner) {}
		#endregion
		#region Render
		protected override void Render(HtmlTextWriterEx writer) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderContents(writer);
			writer.RenderEndTag();	// TableButtons row
		}
		#endregion
	}
	#endregion
	#region SpinEditScriptsRegistrator
	public class SpinEditScriptsRegistrator : EditorScriptsRegistrator {
		/// <summary>
		/// Fixed key used when registering the spin editor script file with ScriptsRegistrator.
		/// </summary>
		protected static readonly string ASPxSpinEditorsClientScriptKey = "ASPxSpinEditors";
		private static void RegisterSpinEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxSpinEditorsClientScriptKey, path);
		}
		/// <summary>
		/// Registers the base editor scripts before the spin-specific script.
		/// </summary>
		public static void RegisterSpinEditorsClientScripts(Page page, string path) {
			RegisterBaseEditorClientScripts(page, path);
			RegisterSpinEditorsClientScript(page, path);
		}
	}
	#endregion
}
