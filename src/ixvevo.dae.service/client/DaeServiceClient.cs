using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ixvevo.dae.datatypes;
using ixvevo.dae.databaseadapter;
using ixvevo.dae.utility;
using System.Net.Sockets;
using System.Net.Mail;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace ixvevo.dae.service.client
{
	[WebService(Namespace="http://www.vendor.example-cci-dae")]
	public sealed class DaeServiceClient : System.Web.Services.WebService
	{
        private System.ComponentModel.IContainer components = null;

		private CultureInfo cultureEn     = new CultureInfo(1033);

		private static ResourceManager m_ResourceManager = null;

		public static bool	SyncTimeZone					= false;
		public static bool	AggressivePreConnectionCheck	= true;
		public static int   ClientSyncPort					= 47777;

		public DaeServiceClient()
		{
			//CODEGEN: This call is required by the ASP.NET Web Services Designer
			InitializeComponent();
		}

		/// <summary>
		/// Required by the Web Services Designer 
		/// </summary>
		
        private void InitializeComponent()
        {
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region locale_config 

		public static void Configure()
		{
			m_ResourceManager = new System.Resources.ResourceManager("system-localization", System.Reflection.Assembly.GetExecutingAssembly());

			string val;
            database db = new database("csvc");

			try 
			{
				// Look for Timezone Sync Option
				try 
				{
					val = db.QueryAdminValue("TZSync");
					if (val != null)
						SyncTimeZone =( Convert.ToInt32(val) == 0) ? false : true ;
				}
				catch(Exception e)
				{
					System.Diagnostics.Trace.WriteLine("An error occured reading 'TZSync': "+e.Message);
				}

                // Look for Preconnect Check
                try
                {
                    val = db.QueryAdminValue("ClientPreconnectCheck");
                    if (val != null)
                        AggressivePreConnectionCheck = (Convert.ToInt32(val) == 0) ? false : true;
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("An error occured reading 'ClientPreconnectCheck': " + e.Message);
                }

                //Lookup datbase service listen port
                try
                {
                    val = db.QueryAdminValue("CommPort");
                    if (val != null)
                    {
                        int port = Convert.ToInt32(val);
                        if ((port < 1) || (port > 65535))
                            port = 47777;
                        ClientSyncPort = port;
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("An error occured reading 'CommPort': " + e.Message);
                }


			}
			finally
			{
                if (db != null)
				    db.Dispose();
			}
		
		}

        [WebMethod(Description = "Reload web service configuration options")]
		public void Reconfigure()
		{
			DaeServiceClient.Configure();
		}

		#endregion

		#region SERVICES
		
		///<summary>
		///Request a redirect on behalf of a user for a user-specified LCID
		///<param name="Uid">User</param>
		///<param name="LCID">Language</param>
		///</summary>
		///<returns>RedirectDocument</returns>
        [WebMethod(Description = "Request a redirect, requesting localized replies", BufferResponse = false, EnableSession = false)]
        public RedirectDocument RequestRedirectL(string Uid, uint LCID, string Agent, TIME_ZONE_INFORMATION TimeZone)
		{
			bool Error			= false;
			RedirectDocument redir = new RedirectDocument();
			string Roles;
			string upnName;

			Uid = utility.DBCSNormalize(Uid, LCID);

			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo( Convert.ToInt32(LCID));
				Thread.CurrentThread.CurrentCulture = new CultureInfo(Convert.ToInt32(LCID));
			}
			catch{}

			// Propigate error using redirect struct, for compatibility
			if (!CheckDirectory(Uid, false, ref redir, out upnName, out Roles))
				return (redir);

			SqlParameter [] Parameters = new SqlParameter [6];
			Parameters[0] = new SqlParameter("@uid", SqlDbType.NVarChar, upnName.Length);
			Parameters[0].Value = upnName;
			Parameters[1] = new SqlParameter("@role", SqlDbType.NVarChar, 0);
			Parameters[1].Value = DBNull.Value;
			Parameters[2] = new SqlParameter("@membership", SqlDbType.NVarChar, Roles.Length);
			Parameters[2].Value = Convert.ToString(Roles);
			Parameters[3] = new SqlParameter("@Agent", SqlDbType.VarChar, Agent.Length);
			Parameters[3].Value = Agent;
			Parameters[4] = new SqlParameter("@LCID", SqlDbType.Int);
			Parameters[4].Value = LCID;
			Parameters[5] = new SqlParameter("@LegacyName", SqlDbType.NVarChar);
			Parameters[5].Value = Uid;

			DataSet ds  = null;
            using (database db = new database("csvc"))
            {

                try
                {
                    ds = QueryRedirect(Parameters, db, Uid, Agent, ref TimeZone);
                }
                catch (SqlException dbe)
                {
                    Error = true;
                    redir.DocumentType = RedirectDocumentType.Fault;
                    redir.Fault = Scrub(dbe.Message);
                    string AuditErr = redir.Fault;
                    if (redir.Fault.LastIndexOf("ERRTAG_") != -1)
                    {
                        redir.Fault = TagToLocalizedMessage(redir.Fault);
                        AuditErr = TagToLocalizedMessage(AuditErr, cultureEn);
                    }
                    WriteToAuditLog(Uid, AuditErr, 1);
                    return (redir);

                }
                catch (Exception dbe)
                {
                    Error = true;
                    redir.DocumentType = RedirectDocumentType.Fault;
                    redir.Fault = Scrub(dbe.Message);
                    string AuditErr = redir.Fault;
                    if (redir.Fault.LastIndexOf("ERRTAG_") != -1)
                    {
                        redir.Fault = TagToLocalizedMessage(redir.Fault);
                        AuditErr = TagToLocalizedMessage(AuditErr, cultureEn);
#if TRACE
                        System.Diagnostics.Trace.WriteLine(dbe.StackTrace);
#endif
                    }
                    WriteToAuditLog(Uid, AuditErr, 1);
                    return (redir);
                }

                if (!Error)
                {
                    if (ds.Tables[0].Columns.IndexOf("RID") > -1)
                    {
                        redir.DocumentType = RedirectDocumentType.RoleList;
                        redir.RoleList = new RoleEntry[ds.Tables[0].Rows.Count];
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            redir.RoleList[i] = new RoleEntry();
                            redir.RoleList[i].RoleName = ds.Tables[0].Rows[i]["RID"].ToString();
                            redir.RoleList[i].Description = ds.Tables[0].Rows[i]["REXT"].ToString();
                            redir.RoleList[i].Public = ds.Tables[0].Rows[i]["PUBLIC"].ToString();
                        }
                        redir.RedirectPort = 0;
                        redir.RedirectName = null;
                        redir.RedirectAddress = null;
                        redir.RedirectHostname = null;
                    }
                    else
                    {
                        redir.DocumentType = RedirectDocumentType.Redirect;
                        redir.RedirectName = ds.Tables[0].Rows[0]["ResourceName"].ToString();
                        // Ports are already formallized as a set.
                        redir.RedirectHostname = ds.Tables[0].Rows[0]["Hostname"].ToString();
                        redir.RedirectPort = (int)ds.Tables[0].Rows[0]["Port"];
                        string dispatch;
                        if ((ClientResourceConnectionMode)ds.Tables[0].Rows[0]["UseHostname"] != ClientResourceConnectionMode.Local)
                        {
                            dispatch = ds.Tables[0].Rows[0]["Address"].ToString();
                            if ((ClientResourceAddressingMode)ds.Tables[0].Rows[0]["DetectNetwork"] == ClientResourceAddressingMode.Subnet)
                            {
                                // Client is connected through tunnel using routable private networks (ignore VPN, NAT)
                                string cnet = ds.Tables[0].Rows[0]["ClientNet"].ToString();
                                string cmask = ds.Tables[0].Rows[0]["ClientMask"].ToString();
                                string[] resourceDispatch = ds.Tables[0].Rows[0]["AddressList"].ToString().Trim().Split(' ');
                                bool match;
                                foreach (string registeredAddress in resourceDispatch)
                                {
                                    try
                                    {
                                        match = network.IsIpInNetwork(registeredAddress, cnet, cmask);
                                    }
                                    catch (Exception)
                                    {
                                        redir.DocumentType = RedirectDocumentType.Fault;
                                        redir.Fault = m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG");
                                        string AuditErr = m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG", cultureEn);
                                        redir.Fault = redir.Fault.Replace("{1}", registeredAddress);
                                        redir.Fault = redir.Fault.Replace("{2}", cnet);
                                        AuditErr = AuditErr.Replace("{1}", registeredAddress);
                                        AuditErr = AuditErr.Replace("{2}", cnet);
                                        WriteToAuditLog(Uid, AuditErr, 1);
                                        return (redir);
                                    }
                                    if (match)
                                    {
                                        // Take first match (shoud always be one in resource dispatch table for subnetted)
                                        dispatch = registeredAddress.Trim();
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Local connect at client dispatch
                            dispatch = ds.Tables[0].Rows[0]["Hostname"].ToString();
                        }

                        redir.RedirectAddress = dispatch.Trim();
                        bool copy_policy = !(ds.Tables[0].Rows[0]["Policy"] == null);
                        if (copy_policy)
                        {
                            CopyPolicy(ref ds, 1, ref redir);
                        }

                        redir.RoleList = null;


                    }

                }
            }
			return (redir);
		}

		///<summary>
		///Request a redirect on behalf of a user by a user-specified role and a user-specified LCID
		///<param name="Uid">User</param>
		///<param name="LCID">Language</param>
		///</summary> 
		/// <returns> RedirectDocument</returns>
		///         
        [WebMethod(Description = "Register a redirect given a specific user role and a specific lcid", BufferResponse = false, EnableSession = false)]
        public RedirectDocument RequestRedirectByRoleL(string Uid, string Role, uint LCID, string Agent, TIME_ZONE_INFORMATION TimeZone)
		{
            Uid = utility.DBCSNormalize(Uid, LCID);

            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(Convert.ToInt32(LCID));
                Thread.CurrentThread.CurrentCulture = new CultureInfo(Convert.ToInt32(LCID));
            }
            catch { }

            if (TimeZone.DaylightName[0] == '$')
            {
                PreprocessTimeZone(ref TimeZone);
            }

            RedirectDocument redir = new RedirectDocument();

            string Roles;
            string upnName;

            // Propigate error using redirect struct, for compatibility
            if (!CheckDirectory(Uid, false, ref redir, out upnName, out Roles))
                return (redir);
			
			bool						Error	= false;
			DataSet						ds	= null;
			SqlParameter []				Parameters;

			Parameters = new SqlParameter [6];
			Parameters[0] = new SqlParameter("@uid", SqlDbType.NVarChar, upnName.Length);
			Parameters[0].Value = upnName;
			Parameters[1] = new SqlParameter("@role", SqlDbType.NVarChar, Role.Length);
			Parameters[1].Value = Role;
			Parameters[2] = new SqlParameter("@membership", SqlDbType.NVarChar, Roles.Length);
			Parameters[2].Value = Convert.ToString(Roles);

			Parameters[3] = new SqlParameter("@Agent", SqlDbType.VarChar, Agent.Length);
			Parameters[3].Value = Agent;
			Parameters[4] = new SqlParameter("@LCID", SqlDbType.Int);
			Parameters[4].Value = LCID;
			Parameters[5] = new SqlParameter("@LegacyName", SqlDbType.NVarChar);
			Parameters[5].Value = Uid;

            using(database db = new database("csvc")) {
			try
			{
				ds = QueryRedirect(Parameters, db, Uid, Agent, ref TimeZone);
			}
			catch(SqlException dbe)
			{
				Error = true;
				redir.DocumentType = RedirectDocumentType.Fault;
				redir.Fault = dbe.Message;
				if (redir.Fault.LastIndexOf("ERRTAG_") != -1)
				{
					redir.Fault = TagToLocalizedMessage(redir.Fault);
#if TRACE
					System.Diagnostics.Trace.WriteLine("STACKTRACE: "+dbe.Message+": "+dbe.Procedure+" - Line "+dbe.LineNumber);
#endif
				}

				return(redir);
			}
			catch(Exception dbe)
			{
				Error = true;
				redir.DocumentType = RedirectDocumentType.Fault;
				redir.Fault = Scrub(dbe.Message);
				if (redir.Fault.LastIndexOf("ERRTAG_") != -1)
				{
					redir.Fault = TagToLocalizedMessage(redir.Fault);
#if TRACE
					System.Diagnostics.Trace.WriteLine("STACKTRACE: "+dbe.Message);
#endif
				}

				return(redir);
			}			

			if (!Error) 
			{
				redir.DocumentType = RedirectDocumentType.Redirect;
				redir.RedirectName = ds.Tables[0].Rows[0]["ResourceName"].ToString();
				// Ports are already formallized as a set.
				redir.RedirectHostname = ds.Tables[0].Rows[0]["Hostname"].ToString();
				redir.RedirectPort = (int)ds.Tables[0].Rows[0]["Port"];
				string dispatch;
				if ( (ClientResourceConnectionMode) ds.Tables[0].Rows[0]["UseHostname"] != ClientResourceConnectionMode.Local)
				{
					dispatch = ds.Tables[0].Rows[0]["Address"].ToString();
					if ((ClientResourceAddressingMode) ds.Tables[0].Rows[0]["DetectNetwork"] == ClientResourceAddressingMode.Subnet)
					{
						// Client is connected through tunnel using routable private networks (ignore VPN, NAT)
						string cnet = ds.Tables[0].Rows[0]["ClientNet"].ToString();
						string cmask = ds.Tables[0].Rows[0]["ClientMask"].ToString();
						string [] resourceDispatch = ds.Tables[0].Rows[0]["AddressList"].ToString().Trim().Split(' ');
						bool  match;
						foreach(string registeredAddress in resourceDispatch)
						{
							try 
							{
								match = network.IsIpInNetwork(registeredAddress,cnet,cmask);
							}
							catch (Exception e2) 
							{
								redir.DocumentType = RedirectDocumentType.Fault;
								redir.Fault = m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG")
									+ registeredAddress + m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG2") + cnet + "/" + cmask + ": "
									+ e2.Message;
								return(redir);
							}
							if (match)
							{
								// Take first match (shoud always be one in resource dispatch table for subnetted)
								dispatch = registeredAddress.Trim();
								break;
							}
						}
					}
				} 
				else 
				{
					// Local connect at client dispatch
					dispatch = ds.Tables[0].Rows[0]["Hostname"].ToString();
				}
				redir.RedirectAddress = dispatch;

				bool copy_policy = !(ds.Tables[0].Rows[0]["Policy"] == null);
				if (copy_policy) 
				{
					CopyPolicy(ref ds, 1, ref redir);
				}

				redir.RoleList = null;

			}
            } // DB
			return (redir);
		}


		public string Scrub(string In)
		{
			string Result;
			int i;
			if (In.IndexOf("Stored Procedure Failed") == 0)
			{
				i = In.IndexOf(":");
				if (i == -1)
				{
					Result = In;
				}
				else
				{
					Result = In.Substring(i+1, In.Length-(i+1)).Trim();
				}
			}
			else
			{
				Result = In;
			}
			return(Result);
		}

		#endregion SERVICES

		#region internals

		private void CopyPolicy(ref DataSet ds, int TableIndex, ref RedirectDocument redir) 
		{
			DataRow dr	= ds.Tables[TableIndex].Rows[0];
			redir.ActivePolicy = new Policy();

			int om = Convert.ToInt32(dr["OverrideBits"]);
			redir.ActivePolicy.GlobalOverride = (Convert.ToInt32(dr["NoOverride"]) == 0)? 1 : 0;

			redir.ActivePolicy.Animation.Value		= Convert.ToInt32(dr["DisplayAnimation"]);
			redir.ActivePolicy.Animation.Override	= TestBits(om, (int)OverrideBits.B_ANIMATION);
			redir.ActivePolicy.FullDrag.Value		= Convert.ToInt32(dr["DisplayFullDrag"]);
			redir.ActivePolicy.FullDrag.Override	= TestBits(om, (int)OverrideBits.B_FULL_DRAG);
			redir.ActivePolicy.Themes.Value			= Convert.ToInt32(dr["DisplayTheme"]);
			redir.ActivePolicy.Themes.Override		= TestBits(om, (int)OverrideBits.B_THEMES);
			redir.ActivePolicy.Wallpaper.Value		= Convert.ToInt32(dr["DisplayWallpaper"]);
			redir.ActivePolicy.Wallpaper.Override	= TestBits(om, (int)OverrideBits.B_WALLPAPER);
			redir.ActivePolicy.Connectionbar.Value	= Convert.ToInt32(dr["DisplayConnBar"]);
			redir.ActivePolicy.Connectionbar.Override = TestBits(om, (int)OverrideBits.B_CONNBAR);
			redir.ActivePolicy.Caching.Value		= Convert.ToInt32(dr["CacheBitmaps"]);
			redir.ActivePolicy.Caching.Override		= TestBits(om, (int)OverrideBits.B_CACHING);
			redir.ActivePolicy.Display.Override		= TestBits(om, (int)OverrideBits.B_DISPLAY);
			redir.ActivePolicy.Display.Depth		= Convert.ToInt32(dr["ScreenDepth"]);
			redir.ActivePolicy.Display.FullScreen	= Convert.ToInt32(dr["FullScreen"]);
			redir.ActivePolicy.Display.Stretch		= Convert.ToInt32(dr["SmartSizing"]);
			redir.ActivePolicy.Display.Width		= Convert.ToInt32(dr["ResolutionX"]);
			redir.ActivePolicy.Display.Height		= Convert.ToInt32(dr["ResolutionY"]);
			redir.ActivePolicy.Compression.Override	= TestBits(om, (int)OverrideBits.B_COMPRESSION);
			redir.ActivePolicy.Compression.Value	= Convert.ToInt32(dr["EnableCompression"]);
			redir.ActivePolicy.AutoReconnect.Override	= TestBits(om, (int)OverrideBits.B_AUTORECONNECT);
			redir.ActivePolicy.AutoReconnect.Value	= Convert.ToInt32(dr["AutoReconnect"]);
			redir.ActivePolicy.Redirect.PrintersOverride = TestBits(om, (int)OverrideBits.B_REDIRECT_PRINTERS);
			redir.ActivePolicy.Redirect.Printers    = Convert.ToInt32(dr["RedirectPrinters"]);
			redir.ActivePolicy.Redirect.PortsOverride = TestBits(om, (int)OverrideBits.B_REDIRECT_PORTS);
			redir.ActivePolicy.Redirect.Ports      = Convert.ToInt32(dr["RedirectPorts"]);
			redir.ActivePolicy.Redirect.DrivesOverride = TestBits(om, (int)OverrideBits.B_REDIRECT_DRIVES);
			redir.ActivePolicy.Redirect.Drives     = Convert.ToInt32(dr["RedirectDrives"]);
			redir.ActivePolicy.Redirect.SmartcardsOverride = TestBits(om, (int)OverrideBits.B_REDIRECT_SMARTCARDS);
			redir.ActivePolicy.Redirect.Smartcards = Convert.ToInt32(dr["RedirectSmartcards"]);
			redir.ActivePolicy.SoundLocation.Override = TestBits(om, (int)OverrideBits.B_REDIRECT_SOUNDLOCATION);
			redir.ActivePolicy.SoundLocation.Value = Convert.ToInt32(dr["SoundLocation"]);
			redir.ActivePolicy.KeyLocation.Override = TestBits(om, (int)OverrideBits.B_REDIRECT_KEYSLOCATION);
			redir.ActivePolicy.KeyLocation.Value   = Convert.ToInt32(dr["KeysLocation"]);

            if (dr["RunExec"] == null)
            {
                redir.ActivePolicy.RunExec.Value = "";
            }
            else
            {
                redir.ActivePolicy.RunExec.Value = dr["RunExec"].ToString();
            }

			if (dr["RunDirectory"] == null)
			{
				redir.ActivePolicy.RunDirectory.Value = "";
			} 
			else 
			{
				redir.ActivePolicy.RunDirectory.Value  = dr["RunDirectory"].ToString();
			}

		}


		private int TestBits(int Mask, int BitValue) 
		{
			if ((Mask & BitValue) == 0) 
				return(0);
			else 
				return(1);
		}


		private void WriteToAuditLog(string Uid, string str, int sev)
		{
            if (Uid == null)
                Uid = "N/A";

			try 
			{
				string AuditErr = m_ResourceManager.GetString("ERROR_LOGIN", cultureEn) + ": "+ str;
				AuditErr = AuditErr.Replace("{1}", Uid);
				string AuditCol1 = m_ResourceManager.GetString("TAG_USER", cultureEn);

				SqlParameter [] Parameters = new SqlParameter [5];
				Parameters[0] = new SqlParameter("@event_desc", SqlDbType.NVarChar, AuditErr.Length);
				Parameters[0].Value = AuditErr;
				Parameters[1] = new SqlParameter("@resource", SqlDbType.NVarChar, 0);
				Parameters[1].Value = System.DBNull.Value;
				Parameters[2] = new SqlParameter("@user", SqlDbType.NChar, Uid.Length);
				Parameters[2].Value = Uid;
				Parameters[3] = new SqlParameter("@category", SqlDbType.Int);
				Parameters[3].Value = 2;
				Parameters[4] = new SqlParameter("@severity", SqlDbType.Int);
				Parameters[4].Value = (int) sev;

                using (database db = new database("csvc"))
                {
                    db.ExecuteNonQuery("usp_dae_log", Parameters);
                }

			} 
			catch (Exception)
			{
			}
		}
		


        private void PreprocessTimeZone(ref TIME_ZONE_INFORMATION tz)
        {
        }


		private DataSet QueryRedirect(SqlParameter [] Parameters, database db, string uid, string Agent, ref TIME_ZONE_INFORMATION TimeZone)
		{
			DataSet ds				= null;
			RedirectDocument redir	= new RedirectDocument();

			redir.RedirectAddress	= "";

			string[] temp = uid.Split('\\');
			bool Retry = true;
			int retrycnt = 5;

			while (Retry && retrycnt-- >= 0)
			{
				if (ds != null)
				{
					ds.Dispose();
					ds = null;
				}

				try
				{
					ds = db.ExecuteQuery("usp_dae_getredirect", Parameters);

				}
				catch(Exception e)
				{
					System.Diagnostics.Trace.WriteLine("GETREDIRECT: "+e.Message);
					throw e;
				}

				// if this is a role list redirect, just return the ds
				// for normal processing
				//
				if (ds == null || ds.Tables[0].Columns.IndexOf("RID") > -1)
				{
					Retry = false;
				}
				else
				{
					redir.DocumentType = RedirectDocumentType.Redirect;
					redir.RedirectAddress = ds.Tables[0].Rows[0]["Address"].ToString().Trim();
					redir.RedirectPort = (int)ds.Tables[0].Rows[0]["Port"];
				
					// preconnection check
					string ipaddr = redir.RedirectAddress;
					string username  = temp[1].Trim();
					string domainname = temp[0].Trim();
					string error = null;
					if (this.CanUserConnect(ipaddr, username, domainname, out error, TimeZone) == false)
					{
						// if we're not on the new resource
						// try to resync across all the resource and keep going       
						network.ResyncFast(redir.RedirectAddress, uid, "*PRE*", "csvc", true, 3, 0, ClientSyncPort);
					}			
					else
					{

						// Go to client if all is well
						Retry = false;
					}
				}
			}

			if (Retry == true)
			{
				// could not find a candidate - bail out
				string err = m_ResourceManager.GetString("ERROR_RECONN_RETRIES", cultureEn);
				err = err.Replace("{1}", uid);
				WriteToAuditLog(uid, err, 1);
				throw (new EDAE_NetworkException(m_ResourceManager.GetString("ERROR_NO_CANDIDATE")));
			}

			return (ds);

		}

		private bool CanUserConnect(string inServer, string inUid, string inDomain, out string error, TIME_ZONE_INFORMATION TimeZone)
		{
			error = "";
			bool userIsNew = true;

            IDasSyncObject ias = null;

			if (AggressivePreConnectionCheck == false)
				return true;

			string dom_uid = inDomain + "\\" + inUid;

			// get TCP channel to talk to resource with
			TcpChannel channel=null;
			channel = (TcpChannel)ChannelServices.GetChannel("dae_client_svc_10062005");

			if (channel==null)
			{
				System.Collections.IDictionary dict=new System.Collections.Hashtable(10);
				dict["name"]="dae_client_svc_10062005";
				dict["clientConnectionLimit"]=1000;
				dict["retryCount"]=5;
				dict["priority"]="10";
				dict["suppressChannelData"]=true;

				channel=new TcpChannel(dict,null,null);
				try
				{
					ChannelServices.RegisterChannel(channel);
				}
				catch(System.Runtime.Remoting.RemotingException re)
				{
					try
					{
						channel = (TcpChannel)ChannelServices.GetChannel("dae_client_svc_10062005");
					}
					catch(Exception remEx)
					{
						WriteToAuditLog(inUid, "A remoting error has occured while "+inUid+"was trying to connect: "+remEx.Message, 1);
						throw remEx;
					}
					finally
					{
						if (channel == null)
							throw re;
					}
				}
				catch (Exception e)
				{
					WriteToAuditLog(inUid, "A remoting error has occured while "+inUid+"was trying to connect: "+e.Message, 1);
					throw e;
				}

			}

			try
			{
				ias = (IDasSyncObject)Activator.GetObject(typeof(IDasSyncObject), "tcp://localhost:47776/DasRemotingSrv");
				string [] userNameList = null;
				string tempDomainUid = null;
				bool bGetRdpUsersResult = false;
				bGetRdpUsersResult = ias.GetRdpUsers(inServer, ClientSyncPort, 3, ref userNameList, DaeServiceClient.SyncTimeZone, TimeZone, dom_uid);
				if(bGetRdpUsersResult == true)
				{
					userIsNew = false;
					foreach(string str in userNameList)
					{
						if(str != null)
						{
							try 
							{
								tempDomainUid = str.Split(':')[0].ToLower().Trim();
							}
							catch (Exception e) 
							{
								WriteToAuditLog(dom_uid, m_ResourceManager.GetString("ERROR_PRECONNECT_2", cultureEn) + " " + e.Message, 1);
								return (false);
							}
							if(tempDomainUid != null && tempDomainUid != "" && tempDomainUid != "\\")
							{
								userIsNew = true;
							}

							if(userIsNew && tempDomainUid == dom_uid.ToLower())
							{
								return (true);
							}

						}
					}
					userNameList = null;
				}
			}
			catch (Exception e)
			{
				WriteToAuditLog(dom_uid, m_ResourceManager.GetString("ERROR_PRECONNECT", cultureEn) + " " + e.Message, 1);
				return (false);
			}

			if (userIsNew)
				return true;
			else
				return false;
		}

		private string TagToLocalizedMessage(string ErrorMessage) 
		{
			return (TagToLocalizedMessage(ErrorMessage, Thread.CurrentThread.CurrentCulture));
		}
		private string TagToLocalizedMessage(string ErrorMessage, CultureInfo culture) 
		{
			int prefixLoc				= ErrorMessage.IndexOf("ERRTAG_");
			int prefixLocEnd			= ErrorMessage.IndexOf(" ", prefixLoc);

			if (prefixLocEnd == -1) 
				prefixLocEnd = ErrorMessage.Length;

			string errorTag				= null;
			errorTag					= ErrorMessage.Substring(prefixLoc, prefixLocEnd-prefixLoc).Trim();


			switch (errorTag)
			{
				case "ERRTAG_USER_NOROLE":
					return m_ResourceManager.GetString("ERROR_ROLE", culture);
				case "ERRTAG_USER_OOR":
					return m_ResourceManager.GetString("ERROR_OOR", culture);
			}
			return errorTag;
		}

		private bool CheckDirectory(string Uid, bool ToUPNOnly, ref RedirectDocument errorDoc, out string upnName, out string Roles)
		{
			StringBuilder roleList = new StringBuilder();

			ldapRoles search = null;
			Roles = null;
			upnName = null;
			try 
			{
				search = new ldapRoles(Uid, ToUPNOnly);

				if (search == null)
				{	
					errorDoc.DocumentType = RedirectDocumentType.Fault;
					errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_VALIDATION");
					string AuditErr = m_ResourceManager.GetString("ERROR_AD_VALIDATION", this.cultureEn);					
					WriteToAuditLog(Uid, AuditErr, 2);
					return false;
				}

				if (search.m_UserExists != 0)
				{
					if ((search.m_UserExists & 1) != 0)
					{
						errorDoc.DocumentType = RedirectDocumentType.Fault;
						errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_VALIDATION");
						string AuditErr = m_ResourceManager.GetString("ERROR_AD_VALIDATION", this.cultureEn);					
						WriteToAuditLog(Uid, AuditErr, 2);
						return false;
					}
					if ((search.m_UserExists & 2) != 0)
					{
						errorDoc.DocumentType = RedirectDocumentType.Fault;
						errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_DISABLED");
						string AuditErr = m_ResourceManager.GetString("ERROR_AD_DISABLED", this.cultureEn);					
						WriteToAuditLog(Uid, AuditErr, 2);
						return false;
					}
					if ((search.m_UserExists & 4) != 0)
					{
						errorDoc.DocumentType = RedirectDocumentType.Fault;
						errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_LOCKEDOUT");
						string AuditErr = m_ResourceManager.GetString("ERROR_AD_LOCKEDOUT", this.cultureEn);					
						WriteToAuditLog(Uid, AuditErr, 2);
						return false;
					}
					if ((search.m_UserExists & 16) != 0)
					{
						errorDoc.DocumentType = RedirectDocumentType.Fault;
						errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_EXPIRED");
						string AuditErr = m_ResourceManager.GetString("ERROR_AD_EXPIRED", this.cultureEn);					
						WriteToAuditLog(Uid, AuditErr, 2);
						return false;
					}
				}

				foreach (string sGroup in search.Groups) 
				{
					roleList.Append(sGroup);
					roleList.Append("|");
				}
			}
			catch (Exception e) 
			{
				errorDoc.DocumentType = RedirectDocumentType.Fault;
				errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_VALIDATION");
				string AuditErr = m_ResourceManager.GetString("ERROR_AD_VALIDATION", this.cultureEn)+": "+e.Message;					
				WriteToAuditLog(Uid, AuditErr, 2);
				return false;
			}

			Roles = roleList.ToString();

			upnName = search.m_userPrincipalName;
			return true;
		}

        /// <summary>
        /// If the item doesn't exist for LCID return null
        /// </summary>
        [WebMethod(Description = "Retrieve a localized web client configuration item")]
		public string GetWCConfigItem(uint LCID, string ConfigItem)
		{
			string retVal = null;
            using (database db = new database("csvc"))
            {
                try
                {
                    SqlParameter[] Parameters = new SqlParameter[2];
                    Parameters[0] = new SqlParameter("@LCID", SqlDbType.Int);
                    Parameters[0].Value = LCID;
                    Parameters[1] = new SqlParameter("@Name", SqlDbType.NVarChar);
                    Parameters[1].Value = ConfigItem;

                    using (DataSet ds = db.ExecuteQuery("usp_dae_GetWebConfig", Parameters))
                    {

                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            retVal = (string)ds.Tables[0].Rows[0]["Value"];
                        }
                        else
                        {
                            retVal = null;
                        }
                    }
                }
                catch (Exception eX)
                {
                    WriteToAuditLog("", eX.Message, 1);
                    return retVal;
                }
            }
			return retVal;
		}


		#endregion
	}
}
