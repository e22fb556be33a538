using System; 
using System.Runtime.InteropServices;

namespace ixvevo.dae
{
	/// <summary>
	///  body content of a preconnect acknowledgement packet. 
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
	public struct DgPreconnectAckData
	{
		///<summary> number of sessions </summary>
		[MarshalAs(UnmanagedType.I1)] public byte SessionCount;
		///<summary> number of sessions packed </summary>
		[MarshalAs(UnmanagedType.I1)] public byte SessionPacked;
		///<summary> validity indicator </summary>
		[MarshalAs(UnmanagedType.I1)] public byte Valid;
		///<summary> user name </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string Username;
		///<summary> user domain </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string Domain;
		///<summary> connection line id </summary>
		[MarshalAs(UnmanagedType.I4)] public int LineID;
		///<summary> session state </summary>
		[MarshalAs(UnmanagedType.I4)] public int State;
	}
}
