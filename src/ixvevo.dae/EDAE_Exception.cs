using System; 

namespace ixvevo.dae
{
	/// <summary>
	///  the base exception class for the WSE client sdk for the win32 platform. 
	/// </summary>
	public class EDAE_Exception : Exception
	{
		/// <summary>
		///  an additional data text passed in with this exception, 
		///  if supplied.  This typically contains native error codes 
		///  or useful debug information. 
		/// </summary>
		protected string          m_strData;   

		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
		public EDAE_Exception(string Message, string Data)
			: base(Message)
		{
			m_strData = Data;
		}

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_Exception(string Message)
			: base(Message)
		{
			m_strData = "";
		}

		/// <summary>
		///  Detail Property Accessor.
		/// </summary>
		public string Detail
		{
			get { return m_strData; }
		}
	} 

	/// <summary>
	///  EDAE Authentication 'Access Denied' Exception, 
	/// </summary>
	public class EDAE_AuthenticationException : EDAE_Exception
	{
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
		public EDAE_AuthenticationException(string Message, string Data)
			: base(Message, Data)
		{
		}

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_AuthenticationException(string Message)
			: base(Message)
		{
		}
	} 

	/// <summary>
	///  EDAE Peer-to-Peer Network Exception. 
	/// </summary>
    public class EDAE_NetworkException : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_NetworkException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_NetworkException(string Message)
			: base(Message)
		{
		}
	} 

	/// <summary>
	///  EDAE Parameter Exception occurs when an invalid data is passed to a client sdk API. 
	/// </summary>
	public class EDAE_ParameterException : EDAE_Exception
	{
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_ParameterException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_ParameterException(string Message)
			: base(Message)
		{
		}
	} 
	
	/// <summary>
	///  EDAE Directory Lookup Exception. 
	/// </summary>
    public class EDAE_DirectoryLookupException : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_DirectoryLookupException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_DirectoryLookupException(string Message)
			: base(Message)
		{
		}
	} 

	/// <summary>
	///  EDAE NOT Implemented Exception, 
	/// </summary>
    public class EDAE_NotImplementedException : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_NotImplementedException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_NotImplementedException(string Message)
			: base(Message)
		{
		}
	} 
	
	/// <summary>
	///  EDAE Incorrect Configuration Exception, 
	/// </summary>
    public class EDAE_IncorrectConfiguration : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_IncorrectConfiguration(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_IncorrectConfiguration(string Message)
			: base(Message)
		{
		}
	} 

	/// <summary>
	///  EDAE Win32 API Exception, 
	/// </summary>
    public class EDAE_Win32APIException : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_Win32APIException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message and an error code.
        ///   The text description of the error code will be loaded during the call. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Win32ErrorCode"> an win32 error code. </param>
		public EDAE_Win32APIException(string Message, int Win32ErrorCode)
			: base(Message)
		{
            m_strData = utility.GetErrorMessage(Win32ErrorCode);
		}

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_Win32APIException(string Message)
			: base(Message)
		{
		}
    } 

	/// <summary>
	///  EDAE Database Exception. 
	/// </summary>
    public class EDAE_DatabaseException : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_DatabaseException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_DatabaseException(string Message)
			: base(Message)
		{
		}
	} 

	/// <summary>
	///  EDAE Session Exception. 
	/// </summary>
    public class EDAE_SessionException : EDAE_Exception
    {
		/// <summary>
		///   construct an exception with a message and a detail text. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		/// <param name="Data"> a detail text that includes error code and description. </param>
        public EDAE_SessionException(string Message, string Data)
            : base(Message, Data)
        {
        }

		/// <summary>
		///   construct an exception with a message only. 
		/// </summary>
		/// <param name="Message"> an English string message at a simple summary level. </param>
		public EDAE_SessionException(string Message)
			: base(Message)
		{
		}
    } 
}
