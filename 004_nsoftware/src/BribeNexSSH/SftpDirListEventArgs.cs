/*
 * Describes one directory listing entry: the raw entry text alongside a file name, size, time, and
 * directory and symlink flags. All of these are read-only outside the assembly.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpDirListEventArgs : EventArgs {
		internal string Charset;

		internal string _DirEntry;
		public string DirEntry { get {return _DirEntry;} }

		internal string _FileName;
		public string FileName { get {return _FileName;} }

		internal bool _IsDir;
		public bool IsDir { get {return _IsDir;} }

		internal long _FileSize;
		public long FileSize { get {return _FileSize;} }

		/// <summary>
		/// FileTime is kept as a string, not a DateTime.
		/// </summary>
		internal string _FileTime;
		public string FileTime { get {return _FileTime;} }

		internal bool _IsSymlink;
		public bool IsSymlink { get {return _IsSymlink;} }

	}
}
