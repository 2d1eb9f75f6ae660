// Stands in for part of the absent outside library nsoftware.BribeNex: Certificate, its store
// types and Firewall, over System.Security.Cryptography.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace nsoftware.BribeNex
{
    public enum CertStoreTypes { cstAuto, cstAutoFile, cstPublicKeyBlob }

    /// <summary>A certificate, or a bare private key, loaded from a file, a blob or PEM text.</summary>
    public class Certificate
    {
        internal X509Certificate2 X509 { get; }
        internal RSA PrivateKey { get; }

        /// <summary>
        /// cstPublicKeyBlob takes PEM text or base64 DER of a certificate. cstAuto and cstAutoFile
        /// take a file name (or its content): PEM certificate and/or key, or PKCS#12 with password.
        /// </summary>
        public Certificate(CertStoreTypes storeType, string store, string storePassword, string subject)
        {
            byte[] data = storeType != CertStoreTypes.cstPublicKeyBlob && File.Exists(store)
                ? File.ReadAllBytes(store) : Encoding.UTF8.GetBytes(store ?? "");
            string text = Encoding.UTF8.GetString(data);
            if (text.Contains("-----BEGIN"))
            {
                if (text.Contains("-----BEGIN CERTIFICATE"))
                    X509 = X509Certificate2.CreateFromPem(text);
                if (text.Contains("PRIVATE KEY-----"))
                {
                    PrivateKey = RSA.Create();
                    if (text.Contains("ENCRYPTED PRIVATE KEY")) PrivateKey.ImportFromEncryptedPem(text, storePassword);
                    else PrivateKey.ImportFromPem(text);
                    if (X509 != null) X509 = X509.CopyWithPrivateKey(PrivateKey);
                }
            }
            else if (storeType == CertStoreTypes.cstPublicKeyBlob)
                X509 = X509CertificateLoader.LoadCertificate(Convert.FromBase64String(text.Trim()));
            else
                X509 = X509CertificateLoader.LoadPkcs12(data, storePassword);
        }

        public string Subject { get { return X509?.Subject ?? ""; } }
        public string Issuer { get { return X509?.Issuer ?? ""; } }
        public string EffectiveDate { get { return X509 == null ? "" : X509.NotBefore.ToString("yyyy-MM-dd HH:mm:ss"); } }
        public string ExpirationDate { get { return X509 == null ? "" : X509.NotAfter.ToString("yyyy-MM-dd HH:mm:ss"); } }

        /// <summary>PEM text of a certificate, as the SSLServerAuthentication events report it.</summary>
        internal static string Pem(X509Certificate cert)
        {
            return new string(PemEncoding.Write("CERTIFICATE", cert.GetRawCertData()));
        }
    }

    /// <summary>Proxy settings handed to Ftp and Webdav.</summary>
    public class Firewall
    {
        public bool AutoDetect { get; set; }
        /// <summary>0 none, 1 tunnel (HTTP CONNECT), 2 SOCKS4, 3 SOCKS5, 10 SOCKS4A (ZenleRix.FirewallTypes values).</summary>
        public int FirewallType { get; set; }
        public string Host { get; set; } = "";
        public int Port { get; set; }
        public string User { get; set; } = "";
        public string Password { get; set; } = "";
    }
}
