// Stand-in for the DAS sync service: the Windows service that keeps the list of active remote-desktop users
// per resource and that the client service and network.Resync reach over .NET Remoting as
// tcp://localhost:47776/DasRemotingSrv (ixvevo.dae.IDasSyncObject). It does not talk to any resource:
// GetRdpUsers answers from a data file a test can write, and the submit/retry/clear calls are recorded.
//   data file: $DAS_SESSIONS (default /tmp/dae-das/sessions.txt), re-read on each call, one line each:
//              `address DOMAIN\user[:suffix]`  a session of that user on that address
//              `address`                       the address answers, with no session
//              An address without a line does not answer (GetRdpUsers returns false).
//   call log:  $DAS_LOG (default /tmp/dae-das/calls.log), one line per call: `Method arg arg ...`
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using ixvevo.dae;

namespace ixvevo.stubs.das
{
	public class DasSyncObject : MarshalByRefObject, IDasSyncObject
	{
		static readonly object Gate = new object ();

		static string Setting (string name, string dflt)
		{
			string v = Environment.GetEnvironmentVariable (name);
			return string.IsNullOrEmpty (v) ? dflt : v;
		}

		public static string SessionsFile { get { return Setting ("DAS_SESSIONS", "/tmp/dae-das/sessions.txt"); } }
		public static string LogFile { get { return Setting ("DAS_LOG", "/tmp/dae-das/calls.log"); } }

		public override object InitializeLifetimeService () { return null; }

		static int Record (string method, params object[] args)
		{
			var line = new List<string> { method };
			foreach (object a in args) {
				var list = a as IEnumerable;
				if (list != null && !(a is string)) {
					var items = new List<string> ();
					foreach (object i in list)
						items.Add (Convert.ToString (i));
					line.Add (string.Join (",", items.ToArray ()));
				} else
					line.Add (Convert.ToString (a));
			}
			lock (Gate)
				File.AppendAllText (LogFile, string.Join (" ", line.ToArray ()) + "\n");
			return 0;
		}

		public int Submit (string entry, int port) { return Record ("Submit", entry, port); }
		public int Submit (string entry, int port, int retries) { return Record ("Submit", entry, port, retries); }
		public int Submit (string[] entries, int[] ports) { return Record ("Submit", entries, ports); }
		public int SubmitEx (DgCommands command, string entry, int port) { return Record ("SubmitEx", command, entry, port); }
		public int SubmitEx (DgCommands command, string entry, int port, int retries) { return Record ("SubmitEx", command, entry, port, retries); }
		public int SubmitEx (DgCommands command, string entry, int port, int retries, byte[] body) { return Record ("SubmitEx", command, entry, port, retries, body == null ? 0 : body.Length); }
		public int SubmitEx (DgCommands[] commands, string[] entries, int[] ports) { return Record ("SubmitEx", commands, entries, ports); }
		public void Set_RetryTime (int val) { Record ("Set_RetryTime", val); }
		public void Set_RetryCount (int val) { Record ("Set_RetryCount", val); }
		public void ClearList () { Record ("ClearList"); }

		public bool GetRdpUsers (string Address, int port, int Retries, out string[] Users, bool TimeZoneIsSignificant, TIME_ZONE_INFORMATION TimeZone, string Uid)
		{
			Record ("GetRdpUsers", Address, port, Retries, Uid);
			var users = new List<string> ();
			bool answers = false;
			string file = SessionsFile;
			if (File.Exists (file)) {
				foreach (string raw in File.ReadAllLines (file)) {
					string[] parts = raw.Trim ().Split (new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length == 0 || parts[0].StartsWith ("#") || parts[0] != (Address ?? "").Trim ())
						continue;
					answers = true;
					if (parts.Length > 1)
						users.Add (parts[1].Trim ());
				}
			}
			Users = users.ToArray ();
			return answers;
		}
	}

	public static class Program
	{
		public static int Main (string[] args)
		{
			int port = 47776;
			Directory.CreateDirectory (Path.GetDirectoryName (DasSyncObject.LogFile));
			IDictionary props = new Hashtable ();
			props["name"] = "das_standin";
			props["port"] = port;
			props["bindTo"] = "127.0.0.1";
			var server = new BinaryServerFormatterSinkProvider ();
			server.TypeFilterLevel = TypeFilterLevel.Full;
			ChannelServices.RegisterChannel (new TcpChannel (props, new BinaryClientFormatterSinkProvider (), server), false);
			RemotingConfiguration.RegisterWellKnownServiceType (typeof (DasSyncObject), "DasRemotingSrv", WellKnownObjectMode.Singleton);
			Console.WriteLine ("DAS stand-in serving tcp://127.0.0.1:{0}/DasRemotingSrv (sessions {1}, log {2})", port, DasSyncObject.SessionsFile, DasSyncObject.LogFile);
			Thread.Sleep (Timeout.Infinite);
			return 0;
		}
	}
}
