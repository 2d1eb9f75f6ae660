using System;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// One SFTP file transfer as the client protocol drives it: FileTransfer's state under the
	/// client's member names, plus the remote file times and the transfer limit q.
	/// </summary>
	internal class iph200k3 : FileTransfer {
		/// <summary>Outstanding request ids of this transfer; its Id is the transfer stage.</summary>
		internal class Requests2 : RequestIdQueue {
			public int a() { return Peek(); }
			public void a(int requestId) { Enqueue(requestId); }
			public bool b() { return IsFull(); }
			public void b(int requestId) { RemoveHead(requestId); }
			public int c() { return GetCount(); }
			public void c(int stage) { SetId(stage); }
			public int d() { return GetId(); }
			public void d(int capacity) { SetCapacity(capacity); }
			public iph200k9 e { get { return (iph200k9)Context; } set { Context = value; } }
		}

		public Requests2 p = new Requests2();
		public long q;
		private long modifiedTime;
		private long accessTime;
		private long createTime;
		private long received;

		internal iph200k3(string path, byte[] handle) : base(path, handle) {
			Requests = p;
		}

		public static iph200p a(string path, long[] fileSize, long offset) {
			return OpenUploadFile(path, fileSize, offset);
		}

		public byte[] a() { return GetHandle(); }
		public void a(byte[] handle) { SetHandle(handle); }
		public void a(long position) { SetPosition(position); }
		public long b() { return GetPosition(); }
		public void a(string remotePath) { SetRemotePath(remotePath); }
		public string m() { return GetRemotePath(); }
		public void b(string localPath) { SetLocalPath(localPath); }
		public string n() { return GetLocalPath(); }
		public void a(string localPath, bool overwrite) { OpenLocalFile(localPath, overwrite); }
		public void a(string localPath, iph200p stream, bool closeStream) { SetInputStream(localPath, stream, closeStream); }
		public void a(iph200p stream, bool closeStream) { SetOutputStream(stream, closeStream); }
		public void a(iph200fa time) { SetAttributes(time); }
		public iph200fa j() { return GetAttributes(); }
		public void b(long length) { SetFileLength(length); }
		public long c() { return GetFileLength(); }
		public void c(long time) { accessTime = time; }
		public long d() { return accessTime; }
		public void d(long time) { createTime = time; }
		public long e() { return createTime; }
		public void e(long time) { modifiedTime = time; }
		public long f() { return modifiedTime; }
		public void f(long count) { AddBytesTransferred(count); }
		public long k() { return GetBytesTransferred(); }
		public void g(long count) { received += count; }
		public long l() { return received; }
		public iph200p g() { return GetOutputStream(); }
		public iph200p h() { return GetInputStream(); }
		public bool i() { return IsClosed(); }
		public void o() { Close(); }
	}

	/// <summary>SFTP file attributes under the client's member names (SftpFileAttributes).</summary>
	internal class iph200k9 : SftpFileAttributes {
		internal iph200k9() { }
		internal iph200k9(iph200fy reader, int version) : base(reader, version) { }

		public int bpk { get { return fileType; } }
		public bool bpl { get { return isDirectory || fileType == 2; } }
		public bool bpm { get { return isSymlink || fileType == 3; } }
		public long bpn { get { return size; } }
		public string bpp { get { return owner; } }
		public string bpq { get { return group; } }
		public int bpr { get { return permissions; } }
		public long bps { get { return accessTime; } }
		public long bpu { get { return createTime; } }
		public long bpw { get { return modifiedTime; } }
		public int bqd { get { return linkCount; } }

		public void a(iph200fy writer, int version) { Write(writer, version); }
		public void a(int value) { flags = value; }
		public void a(long value) { accessTime = value; }
		public void b(int value) { accessTimeNanos = value; }
		public void b(long value) { allocationSize = value; }
		public void c(long value) { createTime = value; }
		public void c(string value) { untranslatedName = value; }
		public void d(long value) { size = value; }
		public void d(string value) { mimeType = value; }
		public int d() { return accessTimeNanos; }
		public void e(long value) { modifiedTime = value; }
		public void e(int value) { createTimeNanos = value; }
		public void f(int value) { fileType = value; isDirectory = value == 2; isSymlink = value == 3; }
		public long f() { return allocationSize; }
		public void g(int value) { linkCount = value; }
		public void h(int value) { modifiedTimeNanos = value; }
		public void i(int value) { permissions = value; }
		public void j(int value) { textHint = value; }
		public int j() { return createTimeNanos; }
		public int p() { return linkCount; }
		public string q() { return untranslatedName; }
		public string r() { return mimeType; }
		public long s() { return modifiedTime; }
		public int t() { return modifiedTimeNanos; }
		public int x() { return textHint; }
	}

	/// <summary>One directory listing entry.</summary>
	internal class iph200f3 {
		private string longName, fileName, fileTime;
		private bool isDir, isSymlink;
		private long size;

		public iph200f3(string longName, string fileName, bool isDir, bool isSymlink, long size, string fileTime) {
			this.longName = longName;
			this.fileName = fileName;
			this.isDir = isDir;
			this.isSymlink = isSymlink;
			this.size = size;
			this.fileTime = fileTime;
		}

		public string a() { return longName; }
		public string b() { return fileName; }
		public bool c() { return isDir; }
		public bool d() { return isSymlink; }
		public long e() { return size; }
		public string f() { return fileTime; }
	}

	/// <summary>A point in time (UTC), ms since 1970 inside.</summary>
	internal class iph200fa {
		private DateTime time;

		public iph200fa() {
			time = DateTime.UtcNow;
		}

		public iph200fa(long millis) {
			time = new DateTime(j2cs.iph200c.a(millis), DateTimeKind.Utc);
		}

		/// <summary>Parses "yyyyMMddHHmmss" with an optional "+hh:mm" offset.</summary>
		public iph200fa(string text) {
			DateTime t = DateTime.ParseExact(text.Substring(0, 14), "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
			if (text.Length > 14) {
				TimeSpan offset = TimeSpan.Parse(text.Substring(15));
				t = text[14] == '-' ? t + offset : t - offset;
			}
			time = DateTime.SpecifyKind(t, DateTimeKind.Utc);
		}

		private iph200fa(DateTime t) {
			time = t;
		}

		public static iph200fa a() {
			return new iph200fa();
		}

		/// <summary>This time plus the given seconds.</summary>
		public iph200fa a(int seconds) {
			return new iph200fa(time.AddSeconds(seconds));
		}

		public int a(iph200fa other) {
			return time.CompareTo(other.time);
		}

		public string c(string format) {
			return time.ToLocalTime().ToString(format, System.Globalization.CultureInfo.InvariantCulture);
		}

		public long d() {
			return time.Ticks;
		}
	}
}
