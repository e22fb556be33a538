/*
 * Drives a running web client over HTTP as one fixed browser would, then checks the returned HTML
 * and cookies. Browser keeps a cookie jar and the last response body in Page. Post rebuilds the
 * form from Page, so it must follow Open, Get or an earlier Post on the same instance. Form,
 * Attributes and Options read the HTML with regular expressions. The tests cover the login page,
 * the rejection and disabled pages, role choice, remembered settings, the language switch and
 * Utility.ScaleResolution.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using ixvevo.dae.webclient;

namespace ixvevo.Tests
{
	/// <summary>A browser as the web client's users have it: IE 6 on Windows XP, en-US, cookies, the page's form posted back.</summary>
	public class Browser
	{
		public static readonly string Base = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("DAE_PORT") ?? "8080");
		public const string IE6 = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
		/// <summary>
		/// One jar per Browser, so cookies set by a login come back on every later request from
		/// that instance.
		/// </summary>
		public CookieContainer Jar = new CookieContainer();
		public string UserAgent = IE6;
		public string Language = "en-US";
		/// <summary>
		/// Overwritten by every completed request and read by Post to rebuild the form.
		/// </summary>
		public string Page = "";
		public string Site = Base;
		/// <summary>
		/// Post always sends here, whatever action the page's form names.
		/// </summary>
		public string FormPath = "/webclient/Default.aspx";

		public string Get(string path) { return Send(path, null); }

		/// <summary>The login page after the first visit reported the screen size (the page's script does so).</summary>
		public string Open(int x = 1280, int y = 1024, int depth = 24) { return Get("/webclient/Default.aspx?action=size&X=" + x + "&Y=" + y + "&D=" + depth); }

		/// <summary>Posts the last page's form back with some fields changed (null: unchecked / left out).</summary>
		public string Post(params string[] fields)
		{
			// Starts from the values the last page would post, then applies name/value pairs in
			// order.
			Dictionary<string, string> form = Form(Page);
			// Pairs are read two at a time, so an odd count throws at fields[i + 1]; ("a", "1",
			// "b", null) sets a to 1 and drops b.
			for (int i = 0; i < fields.Length; i += 2) {
				if (fields[i + 1] == null) form.Remove(fields[i]); else form[fields[i]] = fields[i + 1];
			}
			// Uri.EscapeDataString encodes a space as %20, so "800 x 600" is sent as
			// 800%20x%20600.
			return Send(FormPath, string.Join("&", form.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
		}

		public string Login(string user, params string[] fields)
		{
			// Caller fields are applied after the fixed ones, so passing "tb_domain", "X"
			// overrides EXAMPLE.
			return Post(new[] { "page_type", "login", "tb_username", user, "tb_domain", "EXAMPLE", "clickConnect", "Connect" }.Concat(fields).ToArray());
		}

		string Send(string path, string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Site + path);
			request.UserAgent = UserAgent;
			// A null Language sends no Accept-Language header at all.
			if (Language != null)
				request.Headers["Accept-Language"] = Language;
			request.CookieContainer = Jar;
			if (body != null) {
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				byte[] data = Encoding.UTF8.GetBytes(body);
				// The body has to be written before GetResponse sends the request.
				using (Stream s = request.GetRequestStream()) s.Write(data, 0, data.Length);
			}
			// GetResponse throws WebException on an error status, and Page then keeps the previous
			// body.
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return Page = reader.ReadToEnd();
		}

		/// <summary>What a browser posts: hidden and text inputs, checked boxes and radios, selected options.</summary>
		public static Dictionary<string, string> Form(string html)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			// Each match is a whole input tag; a missing type attribute counts as text, as in a
			// browser.
			foreach (Match input in Regex.Matches(html, "<input\\b[^>]*>")) {
				Dictionary<string, string> a = Attributes(input.Value);
				string type = a.ContainsKey("type") ? a["type"] : "text";
				// Buttons are left out, so clickConnect reaches the server only when Login adds
				// it.
				if (!a.ContainsKey("name") || type == "submit" || type == "reset" || type == "button") continue;
				// Unchecked boxes and radios are left out; among checked radios sharing a name,
				// the last one wins.
				if ((type == "checkbox" || type == "radio") && !a.ContainsKey("checked")) continue;
				form[a["name"]] = a.ContainsKey("value") ? a["value"] : "on";
			}
			// Matches only selects whose name is the first attribute and double-quoted, with a
			// name made of word characters.
			foreach (Match select in Regex.Matches(html, "<select name=\"(\\w+)\".*?</select>", RegexOptions.Singleline)) {
				// A select with no option written exactly as selected="selected" followed by value
				// gets no entry.
				Match option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				if (option.Success) form[select.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
			}
			return form;
		}

		public static Dictionary<string, string> Attributes(string tag)
		{
			// Only double-quoted attributes are seen, so single-quoted markup yields nothing.
			// Names are lower-cased, and a repeated name keeps its first value. Values are
			// HTML-decoded, so "&amp;" becomes "&".
			return Regex.Matches(tag, "(\\w+)=\"([^\"]*)\"").Cast<Match>().GroupBy(m => m.Groups[1].Value.ToLower())
				.ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Value));
		}

		public static string[] Options(string html, string select)
		{
			// The name goes into the pattern unescaped; when nothing matches, m.Value is empty and
			// the result is an empty array.
			Match m = Regex.Match(html, "<select name=\"" + select + "\".*?</select>", RegexOptions.Singleline);
			return Regex.Matches(m.Value, ">([^<]+)</option>").Cast<Match>().Select(o => WebUtility.HtmlDecode(o.Groups[1].Value)).ToArray();
		}

		public string Cookie(string name)
		{
			// Looked up under Base rather than Site, so a changed Site still reads cookies for the
			// default host.
			Cookie c = Jar.GetCookies(new Uri(Base + "/webclient/"))[name];
			// Null means the server set no such cookie for this path.
			return c == null ? null : c.Value;
		}
	}

	// the service tests use the same demo rows and resources: run one after another
	[Collection("services")]
	public class WebClientTests
	{
		[Fact]
		public void LoginPageShowsLabelsScreenListsAndMessageOfTheDay()
		{
			Browser b = new Browser();
			string page = b.Open(1280, 1024, 24);
			Assert.Contains("<span id=\"lblDepth\">Default depth</span>", page);
			Assert.Contains("value=\"Connect\"", page);
			Assert.Equal(new[] { "640 x 480", "800 x 600", "1024 x 768", "1152 x 864", "Full screen mode" }, Browser.Options(page, "tb_resolution"));
			Assert.Equal(new[] { "8-bit (256 color)", "16-bit (high color)", "24-bit (true color)" }, Browser.Options(page, "cbDepth"));
			// Full screen mode is the preselected resolution on a first visit.
			Assert.Equal("Full screen mode", Browser.Form(page)["tb_resolution"]);
			Assert.Contains(Data.Motd1033, page);
			Assert.Equal("1033", Browser.Form(page)["CodePageOverride"]);
			// A browser that sends no Accept-Language gets the same page, in en-US.
			Assert.Contains("<span id=\"lblDepth\">Default depth</span>", new Browser { Language = null }.Open());
		}

		[Fact]
		public void BrowserOtherThanIEOnWindowsGetsTheErrorPage()
		{
			foreach (string agent in new[] { "Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0", "Mozilla/5.0 (Windows NT 5.1; rv:115.0) Gecko/20100101 Firefox/115.0" }) {
				Browser b = new Browser { UserAgent = agent };
				// The Windows Firefox agent is rejected as well, so the check depends on the agent
				// string, not on the operating system alone.
				Assert.Contains("The Network Credential Manager requires Internet Explorer 5.01 or better", b.Open());
				Assert.DoesNotContain("tb_username", b.Page);
			}
		}

		[Fact]
		public void DisabledWebClientShowsTheDisabledPage()
		{
			// Changes a setting the other tests depend on; the finally block restores "1" even
			// when an assert fails.
			Data.SetConfigItem("EnableWebClient", "0");
			try {
				string page = new Browser().Open();
				Assert.Contains("Password authentication is disabled.", page);
				Assert.DoesNotContain("tb_username", page);
			} finally {
				Data.SetConfigItem("EnableWebClient", "1");
			}
		}

		[Fact]
		public void EmptyUserNameShowsTheValidatorMessage()
		{
			Browser b = new Browser();
			b.Open();
			// Posts the login form with an empty user name.
			string page = b.Login("");
			Assert.Matches("<span id=\"rfv_username\"[^>]*>A username is required to login.</span>", page);
			Assert.DoesNotMatch("<span id=\"rfv_username\"[^>]*display:none", page);
			Assert.DoesNotContain("id=\"row_error\"", page);
			// The failed validation must leave the preferences cookie unset.
			Assert.Null(b.Cookie("das_prefs"));
		}

		[Fact]
		public void OneRoleUserGoesToTheEndPage()
		{
			Browser b = new Browser();
			b.Open();
			string page = b.Login("alice", "tb_resolution", "1024 x 768");
			Assert.Contains("OpenConnect()", page);
			Assert.Contains("You may now close this window.", page);
			Assert.Contains("/webclient/Connect.aspx", page);
			Assert.Contains(Data.Motd1033, page);
		}

		[Fact]
		public void TwoRoleUserChoosesARoleThenGoesToTheEndPage()
		{
			Browser b = new Browser();
			b.Open();
			string page = b.Login("bob");
			Assert.Contains("Role <br><br>", page);
			// The role radios use single quotes, which Form and Attributes cannot read, so the raw
			// HTML is matched instead.
			Assert.Matches("<input +type='radio' runat='server' name='role' id='roleid_\\d' title= 'Office'", page);
			Assert.Matches("<input +type='radio' runat='server' name='role' id='roleid_\\d' title= 'Engineering'", page);
			Assert.Contains("id='btnConnect2' disabled='true'", page);
			// Posts role_name directly instead of checking a radio, since the page's radios are
			// not parsed into the form.
			page = b.Post("page_type", "rolesubmit", "role_name", "Engineering");
			Assert.Contains("OpenConnect()", page);
			Assert.Equal("Engineering", b.Cookie("das_role"));
		}

		[Fact]
		public void UnknownUserShowsTheFaultInTheErrorRow()
		{
			Browser b = new Browser();
			b.Open();
			string page = b.Login("nobody");
			// Captures the text of the error label inside the error row, which is then
			// HTML-decoded for the comparison.
			Match error = Regex.Match(page, "<tr id=\"row_error\">\\s*<td[^>]*><span id=\"lbl_error\">([^<]+)</span>");
			Assert.True(error.Success, page);
			Assert.Contains(Data.UnknownUserFault, WebUtility.HtmlDecode(error.Groups[1].Value));
			Assert.DoesNotContain("OpenConnect()", page);
		}

		[Fact]
		public void LanguagePostbackSwitchesToJapanese()
		{
			Browser b = new Browser();
			b.Open();
			string page = b.Post("page_type", "language", "CodePageOverride", "1041");
			Assert.Equal("1041", Browser.Form(page)["CodePageOverride"]);
			Assert.Contains(Data.Motd1041, page);
			Assert.DoesNotContain("id=\"row_error\"", page);
		}

		[Fact]
		public void RememberMeStoresCookiesThatFillTheNextVisit()
		{
			Browser b = new Browser();
			b.Open();
			// The null removes cbDisplayTheme as an unchecked box would; cb_remember "on" asks for
			// the settings to be stored.
			b.Login("alice", "cb_remember", "on", "tb_resolution", "800 x 600", "cbDepth", "8-bit (256 color)", "cbMapDrives", "on", "cbDisplayTheme", null, "audio", "rbAudioNone", "keys", "rbKeyLocal");
			Assert.Equal("alice", b.Cookie("das_username"));
			Assert.Equal("EXAMPLE", b.Cookie("das_domain"));
			Assert.Equal("800 x 600", b.Cookie("das_screen"));
			// The prefs cookie is URL-encoded, so it is decoded before searching it.
			Assert.Contains("Policy", WebUtility.UrlDecode(b.Cookie("das_prefs")));
			// A plain Get with the same jar, without posting, must come back with the remembered
			// values filled in.
			Dictionary<string, string> form = Browser.Form(b.Get("/webclient/Default.aspx"));
			Assert.Equal("alice", form["tb_username"]);
			Assert.Equal("EXAMPLE", form["tb_domain"]);
			Assert.Equal("on", form["cb_remember"]);
			Assert.Equal("800 x 600", form["tb_resolution"]);
			Assert.Equal("8-bit (256 color)", form["cbDepth"]);
			Assert.Equal("on", form["cbMapDrives"]);
			Assert.False(form.ContainsKey("cbDisplayTheme"));
			Assert.Equal("rbAudioNone", form["audio"]);
			Assert.Equal("rbKeyLocal", form["keys"]);
		}

		[Fact]
		public void ScaleResolutionKeepsSmallerSizesAndStepsDownToAListedOne()
		{
			// Per the case comment, the last two columns are the expected result; 1920x1080 with
			// 1920x1200 requested must give 1600x1000, and 800x600 with 1024x768 requested must
			// give 640x480.
			int[][] cases = {
				// screen x, y, requested x, y, expected x, y
				new[] { 1280, 1024, 1024, 768, 1024, 768 },
				new[] { 1280, 1024, 1280, 1024, 1152, 864 },
				new[] { 2560, 1600, 2560, 1600, 2048, 1536 },
				new[] { 1920, 1080, 1920, 1200, 1600, 1000 },
				new[] { 1600, 1200, 1600, 1200, 1280, 1024 },
				new[] { 1024, 768, 1024, 768, 800, 600 },
				new[] { 800, 600, 1024, 768, 640, 480 },
			};
			foreach (int[] c in cases) {
				int x = c[0], y = c[1];
				// x and y start as the screen size and hold the result afterwards, so they are
				// reset from the case on each pass.
				Utility.ScaleResolution(ref x, ref y, c[2], c[3]);
				Assert.Equal(c[4] + "x" + c[5], x + "x" + y);
			}
		}
	}
}
