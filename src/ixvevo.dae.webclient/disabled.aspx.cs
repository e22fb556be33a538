namespace ixvevo.dae.webclient
{
	using System;
    using System.Globalization;
    using System.Threading;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Summary description for disabled.
	/// </summary>
	public class disabled : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.Table title_table;
		protected System.Web.UI.WebControls.TableRow Tablerow2;
		protected System.Web.UI.WebControls.TableCell Tablecell3;
		protected System.Web.UI.WebControls.TableCell Tablecell6;
		protected System.Web.UI.WebControls.TableRow Tablerow3;
		protected System.Web.UI.WebControls.TableCell Tablecell5;
		protected System.Web.UI.WebControls.Table table_banner;
		protected System.Web.UI.WebControls.Image imgaspect;
		protected System.Web.UI.WebControls.Table table_body;
        protected System.Web.UI.HtmlControls.HtmlGenericControl outputDiv;

		protected void Page_Load(object sender, System.EventArgs e)
		{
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
		}

        public static String GetLocalizedString(String Tag)
        {
            return webclient_localization.ResourceManager.GetString(Tag);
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
