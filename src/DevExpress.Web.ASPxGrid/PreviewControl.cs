/*
 * Renders a plain div whose content is the Text string kept in view state, so the text survives
 * postbacks; Render replaces the WebControl output and emits only the CSS class, a default cursor
 * and the Style entries.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Windows.Forms;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing.Design;
	using System.ComponentModel.Design;
	using System.Security.Permissions;
	using System.ComponentModel.Design.Serialization;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxTextControls;
	using DevExpress.Web.ASPclientControls;
	using DevExpress.Web.ASPxClasses;

	internal class PreviewControl: WebControl {
		internal string Text {
			// A missing view-state entry reads as an empty string rather than null.
			get { return (this.ViewState["Text"] == null) ? "" : (string)this.ViewState["Text"]; }
			set { this.ViewState["Text"] = value; }
		}
		protected override void Render(HtmlTextWriter writer) {
			if (CssClass != string.Empty)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			writer.AddStyleAttribute("cursor", "default");
			foreach(string styleKey in Style.Keys)
				writer.AddStyleAttribute(styleKey, Style[styleKey]);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.Write(Text);
			writer.RenderEndTag();
		}
	}
}
