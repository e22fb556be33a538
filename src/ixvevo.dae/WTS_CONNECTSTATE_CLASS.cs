using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    ///  internal session states for Windows Terminal Services
    /// </summary>
	public enum WTS_CONNECTSTATE_CLASS
	{
        ///<summary> Active </summary>
		WTSActive,
        ///<summary> Connected </summary>
		WTSConnected,
        ///<summary> ConnectQuery </summary>
		WTSConnectQuery,
        ///<summary> Shadow </summary>
		WTSShadow,
        ///<summary> Disconnected </summary>
		WTSDisconnected,
        ///<summary> Idle </summary>
		WTSIdle,
        ///<summary> Listen </summary>
		WTSListen,
        ///<summary> Reset </summary>
		WTSReset,
        ///<summary> Down </summary>
		WTSDown,
        ///<summary> Init </summary>
		WTSInit
	} 
}
