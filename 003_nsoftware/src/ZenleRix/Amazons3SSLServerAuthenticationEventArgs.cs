using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Fires when the server presents its certificate for validation.
	public class Amazons3SSLServerAuthenticationEventArgs : EventArgs
	{
		/// <summary>
		/// Used by CertEncoded to turn the raw certificate bytes into text.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The server certificate, provided as a base64 encoded string.
		public String CertEncoded
		{
			// Decoded again on every read; the bytes in CertEncodedB stay the source.
			get { return ics200k.a(CertEncodedB, Charset); }
		}
		public byte[] CertEncodedB
		{
			get { return _CertEncodedB;}
		}
		/// <summary>
		/// Null until the component sets it, so CertEncoded depends on how ics200k.a handles null.
		/// </summary>
		internal byte[] _CertEncodedB = null;
		
		// Summary:
		//	The subject of the certificate used for client authentication.
		public String CertSubject
		{
			get { return _CertSubject;}
		}
		internal String _CertSubject = null;
		
		// Summary:
		//	The issuer of the certificate.
		public String CertIssuer
		{
			get { return _CertIssuer;}
		}
		internal String _CertIssuer = null;
		
		// Summary:
		//	A message describing the reason the certificate was not accepted.
		public String Status
		{
			get { return _Status;}
		}
		internal String _Status = null;
		
		// Summary:
		//	An acceptance flag that the user can set to accept the certificate.
		public bool Accept
		{
			get { return _Accept;}
			// The handler sets this to accept the certificate; the component reads it after the
			// event returns.
			set { _Accept = value;}
		}
		/// <summary>
		/// Starts false, so a handler that does nothing leaves the certificate unaccepted.
		/// </summary>
		internal bool _Accept = false;
	}
}
