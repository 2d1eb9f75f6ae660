/*
 * Serializes a scheme id, an encrypting certificate, a recipient index, a key and auth attributes
 * into one byte array. Each byte field is written as a length followed by its bytes.
 */
namespace nsoftware.core {
	#pragma warning disable 1591

	internal class ipw200i6 {

		public int schemeId;
		public byte[] encryptingCertificate;
		public int recipientIndex = 0;
		public byte[] key;
		public byte[] authAttributes;

		public byte[] a() {
			ipw200gi buffer = new ipw200gi();
			buffer.m(schemeId);
			// Null and empty arrays both become length zero with no bytes following.
			int encryptingCertificateLength = encryptingCertificate == null ? 0 : encryptingCertificate.Length;
			buffer.m(encryptingCertificateLength);
			if (encryptingCertificateLength > 0) {
				buffer.d(encryptingCertificate);
			}
			// The recipient index sits between the certificate and the key, so field order must
			// stay fixed.
			buffer.m(recipientIndex);
			int keyLength = key == null ? 0 : key.Length;
			buffer.m(keyLength);
			if (keyLength > 0) {
				buffer.d(key);
			}
			int authAttributesLength = authAttributes == null ? 0 : authAttributes.Length;
			buffer.m(authAttributesLength);
			if (authAttributesLength > 0) {
				buffer.d(authAttributes);
			}
			return buffer.t();
		}

		public ipw200i6() {
		}
	}

}
