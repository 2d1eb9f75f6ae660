using System;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH
{
  /// <summary> Fired when the SSH server is being authenticated. </summary>
	public class SshellSSHServerAuthenticationEventArgs : EventArgs
	{
		/// <summary>
		/// Charset is used only to produce HostKey; it is internal, so only the component chooses
		/// it.
		/// </summary>
		internal string Charset;

		internal byte[] _HostKeyB;
		/// <summary> Contains the host key received from the server. </summary>
		public byte[] HostKeyB
		{
		   // Returns the stored array itself, not a copy, so changing its bytes also changes what
		   // HostKey returns.
		   get {
		       return _HostKeyB;
		   }
		}
		///<summary>
		///Value of the HostKeyB property converted to a string with the specified encoding.
		/// 
		///Specifies the host key that was received from the server.
		///</summary>
		public string HostKey
		{
		   get {
		       // Recomputed from HostKeyB and Charset on every read; nothing is cached.
		       return iph200n.a(HostKeyB, Charset);
		   }
		}

		internal string _Fingerprint;
		/// <summary>
		///The host key's fingerprint.
		/// 
		///A fingerprint is an identifier that represents the key in a secure way.
		///A typical SSH fingerprint consists of a series of 2-character hexadecimal
		///sequences, separated by spaces or colons, for example: 4d f2 ec f4 7c 00 bb 40 03 58 7e 39 28 28 43 10
		///This format is always used when the fingerprint is calculated with the MD5 algorithm, which is the default.
		///The format of fingerprints created using other algorithms such as SHA-1 may vary.
		///</summary>
		public string Fingerprint
		{
		   get {
		       return _Fingerprint;
		   }
		}

		internal string _KeyAlgorithm;
		/// <summary> The type of host key such as ssh-rsa and ssh-dsa. </summary>
		public string KeyAlgorithm
		{
		   get {
		       return _KeyAlgorithm;
		   }
		}

		internal string _CertSubject;
		/// <summary>
		///The subject of the certificate, if available.
		/// 
		///The cert subject is a semicolon seperated list of name\value pairs.
		///The keys can be any key in the ISSHKey::SubjectParts.Key Collection.
		/// 
		///This parameter will be empty if the host key is not a certificate.
		///</summary>
		public string CertSubject
		{
		   get {
		       return _CertSubject;
		   }
		}

		internal string _CertIssuer;
		/// <summary>
		///The issuer of the certificate, if available.
		/// 
		///The cert issuer is a semicolon seperated list of name\value pairs.
		///The keys can be any key in the ISSHKey::IssuerParts.Key Collection.
		/// 
		///This parameter will be empty if the host key is not a certificate.
		///</summary>
		public string CertIssuer
		{
		   get {
		       return _CertIssuer;
		   }
		}

		internal string _Status;
		/// <summary> Describes the validity of the certificate, when present and not accepted by CertEncoded, in human-readable form. </summary>
		public string Status
		{
		   get {
		       return _Status;
		   }
		}

		/// <summary>
		/// Accept is the one value a handler writes back; unless something sets it, the bool field
		/// holds false.
		/// </summary>
		internal bool _Accept;
		/// <summary>
		///Whether or not the Server's authentication should be accepted.
		/// 
		///If the server authentication matches the information in the configuration file, it will be compared with the information in this parameter even if two conflict. To always accept the key/cert setting this parameter to true.
		///</summary>
		public bool Accept
		{
		   get {
		       return _Accept;
		   }
		   set {
		       _Accept = value;
		   }
		}

	}
}
