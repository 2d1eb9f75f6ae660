using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	/// <summary>Where a certificate or key comes from.</summary>
	public enum CertStoreTypes {
		/// <summary>An SSH public key blob.</summary>
		cstPublicKeyBlob = 10,
		/// <summary>Detected from the content: key file bytes or text, or a public key blob.</summary>
		cstAuto = 99,
		/// <summary>A key file, format detected from its content.</summary>
		cstAutoFile = 100
	}

	/// <summary>SSH authentication modes (SSHAuthMode).</summary>
	public enum SftpSSHAuthModes {
		amPassword = 2,
		amPublicKey = 3,
		amKeyboardInteractive = 4,
		amGSSAPIWithMic = 5,
		amCustom = 6
	}

	/// <summary>An SSH key: a server host key, or a client key loaded from a file for public key login.</summary>
	public class Certificate {
		private iph200fd obj;

		internal Certificate(iph200fd obj) {
			this.obj = obj;
		}

		/// <summary>Loads a key from a store: a file path (or key text), a password and a subject.</summary>
		public Certificate(CertStoreTypes storeType, string store, string storePassword, string subject) {
			try {
				obj = new iph200fd((int)storeType, store, storePassword, subject);
			} catch (iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}

		/// <summary>A key from its bytes (public key blob or key file content).</summary>
		public Certificate(CertStoreTypes storeType, byte[] store, string storePassword, string subject) {
			try {
				obj = new iph200fd((int)storeType, store, storePassword, subject);
			} catch (iph200kq e) {
				throw new BribeNexSSHException(e);
			}
		}

		internal iph200fd Unwrap() {
			return obj;
		}

		/// <summary>SHA-256 fingerprint ("SHA256:..." as OpenSSH shows it).</summary>
		public string Fingerprint { get { return obj.i("SHA256"); } }
	}
}
