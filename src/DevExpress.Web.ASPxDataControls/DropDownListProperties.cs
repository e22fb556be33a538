/*
 * Holds the settings of a dropdown list editor on top of the shared list settings. Style sits in
 * the inherited property store under the key "Style" with DropDownList as its default. Assign
 * copies it and then runs the base chain, and GetEditorControl builds an ASPxDropDownList that
 * reads these settings.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	using DevExpress.Utils;

	public class DropDownListProperties : DropDownListPropertiesBase {
		
		public DropDownListProperties() : base() {
		}
		 internal DropDownListProperties(ASPxEditorBase editor) : base(editor) { }
		 internal DropDownListProperties(EditorInplaceContainer container) : base(container) { }

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(DropDownListStyle.DropDownList),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies the manner in which end users can change the edit value of the dropdown list editor.")
		]	
		public DropDownListStyle Style {
			get { return (DropDownListStyle)GetEnumProperty("Style", DropDownListStyle.DropDownList); }
			set { SetEnumProperty("Style", DropDownListStyle.DropDownList, value); }
		}
		/// <summary>
		/// Style is copied only from another DropDownListProperties. base.Assign runs in every
		/// case, so list height, items and the other shared settings still come across from any
		/// EditorProperties source.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DropDownListProperties) {
				DropDownListProperties src = editorProperties as DropDownListProperties;
				this.Style = src.Style;
			}
			base.Assign(editorProperties);
		}
		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxDropDownList(this, editState);
		}
	}
}
