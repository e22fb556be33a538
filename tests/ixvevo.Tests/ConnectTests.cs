/*
 * Drives the web client through a Browser and checks the Remote Desktop control's parameters on
 * Connect.aspx against the seeded policies. Each Connect call logs a user in with the form choices
 * in Preferences, optionally posts a role choice, and fetches the page. It then turns every
 * `<param>` pair into a dictionary, which AssertParams checks pair by pair. Data.SetConfigItem
 * rewrites a WebConfig row directly in SQL, and the end-page test calls it before logging in.
 * Because the tests share the seeded rows, they sit in the "services" collection and run one after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ixvevo.Tests
{
	/// <summary>The demo data the web client tests rest on (database/3-seed.sql).</summary>
	public static class Data
	{
		public const string Motd1033 = "Welcome to the EXAMPLE remote desktops.";
		public const string Motd1041 = "EXAMPLE \u30ea\u30e2\u30fc\u30c8 \u30c7\u30b9\u30af\u30c8\u30c3\u30d7\u3078\u3088\u3046\u3053\u305d\u3002";
		public const string UnknownUserFault = "The user name could not be validated in the directory.";

		/// <summary>
		/// Updates only the row for this name whose ConfigLCID is 0. If no such row exists, nothing
		/// changes and no error is raised. Each call opens its own connection, and the using blocks
		/// dispose of it.
		/// </summary>
		public static void SetConfigItem(string name, string value)
		{
			using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1,1433;Initial Catalog=dae;User ID=dae;Password=dae"))
			using (SqlCommand cmd = new SqlCommand("UPDATE WebConfig SET Value = @value WHERE ConfigName = @name AND ConfigLCID = 0", c)) {
				cmd.Parameters.AddWithValue("@value", value);
				cmd.Parameters.AddWithValue("@name", name);
				c.Open();
				cmd.ExecuteNonQuery();
			}
		}
	}

	// the service tests use the same demo rows and resources: run one after another
	[Collection("services")]
	public class ConnectTests
	{
		// the user's choices on the login form, each unlike the server's policy (3-seed.sql policies 1 and 2)
		static readonly string[] Preferences = { "tb_resolution", "800 x 600", "cbDepth", "16-bit (high color)", "cbDisplayCBar", "on", "cbDisplayBG", null,
			"cbDisplayDrag", null, "cbDisplayAnim", null, "cbDisplayTheme", null, "cbDisplayCache", null, "audio", "rbAudioNone", "keys", "rbKeyLocal",
			"cbMapDrives", null, "cbMapPrinters", null, "cbMapSmartcards", null, "cbMapPorts", null };

		/// <summary>
		/// A null role skips the role form post, so the user goes straight to Connect.aspx with
		/// whatever the server picks.
		/// </summary>
		static Dictionary<string, string> Connect(Browser b, string user, string role)
		{
			b.Login(user, Preferences);
			if (role != null) b.Post("page_type", "rolesubmit", "role_name", role);
			string page = b.Get("/webclient/Connect.aspx");
			// This check runs before parsing, so an error page fails here rather than later as a
			// missing dictionary key.
			Assert.Contains("<object id=\"MsRdpClient\"", page);
			// ToDictionary throws on a repeated param name, so a page that emits one twice fails
			// the test. The pattern also skips any value that contains a double quote.
			return Regex.Matches(page, "<param name=\"(\\w+)\" value=\"([^\"]*)\">").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
		}

		/// <summary>
		/// Expected holds flat name/value pairs. Comparing "name=value" strings makes a failure
		/// show which parameter differs. A name the page lacks throws KeyNotFoundException, and an
		/// odd-length list throws on the last name.
		/// </summary>
		static void AssertParams(Dictionary<string, string> actual, params string[] expected)
		{
			for (int i = 0; i < expected.Length; i += 2) Assert.Equal(expected[i] + "=" + expected[i + 1], expected[i] + "=" + actual[expected[i]]);
		}

		[Fact]
		public void UserPreferencesWinWhereThePolicyLetsThemOverride()
		{
			Browser b = new Browser();
			b.Open();
			Dictionary<string, string> p = Connect(b, "alice", null);
			// the Office policy (policy 1) lets the user override every element
			Assert.Matches("^127\\.0\\.0\\.1[12]$", p["Server"]); // ws-office-1 or -2, whichever is free
			// Preferences' "800 x 600" arrives as DesktopWidth 800 and DesktopHeight 600, and
			// "16-bit (high color)" as ColorDepth 16.
			AssertParams(p, "UserName", "alice", "Domain", "EXAMPLE", "FullScreen", "0", "DesktopWidth", "800", "DesktopHeight", "600",
				"ColorDepth", "16", "DisplayConnectionBar", "1", "PerformanceFlags", "15", "BitmapPersistence", "0", "Compress", "1", "EnableAutoReconnect", "0",
				"RedirectDrives", "0", "RedirectPrinters", "0", "RedirectPorts", "0", "RedirectSmartCards", "0", "AudioRedirectionMode", "2", "KeyboardHookMode", "0",
				"SmartSizing", "0", "LanguageID", "1033");
		}

		[Fact]
		public void ServerPolicyWinsWhereItAllowsNoOverride()
		{
			Browser b = new Browser();
			b.Open();
			// bob posts the same Preferences as alice, but every value asserted below is the
			// policy's, e.g. 1024 x 768 rather than 800 x 600.
			Dictionary<string, string> p = Connect(b, "bob", "Engineering");
			// the Engineering policy's values (policy 2): nothing of the user's choice gets through
			AssertParams(p, "Server", "127.0.0.21", "UserName", "bob", "Domain", "EXAMPLE", "FullScreen", "0", "DesktopWidth", "1024", "DesktopHeight", "768",
				"ColorDepth", "8", "DisplayConnectionBar", "0", "PerformanceFlags", "0", "BitmapPersistence", "1", "Compress", "1", "EnableAutoReconnect", "1",
				"RedirectDrives", "1", "RedirectPrinters", "1", "RedirectPorts", "1", "RedirectSmartCards", "1", "AudioRedirectionMode", "1", "KeyboardHookMode", "2",
				"SmartSizing", "1");
		}

		[Fact]
		public void JapaneseUserGetsTheJapaneseCodeBase()
		{
			Browser b = new Browser();
			b.Open();
			// The language is posted before login, so the session already carries 1041 when
			// Connect.aspx renders.
			b.Post("page_type", "language", "CodePageOverride", "1041");
			Connect(b, "alice", null);
			// b.Page still holds the last page fetched, which is Connect.aspx from the Connect
			// call.
			Assert.Contains("codeBase=\"/webclient/ms/1041/msrdp.cab#version=5,2,3790,0\"", b.Page);
			Assert.Contains("<param name=\"LanguageID\" value=\"1041\">", b.Page);
		}

		[Fact]
		public void ExpiredSessionGoesToTheErrorPage()
		{
			// A new Browser that was never opened or logged in has no session, so the server
			// answers with its expiry text instead of the control.
			string page = new Browser().Get("/webclient/Connect.aspx");
			Assert.Contains("Your session has expired due to inactivity.", page);
			Assert.DoesNotContain("<object", page);
		}

		[Fact]
		public void EndPageSmartCardValuesFollowTheDatabase()
		{
			// The two runs swap the values, so a page that ignores either setting, or swaps them,
			// fails in one run. The test leaves the settings at the second pair.
			foreach (string[] v in new[] { new[] { "0", "1" }, new[] { "1", "0" } }) {
				Data.SetConfigItem("AutoDisconnectOnSCEject", v[0]);
				Data.SetConfigItem("AutoConnectOnSCInsert", v[1]);
				Browser b = new Browser();
				b.Open();
				string page = b.Login("alice");
				Assert.Contains("var SCAutoDisconnect = " + v[0] + ";", page);
				Assert.Contains("var SCAutoConnect = " + v[1] + ";", page);
			}
		}

		[Fact]
		public void RootSendsTheBrowserToTheWebClient()
		{
			string page = new Browser().Get("/");
			// The refresh must point at Browser.Base plus /webclient, with a delay of 0.
			Assert.Contains("<meta http-equiv=\"refresh\" content=\"0; url=" + Browser.Base + "/webclient\">", page);
		}
	}
}
