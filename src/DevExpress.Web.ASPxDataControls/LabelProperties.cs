/*
 * Settings for a label editor. It adds nothing to the text-edit base except hiding AutoPostBack,
 * which has a stored default of false, from the designer. GetEditorControl wraps this object in a
 * new ASPxLabel.
 */
using System.ComponentModel;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	public class LabelProperties: TextEditPropertiesBase {
		#region Properties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoPostBack {
			get { return GetBooleanProperty("AutoPostBack", false); }
		}

		#endregion

		public LabelProperties()
			: base() {
		}
		internal LabelProperties(ASPxEditorBase editor)
			: base(editor) {
		}
		internal LabelProperties(EditorInplaceContainer container)
			: base(container) {
		}

		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxLabel(this, editState);
		}
	}
}
