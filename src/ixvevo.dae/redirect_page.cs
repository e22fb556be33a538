/*
 * Builds absolute redirect URLs for an ASP.NET page: a web client address from the request origin,
 * and an HTTPS admin login address.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ixvevo.dae
{
  public class redirect_page : Page
  {
    public string GetRedirectToWebclient()
    {
      return Page.Request.Url.GetLeftPart(UriPartial.Authority) + "/webclient";
    }

    public string GetRedirectToAdmin()
    {
      // Forces https and drops any port.
      var home = "https://" + Request.ServerVariables["SERVER_NAME"] + @"/manage/login.aspx";
      return home;
    }

    protected override void OnInit(EventArgs e)
    {
      InitializeComponent();
      base.OnInit(e);
    }

    private void InitializeComponent()
    {

    }
  }
}
