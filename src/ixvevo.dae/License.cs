/*
 * Wraps a native licensing library for one product. Each of the four ASM methods that take a user
 * name and password does the same steps: log on as that Windows account, impersonate it, assert
 * unrestricted registry permission, call one native routine, then revert the assertion and end the
 * impersonation. The instance fields are shared in/out state. The key text, product ID and
 * version, key version and lock flag go in, and the native calls write counts, dates, key type and
 * decoded structures back into those same fields, which callers read afterward. The methods return
 * the native result code, or 1001 when logon fails.
 */
using System; 
using System.Text;			//StringBuilder class reference
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32; 
using System.Security; 
using System.Security.Permissions;
using System.Security.Principal;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Channels;
namespace ixvevo.dae
{
    [SynchronizationAttribute(SynchronizationAttribute.REQUIRED)]
    public sealed class License
    {

        
        #region "API Constants And Properties"
        #region NativeDeclarations
        const int LOGON32_PROVIDER_DEFAULT = 0;
        const int LOGON32_PROVIDER_WINNT50 = 3;

        /// <summary>
        /// These are the logon types for LogonUser. ImpersonateLogin uses only the interactive
        /// type, together with the default provider.
        /// </summary>
        const int LOGON32_LOGON_INTERACTIVE = 2;
        const int LOGON32_LOGON_NETWORK = 3;
        const int LOGON32_LOGON_BATCH = 4;
        const int LOGON32_LOGON_SERVICE = 5;
        const int LOGON32_LOGON_UNLOCK = 7;
        const int LOGON32_LOGON_NETWORK_CLEARTEXT = 8;
        const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        /// <summary>
        /// SetLastError lets the Win32 error from a failed logon be read through
        /// Marshal.GetLastWin32Error. phToken receives the logon token handle as an int.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError=true)] 
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out int phToken); 
        public static readonly uint HkeyLocalMachine = 0x80000002; 
        public static readonly uint OPTION_NON_VOLATILE = 0;
        public static readonly Int32  KEY_ALL_ACCESS = 983103;
        #endregion
        /// <summary>
        /// Decoded key data, filled by ASMDecodeKey and exposed through KeyData.
        /// </summary>
        private KEYDATA m_kd = new KEYDATA();
        /// <summary>
        /// Help-about data, filled by ASMGetHelpAbout and exposed through About.
        /// </summary>
        private ABOUT m_ab = new ABOUT();
        /// <summary>
        /// Product identity, passed by value to the lock, enumerate and help-about calls but not to
        /// the decode call.
        /// </summary>
        public int    iProductID		= 23;
        public int	  iProductVer		= 0;
	    /// <summary>
	    /// Sent by value to ASMLockKeyUse and written back by ASMEnumerateKeys, so an enumeration
	    /// changes the value that a later lock call sends.
	    /// </summary>
	    public int    iLock				= 0;
	    /// <summary>
	    /// ASMLockKeyUse resets this to 0 and then passes it by value, so that method always sends
	    /// 0.
	    /// </summary>
	    public int	  iFree				= 0;
        /// <summary>
        /// Passed by reference to every native call, so whatever one call writes becomes the input
        /// of the next.
        /// </summary>
        public int    iKeyVersion       = 1;
        /// <summary>
        /// Zeroed by ASMLockKeyUse before its native call fills it.
        /// </summary>
        public int    iUseCount         = 0;
        /// <summary>
        /// Written back by the lock, enumerate and help-about calls.
        /// </summary>
        public int    iRTR              = 0;
        /// <summary>
        /// Both ASMEnumerateKeys and ASMDecodeKey write iSeats and iDur, so the values left are
        /// from whichever call ran last.
        /// </summary>
        public int    iSeats            = 0;
        public int    iDur              = 0;
        /// <summary>
        /// iKeyType and iKeyIndex stay at -1 until ASMEnumerateKeys sets them.
        /// </summary>
        public int    iKeyType          = -1;
        public int    iKeyIndex         = -1;
        /// <summary>
        /// Output buffers that the native calls write into in place, created with capacities of 30
        /// or 128 characters.
        /// </summary>
        public StringBuilder sbKeyDate  = new StringBuilder(30);  
        public StringBuilder sbCertDate = new StringBuilder(30);  
        /// <summary>
        /// Key text sent to every native call. Its current Length, not its capacity, is passed as
        /// the key size, so a key "ABCD" is sent with size 4.
        /// </summary>
        public StringBuilder sbKey      = new StringBuilder(30);  
        public StringBuilder sbProductName    = new StringBuilder(128);  
        public StringBuilder sbProductVersion = new StringBuilder(30);  

        #endregion        
               #region KEYDATA structure
            /// <summary>
            /// Uses explicit layout, and char is marshaled as ANSI by default, so each 128-element
            /// array takes 128 bytes. The six arrays fill offsets 0 to 767, and the 4-byte Seats
            /// sits at 768, for 772 bytes in all.
            /// </summary>
            [StructLayout(LayoutKind.Explicit, Pack=8)]public struct ABOUT
            {
                [FieldOffset( 0),MarshalAs(UnmanagedType.ByValArray,SizeConst=128)]public char[] Version;
                [FieldOffset(128),MarshalAs(UnmanagedType.ByValArray,SizeConst=128)]public char[] ID;
                [FieldOffset(256),MarshalAs(UnmanagedType.ByValArray,SizeConst=128)]public char[] Group;
                [FieldOffset(384),MarshalAs(UnmanagedType.ByValArray,SizeConst=128)]public char[] KeyRef;
                [FieldOffset(512),MarshalAs(UnmanagedType.ByValArray,SizeConst=128)]public char[] Date;
                [FieldOffset(640),MarshalAs(UnmanagedType.ByValArray,SizeConst=128)]public char[] KeyDate;
                [FieldOffset(768),MarshalAs(UnmanagedType.I4)]public int Seats;
            };  
        
        /// <summary>
        /// Thirteen ints in declaration order under the default sequential layout, 52 bytes in
        /// total, written whole by the native decode routine through an out parameter.
        /// </summary>
        public struct KEYDATA
        {
            public int ProductID1; 
            public int ProductVer1;
            public int ProductID2;
            public int ProductVer2;
            public int ProductID3;
            public int ProductVer3;
            public int LicenseType;
            public int TransactionDate;
            public int TransactionNum;
            public int SeatsDemo;
            public int FeatureMask;
            public int Reserved;
            public int CRC;
        }
        #endregion

        #region codeuse.dll wrappers
        /// <summary>
        /// CharSet.Ansi marshals the StringBuilder buffers as single-byte strings.
        /// SuppressUnmanagedCodeSecurity skips the per-call stack walk for unmanaged code
        /// permission.
        /// </summary>
        [DllImport("Enigmadll.dll", CharSet = CharSet.Ansi, SetLastError = true)] 
        [SuppressUnmanagedCodeSecurity]
        internal static extern int ASMLockKeyUse(
                                         int      iLock, 
                                         int      iFree, 
                                         StringBuilder Key, 
                                         int      KeySize, 
                                         ref int      KeyVersion,  
                                         int      ProductID, 
                                         int      ProductVer,
		                                 ref int      UserCount,
		                                 ref int      RTR,
                                         StringBuilder ProductName, 
                                         StringBuilder ProductVersion);

        /// <summary>
        /// Decodes the key text into KEYDATA and writes the seat count and iDur back.
        /// </summary>
        [DllImport("Enigmadll.dll", CharSet = CharSet.Ansi, SetLastError = true)] 
        [SuppressUnmanagedCodeSecurity]
            internal static extern int ASMDecodeKey( 
                                         StringBuilder Key, 
                                         int      KeySize , 
                                         ref int      KeyVersion, 
		                                 out KEYDATA kd, 
		                                 ref int      Seats, 
		                                 ref int      iDur);

        /// <summary>
        /// Reads the key at KeyIndex for the given product and writes its type, seats, duration,
        /// RTR, two dates and lock flag back.
        /// </summary>
        [DllImport("Enigmadll.dll", CharSet = CharSet.Ansi, SetLastError = true)] 
        [SuppressUnmanagedCodeSecurity]
            internal static extern int ASMEnumerateKeys(
                                         StringBuilder Key, 
                                         int      KeySize, 
                                         ref int      KeyVersion, 
                                         int      ProductID, 
                                         int      ProductVer , 
		                                 int      KeyIndex , 
                                         ref int      KeyType,
		                                 ref int      Seats, 
		                                 ref int      Dur , 
		                                 ref int      RTR , 
                                         StringBuilder KeyDate, 
                                         StringBuilder CerDate ,
                                         ref int      iLock);

        /// <summary>
        /// Fills an ABOUT structure for the given product and key, and writes RTR back.
        /// </summary>
        [DllImport("Enigmadll.dll", CharSet = CharSet.Ansi, SetLastError = true)] 
        [SuppressUnmanagedCodeSecurity]
            internal static extern int ASMGetHelpAbout(
                                         out ABOUT ab, 
                                         StringBuilder Key, 
                                         int       KeySize, 
                                         ref int       KeyVersion, 
		                                 int       ProductID, 
		                                 int       ProductVer, 
                                         ref int       RTR);
	    #endregion
  
        #region License server methods
            /// <summary>
            /// Returns a copy of the struct, so changing the returned value leaves m_kd untouched.
            /// </summary>
            public KEYDATA KeyData
            {
                get{return m_kd;}
            }
            /// <summary>
            /// Also returns a copy, but the char arrays inside it are the same array references
            /// held by m_ab.
            /// </summary>
            public ABOUT About
            {
                get{return m_ab;}
            }

            /// <summary>
            /// Locks a use of the key for the configured product. It writes the use count, key
            /// version, RTR and the product name and version buffers back into the fields.
            /// </summary>
            public int ASMLockKeyUse(string  sUserName, string  sPassword)
            {
                #region Attribute
                int retVal=0; 
                // Both are reset before logon, so a failed logon leaves them at 0.
                this.iFree=0;
                this.iUseCount=0;
                #endregion

                //use impersonation
                WindowsImpersonationContext oWIC=ImpersonateLogin(sUserName,sPassword);
                // A null context means LogonUser failed, so the native call is skipped.
                if(oWIC!=null)
                {
                    //allow code to check status of the registry
                    new RegistryPermission(PermissionState.Unrestricted).Assert(); 
                    try
                    {
                        retVal=ASMLockKeyUse(
                            this.iLock, 
                            this.iFree, 
                            this.sbKey, 
                            this.sbKey.Length, 
                            ref this.iKeyVersion, 
                            this.iProductID, 
                            this.iProductVer, 
                            ref this.iUseCount,
                            ref this.iRTR, 
                            this.sbProductName, 
                            this.sbProductVersion);
                    }
                    catch(Exception exc)
                    {
                        // Ends impersonation before the wrapped exception leaves; the finally
                        // block still runs after this.
                        oWIC.Undo();
                        // Any managed exception from the call is rethrown with the routine's name
                        // prefixed to its message.
                        throw new EDAE_Win32APIException("ASMLockKeyUse: " + exc.Message);
                    }
                    finally
                    {	
                        // Runs on success and on failure, removing the assertion made above and
                        // then ending impersonation.
                        CodeAccessPermission.RevertAssert(); 
                        oWIC.Undo();
                    }
                }
                else
                {
                    // 1001 reports that logon failed and no native call was made.
                    retVal=1001;
                }
                return retVal;
            }
            /// <summary>
            /// Fills iKeyType, iSeats, iDur, iRTR, iLock, sbKeyDate and sbCertDate for the key at
            /// intKeyIndex.
            /// </summary>
            public int ASMEnumerateKeys(string  sUserName, string  sPassword,int intKeyIndex)
            {
                int retVal = 0;

                //use impersonation
                WindowsImpersonationContext oWIC=ImpersonateLogin(sUserName,sPassword);
                if(oWIC!=null)
                {
                    //allow code to check status of the registry
                    new RegistryPermission(PermissionState.Unrestricted).Assert(); 
                    try
                    {
                        retVal=ASMEnumerateKeys(
                            this.sbKey, 
                            this.sbKey.Length, 
                            ref this.iKeyVersion, 
                            this.iProductID, 
                            this.iProductVer,
                            intKeyIndex, 
                            ref this.iKeyType,
                            ref this.iSeats, 
                            ref this.iDur,
                            ref this.iRTR, 
                            this.sbKeyDate, 
                            this.sbCertDate,
                            ref this.iLock);
                    }
                    catch(Exception exc)
                    {
                        oWIC.Undo();
                        throw new EDAE_Win32APIException("ASMEnumerateKeys: " + exc.Message);
                    }
                    finally
                    {	
                        // Set in finally, so the requested index is recorded even when the call
                        // throws.
                        iKeyIndex=intKeyIndex;
                        CodeAccessPermission.RevertAssert();		//returns the permission state to the way it was before the first call 
                        oWIC.Undo();
                    }
                }
                else
                {
	                retVal = 1001; 
                }
                return retVal;
            }
            /// <summary>
            /// Decodes sbKey into m_kd, iSeats and iDur.
            /// </summary>
            public int ASMDecodeKey (string sUserName, string sPassword)
            {
                #region attribute initialize
                int retVal = 0;
                // Zeroed first so that, if logon fails, KeyData reports all zeros instead of the
                // result of an earlier decode.
                m_kd.ProductID1 = 0; 
                m_kd.ProductVer1 = 0;
                m_kd.ProductID2 = 0;
                m_kd.ProductVer2 = 0;
                m_kd.ProductID3 = 0;
                m_kd.ProductVer3 = 0;
                m_kd.LicenseType = 0;
                m_kd.TransactionDate = 0;
                m_kd.TransactionNum = 0;
                m_kd.SeatsDemo = 0;
                m_kd.FeatureMask = 0;
                m_kd.Reserved = 0;
                m_kd.CRC = 0;
                #endregion
                
                //use impersonation
                WindowsImpersonationContext oWIC=ImpersonateLogin(sUserName,sPassword);
                if(oWIC!=null)
                {
                    //allow code to check status of the registry
                    new RegistryPermission(PermissionState.Unrestricted).Assert(); 
                    try
                    {
                        // m_kd is an out argument, so a successful call overwrites the whole
                        // struct. The zeroing above only shows on the logon-failure path.
                        retVal=ASMDecodeKey(
                            this.sbKey,
                            this.sbKey.Length,
                            ref this.iKeyVersion,
                            out this.m_kd,
                            ref this.iSeats,
                            ref this.iDur);
                    }
                    catch (Exception exc)
                    {
                        oWIC.Undo();
                        throw new EDAE_Win32APIException("ASMDecodeKey: " + exc.Message);
                    }
                    finally
                    {	
                        CodeAccessPermission.RevertAssert();		//returns the permission state to the way it was before the first call 
                        oWIC.Undo();
                    }
                }
                else
                {
                    retVal=1001;
                }
                return retVal;
            }

            /// <summary>
            /// Fills m_ab for the configured product and key.
            /// </summary>
            public int ASMGetHelpAbout(string sUserName, string sPassword)
            {
                #region Attribute initialize
                // Fresh 128-element arrays match the SizeConst of ABOUT, so About yields arrays of
                // that length even if logon fails. After a successful call, the out argument
                // replaces them.
                m_ab.Version   =new char[128];
                m_ab.ID        =new char[128];
                m_ab.Group     =new char[128];
                m_ab.KeyRef    =new char[128];
                m_ab.Date      =new char[128];
                m_ab.KeyDate   =new char[128];
                m_ab.Seats     =0;
                int retVal     =0;
                #endregion

                //use impersonation
                WindowsImpersonationContext oWIC=ImpersonateLogin(sUserName,sPassword);
                if(oWIC!=null)
                {
                    //allow code to check status of the registry
                    new RegistryPermission(PermissionState.Unrestricted).Assert(); 
                    try
                    {
                        retVal=ASMGetHelpAbout(
                            out this.m_ab,
                            this.sbKey,
                            this.sbKey.Length,
                            ref this.iKeyVersion, 
                            this.iProductID, 
                            this.iProductVer, 
                            ref this.iRTR);
                    }
                    catch(Exception exc)
                    {
                        oWIC.Undo();
                        throw new EDAE_Win32APIException("ASMDecodeKey: " + exc.Message);
                    }
                    finally
                    {	
                        CodeAccessPermission.RevertAssert();		//returns the permission state to the way it was before the first call 
                        oWIC.Undo();
                    }
                }
                else
                {
                    retVal=1001;
                }
                return retVal;
            }
        #endregion

        #region Impersonation
        /// <summary>
        /// Logs on with the given credentials and starts impersonating that account. It returns the
        /// context that undoes the impersonation, or null when logon fails. A null sUserName makes
        /// IndexOf throw before any try block, so the callers do not wrap that exception.
        /// </summary>
        private WindowsImpersonationContext ImpersonateLogin(string sUserName, string sPassword)
        {
            
            // String to separate the sUserName string in two tokens
            char [] sep={'@','\\'};	

            int token;   
            string sDomain;
            string sUser;
            WindowsImpersonationContext impersonatedUser=null;

            // Split sUserName string in sUser and sDomain 
            // sUserName --> user account are in from "Domain\User" 
            if(sUserName.IndexOf(sep[1])==-1) 
            {
                    // With no backslash, the whole string, including any form with '@', becomes
                    // the user name and the domain is null.
                    sDomain=null;
                    sUser=sUserName;
            }
            else
            {
                    sDomain=sUserName.Substring(0,sUserName.IndexOf(sep[1]));
                    sUser=sUserName.Substring(sUserName.IndexOf(sep[1])+1,sUserName.Length-1-sUserName.IndexOf(sep[1]));
            }

            // logon with the specified credentials 
            bool success_logon=LogonUser(sUser, sDomain, sPassword, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token); 

            // On failure, impersonatedUser stays null, which each caller turns into 1001.
            if (success_logon)
            {
                // get current identity of the task
                WindowsIdentity wic=WindowsIdentity.GetCurrent();
                
                // get the access token
                IntPtr tokenDuplicate = new IntPtr(token);
				
                //obtains a user token that you can use to impersonate the specified user
                WindowsIdentity tempWindowsIdentity = new WindowsIdentity(tokenDuplicate); 
                
                //start impersonation
                impersonatedUser = tempWindowsIdentity.Impersonate();

                //get current identity of the task
                WindowsIdentity.GetCurrent();
            }
            return impersonatedUser;
        }

        #endregion

    }
}
