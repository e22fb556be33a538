using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
    /// <summary>
    /// <p> EventDetail contains all information regardsing to a specific host resource. </p> 
    /// <p> It is used for both querying and query result trasportation. </p>
    /// </summary>
	[Serializable]
	public struct EventDetail
	{
		/// <summary>
		///  a timestamp (changed on the cosole). 
		/// </summary>
		[XmlElement("TimeStamp")] public string TimeStamp ;

		/// <summary>
		///  a descriptoin text (changed on the console). 
		/// </summary>
		[XmlElement("Description")] public string Description ;

		/// <summary>
		///  an L2 (MAC) address in HEKC or/and IEEE notation of host. 
		/// </summary>
		[XmlElement("Layer2Address")] public string L2Address;

		/// <summary>
		///  an L3 (IPv4/v6) address of host, 
		///  if this property is set to a valid non-zero IP address, then it is used as a target address to connect. Otherwise EDAE client will translate a host name to an IP address, 
		///  or use a reported L3 address by EDAE server or service URL on STB. The last one might be stale because it's a cached data. 
		/// </summary>
		[XmlElement("Layer3Address")] public string L3Address ;

		/// <summary>
		///  A subnet mask list delimited by ";". 
		/// </summary>
		[XmlElement("SubnetMasks")] public string SubnetMasks ;

		/// <summary>
		///  A gateway list delimited by ";". 
		/// </summary>
		[XmlElement("Gateways")] public string Gateways ;

		/// <summary>
		///  a service port of remote terminal services for RDP standard protocol. 
		/// </summary>
		[XmlElement("ServicePort")] public int ServicePort ;
		
		/// <summary>
		///  Serial tag. A factory-assigned thin client serial tag.
		/// </summary>
		[XmlElement("SerialTag")] public string SerialTag ; 

		/// <summary>
		///  Asset tag. A BIOS setup-editable asset string resource at the factory preassigned area.
		/// </summary>
		[XmlElement("AssetTag")] public string AssetTag; 

		/// <summary>
		///  an array of sessions and its properties. 
		/// </summary>
		[XmlElement("ActiveUsers")] public SessionListObject ActiveUsers ;

		/// <summary>
		///  a host name (optional). This data is used to always make connections by the EDAE client sdk, if it was non-empty.
		/// </summary>
		[XmlElement("Hostname")] public string Hostname ;

		/// <summary>
		///  a list of configured client-side roles when the event was fired. 
		/// </summary>
        [XmlElement("RoleList")]public RoleListObject RoleList; 

		/// <summary>
		///  an auto enable capability (on hold). 
		/// </summary>
		[XmlElement("AutoEnable")] public bool AutoEnable ;

		/// <summary>
		///  To support blade server. Bay number, if blade->Enclosure->Rack.
		/// </summary>
		[XmlElement("Bay")] public string Bay; 
		/// <summary>
		///  To support blade server. Enclosure number, if blade->Enclosure->Rack
		/// </summary>
		[XmlElement("Enclosure")] public string Enclosure; 
		/// <summary>
		///  To support blade server. Rack number, if blade->Enclosure->Rack
		/// </summary>
		[XmlElement("Rack")] public string Rack; 
	}	
}
