/*
 * Handles application-wide events. At start it sets outgoing connections to TLS and adds a
 * certificate check to whatever validation callback is already set. An unhandled error is turned
 * into an HTML fragment with the message and stack trace, stored in session under "_error", and
 * the request is transferred to error.aspx. The remaining event handlers are empty.
 */
namespace ixvevo.dae.webclient
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Net;
	using System.Net.Security;
	using System.Web.SessionState;

	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
	

		private System.ComponentModel.IContainer components;

		public Global()
		{
			InitializeComponent();
		}	

		/// <summary>
		/// Static, so one delegate instance exists per application domain.
		/// </summary>
		private static RemoteCertificateValidationCallback certificateValidator;

		protected void Application_Start(Object sender, EventArgs e)
		{
			// instruct the application to use secured sockets
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;

            RemoteCertificateValidationCallback priorPolicy = ServicePointManager.ServerCertificateValidationCallback;
            if(certificateValidator == null) {
                certificateValidator = new RemoteCertificateValidationCallback(SslCertificateHandler);
            }
            // Combining a null prior callback yields just certificateValidator. For a multicast
            // delegate, only the last delegate's return value is kept, so this handler's answer
            // decides acceptance.
            ServicePointManager.ServerCertificateValidationCallback = priorPolicy + certificateValidator;
		}


	
		protected void Session_Start(Object sender, EventArgs e)
		{
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{

			// GetBaseException walks to the innermost exception, so the page reports the root
			// cause rather than a wrapper.
			Exception exc = Server.GetLastError().GetBaseException();

			String localerror = "<br> &nbsp;&nbsp;" + exc.Message+"<br>";

			localerror += "<br><br><font size='0'>&nbsp;&nbsp;" + exc.StackTrace + "</font><br>";
			
			//q&d way to get to material for error.aspx
			Session["_error"] = localerror;
			//important since we can't catch everything.
			Server.ClearError();
			// The error is cleared first so ASP.NET does not render its own error page instead of
			// error.aspx.
			Server.Transfer("error.aspx");

		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{
		}
			
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}

        private static bool SslCertificateHandler(object dSender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors) {
            // A certificate is accepted only when there are no policy errors at all.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
		#endregion
	}
}
