/*
 * Triggers a resynchronisation of a resource through the sync service, reached over .NET Remoting,
 * and offers small IPv4 helpers: a subnet test, a one-shot UDP send of a serialized packet, and a
 * lookup from host name to dotted address. Resync reads retry settings and a port from the
 * database, hands them and the trimmed address to the remote sync object, then stores the address
 * and hard-sync flag through a second stored procedure. Concurrent Resync calls share one TCP
 * client channel, counted under a lock.
 */
using System;
using System.Net; 
using System.Net.Sockets; 
using System.Data.SqlClient; 
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Data;
namespace ixvevo.dae
{
	//<summary>
	//Summary description for Networking
	//</summary>
	public class network
	{
		/// <summary>
		/// Guards the shared named client channel and the count below. Each Resync call counts
		/// itself in and out, so the last one to finish unregisters the channel.
		/// </summary>
		private static readonly object channelLock = new object();
		private static int channelUsers = 0;

		public network()
		{
		}

		public static void Resync(string ResourceAddress, string Uid,  string Reason,string Dsn, bool HardSync)
		{
            TcpChannel oTCPChannel;
            lock(channelLock)
            {
            oTCPChannel = (TcpChannel)ChannelServices.GetChannel("dae_shared_nwc_10062005"); 
            if(oTCPChannel==null)
            {
                System.Collections.IDictionary   _properties = new System.Collections.Hashtable(); 
                _properties["name"]              = "dae_shared_nwc_10062005";
                _properties["clientConnectionLimit"]  = 20;
                _properties["typeFilterLevel"]   = "Full";
                oTCPChannel = new TcpChannel(_properties, null, null);
                ChannelServices.RegisterChannel(oTCPChannel);
            }
            // Counted even when the channel already existed, so each call pairs with the decrement
            // in the finally block.
            channelUsers++;
            }
			try
			{

                int iSync;
                int iRtime;
                int iPort;
                using(database d = new database(Dsn)){
					SqlParameter [] pm={
										   new SqlParameter("@ISync",	SqlDbType.Int, 4),
										   new SqlParameter("@RSync",	SqlDbType.Int, 4),
										   new SqlParameter("@Port",	SqlDbType.Int, 4)
									   };
					// All three parameters are output only: the procedure fills them and nothing
					// is sent in.
					for(int i=0;i<pm.Length;++i) pm[i].Direction=System.Data.ParameterDirection.Output;
					d.ExecuteNonQuery("usp_Dae_getSyncInfo",pm);
					iRtime=Convert.ToInt32(pm[0].Value);
					iSync=Convert.ToInt32(pm[1].Value);
					iPort=Convert.ToInt32(pm[2].Value);
					for(int i=0;i<pm.Length;++i) pm[i]=null;
					pm=null;
				}
				{
					// This only creates a proxy. The service is first contacted by the calls
					// below, so if it cannot be reached the exception skips the database update.
					IDasSyncObject sync=(IDasSyncObject)Activator.GetObject(typeof(IDasSyncObject),"tcp://localhost:47776/DasRemotingSrv");
				
					sync.Set_RetryTime(iRtime);
					sync.Set_RetryCount(iSync);
					sync.Submit(ResourceAddress.Trim(),iPort);

					{
						using(database d = new database(Dsn)){
							SqlParameter [] pm= 
												{
													new SqlParameter("@IP", System.Data.SqlDbType.VarChar, ResourceAddress.Trim().Length),
													new SqlParameter("@Hard",System.Data.SqlDbType.Bit)
												};
							pm[0].Value=ResourceAddress.Trim();
							pm[1].Value=HardSync;
							d.ExecuteNonQuery("usp_dae_setSyncInfo",pm);
							for(int i=0;i<pm.Length;++i) pm[i]=null;
							pm=null;
						}
					}
				}
			}
            finally
            {
                lock(channelLock)
                {
                    // Lookup, registration and this removal share one lock. A caller therefore
                    // either counts itself in before removal or registers a fresh channel
                    // afterwards.
                    if(--channelUsers == 0)
                        ChannelServices.UnregisterChannel(oTCPChannel);
                }
            }
		}


		public static bool IsIpInNetwork (string ip, string network, string mask) 
		{ 
			/* 
			'============================================================================== 
			' Checks if the IP address is in the network 
			' The network mask is required in order to scan the network bits 
			'============================================================================== 
			*/ 

			/* get IP addresses string representation into byte array's */ 
			IPAddress iIP = IPAddress.Parse(ip.Trim()); 
			IPAddress iNetWork = IPAddress.Parse(network.Trim()); 
			IPAddress iMask = IPAddress.Parse(mask.Trim()); 

            /* AND operation on IP,Mask1 provides the network address (mask having a bit 0 where host bits are in IP) */ 
			long ipLong = BitConverter.ToUInt32(iIP.GetAddressBytes(), 0); 
			long networkLong = BitConverter.ToUInt32(iNetWork.GetAddressBytes(), 0); 
			long mskLong = BitConverter.ToUInt32(iMask.GetAddressBytes(), 0); 
			return (mskLong & networkLong) == (mskLong & ipLong); 
		}
		public static bool SendPacket(DgCommandPacket packet, string ResourceName, int Port)
		{
			IPAddress TargetIp=null;
			IPEndPoint EPIp = null;
			//Initialize Buffer and populate arry with default values 
			byte [] bys = null;

			//Serialize out Data
			bys=utility.RawSerialize(packet);
			
			//Initialize Socket
			Socket udpsock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			try
			{
			try
			{
				// Text that is not a literal address is resolved as a host name below, and the
				// first address returned is used.
				TargetIp=IPAddress.Parse(ResourceName.Trim());
			}
			catch
			{
				TargetIp=null;
			}
			if(TargetIp==null)
			{
				IPHostEntry Host=Dns.Resolve(ResourceName.Trim());
				//create end point with specified machine name and port
				EPIp= new IPEndPoint (Host.AddressList[0],Port);
			}
			else
			{
				EPIp= new IPEndPoint (TargetIp,Port);
			}
			// sends packet in Byte form to  specified machine on port 
			udpsock.SendTo(bys, EPIp);
			
			// Failures surface as exceptions rather than false. The finally block closes the
			// socket either way.
			return true;
			}
			finally
			{
				udpsock.Close();
			}
		}

		public static string ToIp(string hostname)
		{
			IPHostEntry ip;
			byte[] ipbytes;
			string sIp;
			int ip1,ip2,ip3,ip4;
			ip = Dns.GetHostByName(hostname);
			ipbytes = ip.AddressList[0].GetAddressBytes();
			ip1= ipbytes[0];
			ip2= ipbytes[1];
			ip3= ipbytes[2];
			ip4= ipbytes[3];
			sIp= string.Format("{0}.{1}.{2}.{3}",ip1, ip2,ip3,ip4);
			
			return sIp;

		}
	}
}
