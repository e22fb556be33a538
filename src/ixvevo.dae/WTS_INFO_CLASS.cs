/*
 * Lists query modes as an enum with no explicit values, so each member takes its position from
 * zero: WTSInitialProgram is 0 and WTSClientProtocolType is 16.
 */
using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    /// These are allowed query mode for our RDP request. 
    /// </summary>
    public enum WTS_INFO_CLASS
    {
        /// <summary>
        /// Adding or reordering members shifts every later value; WTSClientAddress is 14 because
        /// fourteen members come before it.
        /// </summary>
        WTSInitialProgram,
        WTSApplicationName,
        WTSWorkingDirectory,
        WTSOEMId,
        WTSSessionId,
        WTSUserName,
        WTSWinStationName,
        WTSDomainName,
        WTSConnectState,
        WTSClientBuildNumber,
        WTSClientName,
        WTSClientDirectory,
        WTSClientProductId,
        WTSClientHardwareId,
        WTSClientAddress,
        WTSClientDisplay,
        WTSClientProtocolType
    }
}
