/*
 * Calls a SOAP web service over HTTP and defines the XML-serializable types that its messages
 * carry. Each remote operation is offered in two forms: a blocking method that calls Invoke, and a
 * Begin/End pair that runs the same operation asynchronously. All forms pass the operation name as
 * a string, and that string must match the method that carries the SoapDocumentMethod attribute.
 * Requests carry a locale id, an agent string and a TIME_ZONE_INFORMATION built from SYSTEMTIME
 * values. Replies come back as a RedirectDocument holding a name, address, host and port, optional
 * RoleEntry items and a nested Policy of settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ixvevo.dae.autogen {
    /// <summary>
    /// The binding attribute ties the class to a SOAP binding and an XML namespace, and every
    /// SoapDocumentMethod attribute below repeats that namespace for its request and response
    /// elements, so changing it in one place but not the others splits the messages across
    /// namespaces.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DaeServiceClientSoap", Namespace="http://www.hp.com-cci-dae")]
    public class DaeServiceClient : SoapHttpClientProtocol {
        
        /// <summary>
        /// Url is set here, and Invoke reads it for each request, so a caller that targets another
        /// server assigns Url on the instance before the first call.
        /// </summary>
        public DaeServiceClient() {
            this.Url = "http://broker.example/client/query.asmx";
        }
        
        /// <summary>
        /// Literal use with the Wrapped parameter style means the request body is one element named
        /// after the operation, with the arguments as its children, and the reply wraps the return
        /// value the same way.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.hp.com-cci-dae/Reconfigure", RequestNamespace="http://www.hp.com-cci-dae", ResponseNamespace="http://www.hp.com-cci-dae", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void Reconfigure() {
            // The operation takes no arguments, so an empty array is sent, and the returned array
            // is discarded because the method returns nothing; a SOAP fault from the server
            // surfaces here as an exception.
            this.Invoke("Reconfigure", new object[0]);
        }
        
        /// <summary>
        /// Begin and End methods carry no SOAP attribute of their own; BeginInvoke finds the
        /// settings through the name "Reconfigure", so renaming the synchronous method without
        /// changing this string breaks the asynchronous path.
        /// </summary>
        public System.IAsyncResult BeginReconfigure(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Reconfigure", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// The asyncResult must come from the matching BeginReconfigure call; errors from the
        /// asynchronous request are thrown here, not in Begin.
        /// </summary>
        public void EndReconfigure(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [SoapDocumentMethodAttribute("http://www.hp.com-cci-dae/RequestRedirectL", RequestNamespace="http://www.hp.com-cci-dae", ResponseNamespace="http://www.hp.com-cci-dae", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public RedirectDocument RequestRedirectL(string Uid, uint LCID, string Agent, TIME_ZONE_INFORMATION TimeZone) {
            // Invoke maps the array to the wrapped request elements by position, so the order must
            // follow this method's parameter list; LCID is written as an unsigned int.
            object[] results = this.Invoke("RequestRedirectL", new object[] {
                        Uid,
                        LCID,
                        Agent,
                        TimeZone});
            // The cast fails only if the element is some other type; a null element passes through
            // as null.
            return ((RedirectDocument)(results[0]));
        }
        
        /// <summary>
        /// Uses the same argument array as RequestRedirectL; the document is only available by
        /// passing the returned IAsyncResult to EndRequestRedirectL.
        /// </summary>
        public System.IAsyncResult BeginRequestRedirectL(string Uid, uint LCID, string Agent, TIME_ZONE_INFORMATION TimeZone, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestRedirectL", new object[] {
                        Uid,
                        LCID,
                        Agent,
                        TimeZone}, callback, asyncState);
        }
        
        public RedirectDocument EndRequestRedirectL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RedirectDocument)(results[0]));
        }
        
        /// <summary>
        /// Differs from RequestRedirectL only by the extra Role argument, which sits second in both
        /// the signature and the argument array.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.hp.com-cci-dae/RequestRedirectByRoleL", RequestNamespace="http://www.hp.com-cci-dae", ResponseNamespace="http://www.hp.com-cci-dae", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public RedirectDocument RequestRedirectByRoleL(string Uid, string Role, uint LCID, string Agent, TIME_ZONE_INFORMATION TimeZone) {
            object[] results = this.Invoke("RequestRedirectByRoleL", new object[] {
                        Uid,
                        Role,
                        LCID,
                        Agent,
                        TimeZone});
            return ((RedirectDocument)(results[0]));
        }
        
        public System.IAsyncResult BeginRequestRedirectByRoleL(string Uid, string Role, uint LCID, string Agent, TIME_ZONE_INFORMATION TimeZone, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RequestRedirectByRoleL", new object[] {
                        Uid,
                        Role,
                        LCID,
                        Agent,
                        TimeZone}, callback, asyncState);
        }
        
        public RedirectDocument EndRequestRedirectByRoleL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RedirectDocument)(results[0]));
        }
        
        /// <summary>
        /// Sends an LCID and an item name and returns the single string element of the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.hp.com-cci-dae/GetWCConfigItem", RequestNamespace="http://www.hp.com-cci-dae", ResponseNamespace="http://www.hp.com-cci-dae", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string GetWCConfigItem(uint LCID, string ConfigItem) {
            object[] results = this.Invoke("GetWCConfigItem", new object[] {
                        LCID,
                        ConfigItem});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetWCConfigItem(uint LCID, string ConfigItem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetWCConfigItem", new object[] {
                        LCID,
                        ConfigItem}, callback, asyncState);
        }
        
        public string EndGetWCConfigItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
    
    /// <summary>
    /// The serializer writes public fields as child elements in declaration order, so reordering
    /// these fields changes the XML. The three int bias fields are always written, even when zero,
    /// while the name strings and both SYSTEMTIME members can be left out when null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class TIME_ZONE_INFORMATION {
        
        public int Bias;
        
        public string StandardName;
        
        public SYSTEMTIME StandardDate;
        
        public int StandardBias;
        
        public string DaylightName;
        
        public SYSTEMTIME DaylightDate;
        
        public int DaylightBias;
    }
    
    /// <summary>
    /// Each of the eight ushort fields becomes an unsignedShort element, so values must lie in 0 to
    /// 65535, and nothing here checks that Month, Day or Hour form a real date.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class SYSTEMTIME {
        
        public ushort Year;
        
        public ushort Month;
        
        public ushort DayOfWeek;
        
        public ushort Day;
        
        public ushort Hour;
        
        public ushort Minute;
        
        public ushort Second;
        
        public ushort Milliseconds;
    }
    
    /// <summary>
    /// V and O are written as XML attributes on the element, not as child elements.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class _StringElement {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string V;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int O;
    }
    
    /// <summary>
    /// All six int fields are attributes, so an element of this type has no child content.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class _DisplayElement {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FS;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int X;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Y;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Depth;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Stretch;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int O;
    }
    
    /// <summary>
    /// Mixes two forms: the four counts are child elements, while the four fields ending in O are
    /// attributes on the same element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class _RedirElement {
        
        public int Printers;
        
        public int Drives;
        
        public int Ports;
        
        public int Smartcards;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PrintersO;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int DrivesO;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PortsO;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SmartcardsO;
    }
    
    /// <summary>
    /// Holds two int attributes and is reused for most of the Policy entries.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class _StdElement {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int V;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int O;
    }
    
    /// <summary>
    /// Every member except O is a nested reference-type element that may be absent, so a reader
    /// null-checks it before reaching inside, for example before reading Display.X; O is the only
    /// attribute on the Policy element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class Policy {
        
        public _StdElement Compression;
        
        public _StdElement ConnBar;
        
        public _StdElement Wallpaper;
        
        public _StdElement FullDrag;
        
        public _StdElement Themes;
        
        public _StdElement Animation;
        
        public _StdElement Caching;
        
        public _StdElement AutoReconnect;
        
        public _RedirElement Redirect;
        
        public _DisplayElement Display;
        
        public _StdElement Sound;
        
        public _StdElement Keys;
        
        public _StringElement RunExec;
        
        public _StringElement RunDirectory;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int O;
    }
    
    /// <summary>
    /// Public is a string rather than a bool, so whatever text arrives is kept unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class RoleEntry {
        
        public string Name;
        
        public string Description;
        
        public string Public;
    }
    
    /// <summary>
    /// Both redirect calls return this type; DocumentType tells which kind of reply arrived, and
    /// its enum is declared beside the event types in the same namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.hp.com-cci-dae")]
    public class RedirectDocument {
        
        /// <summary>
        /// Travels as the enum member's name; a value outside the declared names fails
        /// deserialization.
        /// </summary>
        public RedirectDocumentType DocumentType;
        
        public string RedirectName;
        
        public string RedirectAddress;
        
        public string RedirectHostname;
        
        /// <summary>
        /// As a value type this field is always written, 0 included.
        /// </summary>
        public int RedirectPort;
        
        public string Fault;
        
        /// <summary>
        /// XmlElement makes the list flat: each RoleEntry appears as its own Roles element directly
        /// inside the document, with no wrapping array element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Roles")]
        public RoleEntry[] Roles;
        
        public Policy Policy;
    }
}
