/*
 * Searches the directory under a path built from configuration and fills the caller's DataView,
 * raising ResultFound in batches and once at the end, all under an impersonated Windows logon.
 * StartSearch decrypts a user name and password from the registry, logs on and impersonates with
 * them, and reads a settings array from ldapRoles to choose the root path, page size, time limit
 * and referral chasing. SearchOU picks the row mapping. The impersonation is undone before the
 * final event. The caller sets dv, FilterString, SearchOU, ADDomainName and PropertiesToLoad
 * first.
 */
namespace ixvevo.dae
{
	using System;
	using System.Text;
	using System.Reflection;
	using System.DirectoryServices;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Data;
	
	using System.Security.Principal;
	using System.Security.Permissions;
	using System.Security.Cryptography;
	
	 public class BackgroundSearch
	{
			
		 private const int LOGON32_PROVIDER_DEFAULT = 0 ;
		 private const int LOGON32_PROVIDER_WINNT50 = 3 ;
		 private const int LOGON32_LOGON_INTERACTIVE = 2 ;
		 private const int LOGON32_LOGON_NETWORK = 3 ;
		 private const int LOGON32_LOGON_BATCH = 4 ;
		 private const int LOGON32_LOGON_SERVICE = 5 ;
		 private const int LOGON32_LOGON_UNLOCK = 7 ;
		 private const int LOGON32_LOGON_NETWORK_CLEARTEXT = 8 ;
		 private const int LOGON32_LOGON_NEW_CREDENTIALS = 9 ;
		
		
		[DllImport("advapi32.dll", SetLastError=true)]
		 public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out int phToken);
		
		 private string m_ADDomainName;
		
		 private bool m_finishedSearch;
		
		 private string m_FilterString;
		
		 private int m_PageSize;
		
		 private string m_RootPath;
		
		 private string m_SearchOU;
		
		 private string[] m_PropertiesToLoad;

        private string m_UserID;
        private string m_Password;
		
		 /// <summary>
		 /// Must be set before StartSearch, and its table needs the Selected, UPNName, DisplayName,
		 /// Email, Phone, Address, City, Country, LastName, FirstName and DomainUserName columns,
		 /// because every added row writes them.
		 /// </summary>
		 private DataView m_dv;
		
		 private string[] m_LDAPConfiguration = new string[10];
		
		 public string ADDomainName
		{
			get
			{
				return this.m_ADDomainName;
			}
			set
			{
				this.m_ADDomainName = value;
			}
		}
		
		 public string Username
		{
			get
			{
				return this.m_UserID;
			}
			set
			{
				this.m_UserID = value;
			}
		}
		
		 public string Password
		{
			get
			{
				return this.m_Password;
			}
			set
			{
				this.m_Password = value;
			}
		}
		
		 public string[] PropertiesToLoad
		{
			get
			{
				return this.m_PropertiesToLoad;
			}
			set
			{
				this.m_PropertiesToLoad = value;
			}
		}
		
		 public string FilterString
		{
			get
			{
				return this.m_FilterString;
			}
			set
			{
				this.m_FilterString = value;
			}
		}
		
		 public string SearchOU
		{
			get
			{
				return this.m_SearchOU;
			}
			set
			{
				this.m_SearchOU = value;
			}
		}
		
		 public bool finishedSearch
		{
			get
			{
				return this.m_finishedSearch;
			}
		}
		
		 public DataView dv
		{
			get
			{
				return this.m_dv;
			}
			set
			{
				this.m_dv = value;
			}
		}
		
		/// <summary>
		/// Synchronized makes the generated add and remove accessors take a lock, so concurrent
		/// subscriptions do not lose handlers.
		/// </summary>
		[method: MethodImpl(MethodImplOptions.Synchronized)]
		 public event ResultFoundHandler ResultFound;
		
		 protected void onResultFound(DataView dv, bool finishedSearch)
		{
			if (null != ResultFound)
				ResultFound(dv, finishedSearch);
		}
		
		 private static byte[] getRegistryCredential(string valName)
		{
			byte[] regByteArray;
			object val;
			Microsoft.Win32.RegistryKey key;
			
			key = Microsoft.Win32.Registry.LocalMachine;
			// A missing key makes OpenSubKey return null and GetValue throw; a non-binary value
			// comes back as null from the as-cast. The subkey is closed before the method returns.
			Microsoft.Win32.RegistryKey subKey = key.OpenSubKey(@"SOFTWARE\Velvito-Calmelix\SAM\identity\ASPNET_SETREG");
			val = subKey.GetValue(valName);
			subKey.Close();
			
			regByteArray = val as byte[];
			return regByteArray;
		}
		
		// Convert a Large Integer Object by reflection.
		
		 private long LongFromLargeInteger(object largeInteger)
		{
			
			Type type = largeInteger.GetType();
			int high = (int) type.InvokeMember("HighPart", BindingFlags.GetProperty, null, largeInteger, null);
			int low = (int) type.InvokeMember("LowPart", BindingFlags.GetProperty, null, largeInteger, null);
			// Casting low to uint keeps its sign bit out of the upper half: high 1 and low -1 give
			// 0x1_FFFFFFFF = 8589934591.
			long accountExpireTime = ((long) high << 32) | (uint) low;
			return accountExpireTime;
		}
		
		 private WindowsImpersonationContext ImpersonateLogin(string sUserName, string sPassword)
		{
			int token;
			char[] chr = new char[]{'@', '\\'};
			
		
			string[] sDomainUser;
			string sDomain;
			string sTargetUser;
			if ((sUserName.IndexOf(chr[1]) == -1))
			{
				sDomain = null;
				sTargetUser = sUserName;
			}
			else
			{
				sDomain = sUserName.Substring(0, sUserName.IndexOf(chr[1]));
				sTargetUser = sUserName.Substring(sUserName.IndexOf(chr[1]) + 1, (sUserName.Length - 1) - sUserName.IndexOf(chr[1]));
			}
			
			// This is an interactive logon with the default provider; if it fails, nothing is
			// impersonated and null is returned.
			bool bLogin = LogonUser(sTargetUser, sDomain, sPassword, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token);
			WindowsImpersonationContext identityBefore = null;
		
			if (bLogin) 
			{
				WindowsIdentity identity1 = WindowsIdentity.GetCurrent();
				IntPtr newUser = new IntPtr(token);
				WindowsIdentity identity = new WindowsIdentity(newUser);
				if ((identity != null))
				{
					// Impersonate switches the thread to the new identity and returns a context
					// whose Undo restores the previous one; StartSearch calls Undo after the loop.
					identityBefore = identity.Impersonate();
				}
				WindowsIdentity identityAfter = WindowsIdentity.GetCurrent(); 
				if ((identityAfter != null))
				{
					identityAfter.Name.ToString();
				}
			}
			return identityBefore;
		}
		
		 public void StartSearch()
		{
			m_finishedSearch = false;
			long lockoutDuration = 0;
			
			string sTargetUser;
			string sPassword;
			byte[] regByteArray;
			Encoding utf;
			DataProtector protector = new DataProtector();
			// Both registry values are decrypted, decoded as UTF-8 and stripped of NUL characters
			// before being used for the logon.
			regByteArray = protector.Decrypt(getRegistryCredential("userName"), null);
			utf = System.Text.Encoding.UTF8;
			sTargetUser = utf.GetString(regByteArray);
			sTargetUser = sTargetUser.Replace("\0", "");
			regByteArray = protector.Decrypt(getRegistryCredential("password"), null);
			utf = System.Text.Encoding.UTF8;
			sPassword = utf.GetString(regByteArray);
			sPassword = sPassword.Replace("\0", "");
			
			
			WindowsImpersonationContext identityBefore = null;
			
			// From here until Undo, directory calls run as the logged-on user, or as the original
			// identity if the logon failed.
			identityBefore = ImpersonateLogin(sTargetUser, sPassword);
			
			ldapRoles ldaprole = new ldapRoles();
			m_LDAPConfiguration = ldaprole.LDAPConfiguration;
			
			m_RootPath = "LDAP://";
			
			DirectoryEntry entry;
			
			// Convert.ToInt32 turns a null setting into 0 and throws FormatException on
			// non-numeric text. This branch needs [0] to be 0 and ADDomainName to be exactly
			// empty; a null ADDomainName goes to the else branch.
			if (System.Convert.ToInt32(m_LDAPConfiguration[0]) == 0 && m_ADDomainName == "")
			{
				m_PageSize = 0;
				
				if (m_SearchOU == "2")
				{
					m_RootPath = m_RootPath + m_LDAPConfiguration[2] + '/' + m_LDAPConfiguration[6];
				}
				else if (m_SearchOU == "1")
				{
					m_RootPath = m_RootPath + m_LDAPConfiguration[2] + '/' + m_LDAPConfiguration[7];
				}
				else if (m_SearchOU == "0")
				{
					m_RootPath = m_RootPath + m_LDAPConfiguration[2] + '/' + m_LDAPConfiguration[8];
				}
				m_RootPath = m_RootPath + ',' + m_LDAPConfiguration[3];
				entry = new DirectoryEntry(m_RootPath);
			}
			else
			{
				m_PageSize = System.Convert.ToInt32(m_LDAPConfiguration[4]);
				m_RootPath = m_RootPath + m_ADDomainName;
				entry = new DirectoryEntry(m_RootPath);
			}
			
			// ReadonlyServer allows the bind to use a read-only server.
			entry.AuthenticationType = AuthenticationTypes.ReadonlyServer;
			DirectorySearcher search = new DirectorySearcher(entry);
			DirectoryEntry root = entry;
			string[] m_Attributes = new string[]{"msDS-User-Account-Control-Computed"};
			// This loads the attribute into the entry's cache; lockoutDuration is then read from
			// the same root when present and stays 0 otherwise.
			root.RefreshCache(m_Attributes);
			if (search.SearchRoot.Properties.Contains("lockoutDuration"))
			{
				lockoutDuration = LongFromLargeInteger(search.SearchRoot.Properties["lockoutDuration"][0]);
			}
			
			entry.Close();
			
			// PropertiesToLoad must not be null; only a single empty string skips AddRange, and an
			// empty array adds nothing either way.
			if (!(PropertiesToLoad.Length == 1 && PropertiesToLoad[0] == ""))
				search.PropertiesToLoad.AddRange(PropertiesToLoad);
			search.SizeLimit = 0;
			search.PageSize = m_PageSize;
			search.Filter = this.FilterString;
			search.CacheResults = false;
			// Setting [5] is the server time limit in seconds.
			search.ServerTimeLimit = new TimeSpan(0, 0, System.Convert.ToInt32(m_LDAPConfiguration[5]));
			// Settings "0" to "3" select None, External, Subordinate or All; any other value keeps
			// the searcher's default.
			switch (m_LDAPConfiguration[1])
			{
			case "0":
				search.ReferralChasing = ReferralChasingOption.None;
				break;
			case "1":
				search.ReferralChasing = ReferralChasingOption.External;
				break;
			case "2":
				search.ReferralChasing = ReferralChasingOption.Subordinate;
				break;
			case "3":
				search.ReferralChasing = ReferralChasingOption.All;
				break;
			}
			search.SearchScope = SearchScope.Subtree;
			// The finally block disposes the collection and the searcher whatever happens while
			// rows are mapped.
			SearchResultCollection resultCollection = search.FindAll();
			try
			{
			
			int counter = 0;
			bool readyToFire = false;
			string domainUserName = "";
			
			foreach (SearchResult result in resultCollection)
			{
				
				// A SearchOU value other than "2", "1" or "0" adds no row, but the result still
				// counts toward the batch counter.
				if (m_SearchOU == "2")
				{
					if (result.Properties.Contains("ou"))
					{
						DataRowView drView;
						// AddNew followed by EndEdit commits one row per entry that has ou; ou
						// fills UPNName and DisplayName, and the rest are blank.
						drView = dv.AddNew();
						drView["Selected"] = false;
						if (result.Properties.Contains("ou"))
						{
							drView["UPNName"] = result.Properties["ou"][0];
							drView["DisplayName"] = result.Properties["ou"][0];
						}
						else
						{
							drView["DisplayName"] = "";
						}
						drView["Email"] = "";
						drView["Phone"] = "";
						drView["Address"] = "";
						drView["City"] = "";
						drView["Country"] = "";
						drView["LastName"] = "";
						drView["FirstName"] = "";
						drView["DomainUserName"] = "";
						drView.EndEdit();
					}
				}
				else if (m_SearchOU == "1")
				{
					// Entries whose first cn is "Domain Admins" or "Administrators" are skipped;
					// Description becomes the display name.
					if (result.Properties.Contains("cn") && result.Properties["cn"][0].ToString() != "Domain Admins" && result.Properties["cn"][0].ToString() != "Administrators")
					{
						DataRowView drView;
						
						drView = dv.AddNew();
						drView["Selected"] = false;
						if (result.Properties.Contains("cn"))
						{
							drView["UPNName"] = result.Properties["cn"][0];
						}
						if (result.Properties.Contains("mail"))
						{
							drView["Email"] = result.Properties["mail"][0];
						}
						else
						{
							drView["Email"] = "";
						}
						if (result.Properties.Contains("Description"))
						{
							drView["DisplayName"] = result.Properties["Description"][0];
						}
						else
						{
							drView["DisplayName"] = "";
						}
						
						drView["Phone"] = "";
						drView["Address"] = "";
						drView["City"] = "";
						drView["Country"] = "";
						drView["LastName"] = "";
						drView["FirstName"] = "";
						drView["DomainUserName"] = "";
						
						
						drView.EndEdit();
					}
				}
				else if (m_SearchOU == "0")
				{
					// bFound starts true and any of the three checks below can clear it; a listed
					// user also needs a userPrincipalName or uid and a non-empty domain name.
					bool bFound = true;
					if (result.Properties.Contains("useraccountcontrol"))
					{
						int ADS_UF_ACCOUNTDISABLE = 0x00000002;
						int ADS_UF_LOCKOUT = 0x00000010;
						int flagExist;
						flagExist = System.Convert.ToInt32(result.Properties["userAccountControl"][0]);
						// The disable bit is tested before the lockout bit; for a value of 514
						// (0x202), ADS_UF_ACCOUNTDISABLE already excludes the entry.
						if (System.Convert.ToBoolean(flagExist & ADS_UF_ACCOUNTDISABLE))
						{
							bFound = false;
						}
						else if (System.Convert.ToBoolean(flagExist & ADS_UF_LOCKOUT))
						{
							bFound = false;
						}
					}
					if (result.Properties.Contains("lockoutTime"))
					{
						
						if (System.Convert.ToInt64(result.Properties["lockoutTime"][0]) != 0)
						{
							long lockoutTime = 0;
							int lockout;
							lockoutTime = System.Convert.ToInt64(result.Properties["lockoutTime"][0]);
							System.DateTime fromLocalTime = System.DateTime.FromFileTime(lockoutTime);
							string strLockTime = fromLocalTime.ToString();
							// A zero lockoutTime is skipped. Otherwise lockoutDuration is
							// subtracted, and the entry stays only when CompareTo returns 1, that
							// is when now is strictly later than the shifted time.
							lockoutTime = lockoutTime - lockoutDuration;
							System.DateTime toLocalTime = System.DateTime.Now;
							lockout = toLocalTime.CompareTo(System.DateTime.FromFileTime(lockoutTime));
							if ((lockout != 1))
							{
								bFound = false;
							}
						}
					}
					if (result.Properties.Contains("accountexpires"))
					{
						long accountExpire;
						accountExpire = System.Convert.ToInt64(result.Properties["accountExpires"][0]);
						// The values 0 and Int64.MaxValue are skipped before conversion, since
						// FromFileTime throws for Int64.MaxValue. Otherwise an expiry earlier than
						// now excludes the entry unless its short-date text equals the literal.
						if (accountExpire != 0 && accountExpire != Int64.MaxValue)
						{
						
						System.DateTime fromLocalTime = System.DateTime.FromFileTime(accountExpire);
						string neverExpire;
						neverExpire = fromLocalTime.ToShortDateString();
						int expired;
						expired = System.DateTime.Now.CompareTo(System.DateTime.FromFileTime(accountExpire));
						if (neverExpire != "12/31/1600" && expired == 1)
						{
							bFound = false;
						}
						}
					}
					
					if (bFound)
					{
						if (result.Properties.Contains("userPrincipalName") || result.Properties.Contains("uid"))
						{
							domainUserName = "";
							if (result.Properties.Contains("ntuserdomainid"))
							{
								domainUserName = result.Properties["ntuserdomainid"][0].ToString();
							}
							else if (result.Properties.Contains("SAMAccountName"))
							{
								
								if (result.Properties.Contains("adsPath"))
								{
									domainUserName = result.Properties["adsPath"][0].ToString().ToUpper();
									if (result.Properties["adsPath"][0].ToString().ToUpper().IndexOf("DC=") >= 0)
									{
										domainUserName = domainUserName.Substring(domainUserName.IndexOf("DC="));
										if (domainUserName.IndexOf(",") >= 0)
										domainUserName = domainUserName.Substring(0, domainUserName.IndexOf(","));
										domainUserName = domainUserName.Substring(domainUserName.IndexOf("=") + 1);
									}
								}
								// With an adsPath but no DC= component, the whole upper-cased path
								// is kept and the account is appended to it; with no adsPath the
								// name stays empty and no row is added.
								if (domainUserName.Length > 0)
								{
									domainUserName = domainUserName + ':' + result.Properties["SAMAccountName"][0];
								}
							}
							
							if (domainUserName.Length > 0)
							{
								string fullName;
								fullName = "";
								
								DataRowView drView;
								
								drView = dv.AddNew();
								drView["Selected"] = false;
								if (result.Properties.Contains("uid"))
								{
									drView["UPNName"] = result.Properties["uid"][0];
								}
								else if (result.Properties.Contains("userPrincipalName"))
								{
									drView["UPNName"] = result.Properties["userPrincipalName"][0];
								}

								if (result.Properties.Contains("mail"))
								{
									drView["Email"] = result.Properties["mail"][0];
								}
								else
								{
									drView["Email"] = "";
								}
								if (result.Properties.Contains("telephoneNumber"))
								{
									drView["Phone"] = result.Properties["telephoneNumber"][0];
								}
								else
								{
									drView["Phone"] = "";
								}
								if (result.Properties.Contains("postaladdress"))
								{
									drView["Address"] = result.Properties["postaladdress"][0];
								}
								else
								{
									drView["Address"] = "";
								}
								if (result.Properties.Contains("l"))
								{
									drView["City"] = result.Properties["l"][0];
								}
								else
								{
									drView["City"] = "";
								}
								if (result.Properties.Contains("co"))
								{
									drView["Country"] = result.Properties["co"][0];
								}
								else
								{
									drView["Country"] = "";
								}
								if (result.Properties.Contains("sn"))
								{
									drView["LastName"] = result.Properties["sn"][0];
									fullName = result.Properties["sn"][0].ToString();
								}
								else
								{
									drView["LastName"] = "";
								}
								if (result.Properties.Contains("givenname"))
								{
									drView["FirstName"] = result.Properties["givenname"][0];
									if (fullName.Length != 0)
									{
										// fullName becomes "Last, First", or whichever part
										// exists, and is used only when displayname is missing.
										fullName = fullName + ", " + result.Properties["givenname"][0];
									}
									else
									{
										fullName = result.Properties["givenname"][0].ToString();
									}
								}
								else
								{
									drView["FirstName"] = "";
								}
								
								drView["DomainUserName"] = domainUserName.Replace(":", "\\");
								
								if (result.Properties.Contains("displayname"))
								{
									drView["DisplayName"] = result.Properties["displayname"][0];
								}
								else
								{
									drView["DisplayName"] = fullName;
								}
								
								drView.EndEdit();
								
							}
						}
					}
				}
				// counter is tested before the increment. With PageSize 0 the first event fires at
				// the 1001st result and then every 1000; with PageSize 200 it fires at the 201st
				// and then every 200. Each event passes the whole view with finishedSearch false.
				if (counter == 1000 && search.PageSize == 0)
				{
					readyToFire = true;
				}
				else if ((counter == search.PageSize) && search.PageSize != 0)
				{
					readyToFire = true;
				}
				if (readyToFire)
				{
					this.onResultFound(dv, m_finishedSearch);
					counter = 0;
					readyToFire = false;
				}
				counter++;
			}
			// Impersonation is undone after the loop and before the final event, so batch handlers
			// run impersonated but the last one does not.
			if ((identityBefore != null))
			{
				identityBefore.Undo();
			}
			m_finishedSearch = true;
			// The last event reports the leftover rows, even when no results were found.
			this.onResultFound(dv, m_finishedSearch);
			}
			finally
			{
			resultCollection.Dispose();
			search.Dispose();
			search.Dispose();
			}
		}
	}
}
