namespace ixvevo.dae.webclient
{
	using System;
    using System.Globalization;
    using System.Threading;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Configuration;
	/// <summary>
	/// Summary description for end.
	/// </summary>
	public class EndPage : System.Web.UI.Page
	{
		//classic ASP hangover
		//global variables
        public int FullScreenFlag = 1;
        protected String m_popupAlert = "";
		public int HookEvents = 1;
		private string m_currenturl;
		public string CurrentBaseURL { get { return m_currenturl; } }
		public int ConnectWidth;
		protected System.Web.UI.WebControls.Label lbl_error;
		public int ConnectHeight;
		public String ClientMotd;
		public int m_maxX;
		public int m_maxY;

		//new for .NET
		//database settings
		public WebClientConfiguration DatabaseOptions;

		protected System.Web.UI.WebControls.Table title_table;
		protected System.Web.UI.WebControls.TableRow Tablerow1;
		protected System.Web.UI.WebControls.TableCell Tablecell1;
		protected System.Web.UI.WebControls.TableRow TableRow2;
		protected System.Web.UI.WebControls.TableCell Tablecell3;
		protected System.Web.UI.WebControls.TableCell Tablecell6;
		protected System.Web.UI.WebControls.TableRow Tablerow3;
		protected System.Web.UI.WebControls.TableCell Tablecell5;
		protected System.Web.UI.WebControls.Table table_banner;
		protected System.Web.UI.WebControls.Image imgaspect;
		protected System.Web.UI.WebControls.Table table_body;
        protected System.Web.UI.HtmlControls.HtmlGenericControl outputDiv;

		protected int GetSCAutodisconnect()
		{
			if(DatabaseOptions.AutoDisconnectOnSCEject==false)
				return 0;
			else
			return 1;
		}
		protected int GetSCAutoconnect()
		{
			if(DatabaseOptions.AutoConnectOnSCInsert==false)
				return 0;
			else
				return 1;
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{

			Response.Buffer = true;
			Response.ExpiresAbsolute = System.DateTime.Now.Subtract(new TimeSpan( 1, 0, 0, 0 ) );
			Response.Expires=0;
			Response.CacheControl="no-cache";			

			m_currenturl = this.Page.Request.Url.GetLeftPart(System.UriPartial.Authority);
			if(Session["_dboptions_"] != null)
				DatabaseOptions=(WebClientConfiguration)Session["_dboptions_"];

			m_maxX = Convert.ToInt32( Session["screen_x"] );
			m_maxY = Convert.ToInt32( Session["screen_Y"] );

			ConnectWidth = Convert.ToInt32((string) Session["connect_x"]);
			ConnectHeight = Convert.ToInt32((string) Session["connect_y"]);

			if ((ConnectWidth == ConnectHeight) && (ConnectWidth <= 0)) {
				FullScreenFlag = 1;
			}
			else {
				Utility.ScaleResolution(ref m_maxX, ref m_maxY, ConnectWidth, ConnectHeight);
				ConnectWidth = m_maxX;
				ConnectHeight = m_maxY;
				FullScreenFlag = 0;
			}
			            
            //determine the language locale to display the welcome screen
            //use the session _lcid value as passed from the insert page.

            int m_lcid;
            try
            {
                m_lcid = Convert.ToInt32(Session["_lcid"]);
                CultureInfo ci = new CultureInfo(m_lcid);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;             
            }
            catch
            {
            }

			//this alert message is used only in this file, but we must use the session
			//variable to save the results so that it is passed between pages
			m_popupAlert = webclient_localization.ResourceManager.GetString("wcsPOPUPBLOCKER");
			Session["_error"] = m_popupAlert;

			ClientMotd = (String) Session["_motd_" + Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName];
			if(ClientMotd == null) {
                using (ClientService svc = new ClientService())
				{
					String cs = ConfigurationManager.AppSettings["ClientServiceURL"];
					svc.SetURL(cs, CurrentBaseURL);
                    ClientMotd = svc.GetWCConfigItem((UInt32)Thread.CurrentThread.CurrentCulture.LCID, "motd") ?? "";
					ClientMotd = ClientMotd.Replace("<", "&lt;").Replace(">","&gt;").Replace("\n", "<br>");
					Session["_motd_" + Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName] = ClientMotd;	
                }
			}
		}

        public static String GetLocalizedString(String Tag)
        {
            return webclient_localization.ResourceManager.GetString(Tag);
        }


		public String GetEndMessage() 
		{
			if (FullScreenFlag == 1) {
				return GetLocalizedString("wcsCLOSEWINDOW_NO");
			}
			else {
				return GetLocalizedString("wcsCLOSEWINDOW_YES");
			}
		}


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);

		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
