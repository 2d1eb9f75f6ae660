/*
 * Encrypts and decrypts strings with AES: the random IV is placed in front of the ciphertext and
 * the whole result is Base64-encoded. The Json variants add and strip a "v1:" marker, so encrypted
 * and plain stored values can be told apart when read back.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WelvoNor
{
    public class CryptoUtils
    {
        /// <summary>
        /// The UTF-8 bytes of this string form the AES key, so its byte length must be a valid AES
        /// key size of 16, 24 or 32 bytes.
        /// </summary>
        private const string _key = "<ENCRYPTION_KEY_PLACEHOLDER_32B>";
        public string Encrypt(string plainText)
        {
            string cypherText = "";
            // Null or empty input returns an empty string, not null.
            if (!string.IsNullOrEmpty(plainText))
            {
                byte[] key = Encoding.UTF8.GetBytes(_key);

                // Aes.Create gives each instance a fresh random IV, so the same text encrypts to
                // different output on each call.
                using (Aes aesAlg = Aes.Create())
                {
                    using (ICryptoTransform encryptor = aesAlg.CreateEncryptor(key, aesAlg.IV))
                    {

                        using (MemoryStream msEncrypt = new MemoryStream())
                        {
                            // Both streams must be disposed before msEncrypt is read, because
                            // disposal flushes the final padded block.
                            using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                            using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                            {
                                swEncrypt.Write(plainText);
                            }

                            byte[] iv = aesAlg.IV;

                            byte[] decryptedContent = msEncrypt.ToArray();

                            // The output layout is IV bytes first, then ciphertext; Decrypt
                            // depends on this order.
                            byte[] result = new byte[iv.Length + decryptedContent.Length];

                            Buffer.BlockCopy(iv, 0, result, 0, iv.Length);
                            Buffer.BlockCopy(decryptedContent, 0, result, iv.Length, decryptedContent.Length);


                            cypherText = Convert.ToBase64String(result);
                        }
                    }
                }
            }
            return cypherText;
        }

        public string Decrypt(string cypherText)
        {
            // Null or empty input is returned exactly as given.
            string plaintext = cypherText;
            if (!string.IsNullOrEmpty(cypherText))
            {
                byte[] fullCipher = Convert.FromBase64String(cypherText);

                // The first 16 bytes are the IV, matching the AES block size that Encrypt writes
                // at the front.
                var iv = new byte[16];
                // Decoded input shorter than 16 bytes gives a negative array length here and
                // throws.
                var cipher = new byte[fullCipher.Length - iv.Length];

                Buffer.BlockCopy(fullCipher, 0, iv, 0, iv.Length);
                Buffer.BlockCopy(fullCipher, iv.Length, cipher, 0, fullCipher.Length - iv.Length);

                byte[] key = Encoding.UTF8.GetBytes(_key);

                using (Aes aesAlg = Aes.Create())
                {
                    using (ICryptoTransform decryptor = aesAlg.CreateDecryptor(key, iv))
                    {
                        using (var msDecrypt = new MemoryStream(cipher))
                        {
                            using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                            using (var srDecrypt = new StreamReader(csDecrypt))
                                plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
            return plaintext;
        }

        /// <summary>
        /// Only text prefixed with "v1:" is decrypted; any other text passes through unchanged, so
        /// plain stored values still load.
        /// </summary>
        public string DecryptJson(string cypherText)
        {
            if (string.IsNullOrEmpty(cypherText))
                return cypherText;
            else if (cypherText.StartsWith("v1:"))
                return Decrypt(cypherText.Substring(3));
            else
                return cypherText;
        }

        /// <summary>
        /// Null or empty text is returned as is, so the result is never a bare marker.
        /// </summary>
        public string EncryptJson(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            else
                return "v1:" + Encrypt(text);
        }
    }
}
