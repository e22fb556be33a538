using System;

namespace ixvevo.dae.webclient {
	/// <summary>
	/// Web client settings from the database (configuration items of the client service), kept in Session["_dboptions_"]
	/// </summary>
	[Serializable]
	public class WebClientConfiguration {
		public bool AutoDisconnectOnSCEject = false;
		public bool AutoConnectOnSCInsert = false;
	}
}
