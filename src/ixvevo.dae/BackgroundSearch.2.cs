/*
 * Runs a directory search and turns each hit into a row of the caller's DataView, raising
 * ResultFound with the growing view in batches and once more at the end. Before calling
 * StartSearch, the caller sets dv, FilterString, PageSize, ServerTimeLimit, RootPath, SearchOU and
 * PropertiesToLoad and subscribes to ResultFound. StartSearch reads two encrypted registry values
 * to use as bind credentials. SearchOU picks the mapping: "2" writes OU entries, "1" writes cn
 * entries, and "0" writes users that pass the enabled, lockout and expiry checks.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ixvevo.dae;
using System.DirectoryServices;
using System.Security.Principal;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.InteropServices; 
using System.Reflection;
using System.Runtime.Remoting.Activation;

namespace ixvevo.dae
{
public class BackgroundSearch
{
	private bool m_finishedSearch;
	private bool m_IntegratedAuthentication=false;
	private string m_FilterString;
	private int m_PageSize;
	private int m_ServerTimeLimit;
	private string m_RootPath;
	private string m_UserID;
	private string m_Password;
	private string m_SearchOU;
	private string[] m_PropertiesToLoad;
	/// <summary>
	/// Must be set before StartSearch, and its table needs the Selected, UPNName, DisplayName,
	/// Email, Phone, Address, City, Country, LastName, FirstName and DomainUserName columns,
	/// because every added row writes them.
	/// </summary>
	private DataView m_dv;

	//ResultFound event for passing results back. constant value and delegate with an event! Goes with 
//the onResultFound proc below.
	public event ResultFoundHandler ResultFound;
 
	private const Int32 LOGON32_PROVIDER_DEFAULT = 0;
	private const Int32 LOGON32_PROVIDER_WINNT50 = 3;
      
	private const Int32 LOGON32_LOGON_INTERACTIVE = 2;
	private const Int32 LOGON32_LOGON_NETWORK = 3;
	private const Int32 LOGON32_LOGON_BATCH = 4;
	private const Int32 LOGON32_LOGON_SERVICE = 5;
	private const Int32 LOGON32_LOGON_UNLOCK = 7;
	private const Int32 LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
	private const Int32 LOGON32_LOGON_NEW_CREDENTIALS = 9;

	[DllImport("advapi32.dll",SetLastError=true)] 
	public static extern bool LogonUser(string lpszUsername,string lpszDomain,string lpszPassword, int dwLogonType,int dwLogonProvider,out int phToken);
	
	public bool IntegratedAuthentication
	{
		get {return m_IntegratedAuthentication;}
		set {m_IntegratedAuthentication=value;}
	}
	
	public string Username
	{
		get{return m_UserID;}
		set{m_UserID=value;}
	}

	public string Password
	{
		get{return m_Password;}
		set{m_Password=value;}
	}
	public string[] PropertiesToLoad
	{
		get{return m_PropertiesToLoad;}
		set{m_PropertiesToLoad=value;}
	}

	public string FilterString
	{
		get{return m_FilterString;}
		set{m_FilterString=value;}
	}

	public int PageSize
	{
		get{return m_PageSize;}
		set{m_PageSize=value;}
	}

	public int ServerTimeLimit
	{
		get{return m_ServerTimeLimit;}
		set{m_ServerTimeLimit=value;}
	}

	public string RootPath
	{
		get{return m_RootPath;}
		set{m_RootPath=value;}
	}

	public string SearchOU
	{
		get{return m_SearchOU;}
		set{m_SearchOU=value;}
	}
	//Setup a public read-only property so the caller knows we're done.
	public bool finishedSearch
	{
		// Only StartSearch sets this: false on entry and true just before the final ResultFound
		// call.
		get {return m_finishedSearch;}
	}
	
	public DataView dv
	{
		get{ return m_dv;}
		set{ m_dv=value;}
	}

	//Event provider OnResultFound.  Allows us to throw a ResultFound event for events passed back.
	protected void onResultFound(DataView dv, bool finishedSearch)
	{
		// Copy to a temporary variable to be thread-safe.
		ResultFoundHandler resultFound = ResultFound;
		if (resultFound != null)
			resultFound(dv, finishedSearch);
	}

	private static byte[] getRegistryCredential(string valName)
	{
		Microsoft.Win32.RegistryKey k= Microsoft.Win32.Registry.LocalMachine;
		// If the key is absent, OpenSubKey returns null and the next line throws; a value that is
		// not binary comes back as null from the as-cast.
		Microsoft.Win32.RegistryKey km = k.OpenSubKey("SOFTWARE\\MellaDor\\SAM\\identity\\ASPNET_SETREG");
		Object res = km.GetValue(valName);
		byte[] resvalue = res as byte[];
		return resvalue;
	}

	private long LongFromLargeInteger(object largeInteger)
	{
		Type t = largeInteger.GetType();
		Int32 highPart=(Int32)t.InvokeMember((String)"HighPart",BindingFlags.GetProperty,null,largeInteger,null);
		Int32 lowPart=(Int32)t.InvokeMember((String)"LowPart",BindingFlags.GetProperty,null,largeInteger,null);
		// Casting the low half to uint stops sign extension: high 1 and low -1 give 0x1_FFFFFFFF
		// (8589934591), whereas a sign-extended low would set all 64 bits.
		return ( ((long)highPart) <<32 | (uint)lowPart);
	}

	//Background search thread.
	public void StartSearch()
	{
		m_finishedSearch=false;
		Int64 lockC=0;
		string user;
		string pass;
		byte[] decVal;
		System.Text.Encoding enc;
		DataProtector dp=new DataProtector();
		// Both registry values are decrypted, decoded as UTF-8 and stripped of NUL characters;
		// they are used only when RootPath is empty.
		decVal=dp.Decrypt(getRegistryCredential("userName"),null);
		enc=System.Text.Encoding.UTF8;
		user=enc.GetString(decVal);
		user=user.Replace("\0","");
		decVal=dp.Decrypt(getRegistryCredential("password"),null);
		enc=System.Text.Encoding.UTF8;
		pass=enc.GetString(decVal);
		pass=pass.Replace("\0","");

		DirectoryEntry root;
		// RootPath must not be null. A non-empty path binds without explicit credentials; an empty
		// one takes the default searcher's root path and binds with the decrypted user and
		// password.
		if (m_RootPath.Length != 0)
		{
			root=new DirectoryEntry(m_RootPath);
		}
		else
		{
			DirectorySearcher ds=new DirectorySearcher();
			root=new DirectoryEntry(ds.SearchRoot.Path,user,pass);
		}

		DirectorySearcher searcher=new DirectorySearcher(root);

		string[] refreshAttributes={"msDS-User-Account-Control-Computed"};
		// This loads the attribute into the root's property cache. lockoutDuration is then read
		// from the same root when present and becomes the offset in the lockout check below; lockC
		// stays 0 when it is absent.
		root.RefreshCache(refreshAttributes);
		if (searcher.SearchRoot.Properties.Contains("lockoutDuration"))
		{
			lockC=LongFromLargeInteger(searcher.SearchRoot.Properties["lockoutDuration"][0]);
		}
		root.Close();
		//make it faster.
		if (PropertiesToLoad.Length > 1 || (PropertiesToLoad.Length == 1 && PropertiesToLoad[0]!=""))
			searcher.PropertiesToLoad.AddRange(PropertiesToLoad);
		// PropertiesToLoad must not be null; an empty array or a single empty string adds nothing,
		// so all attributes come back. PageSize 0 turns paging off, which also changes the batch
		// size used below.
		searcher.SizeLimit=0;
		//Turn on paging.
		searcher.PageSize=PageSize;
		//setting the ServerLimit is supposed to speed things up too. Don't use it before finding the lockouttime though.
		searcher.Filter=FilterString;
		searcher.CacheResults=false;
		// ServerTimeLimit is taken as whole seconds.
		searcher.ServerTimeLimit=new TimeSpan(0,0,m_ServerTimeLimit);
		searcher.ReferralChasing=ReferralChasingOption.External|ReferralChasingOption.Subordinate;
		// The finally block disposes the collection and the searcher whatever happens while rows
		// are mapped.
		SearchResultCollection results=searcher.FindAll();
		try
		{
		int cntr=0;
		bool sendbatch=false;
		string domNameTest="";
		string displayNm=""; 
		bool userEnabled;
		int flags;
		int test;
		Int64 pwdate;
		int testval;
		Int64 dt;
		string ed;
		int ecv;
		DataRowView ndr;
		foreach(SearchResult res in results)
		{
			// A SearchOU value other than "2", "1" or "0" adds no row, but the result still counts
			// toward the batch counter.
			if (m_SearchOU=="2")
			{
				//Build initial structure from OUs.
				if (res.Properties.Contains("ou"))
				{
					// AddNew followed by EndEdit commits one row per entry that has ou; the ou
					// value fills both UPNName and DisplayName, and the other text columns are
					// blank.
					ndr=dv.AddNew();
					ndr["Selected"]=false;
					if (res.Properties.Contains("ou"))
					{
						ndr["UPNName"]=res.Properties["ou"][0];
						
						ndr["DisplayName"]=res.Properties["ou"][0];
					}
					else
					{
						ndr["DisplayName"]="";
					}
					ndr["Email"]="";
					ndr["Phone"]="";
					ndr["Address"]="";
					ndr["City"]="";
					ndr["Country"]="";
					ndr["LastName"]="";
					ndr["FirstName"]="";
					ndr["DomainUserName"]="";
					ndr.EndEdit();
				}
			}
			else if (m_SearchOU=="1")
			{			
				// Entries whose first cn is exactly "Domain Admins" or "Administrators" are
				// skipped; Description becomes the display name.
				if (res.Properties.Contains("cn") && res.Properties["cn"][0].ToString()!="Domain Admins" && res.Properties["cn"][0].ToString()!="Administrators")
				{
					ndr=dv.AddNew();
					ndr["Selected"]=false;
					if (res.Properties.Contains("cn"))
					{
						ndr["UPNName"]=res.Properties["cn"][0];
					}
					if (res.Properties.Contains("mail"))
					{
						ndr["Email"]=res.Properties["mail"][0];
					}
					else
					{
						ndr["Email"]="";
					}
					if (res.Properties.Contains("Description"))
					{
						ndr["DisplayName"]=res.Properties["Description"][0];
					}
					else
					{
						ndr["DisplayName"]="";
					}
					ndr["Phone"]="";
					ndr["Address"]="";
					ndr["City"]="";
					ndr["Country"]="";
					ndr["LastName"]="";
					ndr["FirstName"]="";
					ndr["DomainUserName"]="";
					ndr.EndEdit();
				}
			}
			else if (m_SearchOU=="0")
			{
				// A user is listed only if none of the three checks below clears userEnabled, it
				// has a userPrincipalName or uid, and a domain name can be derived for it.
				userEnabled=true;
				if (res.Properties.Contains("useraccountcontrol"))
				{
					flags=0x0010;
					test=0x0002;
					// Bit 0x0002 is tested before 0x0010, and either bit excludes the account; for
					// a value of 514 (0x202) the first test already excludes it.
					pwdate=Convert.ToInt32(res.Properties["userAccountControl"][0]);
					if (Convert.ToBoolean(pwdate & test))
						userEnabled=false;
					else if (Convert.ToBoolean(pwdate & flags))
						userEnabled=false;
				}
				if (res.Properties.Contains("lockoutTime"))
				{
					// A zero lockoutTime is skipped. Otherwise lockC is subtracted, and the
					// account stays listed only when CompareTo returns 1, that is when now is
					// strictly later than the shifted time.
					if(Convert.ToInt64(res.Properties["lockoutTime"][0]) != 0)
					{
						dt=Convert.ToInt64(res.Properties["lockoutTime"][0]);
						DateTime.FromFileTime(dt).ToString();
						dt=dt-lockC;
						testval=System.DateTime.Now.CompareTo(DateTime.FromFileTime(dt));
						if (testval!=1)
							userEnabled=false;
					}
				}
				if (res.Properties.Contains("accountexpires"))
				{
					dt=Convert.ToInt64(res.Properties["accountExpires"][0]);
					// The values 0 and Int64.MaxValue are passed over before conversion, since
					// DateTime.FromFileTime throws for Int64.MaxValue. Any other expiry earlier
					// than now excludes the account unless its short-date text equals the literal.
					if (dt != 0 && dt != Int64.MaxValue)
					{
						ed=(DateTime.FromFileTime(dt)).ToShortDateString();
						ecv=System.DateTime.Now.CompareTo(DateTime.FromFileTime(dt));
						if (ed!="12/31/1600" && ecv==1)
							userEnabled=false;
					}
				}
				if (userEnabled)
				{	
					if (res.Properties.Contains("userPrincipalName") || res.Properties.Contains("uid"))
					{
						domNameTest="";
						// ntuserdomainid is used as given when present; otherwise a domain parsed
						// from adsPath is joined to SAMAccountName with ':'.
						if (res.Properties.Contains("ntuserdomainid"))
						{
							domNameTest=res.Properties["ntuserdomainid"][0].ToString();
						}
						else if (res.Properties.Contains("SAMAccountName"))
						{
							if (res.Properties.Contains("adsPath"))
							{
								domNameTest=res.Properties["adsPath"][0].ToString().ToUpper();
								if (res.Properties["adsPath"][0].ToString().ToUpper().IndexOf("DC=")>=0)
								{
									domNameTest=domNameTest.Substring(domNameTest.IndexOf("DC="));
									if (domNameTest.IndexOf(",")>=0)
									domNameTest=domNameTest.Substring(0,domNameTest.IndexOf(","));	
									domNameTest=domNameTest.Substring(domNameTest.IndexOf("=")+1);
								}
							}
							// With no DC= component the whole upper-cased adsPath is kept, so the
							// account name is still appended; with no adsPath the name stays empty
							// and no row is written.
							if (domNameTest.Length > 0)
								domNameTest=domNameTest + ":" + res.Properties["SAMAccountName"][0];
						}
						if (domNameTest.Length > 0)
						{
							displayNm="";
							ndr=dv.AddNew();
							ndr["Selected"]=false;
							// uid takes precedence over userPrincipalName.
							if (res.Properties.Contains("uid"))
							{
								ndr["UPNName"]=res.Properties["uid"][0];
							}
							else if (res.Properties.Contains("userPrincipalName"))
							{
								ndr["UPNName"]=res.Properties["userPrincipalName"][0];
							}
							if (res.Properties.Contains("mail"))
							{
								ndr["Email"]=res.Properties["mail"][0];
							}
							else
							{
								ndr["Email"]="";
							}
							if (res.Properties.Contains("telephoneNumber"))
							{
								ndr["Phone"]=res.Properties["telephoneNumber"][0];
							}
							else
							{
								ndr["Phone"]="";
							}
							if (res.Properties.Contains("postaladdress"))
							{
								ndr["Address"]=res.Properties["postaladdress"][0];
							}
							else
							{
								ndr["Address"]="";
							}
							if (res.Properties.Contains("l"))
							{
								ndr["City"]=res.Properties["l"][0];
							}
							else
							{
								ndr["City"]="";
							}
							if (res.Properties.Contains("co"))
							{
								ndr["Country"]=res.Properties["co"][0];
							}
							else
							{
								ndr["Country"]="";
							}
							if (res.Properties.Contains("sn"))
							{
								ndr["LastName"]=res.Properties["sn"][0];
								displayNm=res.Properties["sn"][0].ToString();
							}
							else
							{
								ndr["LastName"]="";
							}
							if (res.Properties.Contains("givenname"))
							{
								ndr["FirstName"]=res.Properties["givenname"][0];
								if (displayNm.Length != 0)
								{
									// This builds "Last, First" from sn and givenname, or uses
									// whichever of the two exists; the result is used only when
									// displayname is absent.
									displayNm = displayNm + ", " + res.Properties["givenname"][0];
								}
								else
								{
									displayNm=res.Properties["givenname"][0].ToString();
								}
							}
							else
							{
								ndr["FirstName"]="";
							}
							ndr["DomainUserName"]=domNameTest.Replace(":","\\");
							if (res.Properties.Contains("displayname"))
							{
								ndr["DisplayName"]=res.Properties["displayname"][0];
							}
							else
							{
								ndr["DisplayName"]=displayNm;
							}
							ndr.EndEdit();
						}
					}
				}
			}
			// cntr is tested before it is incremented. With PageSize 0 the first event fires while
			// the 1001st result is handled and then every 1000 results; with PageSize 500 it fires
			// at the 501st result and then every 500. Each event passes the whole view with
			// finishedSearch false.
			if (cntr==1000 && searcher.PageSize==0) 
			{
				sendbatch=true;
			}
			else if (cntr==searcher.PageSize && searcher.PageSize != 0)
			{
				sendbatch=true;
			}
			if (sendbatch)
			{
				onResultFound(dv, m_finishedSearch);
				//Calling the event ResultFound rather than the routine handleResultFound. 
				cntr=0;
				sendbatch=false;
			}
			cntr=cntr+1;
		}
		// The final event runs after the loop even when there were no results.
		m_finishedSearch=true;
		//Call the event one LAST time to pickup leftovers.
		onResultFound(dv, m_finishedSearch);
		}
		finally
		{
		results.Dispose();

		searcher.Dispose();
		}
	}
}
}
