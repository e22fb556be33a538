using System; 
using System.Xml.Serialization; 

namespace ixvevo.dae
{
    /// <summary>
    /// A general result code and text message. 
    /// </summary>
	[Serializable]
	public struct GenericResult
	{
		/// <summary>
		///  Result string text for details. 
		/// </summary>
		[XmlElement("Description")] public string ResultText;

		/// <summary>
		///   Result code can be a general error code or specific error code for respective specific functions.
		/// </summary>
		[XmlElement("Code")] public UInt32 ResultCode ;
	} 
}
