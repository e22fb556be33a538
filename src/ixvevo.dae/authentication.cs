using System;
using System.Runtime.InteropServices;
using System.Resources;
using System.Globalization;
using System.Reflection;


namespace ixvevo.dae
{
	public class authentication
	{
		//Import LogonUser, CloseHandle and DuplicateToken methods
		[DllImport("advapi32.dll", SetLastError=true)]
		public static extern uint LogonUser( string lpszUsername,  string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
		[DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool CloseHandle(IntPtr handle);
		[DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto,SetLastError=true)]
		public static extern bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);
		const int LOGON32_PROVIDER_DEFAULT = 0;
		const int LOGON32_LOGON_INTERACTIVE = 2;
		/// <summary>
		/// Network logon is the type passed to LogonUser; the interactive constant is declared but
		/// not used.
		/// </summary>
		const int LOGON32_LOGON_NETWORK = 3;
		
		//local attribute management of current user
		private string m_username;
		private string m_password;
		private string m_domain;		
		private string m_status;
		private bool m_authenticated = false;
		/// <summary>
		/// Receives the token handle from LogonUser and is exposed through tokenHandle.
		/// </summary>
		private IntPtr m_tokenHandle;

		//resource attributes
		internal static ResourceManager RM = null;
		internal static CultureInfo culInfo = null;

		//STATUS
		public string Status
		{
			get
			{
				return m_status;
			}
		}
		//AUTHENTICATED
		public bool Authenticated
		{
			get
			{
				return m_authenticated;
			}
		}
		//TOKENHANDLE
		public IntPtr tokenHandle
		{
			get
			{
				return m_tokenHandle;
			}
		}

		public authentication(string user_id, string password)
		{
			if (culInfo == null)
			{
				culInfo = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
				System.Threading.Thread.CurrentThread.CurrentCulture = culInfo;
				RM = new ResourceManager("localizations",Assembly.GetExecutingAssembly());
			}
			char[] spliterArray = new char[2] {'@','\\'};
			m_password = password;

			// A bare name such as user1 has neither separator and throws here.
			if (user_id.IndexOfAny(spliterArray) == -1)
			{
				throw new EDAE_AuthenticationException(RM.GetString("ad_Error1"), ": " + user_id + " " + RM.GetString("ad_Error2"));
			}
			
			if (user_id.IndexOf(spliterArray[1]) == -1)
			{
				m_domain = null;
				m_username = user_id;
			}
			else
			{
				m_domain = user_id.Substring(0, user_id.IndexOf(spliterArray[1]));
				m_username = user_id.Substring((user_id.IndexOf(spliterArray[1]) + 1), (user_id.Length - 1 - user_id.IndexOf(spliterArray[1])));
			}
			
			// A return of zero means failure; SetLastError on the import allows the Win32 error to
			// be read right afterwards, and utility.GetErrorMessage turns it into the Status text.
			if (LogonUser(m_username,m_domain,m_password, LOGON32_LOGON_NETWORK, LOGON32_PROVIDER_DEFAULT, ref this.m_tokenHandle) == 0)
			{
				m_status = utility.GetErrorMessage(Marshal.GetLastWin32Error());
				m_authenticated = false;
				return;
			}
			m_status = "Ok";
			m_authenticated = true;
		}
	}
}
