/*
 * Renders and processes a web client sign-in page. It localizes the labels, builds the resolution
 * and colour-depth lists from the screen size kept in session state, and restores or saves the
 * remembered user name, domain, screen size and preferences in cookies. Each postback is
 * dispatched on the hidden page_type value. A connect request goes through Execute, which asks a
 * ClientService proxy for a redirect document; the answer becomes an error, a list of roles
 * rendered into outputDiv, or a redirect whose host and policy are stored in session before
 * end.aspx takes over. ReadConfiguration caches the service's configuration items in session per
 * language and must run before the cookie code, because it sets EnableCookies.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Drawing.Imaging;
using System.Xml;
using System.Xml.Serialization;
using System.Resources;
using System.Threading;
using System.Reflection;
using ixvevo.dae.autogen;

namespace ixvevo.dae.webclient {
	/// <summary>
	/// Page class whose protected fields are bound to the controls of the same names in the page
	/// markup; Page_Load reads and rewrites them on every request, and the ServerClick handler runs
	/// after it.
	/// </summary>
	public class mainform : System.Web.UI.Page
	{
	    protected System.Web.UI.WebControls.TextBox tb_username;
		protected System.Web.UI.WebControls.TextBox tb_domain;
		protected System.Web.UI.HtmlControls.HtmlContainerControl outputDiv;
		protected System.Web.UI.HtmlControls.HtmlInputButton clickConnect;
		protected System.Web.UI.HtmlControls.HtmlInputButton clickClear;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfv_username;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfv_domain;
		protected System.Web.UI.WebControls.Image imgaspect;
		protected System.Web.UI.WebControls.Label lbl_error;
		protected System.Web.UI.WebControls.TableRow row_error;
		protected System.Web.UI.WebControls.TableRow row_roles;
		protected System.Web.UI.HtmlControls.HtmlForm InputForm;
		protected System.Web.UI.WebControls.Label lblDepth;
		protected System.Web.UI.WebControls.Label lblAudio;
		protected System.Web.UI.WebControls.Label lblMisc;
		protected System.Web.UI.WebControls.DropDownList cbDepth;
		protected System.Web.UI.WebControls.Label lblSectDisplay;
		protected System.Web.UI.WebControls.CheckBox cbDisplayCBar;
		protected System.Web.UI.WebControls.CheckBox cbDisplayBG;
		protected System.Web.UI.WebControls.CheckBox cbDisplayDrag;
		protected System.Web.UI.WebControls.CheckBox cbDisplayAnim;
		protected System.Web.UI.WebControls.CheckBox cbDisplayTheme;
		protected System.Web.UI.WebControls.CheckBox cbDisplayCache;
		protected System.Web.UI.WebControls.Label lblAudioSect;
		protected System.Web.UI.WebControls.Label lblDevSect;
		protected System.Web.UI.WebControls.Label lblKeySect;
		protected System.Web.UI.WebControls.Label lblRoleTitle;
		protected System.Web.UI.WebControls.RadioButton rbAudioLocal;
		protected System.Web.UI.WebControls.RadioButton rbAudioNone;
		protected System.Web.UI.WebControls.CheckBox cbMapDrives;
		protected System.Web.UI.WebControls.CheckBox cbMapSmartcards;
		protected System.Web.UI.WebControls.CheckBox cbMapPrinters;
		protected System.Web.UI.WebControls.CheckBox cbMapPorts;
		protected System.Web.UI.WebControls.RadioButton rbKeyRemote;
		protected System.Web.UI.WebControls.RadioButton rbKeyLocal;
		protected System.Web.UI.WebControls.RadioButton rbKeyFS;
		protected System.Web.UI.WebControls.CheckBox cb_remember;

		/// <summary>
		/// Names the step being posted back: Page_Load acts on "language", "login", "rolesubmit"
		/// and "connect", clickConnect_Click sets "connect" or "login", and ShowError sets "error"
		/// so none of those branches match afterwards.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden page_type;
		/// <summary>
		/// Carries an LCID between requests: a nonzero posted value selects that culture, and
		/// Page_Load always writes the current culture's LCID back before rendering.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden CodePageOverride;
		/// <summary>
		/// Hex text of a raw TIME_ZONE_INFORMATION structure, decoded by GetClientTimeZone.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden timezone_ctrl;
		/// <summary>
		/// Role picked from the generated role list, read on a "rolesubmit" postback;
		/// last_role_name is filled from the das_role cookie on login.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden role_name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden last_role_name;

		
		protected System.Web.UI.WebControls.DropDownList tb_resolution;
		/// <summary>
		/// Window size chosen for the connection; DoRedirect fills connX and connY, and the
		/// "connect" branch copies them into Session connect_x and connect_y.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden connX;
		protected System.Web.UI.HtmlControls.HtmlInputHidden connY;
		protected System.Web.UI.HtmlControls.HtmlInputHidden connBody;

		protected System.Web.UI.WebControls.Table table_banner;
		protected System.Web.UI.WebControls.Table title_table;
		protected System.Web.UI.WebControls.Table table_body;

		private HttpCookie screen_cookie;

		/// <summary>
		/// Static, so one resource manager serves every request; lookups use the current thread's
		/// UI culture set in Page_Load.
		/// </summary>
		private static ResourceManager m_resourceManager = webclient_localization.ResourceManager;

		/// <summary>
		/// Set by Page_Load for a language postback or empty login fields; because postback events
		/// run after Load, it makes the later Execute call return ResultNoexec.
		/// </summary>
		private bool m_doNotExecute;

		public string ClientMotd = null;
		/// <summary>
		/// -1 until ReadConfiguration fills it from the RememberUserInfo item; cookie reading and
		/// writing happen only when it is 1, and a failed read leaves 0.
		/// </summary>
		public int EnableCookies = -1;

		private string m_username=null;
		private string m_domain=null;
		private string m_currenturl=null;
		/// <summary>
		/// Lets ReadConfiguration run its service calls once per page instance, although Page_Load
		/// may call it twice in one request.
		/// </summary>
		private bool m_ConfigurationRead = false;

		#region Native function calls to get timezone info from the system


		/// <summary>
		/// Fallback used by GetClientTimeZone to read the server's own time zone when the posted
		/// data cannot be decoded.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
		static extern int GetTimeZoneInformation(out TIME_ZONE_INFORMATION lpTimeZoneInformation);
		#endregion

		/// <summary>
		/// Check if supported browser
		/// </summary>
		/// <returns>True if supported</returns>
		bool CheckSupported()
		{
			// Both tests compare lowercased strings, so case does not matter; failing either one
			// stores the localized message in Session["_error"] and transfers to error.aspx.
			if( Request.Browser.Platform.ToLower() != "WinXP".ToLower()
				&& Request.Browser.Platform.ToLower() != "Win2000".ToLower()
				&& Request.Browser.Platform.ToLower() != "WinNT".ToLower() )
			{
				Session["_error"] = m_resourceManager.GetString( "wcsNOBROWSER" );
				Server.Transfer( "error.aspx" );
				return false;
			}

			if( Request.Browser.Browser.ToLower() != "ie" )
			{
				Session["_error"] = m_resourceManager.GetString( "wcsNOBROWSER" );
				Server.Transfer( "error.aspx" );
				return false;
			}
			return true;
		}


		/// <summary>
		/// Page Load event handler
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">arguments of the event</param>
		private void Page_Load(object sender, EventArgs e)
		{
			// Cleared on every load, because the same instance may run Page_Load twice when
			// clickConnect_Click calls it again.
			m_doNotExecute = false;
			this.rfv_domain.ForeColor = System.Drawing.Color.Empty;
			this.rfv_username.ForeColor = System.Drawing.Color.Empty;

			// Compatibility modification for the page divided off by setting page
			if( Session["screen_x"] == null && Request.QueryString["action"] != null ) 
			{
				Session["screen_x"] = Request.QueryString["X"].ToString();
				Session["screen_y"] = Request.QueryString["Y"].ToString();
				Session["screen_z"] = Request.QueryString["D"].ToString();

				Response.Redirect("Default.aspx");
			}

			m_currenturl = this.Page.Request.Url.GetLeftPart( UriPartial.Authority );

			#region "Adjust locale"
			// A posted LCID wins: the culture is built from it, and this language's cached session
			// entries are cleared so that ReadConfiguration fetches fresh values in the new
			// language.
			if( CodePageOverride.Value!=null && Convert.ToInt32( CodePageOverride.Value )!=0  ) {
				System.Globalization.CultureInfo LOCALE;
				LOCALE = new System.Globalization.CultureInfo( Convert.ToInt32( CodePageOverride.Value ) );
				System.Threading.Thread.CurrentThread.CurrentCulture = LOCALE;
				System.Threading.Thread.CurrentThread.CurrentUICulture = LOCALE;
				Session["_motd_" + System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName ] = null;
				Session["_userinfo_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = null;
				Session["_enabled_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = null;
				this.ReadConfiguration();
			} else {
				String preferred_locale;
				// Without an override the first browser language is used, but only ja-jp, ja and
				// en-us are accepted; e.g. "de-DE" becomes en-US, and "ja" is turned into a
				// specific culture by CreateSpecificCulture.
				preferred_locale = ( Request.UserLanguages != null && Request.UserLanguages.Length > 0 ) ? Request.UserLanguages[0] : "en-US";
				if ( preferred_locale.ToLower() != "ja-jp" && preferred_locale.ToLower() != "ja" && preferred_locale.ToLower() != "en-us") {
					preferred_locale = "en-US";
				}
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(preferred_locale);
				System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(preferred_locale);
			} 
			#endregion

			// Round-trips the culture through the hidden field, so a later postback stays in the
			// same language even if the browser's list changes.
			CodePageOverride.Value = Convert.ToString( System.Threading.Thread.CurrentThread.CurrentCulture.LCID );

			#region "Set Form Items"

			#region "Default.aspx"
			this.lblRoleTitle.Text = GetLocalizedString( "wcsROLETITLE" );
			this.rfv_username.ErrorMessage = GetLocalizedString( "wcsUSERNAMEREQUIRED" );
			this.rfv_domain.ErrorMessage = GetLocalizedString( "wcsDOMAINREQUIRED" );
			this.clickConnect.Value = GetLocalizedString( "wcsBTNCONNECT" );
			this.clickClear.Value = GetLocalizedString( "wcsBTNCLEAR" );
			#endregion

			#region "Options.aspx"
			this.lblDepth.Text  = m_resourceManager.GetString( "wcsDEPTH");
			this.lblSectDisplay.Text  = m_resourceManager.GetString( "wcsSECTDISPLAY");
			this.cbDisplayCBar.Text  = m_resourceManager.GetString( "wcsDCONNBAR");
			this.cbDisplayBG.Text  = m_resourceManager.GetString( "wcsDBG");
			this.cbDisplayCache.Text  = m_resourceManager.GetString( "wcsDCACHE");
			this.cbDisplayAnim.Text  = m_resourceManager.GetString( "wcsDANIM");
			this.cbDisplayDrag.Text  = m_resourceManager.GetString( "wcsDCONTENTS");
			this.cbDisplayTheme.Text  = m_resourceManager.GetString( "wcsDTHEMES");
			this.lblAudio.Text  =m_resourceManager.GetString( "wcsSECTAUDIO");
			this.lblMisc.Text  =m_resourceManager.GetString( "wcsSECTMISC");
			this.rbAudioLocal.Text  =m_resourceManager.GetString( "wcsSNDLOCAL");
			this.rbAudioNone.Text  =m_resourceManager.GetString( "wcsSNDNONE");
			this.lblAudioSect.Text  =m_resourceManager.GetString( "wcsSNDTITLE");
			this.lblDevSect.Text  =m_resourceManager.GetString( "wcsDEVTITLE");
			this.lblKeySect.Text  =m_resourceManager.GetString( "wcsWKCOMBO");
			this.rbKeyRemote.Text  =m_resourceManager.GetString( "wcsWKREMOTE");
			this.rbKeyLocal.Text  =m_resourceManager.GetString( "wcsWKLOCAL");
			this.rbKeyFS.Text  =m_resourceManager.GetString( "wcsWKFULL");
			this.cbMapDrives.Text  =m_resourceManager.GetString( "wcsDEVDD");
			this.cbMapPrinters.Text  =m_resourceManager.GetString( "wcsDEVPR");
			this.cbMapSmartcards.Text  =m_resourceManager.GetString( "wcsDEVSC");
			this.cbMapPorts.Text  =m_resourceManager.GetString( "wcsDEVSP");

			this.clickConnect.Value  =m_resourceManager.GetString( "wcsBTNCONNECT");
			this.cb_remember.Text  =m_resourceManager.GetString( "wcsREMEMBERME");
			#endregion

			#region "Resolution lists"
			// The posted selection is kept by position before the list is rebuilt from the session
			// screen size.
			int s_i_index;
			s_i_index = this.tb_resolution.SelectedIndex;

			this.tb_resolution.Items.Clear();
			// An entry is added only when both screen dimensions are strictly larger; e.g. a
			// 1280x1024 screen gets 640x480, 800x600, 1024x768 and 1152x864, but not 1280x960. A
			// missing session value converts to 0, which leaves only the full-screen entry.
			if( Convert.ToInt32( Session["screen_x"] ) > 640 && Convert.ToInt32( Session["screen_y"] ) > 480 ) 
			{
				this.tb_resolution.Items.Add( "640 x 480" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 800 && Convert.ToInt32( Session["screen_y"] ) > 600 ) 
			{
				this.tb_resolution.Items.Add( "800 x 600" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1024 && Convert.ToInt32( Session["screen_y"] ) > 768 ) 
			{
				this.tb_resolution.Items.Add( "1024 x 768" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1152 && Convert.ToInt32( Session["screen_y"] ) > 864 ) 
			{
				this.tb_resolution.Items.Add( "1152 x 864" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1280 && Convert.ToInt32( Session["screen_y"] ) > 960 ) 
			{
				this.tb_resolution.Items.Add( "1280 x 960" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1280 && Convert.ToInt32( Session["screen_y"] ) > 1024 ) 
			{
				this.tb_resolution.Items.Add( "1280 x 1024" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1600 && Convert.ToInt32( Session["screen_y"] ) > 1000 ) 
			{
			    this.tb_resolution.Items.Add( "1600 x 1000" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1600 && Convert.ToInt32( Session["screen_y"] ) > 1024 ) 
			{
				this.tb_resolution.Items.Add( "1600 x 1024" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1600 && Convert.ToInt32( Session["screen_y"] ) > 1200 ) 
			{
			    this.tb_resolution.Items.Add( "1600 x 1200" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 1920 && Convert.ToInt32( Session["screen_y"] ) > 1200 ) 
			{
			    this.tb_resolution.Items.Add( "1920 x 1200" );
			}
			if( Convert.ToInt32( Session["screen_x"] ) > 2048 && Convert.ToInt32( Session["screen_y"] ) > 1536 ) 
			{
			    this.tb_resolution.Items.Add( "2048 x 1536" );
			}



			// The full-screen entry is always last; the cookie restore, the Session["_resolution"]
			// choice and SerializeUserPreferences all rely on that position or on its non-digit
			// first character.
			this.tb_resolution.Items.Add( GetLocalizedString( "wcsFULLSCREEN" ) );

			// An index of -1 or one past the shrunken list falls back to full screen; otherwise
			// the same position is reselected, which can name a different size if the list
			// changed.
			if( s_i_index >= this.tb_resolution.Items.Count ||  s_i_index == -1) {
				this.tb_resolution.SelectedIndex = this.tb_resolution.Items.Count-1;
			} else {
				this.tb_resolution.SelectedIndex = s_i_index;
			}

			#endregion

			#region "Depth lists"
			// Depth entries appear in the order 8, 16, 24 when screen_z reaches each value, so
			// positions 0, 1, 2 match the mapping used by DeserializeUserPreferences and
			// SerializeUserPreferences.
			s_i_index = this.cbDepth.SelectedIndex;

			this.cbDepth.Items.Clear();
			if ( Convert.ToInt32(Session[ "screen_z"]) >= 8 ) 
			{
				this.cbDepth.Items.Add( m_resourceManager.GetString( "wcsDEPTH08") );
			}
			if ( Convert.ToInt32(Session[ "screen_z"]) >= 16 ) 
			{
				this.cbDepth.Items.Add( m_resourceManager.GetString( "wcsDEPTH16") );
			}
			if ( Convert.ToInt32(Session[ "screen_z"]) >= 24 ) 
			{
				this.cbDepth.Items.Add( m_resourceManager.GetString( "wcsDEPTH24") );
			}

			// Unlike the resolution list, an index of -1 is kept here, and an out-of-range index
			// moves to the last available depth.
			if( s_i_index >= this.cbDepth.Items.Count ) {
				this.cbDepth.SelectedIndex = this.cbDepth.Items.Count-1;
			} else {
				this.cbDepth.SelectedIndex = s_i_index;				
			}

			#endregion
			#endregion
			
			#region "Initialize page content"

			// First request only: check the browser, drop this language's cached configuration,
			// read it again, then restore remembered values from cookies.
			if( !IsPostBack )
			{
				if( ! CheckSupported() ) 
				{
					return;
				} // Supported browser?

				Session["_motd_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = null;
				Session["_userinfo_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = null;
				Session["_enabled_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = null;
				this.ReadConfiguration();

				// Remembered values are read only when the RememberUserInfo setting is 1; a found
				// user name or domain also ticks cb_remember.
				if( EnableCookies==1 ) 
				{
					HttpCookie cookie;
					cookie = Request.Cookies["das_username"];
					if( cookie!=null ) 
					{
						tb_username.Text = cookie.Value;
						cb_remember.Checked = true;
					}

					cookie = Request.Cookies["das_domain"];
					if( cookie!=null ) 
					{
						tb_domain.Text = cookie.Value;
						cb_remember.Checked = true;
					}

					cookie = Request.Cookies["das_prefs"];
					if( cookie!=null ) 
					{
						this.DeserializeUserPreferences( cookie.Value );
					}

					cookie = Request.Cookies["das_screen"];
					// A das_screen value starting with a non-digit stands for full screen;
					// otherwise the trimmed text such as "1024 x 768" is matched against the list,
					// and with no match the earlier selection stays.
					if( cookie==null || !char.IsDigit( cookie.Value[0] ) )  
					{
						/* cookie is empty or begins with a non-digit (fullscreen is currently "full screen", but
						 * this may change in the near future to "Full screen" or "Fullscreen"). Set the drop-down
						 * default to (last item in list), which should always be fullscreen. */
						this.tb_resolution.SelectedIndex = this.tb_resolution.Items.Count-1;
					} 
					else 
					{
						string selTxt = cookie.Value.Trim();
						for( int i = 0; i < this.tb_resolution.Items.Count; i++ ) 
						{
							if( this.tb_resolution.Items[i].Text.Trim() == selTxt ) 
							{
								this.tb_resolution.SelectedIndex = i;
								break;
							}
						}
					}

				}
			}
			#endregion

			#region "Respond to client POSTBACK"
	  
			// Every cookie written during this postback expires 60 days from now.
			if( IsPostBack )
			{
				DateTime ec_sess_expiration;
				ec_sess_expiration = DateTime.Now.AddDays( 60 );
				// A no-op when the language override already read the configuration in this
				// request.
				this.ReadConfiguration();

				// A language switch only re-renders: validators are turned off so empty fields do
				// not block it, and m_doNotExecute stops the connect handler.
				if( page_type!=null && page_type.Value == "language" ) {
					ClearError();
					m_doNotExecute = true;
					this.rfv_username.Enabled = false;
					this.rfv_domain.Enabled = false;
					return;
				} else {
					this.rfv_username.Enabled = true;
					this.rfv_domain.Enabled = true;
				}

  
				#region "Response from 'login' page"
				if( page_type!=null && page_type.Value == "login" )
				{
					// Empty fields stop processing here; the validators, enabled above, show the
					// messages.
					if( tb_username.Text==null || tb_username.Text=="" || tb_domain.Text==null || tb_domain.Text=="" ) 
					{
						m_doNotExecute = true;
						return;
					}

					// The identity and LCID are stored in session so later postbacks of other
					// types can restore them.
					Session["_username"] = tb_username.Text;
					Session["_domain"] = tb_domain.Text;
					Session["_lcid"] = CodePageOverride.Value;

					m_username = tb_username.Text;
					m_domain = tb_domain.Text;

					if( EnableCookies==1 && cb_remember.Checked ) 
					{
						// Store User ID in cookie when true
						HttpCookie cookie;
						cookie = new HttpCookie( "das_username" );
						cookie.Value = tb_username.Text;
						cookie.Expires = ec_sess_expiration; // tentative
						Response.Cookies.Add( cookie );

						cookie = new HttpCookie( "das_domain" );
						cookie.Value = tb_domain.Text;
						cookie.Expires = ec_sess_expiration; // tentative
						Response.Cookies.Add( cookie );

					} else {
						// Forgetting the user sends both cookies back already expired with path
						// "/"; errors while doing so are ignored.
						try {
							Response.Cookies["das_username"].Value = null;
							Response.Cookies["das_username"].Expires = new DateTime( 1999, 10, 12 );
							Response.Cookies["das_username"].Path = "/";
							
							Response.Cookies["das_domain"].Value = null;
							Response.Cookies["das_domain"].Expires = new DateTime( 1999, 10, 12 );
							Response.Cookies["das_domain"].Path = "/";
						} catch {}
					}

					// A numeric choice is saved as its text, anything else as "full screen", which
					// the restore code recognizes by its non-digit first character.
					screen_cookie = new HttpCookie( "das_screen" );
					if( char.IsDigit( tb_resolution.SelectedItem.Text[0] ) )  
					{
						screen_cookie.Value = tb_resolution.SelectedItem.Text;
					} 
					else 
					{
						screen_cookie.Value = "full screen"; // currently hard-coded
					}
					screen_cookie.Expires = ec_sess_expiration; // tentative
					Response.Cookies.Add( screen_cookie );

					HttpCookie cookie3;
					cookie3 = new HttpCookie( "das_prefs" );
					cookie3.Value = this.SerializeUserPreferences();
					cookie3.Expires = ec_sess_expiration; // tentative
					Response.Cookies.Add( cookie3 );

					// Session["_resolution"] holds "full screen" or text such as "800 x 600";
					// DoRedirect later splits it on 'x'.
					if( this.tb_resolution.SelectedIndex == this.tb_resolution.Items.Count-1 ) // full screen
					{
						Session["_resolution"] = "full screen";
					} 
					else 
					{
						Session["_resolution"] = tb_resolution.SelectedItem.Text;
					}

					HttpCookie cookie2;
					cookie2 = Request.Cookies["das_role"];
					if( cookie2!=null ) 
					{
						last_role_name.Value = cookie2.Value;
					}
				} else {
					// Postbacks other than login take the identity from session; a failure there
					// is reported as an expired session.
					try {
						if (Session["_username"] != null) m_username = Session["_username"].ToString();
						if (Session["_domain"] != null) m_domain = Session["_domain"].ToString();
					} catch( Exception ex ) {
						throw new EDAE_SessionException(GetLocalizedString( "wcsEXPIREDSESSION" ), ex.Message);
					}
				}
				#endregion

				#region "Response from 'Select Role' page"
				// The chosen role is remembered in das_role and sent to Execute trimmed; on a
				// redirect the page_type becomes "connect" so the next block finishes the request.
				if( page_type!=null && page_type.Value == "rolesubmit"  )
				{
					HttpCookie cookie3;
					cookie3 = new HttpCookie( "das_role" );
					cookie3.Value = role_name.Value;
					cookie3.Expires = ec_sess_expiration; // tentative
					Response.Cookies.Add( cookie3 );

					TExecuteResult execResult = Execute( role_name.Value.Trim() );

					if( execResult == TExecuteResult.ResultRedirect )
					{
						page_type.Value = "connect";
					}
				}
				#endregion

				// Copies the window size set by DoRedirect into session and hands the request to
				// end.aspx.
				if( page_type!=null && page_type.Value == "connect")
				{
					try {
						Session["connect_x"] = connX.Value;
						Session["connect_y"] = connY.Value;
					} catch( Exception ex ) {
						throw new EDAE_SessionException(GetLocalizedString( "wcsEXPIREDSESSION" ), ex.Message);
					}
					this.Server.Transfer( "end.aspx" );
				}
			}
			#endregion "Respond to client POSTBACK"
		}

		/// <summary>
		/// Initialize components on the page
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Runs after InitializeComponent, so the Load and click handlers are wired before the
			// base class raises any events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Initialize component to register events
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.clickConnect.ServerClick += new System.EventHandler( this.clickConnect_Click );
		}

		/// <summary>
		/// Runs after Page_Load; a null role asks the service without a role choice. On a redirect
		/// it sets "connect" and runs Page_Load again, whose postback branch then transfers to
		/// end.aspx; on a role list it sets "login".
		/// </summary>
		private void clickConnect_Click( object sender, EventArgs e ) {
			TExecuteResult retval = this.Execute( null );
			if( retval == TExecuteResult.ResultRedirect ) {
				page_type.Value = "connect";
				this.Page_Load( sender, e );
			} else if( retval == TExecuteResult.ResultRole ) {
				page_type.Value = "login";
			}
		}


		#region "public methods"
		/// <summary>
		/// Returns the base URL (scheme and authority) of the current page
		/// </summary>
		public string CurrentBaseURL {
			get { return m_currenturl; }
		}

		/// <summary>
		/// Copies data objects
		/// </summary>
		private void CopyDataObject( ref TIME_ZONE_INFORMATION from, ref autogen.TIME_ZONE_INFORMATION to) {
			to.Bias = from.Bias;
			to.DaylightBias = from.DaylightBias;
			to.DaylightDate = new autogen.SYSTEMTIME();
			to.DaylightDate.Day = from.DaylightDate.Day;
			to.DaylightDate.DayOfWeek = from.DaylightDate.DayOfWeek;
			to.DaylightDate.Hour = from.DaylightDate.Hour;
			to.DaylightDate.Milliseconds = from.DaylightDate.Milliseconds;
			to.DaylightDate.Minute = from.DaylightDate.Minute;
			to.DaylightDate.Month = from.DaylightDate.Month;
			to.DaylightDate.Second = from.DaylightDate.Second;
			to.DaylightDate.Year = from.DaylightDate.Year;
			to.DaylightName = from.DaylightName;
			to.StandardBias = from.StandardBias;
			to.StandardDate = new autogen.SYSTEMTIME();
			to.StandardDate.Day = from.StandardDate.Day;
			to.StandardDate.DayOfWeek = from.StandardDate.DayOfWeek;
			to.StandardDate.Hour = from.StandardDate.Hour;
			to.StandardDate.Milliseconds = from.StandardDate.Milliseconds;
			to.StandardDate.Minute = from.StandardDate.Minute;
			to.StandardDate.Month = from.StandardDate.Month;
			to.StandardDate.Second = from.StandardDate.Second;
			to.StandardDate.Year = from.StandardDate.Year;
			to.StandardName = from.StandardName;
		}


		/// <summary>
		/// Decodes the hex text posted in timezone_ctrl and reads the raw bytes as a
		/// TIME_ZONE_INFORMATION; any exception, such as odd length or non-hex text, falls back to
		/// the server's own zone.
		/// </summary>
		private autogen.TIME_ZONE_INFORMATION GetClientTimeZone() {
			TIME_ZONE_INFORMATION tz;
			tz = new TIME_ZONE_INFORMATION();
			autogen.TIME_ZONE_INFORMATION tz2 = new autogen.TIME_ZONE_INFORMATION();
			try {
				string hexString = timezone_ctrl.Value;
				byte[] bdata = HexStringToByteArray( hexString );

				tz = (TIME_ZONE_INFORMATION)utility.RawDeserialize( bdata, typeof( TIME_ZONE_INFORMATION ) );
				this.CopyDataObject( ref tz, ref tz2 );
			} catch {
				GetTimeZoneInformation( out tz );
				this.CopyDataObject( ref tz, ref tz2 );
			}
			return tz2;

		}

		/// <summary>
		/// Two hex digits per byte, e.g. "0AFF" gives {0x0A, 0xFF}; an odd length throws
		/// ArgumentException and a non-hex pair makes Convert.ToByte throw FormatException.
		/// </summary>
		private byte[] HexStringToByteArray( string hexString ) {
			if( hexString.Length % 2 !=0 ) {
				throw new System.ArgumentException();
			}
			byte[] buffer = new byte[hexString.Length/2];
			for( int i=0; i<buffer.Length; i++ ) {
				buffer[i] = Convert.ToByte( hexString.Substring( i*2, 2) , 16 );
			}
			return buffer;
		}

		/// <summary>
		/// Asks the service for a redirect document and acts on its type: Error shows the fault,
		/// RoleDocument renders the role list, RedirectDocument stores the target through
		/// DoRedirect. A document of any other type returns ResultNoexec.
		/// </summary>
		private TExecuteResult Execute( string role) {
			if( m_doNotExecute ) return TExecuteResult.ResultNoexec;

			autogen.TIME_ZONE_INFORMATION timezone_information = new autogen.TIME_ZONE_INFORMATION();
			timezone_information = GetClientTimeZone();

			// Hidden first, so the title shows only when a role list is rendered.
			lblRoleTitle.Visible = false;

			try {
				autogen.RedirectDocument doc = null;
				try {
					using (ClientService proxy = new ClientService())
					{
						string url = null;
						try {
							url = System.Configuration.ConfigurationSettings.AppSettings["ClientServiceURL"];
							proxy.SetURL( url, CurrentBaseURL );
							if (role == null)
							{
								doc = proxy.RequestRedirectL( m_domain + "\\" + m_username, (uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "WebClient", timezone_information );
							} 
							else 
							{
								doc = proxy.RequestRedirectByRoleL( m_domain + "\\" + m_username, role, (uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "WebClient", timezone_information );
							}
						} catch (Exception e) {
						    // Failures of the service call name the configured URL in the message,
						    // e.g. "<REDIRFAILED text> (url): message".
						    ShowError(String.Format("{2} ({0}): {1}", url, e.Message, GetLocalizedString("wcsREDIRFAILED")));
							return TExecuteResult.ResultError;
						}
					}
				} catch( Exception e ) {
					ShowError( e.Message );
					return TExecuteResult.ResultError;
				}

				if( doc.DocumentType == autogen.RedirectDocumentType.Error ) 
				{
				    ShowError( doc.Fault);
					return TExecuteResult.ResultError;
				}

				if( doc.DocumentType == autogen.RedirectDocumentType.RoleDocument ) 
				{
					lblRoleTitle.Visible = true;

					outputDiv.InnerHtml = "&nbsp;" + GetLocalizedString( "wcsROLETITLE" ) + " ";
						outputDiv.InnerHtml += "<br><br>";
					int i;
					i=0;
					// Radio ids run roleid_1, roleid_2 and so on; role names and descriptions are
					// HTML-encoded before being placed in the markup, and the second Connect
					// button starts disabled.
					foreach( autogen.RoleEntry entry in doc.Roles ) 
					{
						i = i + 1;
						outputDiv.InnerHtml = outputDiv.InnerHtml + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + 
							"<input  type='radio' runat='server' name='role' id='roleid_" + Convert.ToString( i ) + 
							"' title= '" + HttpUtility.HtmlEncode( entry.Name.Trim() ) + "' onClick='EnableConnect2();'>" + 
							HttpUtility.HtmlEncode( entry.Name.Trim() ) + " (" + HttpUtility.HtmlEncode( entry.Description.Trim() ) + ") " +
							"</input><br>";
					}
					outputDiv.InnerHtml = outputDiv.InnerHtml +
						"<br>";
					outputDiv.InnerHtml = outputDiv.InnerHtml + 
						"<table><tr><td width='100px'>" +
						"<input type='submit' style='width: 80px;'  width='40px' name='btnConnect2' Class='primButton' CssClass='hpButton' runat='server' id='btnConnect2' disabled='true' "+
						"Value='" + m_resourceManager.GetString( "wcsBTNCONNECT") + "' OnClick='SubmitBtn2();'>" +
						"</td></tr></table>";

					outputDiv.InnerHtml = outputDiv.InnerHtml +
						"<br><br>";
					this.ClearError();
					return TExecuteResult.ResultRole;
				}

				if( doc.DocumentType == autogen.RedirectDocumentType.RedirectDocument ) 
				{
					this.ClearError();
					// The host is trimmed before DoRedirect stores it in session.
					DoRedirect(doc.RedirectAddress.Trim(), doc.Policy);
					return TExecuteResult.ResultRedirect;

				}

			} catch( Exception e ) {
				ShowError( e.Message );
				return TExecuteResult.ResultError;
			}
			return TExecuteResult.ResultNoexec;
		} // public TExecuteResult Execute()


		/// <summary>
		/// Applies a cookie's preferences to the Options controls; a checkbox is ticked exactly
		/// when its value is 1.
		/// </summary>
		public void DeserializeUserPreferences( string SerializedString ) {
            Policy TempPolicy = XmlDeserializeFromString(SerializedString);

			// Animation
			if( TempPolicy.Animation.Value == 1 ) {
				cbDisplayAnim.Checked = true; 
			} else {
				cbDisplayAnim.Checked = false; 
			}

			// Caching
			if( TempPolicy.Caching.Value == 1 ) {
				cbDisplayCache.Checked = true; 
			} else {
				cbDisplayCache.Checked = false; 
			}

			// Connection Bar
			if( TempPolicy.Connectionbar.Value == 1 ) {
				cbDisplayCBar.Checked = true; 
			} else {
				cbDisplayCBar.Checked = false; 
			}

			// Themes
			if( TempPolicy.Themes.Value == 1 ) {
				cbDisplayTheme.Checked = true; 
			} else {
				cbDisplayTheme.Checked = false; 
			}

			// Full Drag
			if( TempPolicy.FullDrag.Value == 1 ) {
				cbDisplayDrag.Checked = true; 
			} else {
				cbDisplayDrag.Checked = false; 
			}

			// Wallpaper
			if( TempPolicy.Wallpaper.Value == 1 ) {
				cbDisplayBG.Checked = true; 
			} else {
				cbDisplayBG.Checked = false; 
			}

			// Depth
			int depthIndex;
			// Unknown depths count as 24; the index is then clamped to the list, e.g. a stored 24
			// on a screen with screen_z 16 has two entries and selects index 1.
			switch(TempPolicy.Display.Depth) {
				case 8:
					depthIndex = 0;
					break;
				case 16:
					depthIndex = 1;
					break;
				case 24:
					depthIndex = 2;
					break;
				default:
					depthIndex = 2;
					break;	
			}
			if( depthIndex > cbDepth.Items.Count-1 ) 
			{
				depthIndex = cbDepth.Items.Count-1;
			}
			cbDepth.SelectedIndex = depthIndex;

			// Mapping
			if( TempPolicy.Redirect.Drives == 1 ) {
				cbMapDrives.Checked = true; 
			} else {
				cbMapDrives.Checked = false;
			}
			if( TempPolicy.Redirect.Printers == 1 ) {
				cbMapPrinters.Checked = true; 
			} else {
				cbMapPrinters.Checked = false;
			}
			if( TempPolicy.Redirect.Smartcards == 1 ) {
				cbMapSmartcards.Checked = true; 
			} else {
				cbMapSmartcards.Checked = false;
			}
			if( TempPolicy.Redirect.Ports == 1 ) {
				cbMapPorts.Checked = true; 
			} else {
				cbMapPorts.Checked = false; 
			}

			// Keyboard
			rbKeyLocal.Checked = false;
			rbKeyRemote.Checked = false;
			rbKeyFS.Checked = false;

			// Keyboard 0, 1, 2 select local, remote and full screen; any other value leaves all
			// three unchecked.
			if( TempPolicy.KeyLocation.Value == 0 ) {
				rbKeyLocal.Checked = true;
			} else if ( TempPolicy.KeyLocation.Value == 1 ) {
				rbKeyRemote.Checked = true;
			} else if ( TempPolicy.KeyLocation.Value == 2 ) {
				rbKeyFS.Checked = true;
			}

			// Sound
			rbAudioLocal.Checked = false;
			rbAudioNone.Checked = false;

			// Sound 0 selects local and any positive value selects none, matching the 2 written by
			// SerializeUserPreferences; a negative value leaves both unchecked.
			if( TempPolicy.SoundLocation.Value == 0 ) {
				rbAudioLocal.Checked = true;
			} else if ( TempPolicy.SoundLocation.Value > 0 ) {
				rbAudioNone.Checked = true;
			}
		}


		/// <summary>
		/// Builds a Policy from the Options controls with every Override set to 1, stores it in
		/// Session["_user_policy"] and returns it as URL-encoded XML for the das_prefs cookie.
		/// </summary>
		public string SerializeUserPreferences() {
			Policy preferences;
			preferences = new Policy();

			preferences.GlobalOverride = 1;

			// Animation
			preferences.Animation.Value = ( cbDisplayAnim.Checked ? 1 : 0 );
			preferences.Animation.Override = 1;

			// Caching
			preferences.Caching.Value = ( cbDisplayCache.Checked ? 1 : 0 );
			preferences.Caching.Override = 1;

			// Connection Bar
			preferences.Connectionbar.Value = ( cbDisplayCBar.Checked ? 1 : 0 );
			preferences.Connectionbar.Override = 1;

			// Auto-reconnect
				preferences.AutoReconnect.Value = 0;
			preferences.AutoReconnect.Override = 1;

			// Compression
				preferences.Compression.Value = 1;
			preferences.Compression.Override = 1;

			// Themes
			preferences.Themes.Value = ( cbDisplayTheme.Checked ? 1 : 0 );
			preferences.Themes.Override = 1;

			// Drag
			preferences.FullDrag.Value = ( cbDisplayDrag.Checked ? 1 : 0 );
			preferences.FullDrag.Override = 1;


			// Depth follows list position, 0 for 8 bits, 1 for 16 and 2 or more for 24; with no
			// selection (-1) the Policy's own default stays.
			if( this.cbDepth.SelectedIndex == 0 ) {
				preferences.Display.Depth = 8;	
			} else if( this.cbDepth.SelectedIndex == 1 ) {
				preferences.Display.Depth = 16;	
			} else if( this.cbDepth.SelectedIndex >= 2 ) {
				preferences.Display.Depth = 24;
			}
			preferences.Display.Override = 1;

			/* currently hard-coded (no UI for it) */
			preferences.Display.Stretch = 0;

			preferences.Wallpaper.Value = ( cbDisplayBG.Checked ? 1 : 0 );
			preferences.Wallpaper.Override = 1;



			// A numeric entry such as "1024 x 768" splits on 'x' into width 1024 and height 768;
			// full screen instead takes the session screen size and sets FullScreen to 1.
			if( char.IsDigit( this.tb_resolution.SelectedItem.Text[0] ) )  // fullscreen is "Full screen" but may change (consider localization)
			{
				string[] size;
				size = tb_resolution.SelectedItem.Text.Split('x');
				preferences.Display.Width = Convert.ToInt32( size[0].Trim() );
				preferences.Display.Height = Convert.ToInt32( size[1].Trim() );
				preferences.Display.FullScreen = 0;
			} 
			else 
			{
				preferences.Display.Width = Convert.ToInt32( Session[ "screen_x"] );
				preferences.Display.Height = Convert.ToInt32( Session[ "screen_y"] );
				preferences.Display.FullScreen = 1; // Let MSTSCAX determine the full-screen parameters
			}

			preferences.RunDirectory.Value = "";
			preferences.RunExec.Value = "";
			preferences.RunExec.Override = 1;
			preferences.RunDirectory.Override = 1;

			// With neither remote nor local checked, full screen (2) is written.
			if( rbKeyRemote.Checked ) {
				preferences.KeyLocation.Value = 1;
			} else if ( rbKeyLocal.Checked ) {
				preferences.KeyLocation.Value = 0;
			} else {
				preferences.KeyLocation.Value = 2;
			}
			preferences.KeyLocation.Override = 1;


			// Sound
			if( rbAudioLocal.Checked ) {
				preferences.SoundLocation.Value = 0;
			} else {
				preferences.SoundLocation.Value = 2;
			}
			preferences.SoundLocation.Override = 1;

			preferences.Redirect.DrivesOverride = 1;
			preferences.Redirect.PortsOverride = 1;
			preferences.Redirect.PrintersOverride = 1;
			preferences.Redirect.SmartcardsOverride = 1;
			preferences.Redirect.Drives = ( cbMapDrives.Checked ? 1 : 0 );
			preferences.Redirect.Printers = ( cbMapPrinters.Checked ? 1 : 0 );
			preferences.Redirect.Smartcards = ( cbMapSmartcards.Checked ? 1 : 0 );
			preferences.Redirect.Ports = ( cbMapPorts.Checked ? 1 : 0 );
			Session[ "_user_policy" ] = preferences;

			return XmlSerializeToString(ref preferences);
		}  // public string SerializeUserPreferences()
		#endregion
		/// <summary>
		/// Serializes the Policy to XML text through a StringWriter and URL-encodes it so it can be
		/// stored as a cookie value.
		/// </summary>
		public string XmlSerializeToString( ref Policy data ) {
			StringBuilder ret;
			ret = new StringBuilder();

			UTF8Encoding utf8enc = new UTF8Encoding( false );
			System.Text.Encoder    enc = utf8enc.GetEncoder();

			XmlSerializer xmls = new XmlSerializer(typeof( Policy));
			TextWriter tw = new StringWriter(ret);
			xmls.Serialize(tw, data);
			tw.Close();
			return Server.UrlEncode( ret.ToString() );
		}

		/// <summary>
		/// Reverses XmlSerializeToString: URL-decodes, then reads the XML with DTD processing
		/// prohibited and no resolver, so a document with a DOCTYPE throws rather than loading.
		/// </summary>
		public Policy XmlDeserializeFromString( string SerializedString ) {
			string SerializedURLString = Server.UrlDecode(SerializedString);
			Policy ret; 
			ret = new Policy();

            XmlSerializer xmls = new XmlSerializer(typeof(Policy));
			TextReader tr = new StringReader( SerializedURLString ); 
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			XmlReader xr = XmlReader.Create( tr, settings );
			ret = (Policy)xmls.Deserialize(xr); 
			xr.Close();
			tr.Close(); 
			return ret;
		}

		/// <summary>
		/// Shows the message HTML-encoded in the error row and marks page_type "error" so later
		/// page_type checks in Page_Load do not match.
		/// </summary>
		private void ShowError( string ErrorMessage ) {
			this.page_type.Value = "error";
			this.row_error.Visible = true;
			this.lbl_error.Text = HttpUtility.HtmlEncode( ErrorMessage );

			Server.ClearError();
		}

		private void ClearError() {
			this.row_error.Visible = false;
			this.lbl_error.Text = "";
		}

		/// <summary>
		/// Stores the target host and policy in session, then sets connX and connY from the
		/// policy's display size.
		/// </summary>
		private void DoRedirect(string hostname, autogen.Policy policyObject) {
			try {
				this.Session["_RDPServerName"] = hostname;
				this.Session["_Policy"] = policyObject;

				/* ignore these settings in favor of Options page resolution values */
				if( policyObject.Display.O == 1 ) {
					if( ((string)Session["_resolution"]).ToLower() != "full screen" ) {
						string[] size;
						size = ((string)Session["_resolution"]).Split('x');
						policyObject.Display.X = Convert.ToInt32( size[0].Trim() );
						policyObject.Display.Y = Convert.ToInt32( size[1].Trim() );
						policyObject.Display.FS = 0;
					} else {
						policyObject.Display.X = 0;
						policyObject.Display.Y = 0;
						policyObject.Display.FS = 1;
					}
				}

				/* selected role's values are used for connect window */
				this.connX.Value = Convert.ToString( policyObject.Display.X );
				this.connY.Value = Convert.ToString( policyObject.Display.Y );

			} catch( Exception e ) {
				// A missing Session["_resolution"] is reported as an expired session, any other
				// failure as a general error.
				if( this.Session["_resolution"] == null ) {
					throw new EDAE_SessionException(GetLocalizedString("wcsEXPIREDSESSION"), e.Message);
				} else {
					throw new EDAE_SessionException( GetLocalizedString( "wcsGENERALERROR" ), e.Message );
				}
			}
		}

        public static String GetLocalizedString(String Tag)
        {
            return m_resourceManager.GetString( Tag );
        }


		/// <summary>
		/// Reads the service settings once per page instance, caching each value in session under a
		/// key ending in the two-letter language name, e.g. "_enabled_en".
		/// </summary>
		public void ReadConfiguration() {
			if( m_ConfigurationRead ) {
				return;
			}
			using (ClientService proxy = new ClientService()) {
				int Enabled = -1;

				string url = System.Configuration.ConfigurationSettings.AppSettings["ClientServiceURL"];
				proxy.SetURL( url, this.CurrentBaseURL );

				try {
					if (Session["_enabled_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] == null) {
						if (Enabled == -1){
							Enabled = Convert.ToInt32( proxy.GetWCConfigItem((uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "EnableWebClient") );	
							Session["_enabled_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = Convert.ToString(Enabled);
						}
					} else {
						Enabled = Convert.ToInt32(Session["_enabled_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName]);
					}
				} catch {
					Enabled = 0;
				}

				// Anything but 1, including a failed read that set 0, abandons the session and
				// transfers to disabled.aspx.
				if( Enabled != 1 ) {
					// Don't continue processing this page
					Session.Abandon();
					this.Context.Server.Transfer("disabled.aspx");
					return;
				}

				try {
					if (Session["_userinfo_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName]==null) {
						if( EnableCookies == -1 ) {
							EnableCookies = Convert.ToInt32( proxy.GetWCConfigItem((uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "RememberUserInfo") );
							Session["_userinfo_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = Convert.ToString(EnableCookies);
						}
					} else {
						EnableCookies = Convert.ToInt32( Session["_userinfo_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] );
					}
					// The remember checkbox shows only when RememberUserInfo is 1; a failure sets
					// EnableCookies to 0 but leaves the visibility unchanged.
					cb_remember.Visible = EnableCookies == 1 ? true : false;
				} catch {
					EnableCookies = 0;
				}


				try {
					if (Session["_motd_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName]==null) {
						if( ClientMotd == null ) {
							ClientMotd = proxy.GetWCConfigItem((uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "motd");
							// Angle brackets in the message of the day are escaped and newlines
							// become <br> before the result is cached.
							ClientMotd = ClientMotd.Replace( "<", "&lt;" ).Replace( ">", "&gt;" ).Replace( "\n", "<br>" );
							Session["_motd_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = ClientMotd;
						}
					} else {
						ClientMotd = Convert.ToString( Session["_motd_"+System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] );
					}

				} catch {
					ClientMotd = "";
				}

				try {
					// Smartcard options are cached once per session for all languages; errors are
					// ignored and leave the entry unset, so a later call tries again.
					if (Session["_dboptions_"]==null) {
						WebClientConfiguration options = new WebClientConfiguration();
						options.AutoDisconnectOnSCEject = Convert.ToInt32( proxy.GetWCConfigItem((uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "AutoDisconnectOnSCEject") ) == 1;
						options.AutoConnectOnSCInsert = Convert.ToInt32( proxy.GetWCConfigItem((uint)System.Threading.Thread.CurrentThread.CurrentCulture.LCID, "AutoConnectOnSCInsert") ) == 1;
						Session["_dboptions_"] = options;
					}
				} catch {
				}
			}
			// Not reached when the page transfers to disabled.aspx.
			m_ConfigurationRead = true;
		}
	} // End of public class mainform
} // End of namespace ixvevo.dae.webclient
