// Stands in for part of the absent outside library nsoftware.BribeNex: the Certmgr component as
// far as the program uses it (create an RSA key; export it as a PuTTY PPK private key file or as
// an SSH2 (RFC 4716) public key file), over System.Security.Cryptography.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace nsoftware.BribeNex
{
    public class Certmgr
    {
        bool rtkPass;
        string createdKey = "";
        readonly Dictionary<string, string> config = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["CertPublicKeyAlgorithm"] = "RSA", ["CertKeyLength"] = "2048",
        };

        public string RuntimeLicense { get; set; } = "";
        public Certificate Cert { get; set; }
        public bool ExportPrivateKey { get; set; }
        /// <summary>"PPK" (with ExportPrivateKey) or "SSH2PublicKey".</summary>
        public string ExportFormat { get; set; } = "";

        /// <summary>
        /// "Name=Value" sets CertPublicKeyAlgorithm or CertKeyLength; "CreatedKey" returns the key
        /// CreateKey made, as PKCS#8 PEM; "CSP" (no crypto provider here) returns "".
        /// </summary>
        public string Config(string setting)
        {
            int eq = setting.IndexOf('=');
            if (eq >= 0)
            {
                config[setting.Substring(0, eq).Trim()] = setting.Substring(eq + 1).Trim();
                return "";
            }
            if (setting.Equals("CreatedKey", StringComparison.OrdinalIgnoreCase)) return createdKey;
            return config.TryGetValue(setting, out var v) ? v : "";
        }

        /// <summary>Creates a key pair of CertPublicKeyAlgorithm (RSA) and CertKeyLength bits.</summary>
        public void CreateKey(string keyName)
        {
            RuntimeLicenseCheck.Run(typeof(Certmgr), RuntimeLicense, ref rtkPass);
            if (!Config("CertPublicKeyAlgorithm").Equals("RSA", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Key algorithm not supported: " + Config("CertPublicKeyAlgorithm"));
            using (var rsa = RSA.Create(int.Parse(Config("CertKeyLength"))))
                createdKey = rsa.ExportPkcs8PrivateKeyPem();
        }

        /// <summary>Writes Cert's key to fileName in ExportFormat; a PPK is encrypted with password when one is given.</summary>
        public void ExportCertificate(string fileName, string password)
        {
            RuntimeLicenseCheck.Run(typeof(Certmgr), RuntimeLicense, ref rtkPass);
            RSA rsa = Cert?.PrivateKey ?? Cert?.X509?.GetRSAPublicKey() ?? throw new InvalidOperationException("No key in Cert");
            var p = rsa.ExportParameters(ExportPrivateKey);
            byte[] pub = Blob(w => { SshString(w, Encoding.ASCII.GetBytes("ssh-rsa")); Mpint(w, p.Exponent); Mpint(w, p.Modulus); });
            string comment = "rsa-key-" + DateTime.Now.ToString("yyyyMMdd");
            if (ExportFormat.Equals("SSH2PublicKey", StringComparison.OrdinalIgnoreCase))
                File.WriteAllText(fileName, "---- BEGIN SSH2 PUBLIC KEY ----\n" + "Comment: \"" + comment + "\"\n"
                    + Lines(Convert.ToBase64String(pub), 70) + "---- END SSH2 PUBLIC KEY ----\n");
            else if (ExportFormat.Equals("PPK", StringComparison.OrdinalIgnoreCase) && ExportPrivateKey)
                File.WriteAllText(fileName, Ppk(p, pub, comment, password ?? ""));
            else
                throw new NotSupportedException("Export format not supported: " + ExportFormat);
        }

        /// <summary>PuTTY key file, version 2 (aes256-cbc when a passphrase is given, HMAC-SHA1 MAC).</summary>
        static string Ppk(RSAParameters p, byte[] pub, string comment, string passphrase)
        {
            byte[] priv = Blob(w => { Mpint(w, p.D); Mpint(w, p.P); Mpint(w, p.Q); Mpint(w, p.InverseQ); });
            string encryption = passphrase.Length == 0 ? "none" : "aes256-cbc";
            byte[] pass = Encoding.UTF8.GetBytes(passphrase);
            if (passphrase.Length > 0 && priv.Length % 16 != 0)
                priv = priv.Concat(SHA1.HashData(priv).Take(16 - priv.Length % 16)).ToArray();
            byte[] macData = Blob(w =>
            {
                SshString(w, Encoding.ASCII.GetBytes("ssh-rsa")); SshString(w, Encoding.ASCII.GetBytes(encryption));
                SshString(w, Encoding.UTF8.GetBytes(comment)); SshString(w, pub); SshString(w, priv);
            });
            byte[] macKey = SHA1.HashData(Encoding.ASCII.GetBytes("putty-private-key-file-mac-key").Concat(pass).ToArray());
            string mac = Convert.ToHexString(HMACSHA1.HashData(macKey, macData)).ToLowerInvariant();
            if (passphrase.Length > 0)
            {
                byte[] key = SHA1.HashData(new byte[4].Concat(pass).ToArray())
                    .Concat(SHA1.HashData(new byte[] { 0, 0, 0, 1 }.Concat(pass).ToArray())).Take(32).ToArray();
                using (var aes = Aes.Create())
                {
                    aes.Key = key;
                    priv = aes.EncryptCbc(priv, new byte[16], PaddingMode.None);
                }
            }
            string pubText = Convert.ToBase64String(pub), privText = Convert.ToBase64String(priv);
            return "PuTTY-User-Key-File-2: ssh-rsa\n" + "Encryption: " + encryption + "\n" + "Comment: " + comment + "\n"
                + "Public-Lines: " + (pubText.Length + 63) / 64 + "\n" + Lines(pubText, 64)
                + "Private-Lines: " + (privText.Length + 63) / 64 + "\n" + Lines(privText, 64)
                + "Private-MAC: " + mac + "\n";
        }

        static string Lines(string text, int width)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i += width) sb.Append(text, i, Math.Min(width, text.Length - i)).Append('\n');
            return sb.ToString();
        }

        static byte[] Blob(Action<MemoryStream> write)
        {
            var ms = new MemoryStream();
            write(ms);
            return ms.ToArray();
        }

        static void SshString(MemoryStream w, byte[] data)
        {
            w.Write(new[] { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length });
            w.Write(data);
        }

        /// <summary>SSH mpint of an unsigned big-endian number: leading zeros dropped, a zero byte added when the top bit is set.</summary>
        static void Mpint(MemoryStream w, byte[] unsigned)
        {
            var v = unsigned.SkipWhile(b => b == 0).ToArray();
            if (v.Length > 0 && v[0] >= 0x80) v = new byte[] { 0 }.Concat(v).ToArray();
            SshString(w, v);
        }
    }
}
