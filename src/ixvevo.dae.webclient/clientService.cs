/*
 * Web service client for the query endpoint that disables connection reuse on every request and
 * builds the endpoint URL from a given or base address.
 */
namespace ixvevo.dae.webclient {
	using System.Net;
	using System;

	/// <summary> 
	/// Summary description for clientservice
	/// hostname:port/daev2/client/query.asmx
	/// </summary>
	public class ClientService : ixvevo.dae.autogen.DaeServiceClient {

		protected override System.Net.WebRequest GetWebRequest(Uri uri) {
		  System.Net.HttpWebRequest webrequest = (System.Net.HttpWebRequest)base.GetWebRequest(uri);
		  // Each request closes its connection and takes its timeout from this client's Timeout.
		  webrequest.KeepAlive = false;
		  webrequest.Timeout = this.Timeout;
		  return webrequest;
		}

		private void InitializeComponent(){}

		public void SetURL(String Url, String Base)
		{
			/* hostname:port/daev2/client/query.asmx */
			if (Url == null){
				this.Url = Base.ToLower() + "/client/query.asmx";
				return;
			}
			this.Url = Url + "/client/query.asmx";
			return;
		}
	}
}
