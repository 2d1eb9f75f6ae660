using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix {
/// <summary>
///    Information about the server's certificate.
/// </summary>
/// <remarks>
///    This event fires when the server presents its certificate for verification.
///    By examining the CertEncoded parameter, one can extract the certificate and
///    perform custom validation on the certificate if desired.
///    The validity of the server's certificate is reported via the Status parameter.
///    To indicate that this certificate should be accepted, the Accept parameter
///    should be set to true.
/// </remarks>
public class HadoopdfsSSLServerAuthenticationEventArgs : System.EventArgs {
    /// <summary>
    /// Charset selects the text encoding that CertEncoded uses to decode the raw certificate bytes.
    /// </summary>
    internal string Charset;

    /// <summary>
    ///   The raw bytes of the server certificate (DER format).
    /// </summary>
    internal byte[] _CertEncodedB;
    /// <summary>
    /// Returns the stored array itself rather than a copy, so changes made by a handler are visible
    /// through CertEncoded as well.
    /// </summary>
    public byte[] CertEncodedB { get { return _CertEncodedB; } }

    /// <summary>
    ///   The raw bytes of the server certificate (DER format).
    /// </summary>
    /// <remarks>
    ///   This parameter contains the certificate passed by the server, in DER encoded X509 
    ///   format.
    /// </remarks>
    public string CertEncoded { get { return TextCodec.Decode(CertEncodedB, Charset); } }

    /// <summary>
    ///   The subject of the certificate.
    /// </summary>
    /// <remarks>
    ///   This field holds the subject of the certificate passed by the server, in LDAP (RCF 2255) format.
    /// </remarks>
    internal string _CertSubject;
    public string CertSubject { get { return _CertSubject; } }

    /// <summary>
    ///   The issuer of the certificate.
    /// </summary>
    /// <remarks>
    ///   This parameter contains the issuer of the certificate given by the server, in LDAP (RCF 2255) format.
    /// </remarks>
    internal string _CertIssuer;
    public string CertIssuer { get { return _CertIssuer; } }

    /// <summary>
    ///   The validation status of the certificate.
    /// </summary>
    /// <remarks>
    ///   This field contains a text description of the validity of the certificate.
    /// </remarks>
    internal string _Status;
    /// <summary>
    /// A text description, not a code, so acceptance logic should not depend on its exact wording.
    /// </summary>
    public string Status { get { return _Status; } }

    /// <summary>
    ///   Set this to true to indicate that the certificate is accepted.
    /// </summary>
    /// <remarks>
    ///   To indicate that the certificate is acceptable, set this to true.
    /// </remarks>
    internal bool _Accept;
    /// <summary>
    /// Accept is the only writable member here; the handler's setting is how the certificate
    /// decision is passed back to the component.
    /// </summary>
    public bool Accept { 
      get { return _Accept; } 
      set { _Accept = value; } }

    public HadoopdfsSSLServerAuthenticationEventArgs() {
    }
}
}
