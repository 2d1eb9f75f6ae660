/*
 * Exposes a remote file's attributes as properties that read and write one inner object directly,
 * so a setter's change is seen by every holder of that object. The public constructor makes a new
 * inner object; the internal one wraps an existing one, which Unwrap returns.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	/// <summary>Attributes of a remote file; times are milliseconds since 1970-01-01 UTC.</summary>
	public class SFTPFileAttributes {
		private iph200k9 obj;

		public SFTPFileAttributes() {
			obj = new iph200k9();
		}

		internal SFTPFileAttributes(iph200k9 obj) {
			this.obj = obj;
		}

		internal iph200k9 Unwrap() {
			return obj;
		}

		/// <summary>Which attributes are valid/set (SFTP attribute flags).</summary>
		public int Flags { get { return obj.GetFlags(); } set { obj.SetFlags(value); } }
		public long Size { get { return obj.GetSize(); } set { obj.SetSize(value); } }
		/// <summary>
		/// IsDir and IsSymlink have only getters, so callers cannot change these two attributes
		/// here.
		/// </summary>
		public bool IsDir { get { return obj.bpl; } }
		public bool IsSymlink { get { return obj.bpm; } }
		/// <summary>
		/// Reads a field of the inner object directly, but writes through a method call.
		/// </summary>
		public int Permissions { get { return obj.bpr; } set { obj.i(value); } }
		public long AccessTime { get { return obj.GetAccessTime(); } set { obj.SetAccessTime(value); } }
		public long CreationTime { get { return obj.GetCreateTime(); } set { obj.SetCreateTime(value); } }
		public long ModifiedTime { get { return obj.s(); } set { obj.e(value); } }
		public int AttributeBits { get { return obj.GetAttribBits(); } set { obj.SetAttribBits(value); } }
		public int AttributeBitsValid { get { return obj.GetAttribBitsValid(); } set { obj.SetAttribBitsValid(value); } }
	}
}
