/*
 * Describes one directory listing entry tied to an operation id. It holds the entry string
 * alongside a separate file name, size and time, plus directory and symbolic link flags, all
 * read-only to handlers.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexDirListEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string OperationId 
		{
			get { return _OperationId; }
		}
		internal string _OperationId;
		
		public string DirEntry 
		{
			get { return _DirEntry; }
		}
		internal string _DirEntry;
		
		public string FileName 
		{
			get { return _FileName; }
		}
		internal string _FileName;
		
		public bool IsDir 
		{
			get { return _IsDir; }
		}
		internal bool _IsDir;
		
		/// <summary>
		/// FileSize is a long, so sizes above 2,147,483,647, the largest int, still fit.
		/// </summary>
		public long FileSize 
		{
			get { return _FileSize; }
		}
		internal long _FileSize;
		
		public string FileTime 
		{
			get { return _FileTime; }
		}
		internal string _FileTime;
		
		public bool IsSymlink 
		{
			get { return _IsSymlink; }
		}
		internal bool _IsSymlink;
		#endregion
	}
}
