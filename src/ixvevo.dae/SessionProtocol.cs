using System.Xml.Serialization; 

namespace ixvevo.dae
{
   	/// <summary>
   	/// protocol indicates a current remote session protocol, if this variable was available. 
   	/// </summary>
	public enum SessionProtocol
	{
		/// <summary> MSRDP </summary>
		MsRdp = 1,
		/// <summary> HPRGS </summary>
		HpRgs = 2,
	}
}
