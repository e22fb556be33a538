using System; 
using System.Runtime.InteropServices;

namespace ixvevo.dae
{
	/// <summary>
	///  body content of a preconnect request packet. 
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct DgPreconnectData
	{
		///<summary> validity indicator </summary>
		[MarshalAs(UnmanagedType.I1)] public byte Valid;
		///<summary> time zone of the client </summary>
		public TIME_ZONE_INFORMATION TimeZone;
		///<summary> length of the uid text </summary>
		[MarshalAs(UnmanagedType.I2)] public ushort ObfuscatedUidSize;
		///<summary> uid text </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string ObfuscatedUid;
		///<summary> target address </summary>
		[MarshalAs(UnmanagedType.I4)] public int TargetAddress;
	}
}
