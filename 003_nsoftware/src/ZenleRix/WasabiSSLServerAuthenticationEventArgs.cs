using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for SSLServerAuthentication.</summary>
	public class WasabiSSLServerAuthenticationEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// Holds the raw bytes; CertEncoded decodes them again on every read using Charset.
		/// </summary>
		internal byte[] _CertEncodedB;
		internal string _CertSubject;
		internal string _CertIssuer;
		internal string _Status;
		/// <summary>
		/// This is the only setter in the class; the value the handler leaves here is what the
		/// component reads back when deciding whether to keep the connection.
		/// </summary>
		internal bool _Accept;

    /// <summary>
    ///    The certificate encoded in Base64.
    /// </summary>
    /// <remarks>
    /// The certificate encoded in PEM/Base64 format.
    /// </remarks>
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}

    /// <summary>
    ///    The certificate encoded in PEM/Base64 format.
    /// </summary>
    /// <remarks>
    /// The certificate encoded in PEM/Base64 format.
    /// </remarks>
		public string CertEncoded {
			// Each read makes a new string from CertEncodedB with the Charset of this instance, so
			// changing Charset changes the result.
			get {
				return nsoftware.core.j2cs.ics200k.a(CertEncodedB, Charset);
			}
		}

    /// <summary>
    ///    The subject of the certificate used for client authentication.
    /// </summary>
    /// <remarks>
    /// The subject of the certificate used for client authentication.
    /// </remarks>
		public string CertSubject {
			get {
				return _CertSubject;
			}
		}

    /// <summary>
    ///    The issuer of the certificate used for client authentication.
    /// </summary>
    /// <remarks>
    /// The issuer of the certificate (if any) used for client authentication.
    /// </remarks>
		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}

    /// <summary>
    ///    The text description of the status of the connection attempt.
    /// </summary>
    /// <remarks>
    /// The text description of the status of the connection attempt.
    /// </remarks>
		public string Status {
			get {
				return _Status;
			}
		}

    /// <summary>
    ///    Used to accept or refuse the server connection.
    /// </summary>
    /// <remarks>
    ///    Used to accept or refuse the server connection.
    /// </remarks>
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				_Accept = value;
			}
		}
	}

}
