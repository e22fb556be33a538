/*
 * Looks up one account in the directory and turns it into an access profile. A constructor first
 * loads LDAP settings from the application database and normalizes the user name, then runs
 * LoadGroups. LoadGroups finds the account through ADFirstLevelSearch, sets m_UserExists flags for
 * a missing, disabled, locked or expired account, and fills both name forms in m_UserIDsArray.
 * Unless only translation was asked for, it gathers the user's OU and group names into Groups and
 * matches them against the application's groups, walking nested membership through memberGroups
 * when nothing matches directly. It then asks the database for roles, which sets m_administrator
 * and m_adminGroup; the root DirectoryEntry is shared between the search, LoadGroups and Dispose.
 */
namespace ixvevo.dae
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.DirectoryServices;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using ixvevo.dae.shared;

    public sealed class ldapRoles : IDisposable
    {
        /// <summary>
        /// Upper-cased account name without any domain prefix, as produced by Reformat; an '@' in
        /// it marks a principal-name lookup throughout the class.
        /// </summary>
        private string m_userName;
        /// <summary>
        /// Upper-cased domain prefix from a Domain\User input; ADFirstLevelSearch later replaces it
        /// with the first label of the DNS domain name.
        /// </summary>
        private string m_domain;
        /// <summary>
        /// When true, LoadGroups stops after resolving the account's names and account state, and
        /// skips the group and role lookups.
        /// </summary>
        private bool m_translateOnly;
        /// <summary>
        /// Domain lockoutDuration as a 64-bit value read from the search root; it stays 0 when the
        /// attribute is absent.
        /// </summary>
        private long m_lockoutDuration;
        private DirectoryEntry oDirEntry;
        private string m_strSearchPath;
        /// <summary>
        /// Set by ListUserRoles when any returned role has RID 'Administrator'.
        /// </summary>
        public bool m_administrator;
        /// <summary>
        /// Set by ListUserRoles when any role of RoleType 1 other than Administrator is returned.
        /// </summary>
        public bool m_adminGroup;
        /// <summary>
        /// Bit flags set by LoadGroups: 0x1 not found, 0x2 disabled, 0x4 locked, 0x10 expired; any
        /// non-zero value stops group loading.
        /// </summary>
        public int m_UserExists = 0;
        /// <summary>
        /// Lower-cased names of the user's OUs and groups, filled by LoadGroups; null until then.
        /// </summary>
        public ArrayList Groups;
        /// <summary>
        /// Lower-cased application group and OU names read by DASGroups.
        /// </summary>
        public ArrayList DASOUsGroups;

        /// <summary>
        /// Frees the buffer that DsGetDcName allocates.
        /// </summary>
        [DllImport("Netapi32.dll", SetLastError=true)]
        private static extern int NetApiBufferFree([In] IntPtr Buffer);

        /// <summary>
        /// Native domain controller lookup; on success the out pointer refers to a buffer the
        /// caller must free with NetApiBufferFree.
        /// </summary>
        [DllImport("Netapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern int DsGetDcName([MarshalAs(UnmanagedType.LPTStr)] string ComputerName, [MarshalAs(UnmanagedType.LPTStr)] string DomainName, [In] GuidClass DomainGuid, [MarshalAs(UnmanagedType.LPTStr)] string SiteName, int Flags,out IntPtr pDOMAIN_CONTROLLER_INFO);

        public enum DSGETDCNAME_FLAGS : uint
        {
            DS_FORCE_REDISCOVERY = 0x00000001,
            DS_DIRECTORY_SERVICE_REQUIRED = 0x00000010,
            DS_DIRECTORY_SERVICE_PREFERRED = 0x00000020,
            DS_GC_SERVER_REQUIRED = 0x00000040,
            DS_PDC_REQUIRED = 0x00000080,
            DS_BACKGROUND_ONLY = 0x00000100,
            DS_IP_REQUIRED = 0x00000200,
            DS_KDC_REQUIRED = 0x00000400,
            DS_TIMESERV_REQUIRED = 0x00000800,
            DS_WRITABLE_REQUIRED = 0x00001000,
            DS_GOOD_TIMESERV_PREFERRED = 0x00002000,
            DS_AVOID_SELF = 0x00004000,
            DS_ONLY_LDAP_NEEDED = 0x00008000,
            DS_IS_FLAT_NAME = 0x00010000,
            DS_IS_DNS_NAME = 0x00020000,
            DS_RETURN_DNS_NAME = 0x40000000,
            DS_RETURN_FLAT_NAME = 0x80000000
        }

        /// <summary>
        /// Sequential layout lets the Guid marshal as a pointer to the native structure, and being
        /// a class lets callers pass null for no GUID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class GuidClass
        {
            public Guid TheGuid;
        }

        /// <summary>
        /// Field order and types mirror the native structure DsGetDcName returns; reordering them
        /// would break PtrToStructure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DOMAIN_CONTROLLER_INFO
        {
            [MarshalAs(UnmanagedType.LPTStr)] public string DomainControllerName;
            [MarshalAs(UnmanagedType.LPTStr)] public string DomainControllerAddress;
            public uint DomainControllerAddressType;
            public Guid DomainGuid;
            [MarshalAs(UnmanagedType.LPTStr)] public string DomainName;
            [MarshalAs(UnmanagedType.LPTStr)] public string DnsForestName;
            public uint Flags;
            [MarshalAs(UnmanagedType.LPTStr)] public string DcSiteName;
            [MarshalAs(UnmanagedType.LPTStr)] public string ClientSiteName;
        }

        /// <summary>
        /// Locates a domain controller for DomainName, requiring one with directory service and
        /// asking for DNS-form names. PtrToStructure copies the native buffer into managed strings
        /// before the buffer is freed, so the returned values stay valid. A non-zero result becomes
        /// an EDAE_Exception carrying the Win32 error text.
        /// </summary>
        private DOMAIN_CONTROLLER_INFO GetDomainInfo(string DomainName)
        {
            DOMAIN_CONTROLLER_INFO TheInfo;
            IntPtr ADCHandle = IntPtr.Zero;
            // Convert.ToInt32 is a checked conversion, so adding DS_RETURN_FLAT_NAME (the top bit)
            // to these flags would throw OverflowException.
            int numError = DsGetDcName("", DomainName, null, "", Convert.ToInt32(DSGETDCNAME_FLAGS.DS_RETURN_DNS_NAME | DSGETDCNAME_FLAGS.DS_DIRECTORY_SERVICE_REQUIRED), out ADCHandle);
            if (numError == 0)
            {
                TheInfo = (DOMAIN_CONTROLLER_INFO) Marshal.PtrToStructure(ADCHandle, typeof (DOMAIN_CONTROLLER_INFO));
                NetApiBufferFree(ADCHandle);
            }
            else
            {
                throw new EDAE_Exception(new Win32Exception(numError).Message);
            }
            return TheInfo;
        }
        /// <summary>
        /// Slot 0 holds the name exactly as passed in; slot 1 is filled by LoadGroups with the
        /// other form (principal name or domain-qualified ID).
        /// </summary>
        private string[] m_UserIDsArray = new string[2];
        /// <summary>
        /// Slots 0-8 hold the database LDAP settings by FieldName; slot 9 holds a configured search
        /// path only when LDAPLevel is '0'.
        /// </summary>
        private string[] m_LDAPConfiguration = new string[10];
        /// <summary>
        /// Text after the first 'DC=' in the search root's name, set by ADFirstLevelSearch.
        /// </summary>
        public string m_UserDomain = "";

        /// <summary>
        /// Principal name found for the account, falling back to uid and then to the reformatted
        /// input.
        /// </summary>
        public string m_userPrincipalName = "";

        /// <summary>
        /// Only loads the LDAP settings; no user is looked up.
        /// </summary>
        public ldapRoles()
        {
            // The setter ignores the assigned value and reloads the settings from the database, so
            // this assignment is what triggers the query.
            this.LDAPConfiguration = this.m_LDAPConfiguration;
        }
        
        public string[] LDAPConfiguration
        {
            get { return this.m_LDAPConfiguration; }
            set { this.m_LDAPConfiguration = this.ldapConfigurations(); }
        }

        /// <summary>
        /// Returns whichever slot holds the principal-name form: the input itself when it contained
        /// '@', otherwise the value LoadGroups resolved.
        /// </summary>
        public string UserAsUPN
        {
            get
            {
                if (this.m_UserIDsArray[0].Contains("@"))
                {
                    return this.m_UserIDsArray[0];
                }
                return this.m_UserIDsArray[1];
            }
        }

        /// <summary>
        /// Returns the domain-qualified form: the input when it had no '@', otherwise the ID
        /// LoadGroups derived.
        /// </summary>
        public string UserAsUID
        {
            get
            {
                if (this.m_UserIDsArray[0].Contains("@"))
                {
                    return this.m_UserIDsArray[1];
                }
                return this.m_UserIDsArray[0];
            }
        }

        /// <summary>
        /// Case-insensitive test against Groups, which holds lower-cased names; null or empty names
        /// give false, and Groups is loaded on first use.
        /// </summary>
        public bool IsUserInGroup(string GroupName)
        {
            if ((GroupName == null) || (GroupName.Length == 0))
            {
                return false;
            }
            if (this.Groups == null)
            {
                this.LoadGroups();
            }
            return (this.Groups != null) && (this.Groups.IndexOf(GroupName.ToLower()) >= 0);
        }

        /// <summary>
        /// Loads the settings, then resolves the user at once; a null name leaves the object
        /// without a user.
        /// </summary>
        public ldapRoles(string userName, bool translateOnly)
        {
            this.LDAPConfiguration = this.m_LDAPConfiguration;
            if (userName != null)
            {
                this.m_userName = this.Reformat(userName);
                // The raw input, before upper-casing, is kept for UserAsUPN and UserAsUID.
                this.m_UserIDsArray.SetValue(userName, 0);
                // Must be set before LoadGroups, which reads it.
                this.m_translateOnly = translateOnly;
                this.LoadGroups();
            }
        }

        /// <summary>
        /// Same as the two-argument form, always with full group and role loading.
        /// </summary>
        public ldapRoles(string userName)
        {
            this.LDAPConfiguration = this.m_LDAPConfiguration;
            if (userName != null)
            {
                this.m_userName = this.Reformat(userName);
                this.m_UserIDsArray.SetValue(userName, 0);
                this.LoadGroups();
            }
        }

        /// <summary>
        /// Attributes the user search returns; LoadGroups reads only these, so any new attribute
        /// used there must be added here.
        /// </summary>
        private string[] PropertiesToLoad()
        {
            const string loadProperties = "adsPath,uid,userPrincipalName,useraccountcontrol,ntuserdomainid,memberOf,ou,lockouttime,pwdlastset,accountexpires,SAMAccountName,objectclass";
            return loadProperties.Split(new[] { ',' });
        }

        /// <summary>
        /// Reads all admin settings through usp_Dae_SearchAdminConfigs and picks each value by
        /// FieldName, using the first matching row, trimmed. Missing LDAPLevel and ReferralSearch
        /// default to '1', the others to empty text.
        /// </summary>
        private string[] ldapConfigurations()
        {
            DataSet ds;
            SqlParameter[] arParms = new SqlParameter[3];
            arParms[0] = new SqlParameter("@p_chrFieldName", SqlDbType.VarChar);
            arParms[1] = new SqlParameter("@p_chrFieldValue", SqlDbType.VarChar);
            arParms[2] = new SqlParameter("@p_intLang", SqlDbType.Int);

            arParms[0].Value = "";
            arParms[1].Value = "";
            arParms[2].Value = 1033;

            ds = dsExecuteQuery("usp_Dae_SearchAdminConfigs", arParms);

            System.Data.DataView dv = ds.Tables[0].DefaultView;
            // The same view is re-filtered for each setting.
            dv.RowFilter = "FieldName='LDAPLevel'";
            m_LDAPConfiguration[0] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "1";
            dv.RowFilter = "FieldName='ReferralSearch'";
            m_LDAPConfiguration[1] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "1";
            dv.RowFilter = "FieldName='LDAPServer'";
            m_LDAPConfiguration[2] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            dv.RowFilter = "FieldName='LDAPEntry'";
            m_LDAPConfiguration[3] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            dv.RowFilter = "FieldName='LDAPPageSize'";
            m_LDAPConfiguration[4] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            dv.RowFilter = "FieldName='LDAPTimeLimit'";
            m_LDAPConfiguration[5] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            dv.RowFilter = "FieldName='Organization'";
            m_LDAPConfiguration[6] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            dv.RowFilter = "FieldName='Group'";
            m_LDAPConfiguration[7] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            dv.RowFilter = "FieldName='User'";
            m_LDAPConfiguration[8] = (dv.Count > 0) ? dv[0]["FieldValue"].ToString().Trim() : "";
            if (m_LDAPConfiguration[0] == "0")
            {
                m_LDAPConfiguration[9] = "LDAP://" + m_LDAPConfiguration[2] + "/" + m_LDAPConfiguration[8] + "," + m_LDAPConfiguration[3];
            }
            ds.Dispose();
            return m_LDAPConfiguration;
        }

        private string Reformat(string unformattedName)
        {
            string strFormattedName;

            //The name is Domain\UserName
            if (unformattedName.IndexOf('\\') > 0)
            {
                strFormattedName = unformattedName.Substring(unformattedName.IndexOf('\\') + 1).Trim().ToUpper();
                m_domain = unformattedName.Substring(0, unformattedName.IndexOf('\\')).Trim().ToUpper();
            }
            else
            {
                strFormattedName = unformattedName.ToUpper().Trim();
            }
            return strFormattedName;
        }

        /// <summary>
        /// Replaces the characters that carry meaning in an LDAP search filter with a backslash and
        /// two hex digits, so names are matched literally. Example: 'a*(b)' becomes 'a\2a\28b\29'.
        /// Null is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(ch);
                        break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Appends '|' after every name: ['x','y'] gives 'x|y|', and an empty list gives ''. This
        /// is the membership text sent to usp_dae_listuserroles.
        /// </summary>
        private StringBuilder groupList(ArrayList Groups)
        {
            StringBuilder GroupListFormatted = new StringBuilder("");

            for (int i = 0; i < Groups.Count; i++)
            {
                GroupListFormatted.Append(Groups[i]);
                GroupListFormatted.Append("|");
            }
            return GroupListFormatted;
        }

        /// <summary>
        /// Runs a stored procedure through a short-lived database object that is disposed right
        /// after the call; the caller owns and must dispose the returned DataSet.
        /// </summary>
        private DataSet dsExecuteQuery(string storeProcedure, SqlParameter[] arParms)
        {
            DataSet ds = new DataSet();

            using (database o = new database())
            {
                ds = o.ExecuteQuery(storeProcedure, arParms);
            }
            return ds;
        }

        /// <summary>
        /// Fills DASOUsGroups with the lower-cased UserID column of usp_Dae_GroupAndOU;
        /// DASOUsGroups must already exist.
        /// </summary>
        private void DASGroups()
        {
            DataSet ds;
            string group;

            SqlParameter[] arParms = new SqlParameter[0];

            ds = dsExecuteQuery("usp_Dae_GroupAndOU", arParms);

            try
            {
                for (int i = 0; i < ds.Tables[0].DefaultView.Count; i++)
                {
                    group = ds.Tables[0].DefaultView[i]["UserID"].ToString();
                    DASOUsGroups.Add(group.ToLower());
                }
            }
            finally
            {
                ds.Dispose();
            }
        }

        /// <summary>
        /// Adds the names found in each memberOf DN to Groups, then reports whether any application
        /// group from DASOUsGroups is among them. Example: 'CN=Sales,OU=Staff,DC=x,DC=y' adds
        /// 'sales' and 'staff', and DC parts are ignored. A true result lets LoadGroups skip the
        /// nested-group walk.
        /// </summary>
        private bool ADGroups(SearchResult result)
        {
            int propertyCount;
            string dn;
            string[] OUs;

            propertyCount = result.Properties["memberOf"].Count;

            for (int propertyCounter = 0;  propertyCounter < propertyCount;  propertyCounter++)
            {
                dn = (string)result.Properties["memberOf"][propertyCounter];

                OUs = null;
                OUs = dn.Split(new[] { ',' });

                Groups.AddRange(OU(OUs));
            }
            for (int i = 0; i < DASOUsGroups.Count; i++)
            {
                if (Groups.Contains(DASOUsGroups[i].ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks usp_dae_listuserroles for the roles of UID, given the membership list, and sets
        /// m_administrator and m_adminGroup from the returned rows.
        /// </summary>
        private void ListUserRoles(string UID, StringBuilder ldaproleList)
        {
            DataSet ds;

            SqlParameter[] arParms = new SqlParameter[3];
            arParms[0] = new SqlParameter("@Uid", SqlDbType.NChar);
            arParms[1] = new SqlParameter("@membership", SqlDbType.NVarChar);
            arParms[2] = new SqlParameter("@intAdmin_Included", SqlDbType.Int);

            // Backslashes become colons, so 'X\USER' is sent as 'X:USER'.
            arParms[0].Value = UID.Replace("\\", ":");
            arParms[1].Value = ldaproleList.ToString();
            arParms[2].Value = 1;
            ds = dsExecuteQuery("usp_dae_listuserroles", arParms);

            try
            {
                arParms[0] = null;
                arParms[1] = null;
                arParms[2] = null;
                arParms = null;

                System.Data.DataView dv = ds.Tables[0].DefaultView;
                dv.RowFilter = "RID='Administrator'";
                m_administrator = (dv.Count != 0);

                dv.RowFilter = "RoleType=1 AND RID<>'Administrator'";
                m_adminGroup = (dv.Count != 0);
            }
            finally
            {
                ds.Dispose();
            }
        }

        /// <summary>
        /// Takes the pieces of a split DN and returns the lower-cased values of those that start
        /// with 'ou=' or 'cn=' after trimming and are not yet in Groups. Example: ' OU=Staff' gives
        /// 'staff'. Groups must not be null.
        /// </summary>
        private ArrayList OU(string[] OUs)
        {
            ArrayList group = new ArrayList();
            for (int i = 0; i < OUs.Length; i++)
            {
                string tmp = OUs[i].Trim().ToLower();
                if ((tmp.IndexOf("ou=") >= 0) && (tmp.IndexOf("ou=") == 0))
                {
                    tmp = tmp.Substring(tmp.IndexOf("ou=") + 3);
                    if (!Groups.Contains(tmp))
                    {
                        group.Add(tmp);
                    }
                }
                else if ((tmp.IndexOf("cn=") >= 0) && ((tmp.IndexOf("cn=")) == 0))
                {
                    tmp = tmp.Substring(tmp.IndexOf("cn=") + 3);
                    if (!Groups.Contains(tmp))
                    {
                        group.Add(tmp);
                    }
                }
            }
            return group;
        }

        /// <summary>
        /// For each application group in DASOUsGroups, walks the groups and OUs nested under it by
        /// cn. It returns those application groups whose nested tree contains a name already in
        /// Groups. MembersGroups is the work list for one application group, and j runs over it
        /// while it grows.
        /// </summary>
        private ArrayList memberGroups()
        {
            ArrayList MembersGroups = new ArrayList();
            ArrayList PersonalGroups = new ArrayList();
            DirectoryEntry root;
            DirectoryEntry adrEntry;
            DirectoryEntry x;
            SearchResultCollection results;
            DirectorySearcher oDirSearcher;
            int i = 0;

            try
            {
                // RefreshCache binds immediately, so an unreachable path fails here as an
                // EDAE_Exception rather than during the search.
                root = new DirectoryEntry(m_strSearchPath);
                root.RefreshCache();
            }
            catch (Exception Exc)
            {
                throw new EDAE_Exception(Exc.Message);
            }

            // Seeds the work list with the first application group; with none, the loop never runs
            // and an empty list is returned.
            if (DASOUsGroups.Count > 0)
            {
                MembersGroups.Add(DASOUsGroups[i]);
            }
            
            
            for (int j = 0; j < MembersGroups.Count; j++)
			{
				SearchResult result;
				string[] ou;
				try
				{
					oDirSearcher = new DirectorySearcher(root);
					// Matches a group or OU whose cn equals the current name, escaped for the
					// filter.
					oDirSearcher.Filter = "(&(|(objectclass=group)(objectclass=organizationalUnit))(cn=" + EscapeLdapFilterValue(MembersGroups[j].ToString()) + "))";
					// ReferralSearch '0' to '3' maps to None, External, Subordinate and All; any
					// other value leaves the searcher's default.
					switch (this.m_LDAPConfiguration[1])
					{
						case "0":
							oDirSearcher.ReferralChasing = ReferralChasingOption.None;
							break;

						case "1":
							oDirSearcher.ReferralChasing = ReferralChasingOption.External;
							break;

						case "2":
							oDirSearcher.ReferralChasing = ReferralChasingOption.Subordinate;
							break;

						case "3":
							oDirSearcher.ReferralChasing = ReferralChasingOption.All;
							break;
					}
					oDirSearcher.SearchScope = SearchScope.Subtree;
					results = oDirSearcher.FindAll();
				}
				catch (Exception exc)
				{
					throw new EDAE_Exception(exc.Message);
				}

				try
				{
					if (results.Count != 0)
					{
						foreach (SearchResult result_loopVariable in results)
						{
							result = result_loopVariable;
							adrEntry = result.GetDirectoryEntry();
							// Each member DN is bound to learn its class; a non-user member not yet
							// in the list is appended by the value of its first RDN. For example, 'cn=team
							// a,ou=staff,...' adds 'team a', which extends this walk.
							foreach (string user in adrEntry.Properties["member"])
							{
								x = new DirectoryEntry("LDAP://" + user);
								x.RefreshCache();
								if (x.SchemaClassName.ToString().ToLower() != "user")
								{
									ou = user.ToString().ToLower().Split(new[] { ',' });
									string member = ou[0].Split(new[] { '=' })[1].ToString();
									if (!MembersGroups.Contains(member))
									{
										MembersGroups.Add(member);
									}
								}
								x.Dispose();
							}
							adrEntry.Dispose();
						}
					}
				}
				catch (Exception Exc)
				{
					throw new EDAE_Exception(Exc.Message);
				}
				finally
				{
					results.Dispose();
					oDirSearcher.Dispose();
				}

				// At the end of the work list, the application group counts when any collected
				// name is in Groups; for example, list ['reports','team a'] with the user in 'team
				// a' adds 'reports'. The list is then reset to the next application group, and j =
				// -1 restarts the pass at 0; after the last group the list stays empty and the
				// loop ends.
				if (j + 1 == MembersGroups.Count)
				{
					bool ret = false;
					for (int n = 0; ((n < MembersGroups.Count) && (!ret)); n++)
					{
						if (Groups.Contains(MembersGroups[n].ToString()))
						{
							ret = true;
						}
					}
					if (ret)
					{
						PersonalGroups.Add(DASOUsGroups[i].ToString());
					}
					MembersGroups.Clear();
					i++;
					j = -1;
					if (i < DASOUsGroups.Count)
					{
						MembersGroups.Add(DASOUsGroups[i]);
					}
				}
			}
            root.Dispose();
            return PersonalGroups;
        }

        /// <summary>
        /// Reads HighPart and LowPart from a COM large-integer value by late binding and joins
        /// them. The uint cast stops the low half from sign-extending: HighPart 1 and LowPart -1
        /// give 0x1FFFFFFFF, not -1.
        /// </summary>
        private long LongFromLargeInteger(object largeInteger)
        {
            Type type = largeInteger.GetType();
            int highPart = (int)type.InvokeMember("HighPart", BindingFlags.GetProperty, null, largeInteger, null);
            int lowPart = (int)type.InvokeMember("LowPart", BindingFlags.GetProperty, null, largeInteger, null);
            return ((long)highPart << 32) | ((uint)lowPart);
        }
        
        /// <summary>
        /// Finds the user's entry and returns the first match, or null when there is none. It also
        /// sets m_domain, m_strSearchPath, m_UserDomain, oDirEntry and m_lockoutDuration, which
        /// LoadGroups relies on.
        /// </summary>
        private SearchResult ADFirstLevelSearch()
        {
            m_strSearchPath = this.m_LDAPConfiguration[9];

            /* The default search filter for lookup via Domain\UserName is (&(objectclass=user)(sAMAccountName=ABC123)); 
               The default search filter for lookup via UserName@Domain is (&(objectclass=user)(userPrincipalName=ABC123));
               uid is attribute for LDAP and userPrincipalName & sAMAccountName for Active Directory*/
            String cnFilter = "";
            DirectorySearcher deSearch = null;
            SearchResult searchResult = null;
            SearchResultCollection results = null;

            DOMAIN_CONTROLLER_INFO DomainInfo = GetDomainInfo(this.m_domain);
            m_domain = DomainInfo.DomainName.ToString().Substring(0, DomainInfo.DomainName.ToString().IndexOf("."));

            // The configured path is used only for principal-name input; a Domain\User lookup, or
            // one with no configured path, searches from the domain root.
            if (m_strSearchPath == null || this.m_userName.IndexOf("@") < 0)
            {
                m_strSearchPath = "LDAP://DC=" + DomainInfo.DomainName.ToString().Replace(".", ",DC=");
            }

            string escapedUserName = EscapeLdapFilterValue(this.m_userName);
            // Directory-style paths search on sAMAccountName or userPrincipalName; other paths try
            // userPrincipalName on users or uid on Person objects.
            if (m_strSearchPath.ToUpper().IndexOf("DC=") >= 0)
            {
                String SearchAttribute = "";
                SearchAttribute = this.m_userName.IndexOf("@") >= 0 ? "userPrincipalName" : "sAMAccountName";
                cnFilter = "(&(objectclass=user)(" + SearchAttribute + "=" + escapedUserName + "))";
            }
            else
            {
                cnFilter = "(|(&(objectclass=user)(userPrincipalName=" + escapedUserName +"))(&(objectclass=Person)(uid=" + escapedUserName + ")))";
            }

            if (oDirEntry != null)
            {
                oDirEntry.Dispose();
            }
            oDirEntry = new DirectoryEntry(m_strSearchPath);
            oDirEntry.AuthenticationType = AuthenticationTypes.ReadonlyServer;

            try
            {
                deSearch = new DirectorySearcher(oDirEntry);
                deSearch.PropertiesToLoad.AddRange(PropertiesToLoad());
                deSearch.Filter = cnFilter;
                deSearch.CacheResults = false;

                switch (this.m_LDAPConfiguration[1])
                {
                    case "0":
                        deSearch.ReferralChasing = ReferralChasingOption.None;
                        break;

                    case "1":
                        deSearch.ReferralChasing = ReferralChasingOption.External;
                        break;

                    case "2":
                        deSearch.ReferralChasing = ReferralChasingOption.Subordinate;
                        break;

                    case "3":
                        deSearch.ReferralChasing = ReferralChasingOption.All;
                        break;
                }
                deSearch.SearchScope = SearchScope.Subtree;

                try
                {
                    results = deSearch.FindAll();
                }
                catch (Exception Exc)
                {
                    throw new EDAE_Exception(Exc.Message);
                }

                // Takes the text after the first 'DC=' in the root's name, so 'DC=x' gives 'x'.
                this.m_UserDomain = deSearch.SearchRoot.Name.Substring(deSearch.SearchRoot.Name.ToUpper().IndexOf("DC=") + 3);
                if (results.Count > 0)
                {
                    searchResult = results[0];
                }
            }
            finally
            {
                if (deSearch != null)
                {
                    deSearch.Dispose();
                }
            }
            oDirEntry.RefreshCache(new[] { "msDS-User-Account-Control-Computed" });

            // Read from the search root; when it is absent, m_lockoutDuration keeps its previous
            // value.
            if (deSearch.SearchRoot.Properties.Contains("lockoutDuration"))
            {
                m_lockoutDuration = LongFromLargeInteger(deSearch.SearchRoot.Properties["lockoutDuration"][0]);
            }

            results.Dispose();
            results = null;
            deSearch = null;

            return searchResult;
        }

        /// <summary>
        /// Runs the search, flags account problems, fills the identifier slots and, unless
        /// m_translateOnly is set, builds Groups and loads roles. It returns m_administrator after
        /// a full run, true after translation only, and false when any account flag is set.
        /// </summary>
        private bool LoadGroups()
        {
            SearchResult result = null;
            result = ADFirstLevelSearch();

            if (result == null)
            {
                // Not found: the flags stay at 0x1 and no further checks run.
                m_UserExists = (int)LDAPStatusFlag.NOT_FOUND;
            }
            else
            {
                if (result.Properties.Contains("useraccountcontrol"))
                {
                    // Account-disabled bit of userAccountControl; for example 514 (0x202) has it
                    // set and 512 does not.
                    int AccountDisabledBitmask = 0x00000002;
                    int UserAccountControlAttributeValue = Convert.ToInt32(result.Properties["userAccountControl"][0]);

                    if (Convert.ToBoolean(UserAccountControlAttributeValue & AccountDisabledBitmask))
                    {
                        m_UserExists += (int)LDAPStatusFlag.DISABLED;
                    }
                }

                // A zero lockoutTime means no lockout, so only non-zero values are checked.
                if (result.Properties.Contains("lockoutTime") && (Convert.ToInt64(result.Properties["lockoutTime"][0]) != 0))
                {
                    long fDate = Convert.ToInt64(result.Properties["lockoutTime"][0]);
                    // The directory stores lockoutDuration as a negative interval, so subtracting
                    // it gives the end of the lockout; the account counts as locked while now is
                    // not later than that.
                    fDate = fDate - m_lockoutDuration;
                    DateTime dtNow = DateTime.Now;
                    int lockCompare = dtNow.CompareTo(DateTime.FromFileTime(fDate));
                    
                    if (lockCompare != 1)
                    {
                        m_UserExists += (int)LDAPStatusFlag.LOCKED_OUT;
                    }
                }

                if (result.Properties.Contains("accountexpires"))
                {
                    long expDate = Convert.ToInt64(result.Properties["accountExpires"][0]);

                    //To avoid overflow issue for Ticks property of DateTime 
                    if (expDate >= DateTime.MinValue.Ticks && expDate <= DateTime.MaxValue.Ticks)
                    {

                        // Negative values and Int64.MaxValue fall outside the bounds above and are
                        // never counted as expired.
                        DateTime fdt = DateTime.FromFileTime(expDate);
                        string ft = fdt.ToShortDateString();
                        int compareValue = DateTime.Now.CompareTo(DateTime.FromFileTime(expDate));

                        // A value of 0 converts to the start of 1601 and fails the first test, so
                        // it is never treated as expired; otherwise the flag is set once now is
                        // later than the expiry time.
                        if (Convert.ToDateTime(ft) > Convert.ToDateTime("1/1/1601") && compareValue == 1)
                        {
                            m_UserExists += (int)LDAPStatusFlag.EXPIRED;
                        }
                    }
                }
            }
            // Any flag ends the run here with false; callers read m_UserExists for the reason.
            if (m_UserExists != (int)LDAPStatusFlag.SUCCESS)
            {
                return false;
            }
            
            if (result.Properties.Contains("userPrincipalName"))
            {
                m_userPrincipalName = result.Properties["userPrincipalName"][0].ToString();
            }
            else if (result.Properties.Contains("uid"))
            {
                m_userPrincipalName = result.Properties["uid"][0].ToString();
            }
            else
            {
                m_userPrincipalName = this.m_userName;
            }

            // Slot 1 gets the form the caller did not supply.
            string Uid = "";
            if (m_UserIDsArray.GetValue(0).ToString().IndexOf("@") < 0)
            {
                m_UserIDsArray.SetValue(m_userPrincipalName, 1);
            }
            else
            {
                if (result.Properties.Contains("ntuserdomainid"))
                {
                    Uid = result.Properties["ntuserdomainid"][0].ToString();
                }
                else if (result.Properties.Contains("SAMAccountName"))
                {
                    if (result.Properties.Contains("adsPath"))
                    {
                        Uid = result.Properties["adsPath"][0].ToString().ToUpper();
                        
                        if (result.Properties["adsPath"][0].ToString().ToUpper().IndexOf("DC=") >= 0)
                        {
                            Uid = Uid.Substring(Uid.IndexOf("DC="));
                            if (Uid.IndexOf(",") >= 0)
                                Uid = Uid.Substring(0, Uid.IndexOf(","));
                            Uid = Uid.Substring(Uid.IndexOf("=") + 1);
                        }
                    }
                    if (Uid.Length > 0)
                    {
                        Uid = Uid + @"\" + result.Properties["SAMAccountName"][0];
                    }
                }                
                m_UserIDsArray.SetValue(Uid, 1);              
            }
            
            // Translation only: the group collection and role lookup are skipped, and Groups stays
            // null.
            if (m_translateOnly)
            {
                return true;
            }


            string[] OUs = null;

            Groups = new ArrayList();
            StringBuilder ldaproleList = new StringBuilder("");
            if (result.Properties.Contains("adsPath"))
            {
                OUs = result.Properties["adsPath"][0].ToString().Split(new[] { ',' });
            }
            Groups.AddRange(OU(OUs));

            // When 'ou' is absent, OUs still holds the adsPath pieces, and OU adds nothing new
            // because those names are already in Groups.
            if (result.Properties.Contains("ou"))
            {
                OUs = ("ou=" + result.Properties["ou"][0]).Split(new[] { ',' });
            }
            Groups.AddRange(OU(OUs));
            DASOUsGroups = new ArrayList();
            DASGroups();

            // If the principal-name entry has no memberOf, the search is repeated as Domain\User
            // from ntuserdomainid (':' turned into '\'), and that result is used from here on.
            if (!result.Properties.Contains("memberOf"))
            {
                ldaproleList = groupList(Groups);
                if (result.Properties.Contains("ntuserdomainid") && this.m_userName.IndexOf("@") >= 0)
                {
                    m_userName = Reformat(result.Properties["ntuserdomainid"][0].ToString().Replace(":", @"\"));
                    result = ADFirstLevelSearch();
                }
            }
            
            if (result != null && result.Properties.Contains("memberOf"))
            {
                // The nested lookup runs only when no application group matched directly.
                if (!ADGroups(result))
                {
                    Groups.AddRange(memberGroups());
                }
            }

            ldaproleList = groupList(Groups);
            
            // Role IDs are the principal name, or 'DOMAIN:USER', where m_domain is the DNS label
            // set by the search.
            if (m_administrator == false)
            {
                if (this.m_userName.IndexOf("@") >= 0)
                {
                    ListUserRoles(this.m_userName, ldaproleList);
                }
                else
                {
                    ListUserRoles(this.m_domain + ":" + this.m_userName, ldaproleList);
                }
            }

            // oDirEntry is released here; Dispose covers runs that returned early.
            oDirEntry.Dispose();
            oDirEntry = null;
            return m_administrator;

        }

        /// <summary>
        /// Releases the search root if LoadGroups did not already do so.
        /// </summary>
        public void Dispose()
        {
            if (oDirEntry != null)
            {
                oDirEntry.Dispose();
                oDirEntry = null;
            }
        }
    }
}
