using System; 
using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    /// SYSTEMTIME structure for time zone
    /// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)] 
    [Serializable]
    public struct SYSTEMTIME 
    { 
        ///<summary>Year </summary>
        [MarshalAs(UnmanagedType.U2)] public ushort Year; 

        /// <summary> Month </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort Month; 

        /// <summary> DayOfWeek </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort DayOfWeek; 

        /// <summary> Day </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort Day; 

        /// <summary> Hour </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort Hour; 

        /// <summary> Minute </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort Minute; 

        /// <summary> Second </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort Second; 

        /// <summary> Milliseconds </summary> 
	    [MarshalAs(UnmanagedType.U2)] public ushort Milliseconds; 
    }
}
