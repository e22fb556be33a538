using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    /// WTS_SESSION_INFO design 
    /// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct WTS_SESSION_INFO 
	{
        /// <summary>
        /// sesson id for connection lines.
        /// How to convert each field to something igeneric data 
        /// WinStationName : a telnet connection == "console"         
        /// WinStationName : a RDP connection == "RDP-Tcp#"           
        /// ClientName : mac case == "{null}"
        /// ClientName : windows case == netbios name == "{name}"
        /// ClientAddress == "{IPv4Address};;;;{null};;;;
        /// ClientDirectory == clientapp path. unused, sometimes shows weired stuff. skip it.
        /// ClientDisplay == return Height=600.Width=800+BPP=8
        /// </summary>
        public int SessionId ;
        ///<summary> win station name </summary>
		public string pWinStationName ;
        /// <summary> state </summary>
		public WTS_CONNECTSTATE_CLASS State ;
	} 
}
