using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Security.Principal;
using System.Data.SqlClient;
using ixvevo.dae.datatypes;
using ixvevo.dae.shared;
namespace ixvevo.dae.service
{
	public class deny : System.Web.UI.Page
	{
        public System.Web.UI.WebControls.Label id_Title;
        public System.Web.UI.WebControls.Label id_SubTitle;
        public System.Web.UI.WebControls.Label id_Text;
        public System.Web.UI.WebControls.Label id_Copyright;
        protected System.Web.UI.HtmlControls.HtmlGenericControl id_PageTitle;

        // Resource Manager
        private static ResourceManager RM = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Create a resource manager 
            RM = new ResourceManager("system-localization", Assembly.GetExecutingAssembly());
            // Ensure the language / culture from the browser is converted into a valid culture
            if (Request.UserLanguages != null && Request.UserLanguages.Length > 0)
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Request.UserLanguages[0]);
                    Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(Request.UserLanguages[0]);
                }
                catch (ArgumentException)
                {
                    // Keep the default culture
                }
            }
            // Set text components
            id_PageTitle.InnerText = RM.GetString("ERROR_REQ_TITLE");
            id_SubTitle.Text = RM.GetString("ERROR_REQ_TITLE");
            id_Text.Text = RM.GetString("ERROR_REQ_BLOCKED");
            id_Copyright.Text = RM.GetString("TAG_COPYRIGHT");
            id_Title.Text = RM.GetString("ERROR_BLOCKPAGE_TITLE");
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
    }
}
