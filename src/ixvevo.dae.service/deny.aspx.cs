using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ixvevo.dae.service
{
	/// <summary>
	/// deny -- page shown when a request is blocked.
	/// </summary>
	public class deny : System.Web.UI.Page
	{
		public Label id_Title;
		public Label id_SubTitle;
		public Label id_Text;
		public Label id_Copyright;
		protected HtmlGenericControl id_PageTitle;

		/// <summary>
		/// Static, so one instance is shared by all requests; every load replaces it.
		/// </summary>
		private static ResourceManager RM = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			RM = new ResourceManager("system-localization", Assembly.GetExecutingAssembly());
			if (Request.UserLanguages != null && Request.UserLanguages.Length > 0)
			{
				try
				{
					// An unknown language tag makes CreateSpecificCulture throw ArgumentException,
					// which leaves the current cultures, and so the default resource lookup, in
					// place.
					Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Request.UserLanguages[0]);
					Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(Request.UserLanguages[0]);
				}
				catch (ArgumentException)
				{
				}
			}

			// GetString looks up each string in the UI culture set above.
			id_PageTitle.InnerText = RM.GetString("ERROR_REQ_TITLE");
			id_SubTitle.Text = RM.GetString("ERROR_REQ_TITLE");
			id_Text.Text = RM.GetString("ERROR_REQ_BLOCKED");
			id_Title.Text = RM.GetString("ERROR_BLOCKPAGE_TITLE");
			id_Copyright.Text = RM.GetString("TAG_COPYRIGHT");
		}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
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
