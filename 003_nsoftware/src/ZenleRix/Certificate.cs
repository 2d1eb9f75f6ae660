namespace nsoftware.ZenleRix {
	using System;

	using System.ComponentModel;

	using nsoftware.core;
	using nsoftware.core.j2cs;

  /// <summary>
  ///   The Certificate type represents a public key certificate.
  /// </summary>
  public class Certificate : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor
  {
		/// <summary>
		/// Inner certificate object; every member forwards to it and turns its internal exception
		/// into ZenleRixException.
		/// </summary>
		private ics200fl obj;
    /// <summary>
    ///   The Certificate type with empty initializer.
    ///
    /// <para>
    /// Initializes the certificate properties with their default values.
    /// </para>
    /// </summary>  
	public Certificate() {
  obj = new ics200fl(); 
	}

    /// <summary>
    ///   The Certificate type with file path initializer.
    ///
    /// <para>
    /// Initializes the certificate from the file specified by <em>CertificateFile</em>.<br/>
	/// The certificate file must be in binary, base64, or PEM format with optional password protection.
    /// </para>
    /// </summary>
    /// <param name="certificateFile">The path to a certificate file. </param>    
	public Certificate(string certificateFile) {
try { 
  obj = new ics200fl(certificateFile); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with data initializer.
    ///
    /// <para>
    /// Initializes the certificate from the data in <em>CertificateData</em>.<br/>
	/// The certificate data must be in binary, base64, or PEM format with optional password protection.
    /// </para>
    /// </summary>
    /// <param name="certificateData">A certificate in binary or base64 PEM format.</param>    
	public Certificate(byte[] certificateData) {
try { 
  // The caller's array is cloned so later changes to it do not reach the loaded certificate; null
  // is passed on as null.
  obj = new ics200fl(certificateData == null? null : (byte[]) certificateData.Clone()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with store, password, and subject initializer.
    ///
    /// <para>
    /// Loads the certificate from a certificate store.
	/// </para>
    /// </summary>
    /// <param name="certStoreType">The type of certificate store for Store.</param>
    /// <param name="store">The name of the certificate store.</param>
    /// <param name="storePassword">The password for the certificate store.</param>
    /// <param name="subject">The subject of the certificate.</param> 
	public Certificate(CertStoreTypes certStoreType, string store, string storePassword, string subject) {
try { 
  // The store type enum is passed on as its integer value, so enum values must keep their numeric
  // meaning.
  obj = new ics200fl((int) certStoreType, store, storePassword, subject); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with store, password, and subject initializer, specifying a configuration string.
    ///
    /// <para>
    /// Loads the certificate from a certificate store.
    /// </para>
    /// </summary>
    /// <param name="certStoreType">The type of certificate store for Store.</param>
    /// <param name="store">The name of the store.</param>
    /// <param name="storePassword">The password for the certificate store.</param>
    /// <param name="subject">The subject of the certificate.</param>
    /// <param name="configurationString">A string containing configuration settings for the certificate. </param> 
	public Certificate(CertStoreTypes certStoreType, string store, string storePassword, string subject, string configurationString) {
try { 
  obj = new ics200fl((int) certStoreType, store, storePassword, subject, configurationString); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with store, password, and encoded initializer.
    ///
    /// <para>
    /// Loads the certificate from a store.
	/// <br/>See the <em>Store</em> property for details on how the certificate store is used.
    /// </para>
    /// </summary>
    /// <param name="certStoreType">The type of certificate store for Store.</param>
    /// <param name="store">The name of the store.</param>
    /// <param name="storePassword">The password for the certificate store.</param>
    /// <param name="encoded">The PEM-formatted certificate.</param> 
	public Certificate(CertStoreTypes certStoreType, string store, string storePassword, byte[] encoded) {
try { 
  // Both the store name and the encoded bytes are given; the encoded array is cloned for the same
  // reason as the data constructor.
  obj = new ics200fl((int) certStoreType, store, storePassword, encoded == null? null : (byte[]) encoded.Clone()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with store blob, password, and subject initializer.
    ///
    /// <para>
    /// Loads the certificate from a store.
	/// <br/>See the <em>Store</em> property for details on how the certificate store is used.
    /// </para>
    /// </summary>
    /// <param name="certStoreType">The type of certificate store for Store.</param>
    /// <param name="storeBlob">The bytes of the certificate store.</param>
    /// <param name="storePassword">The password for the certificate store.</param>
    /// <param name="subject">The subject of the certificate.</param> 
	public Certificate(CertStoreTypes certStoreType, byte[] storeBlob, string storePassword, string subject) {
try { 
  // The store here is raw bytes rather than a name; the blob is cloned before use so the caller
  // may reuse its buffer.
  obj = new ics200fl((int) certStoreType, storeBlob == null? null : (byte[]) storeBlob.Clone(), storePassword, subject); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with store blob, password, and subject initializer, specifying a configuration string.
    ///
    /// <para>
    /// Loads the certificate from a store.
	/// <br/>See the <em>Store</em> property for details on how the certificate store is used.
	/// <br/>Use <em>configurationString</em> to specify additional configuration options.
    /// </para>
    /// </summary>
    /// <param name="certStoreType">The type of certificate store for Store.</param>
    /// <param name="storeBlob">The bytes of the certificate store.</param>
    /// <param name="storePassword">The password for the certificate store.</param>
    /// <param name="subject">The subject of the certificate.</param>
    /// <param name="configurationString">A string containing configuration settings for the certificate. </param> 
	public Certificate(CertStoreTypes certStoreType, byte[] storeBlob, string storePassword, string subject, string configurationString) {
try { 
  obj = new ics200fl((int) certStoreType, storeBlob == null? null : (byte[]) storeBlob.Clone(), storePassword, subject, configurationString); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The Certificate type with store blob, password, and encoded initializer.
    ///
    /// <para>
    /// Loads the certificate from a store.
	/// <br/>See the <em>Store</em> property for details on how the certificate store is used.
    /// </para>
    /// </summary>
    /// <param name="certStoreType">The type of certificate store for Store.</param>
    /// <param name="storeBlob">The bytes of the certificate store.</param>
    /// <param name="storePassword">The password for the certificate store.</param>
    /// <param name="encoded">The PEM-formatted certificate.</param> 
	public Certificate(CertStoreTypes certStoreType, byte[] storeBlob, string storePassword, byte[] encoded) {
try { 
  obj = new ics200fl((int) certStoreType, storeBlob == null? null : (byte[]) storeBlob.Clone(), storePassword, encoded == null? null : (byte[]) encoded.Clone()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

	/// <summary>
	/// Wraps an existing inner object without copying; used by the list wrappers and Clone, so the
	/// two share state.
	/// </summary>
	internal Certificate(ics200fl obj) {
		this.obj = obj;
	}

	/// <summary>
	/// Hands out the live inner object, not a copy; list wrappers store this, so changes through
	/// either side are seen by both.
	/// </summary>
	internal ics200fl Unwrap() {
		return obj;
	}

    /// <summary>
    ///   The effective date of the certificate.
    ///
    /// <para>
    /// This property reports the effective date and time of the certificate from its <b>NotBefore</b> field.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string EffectiveDate {
		get { 
try { 
  return obj.t(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The PEM-encoded certificate.
    ///
    /// <para>
    /// This property contains the PEM-encoded certificate.
    /// </para>
    /// </summary>
	public byte[] EncodedB {
		get {
try { 
  // Returns whatever array the inner object gives, with no clone, unlike the setter.
  return obj.j(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   // The value is cloned on set so the caller cannot change the stored certificate afterwards.
   obj.b(value == null? null : (byte[]) value.Clone()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

	/// <summary>
    /// The PEM-encoded certificate.
	/// </summary>
	public string Encoded {
		get {
try { 
  // Text form of EncodedB; the conversion between bytes and string uses the setting read from
  // obj.g9(), and the setter uses the same one so both directions match.
  return ics200k.a(obj.j(), obj.g9()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.b(ics200k.a(value, obj.g9())); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   Parses a PEM-encoded certificate from a byte array.
    ///
    /// <para>
    /// This method assigns a portion of the array to Encoded, starting at offset and spanning length bytes; 
	/// the result is a PEM-encoded certificate.
    /// </para>
    /// </summary>
    /// <param name="encoded">The array containing the input.</param>
    /// <param name="offset">The location in the input to start reading.</param>
    /// <param name="length">The amount of data to parse.</param> 
	public void SetEncoded(byte[] encoded, int offset, int length) {
try { 
  // Unlike the EncodedB setter, the caller's array is passed without cloning; offset and length
  // pick the slice to parse.
  obj.b(encoded, offset, length); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The expiration date of the certificate.
    ///
    /// <para>
    /// This property reports the expiration date and time of the certificate from its <b>NotAfter</b> field.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string ExpirationDate {
		get { 
try { 
  return obj.u(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The extended usage properties for the certificate.
    ///
    /// <para>
    /// This property specifies the requested extended usage properties for the certificate, such as 1.3.6.1.5.5.7.3.1 (Server Authentication).<br/>
    /// It should be a semicolon-delimited list of properties needed for the certificate.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string ExtendedKeyUsage {
		get { 
try { 
  return obj.r(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.f(value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This is the SHA-1 fingerprint of the certificate.
    ///
    /// <para>
    /// This property reports the SHA-1 fingerprint of the certificate.  SHA-1 uses 40 hex characters separated by colons, such as 88:FC:39:BB:46:BA:F3:2C:78:96:06:36:AC:F3:D2:40:AE:2F:E0:39.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Fingerprint {
		get { 
try { 
  return obj.au(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The issuer of the certificate.
    ///
    /// <para>
    /// This property reports the issuer of the certificate.  Issuer and subject are composed of multiple properties such as C, ST, L, O, CN, OU, etc.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Issuer {
		get { 
try { 
  return obj.x(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The contents of the private key container.
    ///
    /// <para>
    /// This property returns the contents of the private key from the certificate's private key container.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string PrivateKey {
		get { 
try { 
  return obj.aa(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   Whether the private key is available for the certificate.
    ///
    /// <para>
    /// This property specifies whether the private key is available for the certificate.
    /// </para>
    /// </summary>
	[DefaultValue(false)]
	public bool PrivateKeyAvailable {
		get { 
try { 
  return obj.z(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property holds the name of the private key container.
    ///
    /// <para>
    /// This property returns the name of the private key container associated with the certificate.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string PrivateKeyContainer {
		get { 
try { 
  return obj.y(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property holds the public key for the certificate.
    ///
    /// <para>
    /// This property is populated with the Base64-encoded public key.  Also see PublicKeyAlgorithm for additional details.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string PublicKey {
		get { 
try { 
  return obj.ab(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property holds an OID corresponding to the public key algorithm used by the certificate.
    ///
    /// <para>
    /// This property reports the public key algorithm used by the certificate.  Possible values for this field are OIDs such as 1.2.840.113549.1.1.1 (which corresponds to RSA, as well as the standard algorithms).
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string PublicKeyAlgorithm {
		get { 
try { 
  return obj.ah(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.g(value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property specifies the length of the public key.
    ///
    /// <para>
    /// This property reports the length of the public key. If available, this field will be reported in bits.
    /// </para>
    /// </summary>
	[DefaultValue(0)]
	public int PublicKeyLength {
		get { 
try { 
  return obj.ai(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property specifies the serial number of the certificate.
    ///
    /// <para>
    /// This property reports the serial number of the certificate as a hex string composed of colon-separated octets, for example 01:73:32:0E:C3:10:00:00:4E:EF:10:71.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string SerialNumber {
		get { 
try { 
  return obj.aj(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property reports the signature algorithm used by the certificate.
    ///
    /// <para>
    /// This property specifies the signature algorithm OID of the certificate. This value cannot be changed.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string SignatureAlgorithm {
		get { 
try { 
  return obj.ak(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The store of the certificate used as an input to the component, available as byte array.
    ///
    /// <para>
    /// This property contains the store of the certificate. 
	/// <para>See the Store property for details on how the certificate store is used.</para>
    /// </para>
    /// </summary>
	public byte[] StoreB {
		get {
try { 
  // Byte form of the store; Store is the string view over the same data, converted with the same
  // setting as Encoded.
  return obj.f(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   // Cloned on set so later edits to the caller's array do not alter the stored store.
   obj.a(value == null? null : (byte[]) value.Clone()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

	/// <summary>
    /// The store of the certificate used as an input to the component, available as Base64 string.
	/// </summary>
	public string Store {
		get {
try { 
  return ics200k.a(obj.f(), obj.g9()); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.a(ics200k.a(value, obj.g9())); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    /// Parses a certificate store from a byte array.
	/// </summary>
	public void SetStore(byte[] store, int offset, int length) {
try { 
  // As with SetEncoded, the array is passed without cloning and only the slice at offset for
  // length bytes is used.
  obj.a(store, offset, length); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
	}

    /// <summary>
    ///   The password protecting the certificate.
    ///
    /// <para>
    /// This property contains the password protecting the certificate.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string StorePassword {
		get { 
try { 
  return obj.g(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.a(value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The type of certificate store for Store.
    ///
    /// <para>
    /// This property specifies the type of store identified by Store.
    /// </para>
    /// </summary>
	[DefaultValue(CertStoreTypes.cstUser)]
	public CertStoreTypes StoreType {
		get { 
try { 
  // The inner integer is cast straight to the enum; a value with no matching member is kept as
  // that raw number.
  return (CertStoreTypes) obj.h(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.a((int) value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The subject of the certificate.
    ///
    /// <para>
    /// This property holds the subject of the certificate to load from a store.  Subject is composed of multiple properties such as CN, OU, O, L, S, C, etc.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Subject {
		get { 
try { 
  return obj.w(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.b(value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   A semicolon-delimited list of subject alternative names for the certificate.
    ///
    /// <para>
    /// This property reports the subject alternative names for the certificate.<br/>
	/// Subject alternative names could consist of email addresses, DNS Names, URIs, etc.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string SubjectAltNames {
		get { 
try { 
  return obj.n(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The MD5 thumbprint of the certificate.
    ///
    /// <para>
    /// This property reports the MD5 thumbprint of the certificate.  MD5 uses 32 hex characters separated by colons, such as 06:B2:1A:C7:2F:EA:90:4B:45:C1:EE:A9:00:38:6C:FB.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string ThumbprintMD5 {
		get { 
try { 
  return obj.al(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The SHA-1 thumbprint of the certificate.
    ///
    /// <para>
    /// This property reports the SHA-1 thumbprint of the certificate.  SHA-1 uses 40 hex characters separated by colons, such as 88:FC:39:BB:46:BA:F3:2C:78:96:06:36:AC:F3:D2:40:AE:2F:E0:39.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string ThumbprintSHA1 {
		get { 
try { 
  return obj.am(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The SHA-256 thumbprint of the certificate.
    ///
    /// <para>
    /// This property reports the SHA-256 thumbprint of the certificate.  SHA-256 uses 64 hex characters separated by colons, such as 9B:9E:14:7A:CE:51:3A:0D:30:BE:F6:71:6F:94:DB:99:BF:5D:E0:5B:82:D8:E1:30:EB:BB:5F:11:52:B1:DA:05.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string ThumbprintSHA256 {
		get { 
try { 
  return obj.an(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The intended key usage for the certificate.
    ///
    /// <para>
    /// This property specifies the key usage. If provided, this string value determines the UsageFlags.  Possible values for this field include usageCRLSign, usageCertSign, usageContentCommitment, usageDataEncipherment, usageDigitalSignature, usageDecipherOnly, usageEncipherOnly, usageKeyAgreement, usageKeyEncipherment.  Multiple values may be separated by a semicolon.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Usage {
		get { 
try { 
  return obj.ao(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   obj.h(value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   This property specifies the intended usage for the certificate.
    ///
    /// <para>
    /// This property can contain a combinations of the following: usageCRLSign, usageCertSign, usageContentCommitment, usageDataEncipherment, usageDigitalSignature, usageDecipherOnly, usageEncipherOnly, usageKeyAgreement, usageKeyEncipherment.  These usages are flags that can be combined using OR.
    /// </para>
    /// </summary>
	[DefaultValue(0)]
	public int UsageFlags {
		get { 
try { 
  return obj.ap(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
		set {
try { 
   // Raw integer flags; per the summary, setting Usage also decides this value, so the two are not
   // set independently.
   obj.b(value); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   The version number specified in the encoded certificate.
    ///
    /// <para>
    /// This property specifies the version number specified in the encoded certificate.
    /// </para>
    /// </summary>
	[DefaultValue("")]
	public string Version {
		get { 
try { 
  return obj.aq(); 
} 
catch (ics200ee e) {
  throw new ZenleRixException(e);
}
		}
	}

    /// <summary>
    ///   Releases the resources of the certificate.
    ///
    /// <para>
	///  This method releases the resources used by the certificate object.
    /// </para>
    /// </summary>
	public void Dispose() {
		// Null check is repeated; the result is only that Dispose runs once when obj is set, and
		// obj is cleared so a second Dispose does nothing.
		if (obj != null) if (obj != null) ((IDisposable)obj).Dispose();
		obj = null;
	}

	public object Clone() {
		// After Dispose, obj is null and Clone throws NullReferenceException.
		return new Certificate((ics200fl) obj.Clone());
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public String[] GetDescriptiveProps() {
		// Returns an empty array rather than null when the inner object does not describe itself.
		if (obj is nsoftware.core.ISelfDescriptor) {
			return ((nsoftware.core.ISelfDescriptor) obj).GetDescriptiveProps();
		}
		return new string[0];
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool GetShouldSerialize() {
		// False when the inner object does not implement ISelfDescriptor.
		return obj is nsoftware.core.ISelfDescriptor && ((nsoftware.core.ISelfDescriptor) obj).GetShouldSerialize();
	}

  }
}
