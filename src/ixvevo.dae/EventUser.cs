using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
    /// an entire state of event detail information object. 
    /// </summary>
	[Serializable]
	public struct EventUser
	{
		/// <summary>
		///   Local User name.
		/// </summary>
		[XmlElement("UserName")] public string Username ;

		/// <summary>
		///   User domain (A NetBIOS resource name if there was). 
		/// </summary>
		[XmlElement("UserDomain")] public string Domain;

		/// <summary>
		///  a client computer name in non-prefix way. 
		/// </summary>
		[XmlElement("ClientName")] public string ClientComputer; 

		/// <summary>
		///  a client computer address. 
		/// </summary>
		[XmlElement("ClientAddress")] public string ClientAddress;

		/// <summary>
		///  a network (L3; ipv4/6) line number to connect. but it's a reserved field for a client-specific connection session. 
		/// </summary>
		[XmlElement("ServiceLine")] public string Line; 

		/// <summary>
		///  a network service port allocated to the a client for the RDP session. 
		/// </summary>
		[XmlElement("ServiceID")] public uint ServiceID; 

		/// <summary>
		///   LogonTime information. 
		/// </summary>
		[XmlElement("LogonTime")] public string LogonTime;

		/// <summary>
		///   Idle time in msec 
		/// </summary>
		[XmlElement("IdleTime")] public int IdleTime;

		/// <summary>
		///  <see cref="SessionState"/> const number which indicates the current session state. 
		/// </summary>
		[XmlElement("SessionState")] public SessionState State ;
	} 	
}
