/*
 * Encrypts data with RC2 in a single call using the given key, IV and key size, and refuses when
 * ipw200pw.l is set. PKCS7 padding always appends from 1 byte to a full block, so the output is
 * longer than the input.
 */
namespace nsoftware.core
{
	internal class ipw200lz
	{
        public static byte[] a(byte[] data, byte[] key, byte[] iv, int keySize) {
            if (ipw200pw.l) throw new ipw200ae("Symmetric algorithm \"RC2\" is not supported in FIPS compliance mode.");
            var rC2CryptoServiceProvider = new ipw200cc();
            rC2CryptoServiceProvider.KeySize = keySize;
            rC2CryptoServiceProvider.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            return rC2CryptoServiceProvider.CreateEncryptor(key, iv)
											.TransformFinalBlock(data, 0, data.Length);
		}
	}
}
