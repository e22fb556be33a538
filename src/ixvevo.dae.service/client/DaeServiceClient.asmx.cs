/*
 * Decides where a client should be sent for a remote session and returns the answer as a
 * RedirectDocument. Each request web method normalizes the uid, switches the thread culture to the
 * caller's LCID, and validates the user with CheckDirectory to get the UPN and group list. It then
 * runs usp_dae_getredirect through QueryRedirect, which repeats the query while CanUserConnect
 * reports that the user already has a session on the chosen server. The result rows become either
 * a role list or one target whose address may be picked by subnet, plus a copied policy. Failures
 * come back as Error documents in the caller's language, while an English copy goes to the audit
 * log; the static settings and m_ResourceManager come from Configure, which must run before any
 * localized lookup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Web.Services;
using System.Resources;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Data.SqlClient;
using ixvevo.dae.service;
using ixvevo.dae.shared;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Contexts;

namespace ixvevo.dae.service.client
{
	/// <summary>
	/// Summary description for DaeService.
	/// </summary>
	[WebService(Namespace="http://www.hp.com-cci-dae")]
	public sealed class DaeServiceClient : System.Web.Services.WebService
	{
		#region Private Members
		/// <summary>
		/// Culture 1033 is English (United States); audit log text is always fetched in it, so log
		/// entries stay English whatever LCID the caller sent.
		/// </summary>
		private System.Globalization.CultureInfo cultureEn = new System.Globalization.CultureInfo(1033);
		/// <summary>
		/// When false, CanUserConnect returns true at once without asking the remoting object about
		/// sessions; Configure sets it from the ClientPreconnectCheck admin value.
		/// </summary>
		static public bool AggressivePreConnectionCheck = true;
		/// <summary>
		/// Port handed to GetRdpUsers; Configure replaces it from CommPort and falls back to 47777
		/// for values outside 1..65535.
		/// </summary>
		static public int  ClientSyncPort=47777;
		/// <summary>
		/// Null until Configure runs; every localized string lookup in this class dereferences it.
		/// </summary>
		static ResourceManager m_ResourceManager = null;
		/// <summary>
		/// Passed to GetRdpUsers together with the caller's time zone; Configure sets it from the
		/// TZSync admin value.
		/// </summary>
		static public bool SyncTimeZone = false;
		/// <summary>
		/// channelLock guards channelUsers, a count of CanUserConnect calls currently using the
		/// shared TCP channel; the first caller registers the channel and the caller that brings
		/// the count back to zero unregisters it.
		/// </summary>
		private static readonly object channelLock = new object();
		private static int channelUsers = 0;
		private System.ComponentModel.IContainer components = null;

        // get localized message for this tag
		private string TagToLocalizedMessage(string ErrorMessage)
		{
			// Uses the thread's current culture, which the request methods set from the caller's
			// LCID.
			return TagToLocalizedMessage(ErrorMessage, Thread.CurrentThread.CurrentCulture);
		}

		/// <summary>
		/// TagToLocalizedMessage -- retrieve localized strings.
		/// </summary>
		/// <param name="ErrorMessage"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		private string TagToLocalizedMessage(string ErrorMessage, CultureInfo culture)
		{
			// The tag runs from the first "ERRTAG_" to the next space or the end of the text, e.g.
			// "Denied ERRTAG_USER_OOR here" gives "ERRTAG_USER_OOR"; callers only pass text in
			// which they found "ERRTAG_".
			int TagStart = ErrorMessage.IndexOf("ERRTAG_");
			int TagEnd = ErrorMessage.IndexOf(" ", TagStart);
			if(TagEnd == -1)
				TagEnd = ErrorMessage.Length;
			string msgTag = ErrorMessage.Substring(TagStart, TagEnd - TagStart).Trim();
			// String.IsInterned returns the interned instance or null; the case literals are
			// interned, so a matching tag hits its case, while an unknown tag gives null and
			// matches none.
			switch(String.IsInterned(msgTag))
			{
				case "ERRTAG_USER_NOROLE":
					return m_ResourceManager.GetString("ERROR_ROLE", culture);
				case "ERRTAG_USER_OOR":
					return m_ResourceManager.GetString("ERROR_OOR", culture);
			}
            // An unrecognized tag is returned by itself, without the surrounding message text.
            return msgTag;
		}

		#endregion
		
		#region Component Designer generated code
		public DaeServiceClient()
		{
			InitializeComponent();
		}

		//Required by the Web Services Designer 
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
		#endregion

		#region Public Web Methods
		/// <summary>
		/// Configure -- obtain settings from database
		/// </summary>
		public static void Configure()
		{
			// Set before the database is opened, so localized lookups work even when the setting
			// queries below fail.
			m_ResourceManager = new ResourceManager("system-localization", Assembly.GetExecutingAssembly());

			string strConfigSetting;
			// Each setting has its own try, so a missing row or a non-numeric value only leaves
			// that one setting at its current value.
			using(database db = new database("csvc"))
			{
				try
				{
					// test for timezone correction
					strConfigSetting = db.QueryAdminValue("TZSync");
					// Null means the value is not configured and the current setting is kept; any
					// nonzero number turns it on.
					if(strConfigSetting != null)
					{
						if(Convert.ToInt32(strConfigSetting)==0)
							SyncTimeZone = false;
						else
							SyncTimeZone = true;
					}
				}
				catch(System.Exception) { }

				try
				{
					// precheck availability value
					strConfigSetting = db.QueryAdminValue("ClientPreconnectCheck");
					if(strConfigSetting != null)
                    {
						if(Convert.ToInt32(strConfigSetting)==0)
							AggressivePreConnectionCheck = false;
						else
							AggressivePreConnectionCheck = true;
                    }
				}
				catch(System.Exception) { }

				try
				{
					// get service to service sync port

					strConfigSetting = db.QueryAdminValue("CommPort");
					if(strConfigSetting != null)
					{
						int port = Convert.ToInt32(strConfigSetting);
						// For example "0" or "70000" become 47777, while "abc" throws in
						// Convert.ToInt32 and leaves the previous port in place.
						if(port <= 0 || port > 65535)
							port = 47777;

						ClientSyncPort = port;
					}
				}
				catch(System.Exception) { }
			}
		}

		/// <summary>
		/// Reconfigure -- reload web service configuration options.
		/// </summary>
		[WebMethod (Description="Reload web service configuration options")]
		public void Reconfigure()
		{
			// The settings are static, so a reload changes behaviour for every later request on
			// every instance.
			Configure();
		}

		/// <summary>
		/// RequestRedirectL -- request a server IP and port other than the gateway given the machine uid.
		/// Returns XML encoded redirect scruct to caller.
		/// </summary>
		/// <param name="Uid"></param>
		/// <param name="LCID"></param>
		/// <param name="Agent"></param>
		/// <param name="TimeZone"></param>
		/// <returns></returns>
		[WebMethod (Description="Request a redirect, requesting localized replies", 
			BufferResponse=false, EnableSession=false)]
		public RedirectDocument RequestRedirectL(string Uid, UInt32 LCID, string Agent, 
			TIME_ZONE_INFORMATION TimeZone)
		{
			// Normalized first, so the directory lookup, the audit entries and the query all see
			// the same form of the uid.
			Uid = utility.DBCSNormalize(Uid, LCID);
			try
			{
				// The culture is set on the thread so that GetString calls without a culture
				// return text in the caller's language; an invalid LCID throws, is ignored, and
				// leaves the previous culture.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo((int)LCID);
				Thread.CurrentThread.CurrentCulture = new CultureInfo((int)LCID);
			}
			catch { }

			RedirectDocument redir = new RedirectDocument();
			string roleList;
			string upn;

			// On failure CheckDirectory has already filled redir as an Error document and written
			// the audit entry.
			if(CheckDirectory(Uid, false, ref redir, out upn, out roleList) == false)
				return redir;

			// Sizes come from the value lengths; here @role is always DBNull, unlike
			// RequestRedirectByRoleL, which sends the chosen role.
			SqlParameter[] Param = new SqlParameter[5];
			Param[0] = new SqlParameter("@uid", System.Data.SqlDbType.NVarChar, upn.Length);
			Param[0].Value = upn;
			Param[1] = new SqlParameter("@role", System.Data.SqlDbType.NVarChar, 0); // dummy - required
			Param[1].Value = DBNull.Value;                                           // but unused here
			// roleList holds each group name followed by "|", as built by CheckDirectory.
			Param[2] = new SqlParameter("@membership", System.Data.SqlDbType.NVarChar, roleList.Length); // list of ALL AD groups
			Param[2].Value = roleList; 
			Param[3] = new SqlParameter("@Agent", System.Data.SqlDbType.VarChar, Agent.Length);
			Param[3].Value = Agent;
			Param[4] = new SqlParameter("@LCID", System.Data.SqlDbType.Int);
			Param[4].Value = LCID;

			bool Fault = false;
			DataSet ds = null;
			using(database db = new database("csvc"))
			{
				try
				{
					// QueryRedirect may run the query several times and throws
					// EDAE_NetworkException when it gives up; the general handler below catches
					// that.
					ds = QueryRedirect(Param, db, Uid, Agent, ref TimeZone);
				}
				catch (SqlException SQLe)
				{
					Fault = true;
					redir.DocumentType = RedirectDocumentType.Error;
					// Two copies of the fault are kept: redir.Fault in the caller's culture for
					// the reply, and Fault_EN in English for the audit log.
					redir.Fault = Scrub(SQLe.Message);
					string Fault_EN = redir.Fault;
					if(redir.Fault.LastIndexOf("ERRTAG_") != -1)
					{
						redir.Fault = TagToLocalizedMessage(redir.Fault);
						Fault_EN = TagToLocalizedMessage(Fault_EN, cultureEn);
					}
					WriteToAuditLog(Uid, Fault_EN, 1);
					
					return redir;
				}
				catch (Exception Em)
				{
					Fault = true;
					redir.DocumentType = RedirectDocumentType.Error;
					redir.Fault = Scrub(Em.Message);
					string Fault_EN = redir.Fault;
					if(redir.Fault.LastIndexOf("ERRTAG_") != -1)
					{
						redir.Fault = TagToLocalizedMessage(redir.Fault);
						Fault_EN = TagToLocalizedMessage(Fault_EN, cultureEn);
					}
					WriteToAuditLog(Uid, Fault_EN, 1);
					
					return redir;
				}

				if(Fault == false) 
				{
					// Check if we got back a Role list, more than one 
					// role tagged for a user (administrator tagging)
					if(ds.Tables[0].Columns.IndexOf("RID") > -1) 
					{   
						// runtume should report all applicable cases
						redir.DocumentType = RedirectDocumentType.RoleDocument;
						// One RoleEntry per row; the target fields are cleared, so a role document
						// never carries an address.
						redir.RoleList = new RoleEntry[ds.Tables[0].Rows.Count];
						for(int i=0; i<ds.Tables[0].Rows.Count; i++) 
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
						// The redirect target is always taken from row 0 of the first table.
						redir.DocumentType = RedirectDocumentType.RedirectDocument;
						redir.RedirectName = ds.Tables[0].Rows[0]["ResourceName"].ToString();
						redir.RedirectHostname = ds.Tables[0].Rows[0]["Hostname"].ToString();
						redir.RedirectPort = (int)ds.Tables[0].Rows[0]["Port"];
						string addr;
						// Unless the mode is HostNameConnection, the address starts as the Address
						// column; with SpecifiedSubnet the AddressList may replace it.
						if((ClientResourceConnectionMode)ds.Tables[0].Rows[0]["UseHostname"] != ClientResourceConnectionMode.HostNameConnection) // no dns-like hostname given? (domain\machine instead of a fully qualified name)
						{						
							addr = ds.Tables[0].Rows[0]["Address"].ToString();
							if((ClientResourceAddressingMode)ds.Tables[0].Rows[0]["DetectNetwork"] == ClientResourceAddressingMode.SpecifiedSubnet) // AddressList present?
							{
								string clientnet = ds.Tables[0].Rows[0]["ClientNet"].ToString();
								string clientmask = ds.Tables[0].Rows[0]["ClientMask"].ToString();
								// Splitting on single spaces means "a b" gives two hosts, while
								// doubled spaces give empty entries that are also passed to
								// IsIpInNetwork.
								string[] hosts = ds.Tables[0].Rows[0]["AddressList"].ToString().Trim().Split(' ');
								bool IsInNet = false; 
								foreach(string host in hosts)
								{
									try
									{
										// The first host for which IsIpInNetwork returns true
										// becomes addr; if none does, addr keeps the Address
										// column value.
										IsInNet = network.IsIpInNetwork(host, clientnet, clientmask);
									}
									catch
									{
										// Any exception from the subnet check ends the request
										// with ERROR_GATEWAY_SUBCONFIG, with {1} replaced by the
										// host and {2} by the client network in both languages.
										redir.DocumentType = RedirectDocumentType.Error;
										redir.Fault = m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG");
										string Fault_EN = m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG", this.cultureEn);
										redir.Fault = redir.Fault.Replace("{1}", host);
										redir.Fault = redir.Fault.Replace("{2}", clientnet);
										Fault_EN = Fault_EN.Replace("{1}", host);
										Fault_EN = Fault_EN.Replace("{2}", clientnet);
										WriteToAuditLog(Uid, Fault_EN, 1);
										return redir;
									}
									if(IsInNet) // exit Loop at first match
									{
										addr = host.Trim();
										break;
									}
								}
							}
						}
						else
							addr = ds.Tables[0].Rows[0]["Hostname"].ToString();

						redir.RedirectAddress = addr.Trim();
						
						// check if Policy Present in Record, copy if so.
						bool PolicyPresent;
						// CopyPolicy reads the policy from row 0 of the second result table, not
						// from the row checked here.
						PolicyPresent = !(ds.Tables[0].Rows[0]["Policy"] == null);
						if(PolicyPresent == true)
							CopyPolicy(ref ds, 1, ref redir);

						// A null RoleList marks the redirect shape of the document.
						redir.RoleList = null;
					}
				}				
			}

			return redir;
		}

		/// <summary>
		/// RequestRedirectByRoleL -- request the IP and port given the Machine UID, 
		/// Role the user is requesting to logon as, user LCID in support of localized results
		/// </summary>
		/// <param name="Uid"></param>
		/// <param name="Role"></param>
		/// <param name="LCID"></param>
		/// <param name="Agent"></param>
		/// <param name="TimeZone"></param>
		/// <returns></returns>
		[WebMethod (Description="Register a redirect given a specific user role and a specific lcid", 
			BufferResponse=false, EnableSession=false)]
		public RedirectDocument RequestRedirectByRoleL(string Uid, string Role, UInt32 LCID, string Agent, 
			TIME_ZONE_INFORMATION TimeZone)
		{
			// Same normalization and culture setup as RequestRedirectL, for the same reasons.
			Uid = utility.DBCSNormalize(Uid, LCID); 
			try
			{
				Thread.CurrentThread.CurrentUICulture = new CultureInfo((int)LCID);
				Thread.CurrentThread.CurrentCulture = new CultureInfo((int)LCID);
			}
			catch { }

			// Check for bad time zone information buffers on certain platforms.
			if(TimeZone.DaylightName[0] == '$')
				PreprocessTimeZone(ref TimeZone);	

			RedirectDocument redir = new RedirectDocument();
			string roleList;
			string upn;

			// On failure CheckDirectory has already built the Error document and logged it.
			if(CheckDirectory(Uid, false, ref redir, out upn, out roleList) == false)
				return redir;

			bool Fault = false;
			DataSet ds = null;
			SqlParameter[] Param = new SqlParameter[5];
			Param[0] = new SqlParameter("@uid", System.Data.SqlDbType.NVarChar, upn.Length);
			Param[0].Value = upn;
			// The chosen role is sent with its own length as size.
			Param[1] = new SqlParameter("@role", System.Data.SqlDbType.NVarChar, Role.Length);
			Param[1].Value = Role; 
			Param[2] = new SqlParameter("@membership", System.Data.SqlDbType.NVarChar, roleList.Length); // list of ALL AD groups
			Param[2].Value = roleList; 
			Param[3] = new SqlParameter("@Agent", System.Data.SqlDbType.VarChar, Agent.Length);
			Param[3].Value = Agent;
			Param[4] = new SqlParameter("@LCID", System.Data.SqlDbType.Int);
			Param[4].Value = LCID;

			using(database db = new database("csvc"))
			{
				try
				{
					ds = QueryRedirect(Param, db, Uid, Agent, ref TimeZone);
				}
				catch (SqlException SQLe)
				{
					Fault = true;
					redir.DocumentType = RedirectDocumentType.Error;
					redir.Fault = Scrub(SQLe.Message);
					string Fault_EN = redir.Fault;
					if(redir.Fault.LastIndexOf("ERRTAG_") != -1)
					{
						redir.Fault = TagToLocalizedMessage(redir.Fault);
						Fault_EN = TagToLocalizedMessage(Fault_EN, cultureEn);
					}
					WriteToAuditLog(Uid, Fault_EN, 1);

					return redir;
				}
				catch (Exception Em)
				{
					// Unlike the SqlException branch, this path writes no audit entry and
					// localizes the tag only in the caller's culture; QueryRedirect has already
					// logged its own retry failure before throwing.
					Fault = true;
					redir.DocumentType = RedirectDocumentType.Error;
					redir.Fault = Scrub(Em.Message);
					if(redir.Fault.LastIndexOf("ERRTAG_") != -1)
						redir.Fault = TagToLocalizedMessage(redir.Fault);

					return redir;
				}

				if(Fault == false) 
				{
					// No RID check here: the result is always read as one redirect target from row
					// 0.
					redir.DocumentType = RedirectDocumentType.RedirectDocument;
					redir.RedirectName = ds.Tables[0].Rows[0]["ResourceName"].ToString();
					redir.RedirectHostname = ds.Tables[0].Rows[0]["Hostname"].ToString();
					redir.RedirectPort = (int)ds.Tables[0].Rows[0]["Port"];
					string addr;
					if((ClientResourceConnectionMode)ds.Tables[0].Rows[0]["UseHostname"] != ClientResourceConnectionMode.HostNameConnection) // no dns-like hostname given? (domain\machine instead of a fully qualified name)
					{							
						addr = ds.Tables[0].Rows[0]["Address"].ToString();
						if((ClientResourceAddressingMode)ds.Tables[0].Rows[0]["DetectNetwork"] == ClientResourceAddressingMode.SpecifiedSubnet) // AddressList present?
						{
							string clientnet = ds.Tables[0].Rows[0]["ClientNet"].ToString();
							string clientmask = ds.Tables[0].Rows[0]["ClientMask"].ToString();
							string[] hosts = ds.Tables[0].Rows[0]["AddressList"].ToString().Trim().Split(' ');
							bool IsInNet = false; 
							foreach(string host in hosts)
							{
								try
								{
									IsInNet = network.IsIpInNetwork(host, clientnet, clientmask);
								}
								catch (Exception SE)
								{
									redir.DocumentType = RedirectDocumentType.Error;
									// The fault text joins ERROR_GATEWAY_SUBCONFIG, the host,
									// ERROR_GATEWAY_SUBCONFIG2, network/mask and the exception
									// message, and no audit entry is written.
									redir.Fault = m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG") + host
										+ m_ResourceManager.GetString("ERROR_GATEWAY_SUBCONFIG2") + clientnet + "/" + clientmask + ": " + SE.Message;
									return redir;
								}
								if(IsInNet) // exit Loop at first match
								{
									addr = host.Trim();
									break;
								}
							}
						}
					}
					else
						addr = ds.Tables[0].Rows[0]["Hostname"].ToString();

					// Unlike RequestRedirectL, the address is not trimmed here.
					redir.RedirectAddress = addr;

					// check if Policy Present in Record, copy if so.
					bool PolicyPresent;
					PolicyPresent = !(ds.Tables[0].Rows[0]["Policy"] == null);
					if(PolicyPresent == true)
						CopyPolicy(ref ds, 1, ref redir);

					redir.RoleList = null;
				}
			}

			return redir;
		}
		#endregion

		#region Private Support Methods

		/// <summary>
		/// Scrub         Process the SqlException for T-SQL error message, and pull out
		///               the actual error, ignoring the noise characters at the beginning
		///               of the exception message
		/// </summary>
		/// <param name="In">Exception string</param>
		/// <returns></returns>
		public string Scrub(string In)
		{
			string Out;

			// Only a message that starts exactly with the prefix is cut. For example, "Stored
			// Procedure Failed: ERRTAG_USER_OOR" becomes "ERRTAG_USER_OOR", and a message without
			// any ':' is returned unchanged.
			if(In.IndexOf("Stored Procedure Failed") == 0)
			{  
				// find first ':' AFTER the starting string 
				// then grab the strings starting after the ':'
				int Split;
				Split = In.IndexOf(":");
				if(Split==-1)
				{
					// no more errors
					Out = In;
				}
				else
					Out = In.Substring(Split+1, In.Length - (Split+1)).Trim();
			}
			else
				Out = In;

			return Out;
		}

		/// <summary>
		/// CopyPolicy -- populate policy structure from database query results.
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="TableIndex"></param>
		/// <param name="redir"></param>
		private void CopyPolicy(ref DataSet ds, int TableIndex, ref RedirectDocument redir)
		{
			// Reads row 0 of the given table; the request methods pass 1, the table after the
			// redirect row.
			DataRow dr = ds.Tables[TableIndex].Rows[0];
			redir.ActivePolicy = new Policy();
			// Discrete policy information

			int b = Convert.ToInt32(dr["OverrideBits"]);

			// GlobalOverride is 1 when NoOverride is false and 0 when it is true; the cast
			// requires the column to hold a bool.
			redir.ActivePolicy.GlobalOverride = (Convert.ToInt32((bool)dr["NoOverride"]) == 0) ? 1 : 0;
			redir.ActivePolicy.Animation.Value = Convert.ToInt32(dr["DisplayAnimation"]);
			// Each Override flag is 1 when its bit is set in OverrideBits and 0 otherwise, through
			// TestBits.
			redir.ActivePolicy.Animation.Override = TestBits(b, (int)OverrideBits.B_ANIMATION);

			redir.ActivePolicy.FullDrag.Value = Convert.ToInt32(dr["DisplayFullDrag"]);
			redir.ActivePolicy.FullDrag.Override = TestBits(b, (int)OverrideBits.B_FULL_DRAG);

			redir.ActivePolicy.Themes.Value = Convert.ToInt32(dr["DisplayTheme"]);
			redir.ActivePolicy.Themes.Override = TestBits(b, (int)OverrideBits.B_THEMES);

			redir.ActivePolicy.Wallpaper.Value = Convert.ToInt32(dr["DisplayWallpaper"]);
			redir.ActivePolicy.Wallpaper.Override = TestBits(b, (int)OverrideBits.B_WALLPAPER);

			redir.ActivePolicy.Connectionbar.Value = Convert.ToInt32(dr["DisplayConnBar"]);
			redir.ActivePolicy.Connectionbar.Override = TestBits(b, (int)OverrideBits.B_CONNBAR);

			redir.ActivePolicy.Caching.Value = Convert.ToInt32(dr["CacheBitmaps"]);
			redir.ActivePolicy.Caching.Override = TestBits(b, (int)OverrideBits.B_CACHING);

			redir.ActivePolicy.Display.Override = TestBits(b, (int)OverrideBits.B_DISPLAY);
			redir.ActivePolicy.Display.Depth = Convert.ToInt32(dr["ScreenDepth"]);
			redir.ActivePolicy.Display.FullScreen = Convert.ToInt32(dr["FullScreen"]);
			redir.ActivePolicy.Display.Stretch = Convert.ToInt32(dr["SmartSizing"]);
			redir.ActivePolicy.Display.Width = Convert.ToInt32(dr["ResolutionX"]);
			redir.ActivePolicy.Display.Height = Convert.ToInt32(dr["ResolutionY"]);

			redir.ActivePolicy.Compression.Override = TestBits(b, (int)OverrideBits.B_COMPRESSION);
			redir.ActivePolicy.Compression.Value = Convert.ToInt32(dr["EnableCompression"]);

			redir.ActivePolicy.AutoReconnect.Override = TestBits(b, (int)OverrideBits.B_AUTORECONNECT);
			redir.ActivePolicy.AutoReconnect.Value = Convert.ToInt32(dr["AutoReconnect"]);

			redir.ActivePolicy.Redirect.PrintersOverride = TestBits(b, (int)OverrideBits.B_REDIRECT_PRINTERS);
			redir.ActivePolicy.Redirect.Printers = Convert.ToInt32(dr["RedirectPrinters"]);

			redir.ActivePolicy.Redirect.PortsOverride = TestBits(b, (int)OverrideBits.B_REDIRECT_PORTS);
			redir.ActivePolicy.Redirect.Ports = Convert.ToInt32(dr["RedirectPorts"]);

			redir.ActivePolicy.Redirect.DrivesOverride = TestBits(b, (int)OverrideBits.B_REDIRECT_DRIVES);
			redir.ActivePolicy.Redirect.Drives = Convert.ToInt32(dr["RedirectDrives"]);

			redir.ActivePolicy.Redirect.SmartcardsOverride = TestBits(b, (int)OverrideBits.B_REDIRECT_SMARTCARDS);
			redir.ActivePolicy.Redirect.Smartcards = Convert.ToInt32(dr["RedirectSmartcards"]);

			redir.ActivePolicy.SoundLocation.Override = TestBits(b, (int)OverrideBits.B_REDIRECT_SOUNDLOCATION);
			redir.ActivePolicy.SoundLocation.Value = Convert.ToInt32(dr["SoundLocation"]);

			redir.ActivePolicy.KeyLocation.Override = TestBits(b, (int)OverrideBits.B_REDIRECT_KEYSLOCATION);
			redir.ActivePolicy.KeyLocation.Value = Convert.ToInt32(dr["KeysLocation"]);

			// A DBNull column also yields "" from ToString, so a missing value always ends up as
			// an empty string.
			if(dr["RunExec"] == null)
				redir.ActivePolicy.RunExec.Value = "";
			else
				redir.ActivePolicy.RunExec.Value = dr["RunExec"].ToString();

			if(dr["RunDirectory"] == null)
				redir.ActivePolicy.RunDirectory.Value = "";
			else
				redir.ActivePolicy.RunDirectory.Value = dr["RunDirectory"].ToString();
		}

		/// <summary>
		/// Returns 1 when any bit of BitValue is set in Mask. For example, Mask 0x5 with BitValue
		/// 0x4 gives 1, and with BitValue 0x2 gives 0.
		/// </summary>
		private int TestBits(int Mask, int BitValue)
		{
			if((Mask & BitValue) == 0)
				return 0;
			else
				return 1;
		}
		
		/// <summary>
		/// WriteToAuditLog -- write string output to audit log.
		/// </summary>
		/// <param name="Uid"></param>
		/// <param name="str"></param>
		/// <param name="sev"></param>
		private void WriteToAuditLog(string Uid, string str, int sev)
		{
			// A null uid is logged as "N/A", while an empty string is kept as it is
			// (GetWCConfigItem passes "").
			if(Uid == null)
			{
				Uid = "N/A";
			}
			// All of the work sits in a try whose failures are ignored, so a logging problem never
			// replaces the error being reported.
			try
			{
				// The entry is always English: ERROR_LOGIN, then ": ", then str, with {1} replaced
				// by the uid.
				string msgLogin = m_ResourceManager.GetString("ERROR_LOGIN", cultureEn);
				string msgDesc = msgLogin + ": " + str;
				string msgUser = m_ResourceManager.GetString("TAG_USER", cultureEn);
				msgDesc = msgDesc.Replace("{1}", Uid);

				// usp_dae_log @event_desc NVARCHAR(255) = NULL, 
				//			   @resource NVARCHAR(128) = NULL, 
				//			   @user NVARCHAR(128) = ''Anonymous'', 
				//			   @category INT = 0, 
				//			   @severity INT = 0 
				SqlParameter[] Param = new SqlParameter[5];
				// Category is fixed at 2; callers pass severity 1 for query and connection faults
				// and 2 for directory failures.
				Param[0] = new SqlParameter("@event_desc", System.Data.SqlDbType.NVarChar, msgDesc.Length);
				Param[0].Value = msgDesc;
				Param[1] = new SqlParameter("@resource", System.Data.SqlDbType.NVarChar);
				Param[1].Value = System.DBNull.Value;
				Param[2] = new SqlParameter("@user", System.Data.SqlDbType.NChar, Uid.Length);
				Param[2].Value = Uid;
				Param[3] = new SqlParameter("@category", System.Data.SqlDbType.Int);
				Param[3].Value = 2;
				Param[4] = new SqlParameter("@severity", System.Data.SqlDbType.Int);
				Param[4].Value = sev;

				// Each entry opens its own connection, independent of any connection the caller
				// holds.
				using(database db = new database("csvc"))
				{
                    db.ExecuteNonQuery("usp_dae_log", Param);
				}
			}
			catch(Exception) {}
		}

		/// <summary>
		/// PreprocessTimeZone -- currently leaves the timezone buffer unchanged.
		/// </summary>
		/// <param name="TimeZone"></param>
		private void PreprocessTimeZone(ref TIME_ZONE_INFORMATION TimeZone)
		{
			// Returns without touching the buffer, so the time zone is passed on as received.
			return;
		}

		/// <summary>
		/// QueryRedirect     Performs the Sql query to the database and retrieves the result
		///                   for client registration. Will verify person is allowed to connect
		///                   to session broker, and report user is online if so. Handles IP
		///                   collisions, if they occur.
		/// </summary>
		/// <param name="Parameters">Sql query parameters needed to query the database for a redirect</param>
		/// <param name="db"></param>
		/// <param name="uid"></param>
		/// <param name="Agent">Session Broker agent name</param>
		/// <param name="TimeZone"></param>
		/// <returns></returns>
		private DataSet QueryRedirect(SqlParameter[] Parameters, database db, string uid, string Agent, ref TIME_ZONE_INFORMATION TimeZone)
		{
			DataSet ds = null;
			string error = "";

			// The uid is split at '\'; index 1 is used as the user and index 0 as the domain, so a
			// uid without a backslash throws when the pre-connection check runs.
			string[] accountName = uid.Split('\\');

			bool RetryConnection = true;
			// The post-decrement test passes for 10 down to 0, so the query runs at most 11 times.
			int ReconnectRetries = 10;
			while(RetryConnection==true && ReconnectRetries-- >= 0)
			{
				// The previous attempt's DataSet is released before the procedure is run again.
				if(ds != null)
				{
					ds.Dispose();
					ds = null;
				}

				ds = db.ExecuteQuery("usp_dae_getredirect", Parameters);

				// pre-connection check only required for device registration
				if(ds.Tables[0].Columns.IndexOf("RID") == -1) 
				{
					string remoteAddr;
					int remotePort;

					remoteAddr = ds.Tables[0].Rows[0]["Address"].ToString().Trim();
					remotePort = (int)ds.Tables[0].Rows[0]["Port"];

					// When the check fails, network.Resync is called with the server address, the
					// uid and an ERROR_ALLOCATION message, and the loop queries again.
					if(CanUserConnect(remoteAddr, accountName[1].Trim(), accountName[0].Trim(), out error, TimeZone) == true)
						RetryConnection = false;
					else
					{
						network.Resync(remoteAddr, uid, m_ResourceManager.GetString("ERROR_ALLOCATION") + ": " + error, "csvc", true);
					}
				}
				else
					RetryConnection = false;
			}

			// After every attempt has failed, an English ERROR_RECONN_RETRIES entry with {1} set
			// to the uid is logged, and then ERROR_NO_CANDIDATE is thrown in the caller's culture.
			if(RetryConnection == true)
			{
				// no good resource found at this time - fail login attempt
                string strTrace;
				strTrace = m_ResourceManager.GetString("ERROR_RECONN_RETRIES", cultureEn);
			    strTrace = strTrace.Replace("{1}", uid);
	            WriteToAuditLog(uid, strTrace, 1);
		
				// Couldn't find an endpoint
				throw new EDAE_NetworkException(m_ResourceManager.GetString("ERROR_NO_CANDIDATE")); 
			}
			else
				return ds;
		}

		/// <summary>
		/// CanUserConnect -- check if user has a session on a server already.
		/// </summary>
		/// <param name="inServer"></param>
		/// <param name="inUid"></param>
		/// <param name="inDomain"></param>
		/// <param name="error"></param>
		/// <param name="TimeZone"></param>
		/// <returns></returns>
		private bool CanUserConnect(string inServer, string inUid, string inDomain, out string error, TIME_ZONE_INFORMATION TimeZone)
		{
			string[] activeSession = new string[10];
			error = "";
			bool fConnect = true;
			string user;

			if(AggressivePreConnectionCheck == false)
				return true;

	        user = inDomain + @"\" + inUid;
	        IDasSyncObject DasObj;
			TcpChannel tcpChannel = null;
			bool channelHeld = false;
			try
			{
				// Lookup, registration and the count increment happen under one lock, so
				// concurrent requests share one registered channel; channelHeld makes the finally
				// block decrement only if this call incremented.
				lock(channelLock)
				{
					// Tell remoting layer the connection is from a client
					tcpChannel = (TcpChannel) ChannelServices.GetChannel("dae_client_svc_10062005");
					if(tcpChannel == null)
					{
						IDictionary props = new Hashtable();
						props["name"]                = "dae_client_svc_10062005";
						props["clientConnectionLimit"]           = 20;
						props["typeFilterLevel"]     = "Full";

						tcpChannel = new TcpChannel(props, null, null);
						ChannelServices.RegisterChannel(tcpChannel);
					}
					channelUsers++;
					channelHeld = true;
				}

 				// The proxy targets the remoting endpoint on localhost; nothing is contacted until
 				// GetRdpUsers is called.
 				DasObj = (IDasSyncObject)Activator.GetObject(
						typeof(IDasSyncObject), 
						"tcp://localhost:47776/DasRemotingSrv");

				string sUser = null;
					
				// When GetRdpUsers returns false, fConnect stays true and the user may connect;
				// when it returns true, the returned sessions decide.
				if(DasObj.GetRdpUsers( inServer, ClientSyncPort, 3, out activeSession, 
					SyncTimeZone, TimeZone, user ) == true) 
				{
					fConnect = false;
					// Each non-null entry is cut at the first ':' and lowercased. Any non-empty
					// name other than "\" sets fConnect, and a name equal to the lowercased user
					// returns false; e.g. user "CORP\ann" with entry "corp\ann:x" is refused,
					// while only null or "\" entries leave fConnect false.
					foreach(string x in activeSession)
					{
						if(x!=null)
						{
							try
							{
								// Can contain single username w/trailing domain information (' ')
								// or double username\0-(' ')domain
								string[] xs = x.Split(':');
								sUser = xs[0].ToLower().Trim();
							}
							catch(System.Exception Ex)
							{
								string strTrace = m_ResourceManager.GetString("ERROR_PRECONNECT_2", cultureEn) + " " + Ex.Message;
								WriteToAuditLog(user, strTrace, 1);
								return false;
							}

							if(sUser != null && sUser != "" && sUser != @"\")
								fConnect = true;

							if(fConnect==true && sUser == user.ToLower())
								return false;
						}
					}
					activeSession = null;
				}
			}
			catch(System.Exception Ex)
			{
				string strTrace = m_ResourceManager.GetString("ERROR_PRECONNECT", cultureEn) + " " + Ex.Message;
                WriteToAuditLog(user, strTrace, 1);
				return false;
			}
			finally
			{
				// Runs on every exit from the try, including the early returns inside the loop.
				if(channelHeld)
				{
					lock(channelLock)
					{
						// The last active user unregisters the channel, and the next call
						// registers it again.
						if(--channelUsers == 0 && tcpChannel != null)
							ChannelServices.UnregisterChannel(tcpChannel);
					}
					tcpChannel=null;
				}
			}

			if(fConnect == true)
				return true;

			return false;
		}

		/// <summary>
		/// CheckDirectory -- check directory server credentials for a user.
		/// </summary>
		/// <param name="Uid"></param>
		/// <param name="ToUPNOnly"></param>
		/// <param name="errorDoc"></param>
		/// <param name="upnName"></param>
		/// <param name="Roles"></param>
		/// <returns></returns>
		private bool CheckDirectory(string Uid, bool ToUPNOnly, ref RedirectDocument errorDoc, out string upnName, out string Roles)
		{
			// Perform initial UID vs AD credentials checks
			StringBuilder roleList = new StringBuilder();
			ldapRoles ar = null;
			Roles = null;
			upnName = null;

			try
			{
				ar = new ldapRoles(Uid, ToUPNOnly);
				if(ar == null)
				{
					errorDoc.DocumentType = RedirectDocumentType.Error;
					errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_VALIDATION");
					string Fault_EN = m_ResourceManager.GetString("ERROR_AD_VALIDATION", cultureEn);
					WriteToAuditLog(Uid, Fault_EN, 2);
					return false;
				}
				else
				{
					// When the status is not SUCCESS, the flags are tested in the order not found,
					// disabled, locked out, expired, and the first one set decides the error; if
					// none of them is set, processing goes on to the groups.
					if(ar.m_UserExists != (int)LDAPStatusFlag.SUCCESS)
					{
						// invalid user
						if((ar.m_UserExists & (int)LDAPStatusFlag.NOT_FOUND) != 0)
						{
							errorDoc.DocumentType = RedirectDocumentType.Error;
							errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_VALIDATION");
							string ErrorMessage = m_ResourceManager.GetString("ERROR_AD_VALIDATION", cultureEn);
							WriteToAuditLog(Uid, ErrorMessage, 2);
							return false;
						}

						// disabled account
						if((ar.m_UserExists & (int)LDAPStatusFlag.DISABLED) != 0)
						{
							errorDoc.DocumentType = RedirectDocumentType.Error;
							errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_DISABLED");
							string ErrorMessage = m_ResourceManager.GetString("ERROR_AD_DISABLED", cultureEn);
							WriteToAuditLog(Uid, ErrorMessage, 2);
							return false;
						}

						// locked out account
						if((ar.m_UserExists & (int)LDAPStatusFlag.LOCKED_OUT) != 0)
						{
							errorDoc.DocumentType = RedirectDocumentType.Error;
							errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_LOCKEDOUT");
							string ErrorMessage = m_ResourceManager.GetString("ERROR_AD_LOCKEDOUT", cultureEn);
							WriteToAuditLog(Uid, ErrorMessage, 2);
							return false;
						}

						// expired account
						if((ar.m_UserExists & (int)LDAPStatusFlag.EXPIRED) != 0)
						{
							errorDoc.DocumentType = RedirectDocumentType.Error;
							errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_EXPIRED");
							string ErrorMessage = m_ResourceManager.GetString("ERROR_AD_EXPIRED", cultureEn);
							WriteToAuditLog(Uid, ErrorMessage, 2);
							return false;
						}
					}

					// Groups A and B give "A|B|"; no groups gives an empty string.
					foreach(string x in ar.Groups)
					{
						roleList.Append(x);
						roleList.Append("|");
					}
				}
			}
			catch(Exception ADe)
			{
				// Any exception from the lookup is reported as ERROR_AD_VALIDATION, with the
				// exception message added to the English log text, at severity 2.
				errorDoc.DocumentType = RedirectDocumentType.Error;
				errorDoc.Fault = m_ResourceManager.GetString("ERROR_AD_VALIDATION");
				string ErrorMessage = m_ResourceManager.GetString("ERROR_AD_VALIDATION", cultureEn) + ": " + ADe.Message;
                WriteToAuditLog(Uid, ErrorMessage, 2);
				return false;
			}

			// Both out values are set only on success; on every false return they stay null.
			Roles = roleList.ToString();
			upnName = ar.m_userPrincipalName;
			return true;
		}

		[WebMethod(Description="Retrieve a localized web client configuration item")]
		public string GetWCConfigItem(UInt32 LCID, string ConfigItem)
		{
			// Returns the Value of the first row from usp_dae_GetWebConfig for the LCID and item
			// name, or null when there are no rows or the query fails.
			string rVal = null;
			using(database db = new database("csvc"))
			{
				try
				{
					SqlParameter[] Param = new SqlParameter[2];
					Param[0] = new SqlParameter("@LCID", System.Data.SqlDbType.Int);
					Param[0].Value = LCID;
					Param[1] = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar);
					Param[1].Value = ConfigItem;
					using(DataSet ds = db.ExecuteQuery("usp_dae_GetWebConfig", Param))
					{
						// The (string) cast throws for a DBNull value; the catch below then logs
						// the message and null is returned.
						if(ds.Tables[0].Rows.Count > 0)
							rVal = (string)ds.Tables[0].Rows[0]["Value"];
						else
							rVal = null;
					}
				}
				catch(Exception SE)
				{
					string dbg = SE.Message;
					// Logged with an empty uid and severity 1; WriteToAuditLog still adds the
					// ERROR_LOGIN prefix.
					WriteToAuditLog("", dbg, 1);
					return rVal;
				}
			}
			return rVal;
		}
		#endregion
	}
}
