/*
 * Hashes data by algorithm name. a(byte[]) uses SHA-1 and returns an empty array on any failure.
 * a(String, byte[]) returns null for a missing name, upper-cases the name, and refuses names
 * starting with "MD" when ipw200pw.l is set.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200lt
	{
		public static byte[] a(byte[] data)
		{
			byte[] result = new byte[0];
			try
			{
				result = a("sha1", data);
			}
			catch (Exception)
			{
			}
			return result;
		}

		public static byte[] a(String algorithm, byte[] data)
		{
			if (algorithm == null || algorithm.Length <= 0) return null;
			// Upper-casing makes "md5" and "MD5" behave the same, including in the "MD" check.
			algorithm = algorithm.ToUpper();
			if (ipw200pw.l && algorithm.StartsWith("MD")) throw new ipw200ae("Hash algorithm \"" + algorithm + "\" is not supported in FIPS compliance mode.");
			return ipw200af.a(algorithm, data);
		}
	}
}
