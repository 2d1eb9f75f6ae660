/*
 * Holds a scheme id and a file key, read from an ipw200gh buffer or set directly, and serializes
 * them with a() as the id, the key length, and then the key bytes.
 */
namespace nsoftware.core {
	#pragma warning disable 1591

	internal class ipw200i5 {
	
		public int schemeId;
		public byte[] fileKey = ipw200py.cuo;

		internal ipw200i5(ipw200gh buffer) {
			schemeId = buffer.z();
			int fileKeyLength = buffer.z();
			fileKey = buffer.p(fileKeyLength);
		}

		public ipw200i5() {
			schemeId = 0;
		}
		public ipw200i5(int pSchemeId, byte[] pFileKey) {
			schemeId = pSchemeId;
			fileKey = pFileKey;
		}

		public byte[] a() {
			ipw200gi buffer = new ipw200gi();
			buffer.k(schemeId);
			// A null key is written as length zero with no bytes, matching the length-prefixed
			// order the buffer constructor reads.
			int fileKeyLength = fileKey == null ? 0 : fileKey.Length;
			buffer.k(fileKeyLength);
			if (fileKeyLength > 0) {
				buffer.d(fileKey);
			}
			return buffer.t();
		}

	}

}
