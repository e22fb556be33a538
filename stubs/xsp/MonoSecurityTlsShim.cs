// Stand-in for the five legacy TLS types of Mono.Security (Mono.Security.Protocol.Tls) that Mono 6.8 removed
// and that Debian's xsp4.exe 4.2 still references (for --https only). Only the members xsp4.exe references;
// HTTPS is not served: creating an SslServerStream throws NotSupportedException. HTTP needs none of this.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Mono.Security.Protocol.Tls
{
	[Flags]
	public enum SecurityProtocolType
	{
		Default = -1073741824,
		Ssl2 = 12,
		Ssl3 = 48,
		Tls = 192,
		Tls11 = 768,
		Tls12 = 3072
	}

	public delegate AsymmetricAlgorithm PrivateKeySelectionCallback (X509Certificate certificate, string targetHost);

	public delegate bool CertificateValidationCallback (X509Certificate certificate, int[] certificateErrors);

	public abstract class SslStreamBase : Stream
	{
		public int CipherStrength { get { return 0; } }
		public int KeyExchangeStrength { get { return 0; } }

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException (); } }
		public override long Position { get { throw new NotSupportedException (); } set { throw new NotSupportedException (); } }
		public override void Flush () { }
		public override int Read (byte[] buffer, int offset, int count) { throw new NotSupportedException (); }
		public override long Seek (long offset, SeekOrigin origin) { throw new NotSupportedException (); }
		public override void SetLength (long value) { throw new NotSupportedException (); }
		public override void Write (byte[] buffer, int offset, int count) { throw new NotSupportedException (); }
	}

	public class SslServerStream : SslStreamBase
	{
		/// <summary>
		/// Unlike Mono.Security, whose constructor wraps the given stream for a TLS server
		/// handshake, this stub always throws NotSupportedException, so no instance is ever made
		/// and the members below it are never reached.
		/// </summary>
		public SslServerStream (Stream stream, X509Certificate serverCertificate, bool clientCertificateRequired, bool ownsStream)
		{
			throw new NotSupportedException ("HTTPS is not available: this xsp4 runs with a TLS-type shim that serves HTTP only.");
		}

		public PrivateKeySelectionCallback PrivateKeyCertSelectionDelegate { get; set; }
		public CertificateValidationCallback ClientCertValidationDelegate { get; set; }
	}
}
