/*
 * Exposes eight client-side events of the data navigator as typed properties, each keyed by a
 * fixed name in the base class's handler table. Every getter goes through GetEventHandler, so
 * reading a property is enough to create its entry and make it a candidate for startup script.
 * Every setter goes through SetEventHandler, which hands the value to the handler already stored
 * rather than swapping it. Assign copies all eight from another instance of this class by pairing
 * these getters and setters.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.ComponentModel;

	public class DataNavigatorClientSideEvents: ClientSideEvents {
		#region properties

		/// <summary>
		/// Each name string below must match the event name the client object exposes, because
		/// GetEventStartupScript builds objectVarName.Name.AddHandler(...) from it.
		/// </summary>
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.Init event.")]
		public ClientSideEventHandler Init {
			get {return GetEventHandler("Init");}
			set { SetEventHandler("Init", value);}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.ButtonClick event.")]
		public ClientSideEventHandler ButtonClick {
			get {return GetEventHandler("ButtonClick");}
			set { SetEventHandler("ButtonClick", value);}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderButton event.")]
		public ClientSideEventHandler CustomRenderButton {
			get {return GetEventHandler("CustomRenderButton");}
			set { SetEventHandler("CustomRenderButton", value);}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderPageIndexButton event.")]
		public ClientSideEventHandler CustomRenderPageIndexButton {
			get {return GetEventHandler("CustomRenderPageIndexButton");}
			set { SetEventHandler("CustomRenderPageIndexButton", value);}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderStatusSection event.")]
		public ClientSideEventHandler CustomRenderStatusSection {
			get { return GetEventHandler("CustomRenderStatusSection"); }
			set { SetEventHandler("CustomRenderStatusSection", value); }
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.BindStatusSection event.")]
		public ClientSideEventHandler BindStatusSection {
			get {return GetEventHandler("BindStatusSection");}
			set { SetEventHandler("BindStatusSection", value);}
		} 

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.KeyDown event.")]
		public ClientSideEventHandler KeyDown {
			get {return GetEventHandler("KeyDown");}
			set { SetEventHandler("KeyDown", value);}
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.KeyUp event.")]
		public ClientSideEventHandler KeyUp {
			get {return GetEventHandler("KeyUp");}
			set { SetEventHandler("KeyUp", value);}
		}

		#endregion

		/// <summary>
		/// The owner goes to the base class, which prefixes its unique id to event names when
		/// building default handler names.
		/// </summary>
		public DataNavigatorClientSideEvents(IClientSideEventsOwner owner) : base(owner){}

		/// <summary>
		/// The base Assign has an empty body, so all copying happens in the block below.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			// A null source or one of another ClientSideEvents type fails this cast, and nothing
			// is copied.
			DataNavigatorClientSideEvents events = source as DataNavigatorClientSideEvents;
			if(events != null) {
				// Each getter on the source creates that handler if it is missing, so after this
				// block both objects hold entries for all eight names, and GetStartupScript on
				// either visits all of them.
				Init = events.Init;
				ButtonClick = events.ButtonClick;
				CustomRenderButton = events.CustomRenderButton;
				CustomRenderPageIndexButton = events.CustomRenderPageIndexButton;
				CustomRenderStatusSection = events.CustomRenderStatusSection;
				BindStatusSection = events.BindStatusSection;
				KeyDown = events.KeyDown;
				KeyUp = events.KeyUp;
			}
		}
	}
}
