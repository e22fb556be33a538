using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
   	/// RoleListObject object class for rolelist 
    /// </summary>
	[Serializable]
	public struct RoleListObject
	{
		/// <summary>
		///  Role List. 
		/// </summary>
		[XmlElement("Role")] public string[] Roles;
	} 
}
