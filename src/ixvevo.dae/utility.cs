using System; 
using System.Text; 
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography; 

namespace ixvevo.dae
{
   	/// <summary>
    /// utility class is for some platform dependent and other utility functions. 
    /// </summary>
	public class utility
	{
		/// <summary>
		///    Locale ID Flags definition (from winnls.h), Unicode String Comparison. 
		/// </summary>
		[Flags()]
		internal enum LCMap
		{
			IgnoreCase        = 0x00000001,  // ignore case
			IgnoreNoSpace     = 0x00000002,  // ignore nonspacing chars
			IgnoreSymbols     = 0x00000004,  // ignore symbols
			IgnoreKanaType    = 0x00010000,  // ignore kanatype 
			IgnoreWidth       = 0x00020000,  // ignore width 

			FoldCZone         = 0x00000010,  // fold compatibility zone  
			PreComposed       = 0x00000020,  // precomposed expansion of source0
			Composite         = 0x00000040,  // composite expansion of source
			FoldDigits        = 0x00000080,  // fold all digits to single digits    
			LowerCase         = 0x00000100,  // lower case
			UpperCase         = 0x00000200,  // upper case
			SortKey           = 0x00000400,  // map to sort key
			ByteRev           = 0x00000800,  // byte reversal
			ExpandLigatures   = 0x00002000,  // expand all ligatures    
			Hiragana          = 0x00100000,  // map katakana to hiragana
			Katakana          = 0x00200000,  // map hiragana to katakana
			HalfWidth         = 0x00400000,  // map double byte to single byte
			FullWidth         = 0x00800000,  // map single byte to double byte
			LinguisticCasing = 0x01000000,  // use linguistic rules for casing
			SimplifiedChinese = 0x02000000,  // map traditional chinese to simplified chinese
			TraditionalChinese= 0x04000000,  // map simplified chinese to traditional chinese
		}

		/// <summary>
		///   Win32 API's LCMapString for Unicode strings. 
		/// </summary>
		[DllImport("kernel32.dll", CharSet=CharSet.Unicode)]
		static extern int LCMapString
		(
		    uint Locale,
		    uint dwMapFlags,
		    string lpSrcStr,
		    int cchSrc,
		    [Out] StringBuilder lpDestStr,
		    int cchDest
		);

		/// <summary>
		///   Constants for UNC.
		/// </summary>
		private const int UNIVERSAL_NAME_INFO_LEVEL           = 0x00000001;
		private const int REMOTE_NAME_INFO_LEVEL              = 0x00000002;
		private const int ERROR_MORE_DATA                     = 234;		
		private const int ERROR_NOT_CONNECTED                 = 2250;		

		/// <summary>
		///   Win32 API's WNetGetUniversalNameW. 
		/// </summary>
		[DllImport("mpr.dll", CharSet=CharSet.Unicode)] 
		[return: MarshalAs(UnmanagedType.U4)]
		static extern int WNetGetUniversalNameW([In]string lpLocalPath, 
			                                    [In,MarshalAs(UnmanagedType.U4)] int dwInfoLevel, 
			                                    [In]IntPtr lpBuffer, 
			                                    [In,Out,MarshalAs(UnmanagedType.U4)] ref int lpBufferSize); 

		/// <summary>
		///  Error code definition.
		/// </summary>
		private const int NOERROR                             = 0;
		private const int FORMAT_MESSAGE_ALLOCATE_BUFFER      = 0x00000100;
		private const int FORMAT_MESSAGE_IGNORE_INSERTS       = 0x00000200;
		private const int FORMAT_MESSAGE_FROM_SYSTEM          = 0x00001000;

		/// <summary>
		///  Error Handler / Loader
		/// </summary>
		[DllImport("kernel32.dll",CharSet=CharSet.Auto,SetLastError=true)]
		static extern int FormatMessage(int dwFlags, IntPtr lpSource, int dwMessageId, int dwLanguageId, out IntPtr lpBuffer, int nSize, IntPtr Arguments);

		/// <summary>
		///  translate a local resource to a UNC name. 
		/// </summary>
		/// <param name="localPath"> a full local path beginning with a drive letter. </param>
		/// <returns> an administrative share UNC name of the local path. </returns>
		public static UniversalName TranslateLocalDrive(string localPath) 
		{
			UniversalName Ret = new UniversalName() ; 
			
			string str = localPath.Substring(3, localPath.Length - 3); 
				
			Ret.Name.universalName = @"\\" + Environment.MachineName + @"\" + localPath[0] + "$\\" + str; 
			Ret.Name.connectionName = null ; 
			Ret.Name.remainingPath = null; 
			Ret.Kind = RemoteNameKind.NameLocal; 

			return Ret; 
		}

		/// <summary> 
		///  construct an instance of utility class. 
		/// </summary>
        public utility()
		{
		}


        /// <summary>
        ///  raw struct serializer. 
        /// </summary>
        /// <param name="obj"> structured data with a sequential layout. </param>
        /// <returns> a byte buffer. </returns>
        public static byte[] RawSerialize(object obj)
        {
            byte[] rawdatas = null;

            try
            {
                int rawsize = Marshal.SizeOf(obj);
                IntPtr buffer = Marshal.AllocHGlobal(rawsize);
                try
                {
                    Marshal.StructureToPtr(obj, buffer, false);
                    rawdatas = new byte[rawsize];
                    Marshal.Copy(buffer, rawdatas, 0, rawsize);
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch (Exception )
            {
            }


            return rawdatas;

        }

        /// <summary>
        ///  raw structure deserializer. 
        /// </summary>
        /// <param name="data_array"> a byte array </param>
        /// <param name="data_type"> a type of data structure </param>
        /// <returns> an object of dataStructure </returns>
        public static object RawDeserialize(byte[] data_array, Type data_type)
        {
            int rawsize = Marshal.SizeOf(data_type);
            if (rawsize > data_array.Length)
            {
                return null;
            }
            IntPtr buffer = Marshal.AllocHGlobal(rawsize);
            object obj;
            try
            {
                Marshal.Copy(data_array, 0, buffer, rawsize);
                obj = Marshal.PtrToStructure(buffer, data_type);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }

            return obj;

        }

        /// <summary>
        ///  load an error message for a given error code value. 
        /// </summary>
        /// <param name="errorCode"> an error code in hex integer. </param>
        /// <returns> an error code description in string </returns>
        public static string GetErrorMessage(int errorCode)
        {
            IntPtr		nothing = IntPtr.Zero;
            IntPtr     lpMsgBuf;
            int        length;

			string errText = "" ; 
			int       Flags = FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_IGNORE_INSERTS | FORMAT_MESSAGE_FROM_SYSTEM ;  
            length = FormatMessage(Flags, nothing, errorCode, 0, out lpMsgBuf, 0, IntPtr.Zero);
            if (length!=0) 
            {
				errText = Marshal.PtrToStringUni(lpMsgBuf);
 				Marshal.FreeHGlobal(lpMsgBuf);
 			}

			return errText; 
			
        }

		
		/// <summary>
		///  make an ID string for respective resource from directory server. It will work closely with directory servers's normalization specification. 
		/// </summary>
		/// <param name="Data"> event detail data </param>
		/// <param name="Format"> formmatting option of resource ID </param>
		public static string MakeResourceID(ref EventDetail Data, ResourceIdFormat Format)
		{
			string ResourceId = null ; 

			switch (Format)
			{
				case ResourceIdFormat.SerialNumber:
					ResourceId = Data.SerialTag.Trim().ToLower() ; 
					break; 
				case ResourceIdFormat.AssetTag:
					ResourceId = Data.AssetTag.Trim().ToLower() ; 
					break; 
				case ResourceIdFormat.HardwareAddress:
					ResourceId = Data.L2Address.Trim().ToLower() ; 
					break; 
				case ResourceIdFormat.SerialNumberAndAssetTag:
					ResourceId = Data.SerialTag.Trim().ToLower() + "&" + Data.AssetTag.Trim().ToLower() ; 
					break; 
				case ResourceIdFormat.SerialNumberAndHardwareAddress:
					ResourceId = Data.SerialTag.Trim().ToLower() + "&" + Data.L2Address.Trim().ToLower()  ; 
					break; 
				case ResourceIdFormat.AssetTagAndHardwareAddress:
					ResourceId = Data.AssetTag.Trim().ToLower() + "&" + Data.L2Address.Trim().ToLower()  ; 
					break; 
				case ResourceIdFormat.Hostname:
					ResourceId = Data.Hostname.Trim().ToLower() ; 
					break; 
				default:
					ResourceId = Data.SerialTag.Trim().ToLower() ; 
					break; 
			}

			return ResourceId ; 
		}

		/// <summary>
		///  length of a string, limited to a maximum length. 
		/// </summary>
		/// <param name="strValue"> a string, may be null. </param>
		/// <param name="nMaxLen"> maximum len of a string. </param>
		public static int SafeLen (string strValue, int nMaxLen) 
		{
			if (strValue == null) 
			{
				return 0 ; 
			}

			if (strValue.Length > nMaxLen) 
			{
				return nMaxLen ; 
			}
			return strValue.Length ;
		}


		/// <summary>
		///  replace from a non-ASCII full-width or narrow character to an ASCII character. 
		/// </summary>
		/// <param name="inString"> a string including any valid DBCS characters. </param>
		/// <param name="LCID"> Locale ID (only used for Japanese case) </param>
		public static string DBCSNormalize(string inString, uint LCID) 
		{		
			if (LCID == 1041)				// Japanese (only Japanese charsets). 
			{
				StringBuilder sb = new StringBuilder(255, 256); 
				string	outStr = null;

				try 
				{
					int retVal = LCMapString(LCID, (uint)LCMap.HalfWidth, inString, inString.Length, sb, sb.Capacity);
					if (retVal != 0)
					{
						sb.Length = retVal;
						outStr = sb.ToString();
					}
				}
				finally 
				{
					sb = null;
				}

				if (outStr != null) 
				{
					return outStr; 
				}
			}				
				
			// If the step with the locale is not required, or failed, return the input as it is. 
			return inString; 
		}

		
		/// <summary>
		///  <p> This function uses the WNetGetUniversalNameW API (windows network)
		///  to automatically translates a drive shared resource (for examples, mapped using the
		///  NET USE or NET DIRECT commands) to it's corresponding UNC name. This function also handles
		///  mapped drive names that are used multiple time on a machine and therefore, are
		///  assigned an internal alternate name (something like "USER1:"). </p>
		///  
		///  <p> If the path is not a network resource but exists locally, it is translated to an 
		///  administrative share name. Otherwise the result is marked as invalid. </p>
		/// </summary>
		/// <param name="localPath">input path (C:/etc). </param>
		/// <returns>
		///   output path (\\machine\share instead of C:\etc) with its kind. 
		/// </returns>
		public static UniversalName GetRemoteNameInfo(string localPath) 
		{
		    UniversalName      name = new UniversalName();
		    _REMOTE_NAME_INFO  remoteNameInfo;
		    IntPtr	           ptr = IntPtr.Zero;    
		    int                size;
		    int                result;

			try
			{
			    size = 0;

			    // First make a call to WNetGetUniversalName API to see how much data after we need to assign to
			    // our output buffer ("size", which is setup by the API call). 
			    result = WNetGetUniversalNameW(localPath, 
				    REMOTE_NAME_INFO_LEVEL, 
					(IntPtr)IntPtr.Size, 
					ref size);
    			
			    switch (result)
			    {
			    case ERROR_MORE_DATA: break;
			    default:
					// localPath may not be net use access.
			    	if (result == ERROR_NOT_CONNECTED && 
						(Directory.Exists(Path.GetFullPath(localPath)) || File.Exists(Path.GetFullPath(localPath)))) {
						return TranslateLocalDrive(Path.GetFullPath(localPath));  
					}
				    name.Name.connectionName = null;
				    name.Name.remainingPath  = null;
				    name.Name.universalName  = null;
				    name.Kind                = RemoteNameKind.NameInvalid;
				    return name;
			    }

			    // Now that we know the size of data we need to marshall back, allocate the necessary memory.  We
			    // will return this memory back to the OS in the finally clause below.
			    ptr = Marshal.AllocCoTaskMem(size);
    		  
			    // Now call the API again.
			    result = WNetGetUniversalNameW(localPath, 
				    REMOTE_NAME_INFO_LEVEL, 
					    ptr, 
					    ref size);
			    switch (result)
			    {
			    case ERROR_MORE_DATA: break;
			    case NOERROR: break;
			    default:
					// localPath may not be net use access.
			    	if (result == ERROR_NOT_CONNECTED && Directory.Exists(Path.GetFullPath(localPath))) {
						return TranslateLocalDrive(Path.GetFullPath(localPath));  
					}
				    name.Name.connectionName = null;
				    name.Name.remainingPath  = null;
				    name.Name.universalName  = null;
				    name.Kind                = RemoteNameKind.NameInvalid;
				    return name;
			    }
		    
			    // Great, API call succeeded.  We need to marshall the data that our output buffer (ptr) now contains back
			    // into something managed.  We use the .NET PtrToStructure API below to handle this.
			    remoteNameInfo = (_REMOTE_NAME_INFO) Marshal.PtrToStructure(ptr, typeof(_REMOTE_NAME_INFO));

			    // We will return a new struct with the source path in the UNC format.
			    name.Name.connectionName = Marshal.PtrToStringAuto(remoteNameInfo.lpConnectionName);
			    name.Name.remainingPath  = Marshal.PtrToStringAuto(remoteNameInfo.lpRemainingPath);
			    name.Name.universalName  = Marshal.PtrToStringAuto(remoteNameInfo.lpUniversalName);
			    name.Kind                = RemoteNameKind.NameRemote;			
    
			}
			finally
			{
			    // we need to return the managed memory buffer back to the heap, it will not be released
			    // by the GC. 
			    Marshal.FreeCoTaskMem(ptr);
			    
			}
    		
			// Done.
			return name;
    			
		}
	}
}
