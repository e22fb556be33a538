/*
 * Renders a calendar editor as one span. The span carries the control's inline style, its size,
 * state attributes and client event handlers, and its content follows two hidden inputs. Those
 * inputs hold the display text and the formatted visible date. The client script object class is
 * ASPxClientCalendar, and the editor's properties are a CalendarProperties instance created for
 * this control.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxDataControls {
	public class ASPxCalendar: ASPxDateEditBase {
		public ASPxCalendar() { }
		internal ASPxCalendar(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
		protected override EditorProperties CreateEditorProperties() {
			return new CalendarProperties(this);
		}
		/// <summary>
		/// An unset Width falls back to 190px and an unset Height to 176px. A Width set to 250px is
		/// returned unchanged.
		/// </summary>
		protected override Unit GetEditorWidth() {
			if(Width.IsEmpty)
				return Unit.Parse("190px");
			else
				return Width;
		}
		protected override Unit GetEditorHeight() {
			if(Height.IsEmpty)
				return Unit.Parse("176px");
			else
				return Height;
		}
		/// <summary>
		/// The typed view casts the base properties with "as", so a properties object of another
		/// type reads back as null.
		/// </summary>
		[NotifyParentPropertyAttribute(true), CategoryAttribute("Properties"), DescriptionAttribute("Gets or sets the properties specific to the  control."), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public CalendarProperties EditorProperties {
			get { return base.EditorProperties as CalendarProperties; }
			set { base.EditorProperties = value; }
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			// HtmlTextWriter collects style attributes and attributes until the next
			// RenderBeginTag, so everything added from here on goes onto the span opened below.
			foreach(string styleAttr in Style.Keys) {
				writer.AddStyleAttribute(styleAttr, Style[styleAttr]);
			}
			// The id is written only when the control has a parent, which matches the hidden
			// inputs below, where the name is empty without a parent.
			if(Parent != null)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if(!EditorWidth.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			if(!EditorHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			if(TabIndex >= 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if(AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			// Each handler pattern gets RenderID as its {0} argument, so client events are routed
			// to this instance's script object.
			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onmouseup", String.Format(MouseUpProcName, RenderID));
			writer.AddAttribute("onmousedown", String.Format(MouseDownProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			// The first hidden input is RenderID+"Input" and holds DisplayEditText. The second is
			// RenderID+"VisibleDate" and holds VisibleDate formatted with EditFormatString and the
			// current culture. Their names stay empty when the control has no parent.
			DevExpress.Web.ASPxDataControls.Internal.Utils.RenderHiddenInput(writer, RenderID + "Input", Parent != null ? RenderID : "", DisplayEditText);
			DevExpress.Web.ASPxDataControls.Internal.Utils.RenderHiddenInput(writer, RenderID + "VisibleDate", Parent != null ? RenderID + "VisibleDate" : "",
				DevExpress.Web.ASPxDataControls.Internal.Utils.FormatDataValue(this.VisibleDate, this.EditorProperties.EditFormatString, true, GetCurrentCulture()));

			// The calendar markup is written after the hidden inputs and inside the span, before
			// the span is closed.
			RenderContents(writer);
			writer.RenderEndTag();
		}
		protected internal override string GetClientScriptObjectClass() {
			return "ASPxClientCalendar";
		}
	}
}
