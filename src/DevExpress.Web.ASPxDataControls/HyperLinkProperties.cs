/*
 * Holds the settings of a hyperlink editor: the link URL, the data field and format string for it,
 * the image URL and size, the target frame and the caption. Every property reads and writes a
 * keyed value through the inherited Get/Set helpers and passes the same default to both calls.
 * Assign copies these hyperlink settings from another HyperLinkProperties and then hands off to
 * the base copy. GetEditorControl builds an ASPxHyperLink around this object.
 */
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Design;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxDataControls {
	public class HyperLinkProperties: TextEditPropertiesBase {
		#region Properties
		/// <summary>
		/// Hidden from the property grid and from designer serialization. The getter reads the
		/// stored flag and falls back to false.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoPostBack {
			get { return GetBooleanProperty("AutoPostBack", false); }
		}

		[
		Description("Gets or sets the URL to link to when a hyperlink in the editor is clicked."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Bindable(true)]
		public string NavigateURL {
			get { return GetStringProperty("NavigateURL", ""); }
			set { SetStringProperty("NavigateURL", "", value); }
		}

		[
		Category("Data"),
		Description("Gets or sets the field in the data source to bind the hyperlink editor's URL to."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), NotifyParentProperty(true), TypeConverter(typeof(ASPxHyperLinkNavigateURLFieldConverter))]
		public string NavigateURLField {
			// The value is stored under the key URLField, not under the property name, so any code
			// that reads the store by key must use URLField.
			get { return GetStringProperty("URLField", ""); }
			set { SetStringProperty("URLField", "", value); }
		}

		[
		Description("Gets or sets the display format for the ASPxHyperLink editor's URL."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true)]
		public string NavigateURLFormatString {
			// The value is stored under the key URLFormatString, which differs from the property
			// name.
			get { return GetStringProperty("URLFormatString", ""); }
			set { SetStringProperty("URLFormatString", "", value); }
		}

		[
		Description("Gets or sets the path to the image displayed within the editor."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)), Bindable(true)]
		public string ImageURL {
			get { return GetStringProperty("ImageURL", ""); }
			set { SetStringProperty("ImageURL", "", value); }
		}

		[
		Description("Gets or sets the height of the image displayed within the hyperlink editor."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true)]
		public Unit ImageHeight {
			// Unit.Empty is the fallback on read and the default passed on write; ImageWidth below
			// does the same.
			get { return GetUnitProperty("ImageHeight", Unit.Empty); }
			set { SetUnitProperty("ImageHeight", Unit.Empty, value); }
		}

		[
		Description("Gets or sets the width of the image displayed within the editor."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true)]
		public Unit ImageWidth {
			get { return GetUnitProperty("ImageWidth", Unit.Empty); }
			set { SetUnitProperty("ImageWidth", Unit.Empty, value); }
		}

		[
		Description("Gets or sets the target frame for the hyperlinked document."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true),
		TypeConverter(typeof(LinkTargetConverter))]
		public string Target {
			get { return GetStringProperty("Target", ""); }
			set { SetStringProperty("Target", "", value); }
		}

		[
		Description("Gets or sets the text caption displayed for the hyperlink in the hyperlink editor."),
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Bindable(true)]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}

		#endregion

		public HyperLinkProperties()
			: base() {
		}
		internal HyperLinkProperties(ASPxEditorBase editor) : base(editor) { }
		internal HyperLinkProperties(EditorInplaceContainer container) : base(container) { }

		/// <summary>
		/// Copies the hyperlink-specific settings only when the source is a HyperLinkProperties.
		/// For any other source, only the base-level settings are copied, by the call at the end.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is HyperLinkProperties) {
				HyperLinkProperties sourceProperties = editorProperties as HyperLinkProperties;
				NavigateURL = sourceProperties.NavigateURL;
				NavigateURLField = sourceProperties.NavigateURLField;
				NavigateURLFormatString = sourceProperties.NavigateURLFormatString;
				ImageHeight = sourceProperties.ImageHeight;
				ImageWidth = sourceProperties.ImageWidth;
				ImageURL = sourceProperties.ImageURL;
				Target = sourceProperties.Target;
				Text = sourceProperties.Text;
			}
			// Runs for every source type, after the hyperlink fields are set, so base-level
			// settings are copied as well.
			base.Assign(editorProperties);
		}

		/// <summary>
		/// Creates a new ASPxHyperLink bound to these properties and passes editState through
		/// unchanged, so each call yields a separate control.
		/// </summary>
		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxHyperLink(this, editState);
		}
	}
}
