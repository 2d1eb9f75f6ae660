using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	/// <summary>One entry of a directory listing.</summary>
	public class DirEntry {
		private iph200f3 obj;

		internal DirEntry(iph200f3 obj) {
			this.obj = obj;
		}

		/// <summary>The server's long listing line.</summary>
		public string Entry { get { return obj.a(); } }
		public string FileName { get { return obj.b(); } }
		public bool IsDir { get { return obj.c(); } }
		public bool IsSymlink { get { return obj.d(); } }
		public long FileSize { get { return obj.e(); } }
		public string FileTime { get { return obj.f(); } }
	}

	/// <summary>The entries of the last directory listing; a live view of the engine's list.</summary>
	public class DirEntryList : IEnumerable<DirEntry> {
		private IList list;
		private bool readOnly;

		internal DirEntryList(IList list, bool readOnly) {
			this.list = list;
			this.readOnly = readOnly;
		}

		public int Count { get { return list.Count; } }

		public DirEntry this[int index] { get { return new DirEntry((iph200f3)list[index]); } }

		public IEnumerator<DirEntry> GetEnumerator() {
			for (int i = 0; i < list.Count; i++) yield return this[i];
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
}
