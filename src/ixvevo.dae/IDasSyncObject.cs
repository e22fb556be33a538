using System; 
using System.Xml.Serialization; 
using System.Net.Sockets; 
using System.Runtime.Serialization.Formatters.Binary;

namespace ixvevo.dae
{
	/// <summary>
    /// IDasSyncObject Class for sync a client with a stable pool of active users. 
    /// </summary>
	public interface IDasSyncObject
	{		
        /// <summary>
        ///  submit a TSGateway entry to get a corresponding active user list again. 
        /// </summary>
        /// <param name="entry"> a list of TSGateway hosts. </param>
        /// <param name="port"> a datagram port number. </param>
		int Submit
		(
               string  entry,
               int     port
		) ; 

        /// <summary>
        ///  submit a TSGateway entry to get a corresponding active user list again. 
        /// </summary>
        /// <param name="entry">a list of TSGateway hosts. </param>
        /// <param name="port">datagram port number. </param>
        /// <param name="retries">retries count for a non-responding TS Gateway before going to enxt TS Gateway entry in a list. </param>
		int Submit
		(
               string  entry,
               int     port,
               int     retries
		) ; 

        /// <summary>
        ///  submit a TSGateway list to get a corresponding active user list again. 
        /// </summary>
        /// <param name="entries">a list of TSGateway hosts. </param>
        /// <param name="ports">datagram port number. </param>
		int Submit
		(
               string[]  entries,
               int[]     ports
		) ; 

        /// <summary>
        ///  submit a TSGateway entry to get a corresponding active user list again. 
        /// </summary>
        /// <param name="command">a DB protocol command </param>
        /// <param name="entry">a list of TSGateway hosts. </param>
        /// <param name="port">datagram port number. </param>
		int SubmitEx
		(
               DgCommands command,
               string  entry,
               int     port
		) ; 

        /// <summary>
        ///  submit a TSGateway entry to get a corresponding active user list again. 
        /// </summary>
        /// <param name="command">a DB protocol command </param>
        /// <param name="entry">a list of TSGateway hosts. </param>
        /// <param name="port">datagram port number. </param>
        /// <param name="retries">retries count for a non-responding TS Gateway before going to enxt TS Gateway entry in a list. </param>
		int SubmitEx
		(
               DgCommands command,
               string  entry,
               int     port,
               int     retries
		) ; 

        /// <summary>
        ///  submit a TSGateway entry to get a corresponding active user list again. 
        /// </summary>
        /// <param name="command">a DB protocol command </param>
        /// <param name="entry">a list of TSGateway hosts. </param>
        /// <param name="port">datagram port number. </param>
        /// <param name="retries">retries count for a non-responding TS Gateway before going to enxt TS Gateway entry in a list. </param>
        /// <param name="body">a body content for custom fields to exchange (needs a modification of TS Gateway's DSN link data structure) </param>
		int SubmitEx
		(
               DgCommands command,
               string  entry,
               int     port,
               int     retries,
               byte[]  body
		) ; 

        /// <summary>
        ///  submit a TSGateway list to get a corresponding active user list again. 
        /// </summary>
        /// <param name="commands">a DB protocol command. All instance of this array has the same command.  </param>
        /// <param name="entries">a list of TSGateway hosts. </param>
        /// <param name="ports">datagram port number. </param>
		int SubmitEx
		(
               DgCommands[]  commands,
               string[]      entries,
               int[]         ports
		) ; 

        /// <summary>
        ///  Time in seconds.
        /// </summary>
		void Set_RetryTime(
               int    val
		) ; 

        /// <summary>
        ///  retry count in MAX. 
        /// </summary>
		void Set_RetryCount(
                int   val
		) ; 
        
        /// <summary>
        ///  Get Rdp user list. 
        /// </summary>
        /// <param name="Address"> a target IP address. </param>
        /// <param name="port"> a datagram port to send. </param>
        /// <param name="Retries"> retries count if did not respond. </param>
        /// <param name="Users"> a list of user domain with respect to each internal connection line </param>
        /// <param name="TimeZoneIsSignificant"> Boolean data to indicate if time zones are significant parameters. </param>
        /// <param name="TimeZone"> a time zone of remote host. </param>
		bool GetRdpUsers(string Address, int port, int Retries, out string[] Users
            , bool TimeZoneIsSignificant, TIME_ZONE_INFORMATION TimeZone, string Uid
            );

        /// <summary>
        ///  Clear connection pool. 
        /// </summary>
        void ClearList();
	}
}
