using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// The handler decides whether the connection proceeds by setting Accept.
	/// </summary>
	public class GooglestorageSSLServerAuthenticationEventArgs : EventArgs {

	/// <summary>
	/// Encoding used to turn CertEncodedB into the CertEncoded string.
	/// </summary>
	internal string Charset;

		/// <summary>   The server certificate presented in binary format.</summary>
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}
		internal byte[] _CertEncodedB;

		/// <summary>   The server certificate presented in Base64 format.</summary>
		public string CertEncoded {
			get { return nsoftware.core.j2cs.CharsetConverter.BytesToString(CertEncodedB, Charset); }
		}

		/// <summary>   The subject of the server certificate.</summary>
		public string CertSubject {
			get { return _CertSubject; }
		}
		internal string _CertSubject;

		/// <summary>   The valid issuer of the server certificate.</summary>
		public string CertIssuer {
			get { return _CertIssuer; }
		}
		internal string _CertIssuer;

		/// <summary>   The status of the server certificate.</summary>
		public string Status {
			get { return _Status; }
		}
		internal string _Status;

		/// <summary>   Set this parameter to false to reject the certificate. The default is true and indicates that the certificate is accepted.</summary>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}
		internal bool _Accept;

	}
}
