using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using Xunit;
using ixvevo.dae;
using Service = ixvevo.dae.service.client;
using Proxy = ixvevo.dae.autogen;

namespace ixvevo.Tests
{
	// The client service (004) through the web client's SOAP proxy against the site under xsp4, and the rules it rests on.
	public class ClientServiceTests
	{
		// seeded by database/3-seed.sql
		const int OfficeDepth = 8;
		const string Motd = "Welcome to the EXAMPLE remote desktops.";

		/// <summary>
		/// The C# escape yields one backslash, so a user becomes "EXAMPLE\bob".
		/// </summary>
		const string Domain = "EXAMPLE\\";

		/// <summary>
		/// Asks for a redirect with LCID 1033 (en-US), the client name "services-test" and the time
		/// ServiceSite.Utc gives.
		/// </summary>
		static Proxy.RedirectDocument Ask(string user)
		{
			return ServiceSite.Client().RequestRedirectL(Domain + user, 1033, "services-test", ServiceSite.Utc());
		}

		/// <summary>
		/// Same request as Ask, but names the role, as a client does after receiving a role list.
		/// </summary>
		static Proxy.RedirectDocument AskForRole(string user, string role)
		{
			return ServiceSite.Client().RequestRedirectByRoleL(Domain + user, role, 1033, "services-test", ServiceSite.Utc());
		}

		[Fact]
		public void OneRoleGivesTheRedirectWithItsPolicy()
		{
			Proxy.RedirectDocument doc = Ask("alice");
			Assert.Equal(Proxy.RedirectDocumentType.RedirectDocument, doc.DocumentType);
			// Either address is accepted, so the test does not depend on which free resource the
			// service picks.
			Assert.Contains(doc.RedirectAddress, new[] { "127.0.0.11", "127.0.0.12" });
			Assert.Equal(3389, doc.RedirectPort);
			Assert.Equal(OfficeDepth, doc.Policy.Display.Depth);
		}

		[Fact]
		public void TwoRolesGiveTheRoleList()
		{
			Proxy.RedirectDocument doc = Ask("bob");
			Assert.Equal(Proxy.RedirectDocumentType.RoleDocument, doc.DocumentType);
			// Sorted so the order the service lists roles in does not matter.
			Assert.Equal(new[] { "Engineering", "Office" }, doc.Roles.Select(r => r.Name).OrderBy(n => n).ToArray());
			Assert.Null(doc.RedirectAddress);
		}

		[Fact]
		public void ARoleOfTheListGivesTheRedirect()
		{
			Proxy.RedirectDocument doc = AskForRole("bob", "Engineering");
			Assert.Equal(Proxy.RedirectDocumentType.RedirectDocument, doc.DocumentType);
			Assert.Equal("127.0.0.21", doc.RedirectAddress);
			Assert.Equal(3390, doc.RedirectPort);
			Assert.Equal("C:\\Tools\\cad.exe", doc.Policy.RunExec.V);
		}

		// Each refusal comes back as an Error document with the localized text and is written to the audit log.
		[Theory]
		[InlineData("nobody", "The user name could not be validated in the directory.")]
		[InlineData("carol", "The user account is disabled.")]
		[InlineData("frank", "No role is assigned to this user.")]
		[InlineData("grace", "No resource of the requested role is free at this time.")]
		public void RefusalsComeBackAsFaults(string user, string text)
		{
			// Audited looks only at rows after this id, so earlier refusals cannot satisfy the
			// check.
			int last = ServiceSite.LastAuditId();
			Proxy.RedirectDocument doc = Ask(user);
			Assert.Equal(Proxy.RedirectDocumentType.Error, doc.DocumentType);
			Assert.Equal(text, doc.Fault);
			// The audited text is the prefix "Logon request of user EXAMPLE\<user>: " followed by
			// the same localized text the client got.
			Assert.True(ServiceSite.Audited(last, Domain + user, "Logon request of user " + Domain + user + ": " + text));
		}

		// The DAS stand-in reports bob's session on ws-eng-1: every try resyncs the resource, then the request fails.
		[Fact]
		public void ASessionOnTheResourceGivesNoCandidate()
		{
			// Keeps the current sessions file (empty when absent) so it can be written back
			// unchanged.
			string sessions = File.Exists(ServiceSite.DasSessions) ? File.ReadAllText(ServiceSite.DasSessions) : "";
			long before = ServiceSite.DasLogLength();
			int last = ServiceSite.LastAuditId();
			Proxy.RedirectDocument doc;
			File.WriteAllText(ServiceSite.DasSessions, sessions + "127.0.0.21 EXAMPLE\\bob\n");
			try
			{
				doc = AskForRole("bob", "Engineering");
			}
			finally
			{
				File.WriteAllText(ServiceSite.DasSessions, sessions);
				ServiceSite.Sql("UPDATE Resources SET SyncPending = 0, SyncSent = NULL WHERE Address = '127.0.0.21'");
			}
			Assert.Equal(Proxy.RedirectDocumentType.Error, doc.DocumentType);
			Assert.Equal("No resource is available to connect to. Please try again later.", doc.Fault);
			string calls = ServiceSite.DasCallsSince(before);
			// Counted by line prefix, so calls for other addresses are not included.
			Assert.Equal(11, calls.Split('\n').Count(l => l.StartsWith("GetRdpUsers 127.0.0.21 ")));
			Assert.Equal(11, calls.Split('\n').Count(l => l.StartsWith("Submit 127.0.0.21 ")));
			Assert.True(ServiceSite.Audited(last, "EXAMPLE\\bob", "Logon request of user EXAMPLE\\bob: No usable resource was found for user EXAMPLE\\bob after all retries."));
		}

		// ws-office-2 was resynced earlier; the DAS stand-in reports a session on ws-office-1: the retry moves on to ws-office-2.
		[Fact]
		public void ARetryMovesOnPastTheResourceItJustResynced()
		{
			string sessions = File.Exists(ServiceSite.DasSessions) ? File.ReadAllText(ServiceSite.DasSessions) : "";
			Proxy.RedirectDocument doc;
			ServiceSite.Sql("CALL usp_dae_setSyncInfo('127.0.0.12', 1)");
			File.WriteAllText(ServiceSite.DasSessions, sessions + "127.0.0.11 EXAMPLE\\alice\n");
			try
			{
				doc = Ask("alice");
			}
			finally
			{
				File.WriteAllText(ServiceSite.DasSessions, sessions);
				// Resets both resources, since the request may have marked either.
				ServiceSite.Sql("UPDATE Resources SET SyncPending = 0, SyncSent = NULL WHERE Address IN ('127.0.0.11', '127.0.0.12')");
			}
			Assert.Equal(Proxy.RedirectDocumentType.RedirectDocument, doc.DocumentType);
			Assert.Equal("127.0.0.12", doc.RedirectAddress);
		}

		[Fact]
		public void ConfigItemsComeByLanguage()
		{
			Assert.Equal(Motd, ServiceSite.Client().GetWCConfigItem(1033, "motd"));
			// An unknown item gives null rather than an error.
			Assert.Null(ServiceSite.Client().GetWCConfigItem(1033, "no-such-item"));
		}

		// Reconfigure re-reads CommPort (the port handed to the DAS) and ClientPreconnectCheck (0: no pre-check).
		[Fact]
		public void ReconfigureRereadsTheSettings()
		{
			long before = ServiceSite.DasLogLength();
			string calls1, calls2;
			try
			{
				// The service reads the new port only once Reconfigure has run.
				ServiceSite.Sql("UPDATE AdminConfigurations SET FieldValue = '47778' WHERE FieldName = 'CommPort'");
				ServiceSite.Client().Reconfigure();
				Assert.Equal(Proxy.RedirectDocumentType.RedirectDocument, AskForRole("bob", "Engineering").DocumentType);
				calls1 = ServiceSite.DasCallsSince(before);
				// Taken again so calls2 holds only the second request's calls.
				before = ServiceSite.DasLogLength();
				// With the pre-check off, the second request must make no GetRdpUsers call, as
				// checked below.
				ServiceSite.Sql("UPDATE AdminConfigurations SET FieldValue = '0' WHERE FieldName = 'ClientPreconnectCheck'");
				ServiceSite.Client().Reconfigure();
				Assert.Equal(Proxy.RedirectDocumentType.RedirectDocument, AskForRole("bob", "Engineering").DocumentType);
				calls2 = ServiceSite.DasCallsSince(before);
			}
			finally
			{
				// Restores the values the later tests expect (47777 and 1) and reconfigures again
				// so the service holds them too.
				ServiceSite.Sql("UPDATE AdminConfigurations SET FieldValue = '47777' WHERE FieldName = 'CommPort'");
				ServiceSite.Sql("UPDATE AdminConfigurations SET FieldValue = '1' WHERE FieldName = 'ClientPreconnectCheck'");
				ServiceSite.Client().Reconfigure();
			}
			Assert.Contains("GetRdpUsers 127.0.0.21 47778 ", calls1);
			Assert.DoesNotContain("GetRdpUsers 127.0.0.21 ", calls2);
		}

		[Fact]
		public void DenyPageRendersInEnglish()
		{
			// Fetches the page with an Accept-Language of en-US.
			string html = ServiceSite.Get("/client/deny.aspx", "en-US");
			Assert.Contains("<span id=\"id_Title\">Access denied</span>", html);
			Assert.Contains("<span id=\"id_Text\">The server refused this request.</span>", html);
			Assert.Contains(">Request blocked</h3>", html);
			// A request without Accept-Language keeps the default culture.
			Assert.Contains("<span id=\"id_Title\">Access denied</span>", ServiceSite.Get("/client/deny.aspx", null));
		}

		// With DetectNetwork on, the first address of AddressList inside the client network is handed out.
		[Fact]
		public void DetectNetworkPicksFromTheAddressList()
		{
			Proxy.RedirectDocument doc;
			object mask = ServiceSite.Sql("SELECT ClientMask FROM Resources WHERE ResourceID = 'ws-eng-1'");
			object list = ServiceSite.Sql("SELECT AddressList FROM Resources WHERE ResourceID = 'ws-eng-1'");
			ServiceSite.Sql("UPDATE Resources SET ClientMask = '255.255.0.0', AddressList = '127.1.0.21 127.0.0.22 127.0.0.23' WHERE ResourceID = 'ws-eng-1'");
			try
			{
				doc = AskForRole("bob", "Engineering");
			}
			finally
			{
				// The saved values go back as parameters, so they are written as they were read.
				ServiceSite.Sql("UPDATE Resources SET ClientMask = @p0, AddressList = @p1 WHERE ResourceID = 'ws-eng-1'", mask, list);
			}
			Assert.Equal("127.0.0.22", doc.RedirectAddress);
		}

		/// <summary>
		/// Returns a service after Configure has run as far as it gets without a database. The
		/// reflection tests below use it.
		/// </summary>
		static Service.DaeServiceClient ConfiguredService()
		{
			// Configure sets up the resource manager first; reading the settings needs the database (not asked here).
			Record.Exception(() => Service.DaeServiceClient.Configure());
			return new Service.DaeServiceClient();
		}

		// TagToLocalizedMessage turns the procedure's tags into the service's texts; other tags stay as they are.
		[Fact]
		public void TagToLocalizedMessageMapsBothTags()
		{
			Service.DaeServiceClient svc = ConfiguredService();
			// Selects the private instance overload by its exact (string, CultureInfo) signature.
			MethodInfo tag = typeof(Service.DaeServiceClient).GetMethod("TagToLocalizedMessage", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(string), typeof(CultureInfo) }, null);
			CultureInfo en = new CultureInfo(1033);
			Assert.Equal("No role is assigned to this user.", tag.Invoke(svc, new object[] { "ERRTAG_USER_NOROLE EXAMPLE\\frank", en }));
			// The tag is found at the end of the text as well as at its start.
			Assert.Equal("No resource of the requested role is free at this time.", tag.Invoke(svc, new object[] { "no resource: ERRTAG_USER_OOR", en }));
			// An unknown tag comes back alone, without the words after it.
			Assert.Equal("ERRTAG_OTHER", tag.Invoke(svc, new object[] { "ERRTAG_OTHER x", en }));
		}

		[Fact]
		public void ScrubDropsTheProcedureNoise()
		{
			Service.DaeServiceClient svc = new Service.DaeServiceClient();
			// Everything up to and including the procedure name is dropped.
			Assert.Equal("ERRTAG_USER_OOR", svc.Scrub("Stored Procedure Failed usp_dae_getredirect: ERRTAG_USER_OOR"));
			Assert.Equal("Stored Procedure Failed", svc.Scrub("Stored Procedure Failed"));
			// Text without the procedure part comes back unchanged.
			Assert.Equal("Timeout: x", svc.Scrub("Timeout: x"));
		}

		// CopyPolicy sets each element's override flag from its bit of OverrideBits; NoOverride clears the global flag.
		[Fact]
		public void CopyPolicyTakesTheOverrideBits()
		{
			DataTable t = new DataTable();
			foreach (string c in "OverrideBits DisplayAnimation DisplayFullDrag DisplayTheme DisplayWallpaper DisplayConnBar CacheBitmaps ScreenDepth FullScreen SmartSizing ResolutionX ResolutionY EnableCompression AutoReconnect RedirectPrinters RedirectPorts RedirectDrives RedirectSmartcards SoundLocation KeysLocation".Split(' '))
				t.Columns.Add(c, typeof(int));
			t.Columns.Add("NoOverride", typeof(bool));
			t.Columns.Add("RunExec", typeof(string));
			t.Columns.Add("RunDirectory", typeof(string));
			DataRow r = t.NewRow();
			foreach (DataColumn c in t.Columns) r[c] = c.DataType == typeof(int) ? (object)1 : DBNull.Value;
			// Bits 2, 8, 128, 2048 and 32768 are 1<<1, 1<<3, 1<<7, 1<<11 and 1<<15. In the
			// asserted list, element i follows bit 1<<(i+1), giving 1 at Animation, Themes,
			// Display, DrivesOverride and KeyLocation.
			r["OverrideBits"] = 2 | 8 | 128 | 2048 | 32768;
			// False leaves GlobalOverride at 1, as asserted below.
			r["NoOverride"] = false;
			t.Rows.Add(r);
			DataSet ds = new DataSet();
			// The empty first table puts the policy table at index 1, the index passed below.
			ds.Tables.Add(new DataTable());
			ds.Tables.Add(t);
			// Kept as an array so the RedirectDocument filled by the reflected call can be read
			// back from args[2].
			object[] args = { ds, 1, new RedirectDocument() };
			typeof(Service.DaeServiceClient).GetMethod("CopyPolicy", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Service.DaeServiceClient(), args);
			Policy p = ((RedirectDocument)args[2]).ActivePolicy;
			Assert.Equal(1, p.GlobalOverride);
			Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1, 0, 0, 0, 1 }, new[] { p.Animation.Override, p.FullDrag.Override, p.Themes.Override,
				p.Wallpaper.Override, p.Connectionbar.Override, p.Caching.Override, p.Display.Override, p.Compression.Override, p.AutoReconnect.Override,
				p.Redirect.PrintersOverride, p.Redirect.PortsOverride, p.Redirect.DrivesOverride, p.Redirect.SmartcardsOverride, p.SoundLocation.Override, p.KeyLocation.Override });
			// RunExec was DBNull in the row and comes out as an empty string.
			Assert.Equal("", p.RunExec.Value);
		}
	}
}
