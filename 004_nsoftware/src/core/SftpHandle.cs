/*
 * Tracks one SFTP handle backed by either a local file or a directory listing, and performs reads,
 * writes and listing steps on it. The constructor fixes whether it is a directory. Open then opens
 * the local target and records access bits in state; Read, Write and NextEntry work until Close
 * drops the file object. state is a bitmask: 1 read, 2 write, 4 directory, and 128, which makes
 * Open succeed without touching the disk and makes NextEntry return names without filling
 * attributes.
 */
using System;
using System.IO;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class SftpHandle
	{
		public String handleId;
		public String requestPath;
		public String localPath;
		public int state = 0;
		public iph200a file;
		public string[] entries;
		public int entryIndex;

		private int protocolVersion;
		private bool appendWrites=false;
        private SftpFileAttributes attributes;

		public SftpHandle(String path, bool isDirectory){
			if (isDirectory) {
				state=4;
			}
			requestPath=path;
		}

		public String GetHandleId() {
			return handleId;
		}
		
		public void SetHandleId(String value) {
			handleId = value;
		}
		
		public String GetRequestPath() {
			return requestPath;
		}
		
		public String GetLocalPath() {
			return localPath;
		}
		
		public void SetLocalPath(String value) {
			localPath = value;
		}
		
		public void SetEntries(string[] value) {
			entries = value;
		}
		
		public void SetAttributes(SftpFileAttributes value) {
			attributes = value;
		}
		
		public SftpFileAttributes GetAttributes() {
			return attributes;
		}
		
		public bool IsNoDelete() {
			return ((state & 128) != 0);
		}

		public void SetNoDelete() {
			state |= 128;
		}

		public bool IsDirectory() {
			return ((state & 4) != 0);
		}

    	public bool CanRead()
    	{ 
        	return ((state & 1) != 0);
    	}
    	public bool CanWrite()
    	{ 
        	return ((state & 2) != 0);
    	}
    	public bool IsClosed()
    	{ 
       		return (file == null);
    	}
    	/// <summary>
    	/// Records the version for NextEntry before any early return. With bit 128 set it returns 0
    	/// at once and leaves file null, so Read returns 0 and Write does nothing. Versions up to 4
    	/// take the open-flags overload.
    	/// </summary>
    	public int Open(int access, int openFlags, SftpFileAttributes attrs, int version) {
    		protocolVersion = version;
    		if (IsNoDelete()) {
    			return 0;
    		}
       		iph200d target = new iph200d(GetLocalPath());
    		if (IsDirectory()) {
    			return OpenDirectory(target, openFlags);
    		}
    		if (version <= 4) {
    			return OpenFile(target, openFlags, attrs);
    		}
    		return OpenFile(target, access, openFlags, attrs);
    	}
    	
    	public int Read(byte[] buffer, long offset){
    		if (file == null) {
    			return 0;
    		}
    		// A read at or past file.b() returns 0 bytes instead of failing.
    		if (offset >= file.b()) {
    			return 0;
    		}
    		file.a(offset);
    		return file.a(buffer);
    	}
    	
    	public void Write(byte[] buffer, long offset) {
    		if (file == null) {
    			return;
    		}
    		// An offset beyond file.b() calls file.b(offset) first. In append mode the requested
    		// offset is then replaced by file.b(), so appends ignore the client's offset.
    		if (offset > file.b()) {
    			file.b(offset);
    		}
    		if (appendWrites) {
    			offset = file.b();
    		}
    		file.a(offset);
    		file.b(buffer);
    	}

		/// <summary>
		/// name is a one-slot output. entryIndex moves past each entry before it is checked, so an
		/// entry for which iph200lc.a returns false is skipped for good and the next call continues
		/// after it. False means the list is exhausted or this is not a directory.
		/// </summary>
		public bool NextEntry(string[] name, SftpFileAttributes attrs, bool resolveOwner) {
    		if (IsDirectory()) {
    			if (entries != null) {
					while (entryIndex < entries.Length) {
	    				name[0] = entries[entryIndex++];
	    				if (IsNoDelete()) {
	    					return true;
	    				}
	    				if (iph200lc.a(new iph200d(localPath, name[0]), attrs, protocolVersion, resolveOwner)) {
	    					return true;
	    				}
	    			}
				}
			}
			return false;
		}

		/// <summary>
		/// An IOException from file.a() is ignored and file is cleared either way, so IsClosed
		/// turns true and a second Close does nothing.
		/// </summary>
		public void Close() {
			if (file != null) {
				try {
					file.a();
				}
				catch (IOException) {
				}
				file = null;
			}
		}

    	/// <summary>
    	/// Bits 1 and 2 set the read and write bits of state, and bit 2 also makes the mode "rw".
    	/// Checks run in order: without bit 8, a false target.d() returns 2; bit 16 without bit 32
    	/// calls target.e() when d() is true; bit 32 with d() true returns 11. So with 16 and 32
    	/// both set, e() is skipped and 11 can be returned.
    	/// </summary>
    	private int OpenFile(iph200d target, int openFlags, SftpFileAttributes attrs) {
			String mode = "r";
			if ((openFlags & 1) != 0) {
				state |= 1;
			}
			if ((openFlags & 2) != 0) {
				mode += "w";
				state |= 2;
			}
			if (((openFlags & 8) == 0) && !target.d()) {
			  	return 2;
			}
			if (((openFlags & 16) != 0) && ((openFlags & 32) == 0) && (target.d())) {
			  	target.e();
			}
			if (((openFlags & 32) != 0) && (target.d())) {
			  	return 11;
			}
			if ((openFlags & 4) != 0) {
				appendWrites=true;
			}
			try {
				file = new iph200a(target, mode);
			} catch (PathTooLongException pathError) {
				FileStream stream = target.a(mode);
				if (stream != null) {
					file = new iph200a(stream);
				}
				else {
					throw pathError;
				}
			}
			return 0;
    	}
    	
		private int OpenFile(iph200d target, int access, int openFlags, SftpFileAttributes attrs) {
			throw new iph200kq(-1, "Not supported yet");
		}

    	/// <summary>
    	/// Returns 19 when target.m() is false and 3 when target.q() gives null. Each name is cut
    	/// down by GetFileName. With bit 1 of openFlags, names for which iph200lc.a is true on the
    	/// joined path are removed, and the rest are copied in order into a new array.
    	/// </summary>
    	private int OpenDirectory(iph200d target, int openFlags) {
			if (!target.m()) {
				return 19;
			}
			entryIndex=0;
			entries=target.q();
			if (entries == null) {
				return 3;
			}
			for (int i = 0; i < entries.Length; i++) {
				entries[i] = GetFileName(entries[i]);
			}
			if ((openFlags & 1) == 1) {
		       iph200f kept = new iph200f();
				for (int j = 0; j < entries.Length; j++) {
					if (!iph200lc.a(new iph200d(GetLocalPath() + "\\" + entries[j]))) {
						kept.Add(entries[j]);
					}
				}
				entries = new String[kept.a()];
				for (int j = 0; j < entries.Length; j++) {
					entries[j] = (String) kept.b(j);
				}
			}
			return 0;
    	}

		private String GetFileName(String path) {
	       	iph200d entry = new iph200d(path);
	       	return entry.c();
		}
	}
}
