using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
   	/// RedirectDocument Element describes the VDM Controller's guide on redirected resources.  
    /// <para>
    /// 2003/09/08 : when a roaming profile is used by client (EdaController server), redirection FAULT returning feature is disabled. 
    ///              A Gateway does not notify this information to client as a "Fault". It's not corrrect within our EDAE 2.2 architecture. 
    /// </para>
   	/// </summary>
	[Serializable]
	public struct RedirectDocument
	{
		/// <summary>
		///   document type. <see cref="RedirectDocumentType"/> 
		/// </summary>
		[XmlElement("DocumentType")] public RedirectDocumentType DocumentType ;

		/// <summary>
		///   a resource ID supplied when a redirect url is used. 
		/// </summary>
		[XmlElement("RedirectName")] public string RedirectName ;

		/// <summary>
		///   a target address (IPv4) to connect to replace. 
		/// </summary>
		[XmlElement("RedirectAddress")] public string RedirectAddress ;

		/// <summary>
		///   a target host name to connect (fqdn) 
		/// </summary>
		[XmlElement("RedirectHostname")] public string RedirectHostname ;
		
		/// <summary>
		///   a destination port for a target address. 
		/// </summary>
		[XmlElement("RedirectPort")] public int RedirectPort;

		/// <summary>
		///   a system fault message, if appl. 
		/// </summary>
		[XmlElement("Fault")] public string Fault ;

		/// <summary>
		///   a list of roles of the host. <see cref="RoleEntry"/> 
		/// </summary>
		[XmlElement("Roles")] public RoleEntry[] RoleList; 

		/// <summary>
		///   policy information. <see cref="Policy"/> 
		/// </summary>
		[XmlElement("Policy")] public Policy ActivePolicy;
	} 
}
