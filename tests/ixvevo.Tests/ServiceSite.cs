using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Reflection;
using Xunit;
using Proxy = ixvevo.dae.autogen;

// Every test that reaches the running sites shares the demo rows and the DAS stand-in's data file, and some change
// them for a moment (restoring them after): run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ixvevo.Tests
{
	// Reaching the service sites under xsp4 (port DAE_PORT, default 8080), the database behind them and the DAS stand-in's files.
	static class ServiceSite
	{
		// Mono: the first read of the web services settings (which every SOAP proxy does) swaps ConfigurationManager's
		// configuration system for System.Web's, which does not see App.config; the library in this process (database)
		// then finds no connection strings. Read them once here and put the client's configuration system back.
		static ServiceSite()
		{
			FieldInfo system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
			object own = system.GetValue(null);
			object unused = System.Web.Services.Configuration.WebServicesSection.Current;
			system.SetValue(null, own);
		}

		static string Db
		{
			get { return ConfigurationManager.AppSettings["globalConnectionString"]; }
		}

		public static string Base
		{
			get { return "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("DAE_PORT") ?? "8080"); }
		}

		public static Proxy.DaeServiceClient Client()
		{
			Proxy.DaeServiceClient c = new Proxy.DaeServiceClient();
			c.Url = Base + "/client/query.asmx";
			return c;
		}

		public static Proxy.DaeServiceResource Resource()
		{
			Proxy.DaeServiceResource r = new Proxy.DaeServiceResource();
			r.Url = Base + "/resource/query.asmx";
			return r;
		}

		public static Proxy.TIME_ZONE_INFORMATION Utc()
		{
			Proxy.TIME_ZONE_INFORMATION tz = new Proxy.TIME_ZONE_INFORMATION();
			tz.StandardName = "UTC"; tz.DaylightName = "UTC";
			tz.StandardDate = new Proxy.SYSTEMTIME(); tz.DaylightDate = new Proxy.SYSTEMTIME();
			return tz;
		}

		// One value from text SQL with parameters @p0, @p1, ...
		public static object Sql(string text, params object[] values)
		{
			using (SqlConnection c = new SqlConnection(Db))
			{
				c.Open();
				SqlCommand cmd = new SqlCommand(text, c);
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
				return cmd.ExecuteScalar();
			}
		}

		public static DataTable Table(string text, params object[] values)
		{
			using (SqlConnection c = new SqlConnection(Db))
			{
				SqlDataAdapter a = new SqlDataAdapter(text, c);
				for (int i = 0; i < values.Length; i++)
					a.SelectCommand.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
				DataTable t = new DataTable();
				a.Fill(t);
				return t;
			}
		}

		public static int LastAuditId()
		{
			return Convert.ToInt32(Sql("SELECT COALESCE(MAX(LogID), 0) FROM AuditLog"));
		}

		public static bool Audited(int after, string user, string text)
		{
			return Convert.ToInt32(Sql("SELECT COUNT(*) FROM AuditLog WHERE LogID > @p0 AND UserName = @p1 AND EventDesc = @p2", after, user, text)) > 0;
		}

		public static string DasSessions
		{
			get { return Environment.GetEnvironmentVariable("DAS_SESSIONS") ?? "/tmp/dae-das/sessions.txt"; }
		}

		public static string DasLog
		{
			get { return Environment.GetEnvironmentVariable("DAS_LOG") ?? "/tmp/dae-das/calls.log"; }
		}

		public static long DasLogLength()
		{
			return File.Exists(DasLog) ? new FileInfo(DasLog).Length : 0;
		}

		public static string DasCallsSince(long before)
		{
			using (FileStream f = new FileStream(DasLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				f.Seek(before, SeekOrigin.Begin);
				return new StreamReader(f).ReadToEnd();
			}
		}

		public static string Get(string path, string language)
		{
			HttpWebRequest rq = (HttpWebRequest)WebRequest.Create(Base + path);
			if (language != null)
				rq.Headers["Accept-Language"] = language;
			using (WebResponse rs = rq.GetResponse())
				return new StreamReader(rs.GetResponseStream()).ReadToEnd();
		}
	}
}
