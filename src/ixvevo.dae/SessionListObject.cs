using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
   	/// SessionListObject object class for active users' session list 
    /// </summary>
	[Serializable]
	public struct SessionListObject
	{
		/// <summary>
		///  Session List. 
		/// </summary>
		[XmlElement("Session")] public EventUser[] EventUser;
	} 
}
