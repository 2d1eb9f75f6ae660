/*
 * Hands a server certificate's encoded bytes, subject, issuer and a status string to handlers. It
 * also lets the handler record an acceptance decision in Accept.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveSSLServerAuthenticationEventArgs : EventArgs
	{
		internal string Charset;

		internal byte[] _CertEncodedB;

		public byte[] CertEncodedB { get {
			return this._CertEncodedB;
		 } }

		/// <summary>
		/// Decodes CertEncodedB with the internal Charset on every read instead of caching the
		/// result. CertEncodedB itself returns the stored array, not a copy.
		/// </summary>
		public string CertEncoded { get {
			return TextCodec.Decode(CertEncodedB,Charset);
		 } }

		internal string _CertSubject;

		public string CertSubject { get {
			return this._CertSubject;
		 } }

		internal string _CertIssuer;

		public string CertIssuer { get {
			return this._CertIssuer;
		 } }

		internal string _Status;

		public string Status { get {
			return this._Status;
		 } }

		internal bool _Accept;

		/// <summary>
		/// The setter lets a handler change Accept. Any effect comes from code that reads the field
		/// after the handler returns.
		/// </summary>
		public bool Accept { 
			get { 
				return this._Accept;
			 }
			set { 
				this._Accept = value;
			 }
		 }

		public OnedriveSSLServerAuthenticationEventArgs() : base()
		{
		}
	}

}
