using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Handlers set Accept to decide whether the connection goes ahead; every other property is
	/// read-only.
	/// </summary>
	public class AmazonglacierSSLServerAuthenticationEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		/// <summary>
		/// Raw certificate bytes; CertEncoded converts them to text on each read using Charset.
		/// </summary>
		internal byte[] _CertEncodedB;

		internal string _CertSubject;

		internal string _CertIssuer;

		internal string _Status;

		internal bool _Accept;
		#endregion

		#region Public Properties
		/// <summary>
		///The certificate received from the server.
		/// </summary>
		public byte[] CertEncodedB
		{
			get
			{
				return _CertEncodedB;
			}
		}

		/// <summary>
		///The certificate received from the server.
		/// </summary>
		public string CertEncoded
		{
			get
			{
				// Decoded again on every read, so repeated access returns a new string each time.
				return nsoftware.core.j2cs.ics200k.a(CertEncodedB, Charset);
			}
		}

		/// <summary>
		///The subject of the certificate received from the server.
		/// </summary>
		public string CertSubject
		{
			get
			{
				return _CertSubject;
			}
		}

		/// <summary>
		///The issuer of the certificate received from the server.
		/// </summary>
		public string CertIssuer
		{
			get
			{
				return _CertIssuer;
			}
		}

		/// <summary>
		///Validation status of the certificate received from the server.
		/// </summary>
		public string Status
		{
			get
			{
				return _Status;
			}
		}

		/// <summary>
		///The flag indicating whether to accept the certificate.
		/// </summary>
		public bool Accept
		{
			get
			{
				return _Accept;
			}
			// The only writable property in these event types; the raiser reads it after the
			// handlers return.
			set
			{
				_Accept = value;
			}
		}
		#endregion
	}
}
