using System.Xml.Serialization; 

namespace ixvevo.dae
{
    /// <summary>
    /// <p> RemoteEventReason is a reason property of FireRemoteEventDelegate. 
    /// This property gives the cause of current RemoteEvent invocation.  </p>
    /// <list type="">
    /// <item>EventFired </item>
    /// <item>UpdateRequested </item>
    /// </list>
    /// </summary>
	public enum RemoteEventReason
	{
		///<summary> an event is fired </summary>
		EventFired = 1, 

		///<summary> an update is requested </summary>
		UpdateRequested = 2 
	}; 

	/// <summary>
	///  
	/// <p>RemoteEvent is a type of the RemoteEvent property of FireRemoteEventDelegate. </p> 
    /// This property gives the cause of current state of the remote host. 
    /// These are Events that EDAE clients can act upon, so far.  
	/// Event Operation means User's perspective, and it is not daemon's event. 
    /// </summary>
    public enum RemoteEvent
    {
        /// <summary>
        ///  pseudo event to indicate a general state change. note that this value does not defined on a target daemon. It is used only for the client sdk event handle property
        /// </summary>        
		StateUpdate				= 0,
        /// <summary>
        ///  A target host state LOGGED_OFF(LogoffSession) - > USER_ACTIVE(LogonNotify)
        /// </summary> 

		Startup					= 1,
		/// <summary>
		///  A target host state USER_ACTIVE(SessionDisconnect) -> LOGGED_OFF(Logoff)
		/// </summary> 
		Shutdown				= 2,
		/// <summary>
		///  A target host state LOGGED_OFF(SessionLogoln) or USER_ACTIVE(RemoteConnect) - > USER_ACTIVE(Logon)
		/// </summary> 
		UserLogon 				= 3,
        /// <summary>
        ///  A target host state USER_ACTIVE(Logoff) - > LOGGED_OFF(SessionLogoff) 
        /// </summary> 
		UserLogoff 				= 4,
        /// <summary>
        ///  A target host state USER_ACTIVE(Logoff) - > USER_INACTIVE(SessionDisconnect) 
        /// </summary> 
		UserDisconnect 			= 5,
        /// <summary>
        ///  A target host state USER_INACTIVE(SessionConnect) -> USER_ACTIVE(Reconnect)
        /// </summary> 
		UserReconnect 			= 6,
    }
	
	/// <summary>
	///   event return value. 
	/// </summary>
    public enum SessionEvent
    {
        /// <summary>
        ///  done by native windows idle timout. Currently due to some inaccuracy of reported idle time, the server does not heed this event. 
        /// </summary>
		UserTimeout				= 2,
        /// <summary>
        ///  event fired on logon to the terminal server 
        /// </summary>
        UserLogon               = 3,
        /// <summary>
        ///  event fired on logoff from the terminal server 
        /// </summary>
        UserLogoff              = 4, 
        /// <summary>
        ///  event fired on disconnect from the terminal server 
        /// </summary>
        UserDisconnect          = 5,
        /// <summary>
        ///  event fired on reconnect from the terminal server 
        /// </summary>
		UserReconnect			= 6
    }
}
