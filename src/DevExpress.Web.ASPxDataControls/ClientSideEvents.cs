/*
 * Keeps one ClientSideEventHandler per event name in a hashtable and turns the handlers into
 * client startup script. GetEventHandler creates a handler the first time a name is read, so
 * getters never return null, and a name only enters the table once it has been read or set.
 * GetStartupScript walks the stored names, in Hashtable order, and checks each against
 * EventNeedsScript. For a handler with a non-empty ClientFunction it emits a line; for example,
 * "nav", "Init" and "fn" give nav.Init.AddHandler(fn); followed by a newline.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design;

	[Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor))]
	[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ClientSideEvents: StateManager {
		private IClientSideEventsOwner owner;
		protected Hashtable events = new Hashtable();

		public ClientSideEvents(IClientSideEventsOwner owner) {
			this.owner = owner;
		}

		public virtual void Assign(ClientSideEvents source) {}
		public override string ToString() {
			return "";
		}

		private string GetDefaultHandlerName(string eventName) {
			return owner.GetUniqueId() + eventName;
		}

		protected virtual bool EventNeedsScript(string eventName) {
			return true;
		}

		public string GetEventStartupScript(string objectVarName, string eventName) {
			ClientSideEventHandler clientSideEventHandler = GetEventHandler(eventName);
			if(clientSideEventHandler.ClientFunction != "")
				return objectVarName + "." + eventName + ".AddHandler(" + 
					clientSideEventHandler.ClientFunction + ");\n";
			return "";
		}

		public string GetStartupScript(string objectVarName) {
			string scriptItem = "";
			foreach(string eventName in events.Keys) {
				if(EventNeedsScript(eventName))
					scriptItem += GetEventStartupScript(objectVarName, eventName);
			}
			return scriptItem;
		}

		#region Get\Set EventHandler methods

		protected ClientSideEventHandler GetEventHandler(string eventName) {
			if(events[eventName] == null)
				events[eventName] = new ClientSideEventHandler();
			return (ClientSideEventHandler)events[eventName];
		}
		protected void SetEventHandler(string eventName, ClientSideEventHandler eventHandler) {
			// The table entry is never replaced; the incoming value goes to the stored handler's
			// Assign, so the object earlier getters returned stays in place.
			GetEventHandler(eventName).Assign(eventHandler);
		}

		#endregion
	}
}
