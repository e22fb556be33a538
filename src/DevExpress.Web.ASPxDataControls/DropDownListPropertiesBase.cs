/*
 * Adds dropdown behaviour to the list box settings. DropDownListClientSideEventsBase stores
 * DropDown and CloseUp handlers by name, next to the inherited SelectedIndexChanged.
 * DropDownListPropertiesBase overrides CreateClientSideEvents to create that events type, which is
 * what lets its ClientSideEvents property cast the base object. ListHeight and ListWidth live in
 * the inherited property store with defaults of 250px and empty. Assign copies both and then hands
 * on to the base chain.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using DevExpress.Utils;
    using System.Web.UI;
    using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxClasses;

	public class DropDownListClientSideEventsBase : ListEditClientSideEvents {

		[
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a list editor's ASPxClientDropDownList.DropDown event."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public ClientSideEventHandler DropDown { 
			get { return GetEventHandler("DropDown"); }
			set { SetEventHandler("DropDown", value); }
		}
		[
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a list editor's ASPxClientDropDownList.CloseUp event."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public ClientSideEventHandler CloseUp { 
			get { return GetEventHandler("CloseUp"); }
			set { SetEventHandler("CloseUp", value); }
		}
		public DropDownListClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) {

		}
		/// <summary>
		/// base.Assign runs first so the inherited handlers are copied. The two dropdown handlers
		/// are copied only when the source is also dropdown events; for a plain
		/// ListEditClientSideEvents source they keep their current values.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			DropDownListClientSideEventsBase dropDownEvents = source as DropDownListClientSideEventsBase;
			if(dropDownEvents!= null) {
				DropDown = dropDownEvents.DropDown;
				CloseUp = dropDownEvents.CloseUp;
			}
		}
	}

	public abstract class DropDownListPropertiesBase : ListBoxPropertiesBase {

		public DropDownListPropertiesBase() : base() {
		}
		internal DropDownListPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal DropDownListPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(typeof(Unit), "250px"),
		NotifyParentProperty(true),
		Description("Gets or sets the height of the editor's dropdown window.")
		]	
		public Unit ListHeight {
			// The default handed to the store is parsed from "250px" on each get and set, and it
			// matches the DefaultValue attribute above.
			get { return GetUnitProperty("ListHeight", Unit.Parse("250px")); }
			set { SetUnitProperty("ListHeight", Unit.Parse("250px"), value); }
		}
		[
		DefaultValue(typeof(Unit), ""),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true),
		Description("Gets or sets the width of the editor's dropdown window."),
		]
		public Unit ListWidth {
			// Unit.Empty as the default means no explicit width until one is set.
			get { return GetUnitProperty("ListWidth", Unit.Empty); }
			set { SetUnitProperty("ListWidth", Unit.Empty, value); }
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object which lists the client-side events of dropdown list editors.")
        ]
		public new DropDownListClientSideEventsBase ClientSideEvents {
			// The cast succeeds because CreateClientSideEvents below creates a
			// DropDownListClientSideEventsBase. A subclass that overrides that factory with an
			// unrelated events type would make this getter return null.
			get { return base.ClientSideEvents as DropDownListClientSideEventsBase; }
		}
		/// <summary>
		/// Copies the two list sizes only from dropdown sources, then lets ListBoxPropertiesBase
		/// and ListEditPropertiesBase copy case sensitivity, images and items.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DropDownListPropertiesBase) {
				DropDownListPropertiesBase source = editorProperties as DropDownListPropertiesBase;
				this.ListHeight = source.ListHeight;
                this.ListWidth = source.ListWidth;
			}
			base.Assign(editorProperties);
		}
		
		protected override ClientSideEvents CreateClientSideEvents() {
			return new DropDownListClientSideEventsBase(this);
		}
	}
}
