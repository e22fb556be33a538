/*
 * Settings for a multi-line memo editor, built on the shared text box base. It re-exposes the base
 * client-side events with their own designer attributes and returns the same object.
 * GetEditorControl creates an ASPxMemo from this object.
 */
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls {
	public class MemoProperties: TextBoxPropertiesBase {
		#region ClientSideEvents
		[
		Description("Gets an object which lists the client-side events of the ASPxMemo."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public new TextBoxClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		#endregion

		public MemoProperties()
			: base() {
		}
		internal MemoProperties(ASPxEditorBase editor) : base(editor) { }
		internal MemoProperties(EditorInplaceContainer container) : base(container) { }

		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxMemo(this, editState);
		}
	}
}
