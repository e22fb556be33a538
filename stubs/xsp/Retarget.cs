// Build tool for the xsp4 host fix (stand-in for nothing; see MonoSecurityTlsShim.cs): copies xsp4.exe with its
// type references to the five removed Mono.Security TLS types pointed at the shim assembly, using Mono.Cecil.
// Usage: mono Retarget.exe <xsp4.exe in> <xsp4.exe out> <shim.dll>
using System;
using System.Linq;
using Mono.Cecil;

class Retarget
{
	static int Main (string[] args)
	{
		var names = new[] { "SecurityProtocolType", "PrivateKeySelectionCallback", "CertificateValidationCallback", "SslStreamBase", "SslServerStream" };
		var module = ModuleDefinition.ReadModule (args[0]);
		var shim = AssemblyDefinition.ReadAssembly (args[2]).Name;
		var shimRef = new AssemblyNameReference (shim.Name, shim.Version);
		module.AssemblyReferences.Add (shimRef);
		int n = 0;
		foreach (var t in module.GetTypeReferences ())
			if (t.Namespace == "Mono.Security.Protocol.Tls" && names.Contains (t.Name)) {
				t.Scope = shimRef;
				n++;
			}
		module.Write (args[1]);
		Console.WriteLine ("retargeted {0} type references to {1}", n, shim.Name);
		return n == names.Length ? 0 : 1;
	}
}
