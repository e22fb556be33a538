using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
	/// <summary>
	///  A Resource ID Format. 
	/// </summary>
	public enum ResourceIdFormat 
	{ 
        ///<summary> serial number </summary> 
		SerialNumber = 0,
        ///<summary> asset tag </summary> 
		AssetTag,
        ///<summary> Serial Number concats to Asset Tag by &amp; format (SerialNumber+"&amp;"+AssetTag) </summary> 
		SerialNumberAndAssetTag,
        ///<summary> Hardware Address </summary> 
		HardwareAddress,
        ///<summary> Serial Number concats to Hardware Address by &amp; format (SerialNumber+"&amp;"+HardwareAddress) </summary> 
		SerialNumberAndHardwareAddress,
        ///<summary> Asset Tag concats to Hardware Address by &amp; format (AssetTag+"&amp;"+HardwareAddress) </summary> 
		AssetTagAndHardwareAddress,
        ///<summary> Host name </summary> 
		Hostname,
        ///<summary> encoded physical port (rack, enclosure, bay); MakeResourceID takes the serial number </summary> 
		EncodedPhysicalPort
	} 
}	
