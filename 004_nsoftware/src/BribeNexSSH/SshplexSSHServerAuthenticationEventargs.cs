/*
 * Presents a server's host key to a handler, both as raw bytes and as a string. It adds the
 * fingerprint, key algorithm, certificate subject and issuer, and a status string. The handler
 * answers through the writable Accept flag, which is the only property it can change.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexSSHServerAuthenticationEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public byte[] HostKeyB 
		{
			get { return _HostKeyB; }
		}
		internal byte[] _HostKeyB;
		
		/// <summary>
		/// HostKey keeps no field of its own: each read passes _HostKeyB and Charset to iph200n.a
		/// and returns the result, so it follows the current Charset.
		/// </summary>
		public String HostKey 
		{
			get { return iph200n.a(_HostKeyB, Charset); }
		}
		
		public string Fingerprint 
		{
			get { return _Fingerprint; }
		}
		internal string _Fingerprint;
		
		public string KeyAlgorithm 
		{
			get { return _KeyAlgorithm; }
		}
		internal string _KeyAlgorithm;
		
		public string CertSubject 
		{
			get { return _CertSubject; }
		}
		internal string _CertSubject;
		
		public string CertIssuer 
		{
			get { return _CertIssuer; }
		}
		internal string _CertIssuer;
		
		public string Status 
		{
			get { return _Status; }
		}
		internal string _Status;
		
		/// <summary>
		/// _Accept starts false like any bool field, so it stays false unless a handler or the same
		/// assembly sets it.
		/// </summary>
		public bool Accept 
		{
			get { return _Accept; }
			set { _Accept = value; }
		}
		internal bool _Accept;
		#endregion
	}
}
