using System; 
using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    ///  non UTF time zone structure. As DAS must be 1.3 non un-typed language, native C typed property has been changed to Net Native one for easy socket transmission. 
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 2, CharSet=CharSet.Unicode)]
    public struct TIME_ZONE_INFORMATION
    {
        ///<summary> Bias </summary>
        [MarshalAs( UnmanagedType.I4)] public int Bias;
        ///<summary> StandardName </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string StandardName;
        ///<summary> StandardDate </summary>
        public SYSTEMTIME StandardDate;
        ///<summary> StandardBias </summary>
        [MarshalAs( UnmanagedType.I4)] public int StandardBias;
        ///<summary> DaylightName </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DaylightName;
        ///<summary> DaylightDate </summary>
        public SYSTEMTIME DaylightDate;
        ///<summary> DaylightBias </summary>
        [MarshalAs( UnmanagedType.I4)] public int DaylightBias;
    }
}
