/*
 * Holds one configured connection string and runs SQL text, stored procedures and a settings
 * lookup against it, opening a new connection for every call and closing it in a finally block.
 * Each constructor sets up the shared culture and resource manager the first time one runs, then
 * reads the connection string from appSettings, so a missing key makes construction fail. The
 * execute methods get a provider-specific connection and command from GetConnection and
 * GetCommand. They retry the execution up to QueryRetryCount more times when SqlException.Number
 * equals Err_Deadlock or Err_Timeout, and rethrow any failure as EDAE_DatabaseException carrying
 * only the message text.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Data.SqlClient;
using System.Configuration;
namespace ixvevo.dae
{
	/// <summary>DATABASE utility class rapresenting a connection to a SQLServer instance.</summary>
	/// <remarks>The connection string is read from the application settings:<br>
	/// "globalConnectionString" for the default database;<br>
	/// "globalConnectionString_" followed by the tag for an alternate database.<br></remarks>
	public sealed class database : IDisposable
	{
		#region CLASS VARIABLES
		/// <summary>
		/// Shared by every instance and by the static GetConnectionString overloads, which use it
		/// for their error text; it is created when the class loads and assigned again by the
		/// first constructor to run, while culInfo is still null.
		/// </summary>
		internal static ResourceManager RM = new ResourceManager("localizations",Assembly.GetExecutingAssembly());
		/// <summary>
		/// Also acts as the run-once guard: the constructors set up the culture and RM only while
		/// this is null.
		/// </summary>
		internal static CultureInfo culInfo = null;	
		#endregion CLASS VARIABLES

		#region ENUMS
		/// <summary>Define the database type to connect to.</summary>
		public enum DatabaseType 
		{
			OleDb = 0,
			SqlServer = 1
		};
		#endregion ENUMS

		#region CONSTANTS
		/// <summary>
		/// Every retry loop compares SqlException.Number with these two codes; only they lead to
		/// another attempt, and any other error is rethrown at once.
		/// </summary>
		internal const int Err_Deadlock = 1205;
		internal const int Err_Timeout = 1222;
		/// <summary>How many attempts the system makes to reach a database before raising an exception.</summary>
		internal const int QueryRetryCount = 10;
		#endregion

		#region PRIVATE_VARIABLES
		/// <summary>
		/// Picks the provider in GetConnection and GetCommand; only the DatabaseType constructor
		/// can set it to anything other than SqlServer.
		/// </summary>
		DatabaseType m_DatabaseType = DatabaseType.SqlServer;
		private string m_ConnectionString="";
		#endregion PRIVATE_VARIABLES

		#region PUBLIC_PROPERTIES
		public DatabaseType DbType 
		{
			get{return m_DatabaseType;}			
		}

		public string ConnectionString 
		{
			get{return m_ConnectionString;}			
		}		
		#endregion PUBLIC_PROPERTIES

		#region CONSTRUCTORS
		/// <summary>Class constructor.</summary>
		/// <param name="databaseType">Type of database</param>
		public database(DatabaseType databaseType)
		{
			// The first construction copies the current thread culture, assigns it back to the
			// thread and loads the "localizations" resources that every error message is read
			// from.
			if (culInfo == null)
			{
				culInfo = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
				System.Threading.Thread.CurrentThread.CurrentCulture = culInfo;
				RM = new ResourceManager("localizations",Assembly.GetExecutingAssembly());
			}
			// Reads the default globalConnectionString even when OleDb is chosen; throws
			// EDAE_IncorrectConfiguration if the key is missing.
			m_ConnectionString = GetConnectionString();
			m_DatabaseType = databaseType;
		}

		/// <summary>Class constructor.</summary>
		/// <param name="AlternateDSN">Tag of the alternate connection string</param>
		public database(string AlternateDSN)
		{
			if (culInfo == null)
			{
				culInfo = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
				System.Threading.Thread.CurrentThread.CurrentCulture = culInfo;
				RM = new ResourceManager("localizations",Assembly.GetExecutingAssembly());
			}
			// A tag such as "Reports" resolves to the key globalConnectionString_Reports; this
			// constructor always uses SqlServer as the provider.
			m_ConnectionString = GetConnectionString(AlternateDSN);
			m_DatabaseType = DatabaseType.SqlServer;
		}

		public database()
		{
			if (culInfo == null)
			{
				culInfo = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
				System.Threading.Thread.CurrentThread.CurrentCulture = culInfo;
				RM = new ResourceManager("localizations",Assembly.GetExecutingAssembly());
			}
			m_ConnectionString = GetConnectionString();
			m_DatabaseType = DatabaseType.SqlServer;
		}
		#endregion CONSTRUCTORS

		public static string GetConnectionString()
		{
			string s=null;
			// A failure while reading configuration and a missing key (a null result) both end as
			// EDAE_IncorrectConfiguration.
			try {s = ConfigurationSettings.AppSettings.Get("globalConnectionString");}
			catch(Exception ex) {throw new EDAE_IncorrectConfiguration(RM.GetString("db_Error1"),ex.Message);}
			if (s==null)	throw new EDAE_IncorrectConfiguration(RM.GetString("db_Error1"),RM.GetString("db_Error2"));
			return s;
		}

		public static string GetConnectionString(string AlternateDSNTag)
		{
			string s=null;
			try 
				{s = ConfigurationSettings.AppSettings.Get("globalConnectionString_"+AlternateDSNTag);}
			catch(Exception ex) 
				{throw new EDAE_IncorrectConfiguration(RM.GetString("db_Error1")+" "+AlternateDSNTag,ex.Message);}
			// A null AlternateDSNTag concatenates as empty, so the lookup uses the key
			// "globalConnectionString_" with a trailing underscore.
			if (s==null)	throw new EDAE_IncorrectConfiguration(RM.GetString("db_Error1")+" "+AlternateDSNTag,RM.GetString("db_Error1")+" "+AlternateDSNTag);
			return s;		
		}


		/// <summary>
		/// Returns a connection that is not yet open; callers open it, and their finally blocks
		/// close and dispose it.
		/// </summary>
		private IDbConnection GetConnection()
		{
			IDbConnection Connection = null;
			
			switch (m_DatabaseType) 
			{
				case DatabaseType.SqlServer:	
					Connection = new SqlConnection(ConnectionString);
					break;
				case DatabaseType.OleDb:				
					Connection = new System.Data.OleDb.OleDbConnection(ConnectionString);
					break;
				default:    
					Connection = new SqlConnection(ConnectionString);
					break;
			}

			return Connection;
		}


		private IDbCommand GetCommand(string CmdText, IDbConnection Connection)
		{
			IDbCommand Cmd = null;
			
			switch (DbType) 
			{
				case DatabaseType.SqlServer:	
					// The casts rely on the connection coming from GetConnection with the same
					// m_DatabaseType, so the provider types match.
					Cmd = new SqlCommand(CmdText, (SqlConnection)Connection);
					break;
				case DatabaseType.OleDb:				
					Cmd = new System.Data.OleDb.OleDbCommand(CmdText, (System.Data.OleDb.OleDbConnection)Connection);
					break;
				default:    
					Cmd = new SqlCommand(CmdText, (SqlConnection)Connection);
					break;
			}
            
			Cmd.CommandType = CommandType.Text;
			// The sixty-second limit applies only to text commands; the stored-procedure overload
			// keeps the provider's default timeout.
			Cmd.CommandTimeout = 60;
			return Cmd;
		}


		private IDbCommand GetCommand(string CmdText, SqlParameter[] Parameters, IDbConnection Connection)
		{
			IDbCommand Cmd = null;
			
			switch (DbType) 
			{
				case DatabaseType.SqlServer:	
					Cmd = new SqlCommand(CmdText, (SqlConnection)Connection);
					break;
				case DatabaseType.OleDb:				
					Cmd = new System.Data.OleDb.OleDbCommand(CmdText, (System.Data.OleDb.OleDbConnection)Connection);
					break;
				default:    
					Cmd = new SqlCommand(CmdText, (SqlConnection)Connection);
					break;
			}

			for(int i=0; i<Parameters.Length; i++)
			{
				// The caller's SqlParameter objects are attached themselves, not copied, and they
				// stay tied to this command until its collection is cleared.
				Cmd.Parameters.Add(Parameters[i]);
			}

			Cmd.CommandType = CommandType.StoredProcedure;

			return Cmd;
		}


		public int ExecuteNonQuery(string cmdText)
		{
			IDbCommand Cmd = null;
			int ret;

			try
			{
				ret = 0;
				// Cmd is disposed both by using and in finally; the finally block is what closes
				// and disposes the connection, because disposing the command does not do that.
				using (Cmd = GetCommand(cmdText, GetConnection()))
				{
					// The connection stays open across retries, and each retry runs the same
					// command object again at once, with no pause in between.
					Cmd.Connection.Open();

					bool repeat = true;
					// Counts retries, not attempts: with 10, the command runs at most 11 times.
					// Ten deadlocks followed by a success return normally; an eleventh deadlock is
					// rethrown.
					int rCount = QueryRetryCount;
					while (repeat)
					{
						try
						{
							repeat = false;
							ret = Cmd.ExecuteNonQuery();
						}
						catch (SqlException sqlEx)
						{
							if (sqlEx.Number == database.Err_Deadlock || sqlEx.Number == database.Err_Timeout)
							{
								if (rCount > 0)
								{
									rCount--;
									repeat = true;
								}
								else
									throw;
							}
							else
								throw;
						}
					}
				}

				return ret;
			}
			catch (Exception ex)
			{				
				// Only the message of the original exception is kept, so callers cannot see
				// SqlException.Number or the inner stack trace.
				throw new EDAE_DatabaseException(RM.GetString("db_Error3")+" (ExecuteNoneQuery)",ex.Message);
			}
			finally
			{
				if(Cmd != null)
				{
					if(Cmd.Connection != null)
					{
						Cmd.Connection.Close();
						Cmd.Connection.Dispose();
						Cmd.Connection = null;
					}
					Cmd.Dispose();
					Cmd = null;
				}
			}
		}


		public int ExecuteNonQuery(string procedureName, SqlParameter[] paramList)
		{
			IDbCommand Cmd = null;
			int ret;
			
			try
			{
				ret = 0;
				using (Cmd = GetCommand(procedureName, paramList, GetConnection()))
				{
					Cmd.Connection.Open();

					bool repeat = true;
					int rCount = QueryRetryCount;
					while (repeat)
					{
						try
						{
							repeat = false;
							ret = Cmd.ExecuteNonQuery();
						}
						catch (SqlException sqlEx)
						{
							if (sqlEx.Number == database.Err_Deadlock || sqlEx.Number == database.Err_Timeout)
							{
								if (rCount > 0)
								{
									rCount--;
									repeat = true;
								}
								else
									throw;
							}
							else
								throw;
						}
					}

					// Detaches the parameters so the caller can add the same array to another
					// command, since a SqlParameter can belong to only one collection at a time;
					// when execution throws, the finally block clears them instead.
					Cmd.Parameters.Clear();
				}

				return ret;
			}
			catch(SqlException mySqlEx)
			{
				// The procedure name is added to the message so the failing call can be
				// identified.
				throw new EDAE_DatabaseException(RM.GetString("db_Error4") + " (ExecuteNonQuery "+procedureName+"): "+mySqlEx.Message);
			}
			catch(Exception ex)
			{
				throw new EDAE_DatabaseException(RM.GetString("db_Error4") + " (ExecuteNonQuery "+procedureName+"): "+ex.Message);
			}
			finally
			{
				if(Cmd != null)
				{
					Cmd.Parameters.Clear();
					if(Cmd.Connection != null)
					{
						Cmd.Connection.Close();
						Cmd.Connection.Dispose();
						Cmd.Connection = null;
					}
					Cmd.Dispose();
					Cmd = null;
				}
			}
		}


		public DataSet ExecuteQuery(string procedureName, SqlParameter[] paramList)
		{
			IDbCommand Cmd = null;
			DataSet ds = new DataSet();
			
			try
			{
				using (Cmd = GetCommand(procedureName, paramList, GetConnection()))
				{					
					// The connection is never opened here; Fill opens it for each call and closes
					// it afterwards, so every retry opens and closes it again.
					using (SqlDataAdapter dAdapter = new SqlDataAdapter((SqlCommand)Cmd)) 
					{
						bool repeat = true;
						int rCount = QueryRetryCount;
						while (repeat)
						{
							try
							{
								repeat = false;
								ds.Reset();
								// Fill adds one table to ds for each result set; the same ds is
								// returned to the caller.
								dAdapter.Fill(ds);
							}
							catch (SqlException sqlEx)
							{
								if (sqlEx.Number == database.Err_Deadlock || sqlEx.Number == database.Err_Timeout)
								{
									if (rCount > 0)
									{
										rCount--;
										repeat = true;
									}
									else
										throw;
								}
								else
									throw;
							
							}
						}

						Cmd.Parameters.Clear();
					}
				}
				
				return ds;
			}
			catch(SqlException mySqlEx)
			{
				throw new EDAE_DatabaseException(RM.GetString("db_Error4") + " (ExecuteQuery "+procedureName+"): "+mySqlEx.Message);
			}
			catch(Exception ex)
			{
				throw new EDAE_DatabaseException(RM.GetString("db_Error4") + " (ExecuteQuery "+procedureName+"): "+ex.Message);
			}
			finally
			{
				if(Cmd != null)
				{
					Cmd.Parameters.Clear();
					if(Cmd.Connection != null)
					{
						 Cmd.Connection.Close();
						 Cmd.Connection.Dispose();
						 Cmd.Connection = null;
					}
					Cmd.Dispose();
					Cmd = null;
				}
			}
		}


		public string QueryAdminValue(string adminFieldName)
		{
			SqlCommand cmd = null;
			string result;
			
			try
			{
				// There is no retry loop here, so a deadlock or lock timeout makes the lookup fail
				// at once.
				using (cmd = new SqlCommand("select FieldValue from AdminConfigurations where FieldName = @Command"))
				{
				
					SqlParameter p1 = cmd.CreateParameter();
					p1.ParameterName = "@Command"; 
					p1.Value = adminFieldName;
					// AnsiString sends the name as varchar instead of nvarchar.
					p1.DbType = System.Data.DbType.AnsiString;
					cmd.Parameters.Add(p1);

					cmd.Connection = (SqlConnection)GetConnection();
					cmd.Connection.Open();

					// When no row matches, ExecuteScalar returns null and so does this method. A
					// row whose FieldValue is NULL returns DBNull, and the cast then throws, which
					// reaches the caller as EDAE_DatabaseException. When several rows match, only
					// the first one's value is returned.
					result = (string)cmd.ExecuteScalar();
				}
				
				return(result);
			}
			catch(SqlException sqlEx)
			{
				throw new EDAE_DatabaseException(RM.GetString("db_Error3") + " (QueryAdminValue "+adminFieldName+"): "+sqlEx.Message);
			}
			catch(Exception ex)
			{
				throw new EDAE_DatabaseException(RM.GetString("db_Error3") + " (QueryAdminValue "+adminFieldName+"): "+ex.Message);
			}
			finally 
			{
				if(cmd != null)
				{
					if(cmd.Connection != null)
					{
						cmd.Connection.Close();
						cmd.Connection.Dispose();
						cmd.Connection = null;
					}
					cmd.Dispose();
					cmd = null;
				}
			}
		}


		//Dispose the database connection (nothing to dispose!!)
		public void Dispose()
			{}

	}
}
