/*
 * Calls the library's database wrapper, under connection tag "csvc", against seeded stored
 * procedures. The tests cover a query that returns two result sets, output parameters, a name
 * lookup, and an error raised by a procedure. Redirect builds the five parameters of
 * usp_dae_getredirect from a UPN and a membership string. The error test shows that the same
 * parameter array can be reused after failed calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;
using ixvevo.dae;

namespace ixvevo.Tests
{
	// database (001) against the SQL Server stand-in (stubs/sqlserver) and the seeded product database.
	public class DatabaseTests
	{
		static SqlParameter[] Redirect(string upn, string membership)
		{
			SqlParameter[] p = {
				new SqlParameter("@uid", SqlDbType.NVarChar, upn.Length), new SqlParameter("@role", SqlDbType.NVarChar, 0),
				new SqlParameter("@membership", SqlDbType.NVarChar, membership.Length), new SqlParameter("@Agent", SqlDbType.VarChar, 4),
				new SqlParameter("@LCID", SqlDbType.Int) };
			// The agent "test" is four characters and fits the VarChar size of 4.
			p[0].Value = upn; p[1].Value = DBNull.Value; p[2].Value = membership; p[3].Value = "test"; p[4].Value = 1033;
			return p;
		}

		[Fact]
		public void ExecuteQueryFillsEveryResultSet()
		{
			DataSet ds;
			using (database d = new database("csvc")) ds = d.ExecuteQuery("usp_dae_getredirect", Redirect("alice@example.local", "DAE Office|"));
			Assert.Equal(2, ds.Tables.Count);
			Assert.StartsWith("ws-office-", (string)ds.Tables[0].Rows[0]["ResourceName"]);
			Assert.Equal(3389, (int)ds.Tables[0].Rows[0]["Port"]);
			// 131071 is 2^17 − 1, so the first policy row has all seventeen low override bits set.
			Assert.Equal(131071, (int)ds.Tables[1].Rows[0]["OverrideBits"]);
			Assert.False((bool)ds.Tables[1].Rows[0]["NoOverride"]);
		}

		[Fact]
		public void ExecuteNonQueryReturnsOutputParameters()
		{
			SqlParameter[] pm = { new SqlParameter("@ISync", SqlDbType.Int, 4), new SqlParameter("@RSync", SqlDbType.Int, 4), new SqlParameter("@Port", SqlDbType.Int, 4) };
			foreach (SqlParameter p in pm) p.Direction = ParameterDirection.Output;
			using (database d = new database("csvc")) d.ExecuteNonQuery("usp_Dae_getSyncInfo", pm);
			// The ints are compared as boxed objects, so each Value must be an Int32, not merely
			// equal in number.
			Assert.Equal(new object[] { 5, 3, 47777 }, new object[] { pm[0].Value, pm[1].Value, pm[2].Value });
		}

		[Fact]
		public void QueryAdminValueReadsANameOrGivesNull()
		{
			using (database d = new database("csvc"))
			{
				Assert.Equal("47777", d.QueryAdminValue("CommPort"));
				Assert.Null(d.QueryAdminValue("NoSuchSetting"));
			}
		}

		[Fact]
		public void ASignalledErrorArrivesWithItsMessage()
		{
			using (database d = new database("csvc"))
			{
				// frank with an empty membership string makes the procedure raise
				// ERRTAG_USER_NOROLE.
				SqlParameter[] p = Redirect("frank@example.local", "");
				EDAE_DatabaseException e = Assert.Throws<EDAE_DatabaseException>(() => d.ExecuteQuery("usp_dae_getredirect", p));
				// Mono's SqlException.Message repeats the server's text on a second line.
				Assert.StartsWith("Stored Procedure Failed (ExecuteQuery usp_dae_getredirect): ERRTAG_USER_NOROLE no role for frank@example.local", e.Message);
				// A failed call leaves the parameters free for the caller's next call.
				e = Assert.Throws<EDAE_DatabaseException>(() => d.ExecuteNonQuery("usp_dae_getredirect", p));
				Assert.StartsWith("Stored Procedure Failed (ExecuteNonQuery usp_dae_getredirect): ERRTAG_USER_NOROLE", e.Message);
				// The same array, now failed twice, is edited in place and succeeds, which shows
				// that the failed calls released it.
				p[0].Value = "alice@example.local"; p[2].Value = "DAE Office|";
				Assert.Equal(2, d.ExecuteQuery("usp_dae_getredirect", p).Tables.Count);
			}
		}
	}
}
