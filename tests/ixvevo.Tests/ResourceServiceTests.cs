using System;
using System.Collections.Generic;
using Xunit;
using Proxy = ixvevo.dae.autogen;

namespace ixvevo.Tests
{
	// The resource service (009) through its SOAP proxy against the site under xsp4. The tests register their own
	// resource (serial SVC-TEST-1, role Lab, 127.0.0.32) and delete it afterwards.
	public class ResourceServiceTests : IDisposable
	{
		const string Id = "svc-test-1";

		public void Dispose()
		{
			ServiceSite.Sql("DELETE FROM ResourceRoles WHERE ResourceID = @p0", Id);
			ServiceSite.Sql("DELETE FROM Resources WHERE ResourceID = @p0", Id);
		}

		static Proxy.EventDetail Detail(string serial, params string[] roles)
		{
			Proxy.EventDetail d = new Proxy.EventDetail();
			d.Hostname = "ws-svc-test"; d.Layer3Address = "127.0.0.32"; d.Description = "test resource";
			d.ServicePort = 3389; d.SerialTag = serial; d.AssetTag = "AT-SVC"; d.Layer2Address = "00-00-00-00-00-31";
			d.SubnetMasks = "255.0.0.0"; d.Gateways = "127.0.0.1"; d.RoleList = roles;
			d.ActiveUsers = new Proxy.EventUser[0];
			d.Rack = d.Enclosure = d.Bay = "*UNKNOWN";
			return d;
		}

		static Proxy.GenericResult Register(Proxy.RemoteEvent e, Proxy.EventDetail d)
		{
			return ServiceSite.Resource().RegisterEventL(e, d, Proxy.RemoteEventReason.EventFired, 1033, "services-test");
		}

		static List<string> Roles()
		{
			List<string> roles = new List<string>();
			foreach (System.Data.DataRow r in ServiceSite.Table("SELECT RID FROM ResourceRoles WHERE ResourceID = @p0 ORDER BY RID", Id).Rows)
				roles.Add((string)r[0]);
			return roles;
		}

		// After Reconfigure, a Startup event without users is recorded under the serial tag (the ID format's default),
		// and the client service hands the resource out to a user of its role.
		[Fact]
		public void StartupIsRegisteredAndTheResourceHandedOut()
		{
			ServiceSite.Resource().Reconfigure();
			Proxy.GenericResult res = Register(Proxy.RemoteEvent.Startup, Detail(" SVC-TEST-1 ", "Lab"));
			Assert.Equal(0u, res.Code);
			Assert.Equal("OK", res.Description);
			Assert.Equal("127.0.0.32", ServiceSite.Sql("SELECT Address FROM Resources WHERE ResourceID = @p0", Id));

			Proxy.RedirectDocument doc = ServiceSite.Client().RequestRedirectL("EXAMPLE\\grace", 1033, "services-test", ServiceSite.Utc());
			Assert.Equal(Proxy.RedirectDocumentType.RedirectDocument, doc.DocumentType);
			Assert.Equal("127.0.0.32", doc.RedirectAddress);
		}

		// The role list goes to the database without repeats, and ';' inside a name becomes a blank.
		[Fact]
		public void RoleListIsFormatted()
		{
			Assert.Equal(0u, Register(Proxy.RemoteEvent.Startup, Detail("SVC-TEST-1", "Lab", "Lab", "Lab;Night")).Code);
			Assert.Equal(new List<string> { "Lab", "Lab Night" }, Roles());
		}

		// A logged-on user is stored with the UPN from the directory.
		[Fact]
		public void UserLogonStoresTheUpn()
		{
			Proxy.EventDetail d = Detail("SVC-TEST-1", "Lab");
			Proxy.EventUser u = new Proxy.EventUser();
			u.UserName = "grace"; u.UserDomain = "EXAMPLE"; u.ClientName = "client-pc"; u.ClientAddress = "127.0.0.41";
			u.ServiceLine = "RDP-Tcp#1"; u.ServiceID = 2; u.LogonTime = "2026-01-02 03:04:05"; u.IdleTime = 0;
			u.SessionState = Proxy.SessionState.InUseActive;
			d.ActiveUsers = new[] { u };
			Assert.Equal(0u, Register(Proxy.RemoteEvent.UserLogon, d).Code);
			Assert.Equal("grace@example.local", ServiceSite.Sql("SELECT UPN FROM Resources WHERE ResourceID = @p0", Id));
			Assert.Equal("127.0.0.41", ServiceSite.Sql("SELECT ClientAddress FROM Resources WHERE ResourceID = @p0", Id));
		}

		// A registration the database refuses (empty resource ID), or one refused before it (no description), is answered
		// with uint.MaxValue and audited.
		[Fact]
		public void RefusedRegistrationIsReportedAndAudited()
		{
			int last = ServiceSite.LastAuditId();
			Proxy.GenericResult res = Register(Proxy.RemoteEvent.Startup, Detail("", "Lab"));
			Assert.Equal(uint.MaxValue, res.Code);
			Assert.StartsWith("Registration of resource ws-svc-test / 127.0.0.32 failed: ", res.Description);
			Assert.True(ServiceSite.Audited(last, "ws-svc-test / 127.0.0.32", res.Description));

			Proxy.EventDetail d = Detail("SVC-TEST-1", "Lab");
			d.Description = null;
			res = Register(Proxy.RemoteEvent.Startup, d);
			Assert.Equal(uint.MaxValue, res.Code);
			Assert.DoesNotContain("usp_dae_register", res.Description);
			Assert.True(ServiceSite.Audited(last, "ws-svc-test / 127.0.0.32", res.Description));
		}

		[Fact]
		public void DenyPageRendersInEnglish()
		{
			string html = ServiceSite.Get("/resource/deny.aspx", "en-US");
			Assert.Contains("<span id=\"id_Title\">Access denied</span>", html);
			Assert.Contains("<span id=\"id_SubTitle\">Request blocked</span>", html);
		}
	}
}
