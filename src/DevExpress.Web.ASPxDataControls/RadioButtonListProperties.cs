/*
 * Holds the settings of the ASPxRadioButtonList editor. RepeatColumns and RepeatDirection sit in
 * the inherited property store with defaults of 0 and Vertical. ClientSideEvents re-exposes the
 * inherited list events publicly. Assign copies both layout values before the shared list
 * settings, and GetEditorControl builds an ASPxRadioButtonList over these settings.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using DevExpress.Utils;
    using System.Web.UI;
    using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxClasses;


	public class RadioButtonListProperties : ListEditPropertiesBase {
	
		public RadioButtonListProperties() : base() {
		}
		 internal RadioButtonListProperties(ASPxEditorBase editor) : base(editor) { }
		 internal RadioButtonListProperties(EditorInplaceContainer container) : base(container) { }

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(0),
		NotifyParentProperty(true),
		Description("Gets or sets the number of columns to display within the ASPxRadioButtonList. ")
        ]	
		public int RepeatColumns {
			get { return GetIntProperty("RepeatColumns", 0); }
			// Unlike ListBoxProperties.RowCount, this setter stores any integer without a range
			// check.
			set { SetIntProperty("RepeatColumns", 0, value); }
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(RepeatDirection.Vertical),
		NotifyParentProperty(true),
		Description("Gets or sets the direction in which the ASPxRadioButtonList items are displayed within the editor.")
        ]
		public RepeatDirection RepeatDirection {
			get { return (RepeatDirection)GetEnumProperty("RepeatDirection", RepeatDirection.Vertical); }
			set { SetEnumProperty("RepeatDirection", RepeatDirection.Vertical, value); }
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object which lists the client-side events of the ASPxRadioButtonList.")
        ]
		public new ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		/// <summary>
		/// Layout values come only from another RadioButtonListProperties. base.Assign still copies
		/// items, images and events from any list editor source, such as a ListBoxProperties.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is RadioButtonListProperties) {
				RadioButtonListProperties src = editorProperties as RadioButtonListProperties;
				this.RepeatColumns = src.RepeatColumns;
                this.RepeatDirection = src.RepeatDirection;
			}
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Each call builds a new control that is handed this settings object and the requested
		/// edit state.
		/// </summary>
		public override ASPxEditorBase GetEditorControl(bool editState) {
			return new ASPxRadioButtonList(this, editState);
		}
	}
}
