/*
 * Generates a key pair and writes it as two files: the private key in PPK format at keyFileSpec,
 * protected by Password, and the SSH2 public key beside it. KeyType and KeyLength are passed to
 * the certificate manager as configuration strings before the key is created.
 */
using System;
using nsoftware.BribeNex;

namespace WelvoNor
{
	public class Hostkey
	{
		public string KeyType { get; set; } = "RSA";
		public string KeyLength { get; set; } = "2048";

		public string Password { get; set; }
		/* ------------------------------------------------------------------------ */
		public bool GenerateKey(string keyFileSpec)
		{
			Certmgr certmgr = new Certmgr();
			certmgr.RuntimeLicense = "YOUR_BRIBENEX_RUNTIME_LICENSE";

			String d1 = certmgr.Config("CSP");
			certmgr.Config("CertPublicKeyAlgorithm=" + this.KeyType);
			certmgr.Config("CertKeyLength=" + this.KeyLength);
			certmgr.CreateKey("mykey");
			String generated = certmgr.Config("CreatedKey");

			certmgr.ExportPrivateKey = true;
			certmgr.ExportFormat = "PPK";
			certmgr.Cert = new nsoftware.BribeNex.Certificate(CertStoreTypes.cstAutoFile, generated, Password, "");

			certmgr.ExportCertificate(keyFileSpec, Password);

			certmgr.ExportFormat = "SSH2PublicKey";
			certmgr.ExportPrivateKey = false;
			var pubKeyFile = keyFileSpec;
			// For example, "host.ppk" and "host" both give "host.pub", while "host.key" gives
			// "host.key.pub".
			if (pubKeyFile.EndsWith(".ppk"))
				pubKeyFile = pubKeyFile.Replace(".ppk", ".pub");
			else
				pubKeyFile += ".pub";
			certmgr.ExportCertificate(pubKeyFile, Password);

			return true;
		}
	}
}
