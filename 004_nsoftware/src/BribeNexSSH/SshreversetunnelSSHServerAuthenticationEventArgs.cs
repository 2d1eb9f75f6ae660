/*
 * Describes the host key offered during server authentication: its raw bytes, fingerprint and key
 * algorithm, the certificate subject and issuer, and a status string. Accept is the only member a
 * handler can write.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHServerAuthenticationEventArgs : EventArgs
	{
		internal string Charset;

		internal byte[] _HostKeyB;
		public byte[] HostKeyB { get { return _HostKeyB; } }
		/// <summary>
		/// Computed on each read by passing HostKeyB and Charset to iph200n.a; no string copy is
		/// kept.
		/// </summary>
		public string HostKey { get { return iph200n.a(HostKeyB, Charset); } }

		internal string _Fingerprint;
		public string Fingerprint { get { return _Fingerprint; } }

		internal string _KeyAlgorithm;
		public string KeyAlgorithm { get { return _KeyAlgorithm; } }

		internal string _CertSubject;
		public string CertSubject { get { return _CertSubject; } }

		internal string _CertIssuer;
		public string CertIssuer { get { return _CertIssuer; } }

		internal string _Status;
		public string Status { get { return _Status; } }

		internal bool _Accept;

		/// <summary>
		/// Writable, unlike every other member here, so this is where a handler records its
		/// decision.
		/// </summary>
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}
}
