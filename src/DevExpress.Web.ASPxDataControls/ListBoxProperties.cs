/*
 * Holds the settings of the ASPxListBox editor. RowCount lives in the inherited property store
 * with a default of 3. ClientSideEvents re-exposes the inherited events object publicly, and
 * GetEditorControl builds an ASPxListBox over these settings.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Drawing.Design;
    using DevExpress.Utils;
    using DevExpress.Web.ASPxDataControls.Design;

	public class ListBoxProperties : ListBoxPropertiesBase {
		
		public ListBoxProperties() : base() {

		}
		 internal ListBoxProperties(ASPxEditorBase editor) : base(editor) { }
		 internal ListBoxProperties(EditorInplaceContainer container) : base(container) { }

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(3),
		NotifyParentProperty(true),
		Description("Gets or sets the maximum number of items that can be simultaneously displayed within the ASPxListBox.")
        ]	
		public int RowCount {
			get { return GetIntProperty("RowCount", 3); }
			// Values of 1 or less are ignored without error and keep the previous setting. For
			// example, setting 1 after 5 leaves 5, and setting 1 on a fresh instance still reads
			// 3.
			set { if(value > 1 ) SetIntProperty("RowCount", 3, value); }
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object which lists the client-side events of the ASPxListBox.")
        ]
		public new ListEditClientSideEvents ClientSideEvents {
			// The base property is protected internal, and this new declaration makes the same
			// object public for this editor.
			get { return base.ClientSideEvents; }
		}
		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxListBox(this, editState);
		}
	}
}
