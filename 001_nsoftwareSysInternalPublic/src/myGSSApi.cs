/*
 * Wraps native Windows CryptoAPI message and signing calls and the RAS dial-up API for managed
 * callers, plus a 16-byte block doubling routine. CryptMessageHelper pins managed arrays with
 * fixed, hands raw pointers to the ipw200ay wrappers, and for encryption and signing turns a
 * failed call into an NSSystemException built from the last Win32 error; the verify methods
 * instead return the native bool. Encryption and signing ask the native call for the output size
 * with a null buffer first, then allocate and call again, and free every native handle they
 * acquire in finally blocks. Verification is meant as a sequence: VerifyMessageSignature reports
 * the decoded length, the caller allocates that many bytes, then VerifyMessageSignatureWithContent
 * fills them. RasHandleInfo supplies byte offsets for a dword-then-pointer layout, and
 * RasNativeMethods declares each RAS function against both rasapi32.dll and coredll.dll.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace nsoftware.Sys.Internal.Public
{
    ///@cond INTERNAL, private class members
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class CryptMessageHelper
    {
        /// <summary>
        /// Size-query step: passing null as the output buffer makes the native call report only the
        /// decoded content size, which is copied back into decodedLength so the caller can allocate
        /// a buffer for VerifyMessageSignatureWithContent.
        /// </summary>
        internal static unsafe bool VerifyMessageSignature(ref CRYPT_VERIFY_MESSAGE_PARA verifyPara, uint signerIndex, byte[] signedBlob, ref int decodedLength, IntPtr signerCert)
        {
            CERT_CONTEXT* cert = (CERT_CONTEXT*)(void*)signerCert;
            // Native code writes through a pointer to an int, so the ref parameter is staged in a
            // local whose address can be taken, then written back after the call.
            int length = decodedLength;
            fixed (void* blob = signedBlob)
            {
                bool result = nsoftware.Sys.Internal.Private.ipw200ay.CryptVerifyMessageSignature(ref verifyPara, signerIndex, blob, signedBlob.Length, null, &length, &cert);
                decodedLength = length;
                return result;
            }
        }
        /// <summary>
        /// Second step of verification: decoded must hold at least decodedLength bytes, normally
        /// the size reported by VerifyMessageSignature; the length the native call writes back is
        /// not returned to the caller.
        /// </summary>
        internal static unsafe bool VerifyMessageSignatureWithContent(ref CRYPT_VERIFY_MESSAGE_PARA verifyPara, uint signerIndex, byte[] signedBlob, byte[] decoded, int decodedLength, IntPtr signerCert)
        {
            CERT_CONTEXT* cert = (CERT_CONTEXT*)(void*)signerCert;
            int length = decodedLength;
            // Both arrays stay pinned for the whole call so the garbage collector cannot move them
            // while native code reads and writes through the pointers.
            fixed (void* blob = signedBlob)
            {
                fixed (byte* output = decoded)
                {
                    bool result = nsoftware.Sys.Internal.Private.ipw200ay.CryptVerifyMessageSignature(ref verifyPara, signerIndex, blob, signedBlob.Length, output, &length, &cert);
                    return result;
                }
            }
        }
        /// <summary>
        /// Verifies a signature whose signed content travels separately: the content is passed as a
        /// list of exactly one block, the single-element pointer and length "arrays" being
        /// contentPtr and length.
        /// </summary>
        internal static unsafe bool VerifyDetachedMessageSignature(ref CRYPT_VERIFY_MESSAGE_PARA verifyPara, uint signerIndex, byte[] signature, byte[] content, int contentLength, IntPtr signerCert)
        {
            CERT_CONTEXT* cert = (CERT_CONTEXT*)(void*)signerCert;
            int length = contentLength;
            fixed (byte* signatureBytes = signature)
            {
                fixed (byte* contentBytes = content)
                {
                    // The native signature takes a pointer to an array of content pointers, so the
                    // pinned address is copied into a local whose address can be passed.
                    byte* contentPtr = contentBytes;
                    // The 1u is the number of content blocks, matching the one pointer in
                    // contentPtr and the one length in length.
                    bool result = nsoftware.Sys.Internal.Private.ipw200ay.CryptVerifyDetachedMessageSignature(ref verifyPara, signerIndex, signatureBytes, signature.Length, 1u, &contentPtr, &length, &cert);
                    return result;
                }
            }
        }
        /// <summary>
        /// Encrypts content for every certificate in recipientCerts and returns the encoded
        /// message; keyBitLength 0 leaves the key length to the native default, and cryptProv is
        /// released on every exit, success or exception.
        /// </summary>
        internal unsafe static byte[] EncryptMessage(byte[] algorithmOid, byte[] content, IntPtr[] recipientCerts, int keyBitLength, nsoftware.Sys.Internal.Public.SMIMECryptProv cryptProv)
        {
            // The caller's handles are duplicated into a pointer array so they can be pinned as one
            // contiguous array for the native call; only these duplicates are freed here.
            CERT_CONTEXT*[] certs = new CERT_CONTEXT*[recipientCerts.Length];
            int index;
            // Each duplicated context is freed in the finally block; the caller's own handles in
            // recipientCerts are never freed here.
            for (index = 0; index < recipientCerts.Length; index++)
            {
                certs[index] = nsoftware.Sys.Internal.Private.ipw200ay.CertDuplicateCertificateContext((CERT_CONTEXT*)(void*)recipientCerts[index]);
            }
            Private.ipw200au encryptPara;
            CRYPT_ALGORITHM_IDENTIFIER algorithm = default(CRYPT_ALGORITHM_IDENTIFIER);
            try
            {
                fixed (byte* oid = algorithmOid)
                {
                    fixed (byte* data = content)
                    {
                        fixed (CERT_CONTEXT** certArray = certs)
                        {
                            encryptPara.a = sizeof(Private.ipw200au);
                            encryptPara.b = 65537;
                            encryptPara.c = cryptProv.Deref();
                            // The algorithm is given with an empty parameter blob; only the object
                            // identifier bytes from algorithmOid are passed, pinned so pszObjId
                            // stays valid during both native calls.
                            algorithm.Parameters.cbData = 0;
                            algorithm.Parameters.pbData = IntPtr.Zero;
                            algorithm.pszObjId = oid;
                            encryptPara.d = algorithm;
                            // Extra key-length information is supplied only when a non-zero bit
                            // length is requested; otherwise the pointer is null.
                            if (keyBitLength != 0)
                            {
                                Private.ipw200av auxInfo;
                                auxInfo.a = sizeof(Private.ipw200av);
                                auxInfo.b = keyBitLength;
                                encryptPara.e = (void*)(&auxInfo);
                            }
                            else
                            {
                                encryptPara.e = (void*)IntPtr.Zero;
                            }
                            encryptPara.f = 0;
                            encryptPara.g = 0;
                            // First call with a null output buffer only reports the needed size in
                            // size.
                            int size = 0;

                            if (!nsoftware.Sys.Internal.Private.ipw200ay.CryptEncryptMessage((void*)&encryptPara, recipientCerts.Length, certArray, data, content.Length, null, &size))
                            {
                                throw new NSSystemException(RtlLib.FormatLastError());
                            }
                            else
                            {
                                // Second call fills the buffer; size may come back smaller than
                                // the first estimate.
                                byte[] buffer = new byte[size];
                                fixed (byte* bufferPtr = buffer)
                                {
                                    if (!nsoftware.Sys.Internal.Private.ipw200ay.CryptEncryptMessage((void*)&encryptPara, recipientCerts.Length, certArray, data, content.Length, bufferPtr, &size))
                                    {
                                        throw new NSSystemException(RtlLib.FormatLastError());
                                    }
                                }
                                // The result is trimmed to the length the second call reported,
                                // e.g. an estimate of 2048 with 2030 bytes written yields a
                                // 2030-byte array.
                                byte[] result = new byte[size];
                                Array.Copy(buffer, 0, result, 0, size);
                                return result;
                            
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on success and on every throw above, so the provider and all duplicated
                // recipient contexts are released exactly once per call.
                cryptProv.Release();
                for (int t = 0; t < certs.Length; t++)
                {
                    if (certs[t] != null)
                    {
                        // Each non-null duplicate is freed once; the caller's handles stay
                        // valid. Setting the entry to null afterwards prevents a second release
                        // if this loop runs again.
                        nsoftware.Sys.Internal.Private.ipw200ay.CertFreeCertificateContext(certs[t]);
                        certs[t] = null;
                    }
                }
            }
        }
        /// <summary>
        /// Hashes data with the algorithm id in hashAlgorithm using the certificate's private key,
        /// signs the hash, and returns the signature in reversed byte order; any native failure
        /// throws with the numeric error and its message.
        /// </summary>
        internal unsafe static byte[] SignHash(byte[] data, IntPtr certContext, int hashAlgorithm)
        {
            // CryptAcquireCertificatePrivateKey sets this flag to say whether the caller must
            // release the provider; the finally block only releases when it stays true.
            bool mustRelease = true;
            IntPtr provider = (IntPtr)0;
            IntPtr hash = (IntPtr)0;
            try
            {
                int keySpec = 0;
                // keySpec receives which key of the provider holds the private key; it is passed
                // to CryptSignHash and also chooses how the signature bytes are reversed below.
                if (!WinSSL.CryptAcquireCertificatePrivateKey(certContext, 1, ref provider, ref keySpec, ref mustRelease))
                {
                    throw new NSSystemException(RtlLib.GetLastError() + ": " + RtlLib.FormatLastError());
                }
                if (!nsoftware.Sys.Internal.Private.ipw200ay.CryptCreateHash(provider, hashAlgorithm, (IntPtr)0, 0u, ref hash))
                {
                    throw new NSSystemException(RtlLib.GetLastError() + ": " + RtlLib.FormatLastError());
                }
                else
                {
                    int signatureLength;
                    byte[] signature;
                    fixed (byte* dataPtr = data)
                    {
                        if (!nsoftware.Sys.Internal.Private.ipw200ay.CryptHashData(hash, dataPtr, data.Length, 0u))
                        {
                            throw new NSSystemException(RtlLib.GetLastError() + ": " + RtlLib.FormatLastError());
                        }
                    }
                    // Size query: a null output buffer makes CryptSignHash report only the
                    // signature length, and a reported 0 is treated as failure rather than
                    // allocating an empty array.
                    signatureLength = 0;
                    if (!nsoftware.Sys.Internal.Private.ipw200ay.CryptSignHash(hash, keySpec, (IntPtr)0, 0u, null, ref signatureLength))
                    {
                        throw new NSSystemException(RtlLib.GetLastError() + ": " + RtlLib.FormatLastError());
                    }
                    else if (signatureLength == 0)
                    {
                        throw new NSSystemException("Could not calculate signature size.");
                    }
                    else
                    {
                        signature = new byte[signatureLength];
                        fixed (byte* signaturePtr = signature)
                        {
                            // The second call writes the signature and may update signatureLength;
                            // a 0 here is also treated as failure.
                            if (!nsoftware.Sys.Internal.Private.ipw200ay.CryptSignHash(hash, keySpec, (IntPtr)0, 0u, signaturePtr, ref signatureLength))
                            {
                                throw new NSSystemException(RtlLib.GetLastError() + ": " + RtlLib.FormatLastError());
                            }
                            else if (signatureLength == 0)
                            {
                                throw new NSSystemException("Could not sign data.");
                            }
                        }
                        // CryptSignHash returns its output in little-endian order, so the bytes
                        // are reversed for big-endian consumers; when bit 0x2 of keySpec is set
                        // the two halves are reversed separately, e.g. 40 bytes become bytes 0–19
                        // reversed followed by bytes 20–39 reversed, keeping the halves in place.
                        if ((keySpec & 0x2) != 0)
                        {
                            int half = signatureLength / 2;
                            Array.Reverse(signature, 0, half);
                            Array.Reverse(signature, half, half);
                        }
                        else
                        {
                            Array.Reverse(signature);
                        }
                        return signature;
                    }
                }
            }
            finally
            {
                // Handles start at zero, so only resources actually acquired before a failure are
                // destroyed or released.
                if (hash != IntPtr.Zero)
                {
                    nsoftware.Sys.Internal.Private.ipw200ay.CryptDestroyHash(hash);
                }
                if (provider != System.IntPtr.Zero & mustRelease)
                {
                    WinSSL.CryptReleaseContext(provider, 0u);
                }
            }
        }

        /// <summary>
        /// Shifts the 16-byte block left by one bit as a 128-bit value whose byte 0 is least
        /// significant, and if a bit falls off the top, XORs 0x87 into byte 0.
        /// </summary>
        internal unsafe static void MultiplyByAlpha(byte[] block)
        {
            // Both outgoing bits are read before shifting: bit 7 of byte 7 must move into the
            // upper half, and bit 7 of byte 15 decides the 0x87 reduction.
            byte carry = (byte)(block[7] >> 7);
            byte overflow = (byte)(block[15] >> 7);
            fixed (byte* bytes = block)
            {
                // The block is read as two ulongs in native byte order; on a little-endian host
                // the first ulong is bytes 0–7 and the second is bytes 8–15.
                ulong* half = (ulong*)bytes;
                *half = *half << 1;
                // The carry is added after the shift, when the low bit is already 0; e.g. block[7]
                // = 0x80 and all else 0 leaves byte 7 as 0 and sets block[8] to 0x01.
                half++;
                *half = (*half << 1) + carry;
            }

            // Example: block[15] = 0x80 and all else 0 shifts to all zeros, then overflow is 1 so
            // block[0] becomes 0x87.
            if (overflow > 0)
            {
                block[0] ^= 0x87;
            }
        }       
    }

    /// <summary>
    /// Describes a native record holding a 4-byte dword at offset 0 followed by a pointer, with
    /// Size reporting the whole record length.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class RasHandleInfo : RasBase
    {
        protected override int Size
        {
            get { return TotalSize; }
        }

        /// <summary>
        /// These statics initialize in textual order, so PointerOffset and TotalSize depend on the
        /// lines above them; with PTR_SIZE 4 TotalSize is 8, with PTR_SIZE 8 it is 12.
        /// </summary>
        internal static int DwordOffset = 0x0;
        internal static int PointerOffset = DwordOffset + 0x4;
        internal static int TotalSize = PointerOffset + StructBase.PTR_SIZE;
    }

    /// <summary>
    /// Each RAS function is declared twice, once against rasapi32.dll and once against coredll.dll
    /// with a Ce suffix and an explicit EntryPoint; the RasDial pair is told apart by the notifier
    /// parameter type instead. All return the RAS error code, 0 on success.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal sealed class RasNativeMethods
    {


        /// <summary>
        /// With CharSet.Auto the string parameters marshal as Unicode on Windows NT-based systems.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasDial(IntPtr lpRasDialExtensions, string lpszPhonebook, IntPtr lpRasDialParams, int dwNotifierType, Delegate lpvNotifier, ref IntPtr lphRasConn);

        /// <summary>
        /// Takes the notifier as a raw IntPtr rather than a Delegate, which makes this overload
        /// distinct from the rasapi32 declaration for the compiler.
        /// </summary>
        [DllImport("coredll.dll", CharSet = CharSet.Auto)]
        internal static extern int RasDial(IntPtr lpRasDialExtensions, string lpszPhonebook, IntPtr lpRasDialParams, int dwNotifierType, IntPtr lpvNotifier, ref IntPtr lphRasConn);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasHangUp(IntPtr hRasConn);

        [DllImport("coredll.dll", EntryPoint = "RasHangUp", CharSet = CharSet.Auto)]
        internal static extern int RasHangUpCe(IntPtr hRasConn);

        /// <summary>
        /// The caller supplies a char buffer and its length in cBufSize; the message is written
        /// into that buffer.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetErrorString(int uErrorValue, char[] lpszErrorString, [In] int cBufSize);

        [DllImport("coredll.dll", EntryPoint = "RasGetErrorString", CharSet = CharSet.Auto)]
        internal static extern int RasGetErrorStringCe(int uErrorValue, char[] lpszErrorString, [In] int cBufSize);

        /// <summary>
        /// lpcb is in/out: the caller passes the buffer size in bytes and the native call updates
        /// it, so it can be called again with a larger buffer when the first is too small.
        /// </summary>
        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasEnumConnections(IntPtr lpRasConn, ref int lpcb, out int lpcConnections);

        [DllImport("coredll.dll", EntryPoint = "RasEnumConnections", CharSet = CharSet.Auto)]
        internal static extern int RasEnumConnectionsCe(IntPtr lpRasConn, ref int lpcb, out int lpcConnections);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasEnumDevices(IntPtr lpRasDevInfo, ref int lpcb, out int lpcDevices);

        [DllImport("coredll.dll", EntryPoint = "RasEnumDevices", CharSet = CharSet.Auto)]
        internal static extern int RasEnumDevicesCe(IntPtr lpRasDevInfo, ref int lpcb, out int lpcDevices);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetConnectStatus(IntPtr hRasConn, IntPtr lprasconnstatus);

        [DllImport("coredll.dll", EntryPoint = "RasGetConnectStatus", CharSet = CharSet.Auto)]
        internal static extern int RasGetConnectStatusCe(IntPtr hRasConn, IntPtr lprasconnstatus);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasConnectionNotification(IntPtr hRasConn, IntPtr hrasconnevent, int dwflags);

        [DllImport("coredll.dll", EntryPoint = "RasConnectionNotification", CharSet = CharSet.Auto)]
        internal static extern int RasConnectionNotificationCe(IntPtr hRasConn, IntPtr hrasconnevent, int dwflags);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetCredentials(string lpszPhonebook, string lpszEntry, IntPtr lpRasCredentials);

        [DllImport("coredll.dll", EntryPoint = "RasGetCredentials", CharSet = CharSet.Auto)]
        internal static extern int RasGetCredentialsCe(string lpszPhonebook, string lpszEntry, IntPtr lpRasCredentials);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetAutodialAddress(string lpszAddress, int dwReserved, IntPtr lpAutoDialEntries, ref int lpcb, out int lpcAutoDialEntries);

        [DllImport("coredll.dll", EntryPoint = "RasGetAutodialAddress", CharSet = CharSet.Auto)]
        internal static extern int RasGetAutodialAddressCe(string lpszAddress, int dwReserved, IntPtr lpAutoDialEntries, ref int lpcb, out int lpcAutoDialEntries);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetEntryDialParams(string lpszPhonebook, IntPtr lpRasDialParams, ref bool lpfPassword);

        [DllImport("coredll.dll", EntryPoint = "RasGetEntryDialParams", CharSet = CharSet.Auto)]
        internal static extern int RasGetEntryDialParamsCe(string lpszPhonebook, IntPtr lpRasDialParams, ref bool lpfPassword);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasSetEntryDialParams(string lpszPhonebook, IntPtr lpRasDialParams, bool fRemovePassword);

        [DllImport("coredll.dll", EntryPoint = "RasSetEntryDialParams", CharSet = CharSet.Auto)]
        internal static extern int RasSetEntryDialParamsCe(string lpszPhonebook, IntPtr lpRasDialParams, bool fRemovePassword);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetConnectionStatistics(IntPtr hRasConn, ref RasStats lpStatistics);

        [DllImport("coredll.dll", EntryPoint = "RasGetConnectionStatistics", CharSet = CharSet.Auto)]
        internal static extern int RasGetConnectionStatisticsCe(IntPtr hRasConn, ref RasStats lpStatistics);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasEnumEntries(string Reserved, string lpszPhonebook, IntPtr lprasentryname, ref int lpcb, out int lpcEntries);

        [DllImport("coredll.dll", EntryPoint = "RasEnumEntries", CharSet = CharSet.Auto)]
        internal static extern int RasEnumEntriesCe(string Reserved, string lpszPhonebook, IntPtr lprasentryname, ref int lpcb, out int lpcEntries);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasGetEntryProperties(string lpszPhonebook, string szEntry, IntPtr lprasentry, ref int lpdwEntryInfoSize, int lpbDeviceInfo, int lpdwDeviceInfoSize);

        [DllImport("coredll.dll", EntryPoint = "RasGetEntryProperties", CharSet = CharSet.Auto)]
        internal static extern int RasGetEntryPropertiesCe(string lpszPhonebook, string szEntry, IntPtr lprasentry, ref int lpdwEntryInfoSize, int lpbDeviceInfo, int lpdwDeviceInfoSize);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasSetEntryProperties(string lpszPhonebook, string lpszEntry, IntPtr lpRasEntry, int dwEntryInfoSize, IntPtr lpbDeviceInfo, int dwDeviceInfoSize);

        [DllImport("coredll.dll", EntryPoint = "RasSetEntryProperties", CharSet = CharSet.Auto)]
        internal static extern int RasSetEntryPropertiesCe(string lpszPhonebook, string lpszEntry, IntPtr lpRasEntry, int dwEntryInfoSize, IntPtr lpbDeviceInfo, int dwDeviceInfoSize);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasValidateEntryName(string lpszPhonebook, string lpszEntry);

        [DllImport("coredll.dll", EntryPoint = "RasValidateEntryName", CharSet = CharSet.Auto)]
        internal static extern int RasValidateEntryNameCe(string lpszPhonebook, string lpszEntry);

        [DllImport("rasapi32.dll", CharSet = CharSet.Auto)]
        internal static extern int RasDeleteEntry(string lpszPhonebook, string lpszEntry);

        [DllImport("coredll.dll", EntryPoint = "RasDeleteEntry", CharSet = CharSet.Auto)]
        internal static extern int RasDeleteEntryCe(string lpszPhonebook, string lpszEntry);

        [DllImport("rasdlg.dll", CharSet = CharSet.Auto)]
        internal static extern int RasDialDlg(string lpszPhonebook, string lpszEntry, string lpszPhoneNumber, ref MY_RASDIALDLG dlg);

        /// <summary>
        /// Casts the notifier to Delegate so the rasapi32.dll RasDial overload is chosen; a
        /// notifier of any other type throws InvalidCastException.
        /// </summary>
        internal static int RasDialDesktop(IntPtr lpRasDialExtensions, string lpszPhonebook, IntPtr lpRasDialParams, int dwNotifierType, object lpvNotifier, ref IntPtr lphRasConn)
        {
            return nsoftware.Sys.Internal.Public.RasNativeMethods.RasDial(lpRasDialExtensions, lpszPhonebook, lpRasDialParams, dwNotifierType, (Delegate)lpvNotifier, ref lphRasConn);
        }

        /// <summary>
        /// Unboxes the notifier to IntPtr so the coredll.dll overload is chosen; the object must be
        /// a boxed IntPtr, otherwise the cast throws InvalidCastException.
        /// </summary>
        internal static int RasDialCe(IntPtr lpRasDialExtensions, string lpszPhonebook, IntPtr lpRasDialParams, int dwNotifierType, object lpvNotifier, ref IntPtr lphRasConn)
        {
            return nsoftware.Sys.Internal.Public.RasNativeMethods.RasDial(lpRasDialExtensions, lpszPhonebook, lpRasDialParams, dwNotifierType, (IntPtr)lpvNotifier, ref lphRasConn);
        }
    }
    /////@endcond
}
