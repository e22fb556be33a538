/*
 * Code-behind for a page that prepares remote desktop client settings. Page_Load picks a control
 * class ID and cab download path from the browser platform and session locale. It then merges a
 * global policy with the user's policy setting by setting and copies the result into public
 * fields, including a performance flag mask and a screen resolution. The session must already hold
 * the server name and both policies, or loading throws. XmlDeserializeFromString separately turns
 * a URL-encoded XML string back into a policy object.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace ixvevo.dae.webclient
{
	/// <summary>
	/// Summary description for Connectaspx.
	/// </summary>
	public class Connect : System.Web.UI.Page
	{
		private const string UUID_JP          = "7584c670-2274-4efb-b00b-d6aaba6d3850";
		private const string UUID_EN          = "7584c670-2274-4efb-b00b-d6aaba6d3850";
		private const string UUID_CE          = "4eb2f086-c818-447e-b32c-c51ce2b30d31";

		/* added for  fullDrag bompt in policy.xml */
		private const int TS_PERF_DISABLE_NOTHING     = 0x0000;
		/// <summary>
		/// Bit values OR-ed into p_PerformanceFlags; each set bit switches one desktop feature off.
		/// </summary>
		private const int TS_PERF_DISABLE_WALLPAPER   = 0x0001;
		private const int TS_PERF_DISABLE_FULLWINDOWDRAG = 0x0002;
		private const int TS_PERF_DISABLE_MENUANIMATIONS = 0x0004;
		private const int TS_PERF_DISABLE_THEMING     = 0x0008;
		private const int TS_PERF_DISABLE_CURSOR_SHADOW = 0X0020;
		private const int TS_PERF_DISABLE_CURSORSETTINGS = 0X0040; /* turn off cursor blinking */

		/// <summary>
		/// Public fields that Page_Load fills from the session and from the merged policy.
		/// </summary>
		public string sServer;
		public string sUsername;
		public string sDomain;
		public int nResolutionX;
		public int nResolutionY;
		public int nDepth;
		public int nFullScreen = 1;
		public int nStretch = 0;

		/// <summary>
		/// Stays "409" unless the session LCID resolves; it then becomes the decimal LCID, e.g.
		/// "1041".
		/// </summary>
		public string LanguageID = "409"; /* Language/local ID */

		public int p_PerformanceFlags = 0x0;
		public int p_AutoReconnect = 0;
		public int p_Caching = 1;
		public int p_Compression = 1;
		public int p_Connectionbar = 1;
		public int p_ColorDepth = 16;
		public int p_MapDrives = 0;
		public int p_MapPorts = 0;
		public int p_MapSmartcards = 0;
		public int p_MapPrinters = 0;
		public string p_WindowTitle = "";
		public int p_KeyLocation;
		public int p_SoundLocation;

		private string m_LocaleAbbr = "en";
		/// <summary>
		/// Page_Load picks CtrlUUID and CodeBase; CodeBase is either empty or a complete codeBase
		/// attribute text.
		/// </summary>
		public string CtrlUUID = UUID_EN; /* Identifier (CLSID) */
		public string CodeBase = "";

	private void Page_Load(object sender, System.EventArgs e) {
			int locale_ms = 1033;/* English, United States */

			System.Globalization.CultureInfo cultureInfo;
			// Any failure reading or resolving the session LCID resets m_LocaleAbbr and locale_ms
			// to English, while LanguageID keeps whatever it already held.
			try {
			  locale_ms = Convert.ToInt32(Session["_lcid"]);
			  cultureInfo = new System.Globalization.CultureInfo(locale_ms);
			  
			  m_LocaleAbbr = (cultureInfo.TwoLetterISOLanguageName);
			  LanguageID = Convert.ToString(locale_ms);
			} catch (Exception){
			  m_LocaleAbbr = "en";
			  locale_ms = 1033;
			}
			
      // The platform is tested first, so WinCE ignores the locale and gets no codeBase.
      if (Request.Browser.Platform == "WinCE") {
		  	CtrlUUID = UUID_CE;
        CodeBase = "";
      }
      else if (locale_ms == 1041) { /* ja-jp */
		    CodeBase = "codeBase=\"/webclient/ms/1041/msrdp.cab#version=5,2,3790,0\"";
		    CtrlUUID = UUID_JP;
      }
      else { /* default browser ID is 1033 (2002-09-23) */
        // Every locale other than 1041 gets the 1033 cab, including the fallback after a locale
        // failure.
        CodeBase = "codeBase=\"/webclient/ms/1033/msrdp.cab#version=5,2,3790,0\"";
		    CtrlUUID = UUID_EN;
      }

      

      this.sServer	    = (string)Session["_RDPServerName"];
      this.sUsername	= (string)Session["_username"];
      this.sDomain	  = (string)Session["_domain"];
      String sResolution	= (string)Session["_resolution"];

      // plocal holds the user's choices; pglobal supplies, per setting, a value and an O flag that
      // decides whether the user's choice may apply.
      Policy plocal = (Policy)(Session["_user_policy"] ?? new Policy());

      ixvevo.dae.autogen.Policy pglobal = (ixvevo.dae.autogen.Policy)Session["_Policy"];
      Policy ppolicy = new Policy();
	    /* Initialize properties */

      if ((sServer==null) || (sServer=="") ||
        (pglobal==null) ||
        (Session["_user_policy"]==null)) {
        // Without a server name, global policy or user policy the session is treated as expired,
        // and a localized authentication exception is thrown before any policy field is set.
        throw new EDAE_AuthenticationException(ixvevo.dae.webclient.mainform.GetLocalizedString("wcsEXPIREDSESSION"));
      }

      // A setting takes the user's value only when its global O flag is 1; any other O value
      // forces the global value. For example, Caching.O=0 with Caching.V=1 yields 1 whatever the
      // user chose.
      ppolicy.AutoReconnect.Value = pglobal.AutoReconnect.O==1 ? plocal.AutoReconnect.Value : pglobal.AutoReconnect.V;
      ppolicy.Caching.Value =       pglobal.Caching.O==1 ? plocal.Caching.Value : pglobal.Caching.V;
      ppolicy.Compression.Value =   pglobal.Compression.O==1 ? plocal.Compression.Value : pglobal.Compression.V;
      ppolicy.Connectionbar.Value = pglobal.ConnBar.O==1 ? plocal.Connectionbar.Value : pglobal.ConnBar.V;
      // All five display values share the single Display.O flag, so the user controls either all
      // of them or none.
      ppolicy.Display.Depth =       pglobal.Display.O==1 ? plocal.Display.Depth : pglobal.Display.Depth;
      ppolicy.Display.Width   =     pglobal.Display.O==1 ? plocal.Display.Width : pglobal.Display.X;
      ppolicy.Display.Height  =     pglobal.Display.O==1 ? plocal.Display.Height : pglobal.Display.Y;
      ppolicy.Display.FullScreen =  pglobal.Display.O==1 ? plocal.Display.FullScreen : pglobal.Display.FS;
      ppolicy.Display.Stretch =     pglobal.Display.O==1 ? plocal.Display.Stretch : pglobal.Display.Stretch;
      ppolicy.FullDrag.Value =                             pglobal.FullDrag.O==1 ? plocal.FullDrag.Value : pglobal.FullDrag.V;
      ppolicy.KeyLocation.Value =   pglobal.Keys.O==1 ? plocal.KeyLocation.Value : pglobal.Keys.V;
      // Device redirection has a separate override flag per device type.
      ppolicy.Redirect.Ports       =pglobal.Redirect.PortsO==1 ? plocal.Redirect.Ports : pglobal.Redirect.Ports;
      ppolicy.Redirect.Smartcards  =pglobal.Redirect.SmartcardsO==1 ? plocal.Redirect.Smartcards : pglobal.Redirect.Smartcards;
      ppolicy.Redirect.Printers    =pglobal.Redirect.PrintersO==1 ? plocal.Redirect.Printers  : pglobal.Redirect.Printers;
      ppolicy.Redirect.Drives      =pglobal.Redirect.DrivesO==1 ? plocal.Redirect.Drives : pglobal.Redirect.Drives;
	    ppolicy.RunDirectory.Value =  pglobal.RunDirectory.O==1 ? plocal.RunDirectory.Value : pglobal.RunDirectory.V;
      ppolicy.RunExec.Value =       pglobal.RunExec.O==1 ? plocal.RunExec.Value : pglobal.RunExec.V;
      ppolicy.SoundLocation.Value = pglobal.Sound.O==1 ? plocal.SoundLocation.Value : pglobal.Sound.V;
      ppolicy.Themes.Value =        pglobal.Themes.O==1 ? plocal.Themes.Value : pglobal.Themes.V;
      ppolicy.Wallpaper.Value =     pglobal.Wallpaper.O==1 ? plocal.Wallpaper.Value : pglobal.Wallpaper.V;
      ppolicy.Animation.Value =     pglobal.Animation.O==1 ? plocal.Animation.Value : pglobal.Animation.V;

      p_AutoReconnect = ppolicy.AutoReconnect.Value;
      p_Caching = ppolicy.Caching.Value;
      p_Compression = ppolicy.Compression.Value;
      p_Connectionbar = ppolicy.Connectionbar.Value;
      p_ColorDepth = ppolicy.Display.Depth;
      p_KeyLocation = ppolicy.KeyLocation.Value;
      p_SoundLocation = ppolicy.SoundLocation.Value;
      
      p_MapDrives = ppolicy.Redirect.Drives;
      p_MapPorts = ppolicy.Redirect.Ports;
      p_MapSmartcards = ppolicy.Redirect.Smartcards;
      p_MapPrinters = ppolicy.Redirect.Printers;

      p_WindowTitle = sServer;
      // Starts at 0 and sets a disable bit for each feature whose merged value is 0. For example,
      // Wallpaper 0 and Themes 0 with the other features nonzero gives 0x0001 | 0x0008 = 0x0009.
      p_PerformanceFlags = TS_PERF_DISABLE_NOTHING | 0;
      if (ppolicy.Wallpaper.Value == 0)
        p_PerformanceFlags |= TS_PERF_DISABLE_WALLPAPER;
      if (ppolicy.FullDrag.Value == 0)
        p_PerformanceFlags |= TS_PERF_DISABLE_FULLWINDOWDRAG;
      if (ppolicy.Themes.Value == 0)
        p_PerformanceFlags |= TS_PERF_DISABLE_THEMING;
      if (ppolicy.Animation.Value == 0)
        p_PerformanceFlags |= TS_PERF_DISABLE_MENUANIMATIONS;


      nFullScreen = ppolicy.Display.FullScreen;
      // Windowed mode starts from the resolution requested by the policy.
      if (nFullScreen==0) {
        nResolutionX = ppolicy.Display.Width;
        nResolutionY = ppolicy.Display.Height;
        // Convert.ToInt32 returns 0 for a missing session entry, so an unknown screen size makes
        // the condition below true.
        int screen_y = Convert.ToInt32(Session["screen_y"]);
        int screen_x = Convert.ToInt32(Session["screen_x"]);
        
        // When the client screen is no larger than the request in either dimension,
        // ScaleResolution receives the screen size by ref along with the requested size. Whatever
        // it leaves in screen_x and screen_y becomes the resolution. For example, a 1280x1024
        // request on a 1024x768 screen goes through scaling.
        if ((screen_y <= nResolutionY) || (screen_x <= nResolutionX)){
          ixvevo.dae.webclient.Utility.ScaleResolution(
            ref screen_x,
            ref screen_y,
            nResolutionX, nResolutionY);
          nResolutionX = screen_x;
          nResolutionY = screen_y;
        }
      }
      else {
        // Full screen uses the client screen size from the session unchanged.
        nResolutionX = Convert.ToInt32(Session["screen_x"]);
        nResolutionY = Convert.ToInt32(Session["screen_y"]);
      }

      nDepth = ppolicy.Display.Depth;
      nStretch = ppolicy.Display.Stretch;
	}

  override protected void OnInit(EventArgs e) {
    //
    // CODEGEN: This call is required by the ASP.NET Web Form Designer.
    //
    InitializeComponent();
    // InitializeComponent runs before base.OnInit raises the Init event.
    base.OnInit(e);
  }
	
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
  private void InitializeComponent() {
		
    }

    public ixvevo.dae.Policy XmlDeserializeFromString(string SerializedString)
    {
      // The input is URL-decoded before parsing, so callers pass the URL-encoded form of the
      // serialized XML.
      string desString = Server.UrlDecode(SerializedString);
      ixvevo.dae.Policy ppolicy = new ixvevo.dae.Policy();
      System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(ixvevo.dae.Policy));
      System.IO.TextReader sw;
      sw = new System.IO.StringReader(desString);
      System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
      // DTDs are ignored and no resolver is set, so parsing fetches no external resources.
      settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
      settings.XmlResolver = null;
      System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sw, settings);
      // The Policy created above is discarded and replaced by the deserialized instance.
      ppolicy = (ixvevo.dae.Policy)xmlser.Deserialize(reader);
      reader.Close();
      sw.Close();
      return ppolicy;
    }
  }
}
