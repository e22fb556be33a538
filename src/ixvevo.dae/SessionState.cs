using System.Xml.Serialization; 

namespace ixvevo.dae
{
    /// <summary>
    ///  SessionState is the state enumeration of session node and EDAE specific Terminal Services session ID.  
    /// </summary>
    public enum SessionState
    {
        /// <summary>
        ///  A remote terminal's state is idle. Neither logoff no logon process was completed.
        /// </summary>
        Idle = 0,
        /// <summary>
        ///  A remote terminal's state is transitted to connecting state from idle state. 
        /// </summary>
        Connecting,
        /// <summary>
        ///  A remote terminal's state is active. Remote user logon was made. 
        /// </summary>
        InUseActive,
        /// <summary>
        ///  A remote terminal's state is disconnected. Last user was disconnected with no logoff. 
        /// </summary>
        InUseDisconnected,
        /// <summary>
        ///  A pseudo state. Only used within the server. 
        /// </summary>
        Undetermined = 100
    }
}
