/*
 * Presents the server's host key as raw bytes and as a string, plus its fingerprint, key
 * algorithm, certificate subject and issuer, and a status string. A handler sets Accept to return
 * its decision to the raiser.
 */
using System;

namespace nsoftware.BribeNexSSH {
	using nsoftware.core.j2cs;
	public class SshtunnelSSHServerAuthenticationEventArgs : EventArgs {
		internal string Charset;
		
		internal byte[] _HostKeyB;
		public byte[] HostKeyB { get { return _HostKeyB; } }
		
		/// <summary>
		/// Calls iph200n.a with HostKeyB and Charset on every read and caches nothing, so the
		/// string always follows the current bytes.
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
		
		/// <summary>
		/// Starts as false, the bool default, unless the raiser presets it before handlers run.
		/// </summary>
		internal bool _Accept;
		public bool Accept { get { return _Accept; } set { _Accept = value; } }

	}
}
