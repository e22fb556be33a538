/*
 * Renders a group row's caption as one div and keeps the caption text in view state so that it
 * survives postbacks.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Compilation;

namespace DevExpress.Web.ASPxGrid {
	internal class GroupRowControl : WebControl {

		internal string Text {
			get {
				object text = ViewState["Text"];
				// Returns an empty string when nothing was stored, so Render never writes null.
				if(text == null) return "";
				return (string)text;
			}
			set {
				ViewState["Text"] =  value;
			}
		}

		protected override void Render(HtmlTextWriter writer) {
			if(this.CssClass != string.Empty) 
				writer.AddAttribute(HtmlTextWriterAttribute.Class, this.CssClass);
			writer.AddStyleAttribute("cursor", "default");
			foreach(string style in base.Style.Keys)
				writer.AddStyleAttribute(style, base.Style[style]);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			
			writer.Write(this.Text);
			writer.RenderEndTag();
		}
	}
}
