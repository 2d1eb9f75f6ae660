/*
 * Both methods throw on every call, whatever data and key they receive, so RC4 output is never
 * produced here.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200l0
	{
        public static byte[] b(byte[] data, byte[] key) {
            throw new Exception("RC4 is not supported unless UseCryptoAPI is true.");
		}

        public static byte[] a(byte[] data, byte[] key) {
            throw new Exception("RC4 is not supported unless UseCryptoAPI is true.");
		}
	}
}
