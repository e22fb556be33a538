using System; 
using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
    /// <summary>
    ///    This (internal usage) structure is used by the API GetRemoteName for marshalling data back. 
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct _REMOTE_NAME_INFO 
    {
        /// <summary>
        ///  output buffer address of API. 
        /// </summary>
        public IntPtr lpUniversalName;
        /// <summary>
        ///  output buffer address of API. 
        /// </summary>
        public IntPtr lpConnectionName;
        /// <summary>
        ///  output buffer address of API. 
        /// </summary>
        public IntPtr lpRemainingPath;
    };

    /// <summary>
    ///  the names resolved for a local path. 
    /// </summary>
    public struct RemoteNameInfo
    {
        /// <summary>
        ///  a UNC name. 
        /// </summary>
        public string universalName;
        /// <summary>
        ///  a connection name. 
        /// </summary>
        public string connectionName;
        /// <summary>
        ///  a remained path name. 
        /// </summary>
        public string remainingPath;
    }
    /// <summary>
    ///  Remote name translation result. 
    /// </summary>
    public enum RemoteNameKind
    {
        ///<summary> an invalid path </summary>
        NameInvalid = 0,
        ///<summary> local path </summary>
        NameLocal,
        ///<summary> remote UNC path </summary>
        NameRemote
    }

	/// <summary>
	///  This structure is used by GetRemoteNameInfo function call. 
	/// </summary>
	public struct UniversalName
	{
		/// <summary>
		///   A marshalled structure of Windows API call for GetRemoteNameInfo. 
		/// </summary>
		public RemoteNameInfo Name ; 
		
		/// <summary>
		///  System IO's path validation enumeration value. 
		/// </summary>
		public RemoteNameKind Kind ; 
	}
}
