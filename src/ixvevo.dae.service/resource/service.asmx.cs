/*
 * Exposes a SOAP web service that records resource events reported by remote agents in a SQL
 * database. RegisterEventL turns the reported host, network, user session, role and location
 * details into 31 stored procedure parameters, then runs usp_dae_register through the database
 * wrapper on the "rsvc" connection. A failure while building parameters or running the procedure
 * returns ResultCode uint.MaxValue with a localized message, which WriteToAuditLog also records
 * through usp_dae_log. The ID format and resource manager are static and shared by all instances;
 * Configure sets them, and Application_Start and the Reconfigure web method both call it.
 * Configure must have run before any error message can be looked up.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Web.Services;
using System.Text;
using System.Security.Principal;
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using System.Threading;
using ixvevo.dae.shared;

namespace ixvevo.dae.service.resource
{
	/// <summary>
	/// ASP.NET creates a new instance for each web method call, so only the two static fields carry
	/// state from one request to the next.
	/// </summary>
	[WebService(Namespace="http://www.hp.com-cci-dae")]
	public sealed class DaeServiceResource : System.Web.Services.WebService
	{
 		// Resource ID string format
        public static ResourceIdFormat m_resourceIdFormat = ResourceIdFormat.EncodedPhysicalPort;

        // Resource Manager
        private static ResourceManager m_ResourceManager = null;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public DaeServiceResource()
		{
			//CODEGEN: This call is required by the ASP.NET Web Services Designer
			InitializeComponent();
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}

		// W E B    S E R V I C E    M E T H O D S    --->

		// Reload configuration
		[WebMethod(Description = "Reload web service configuration options")]
		public void Reconfigure()
		{
            // Replaces the shared resource manager and sets the ID format back to
            // EncodedPhysicalPort. Any other value written to the public static field is
            // overwritten for all later requests.
            Configure();
		}

        // Track PnP status events
		[WebMethod(Description = "Register a resource event")]
		public GenericResult RegisterEventL(RemoteEvent State, EventDetail Data, RemoteEventReason Reason, uint LCID, string Agent)
		{
            // Make an identification string
            string RID = Data.Hostname + " / " + Data.L3Address;

            // Set the thread language (for DBCS DB interraction)
            try
            {
                // LCID comes from the caller. An invalid value makes CultureInfo throw; the empty
                // catch swallows this and leaves the thread on its previous culture. The UI
                // culture decides which language ResourceManager.GetString returns for error
                // messages.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo((int)LCID);
                Thread.CurrentThread.CurrentCulture = new CultureInfo((int)LCID);
            }
            catch { }

			// Assigning fields without new only compiles for a struct. The result stays "OK"/0
			// unless one of the error paths below overwrites it.
			GenericResult result;
			result.ResultText = "OK";
			result.ResultCode = 0;

            // Start to register the resource
            String upn = null;
            // Data is passed by ref, so every field read below is the value after MakeResourceID
            // returns. The form of the ID depends on the shared m_resourceIdFormat.
            String id = utility.MakeResourceID(ref Data, m_resourceIdFormat);
            String rolist;
			// Each of the 31 slots is assigned before the procedure runs. Adding a parameter means
			// growing this array and using an unused index.
			SqlParameter[] parms = new SqlParameter[31];
			database db = null;

			// Any exception while building parameters is caught below and returned as a failed
			// result instead of reaching the SOAP caller. One example is Trim called on a null
			// string field of Data.
			try
			{
                // Make SQL query parameter set
				parms[0] = new SqlParameter("@ResourceID", SqlDbType.NVarChar, utility.SafeLen(id, 128));
				parms[0].Value = id;
				parms[1] = new SqlParameter("@Event", SqlDbType.Int, 0);
				parms[1].Value = (int)State;
				parms[2] = new SqlParameter("@Reason", SqlDbType.Int, 0);
				parms[2].Value = (int)Reason;
				parms[3] = new SqlParameter("@Description", SqlDbType.NText, utility.SafeLen(Data.Description,128));
                // Trim applies to the stored value only; the size passed to the parameter comes
                // from the untrimmed Description.
                parms[3].Value = Data.Description.Trim();
                parms[4] = new SqlParameter("@InternalHostName", SqlDbType.NVarChar, utility.SafeLen(Data.Hostname,64));
                parms[4].Value = Data.Hostname.Trim();
                // These come from the HTTP connection as seen by this server. They are stored
                // beside the agent's own reported hostname and address, so the two can be
                // compared.
                parms[5] = new SqlParameter("@ExternalHostName", SqlDbType.NVarChar, utility.SafeLen(Context.Request.UserHostName,64));
                parms[5].Value = Context.Request.UserHostName.Trim();
                parms[6] = new SqlParameter("@InternalNWAddress", SqlDbType.NVarChar, utility.SafeLen(Data.L3Address,255));
                parms[6].Value = Data.L3Address.Trim();
                parms[7] = new SqlParameter("@ExternalNWAddress", SqlDbType.NVarChar, utility.SafeLen(Context.Request.UserHostAddress,32));
                parms[7].Value = Context.Request.UserHostAddress.Trim();
				parms[8] = new SqlParameter("@ServicePort", SqlDbType.Int, 0);
				parms[8].Value = Data.ServicePort;
                parms[9] = new SqlParameter("@SerialNumber", SqlDbType.NVarChar, utility.SafeLen(Data.SerialTag,30));
                parms[9].Value = Data.SerialTag.Trim();
                parms[10] = new SqlParameter("@AssetTag", SqlDbType.NVarChar, utility.SafeLen(Data.AssetTag,30));
                parms[10].Value = Data.AssetTag.Trim();
                parms[11] = new SqlParameter("@HardwareAddress", SqlDbType.NVarChar, utility.SafeLen(Data.L2Address,255));
                parms[11].Value = Data.L2Address.Trim();
                parms[12] = new SqlParameter("@SubnetMasks", SqlDbType.NVarChar, utility.SafeLen(Data.SubnetMasks,255));
                parms[12].Value = Data.SubnetMasks.Trim();
                // Format role list
                rolist = FormatRoleList(Data.RoleList.Roles);
                parms[13] = new SqlParameter("@Gateways", SqlDbType.NVarChar, utility.SafeLen(Data.Gateways,255));
                parms[13].Value = Data.Gateways.Trim();
                parms[14] = new SqlParameter("@Roles", SqlDbType.NText, utility.SafeLen(rolist,1024));
                // Trim does not remove the trailing separator, so the stored list ends with ';'
                // whenever at least one role exists.
                parms[14].Value = rolist.Trim();
				parms[15] = new SqlParameter("@Timestamp", SqlDbType.DateTime, 0);
				// Local server time, not UTC, taken when the parameters are built rather than when
				// the event happened on the agent.
				parms[15].Value = System.DateTime.Now;
                // Process the user list
                if (Data.ActiveUsers.EventUser == null || Data.ActiveUsers.EventUser.GetLength(0) <= 0)
                {
                    // With no reported user, all ten session parameters are sent as DBNull. They
                    // are declared without a size because there is no value to measure.
                    parms[16] = new SqlParameter("@UserName", SqlDbType.NText);
                    parms[16].Value = System.DBNull.Value; 
                    parms[17] = new SqlParameter("@Domain", SqlDbType.NText);
                    parms[17].Value = System.DBNull.Value;
                    parms[18] = new SqlParameter("@ClientAddress", SqlDbType.NVarChar);
                    parms[18].Value = System.DBNull.Value;
                    parms[19] = new SqlParameter("@ClientName", SqlDbType.NVarChar);
                    parms[19].Value = System.DBNull.Value;
                    parms[20] = new SqlParameter("@Line", SqlDbType.NVarChar);
                    parms[20].Value = System.DBNull.Value;
                    parms[21] = new SqlParameter("@SessionID", SqlDbType.Int);
                    parms[21].Value = System.DBNull.Value;
                    parms[22] = new SqlParameter("@LoginTime", SqlDbType.DateTime);
                    parms[22].Value = System.DBNull.Value;
                    parms[23] = new SqlParameter("@IdleTime", SqlDbType.Int);
                    parms[23].Value = System.DBNull.Value;
                    parms[24] = new SqlParameter("@SessionState", SqlDbType.Int);
                    parms[24].Value = System.DBNull.Value;
                    parms[25] = new SqlParameter("@UPN", SqlDbType.NText);
                    parms[25].Value = System.DBNull.Value;
                }
                else 
                {
                    // get User Principal Name 
                    try
                    {
                        // lookup user principal name if the domain is not null
                        String user = utility.DBCSNormalize(Data.ActiveUsers.EventUser[0].Domain.Trim()+@"\"+Data.ActiveUsers.EventUser[0].Username.Trim(),LCID);
                        // The lookup uses only the Domain\Username of the first reported user. Any
                        // exception, or a status other than SUCCESS, leaves upn null, so the UPN
                        // is sent as DBNull and the registration still goes ahead.
                        ldapRoles ldapconnect = new ldapRoles(user, true);
                        if (ldapconnect.m_UserExists == (int)LDAPStatusFlag.SUCCESS)
                        {
                            upn = ldapconnect.m_userPrincipalName;
                        }
                    }
                    catch (Exception) { }

                    // write the user session details, and DBNull for UPN if none was found
                    parms[16] = new SqlParameter("@UserName", SqlDbType.NVarChar, 
                        utility.SafeLen(Data.ActiveUsers.EventUser[0].Username,64));
                    // Only EventUser[0] is recorded, even when the agent reports several active
                    // users.
                    parms[16].Value = utility.DBCSNormalize(Data.ActiveUsers.EventUser[0].Username, LCID);
                    parms[17] = new SqlParameter("@Domain", SqlDbType.NVarChar, 
                        utility.SafeLen(Data.ActiveUsers.EventUser[0].Domain,64));
                    parms[17].Value = utility.DBCSNormalize(Data.ActiveUsers.EventUser[0].Domain, LCID);
                    parms[18] = new SqlParameter("@ClientAddress", SqlDbType.NVarChar, 
                        utility.SafeLen(Data.ActiveUsers.EventUser[0].ClientAddress,20));
                    // The literal text "(*null)" marks an absent value and is stored as DBNull.
                    // The same marker is checked for ClientComputer, Line and LogonTime.
                    if (Data.ActiveUsers.EventUser[0].ClientAddress == "(*null)")
                        parms[18].Value = System.DBNull.Value;
                    else
                        parms[18].Value = Data.ActiveUsers.EventUser[0].ClientAddress;
                    parms[19] = new SqlParameter("@ClientName", SqlDbType.NVarChar, 
                        utility.SafeLen(Data.ActiveUsers.EventUser[0].ClientComputer,64));
                    if (Data.ActiveUsers.EventUser[0].ClientComputer == "(*null)")
                        parms[19].Value = System.DBNull.Value;
                    else
                        parms[19].Value = Data.ActiveUsers.EventUser[0].ClientComputer;
                    parms[20] = new SqlParameter("@Line", SqlDbType.NVarChar, 
                        utility.SafeLen(Data.ActiveUsers.EventUser[0].Line,20));
                    if (Data.ActiveUsers.EventUser[0].Line == "(*null)")
                        parms[20].Value = System.DBNull.Value;
                    else
                        parms[20].Value = Data.ActiveUsers.EventUser[0].Line;
                    parms[21] = new SqlParameter("@SessionID", SqlDbType.Int, 0);
                    // ServiceID is cast to int and stored as the session ID.
                    parms[21].Value = (int)Data.ActiveUsers.EventUser[0].ServiceID;
                    parms[22] = new SqlParameter("@LoginTime", SqlDbType.DateTime, 0);
                    // LogonTime is text, and an empty string also becomes DBNull. Other text is
                    // bound to a DateTime parameter, so a string that cannot be converted only
                    // fails when the procedure runs; the general catch in the execution block
                    // reports it.
                    if (Data.ActiveUsers.EventUser[0].LogonTime == "(*null)" || Data.ActiveUsers.EventUser[0].LogonTime == "")
                        parms[22].Value = System.DBNull.Value;
                    else
                        parms[22].Value = Data.ActiveUsers.EventUser[0].LogonTime;
                    parms[23] = new SqlParameter("@IdleTime", SqlDbType.Int, 0);
                    // A session whose Line is exactly "Console" gets DBNull idle time. All other
                    // lines store IdleTime as given.
                    if (Data.ActiveUsers.EventUser[0].Line == "Console")
                        parms[23].Value = System.DBNull.Value;
                    else
                        parms[23].Value = Data.ActiveUsers.EventUser[0].IdleTime;
                    parms[24] = new SqlParameter("@SessionState", SqlDbType.Int, 0);
                    parms[24].Value = (int)Data.ActiveUsers.EventUser[0].State;
                    // The size is the UPN's length, or 0 when no UPN was found; in that case the
                    // value is DBNull.
                    parms[25] = new SqlParameter("@UPN", SqlDbType.NText, (upn==null?0:upn.Length));
                    if (upn == null)
                        parms[25].Value = System.DBNull.Value;
                    else
                        parms[25].Value = utility.DBCSNormalize(upn, LCID);
                }

                // Process the originating agent
                parms[26] = new SqlParameter("@Agent", SqlDbType.NVarChar, utility.SafeLen(Agent,20));
                // Agent is stored exactly as given, without Trim or "(*null)" handling.
                parms[26].Value = Agent;

                // Write out the culture
                parms[27] = new SqlParameter("@LCID", SqlDbType.Int);
                // LCID is stored even if CultureInfo rejected it above.
                parms[27].Value = LCID;
                
                // Write out locational parameters
                parms[28] = new SqlParameter("@Rack", SqlDbType.NVarChar, utility.SafeLen(Data.Rack, 64));
                // Rack, Enclosure and Bay each map null or the marker "*UNKNOWN" to DBNull and
                // store any other text unchanged.
                if ((Data.Rack == null) || (Data.Rack == "*UNKNOWN"))
                    parms[28].Value = System.DBNull.Value; 
                else
                    parms[28].Value = Data.Rack;
                parms[29] = new SqlParameter("@Enclosure", SqlDbType.NVarChar, utility.SafeLen(Data.Enclosure, 64));
                if ((Data.Enclosure == null) || (Data.Enclosure == "*UNKNOWN"))
                    parms[29].Value = System.DBNull.Value; 
                else
                    parms[29].Value = Data.Enclosure;
                parms[30] = new SqlParameter("@Bay", SqlDbType.NVarChar, utility.SafeLen(Data.Bay, 64));
                if ((Data.Bay == null) || (Data.Bay == "*UNKNOWN"))
                    parms[30].Value = System.DBNull.Value; 
                else
                    parms[30].Value = Data.Bay;
			}
			catch (System.Exception Ex)
			{
                // Write to audit log
                result.ResultCode = uint.MaxValue;
				result.ResultText = m_ResourceManager.GetString("ERROR_FAIL_REGRESOURCE");
                result.ResultText = result.ResultText.Replace("{1}", RID);
                result.ResultText = result.ResultText.Replace("{2}", Ex.Message);
                // Every failure is logged with severity 1. WriteToAuditLog swallows its own
                // errors, so a logging failure cannot replace this result.
                this.WriteToAuditLog(RID, result.ResultText, 1);

                // Returns before any database call, so a failed parameter build never reaches
                // usp_dae_register.
                return result;
			}

            // Execute stored procedure
			try
			{
				// The using block disposes the database wrapper even when the procedure throws.
				// The same connection name is used by WriteToAuditLog.
				using (db = new database("rsvc"))
				{
					db.ExecuteNonQuery("usp_dae_register", parms);
				}
			}
			catch (System.Data.SqlClient.SqlException Ex)
			{
                // Write to audit log
                result.ResultCode = uint.MaxValue;
                // SqlException is caught first, then EDAE_Exception, then any other exception. All
                // three build the same result and log entry, so changing the message format means
                // editing all three.
                result.ResultText = m_ResourceManager.GetString("ERROR_FAIL_REGRESOURCE");
                result.ResultText = result.ResultText.Replace("{1}", RID);
                result.ResultText = result.ResultText.Replace("{2}", Ex.Message);
                this.WriteToAuditLog(RID, result.ResultText, 1);

                return result;
			}
			catch (EDAE_Exception Ex)
			{
                // Write to audit log
                result.ResultCode = uint.MaxValue;
                result.ResultText = m_ResourceManager.GetString("ERROR_FAIL_REGRESOURCE");
                result.ResultText = result.ResultText.Replace("{1}", RID);
                result.ResultText = result.ResultText.Replace("{2}", Ex.Message);
                this.WriteToAuditLog(RID, result.ResultText, 1);

                return result;
			}
			catch (System.Exception Ex)
			{
                // Write to audit log
                result.ResultCode = uint.MaxValue;
                // This catches anything the earlier handlers did not, such as a parameter value
                // that cannot be converted to its SQL type.
                result.ResultText = m_ResourceManager.GetString("ERROR_FAIL_REGRESOURCE");
                result.ResultText = result.ResultText.Replace("{1}", RID);
                result.ResultText = result.ResultText.Replace("{2}", Ex.Message);
                this.WriteToAuditLog(RID, result.ResultText, 1);

                return result;
			}

			// Reached only when the procedure ran without throwing, so the result is still "OK"
			// with code 0.
			return result;
		}

        // Private methods
        private string FormatRoleList(String[] Roles)
        {
            // A null role array gives an empty string, which is stored as empty text rather than
            // DBNull.
            if (Roles == null)
                return "";
            StringBuilder str = new StringBuilder();
            // al holds the raw roles already written, so exact duplicates are skipped. " A" and
            // "A" both appear, and a null element throws on Replace, which RegisterEventL reports
            // as a registration failure.
            ArrayList al = new ArrayList(Roles.Length);
            for (int i = 0; i < Roles.Length; i++)
            {
                if (!al.Contains(Roles[i]))
                {
                    // Semicolons inside a role become spaces, so ';' only ever separates roles in
                    // the stored list.
                    str.Append(Roles[i].Replace(';', ' ').Trim());
        		    str.Append(";");
                    al.Add(Roles[i]);
                }
            }
            al = null;
            return str.ToString();
        }
        private void WriteToAuditLog(string Rid, string str, int sev)
        {
            try
            {
                // Category is always 2 and @resource is DBNull. The resource identification string
                // is written into the @user column.
                SqlParameter[] parms = new SqlParameter[5];
                // The size is the message length. A null message or RID throws here, and the empty
                // catch drops the log entry without telling the caller.
                parms[0] = new SqlParameter("@event_desc", SqlDbType.NVarChar, str.Length);
                parms[0].Value = str;
                parms[1] = new SqlParameter("@resource", SqlDbType.NChar, 0);
                parms[1].Value = System.DBNull.Value;
                parms[2] = new SqlParameter("@user", SqlDbType.NChar, Rid.Length);
                parms[2].Value = Rid;
                parms[3] = new SqlParameter("@category", SqlDbType.Int);
                parms[3].Value = 2;
                parms[4] = new SqlParameter("@severity", SqlDbType.Int);
                parms[4].Value = sev;
                // Opens its own connection, separate from RegisterEventL's, so a log entry can
                // still be written after the registration connection failed.
                using (database db = new database("rsvc"))
                {
                    db.ExecuteNonQuery("usp_dae_log", parms);
                }
                parms = null;
            }
            catch { }
        }

		// I N T E R N A L    M E T H O D S

		public static void Configure()
		{
            // Reset the resource ID format and the resource manager
            m_resourceIdFormat = ResourceIdFormat.EncodedPhysicalPort;
            // Loads the "system-localization" resources embedded in this assembly. Assigning a new
            // instance changes message lookup for every instance of the service at once.
            m_ResourceManager = new ResourceManager("system-localization", Assembly.GetExecutingAssembly());
		}
	}
}
