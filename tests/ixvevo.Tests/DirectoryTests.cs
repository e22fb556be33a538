/*
 * Checks directory lookups through ldapRoles, directory browsing through BackgroundSearch,
 * password checks through authentication, License's return codes, and DBCSNormalize. ldapRoles
 * reports an account's state in m_UserExists, where 0 means usable, and holds group names in lower
 * case. When its second argument is true, it resolves the names only and loads no groups.
 * WriteCredential stores the account that BackgroundSearch uses, under a registry key, before each
 * search runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using Xunit;
using ixvevo.dae;

namespace ixvevo.Tests
{
	// Directory, logon, licence and string jobs of the library, with the directory stand-in
	// (stubs/directory), the SQL Server stand-in and the Windows-DLL stand-in running.
	public class DirectoryTests
	{
		[Fact]
		public void LdapRolesLoadsAUserOfAnApplicationGroup()
		{
			ldapRoles alice = new ldapRoles("EXAMPLE\\alice", false);
			Assert.Equal(0, alice.m_UserExists);
			Assert.Equal("alice@example.local", alice.m_userPrincipalName);
			Assert.Equal("alice@example.local", alice.UserAsUPN);
			// Groups hold lower-case names, yet IsUserInGroup below matches "DAE Office", so
			// membership checks do not depend on case.
			Assert.Contains("dae office", alice.Groups.ToArray());
			Assert.Contains("head office", alice.Groups.ToArray());
			Assert.DoesNotContain("dae engineering", alice.Groups.ToArray());
			Assert.False(alice.m_administrator);
			Assert.True(alice.IsUserInGroup("DAE Office"));
		}

		[Fact]
		public void LdapRolesReadsTheRolesFromTheDatabase()
		{
			// admin is in Domain Admins, a member of the administrative role Administrator.
			ldapRoles admin = new ldapRoles("EXAMPLE\\admin", false);
			Assert.Equal(0, admin.m_UserExists);
			Assert.True(admin.m_administrator);
			// m_administrator comes from the role in the database, while m_adminGroup stays false,
			// so the two flags are set independently.
			Assert.False(admin.m_adminGroup);
		}

		/// <summary>
		/// Each unusable account sets its own single bit in m_UserExists. None of them gets groups
		/// or a UPN.
		/// </summary>
		[Theory]
		[InlineData("EXAMPLE\\nobody", 0x1)]
		[InlineData("EXAMPLE\\carol", 0x2)]
		[InlineData("EXAMPLE\\dave", 0x4)]
		[InlineData("EXAMPLE\\erin", 0x10)]
		public void LdapRolesFlagsAccountsThatCannotSignIn(string user, int flag)
		{
			ldapRoles roles = new ldapRoles(user, false);
			Assert.Equal(flag, roles.m_UserExists);
			Assert.Null(roles.Groups);
			Assert.Equal("", roles.m_userPrincipalName);
			Assert.False(roles.IsUserInGroup("DAE Office"));
		}

		[Fact]
		public void LdapRolesTranslateOnlyResolvesTheNames()
		{
			ldapRoles bob = new ldapRoles("bob@example.local", true);
			Assert.Equal(0, bob.m_UserExists);
			Assert.Equal("bob@example.local", bob.m_userPrincipalName);
			// In translate-only mode, the UPN given is resolved back to the DOMAIN\name form.
			Assert.Equal("EXAMPLE\\bob", bob.UserAsUID);
			Assert.Null(bob.Groups);
			Assert.False(bob.IsUserInGroup("DAE Office"));
		}

		const string CredentialKey = @"SOFTWARE\Velvito-Calmelix\SAM\identity\ASPNET_SETREG";

		/// <summary>
		/// Both values are encrypted with DPAPI at machine scope and no entropy, so the reader must
		/// decrypt with the same scope and no entropy.
		/// </summary>
		static void WriteCredential(string user, string password)
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CredentialKey))
			{
				key.SetValue("userName", ProtectedData.Protect(Encoding.UTF8.GetBytes(user), null, DataProtectionScope.LocalMachine));
				key.SetValue("password", ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.LocalMachine));
			}
		}

		/// <summary>
		/// The columns give the shape of the DataView that BackgroundSearch fills. Selected is a
		/// bool, and every other column is a string.
		/// </summary>
		static DataTable BrowseTable()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Selected", typeof(bool));
			foreach (string column in new[] { "UPNName", "DisplayName", "Email", "Phone", "Address", "City", "Country", "LastName", "FirstName", "DomainUserName" })
				table.Columns.Add(column, typeof(string));
			return table;
		}

		/// <summary>
		/// SearchOU "0", "1" and "2" come with a filter for users, groups and organizational units.
		/// For groups and units, UPNName holds the object's name.
		/// </summary>
		[Theory]
		[InlineData("0", "(objectClass=user)", "admin@example.local,alice@example.local,bob@example.local,frank@example.local,grace@example.local")]
		[InlineData("1", "(objectClass=group)", "DAE Engineering,DAE Lab,DAE Office")]
		[InlineData("2", "(objectClass=organizationalUnit)", "Branch,Head Office,Staff")]
		public void BackgroundSearchBrowsesTheDirectory(string searchOU, string filter, string expected)
		{
			WriteCredential("EXAMPLE\\alice", "secret");
			BackgroundSearch search = new BackgroundSearch();
			search.ADDomainName = "";
			search.SearchOU = searchOU;
			search.FilterString = filter;
			search.PropertiesToLoad = new[] { "cn", "ou", "description", "mail", "sn", "givenName", "displayName", "userPrincipalName", "sAMAccountName", "userAccountControl", "lockoutTime", "accountExpires" };
			search.dv = BrowseTable().DefaultView;
			List<bool> events = new List<bool>();
			// Each event records its finished flag. The assertion below expects exactly one event,
			// with finished true, once StartSearch returns.
			search.ResultFound += (dv, finished) => events.Add(finished);

			search.StartSearch();

			Assert.Equal(new[] { true }, events.ToArray());
			Assert.True(search.finishedSearch);
			List<string> names = new List<string>();
			foreach (DataRowView row in search.dv)
				names.Add(row["UPNName"].ToString());
			// An ordinal sort makes the joined list independent of the directory's order and of
			// the culture.
			names.Sort(StringComparer.Ordinal);
			Assert.Equal(expected, string.Join(",", names));
			if (searchOU == "0")
			{
				search.dv.RowFilter = "UPNName = 'alice@example.local'";
				// The filter narrows the view to alice's row, which must carry her DOMAIN\name
				// form.
				Assert.Equal("EXAMPLE\\alice", search.dv[0]["DomainUserName"]);
			}
		}

		[Fact]
		public void AuthenticationTellsAGoodFromAnEmptyPassword()
		{
			authentication good = new authentication("EXAMPLE\\alice", "secret");
			Assert.True(good.Authenticated);
			Assert.Equal("Ok", good.Status);

			authentication empty = new authentication("EXAMPLE\\alice", "");
			Assert.False(empty.Authenticated);
			// Trim allows for whitespace around the system's message text.
			Assert.Equal("The user name or password is incorrect.", empty.Status.Trim());
		}

		[Fact]
		public void LicenceIsRefused()
		{
			License licence = new License();
			// Each call with a password returns 1.
			Assert.Equal(1, licence.ASMLockKeyUse("EXAMPLE\\alice", "secret"));
			Assert.Equal(1, licence.ASMEnumerateKeys("EXAMPLE\\alice", "secret", 0));
			Assert.Equal(1, licence.ASMDecodeKey("EXAMPLE\\alice", "secret"));
			Assert.Equal(1, licence.ASMGetHelpAbout("EXAMPLE\\alice", "secret"));
			// Without a Windows logon the licence DLL is not asked at all.
			Assert.Equal(1001, licence.ASMLockKeyUse("EXAMPLE\\alice", ""));
		}

		[Fact]
		public void DBCSNormalizeMakesJapaneseFullWidthHalfWidth()
		{
			// 1041 turns full-width letters and digits into half-width ones, while 1033 returns
			// the input unchanged.
			Assert.Equal("ABC123", utility.DBCSNormalize("ＡＢＣ１２３", 1041));
			Assert.Equal("ＡＢＣ", utility.DBCSNormalize("ＡＢＣ", 1033));
		}
	}
}
