/*
 * Starts the DAS sync service by script and reads the retry and port settings from
 * usp_Dae_getSyncInfo. It then calls network.Resync for the resource at 127.0.0.31. The test
 * checks that the resource's SyncPending is set, and that the calls appended to the service's log
 * carry those settings in order. SyncPending is cleared before and after the call, so the seed row
 * is left as it was.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Xunit;
using ixvevo.dae;

namespace ixvevo.Tests
{
	// network.Resync against the DAS sync service stand-in (stubs/das) and the database (SQL stand-in).
	public class NetworkResyncTests
	{
		static string CallLog
		{
			get { return Environment.GetEnvironmentVariable("DAS_LOG") ?? "/tmp/dae-das/calls.log"; }
		}

		static void StartDas()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up the parent directories from the test binaries until it finds the one
			// holding ixvevo.slnx.
			while (!File.Exists(Path.Combine(dir, "ixvevo.slnx")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			using (Process p = Process.Start(new ProcessStartInfo("sh", Path.Combine(dir, "stubs/das/start.sh")) { UseShellExecute = false }))
			{
				p.WaitForExit();
				// A start script that fails stops the test here, before any database change.
				Assert.Equal(0, p.ExitCode);
			}
		}

		/// <summary>
		/// With clear true, it sets the flag to 0 and returns the affected row count. Otherwise, it
		/// returns the flag's value.
		/// </summary>
		static object SyncPending(string address, bool clear)
		{
			using (SqlConnection c = new SqlConnection(database.GetConnectionString()))
			{
				c.Open();
				SqlCommand cmd = new SqlCommand(clear ? "UPDATE Resources SET SyncPending = 0 WHERE Address = @a" : "SELECT SyncPending FROM Resources WHERE Address = @a", c);
				cmd.Parameters.AddWithValue("@a", address);
				return clear ? cmd.ExecuteNonQuery() : cmd.ExecuteScalar();
			}
		}

		// ws-lab-1 (127.0.0.31) is shut down in the seed; its SyncPending is cleared again afterwards.
		[Fact]
		public void ResyncAsksTheSyncServiceAndMarksTheResource()
		{
			StartDas();
			// Clearing first means a flag left at 1 by an earlier run cannot make the check below
			// pass.
			SyncPending("127.0.0.31", true);
			SqlParameter[] pm = { new SqlParameter("@ISync", SqlDbType.Int), new SqlParameter("@RSync", SqlDbType.Int), new SqlParameter("@Port", SqlDbType.Int) };
			foreach (SqlParameter p in pm) p.Direction = ParameterDirection.Output;
			using (database d = new database("csvc")) d.ExecuteNonQuery("usp_Dae_getSyncInfo", pm);
			// The log's current length marks where this test's calls begin, so only lines appended
			// by Resync are read.
			long before = File.Exists(CallLog) ? new FileInfo(CallLog).Length : 0;

			try
			{
				network.Resync("127.0.0.31", "EXAMPLE\\alice", "test", "csvc", true);
				Assert.Equal(1, Convert.ToInt32(SyncPending("127.0.0.31", false)));
			}
			finally
			{
				// The finally block resets the flag even when the assertion above fails.
				SyncPending("127.0.0.31", true);
			}

			string added;
			// FileShare.ReadWrite lets the log be opened while another process may still hold it
			// open for writing.
			using (FileStream f = new FileStream(CallLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				f.Seek(before, SeekOrigin.Begin);
				added = new StreamReader(f).ReadToEnd();
			}
			// The three calls must arrive in this order, each ending in a newline. They carry the
			// retry time, the retry count, and then the address with the port read above.
			Assert.Contains("Set_RetryTime " + pm[0].Value + "\nSet_RetryCount " + pm[1].Value + "\nSubmit 127.0.0.31 " + pm[2].Value + "\n", added);
		}
	}
}
