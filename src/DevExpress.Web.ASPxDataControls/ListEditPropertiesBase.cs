/*
 * Common settings for list editors. ListEditClientSideEvents adds a SelectedIndexChanged handler
 * on top of the generic editor events. ListEditPropertiesBase keeps scalar settings in the
 * inherited property store and holds an item collection that is created on first access. Its view
 * state is a two-slot array: the base state first, then the items' state. LoadViewState reads the
 * slots in the same order, and TrackViewState starts tracking on both, so item changes persist
 * across postbacks together with the settings.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using DevExpress.Utils;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Drawing.Design;
    using DevExpress.Web.ASPxClasses;
    using DevExpress.Web.ASPxDataControls.Design;


	public class ListEditClientSideEvents : EditorClientSideEvents {

		[
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client list editor's ASPxClientListEditBase.SelectedIndexChanged event."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public ClientSideEventHandler SelectedIndexChanged { 
			get { return GetEventHandler("SelectedIndexChanged"); }
			set { SetEventHandler("SelectedIndexChanged", value); }
		}

		public ListEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) {

		}
		/// <summary>
		/// base.Assign runs first so the generic editor handlers are copied. SelectedIndexChanged
		/// is copied only when the source carries list events.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ListEditClientSideEvents listEvents = source as ListEditClientSideEvents;
			if(listEvents != null) {
				SelectedIndexChanged = listEvents.SelectedIndexChanged;
			}
		}
	}

	public abstract class ListEditPropertiesBase : EditorProperties {
		/// <summary>
		/// Null until Items is first read, which may happen from the getter, Assign, SaveViewState
		/// or TrackViewState.
		/// </summary>
		private EditorListItemCollection items = null;

		public ListEditPropertiesBase() : base() {}
		internal ListEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal ListEditPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		protected internal bool DisplayActualValue {
			get { return GetBooleanProperty("DisplayActualValue", true); }
			set { SetBooleanProperty("DisplayActualValue", true, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image that should be displayed within the editor's edit box when no item is selected within the list editor.")
		]
		public string ItemImageDefaultUrl {
			get { return GetStringProperty("ItemImageDefaultUrl", ""); }
			set { SetStringProperty("ItemImageDefaultUrl", "", value); }
		}
		[
		DefaultValue(typeof(Unit), ""),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true),
		Description("Gets or sets the height of the images displayed within the list editor's items."),
		]
		public Unit ItemImageHeight {
			get { return GetUnitProperty("ItemImageHeight", Unit.Empty); }
			set { SetUnitProperty("ItemImageHeight", Unit.Empty, value); }
		}
		[
		DefaultValue(typeof(Unit), ""),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true),
		Description("Gets or sets the width of the images displayed within the list editor's items."),
		]
		public Unit ItemImageWidth {
			get { return GetUnitProperty("ItemImageWidth", Unit.Empty); }
			set { SetUnitProperty("ItemImageWidth", Unit.Empty, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		PersistenceMode(PersistenceMode.InnerProperty),
		Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)),
		Description("Gets the collection of items displayed within the list editor.")
		]
		public virtual EditorListItemCollection Items {
			get {
				if(items == null) {
					items = new EditorListItemCollection(this);
					// A collection created after tracking has begun must start tracking itself, or
					// items added now would be missing from saved state. TrackViewState below
					// covers the case where the collection already exists when tracking starts.
					if(IsTrackingViewState) 
						((IStateManager)items).TrackViewState();
				}
				return items;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		protected internal ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents as ListEditClientSideEvents; }
		}
		/// <summary>
		/// Items is copied through the collection's own Assign. Reading Items on both sides creates
		/// either collection if it did not exist yet.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ListEditPropertiesBase) {
				ListEditPropertiesBase src = editorProperties as ListEditPropertiesBase;
				this.DisplayActualValue = src.DisplayActualValue;
				this.ItemImageDefaultUrl = src.ItemImageDefaultUrl;
                this.ItemImageHeight = src.ItemImageHeight;
                this.ItemImageWidth = src.ItemImageWidth;
                
                this.Items.Assign(src.Items);
			}
			base.Assign(editorProperties);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new ListEditClientSideEvents(this);
		}
		/// <summary>
		/// Expects the array built by SaveViewState. Any other object is ignored, and null or
		/// missing slots are skipped, so a one-element array restores only the base settings.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] states = savedState as object[];
			if(states != null) {
				if(states.Length >0 && states[0] != null) {
					base.LoadViewState(states[0]);
				}
				if(states.Length >1 && states[1] != null) {
					((IStateManager)Items).LoadViewState(states[1]);
				}
			}
		}
		/// <summary>
		/// Always returns two slots. Reading Items here creates an empty collection if none
		/// existed, so slot 1 is the collection's own saved state.
		/// </summary>
		protected override object SaveViewState() {
				object[] states = new object[2];
				states[0] = base.SaveViewState();
				states[1] = ((IStateManager)Items).SaveViewState();
				return states;
		}
		/// <summary>
		/// Base tracking starts first. Accessing Items then creates the collection if needed and
		/// starts its tracking, so both halves of SaveViewState record later changes.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)Items).TrackViewState();
		}
	}
}
