using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
   	/// RoleEntry is a singular entry in the Role List. 
   	/// </summary>
	[Serializable]
	public struct RoleEntry
	{
		/// <summary>
		///   a unique role name entity. If the character set of these name entity includes DBCS (non-ASCII) characters, client-side implementation should append ASCII (canonical) entity node name. The replica of a DBCS characters are % ASCII code value (2bytes). 
		/// </summary>
		[XmlElement("Name")] public string RoleName ;

		/// <summary>
		///   a description of a role name in DBCS. 
		/// </summary>
		[XmlElement("Description")] public string  Description ;

		/// <summary>
		///   a public attribute to distinguish a role that was downloaded from the authenticated directory account. If set true, this role does not belong to the directory account, but can be displayed to client-side relam also. 
		/// </summary>
		[XmlElement("Public")] public string Public ;
	} 
}
