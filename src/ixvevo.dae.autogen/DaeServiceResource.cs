/*
 * Calls a second SOAP endpoint that accepts an event report and answers with a GenericResult
 * holding a code and a description, using the same namespace and Begin/End pattern as
 * DaeServiceClient. A report joins a RemoteEvent value, a RemoteEventReason, an EventDetail
 * describing a machine and its sessions, a locale id and an agent string. EventDetail nests an
 * array of EventUser entries, each with a SessionState. The enums declared here, including
 * RedirectDocumentType used by RedirectDocument, serialize as member names.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ixvevo.dae.autogen {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DaeServiceResourceSoap", Namespace="http://www.hp.com-cci-dae")]
    public class DaeServiceResource : SoapHttpClientProtocol {
        
        /// <summary>
        /// Url can be reassigned before calls to reach another server.
        /// </summary>
        public DaeServiceResource() {
            this.Url = "http://broker.example/resource/query.asmx";
        }
        
        /// <summary>
        /// Same action and namespace as DaeServiceClient.Reconfigure, but sent to this instance's
        /// Url.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.hp.com-cci-dae/Reconfigure", RequestNamespace="http://www.hp.com-cci-dae", ResponseNamespace="http://www.hp.com-cci-dae", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Reconfigure() {
            this.Invoke("Reconfigure", new object[0]);
        }
        
        public System.IAsyncResult BeginReconfigure(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Reconfigure", new object[0], callback, asyncState);
        }
        
        public void EndReconfigure(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [SoapDocumentMethodAttribute("http://www.hp.com-cci-dae/RegisterEventL", RequestNamespace="http://www.hp.com-cci-dae", ResponseNamespace="http://www.hp.com-cci-dae", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public GenericResult RegisterEventL(RemoteEvent State, EventDetail Data, RemoteEventReason Reason, uint LCID, string Agent) {
            // The array order must match the signature; State and Reason go on the wire as enum
            // member names.
            object[] results = this.Invoke("RegisterEventL", new object[] {
                        State,
                        Data,
                        Reason,
                        LCID,
                        Agent});
            return ((GenericResult)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterEventL(RemoteEvent State, EventDetail Data, RemoteEventReason Reason, uint LCID, string Agent, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke locates the SOAP settings through the name "RegisterEventL", so this
            // string must match the synchronous method.
            return this.BeginInvoke("RegisterEventL", new object[] {
                        State,
                        Data,
                        Reason,
                        LCID,
                        Agent}, callback, asyncState);
        }
        
        /// <summary>
        /// The asyncResult must come from BeginRegisterEventL; request errors are thrown here.
        /// </summary>
        public GenericResult EndRegisterEventL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GenericResult)(results[0]));
        }
    }
    
    /// <summary>
    /// Time, addresses, masks and gateways are plain strings, so their format is not checked by
    /// this type; ServicePort and AutoEnable are value types and always written, 0 and false
    /// included.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class EventDetail {
        
        public string TimeStamp;
        
        public string Description;
        
        public string Layer2Address;
        
        public string Layer3Address;
        
        public string SubnetMasks;
        
        public string Gateways;
        
        public int ServicePort;
        
        public string SerialTag;
        
        public string AssetTag;
        
        /// <summary>
        /// XmlArrayItem makes a wrapper: an ActiveUsers element holds one Session child per
        /// EventUser, and with IsNullable false a null entry is skipped rather than written as a
        /// nil element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Session", IsNullable=false)]
        public EventUser[] ActiveUsers;
        
        public string Hostname;
        
        /// <summary>
        /// Same wrapping for roles: a RoleList element with one Role child per string.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Role", IsNullable=false)]
        public string[] RoleList;
        
        public bool AutoEnable;
        
        public string Bay;
        
        public string Enclosure;
        
        public string Rack;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class EventUser {
        
        public string UserName;
        
        public string UserDomain;
        
        public string ClientName;
        
        public string ClientAddress;
        
        public string ServiceLine;
        
        /// <summary>
        /// Written as an unsigned int; IdleTime and SessionState are value types too, so all three
        /// are always present.
        /// </summary>
        public uint ServiceID;
        
        public string LogonTime;
        
        public int IdleTime;
        
        public SessionState SessionState;
    }
    
    /// <summary>
    /// Code is unsigned and, as a value type, always written, even when 0.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class GenericResult {
        
        public string Description;
        
        public uint Code;
    }
    
    /// <summary>
    /// Enums here serialize as member names, so renaming a member changes the value on the wire,
    /// while reordering changes only the underlying integers.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public enum RedirectDocumentType {
        
        RedirectDocument,
        
        RoleDocument,
        
        Error,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public enum RemoteEvent {
        
        StateUpdate,
        
        Startup,
        
        Shutdown,
        
        UserLogon,
        
        UserLogoff,
        
        UserDisconnect,
        
        UserReconnect,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public enum RemoteEventReason {
        
        EventFired,
        
        UpdateRequested,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public enum SessionState {
        
        Idle,
        
        Connecting,
        
        InUseActive,
        
        InUseDisconnected,
        
        Undetermined,
    }
}
