/*
 * Event data for checking a server certificate during an SSL handshake. It holds the raw encoded
 * certificate, subject, issuer and a status string, plus a writable Accept flag. A handler can
 * inspect the certificate and set Accept on the same instance it was handed.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageSSLServerAuthenticationEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal byte[] _CertEncodedB;
      public byte[] CertEncodedB {
         get { return _CertEncodedB; }
      }

      /// <summary>
      /// Decodes CertEncodedB with the stored Charset on every read, so repeated reads decode again
      /// and each returns a new string.
      /// </summary>
      public string CertEncoded {
         get { return nsoftware.core.j2cs.CharsetConverter.BytesToString(CertEncodedB, Charset); }
      }

      internal string _CertSubject;
      public string CertSubject {
         get { return _CertSubject; }
      }

      internal string _CertIssuer;
      public string CertIssuer {
         get { return _CertIssuer; }
      }

      internal string _Status;
      public string Status {
         get { return _Status; }
      }

      internal bool _Accept;
      /// <summary>
      /// Accept is the only member a handler can write, so it is the single value through which a
      /// handler's decision can flow back via this shared instance.
      /// </summary>
      public bool Accept {
         get { return _Accept; }
         set { _Accept = value; }
      }

      #endregion
      #region Constructors

      public CloudstorageSSLServerAuthenticationEventArgs() {}
      #endregion
   }
}
