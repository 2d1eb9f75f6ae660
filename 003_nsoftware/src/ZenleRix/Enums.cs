/*
 * Declares the public option enumerations for firewall, proxy and certificate-store settings and
 * for four storage providers, with every member pinned to an explicit integer code. Because each
 * code is written out, reordering members changes no value, while renumbering one changes what an
 * integer cast yields.
 */
namespace nsoftware.ZenleRix
{
	// The public enumerations of the components' properties; the values are the codes the cores use.
	public enum FirewallTypes { fwNone = 0, fwTunnel = 1, fwSOCKS4 = 2, fwSOCKS5 = 3, fwSOCKS4A = 10 }
	/// <summary>
	/// authNone is 3, not 0, so default(ProxyAuthSchemes) and an unset field of this type are
	/// authBasic.
	/// </summary>
	public enum ProxyAuthSchemes { authBasic = 0, authDigest = 1, authProprietary = 2, authNone = 3, authNtlm = 4, authNegotiate = 5 }
	/// <summary>
	/// The zero member psAutomatic is the default of an unset field of this type.
	/// </summary>
	public enum ProxySSLTypes { psAutomatic = 0, psAlways = 1, psNever = 2, psTunnel = 3 }
	/// <summary>
	/// cstAutoFile and cstAuto share code 99. Casting 99 gives one value that equals both names,
	/// and ToString on it may print either name.
	/// </summary>
	public enum CertStoreTypes { cstUser = 0, cstMachine = 1, cstPFXFile = 2, cstPFXBlob = 3, cstJKSFile = 4, cstJKSBlob = 5, cstPEMKeyFile = 6, cstPEMKeyBlob = 7, cstPublicKeyFile = 8, cstPublicKeyBlob = 9, cstSSHPublicKeyBlob = 10, cstP7BFile = 11, cstP7BBlob = 12, cstSSHPublicKeyFile = 13, cstPPKFile = 14, cstPPKBlob = 15, cstXMLFile = 16, cstXMLBlob = 17, cstJWKFile = 18, cstJWKBlob = 19, cstSecurityKey = 20, cstBCFKSFile = 21, cstBCFKSBlob = 22, cstPKCS11 = 23, cstAutoFile = 99, cstAutoBlob = 100, cstAuto = 99 }
	public enum Amazons3AccessPolicies { ptPrivate = 0, ptPublicRead = 1, ptPublicReadWrite = 2, ptAuthenticatedRead = 3, ptBucketOwnerRead = 4, ptBucketOwnerFullControl = 5 }
	public enum Amazons3EncryptionAlgorithms { eaAES = 0, eaBlowfish = 1, eaCAST = 2, eaDES = 3, eaIDEA = 4, eaRC2 = 5, eaRC4 = 6, eaTEA = 7, eaTripleDES = 8, eaTwofish = 9, eaRijndael = 10, eaChaCha = 11, eaXSalsa20 = 12 }
	public enum Amazons3FollowRedirects { frNever = 0, frAlways = 1, frSameScheme = 2 }
	/// <summary>
	/// The IBM access policies stop at 3. Casting a value of 4 or 5 from the Amazon or Google
	/// policy enums to this type gives a value with no named member.
	/// </summary>
	public enum IbmstorageAccessPolicies { ptPrivate = 0, ptPublicRead = 1, ptPublicReadWrite = 2, ptAuthenticatedRead = 3 }
	public enum IbmstorageEncryptionAlgorithms { eaAES = 0, eaBlowfish = 1, eaCAST = 2, eaDES = 3, eaIDEA = 4, eaRC2 = 5, eaRC4 = 6, eaTEA = 7, eaTripleDES = 8, eaTwofish = 9, eaRijndael = 10, eaChaCha = 11, eaXSalsa20 = 12 }
	/// <summary>
	/// Each provider repeats the same three redirect codes, so frNever (0) is the default here as
	/// in the other FollowRedirects enums.
	/// </summary>
	public enum IbmstorageFollowRedirects { frNever = 0, frAlways = 1, frSameScheme = 2 }
	public enum GooglestorageAccessPolicies { ptPrivate = 0, ptPublicRead = 1, ptPublicReadWrite = 2, ptAuthenticatedRead = 3, ptBucketOwnerRead = 4, ptBucketOwnerFullControl = 5 }
	public enum GooglestorageEncryptionAlgorithms { eaAES = 0, eaBlowfish = 1, eaCAST = 2, eaDES = 3, eaIDEA = 4, eaRC2 = 5, eaRC4 = 6, eaTEA = 7, eaTripleDES = 8, eaTwofish = 9, eaRijndael = 10, eaChaCha = 11, eaXSalsa20 = 12 }
	public enum GooglestorageFollowRedirects { frNever = 0, frAlways = 1, frSameScheme = 2 }
	/// <summary>
	/// As with IBM, the codes stop at 3, and 0 to 3 keep the same names as in the other providers'
	/// policy enums.
	/// </summary>
	public enum DigitaloceanAccessPolicies { ptPrivate = 0, ptPublicRead = 1, ptPublicReadWrite = 2, ptAuthenticatedRead = 3 }
	public enum DigitaloceanEncryptionAlgorithms { eaAES = 0, eaBlowfish = 1, eaCAST = 2, eaDES = 3, eaIDEA = 4, eaRC2 = 5, eaRC4 = 6, eaTEA = 7, eaTripleDES = 8, eaTwofish = 9, eaRijndael = 10, eaChaCha = 11, eaXSalsa20 = 12 }
	public enum DigitaloceanFollowRedirects { frNever = 0, frAlways = 1, frSameScheme = 2 }
}
