/*
 * Looks up a user in Active Directory or a configured LDAP directory and works out the account's
 * status, its OU and group names, and whether it holds an administrator role. Each constructor
 * first reads LDAP settings from a database procedure, normalises the name, then calls LoadGroups.
 * LoadGroups runs ADFirstLevelSearch and records disabled, locked-out and expired flags in
 * m_UserExists. Unless only the UPN is wanted, it then collects lowercase OU and memberOf names
 * into Groups and compares them with database groups in DASOUsGroups, expanding nested membership
 * if needed. The pipe-joined list goes to a role procedure that sets m_administrator. oDirEntry is
 * created by the search and released at the end of LoadGroups or in Dispose.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Reflection;
using ixvevo.dae.datatypes;

namespace ixvevo.dae
{
	public sealed class ldapRoles: IDisposable
	{
		private string m_userName = null;
		private string m_domain = null;
		/// <summary>
		/// Defaults to "1" when the setting is absent; only the value "0" makes ldapConfigurations
		/// build m_ldapPath.
		/// </summary>
		private string m_LDAPLevel = null;
		private string m_LDAPServer = null;
		private string m_LDAPEntry = null;
		private string m_LDAPUser = null;
		/// <summary>
		/// Stays null unless LDAPLevel is "0"; ADFirstLevelSearch uses it as the search root only
		/// for names containing '@'.
		/// </summary>
		private string m_ldapPath = null;
		private bool m_ToUPNOnly = false;
		/// <summary>
		/// Search root bound by ADFirstLevelSearch and also used by upperGroup, so those lookups
		/// need a completed first-level search.
		/// </summary>
		private System.DirectoryServices.DirectoryEntry oDirEntry = null;

		public string m_UserDomain = "";
		public string m_userPrincipalName="";
		public bool m_administrator = false;
		/// <summary>
		/// Sum of status flags set in LoadGroups: 1 not found, 2 disabled, 4 locked out, 16
		/// expired; 0 means usable, and a disabled, locked account gives 6.
		/// </summary>
		public int m_UserExists = 0;
		/// <summary>
		/// Lowercase OU and group names; remains null when lookup is skipped or stops early, and
		/// IsUserInGroup then reloads it.
		/// </summary>
		public ArrayList Groups = null;
		public ArrayList DASOUsGroups = null;
		/// <summary>
		/// Read from the domain root in 100-nanosecond units; AD stores lockoutDuration as a
		/// negative interval, which is why LoadGroups subtracts it to reach the unlock time.
		/// </summary>
		private Int64 m_lockoutDuration = 0;

		/// <summary>
		/// A null userName still loads configuration but skips the directory lookup, leaving Groups
		/// null.
		/// </summary>
		public ldapRoles(string userName, bool ToUPNOnly)
		{
			try
			{
				ldapConfigurations();
			}
			catch (EDAE_Exception e)
			{
				throw e;
			}

			if (userName == null)
				return;

			m_userName = Reformat(userName);
			m_ToUPNOnly = ToUPNOnly;

			// Directory and DC-locator failures arrive here as EDAE_Exception and abort
			// construction.
			LoadGroups();
		}

		/// <summary>
		/// Same as the other constructor with m_ToUPNOnly left false, so groups and roles are
		/// always resolved for a found, usable account.
		/// </summary>
		public ldapRoles(string userName)
		{
			try
			{
				ldapConfigurations();
			}
			catch (EDAE_Exception e)
			{
				throw e;
			}

			if (userName == null)
				return;

			m_userName = Reformat(userName);

			LoadGroups();
		}

		private string[] PropertiesToLoad()
		{
			// Attribute names the directory searches must return; LoadGroups and upperGroup read
			// only these.
			string properties = "adsPath,uid,userPrincipalName,useraccountcontrol,ntuserdomainid,memberOf,ou,lockouttime,pwdlastset,accountexpires";
				
			string[] names = properties.Split(new Char[] {','});

			return names;
		}
		
		private void ldapConfigurations()
		{
			DataSet dsExecuted;
			SqlParameter[] arParms = { 
										 new SqlParameter("@p_chrFieldName", SqlDbType.NVarChar), 
										 new SqlParameter("@p_chrFieldValue", SqlDbType.NVarChar) };
			try
			{
				// Empty filter values are passed to the procedure; the needed settings are then
				// picked out of the returned rows by FieldName.
				arParms[0].Value = "";
				arParms[1].Value = "";

				dsExecuted = dsExecuteQuery("usp_Dae_SearchAdminConfigs", arParms);
			}
			catch(EDAE_Exception e)
			{
				throw e;
			}

			//ldap configurations
			DataView dvData = dsExecuted.Tables[0].DefaultView;

			dvData.RowFilter = "FieldName='LDAPLevel'";
			// When several rows match, the first in view order wins; absent keys fall back to the
			// defaults shown.
			m_LDAPLevel = (dvData.Count > 0) ? dvData[0]["FieldValue"].ToString().Trim() : "1";

			dvData.RowFilter = "FieldName='LDAPServer'";
			m_LDAPServer = (dvData.Count > 0) ? dvData[0]["FieldValue"].ToString().Trim() : "";

			dvData.RowFilter = "FieldName='LDAPEntry'";
			m_LDAPEntry = (dvData.Count > 0) ? dvData[0]["FieldValue"].ToString().Trim() : "";

			dvData.RowFilter = "FieldName='User'";
			m_LDAPUser = (dvData.Count > 0) ? dvData[0]["FieldValue"].ToString().Trim() : "";

			//if ldaplevel = 0, then prepair m_ldapPath for authentication
			if (m_LDAPLevel == "0")
				m_ldapPath = "LDAP://" + m_LDAPServer + "/" + m_LDAPUser + "," + m_LDAPEntry;

			// Settings have been copied into fields, so the DataSet is no longer needed.
			dsExecuted.Dispose();
		}

		public string ActiveLdapPath
		{
			get
			{
				return m_ldapPath;
			}
		}

		private string Reformat(string unformattedName)
		{
			string user;

			if (unformattedName.IndexOf('\\') > 0)
			{
				user = unformattedName.Substring(unformattedName.IndexOf('\\')+1).Trim().ToUpper();
				m_domain = unformattedName.Substring(0, unformattedName.IndexOf('\\')).Trim().ToUpper();
			}
			else
			{
				user = unformattedName.ToUpper().Trim();
			}

			return user;
		}

		/// <summary>
		/// Escapes the LDAP filter metacharacters as hex pairs, e.g. "a*b(" becomes "a\2ab\28", so
		/// a name cannot change the filter's structure; null is returned unchanged.
		/// </summary>
		private static string EscapeLdapFilter(string value)
		{
			if (value == null)
				return value;

			StringBuilder escaped = new StringBuilder();
			foreach (char ch in value)
			{
				switch (ch)
				{
					case '\\': escaped.Append("\\5c"); break;
					case '*': escaped.Append("\\2a"); break;
					case '(': escaped.Append("\\28"); break;
					case ')': escaped.Append("\\29"); break;
					case '\0': escaped.Append("\\00"); break;
					default: escaped.Append(ch); break;
				}
			}

			return escaped.ToString();
		}

		public bool IsUserInGroup(string GroupName)
		{
			// Lookups are lowercase because every entry added to Groups is lowercased.
			if (GroupName == null || GroupName.Length == 0)
				return false;

			if (Groups == null)
				LoadGroups();

			return (Groups.IndexOf(GroupName.ToLower()) >=0);
		}

		/// <summary>
		/// Field order and string marshalling must match the native DOMAIN_CONTROLLER_INFO layout
		/// that PtrToStructure reads.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode )]
		private struct DOMAIN_CONTROLLER_INFO
		{
			[MarshalAs(UnmanagedType.LPTStr)] public string DomainControllerName;
			[MarshalAs(UnmanagedType.LPTStr)] public string DomainControllerAddress;
			public uint DomainControllerAddressType;
			public System.Guid DomainGuid;
			[MarshalAs(UnmanagedType.LPTStr)] public string DomainName;
			[MarshalAs(UnmanagedType.LPTStr)] public string DnsForestName;
			public uint Flags;
			[MarshalAs(UnmanagedType.LPTStr)] public string DcSiteName;
			[MarshalAs(UnmanagedType.LPTStr)] public string ClientSiteName;
		}

		/// <summary>
		/// Class wrapper so an optional GUID can be passed by reference or as null, as
		/// GetDomainInfo does.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class GuidClass 
		{
			public Guid TheGuid;
		}

		[DllImport("Netapi32.dll", CharSet=CharSet.Auto, SetLastError=true) ]
		private static extern int DsGetDcName(
			[MarshalAs(UnmanagedType.LPTStr)] String ComputerName, 
			[MarshalAs(UnmanagedType.LPTStr)] String DomainName, 
			[In] GuidClass DomainGuid, 
			[MarshalAs(UnmanagedType.LPTStr)] String SiteName, 
			int Flags, 
			out IntPtr pDOMAIN_CONTROLLER_INFO);

		[DllImport("Netapi32.dll", SetLastError=true) ]
		static extern int NetApiBufferFree(IntPtr Buffer);

		/// <summary>
		/// Bit values for the DsGetDcName Flags argument; they are combined with bitwise OR.
		/// </summary>
		public enum DSGETDCNAME_FLAGS: uint
		{
			DS_FORCE_REDISCOVERY            = 0x00000001,
			DS_DIRECTORY_SERVICE_REQUIRED   = 0x00000010,
			DS_DIRECTORY_SERVICE_PREFERRED  = 0x00000020,
			DS_GC_SERVER_REQUIRED           = 0x00000040,
			DS_PDC_REQUIRED                 = 0x00000080,
			DS_BACKGROUND_ONLY              = 0x00000100,
			DS_IP_REQUIRED                  = 0x00000200,
			DS_KDC_REQUIRED                 = 0x00000400,
			DS_TIMESERV_REQUIRED            = 0x00000800,
			DS_WRITABLE_REQUIRED            = 0x00001000,
			DS_GOOD_TIMESERV_PREFERRED      = 0x00002000,
			DS_AVOID_SELF                   = 0x00004000,
            DS_ONLY_LDAP_NEEDED             = 0X00008000,
			DS_IS_FLAT_NAME                 = 0x00010000,
			DS_IS_DNS_NAME                  = 0x00020000,
			DS_RETURN_DNS_NAME              = 0x40000000, 
			DS_RETURN_FLAT_NAME             = 0x80000000
		}

		/// <summary>
		/// Asks the DC locator for a directory-service DC and the DNS form of the domain, e.g.
		/// "corp.example.com"; a null DomainName means the computer's own domain. A nonzero status
		/// becomes an EDAE_Exception carrying the Win32 message.
		/// </summary>
		private DOMAIN_CONTROLLER_INFO GetDomainInfo(string DomainName)
		{
			DOMAIN_CONTROLLER_INFO ci;
			IntPtr bufptr = IntPtr.Zero;

			int dsgdcRetVal = DsGetDcName("", DomainName, null, "",
				Convert.ToInt32(DSGETDCNAME_FLAGS.DS_DIRECTORY_SERVICE_REQUIRED | DSGETDCNAME_FLAGS.DS_RETURN_DNS_NAME),
				out bufptr);

			if (dsgdcRetVal == 0)
				ci = (DOMAIN_CONTROLLER_INFO)Marshal.PtrToStructure(bufptr,
					typeof(DOMAIN_CONTROLLER_INFO));
			else
				throw new EDAE_Exception(new System.ComponentModel.Win32Exception(dsgdcRetVal).Message);

			return ci;
		}

		/// <summary>
		/// Opens a database object for one call and disposes it right after, so each query uses its
		/// own connection object.
		/// </summary>
		private DataSet dsExecuteQuery(string storeProcedure, SqlParameter[] arParms)
		{
			DataSet dsExecuted = new DataSet();
			using (database db = new database())
			{
				dsExecuted = db.ExecuteQuery(storeProcedure, arParms);
			}
			return dsExecuted;
		}

		/// <summary>
		/// Appends the lowercase UserID column of every row to DASOUsGroups, which LoadGroups must
		/// create first.
		/// </summary>
		private void DASGroups()
		{
            DataSet dsExecuted;
			SqlParameter[] arParms = {};
			string user;

			dsExecuted = dsExecuteQuery("usp_Dae_GroupAndOU", arParms);

			try
			{
				//groups
				for (int i=0; i<dsExecuted.Tables[0].DefaultView.Count; i++)
				{
					user = dsExecuted.Tables[0].DefaultView[i]["UserID"].ToString();
					DASOUsGroups.Add(user.ToLower());
				}
			}
				
			finally
			{
				dsExecuted.Dispose();
			}
		}

		/// <summary>
		/// Takes the first RDN value of each memberOf DN, e.g. "CN=Sales Team,OU=Groups,DC=corp"
		/// gives "sales team", and adds it to Groups. Returns true as soon as a database group is
		/// already among Groups, which lets LoadGroups skip the nested expansion.
		/// </summary>
		private bool ADGroups(SearchResult result)
		{
			string grp;
			int grppos;
			int ociutpos;
			string ocuit;

			for (int x =0; x<result.Properties["memberOf"].Count; x++)
			{
				grp = (string) result.Properties["memberOf"][x];
				// Searching from index 1 finds the '=' of the first RDN, and the first ',' marks
				// where its value ends.
				grppos = grp.IndexOf("=",1);
				ociutpos = grp.IndexOf(",", 1);

				if (grppos >= 0)
				{
					ocuit = grp.Substring(grppos+1, ociutpos-grppos-1).Trim().ToLower();
					Groups.Add(ocuit.ToLower());
				}
			}

			for (int i=0; i<DASOUsGroups.Count; i++)
			{
				if(Groups.Contains(DASOUsGroups[i].ToString()))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Sends the account key with backslashes turned into colons, e.g. "CORP\JSMITH" becomes
		/// "CORP:JSMITH", plus the pipe-joined group list. It sets m_administrator if any returned
		/// RID equals "administrator" ignoring case, and stops scanning once set.
		/// </summary>
		private void ListUserRoles(string UID, StringBuilder ldaproleList)
		{
			DataSet dsExecuted;
			SqlParameter[] arParms = { 
										 new SqlParameter("@Uid", SqlDbType.NVarChar), 
										 new SqlParameter("@membership", SqlDbType.NVarChar), 
										 new SqlParameter("@intAdmin_Included", SqlDbType.Int)};
			arParms[0].Value = UID.Replace("\\", ":");
			arParms[1].Value = ldaproleList.ToString();
			arParms[2].Value = 1;

			dsExecuted = dsExecuteQuery("usp_dae_listuserroles", arParms);

			try
			{
				arParms[0]=null;
				arParms[1]=null;
				arParms[2]=null;
				arParms=null;

				DataView dvData = dsExecuted.Tables[0].DefaultView;

				for (int i=0; i< dvData.Count && !m_administrator; i++)
				{
					if(dvData[i]["RID"].ToString().Trim().ToUpper() == "ADMINISTRATOR" || dvData[i]["RID"].ToString().Trim() == "Administrator")
						m_administrator=true;
				}
			}
			finally
			{
				dsExecuted.Dispose();
			}
		}
		
		/// <summary>
		/// For each DN component containing "ou=", keeps the lowercase text after it, e.g.
		/// "OU=Sales" gives "sales". Names already in Groups are skipped, but repeats within the
		/// same input are not.
		/// </summary>
		private ArrayList OU(string[] OUs)
		{
			ArrayList list = new ArrayList();
			string str;

			for (int i=0; i < OUs.Length; i++)
			{
				str = OUs[i].Trim().ToLower();
				if (str.IndexOf("ou=") >= 0)
				{
					str = str.Substring(str.IndexOf("ou=")+3);
					if (!Groups.Contains(str))
						list.Add(str);
				}
			}

			return list;
		}

		/// <summary>
		/// Finds a group by sAMAccountName under oDirEntry and returns the OU names from its path
		/// plus its memberOf group names, leaving out names already in Groups. It returns an empty
		/// list when nothing matches, and stops early at a memberOf value with no '='.
		/// </summary>
		private ArrayList upperGroup(string sGroup)
		{
			ArrayList list = new ArrayList();

			DirectorySearcher q = null;
			SearchResult result = null;
			SearchResultCollection rescoll = null;

			using( q = new DirectorySearcher(oDirEntry))
			{
				q.Filter = "(sAMAccountName=" + EscapeLdapFilter(sGroup) + ")";
				q.PropertiesToLoad.AddRange(PropertiesToLoad());
				q.ReferralChasing = ReferralChasingOption.All; 
				q.SearchScope = SearchScope.Subtree;

				rescoll = q.FindAll();
				if(rescoll.Count > 0)
					result = rescoll[0];
			}
			// The first result's properties were loaded during FindAll, so the collection can be
			// released before they are read.
			rescoll.Dispose();
			rescoll = null;

			if(result == null)
				return  list ;

			string adsPath = result.Properties["adsPath"][0].ToString();
			string [] OUs = adsPath.Split(new Char[]{','});
			list.AddRange(OU(OUs));

			if (!result.Properties.Contains("memberOf"))
				return list;

			int l = result.Properties["memberOf"].Count;
			string ochuit;
			int grpos;
			int ociutpos;
			string groupName;

			for (int x =0; x<l; x++)
			{
				ochuit = (string) result.Properties["memberOf"][x];
				grpos = ochuit.IndexOf("=",1);
				ociutpos = ochuit.IndexOf(",", 1);

				if (-1 == grpos)
					return  list;

				groupName = ochuit.Substring(grpos+1, ociutpos-grpos-1).Trim().ToLower();
				if (!Groups.Contains(groupName.ToLower()))
					list.Add(groupName.ToLower());
			}

			return list;
		}

		/// <summary>
		/// Starts from the database groups and, for each group or OU with that cn, appends the
		/// names of members that are not users. Because the list grows while it is walked, nested
		/// groups are expanded level by level. If any name reached is in Groups, the whole
		/// DASOUsGroups list is returned for the caller to add; otherwise an empty list is
		/// returned.
		/// </summary>
		private ArrayList memberGroups()
		{
			ArrayList list = new ArrayList();
			list.AddRange(DASOUsGroups);
			
			DirectoryEntry entRootEntry;
			DirectoryEntry entLookupEntry;
			SearchResultCollection entSearchResults;
			DirectorySearcher s = new DirectorySearcher();
			// A default DirectorySearcher roots at the current domain, so the expansion searches
			// the domain the process runs in.
			string rootPath = s.SearchRoot.Path;

			try
			{
				entRootEntry = new DirectoryEntry(rootPath);
				entRootEntry.RefreshCache();
			}
			catch (Exception f)
			{
				throw new EDAE_Exception(f.Message);
			}

			for (int i = 0; i < list.Count; i++)
			{
				try
				{
					s = new DirectorySearcher(entRootEntry);
					s.Filter = "(&(|(objectclass=group)(objectclass=organizationalUnit))(cn=" + list[i].ToString() + "))";
					s.SearchScope = SearchScope.Subtree;
					entSearchResults = s.FindAll();
				}
				catch (Exception m){
					throw new EDAE_Exception(m.Message);
				}
				
				try
				{
					if (entSearchResults.Count != 0)
					{
						foreach (SearchResult cnresult in entSearchResults)
						{
							entLookupEntry = cnresult.GetDirectoryEntry();

							foreach (string _sValue in entLookupEntry.Properties["member"])
							{
								// Each member DN is bound and refreshed only to read its schema
								// class.
								DirectoryEntry entTemp = new DirectoryEntry("LDAP://" + _sValue);
								entTemp.RefreshCache();

								if (entTemp.SchemaClassName.ToString().ToLower() != "user")
								{

									string searchResults = _sValue.ToString().ToLower();
									string[] s1 = searchResults.Split(new Char[] {','});

									// Keeps the first RDN value, e.g.
									// "cn=helpdesk,ou=groups,dc=corp" gives "helpdesk".
									list.Add(s1[0].ToString().Split(new Char[] {'='})[1].ToString());
								}
							}
						}
					}
				}
				catch(Exception radone)
				{
					throw new EDAE_Exception(radone.Message);
				}
			}

			for (int i=0; i<list.Count; i++)
			{
				if(Groups.Contains(list[i].ToString()))
					return DASOUsGroups;
			}

			return new ArrayList();
		}

		/// <summary>
		/// Reads the HighPart and LowPart of an ADSI large-integer COM object by late binding.
		/// Casting the low half to UInt32 prevents sign extension, e.g. high 1 and low -1 give
		/// 0x1FFFFFFFF.
		/// </summary>
		private Int64 LongFromLargeInteger(object largeInteger)
		{
			System.Type type = largeInteger.GetType();
			int highPart = (int) type.InvokeMember("HighPart", BindingFlags.GetProperty, null, largeInteger, null);
			int lowPart  = (int) type.InvokeMember("LowPart",  BindingFlags.GetProperty, null, largeInteger, null);

			return (Int64)highPart << 32 | (UInt32)lowPart;
		}

		/// <summary>
		/// Returns the configuration naming context from RootDSE, a DN such as
		/// "CN=Configuration,DC=corp,DC=example,DC=com".
		/// </summary>
		public static string GetDnsHostFromRootDSE() 
		{
			System.DirectoryServices.DirectoryEntry init = new System.DirectoryServices.DirectoryEntry(); 

			init.Path = "LDAP://RootDSE"; 

			try 
			{ 
				return (string)init.Properties["ConfigurationNamingContext"].Value;
			} 
			catch( Exception g) 
			{ 
				throw g; 
			} 
			finally 
			{ 
				init.Close(); 
				init.Dispose();
			} 
		} 

		/// <summary>
		/// Searches the Partitions container for the crossRef whose dnsRoot is the current domain
		/// and returns its netbiosname, or an empty string when no match carries one.
		/// </summary>
		public static string GetNetbiosNameFromAD()
		{

			DirectorySearcher s = null;
			SearchResult result = null;
			SearchResultCollection rescoll = null;

				DirectorySearcher trial = new DirectorySearcher();
				string dnsName = trial.SearchRoot.Path.Substring(trial.SearchRoot.Path.IndexOf("DC=")+3);
				dnsName = dnsName.Replace(",DC=", ".");

				string root = "LDAP://" + dnsName + "/cn=" + "partitions," + 
					GetDnsHostFromRootDSE();

				DirectoryEntry configEntry = new DirectoryEntry(root);

				using (s = new DirectorySearcher(configEntry))
				{

					s.Filter = "(&(objectcategory=Crossref)(dnsRoot=" + dnsName + ")(netBIOSName=*))";
					s.CacheResults = false;
					s.SearchScope = System.DirectoryServices.SearchScope.OneLevel;
					s.PropertiesToLoad.Add("netbiosname");
					try 
					{
						rescoll = s.FindAll();
					}
					catch (Exception i)
					{
						throw new EDAE_Exception(i.Message);
					}
				}

				string res = "";
				if(rescoll.Count > 0)
				{
					result = rescoll[0];
					if (result.Properties.Contains("netbiosname"))
						res = result.Properties["netbiosname"][0].ToString();
				}

				return res;
		}

		//AD search to get the user's UPN
		private SearchResult ADFirstLevelSearch()
		{
			// Resolves the domain through the DC locator, then searches for the user by an
			// attribute chosen from the name's form. It also fills m_UserDomain and
			// m_lockoutDuration, and returns the first hit or null.
			string ldapPath;
			string properName = "";

			DirectorySearcher s = null;
			SearchResult result = null;
			SearchResultCollection rescoll = null;

			DOMAIN_CONTROLLER_INFO di = GetDomainInfo(m_domain);
			// Keeps only the first DNS label, e.g. "corp.example.com" becomes "corp", matching the
			// short form used in role keys.
			m_domain = di.DomainName.ToString().Substring(0, di.DomainName.ToString().IndexOf("."));

			ldapPath = m_ldapPath;
			if (m_ldapPath == null || m_userName.IndexOf("@") < 0)
			{
				ldapPath = "LDAP://DC=" + di.DomainName.ToString().Replace(".", ",DC=");
				properName = (m_userName.IndexOf("@") < 0) ? "sAMAccountName" : "userPrincipalName";
			}
			else
				properName = (m_userName.IndexOf("@") < 0) ? "ntuserdomainid" : "uid";

			oDirEntry = new DirectoryEntry(ldapPath);

			using (s = new DirectorySearcher(oDirEntry))
			{
				s.PropertiesToLoad.AddRange(PropertiesToLoad());

				s.Filter = (properName == "ntuserdomainid") ? "(" + properName + "=" + EscapeLdapFilter(m_domain) + ":" + EscapeLdapFilter(m_userName) + ")" : "(" + properName + "=" + EscapeLdapFilter(m_userName) + ")";
				s.CacheResults = false;
				s.ReferralChasing = ReferralChasingOption.All; 
				s.SearchScope = SearchScope.Subtree;

				try 
				{
					rescoll = s.FindAll();
				}
				catch (Exception t)
				{
					throw new EDAE_Exception(t.Message);
				}
				// SearchRoot.Name is the root's RDN, e.g. "DC=corp", so the text after "DC=" is
				// "corp".
				m_UserDomain = s.SearchRoot.Name.Substring(s.SearchRoot.Name.IndexOf("DC=")+3);

				if(rescoll.Count > 0)
				{
					result = rescoll[0];
				}
			}
			
			// Refreshes the bound root's cache with the named attribute before lockoutDuration is
			// read from the search root.
			oDirEntry.RefreshCache(new string[] {"msDS-User-Account-Control-Computed"});
			if (s.SearchRoot.Properties.Contains("lockoutDuration"))
				m_lockoutDuration = LongFromLargeInteger(s.SearchRoot.Properties["lockoutDuration"][0]);

			rescoll.Dispose();
			rescoll = null;
			s = null;

			return result;
		}

		//AD search to load the all the user's groups
		private bool LoadGroups()
		{
			SearchResult result = null;
			try
			{ 
				result = ADFirstLevelSearch();
			}
			catch(EDAE_Exception e)
			{
				throw e;
			}

			//lockout checks
			if (result == null)
				m_UserExists = 1;
			else
			{
				//disabled
				if(result.Properties.Contains("useraccountcontrol"))
				{
					// 0x0002 is the account-disabled bit of userAccountControl.
					int ADS_UF_ACCOUNTDISABLE 					= 0x0002;
					int userAccountControl 	= Convert.ToInt32(result.Properties["userAccountControl"][0]);
					if (Convert.ToBoolean(userAccountControl & ADS_UF_ACCOUNTDISABLE))
						m_UserExists += 2;
				}

				//locked out
				if(result.Properties.Contains("lockoutTime") &&  Convert.ToInt64(result.Properties["lockoutTime"][0]) != 0)
				{
					// Subtracting the negative lockoutDuration moves lockoutTime to the unlock
					// time. If a lock at T lasts 30 minutes, the account is flagged while the
					// current time is not later than T plus 30 minutes.
					Int64 lockoutTime = Convert.ToInt64(result.Properties["lockoutTime"][0]);
                    DateTime temp = DateTime.FromFileTime(lockoutTime);
					temp.ToString();
					lockoutTime -= m_lockoutDuration;
					DateTime now = DateTime.Now;
					int comReval = now.CompareTo(DateTime.FromFileTime(lockoutTime));
					if  (comReval != 1)
						m_UserExists += 4;
				}

				//account expired
				if(result.Properties.Contains("accountexpires"))
				{
					Int64 accountExpires = Convert.ToInt64(result.Properties["accountExpires"][0]);
					// Values outside the DateTime tick range, such as the largest Int64, are
					// skipped, and the 1601 comparison excludes 0, which maps to the file-time
					// epoch.
					if (accountExpires >= DateTime.MinValue.Ticks && accountExpires <= DateTime.MaxValue.Ticks)
					{
						
						DateTime ae = DateTime.FromFileTime(accountExpires);
						string expiryDate = ae.ToShortDateString();
						DateTime now = DateTime.Now;
						int comReval = now.CompareTo(DateTime.FromFileTime(accountExpires));
						if  (Convert.ToDateTime(expiryDate) > Convert.ToDateTime("1/1/1601") && comReval == 1)
							m_UserExists += 16;
					}
				}
			}

			// Not found, disabled, locked or expired accounts stop here without group resolution.
			if (m_UserExists != 0)
				return false;

			// Prefers userPrincipalName, then uid, then the normalised name itself.
			if (result.Properties.Contains("userPrincipalName"))
				m_userPrincipalName = result.Properties["userPrincipalName"][0].ToString();
			else 
				if(result.Properties.Contains("uid"))
				m_userPrincipalName = result.Properties["uid"][0].ToString();
			else
				m_userPrincipalName = m_userName;

			// Returns before Groups is created, so UPN-only instances leave Groups null.
			if (m_ToUPNOnly)
				return true;

			string[] OUs = null;

			Groups = new ArrayList();
			StringBuilder ldaproleList = new StringBuilder("");

			//level one - OU groups
			if (result.Properties.Contains("adsPath"))
			{
				// Splits the entry path into DN components so OU() can pick out the OU names.
				string sOU = result.Properties["adsPath"][0].ToString();
				OUs = sOU.Split(new Char[]{','});
			}
			Groups.AddRange(OU(OUs));

			//if ntuserdomainid exists then adspath is 1 level below.
			if (result.Properties.Contains("ou"))
			{
				// Without an ou attribute, OUs still holds the path components, and because OU()
				// skips names already in Groups, this second AddRange adds nothing twice.
				string ou = "ou=" + result.Properties["ou"][0].ToString();
				OUs = ou.Split(new Char[]{','});
			}
			Groups.AddRange(OU(OUs));

			//level one - DAS SO groups
			DASOUsGroups = new ArrayList();

			// DASOUsGroups must be created just before, since DASGroups appends to it.
			DASGroups();

			//level two, 3, 4, ... - upper memberOf groups
			if (!result.Properties.Contains("memberOf"))
			{
				ldaproleList = groupList(Groups);

				// An entry found by UPN that carries "DOMAIN:user" in ntuserdomainid is looked up
				// again by account name, e.g. "CORP:JSMITH" becomes "CORP\JSMITH".
				if (result.Properties.Contains("ntuserdomainid") && m_userName.IndexOf("@") >= 0)
				{
					m_userName = Reformat(result.Properties["ntuserdomainid"][0].ToString().Replace(":", "\\"));
					result = ADFirstLevelSearch();
				}
			}

			if(result.Properties.Contains("memberOf"))
			{
				// When no database group matches directly, the nested expansion decides whether
				// the database groups are added.
				if(!ADGroups(result))
					Groups.AddRange(memberGroups());
			}

			// Rebuilt after all additions so the role query sees every collected name.
			ldaproleList = groupList(Groups);

			if(!m_administrator)
			{
				// Role keys are the UPN as is or "DOMAIN:USER", e.g. "CORP:JSMITH".
				if (m_userName.IndexOf("@") >= 0)
					ListUserRoles(m_userName, ldaproleList);
				else
					ListUserRoles(m_domain + ":" + m_userName, ldaproleList);
			}

			// The first-level search root is released here; Dispose then finds it null.
			oDirEntry.Dispose();
			oDirEntry = null;

			return m_administrator;
		}

		/// <summary>
		/// Joins names with a trailing separator, e.g. "sales" and "admins" give "sales|admins|".
		/// </summary>
		private StringBuilder groupList(ArrayList Groups)
		{
			StringBuilder retList = new StringBuilder("");

			for (int i=0; i<Groups.Count; i++)
			{
				retList.Append(Groups[i]);
				retList.Append("|");
			}

			return retList;
		}

		public void Dispose()
		{
			// Guarded so a second call or a call after LoadGroups has released the entry does
			// nothing.
			if (oDirEntry != null)
			{
				oDirEntry.Dispose();
				oDirEntry = null;
			}
		}
	}
}
