/*
 * Presents a server host key with its fingerprint, algorithm, certificate subject and issuer, and
 * a status, all read-only. The only writable value is Accept, which a handler may set.
 */
using System;
using nsoftware.core;
using j2cs = nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SftpSSHServerAuthenticationEventArgs : EventArgs {
		internal string Charset;

		internal byte[] _HostKeyB;
		public byte[] HostKeyB { get {return _HostKeyB;} }

		/// <summary>
		/// Computed on each read by passing HostKeyB and the internal Charset to j2cs.iph200n.a. No
		/// result is stored, so every read repeats the call.
		/// </summary>
		public string HostKey { get {return j2cs.iph200n.a(HostKeyB, Charset);} }
		

		internal string _Fingerprint;
		public string Fingerprint { get {return _Fingerprint;} }

		internal string _KeyAlgorithm;
		public string KeyAlgorithm { get {return _KeyAlgorithm;} }

		internal string _CertSubject;
		public string CertSubject { get {return _CertSubject;} }

		internal string _CertIssuer;
		public string CertIssuer { get {return _CertIssuer;} }

		internal string _Status;
		public string Status { get {return _Status;} }

		internal bool _Accept;
		public bool Accept { get {return _Accept;} set {_Accept = value;} }

	}
}
