/*
 * Settings for a single-line text box editor: a maximum input length and a text or password mode,
 * on top of the shared text box base. Assign copies both from another TextBoxProperties before the
 * base copy. GetEditorControl builds an ASPxTextBox around this object.
 */
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls {
	public class TextBoxProperties: TextBoxPropertiesBase {
		#region Properties
		[
		Description("Gets or sets the maximum number of characters an end user can enter into the editor."),
		DefaultValue(0),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public int MaxLength {
			get { return GetIntProperty("MaxLength", 0); }
			// Negative lengths are clamped to 0 before storing, so -5 is stored as 0. Zero is also
			// the default value.
			set {
				if(value < 0) value = 0;
				SetIntProperty("MaxLength", 0, value);
			}
		}

		[
		Description("Gets or sets the behavior mode (standard text or password mode) of the editor."),
		DefaultValue(TextMode.Text),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public TextMode TextMode {
			get { return (TextMode)GetEnumProperty("TextMode", TextMode.Text); }
			// Stored as an enum value, with TextMode.Text as the default on read and on write.
			set { SetEnumProperty("TextMode", TextMode.Text, value); }
		}


		#endregion

		#region ClientSideEvents
		[
		Description("Gets an object which lists the client-side events of the ASPxTextBox."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public new TextBoxClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		#endregion

		public TextBoxProperties()
			: base() {
		}
		internal TextBoxProperties(ASPxEditorBase editor) : base(editor) { }
		internal TextBoxProperties(EditorInplaceContainer container) : base(container) { }

		/// <summary>
		/// Copies MaxLength and TextMode only from another TextBoxProperties. The MaxLength setter
		/// re-applies its clamp, and base settings are copied for any source.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is TextBoxProperties) {
				TextBoxProperties sourceProperties = editorProperties as TextBoxProperties;
				MaxLength = sourceProperties.MaxLength;
				TextMode = sourceProperties.TextMode;
			}
			base.Assign(editorProperties);
		}

		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxTextBox(this, editState);
		}
	}
}
