/*
 * Runs an SFTP client over an SSH connection: connecting opens a "session" channel, asks for the
 * sftp subsystem (or an exec command or shell), negotiates the protocol version and, unless
 * disabled, resolves the starting remote path. Public setters store arguments in fields and call
 * PerformAction, which allows one numbered action at a time under the lock on s and restores the
 * previous action. Requests leave through SendPacket, which assigns request ids; channel data
 * returns through hn, which splits it into packets for the reply reader a(int,int,int,string).
 * Most operations go to an iph200k4 session channel instead when useSessionChannel is true.
 */
namespace nsoftware.core
{
	using System;
	using System.IO;

    internal class iph200k1 : iph200lj, iph200k7
	{
		/// <summary>
		/// Set during connection to the smaller of protocolVersion and the version in the server's
		/// reply. Branches below add fields when it is 4 or more, read a second name per listing
		/// entry when it is 3 or less, and refuse ReadLink below 3.
		/// </summary>
		public int bkr;    //active protocol revision
		/// <summary>
		/// Sent in the init packet, so a change through the ProtocolVersion setting only matters
		/// for the next connection; Reset puts it back to 3.
		/// </summary>
		private int protocolVersion = 3; //protocol revision to use.
		/// <summary>
		/// Only 0 or 1, enforced by d(int); with 1, transfers convert line endings between localEol
		/// and serverEol when iph200lc.a(localEol, serverEol) is true.
		/// </summary>
		private int transferMode;
		/// <summary>
		/// Set only while SendPacket writes; a second SendPacket loops on eg() until it is clear.
		/// </summary>
		private bool sending;      //are we sending a packet
		private bool waitingForPacket;      //are we waiting for a packet

		private bool cancelled;      //Cancel flag, checked in loops
		/// <summary>
		/// Zeroed by SendRequest before each request and set from STATUS replies, so callers that
		/// allow one non-zero status (2 in RealPath and r, 5 in ReadLink, 1 for reads and listings)
		/// test it right after the call.
		/// </summary>
		private int lastStatusCode;    //Last status encountered
		/// <summary>
		/// Compared with the expected id in the reply reader; a mismatch raises error 1105.
		/// </summary>
		private int lastRequestId;    //Id of last packet read

		/// <summary>
		/// 0 means idle, which o() reports. PerformAction refuses a new non-zero action with error
		/// 143 while it is non-zero, and IsTransferring treats 3, 4 and 8 as transfers.
		/// </summary>
		private int currentAction;    //Current mode

		/// <summary>
		/// Obtained from aj("session") during action 1; SendPacket writes every SFTP packet to it
		/// and the reply reader checks its a0() after each reply.
		/// </summary>
		private iph200lh sftpChannel;

		/// <summary>
		/// Exposed inverted through the DisableRealPath setting; it also gates path resolution when
		/// changing directory.
		/// </summary>
		private bool resolveRemotePath = true;  //performs initial remote path identification.
		private string remotePath = "";  //the current folder on the remote server
		private string remoteFile = "";  //the current remote file
		/// <summary>
		/// Filled by h(string) just before PerformAction and cleared when that action ends, except
		/// after action 1.
		/// </summary>
		private string commandArgument = "";  //argument of the current command

		private string localFile = "";  //the local file
		private bool ignoreFileMaskCase = true;  //if true, pattern matching is case-insensitive

		private long startByte;       //Starting point of upload/download
		/// <summary>
		/// Copied into each transfer's q field; when positive, downloads cut the chunk that would
		/// cross it and then stop that transfer.
		/// </summary>
		private long transferredDataLimit;

		/// <summary>
		/// Kept between 4096 and 131072 by c(int); it is the length asked for in each READ and the
		/// size of each upload read buffer.
		/// </summary>
		private int maxFileData;
		/// <summary>
		/// Reset always leaves four bytes here, which hn may fill across several calls before
		/// decoding the length.
		/// </summary>
		private byte[] lengthBuffer;	  //buffer to read data transfer packet size
		private int lengthBytesRead;    //bytes in length
		private int packetLength;    //bytes to read after size
		/// <summary>
		/// Holds the body of the packet hn is reassembling; sized by c(int) and grown by
		/// EnsurePacketCapacity, never shrunk.
		/// </summary>
		private byte[] packetBuffer;
		private int packetBytesRead;	  //how many bytes are read already
		private int readState;	  //0 = read packet size; 1 = read packet data
		/// <summary>
		/// Incremented by SendPacket for every packet except the init packet, so right after a send
		/// it holds that packet's id and the reply is matched against it.
		/// </summary>
		private int requestId;	  //id of last packet sent
        /// <summary>
        /// When set, a single download writes here instead of opening localFile; Reset closes both
        /// streams and drops them, ignoring IOException.
        /// </summary>
        private nsoftware.core.j2cs.iph200p downloadStream;
        private nsoftware.core.j2cs.iph200p uploadStream;

		/// <summary>
		/// Cached attributes of the current remote file: ah() fills it on demand, j(string) and a
		/// change of GetSymLinkAttrs clear it, and action 12 sends it to the server.
		/// </summary>
		private iph200k9 fileAttributes;
		/// <summary>
		/// iph200kl.akz marks no open handle; CloseHandle skips that value and af() restores it
		/// after closing.
		/// </summary>
		private byte[] directoryHandle = iph200kl.akz;	//most recent Directory Handle

        private string fileTimeFormat = "";	//Time format used in file listings.

		private nsoftware.core.j2cs.iph200f incomingPackets = new nsoftware.core.j2cs.iph200f();	//incoming packet buffer
        /// <summary>
        /// Cleared at the start of each listing and on every directory change; entries are added by
        /// a(iph200f3) after the ignore check.
        /// </summary>
        private nsoftware.core.j2cs.iph200f directoryListing = new nsoftware.core.j2cs.iph200f();

        /// <summary>
        /// Passed to the open-request builder and to local file openers, and pushed to the session
        /// channel when one exists.
        /// </summary>
        private bool overwrite;
		/// <summary>
		/// Passed to every iph200lc.a path helper in this file together with the path being joined
		/// or tested.
		/// </summary>
		private bool allowBackslashInName;
		/// <summary>
		/// Chooses DownloadAsync and UploadAsync when true, DownloadSync and UploadSync otherwise.
		/// </summary>
		private bool asyncTransfer = true;
		/// <summary>
		/// After a download, local file times are copied from the transfer; after an upload, a
		/// set-attributes request carries the local file's times to the server.
		/// </summary>
		private bool preserveFileTime;
		/// <summary>
		/// When true, an empty read from the upload source does not end the upload while
		/// transfer.j().a(iph200fa.a()) is positive; that value is renewed from
		/// realTimeUploadAgeLimit after each write, and progress percentages are reported as -1.
		/// </summary>
		private bool realTimeUpload;
		/// <summary>
		/// Filled by GetSpaceInfo or from the session channel and returned by the FreeSpace and
		/// TotalSpace settings; 0 after any failure.
		/// </summary>
		private long freeSpace;
		private long totalSpace;
		private iph200k4 sessionChannel;
		/// <summary>
		/// When true, PerformAction reports errors through gu but does not rethrow them.
		/// </summary>
		private bool suppressErrors;

		/// <summary>
		/// Makes GetAttributes send type 7 (SSH_FXP_LSTAT) instead of 17 (SSH_FXP_STAT).
		/// </summary>
		private bool getSymLinkAttrs;
		/// <summary>
		/// When true, an action that needs a connection runs action 1 first if c2() is false;
		/// otherwise it fails with 32000.
		/// </summary>
		private bool autoConnect = true;
		/// <summary>
		/// Enables NormalizePath, which appends a slash before a path is sent for resolution.
		/// </summary>
		private bool normalizeRemotePath = true;
		private bool useSessionChannel;          //true if using a session channel
		/// <summary>
		/// Set in PerformAction's catch block and rethrown from its finally block after the action
		/// state is restored.
		/// </summary>
		private iph200kq pendingError;     //stores error
		/// <summary>
		/// Keeps OpenSessionChannel from running twice at once; a second caller loops on eg() until
		/// the first finishes.
		/// </summary>
		private bool openingSession;
		/// <summary>
		/// Flat list of pairs, remote path first and local path second, as a(string,string) adds
		/// them; transfer loops take two items at a time.
		/// </summary>
		private nsoftware.core.j2cs.iph200f transferQueue = new nsoftware.core.j2cs.iph200f();
		/// <summary>
		/// When false, CheckInterrupted does nothing, so cancellation is only seen where loops test
		/// cancelled directly.
		/// </summary>
		private bool checkInterrupt = true;
		/// <summary>
		/// Non-null only while ListDirectory handles one entry, which is when the directory-list
		/// event fires; the Attr* settings read it and return defaults otherwise.
		/// </summary>
		private iph200k9 currentEntry;	  //current directory entry

		/// <summary>
		/// Taken from the owner when it implements ISftpEvents; each event method below does
		/// nothing while it is null.
		/// </summary>
		private ISftpEvents sftpEvents;

		private int realTimeUploadAgeLimit = 1;

		/// <summary>
		/// Handed to each pipelined transfer through p.d(int) when the transfer is created.
		/// </summary>
		private int maxOutstandingPackets = 8;
		/// <summary>
		/// Replaced during connection when bkr is above 3 and the server sends a "newline"
		/// extension.
		/// </summary>
		private byte[] serverEol = iph200kl.alb;
		private byte[] localEol = iph200kl.i;

        /// <summary>
        /// Upper bound on transfers active at once when files come from transferQueue.
        /// </summary>
        private int simultaneousTransferLimit = 5;
		/// <summary>
		/// Only the values 2 and 3 are appended as an extra byte to realpath requests; any other
		/// value sends the plain request.
		/// </summary>
		private int realPathControlFlag = 1;
        /// <summary>
        /// Forwarded to the session channel when OpenSessionChannel creates it.
        /// </summary>
        private int sessionWindowLimit = 2000;

        string[] ignoreEntries = new string[0]; //ignored filenames in directory listings

		/// <summary>
		/// When non-empty, remoteFile and excludeFileMask are each split on it into several masks
		/// during listing.
		/// </summary>
		string fileMaskDelimiter = "";

		/// <summary>
		/// Entries matching this mask, or any of its parts, are left out of listings even when
		/// remoteFile matches them.
		/// </summary>
		string excludeFileMask = "";
		/// <summary>
		/// When non-empty, connecting sends an "exec" request with this command in place of the
		/// sftp subsystem request; it is also forwarded to the session channel.
		/// </summary>
		string sftpServerExec = "";

        /// <summary>
        /// Uses the owner as the event sink when it implements ISftpEvents, then sets every field
        /// to its default through Reset before calling e(false).
        /// </summary>
        public iph200k1(object owner, object context)
            : base(owner, context)
		{
			if (owner is ISftpEvents)
			{
				sftpEvents = (ISftpEvents)owner;
			}
            Reset();
            ((iph200lf)this).e(false);
		}

		/// <summary>
		/// Returns the connection state and most options to their defaults; getSymLinkAttrs,
		/// autoConnect, normalizeRemotePath, excludeFileMask, sftpServerExec, sessionChannel and
		/// pendingError keep their values. Open download and upload streams are closed with
		/// IOException ignored, and the final calls reapply base options and the packet buffer
		/// size.
		/// </summary>
		private void Reset()
		{
			bkr = 0;
			protocolVersion = 3;
			transferMode = 0;
			sending = false;
			waitingForPacket = false;
			cancelled = false;
			lastStatusCode = 0;
			lastRequestId = 0;
			currentAction = 0;
			sftpChannel = null;
			resolveRemotePath = true;
			remotePath = "";
			remoteFile = "";
			commandArgument = "";
			localFile = "";
			ignoreFileMaskCase = true;
			startByte = 0L;
			transferredDataLimit = 0L;
			maxFileData = 0;
			freeSpace = 0L;
			totalSpace = 0L;
			lengthBuffer = null;
			lengthBytesRead = 0;
			packetLength = 0;
			packetBuffer = null;
			packetBytesRead = 0;
			// A new queue, so packets received before the reset are dropped.
			incomingPackets = new nsoftware.core.j2cs.iph200f();
			readState = 0;
			requestId = 0;
			directoryHandle = iph200kl.akz;
			fileAttributes = null;
			fileTimeFormat = "";
			directoryListing = new nsoftware.core.j2cs.iph200f();
			overwrite = false;
			allowBackslashInName = false;
			asyncTransfer = true;
			preserveFileTime = false;
			maxOutstandingPackets = 8;
			serverEol = iph200kl.alb;
			localEol = iph200kl.i;
			realTimeUpload = false;
			checkInterrupt = true;
			realTimeUploadAgeLimit = 1;
			transferQueue = new nsoftware.core.j2cs.iph200f();
			simultaneousTransferLimit = 5;
			realPathControlFlag = 1;
			ignoreEntries = new string[0];
			fileMaskDelimiter = "";

			if (downloadStream != null)
			{
				try{downloadStream.d6();}
				catch (System.IO.IOException)
				{
				}
				downloadStream = null;
			}
			if (uploadStream != null)
			{
				try{uploadStream.d6();}
				catch (System.IO.IOException)
				{
				}
				uploadStream = null;
			}
			// hn needs exactly four bytes here to read each length prefix.
			lengthBuffer = new byte[4];

            af(true);
            ae(true);
            // c(32768) sets maxFileData to 32768 and allocates a 33024-byte packet buffer, since
            // 32768 + 256 exceeds the 32768 floor.
            c(32768);
			a1("UTF-8");
		}
        /// <summary>
        /// Picks up a new owner as the event sink when it implements ISftpEvents before the base
        /// class handles the owner.
        /// </summary>
        public override void go(Object owner)
        {
            if (owner is ISftpEvents)
            {
                sftpEvents = (ISftpEvents)owner;
            }
            base.go(owner);
        }

        /// <summary>
        /// Public entry point that runs an action code through PerformAction.
        /// </summary>
        public void b(int action)
		{
			PerformAction(action);
		}

		/// <summary>
		/// Stores the argument that the next PerformAction call reads.
		/// </summary>
		public void h(string argument)
		{
			commandArgument = argument;
		}
		public nsoftware.core.j2cs.iph200f n()
		{
			return directoryListing;
		}
		/// <summary>
		/// True when no action is running.
		/// </summary>
		public bool o()
		{
			return currentAction == 0;
		}

		public void a(bool ignoreCase)
		{
			ignoreFileMaskCase = ignoreCase;
		}
		public bool p()
		{
			return ignoreFileMaskCase;
		}
		/// <summary>
		/// Clamps the size to 4096..131072 and sizes the packet buffer to at least 32768 bytes:
		/// c(1000) gives 4096 with a 32768-byte buffer, c(200000) gives 131072 with a 131328-byte
		/// buffer. A new buffer replaces the old one on each call.
		/// </summary>
		public void c(int size)
		{
			maxFileData = Math.Max(4096, Math.Min(size, 131072));
			int bufferSize = Math.Max(maxFileData + 256, 32768);
			packetBuffer = new byte[bufferSize];
		}

		public int q()
		{
			return maxFileData;
		}
		private string GetLocalEol()
		{
			return iph200ko.f(localEol);
		}
		private void SetLocalEol(string value)
		{
			localEol = iph200ko.f(value);
		}
		private string GetServerEol()
		{
			return iph200ko.f(serverEol);
		}
		private void SetServerEol(string value)
		{
			serverEol = iph200ko.f(value);
		}

		/// <summary>
		/// Accepts only 0 and 1; anything else throws 202 and leaves the mode unchanged.
		/// </summary>
		public void d(int mode)
		{
			if (mode != 0 && mode != 1)
			{
				throw new iph200kq(202, "TransferMode must be either tmBinary or tmASCII.");
			}
			else
			{
				transferMode = mode;
			}
		}
		public int r()
		{
			return transferMode;
		}
        /// <summary>
        /// Also pushes the flag to an existing session channel so both paths see the same value.
        /// </summary>
        public void b(bool value)
        {
            overwrite = value;
            if (sessionChannel != null)
            {
                sessionChannel.a(value);
            }
        }
		public bool s()
		{
			return overwrite;
		}
		public void i(string file)
		{
			localFile = file;
		}
		public string t()
		{
			return localFile;
		}
        /// <summary>
        /// Clears cached attributes because they described the previous file; with a session
        /// channel the name is stored there instead of in remoteFile.
        /// </summary>
        public void j(string file)
		{
			if (useSessionChannel)
			{
				sessionChannel.f(file);
			}
			else
			{
				remoteFile = file;
			}
			fileAttributes = null;
		}
		public string u()
		{
			if (useSessionChannel)
			{
				return sessionChannel.l();
			}
			else
			{
				return remoteFile;
			}
		}
		public long v()
		{
			return startByte;
		}
		public void a(long start)
		{
			startByte = start;
		}
		public long w()
		{
			return transferredDataLimit;
		}
		public void b(long limit)
		{
			transferredDataLimit = limit;
		}
		/// <summary>
		/// Runs action 11 while holding the lock on s; PerformAction takes the same lock again,
		/// which a C# lock allows on the same thread.
		/// </summary>
		public void k(string path)
		{
			if (useSessionChannel)
			{
				sessionChannel.l(path);
				return ;
			}
			lock(((iph200kl)this).s)
			{
				h(path);
				PerformAction(11);
			}
		}
		/// <summary>
		/// Reads the path under the lock on s, or asks the session channel when one is used.
		/// </summary>
		public string x()
		{
			if (useSessionChannel)
			{
				return sessionChannel.k();
			}
			lock(((iph200kl)this).s)
			{
				return remotePath;
			}
		}

        public void c(bool resolve)
        {
            resolveRemotePath = resolve;
        }
        public bool y()
        {
            return resolveRemotePath;
        }
        
        /// <summary>
        /// Lets the base class run first, then clears all SFTP state through Reset.
        /// </summary>
        public override void h5()
		{
			base.h5();
			Reset();
		}

        /// <summary>
        /// Action 5 shares the upload code with action 4 but stats the remote file first and passes
        /// the bpn value from its attributes to the transfer in place of startByte.
        /// </summary>
        public void z()
		{
			PerformAction(5);
		}
		/// <summary>
		/// Action 14 opens the file through OpenRemoteFile and closes the handle at once; with a
		/// session channel the name is stored there and its h(false) is called.
		/// </summary>
		public void l(string file)
		{
			if (useSessionChannel)
			{
				sessionChannel.f(file);
				sessionChannel.h(false);
				return ;
			}
			h(file);
			PerformAction(14);
		}
		/// <summary>
		/// Action 6 sends an SSH_FXP_REMOVE request for the file.
		/// </summary>
		public void m(string file)
		{
			if (useSessionChannel)
			{
				sessionChannel.f(file);
				sessionChannel.i(false);
				return ;
			}
			h(file);
			PerformAction(6);
		}
		/// <summary>
		/// Action 3 downloads remoteFile, or every queued pair when transferQueue is not empty.
		/// </summary>
		public void aa()
		{
			PerformAction(3);
		}

        /// <summary>
        /// Action 0 is not subject to the busy check; PerformAction routes it straight to gq.
        /// </summary>
        public override void dw()
        {
            PerformAction(0);
        }

        /// <summary>
        /// Action 8 lists remotePath into directoryListing.
        /// </summary>
        public void ab()
		{
			if (useSessionChannel)
			{
				sessionChannel.l(false);
				return ;
			}
			PerformAction(8);
		}

		/// <summary>
		/// With a session channel the base connect runs, a fresh session channel is opened and its
		/// directory set to an empty path; otherwise action 1 runs the SFTP handshake.
		/// </summary>
		protected internal override void gp()
		{
			if (useSessionChannel)
			{
				base.gp();
				du();
				sessionChannel = null;
				OpenSessionChannel();
				sessionChannel.l("");
				return ;
			}

			PerformAction(1);

		}

        /// <summary>
        /// Action 26 calls base.gy and, like actions 1, 2 and 11, never triggers auto-connect.
        /// </summary>
        public override void gy()
		{
			PerformAction(26);
		}
		/// <summary>
		/// Action 9 creates every missing directory along the path.
		/// </summary>
		public void n(string path)
		{
			if (useSessionChannel)
			{
				sessionChannel.c(path, false);
				return ;
			}
			h(path);
			PerformAction(9);
		}
		/// <summary>
		/// Action 10 sends SSH_FXP_RMDIR for the path.
		/// </summary>
		public void o(string path)
		{
			if (useSessionChannel)
			{
				sessionChannel.d(path, false);
				return ;
			}
			h(path);
			PerformAction(10);
		}
		/// <summary>
		/// Action 7 renames remoteFile to newName.
		/// </summary>
		public void p(string newName)
		{
			if (useSessionChannel)
			{
				sessionChannel.b(newName, false);
				return ;
			}
			h(newName);
			PerformAction(7);
		}
        public void a(nsoftware.core.j2cs.iph200p stream)
        {
            downloadStream = stream;
        }
        /// <summary>
        /// Action 4 uploads localFile or the queued pairs, writing from startByte.
        /// </summary>
        public void ac()
		{
			PerformAction(4);
		}

        public void b(nsoftware.core.j2cs.iph200p stream)
        {
            uploadStream = stream;
        }
        /// <summary>
        /// Action 12 sends fileAttributes to the server for remoteFile.
        /// </summary>
        public void ad()
		{
			if (useSessionChannel)
			{
				sessionChannel.a(fileAttributes, false);
				return ;
			}
			b(12);
		}
		/// <summary>
		/// Adds the remote path before the local path; every consumer reads the remote name at
		/// index 0 and the local name at index 1.
		/// </summary>
		public void a(string localFile, string remoteFile)
		{
			lock(((iph200kl)this).s)
			{
				transferQueue.Add(remoteFile);
				transferQueue.Add(localFile);
			}
		}
		public void ae()
		{
			lock(((iph200kl)this).s)
			{
				transferQueue.Clear();
			}
		}

		/// <summary>
		/// Reads or writes one named setting: in each branch, when setting.c() is true the current
		/// value is returned as text, otherwise the value taken from setting is stored and "" is
		/// returned. A few names act instead (ReadLink and SendSFTPPacket when setting.c() is
		/// false, CheckFileHash and GetSpaceInfo when it is true), and names not matched here go to
		/// base.h6.
		/// </summary>
		protected internal override string h6(iph200km setting)
		{
			if (setting.a("FileTimeFormat"))
			{
				if (setting.c())
				{
					return fileTimeFormat;
				}
				fileTimeFormat = setting.e();
			}
			else if (setting.a("TransferMode"))
			{
				if (setting.c())
				{
					return string.Concat(r());
				}
				// Goes through d(int), so values other than 0 and 1 throw 202.
				d(setting.h());
			}
			else if (setting.a("DisableRealPath"))
			{
				if (setting.c())
				{
					// DisableRealPath is the inverse of resolveRemotePath, so reading reports !y()
					// and writing true turns resolution off.
					return (!y()).ToString();
				}
				c(!setting.g());

			}
			else if (setting.a("MaxFileData"))
			{
				if (setting.c())
				{
					return string.Concat(q());
				}
				// Goes through c(int), so the stored value is clamped to 4096..131072.
				c(setting.h());
			}
			else if (setting.a("ProtocolVersion"))
			{
				if (setting.c())
				{
					return string.Concat(protocolVersion);
				}
				protocolVersion = setting.h();
			}
            else if (setting.a("IgnoreFileMaskCasing"))
            {
                if (setting.c())
                {
                    return p().ToString();
                }
                this.a(setting.g());
            }
            else if (setting.a("StartByte"))
            {
                if (setting.c())
                {
                    return string.Concat(v());
                }
                this.a(setting.i());
            }
            else if (setting.a("TransferredDataLimit"))
			{
				if (setting.c())
				{
					return string.Concat(w());
				}
				b(setting.i());
			}
            else if (setting.a("ResetRemotePath"))
            {
                if (setting.c())
                {
                    return remotePath;
                }
                // Replaces remotePath directly, without normalizing or resolving it.
                SetRemotePath(setting.e());
            }
            else if (setting.a("LocalEOL"))
			{
				if (setting.c())
				{
					return GetLocalEol();
				}
				SetLocalEol(setting.e());
			}
            else if (setting.a("ServerEOL"))
			{
				if (setting.c())
				{
					return GetServerEol();
				}
				SetServerEol(setting.e());
			}
            else if (setting.a("RealTimeUpload"))
			{
				if (setting.c())
				{
					return realTimeUpload.ToString();
				}
				realTimeUpload = setting.g();
			}
            else if (setting.a("CheckInterrupt"))
			{
				if (setting.c())
				{
					return checkInterrupt.ToString();
				}
				checkInterrupt = setting.g();
			}
            else if (setting.a("RealTimeUploadAgeLimit"))
			{
				if (setting.c())
				{
					return string.Concat(realTimeUploadAgeLimit);
				}
				realTimeUploadAgeLimit = setting.h();
			}
			else if (setting.a("IgnoreEntries"))
			{
				if (setting.c())
				{
					// Read back as the entries joined with commas; a(iph200f3) compares each
					// listing entry against them lowercased.
					return string.Join(",", ignoreEntries);
				}
				ignoreEntries = iph200ko.a(setting.e(), ",", true, false);
			}
			else if (setting.a("SimultaneousTransferLimit"))
			{
				if (setting.c())
				{
					return string.Concat(simultaneousTransferLimit);
				}
				simultaneousTransferLimit = setting.h();
			}
			else
			{
				// Read-only: writing this name is not matched here and falls through to base.h6.
				if (setting.a("NegotiatedProtocolVersion") && setting.c())
				{
					return string.Concat(bkr);
				}
				else if (setting.a("RealPathControlFlag"))
				{
					if (setting.c())
					{
						return string.Concat(realPathControlFlag);
					}
					realPathControlFlag = setting.h();
				}
                else if (setting.a("AllowBackslashInName"))
                {
                    if (setting.c())
                    {
                        return allowBackslashInName.ToString();
                    }
                    allowBackslashInName = setting.g();
                }
                else if (setting.a("ReadLink") && !setting.c())
				{
					// Writing ReadLink resolves the given link on the server and returns its
					// target instead of storing anything.
					return ReadLink(setting.e());
				}
				else if (setting.a("SendSFTPPacket") && !setting.c())
				{
					// Writing SendSFTPPacket sends the given data as a packet body and returns the
					// converted reply; see SendRawPacket.
					return SendRawPacket(setting.e());
				}
                else if (setting.a("AsyncTransfer"))
                {
                    if (setting.c())
                    {
                        return asyncTransfer.ToString();
                    }
                    asyncTransfer = setting.g();
                }
                else if (setting.a("PreserveFileTime"))
                {
                    if (setting.c())
                    {
                        return preserveFileTime.ToString();
                    }
                    preserveFileTime = setting.g();
                }
                else if (setting.a("MaxOutstandingPackets"))
				{
					if (setting.c())
					{
						return string.Concat(maxOutstandingPackets);
					}
					maxOutstandingPackets = setting.h();
				}
                else if (setting.a("FileMaskDelimiter"))
				{
					if (setting.c())
					{
						return fileMaskDelimiter;
					}
					fileMaskDelimiter = setting.f();
				}
                else if (setting.a("ExcludeFileMask"))
                {
                    if (setting.c())
                    {
                        return excludeFileMask;
                    }
                    excludeFileMask = setting.f();
                }
				else if (setting.a("CheckFileHash") && setting.c())
				{
					// Reading CheckFileHash runs action 15, which throws 1109 when the hashes
					// differ and otherwise yields an empty string.
					PerformAction(15);
				}
				else if (setting.a("FreeSpace") && setting.c())
				{
					return string.Concat(freeSpace);
				}
				else if (setting.a("TotalSpace") && setting.c())
				{
					return string.Concat(totalSpace);
				}
				else if (setting.a("GetSpaceInfo") && setting.c())
				{
					// Reading GetSpaceInfo refreshes freeSpace and totalSpace, which FreeSpace and
					// TotalSpace then return.
					if (useSessionChannel)
					{
						sessionChannel.m(false);
						freeSpace = sessionChannel.aa();
						totalSpace = sessionChannel.ab();
					}
					else
					{
						PerformAction(16);
					}
				}
				else if (setting.a("GetSymLinkAttrs"))
				{
					if (setting.c())
					{
						return getSymLinkAttrs.ToString();
					}
					// The cache is cleared only when the value changes, because cached attributes
					// were fetched with the other request type.
					if (getSymLinkAttrs != setting.g())
					{
						getSymLinkAttrs = setting.g();
						fileAttributes = null;
					}
				}
                else if (setting.a("NormalizeRemotePath"))
                {
                    if (setting.c())
                    {
                        return normalizeRemotePath.ToString();
                    }
                    normalizeRemotePath = setting.g();
                }
				else if (setting.a("AttrAccessTime") && setting.c())
				{
					// Attr* values come from currentEntry, which is only set while a listing entry
					// is being reported; outside that they return "" or -1.
					if (currentEntry != null)
					{
						// Formatted through iph200lc.a with fileTimeFormat and the fixed pattern
						// as the other format argument.
						return iph200lc.a(currentEntry.bps, fileTimeFormat, "MM/dd/yyyy HH:mm:ss");
					}
					else
					{
						return "";
					}
				}
				else if (setting.a("AttrCreationTime") && setting.c())
				{
					if (currentEntry != null)
					{
						return iph200lc.a(currentEntry.bpu, fileTimeFormat, "MM/dd/yyyy HH:mm:ss");
					}
					else
					{
						return "";
					}
				}
				else if (setting.a("AttrFileType") && setting.c())
				{
					return currentEntry != null ? string.Concat(currentEntry.bpk) : "-1";
				}
				else if (setting.a("AttrGroupId") && setting.c())
				{
					if (currentEntry != null)
					{
						return currentEntry.bpq;
					}
					else
					{
						return "";
					}
				}
				else if (setting.a("AttrLinkCount") && setting.c())
				{
					return currentEntry != null ? string.Concat(currentEntry.bqd) : "-1";
				}
				else if (setting.a("AttrOwnerId") && setting.c())
				{
					if (currentEntry != null)
					{
						return currentEntry.bpp;
					}
					else
					{
						return "";
					}
				}
				else if (setting.a("AttrPermission") && setting.c())
				{
					return currentEntry != null ? string.Concat(currentEntry.bpr) : "-1";
				}
				else if (setting.a("SftpServerExec"))
				{
					if (setting.c())
					{
						return sftpServerExec;
					}
					else
					{
						sftpServerExec = setting.e();
					}
				}
				else
				{
					return base.h6(setting);
				}
			}

			return "";
		}
		/// <summary>
		/// Builds the text logged for one SFTP packet: direction, numeric type padded to a fixed
		/// width, type name, request id and size, a few decoded fields for common types and, when
		/// requested, a dump of the bytes.
		/// </summary>
		public static string a(iph200fy packet, bool outgoing, bool includeData, bool logFileData)
		{
			nsoftware.core.j2cs.iph200o text = new nsoftware.core.j2cs.iph200o();
            text.a("[SFTP] ");
			text.a(outgoing ? "Outgoing" : "Incoming");
			text.a(" packet type ");
			// Outgoing packets still start with their 4-byte length prefix, written by SendPacket,
			// while packets built by hn start at the type byte, so fields sit 4 bytes further in
			// for outgoing ones.
			int offset = outgoing ? 4 : 0;
			string typeName = "------";
			int type = packet.a(offset) & 0xff;
			text.a(string.Concat("(", type, ")"));
			// Pads so the colon lines up: type 5 gives "(5)  : ", type 12 gives "(12) : " and type
			// 101 gives "(101): ".
			text.a(type >= 100 ? ": " : type >= 10 ? " : " : "  : ");
			switch (type)
			{
				case 1:
					typeName = "SSH_FXP_INIT";
					break;
				case 2:
					typeName = "SSH_FXP_VERSION";
					break;
				case 3:
					typeName = "SSH_FXP_OPEN";
					break;
				case 4:
					typeName = "SSH_FXP_CLOSE";
					break;
				case 5:
					typeName = "SSH_FXP_READ";
					break;
				case 6:
					typeName = "SSH_FXP_WRITE";
					break;
				case 7:
					typeName = "SSH_FXP_LSTAT";
					break;
				case 8:
					typeName = "SSH_FXP_FSTAT";
					break;
				case 9:
					typeName = "SSH_FXP_SETSTAT";
					break;
				case 10:
					typeName = "SSH_FXP_FSETSTAT";
					break;
				case 11:
					typeName = "SSH_FXP_OPENDIR";
					break;
				case 12:
					typeName = "SSH_FXP_READDIR";
					break;
				case 13:
					typeName = "SSH_FXP_REMOVE";
					break;
				case 14:
					typeName = "SSH_FXP_MKDIR";
					break;
				case 15:
					typeName = "SSH_FXP_RMDIR";
					break;
				case 16:
					typeName = "SSH_FXP_REALPATH";
					break;
				case 17:
					typeName = "SSH_FXP_STAT";
					break;
				case 18:
					typeName = "SSH_FXP_RENAME";
					break;
				case 19:
					typeName = "SSH_FXP_READLINK";
					break;
				case 20:
					typeName = "SSH_FXP_SYMLINK";
					break;
				case 101:
					typeName = "SSH_FXP_STATUS";
					break;
				case 102:
					typeName = "SSH_FXP_HANDLE";
					break;
				case 103:
					typeName = "SSH_FXP_DATA";
					break;
				case 104:
					typeName = "SSH_FXP_NAME";
					break;
				case 105:
					typeName = "SSH_FXP_ATTRS";
					break;
				case 200:
					typeName = "SSH_FXP_EXTENDED";
					break;
				case 201:
					typeName = "SSH_FXP_EXTENDED_REPLY";
					break;
				default:
					break;
			}
			text.a(typeName);
			iph200fy reader = new iph200fy( packet.f() );
			reader.o(offset);
			// Types 1 and 2 carry a version instead of a request id, so no id is printed for them.
			if (packet.a(offset) != 1 && packet.a(offset) != 2)
			{
				text.a(", RequestId: " + packet.c(offset + 1));
			}
			// Size excludes the length prefix: a 13-byte outgoing buffer reports Size: 9.
			text.a(", Size: " + (packet.a() - offset));
			long length = 0L;
			long position = 0L;
			byte[] handle = iph200kl.akz;
			// Only these types get extra detail; all others log just the header fields.
			switch (packet.a(offset))
			{
				case 5:
					reader.j();
					reader.m();
					handle = reader.p();
					position = reader.n();
					// Masking with 0xffffffff turns a 32-bit length that reads as negative into
					// its unsigned value, so -1 prints as 4294967295.
					length = reader.m() & 0xffffffff;
					text.a(" (" + "Offset=" + position + " " + "Len=" + length + " " + "Handle=" + iph200ko.g(handle) + ")");
					break;
				case 6:
					reader.j();
					reader.m();
					handle = reader.p();
					position = reader.n();
					length = reader.m() & 0xffffffff;
					text.a(" (" + "Offset=" + position + " " + "Len=" + length + " " + "Handle=" + iph200ko.g(handle) + ")");
					// Write payloads are dumped only when logFileData is true, even if includeData
					// was requested.
					if (!logFileData)
					{
						includeData = false;
					}
					break;
				case 17:
					reader.j();
					reader.m();
					text.a(" (Path=" + reader.c("UTF-8") + ")");
					break;
				case 7:
					reader.j();
					reader.m();
					text.a(" (Path=" + reader.c("UTF-8") + ")");
					break;
				case 103:
					reader.j();
					reader.m();
					text.a(" (Len=" + reader.m() + ")");
					if (!logFileData)
					{
						includeData = false;
					}
					break;
				case 102:
					reader.j();
					reader.m();
					handle = reader.p();
					text.a(" (Handle=" + iph200ko.g(handle) + ")");
					break;
				case 3:
					reader.j();
					reader.m();
					text.a(" (Path=" + reader.c("UTF-8") + ")");
					break;
				default:
					break;
			}
			// The dump covers the packet bytes after any length prefix, with CRLF between its
			// lines.
			if (includeData)
			{
				iph200ki dump = new iph200ki();
				dump.b("\r\n");
				dump.c(packet.b(offset, packet.a() - offset));
				text.a(dump.a());
			}
			return text.c();
		}
		/// <summary>
		/// Logs a packet only when ip() is above 1; the byte dump is added when ip() is above 2,
		/// and a2() decides whether file data packets are dumped.
		/// </summary>
		public void a(iph200fy packet, bool outgoing)
		{
			if (ip() <= 1)
			{
				return ;
			}
			jc(ip(), a(packet, outgoing, ip() > 2, a2()), "Info");
		}

		private void SetRemotePath(string path)
		{
			remotePath = path;
		}
		/// <summary>
		/// Counts actions 3, 4 and 8 as transfers, which decides how gq cancels.
		/// </summary>
		private bool IsTransferring()
		{
			lock(((iph200kl)this).s)
			{
				return currentAction == 3 || currentAction == 4 || currentAction == 8;
			}
		}

		/// <summary>
		/// Cancels the running work. The cancelled flag is set once under the lock, and a second
		/// call while it is set returns early. Outside a transfer the base cancellation runs and
		/// a(false,false) is called; during a transfer the flag is left for the transfer loop, and
		/// unless iph200kr.b() equals d6() the caller loops on eg() until currentAction changes,
		/// which happens when PerformAction restores the previous action.
		/// </summary>
		internal override void gq()
		{
            // Nothing to cancel while c2() is false.
            if (!c2())
            {
                return;
            }
			// Read before taking the lock below; IsTransferring takes the same lock itself.
			bool notTransferring = !IsTransferring();
			lock(((iph200kl)this).s)
			{
                if (cancelled)
                {
                    return;
                }
                cancelled = true;
                iph200kr.a(((iph200kl)this).s);
            }
			if (notTransferring)
			{
				base.gq();
                ((iph200f7)this).a(false, false);
            }
            else
            {
                if (iph200kr.b() != d6())
                {
                    int action = currentAction;

                    while (currentAction == action)
                    {
                        eg();
                    }
                }
            }
		}

		/// <summary>
		/// Opens one "session" channel and copies this object's options onto it; concurrent callers
		/// wait for the first, and later calls return at once when a channel already exists.
		/// </summary>
		private void OpenSessionChannel()
		{
			lock(((iph200kl)this).s)
			{
				while (openingSession)
				{
					eg();
				}
				if (sessionChannel != null)
				{
					return ;
				}
				openingSession = true;
				try
				{
					// Searches for an unused channel id starting at brz and wrapping modulo bh():
					// with brz 3 and bh() 4 it tries 3, 0, 1, 2 and throws 1020 when it comes back
					// to 3.
					int channelId = brz;
					while (iph200kr.a(bry, string.Concat(channelId)) != null)
					{
						channelId = (channelId + 1) % bh();
						if (channelId == brz)
						{
							throw new iph200kq(1020, "No channels available.");
						}
					}
					brz = channelId;
					am(string.Concat("Attempting to open \"session\" channel [", channelId, "]."));
					sessionChannel = new iph200k4(this, "session", string.Concat(channelId));
					sessionChannel.a(channelId, be(), bd());
                    iph200kr.a(bry, string.Concat(channelId), sessionChannel);
                    sessionChannel.a(overwrite);
                    sessionChannel.c(transferMode);
					sessionChannel.b(allowBackslashInName);
					sessionChannel.d(maxFileData);
					sessionChannel.b(localEol);
					sessionChannel.b(protocolVersion);
					sessionChannel.g(sessionWindowLimit);
					sessionChannel.h(sftpServerExec);
					sessionChannel.a(this);
				}
				finally
				{
					// Cleared in finally so the next caller's wait loop can end even when the open
					// throws.
					openingSession = false;
				}
			}
		}

		/// <summary>
		/// Runs one numbered action. Under the lock on s it rejects a new action while another is
		/// active (error 143), auto-connects first when the action needs a connection, then records
		/// the action and clears cancelled. The work runs outside that lock; any iph200kq is
		/// reported through gu, kept in pendingError and rethrown once currentAction is put back.
		/// </summary>
		private void PerformAction(int action)
		{
			// Restored in finally; when action 1 runs as an auto-connect from the check below,
			// this is 0 because currentAction is still 0 at that moment.
			int previousAction = currentAction;
			lock(((iph200kl)this).s)
			{
				if (action == 0)
				{
					// Cancel skips the busy check, so it can reach an action that is already
					// running.
					gq();
					return ;
				}
				else
				{
					if (currentAction != 0)
					{
						throw new iph200kq(143, "Busy performing current action.");
					}
					else
					{
                        // Actions 1, 2, 11 and 26 run without a connection; any other action
                        // connects first through b(1) when autoConnect is set.
                        if (action != 1 && action != 2 && action != 11 && action != 26)
                        {
                            if (!c2())
                            {
                                if (autoConnect)
                                {
                                    // The nested action 1 passes the busy check and restores 0 on
                                    // exit; commandArgument set for the outer action survives
                                    // because action 1 never clears it.
                                    b(1);
                                }
                                else
                                {
                                    throw new iph200kq(32000, "Connection disconnected.");
                                }
                            }
                        }
						currentAction = action;
						cancelled = false;
					}
				}
			}
			du();
			pendingError = null;
            try
            {
                iph200fy request = null;
				iph200fy response = null;
				string path = null;
                switch (action)
				{
					// Connection handshake: open the base connection, open a session channel,
					// start the server side, exchange init and version packets, then resolve the
					// starting path.
					case 1:
						base.gp();
						du();
						sessionChannel = null;
						sftpChannel = aj("session");
						try
						{
							if (!iph200ko.a(sftpServerExec))
							{
								this.a(sftpChannel, "exec", sftpServerExec);
							}
							else
							{
								this.a(sftpChannel, "subsystem", "sftp");
							}
						}
						catch (iph200kq)
						{
							am("Request for sftp subsystem failed; attempting fallback.");
							this.a(sftpChannel, "shell", (string)null);
						}
						// The init packet (type 1) carries protocolVersion; SendPacket gives it no
						// request id and the reader skips the id check for the version reply (type
						// 2).
						request = iph200lc.a((byte)1);
						request.l(protocolVersion);
						response = SendRequest(request, 2, 0, "FXP initialization");
						int serverVersion = response.m();
						// Uses the lower version: 3 requested and 6 offered gives 3; 6 requested
						// and 4 offered gives 4.
						bkr = Math.Min(protocolVersion, serverVersion);
						// Extension name/data pairs after the version are read only above version
						// 3; scanning stops at the first "newline" extension, whose data replaces
						// serverEol.
						if (bkr > 3)
						{
							while (response.b() < response.a())
							{
								string extensionName = response.o();
								string extensionData = response.o();
								if (extensionName.Equals("newline"))
								{
									serverEol = iph200ko.f(extensionData);
									break;
								}
							}
						}
						am(string.Concat("Negotiated SFTP protocol draft version: ", bkr));
						if (resolveRemotePath)
						{
							try
							{
								remotePath = RealPath(NormalizePath(remotePath));
							}
							catch (iph200kq ex)
							{
		                        string message = "Could not resolve initial remote path \"" + remotePath + "\": " + ex.b();
								throw new iph200kq(ex.a(), message);
							}
						}
						break;
					case 26:
						base.gy();
						break;
					// Actions 4 and 5 share the upload code, which reads currentAction to tell
					// them apart.
					case 3:
						if (asyncTransfer)
						{
							DownloadAsync();
						}
						else
						{
							DownloadSync();
						}
						break;
					case 4:
					case 5:
						if (asyncTransfer)
						{
							UploadAsync();
						}
						else
						{
							UploadSync();
						}
						break;
					case 14:
						string createPath = "";
						// A path starting with the root string is used as given; anything else is
						// joined to remotePath.
						if (commandArgument.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)))
						{
							createPath = commandArgument;
						}
						else
						{
							createPath = iph200lc.a(allowBackslashInName, remotePath, commandArgument);
						}
						iph200k3 created = null;
						try
						{
							// currentAction is 14 here, so OpenRemoteFile skips the attribute
							// lookup before sending the open request.
							created = OpenRemoteFile(createPath, 0L);
						}
                        finally
                        {
                            // Closes the new handle straight away; when the open itself throws,
                            // created stays null and nothing is closed.
                            if (created != null)
							{
								this.b(created.a());
							}
						}
						break;
					case 6:
						string deletePath = (commandArgument.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)) ? commandArgument : iph200lc.a(allowBackslashInName, remotePath, commandArgument));
						request = iph200lc.a((byte)13);
						request.a(deletePath, en());
						SendRequest(request, 101, 0, "File delete");
						break;
					case 7:
						string newPath = commandArgument;
                        if (!commandArgument.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)))
						{
							newPath = iph200lc.a(allowBackslashInName, remotePath, newPath);
						}
						// Version 1 servers are refused with 1104 before anything is sent.
						if (bkr == 1)
						{
							string message = string.Concat("Server does not support renaming (version ", bkr, ").");
							throw new iph200kq(1104, message);
						}
                        // The source is always remoteFile joined to remotePath, unlike the target,
                        // which keeps an absolute path as given.
                        path = iph200lc.a(allowBackslashInName, remotePath, remoteFile);
						request = iph200lc.a((byte)18);
						request.a(path, en());
						request.a(newPath, en());
						SendRequest(request, 101, 0, "File rename");
						break;
					case 8:
						ListDirectory();
						break;
					case 9:
						string directory = null;
                        // A leading separator starts the walk at "/", otherwise at remotePath;
                        // each part of the argument is appended in turn and created only when r()
                        // says it does not exist, so for a/b the directory a is made before a/b.
                        if (commandArgument.StartsWith(iph200ll.bvb))
						{
							directory = "/";
						}
						else
						{
							directory = remotePath;
						}
                        string[] parts = iph200ko.d(commandArgument, iph200ll.bvb);
                        for (int index = 0; index < parts.Length; index++)
						{
							directory = iph200lc.a(allowBackslashInName, directory, parts[index]);
							if (!r(directory))
							{
								request = iph200lc.a((byte)14);
								request.a(directory, en());
								// Attribute flags of 0; servers of version 4 or later also get the
								// extra value 2 written by request.i(2).
								request.l(0);
								if (bkr >= 4)
								{
                                    request.i(2);
								}
								SendRequest(request, 101, 0, "Make directory");
							}
						}
						break;
					case 10:
                        string removePath = commandArgument.StartsWith(iph200ll.bvb) ? commandArgument : iph200lc.a(allowBackslashInName, remotePath, commandArgument);
                        request = iph200lc.a((byte)15);
						request.a(removePath, en());
						SendRequest(request, 101, 0, "Remove directory");
						break;
					case 11:
						path = commandArgument;
						// An empty argument means the current directory.
						if (path == null || path.Length == 0)
						{
							path = ".";
						}
						if (remotePath != null && remotePath.Length > 0 && !path.Equals("."))
						{
							path = iph200lc.a(allowBackslashInName, remotePath, path);
						}
						// Offline, or with resolution disabled, the joined path is stored without
						// asking the server.
						if (c2() && resolveRemotePath)
						{
							path = RealPath(NormalizePath(path));
						}
						remotePath = path;
						// A new directory makes the previous listing stale.
						directoryListing.Clear();
						break;
					case 12:
						// Setting attributes needs fileAttributes first, through a(iph200k9) or
						// ah(); otherwise error 1100.
						if (fileAttributes == null)
						{
						    string message = "FileAttributes must be set to a valid value before attempting to update remote file properties.";
				            throw new iph200kq(1100, message);
                        }
						iph200k3 opened = null;
						try
						{
							if (sessionChannel != null)
							{
								sessionChannel.a(remotePath, remoteFile);
							}
							// From version 4 the file is opened and attributes are set through its
							// handle (type 10, SSH_FXP_FSETSTAT); older servers get type 9
							// (SSH_FXP_SETSTAT) with the joined path.
							if (bkr >= 4)
							{
								opened = OpenRemoteFile(remoteFile, startByte);
							}
							if (opened != null)
							{
								request = iph200lc.a((byte)10);
								request.c(opened.a());
							}
							else
							{
                                path = iph200lc.a(allowBackslashInName, remotePath, remoteFile);
								request = iph200lc.a((byte)9);
								request.a(path, en());
							}
							fileAttributes.a(request, bkr);
							SendRequest(request, 101, 0, "Set file properties");
						}
						finally
						{
							// Closes the handle only when one was opened and c2() is still true.
							if (bkr >= 4 && c2() && opened != null)
							{
								this.b(opened.a());
							}
						}
						// Re-reads the attributes so the cache holds what the server now reports
						// rather than what was sent.
						fileAttributes = GetAttributes(remoteFile, getSymLinkAttrs);
						break;
					case 13:
						fileAttributes = GetAttributes(remoteFile, getSymLinkAttrs);
						break;
					case 15:
						CheckFileHash();
						break;
					case 16:
						GetSpaceInfo();
						break;
				}
			}
			catch (iph200kq ex)
			{
                // Reports through gu at once; the exception itself is rethrown from finally after
                // state is restored.
                gu(ex.a(), ex.b());
				pendingError = ex;
			}
			finally
			{
				dh();
				lock(((iph200kl)this).s)
				{
					// commandArgument survives action 1 so an outer action that auto-connected can
					// still read its argument.
					if (currentAction != 1)
					{
						commandArgument = "";
					}
					// Restoring here is what ends gq's wait loop, which waits for currentAction to
					// change.
					currentAction = previousAction;
					if (pendingError != null && !suppressErrors)
					{
						// Throwing here skips ep() and the session channel call below.
						throw pendingError;
					}
					ep();
				}
                if (sessionChannel != null)
                {
                    sessionChannel.hh();
                }
            }
		}

		/// <summary>
		/// Fetches attributes with STAT (17), or LSTAT (7) when linkAttributes is true, joining
		/// relative paths to remotePath; from version 4 the request ends with the value 65535, and
		/// the reply must be type 105.
		/// </summary>
		private iph200k9 GetAttributes(string path, bool linkAttributes)
		{
			if (!path.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)))
			{
				path = iph200lc.a(allowBackslashInName, remotePath, path);
			}
            iph200fy request = iph200lc.a(linkAttributes ? (byte)7 : (byte)17);
            request.a(path, en());
			if (bkr >= 4)
			{
				request.l(65535);
			}
			return new iph200k9(SendRequest(request, 105, 0, "Get file properties"), bkr);
		}

		/// <summary>
		/// Compares remoteFile with localFile by hash: opens the remote file at startByte, asks the
		/// server through the check-file-handle extension, hashes the whole local file with the
		/// algorithm the server names, and throws 1109 unless both hashes have the same length and
		/// bytes. The remote handle is closed in every case.
		/// </summary>
		private void CheckFileHash()
		{
			iph200k3 transfer = null;
			try
			{
                transfer = OpenRemoteFile(remoteFile, startByte);
                iph200fy request = iph200lc.a((byte)200);
                request.b("check-file-handle");
                request.c(transfer.a());
                // md5 is left out of the offered list when iph200kl.l is true.
                request.b(iph200kl.l ? "sha256,sha224,sha384,sha512,sha1" : "sha256,sha224,sha384,sha512,sha1,md5");
                request.b(0L);
                request.b(0L);
                request.l(0);
                iph200fy response = SendRequest(request, 201, 0, "Check file hash");
                string algorithm = response.o();
                byte[] remoteHash = response.o(response.e());
                iph200ku localHash = new iph200ku();
                // Any failure reading or hashing the local file is swallowed here; the comparison
                // below then decides the result.
                try
				{
					long fileLength = new nsoftware.core.j2cs.iph200d(localFile).f();
					localHash.c(iph200lc.a(localFile, 0L, fileLength, algorithm));
				}
				catch (Exception)
				{
				}
				if (localHash.c() == remoteHash.Length)
				{
					bool match = true;
					for (int index = 0; index < remoteHash.Length; index++)
					{
						if (localHash.c(index) != remoteHash[index])
						{
							match = false;
							break;
						}
					}
					if (match)
					{
						return ;
					}
				}
                string message = "Hashes do not match. The remote file is different from the localfile.";
				throw new iph200kq(1109, message);
			}
			finally
			{
				if (transfer != null)
				{
					this.b(transfer.a());
				}
			}
		}
		private void GetSpaceInfo()
		{
            iph200fy request = iph200lc.a((byte)200);
            request.b("statvfs@openssh.com");
			request.b(remotePath);
			iph200fy response = new iph200fy();
			try
			{
				response = SendRequest(request, 201, 0, "Statvfs");
                // Of the eleven values read with n(), the first is used as the block size and the
                // third and fourth as total and free block counts: 4096, 1000 and 250 give 4096000
                // total and 1024000 free bytes.
                long blockSize = response.n();
                response.n();
                long totalBlocks = response.n();
                long freeBlocks = response.n();
                response.n();
                response.n();
                response.n();
                response.n();
                response.n();
                response.n();
                response.n();
                freeSpace = freeBlocks * blockSize;
				totalSpace = totalBlocks * blockSize;
				// Success skips the fallback request.
				return ;
			}
			catch (Exception ex)
			{
				freeSpace = totalSpace = 0L;
                // The exception's hash code is passed as the error code.
                gu(ex.GetHashCode(), iph200kq.d(ex));
			}
			request = iph200lc.a((byte)200);
			request.b("space-available");
			request.b(remotePath);
			response = new iph200fy();
			try
			{
				response = SendRequest(request, 201, 0, "Query avaliable space");
			}
			catch (Exception ex)
			{
				freeSpace = totalSpace = 0L;
                gu(ex.GetHashCode(), iph200kq.d(ex));
				return ;
			}
			try
			{
                long bytesOnDevice = response.n();
                long unusedBytesOnDevice = response.n();
                long bytesAvailableToUser = response.n();
                long unusedBytesAvailableToUser = response.n();
                response.m();
                // Device-wide figures win when positive, otherwise the per-user ones are used: 0
                // device bytes and 500 user bytes give totalSpace 500.
                freeSpace = unusedBytesOnDevice > 0L ? unusedBytesOnDevice : unusedBytesAvailableToUser;
				totalSpace = bytesOnDevice > 0L ? bytesOnDevice : bytesAvailableToUser;
			}
			catch (Exception)
			{
				freeSpace = totalSpace = 0L;
			}
        }
		/// <summary>
		/// Sends one request and returns its reply, which must carry the id SendPacket just
		/// assigned. lastStatusCode is zeroed first so the caller sees only this reply's status;
		/// waitingForPacket is cleared and iph200kr.a(s) called even when sending or reading
		/// throws.
		/// </summary>
		private iph200fy SendRequest(iph200fy request, byte expectedType, int allowedStatus, string description)
		{
			try
			{
				lock (((iph200kl)this).s)
				{
					waitingForPacket = true;
					lastStatusCode = 0;
				}
				SendPacket(request);
				return this.a(expectedType, allowedStatus, requestId, description);
			}
			finally
			{
				lock (((iph200kl)this).s)
				{
					waitingForPacket = false;
					iph200kr.a(((iph200kl)this).s);
				}
			}
		}
		/// <summary>
		/// Sends caller-supplied bytes as a packet body after a 4-byte placeholder that SendPacket
		/// turns into the length; unless the first body byte is 1, offset 5 is overwritten with a
		/// new request id. Expected type 0 and allowed status -1 turn off the type and status
		/// checks, but the id must still match.
		/// </summary>
		private string SendRawPacket(string data)
		{
			byte[] payload = ag(data);
            iph200fy request = new iph200fy();
            request.l(0);
			request.b(payload);
			iph200fy response = SendRequest(request, 0, -1, "");
			return d(response.f());
		}
		protected internal override bool gz()
		{
			return base.gz() && !b2;
		}
		/// <summary>
		/// Writes one packet to sftpChannel: waits until no other send is in progress and gz() is
		/// true, fills in the length prefix and request id, writes, and always logs the packet and
		/// releases the sending flag.
		/// </summary>
		private void SendPacket(iph200fy packet)
		{
			lock(((iph200kl)this).s)
			{
				while (sending)
				{
					eg();
				}
				if (!sending)
				{
					while (!gz())
					{
						eg();
					}
				}
				sending = true;
			}
			try
			{
				// The prefix counts the bytes after itself: a 13-byte buffer gets length 9.
				packet.b(0, (long)(packet.a() - 4));
                // Every packet but init gets the next request id at offset 5, right after the type
                // byte at offset 4.
                if (packet.a(4) != 1)
				{
                    requestId++;
					packet.b(5, (long)requestId);
				}
				sftpChannel.d(packet.g(), 0, packet.a());
			}
			finally
			{
				this.a(packet, true);
				lock(((iph200kl)this).s)
				{
					sending = false;
					iph200kr.a(((iph200kl)this).s);
				}
			}
		}
        /// <summary>
        /// Takes the oldest queued packet and checks it: the id must equal expectedId unless it is
        /// a version reply (type 2), and with allowedStatus -1 nothing else is checked. Otherwise a
        /// STATUS reply (101) whose code is neither 0 nor allowedStatus throws 1103, and any other
        /// type than expectedType throws 1105. Every packet read is logged, even one that fails a
        /// check.
        /// </summary>
        protected internal iph200fy a(int expectedType, int allowedStatus, int expectedId, String description)
        {
            lock (((iph200kl)this).s)
            {
                waitingForPacket = true;
                try
                {
                    // Waits for hn to queue a packet; if c2() turns false meanwhile it throws
                    // 1001.
                    while (incomingPackets.a() == 0)
                    {
                        eg();
                        if (!c2())
                        {
                            string message = "Encountered error while waiting for packet: server disconnected.";
                            throw new iph200kq(1001, message);
                        }
                    }
                }
                finally
                {
                    waitingForPacket = false;
                    iph200kr.a(((iph200kl)this).s);
                }
            }
            // The packet leaves the queue before it is checked, so a rejected reply is not read
            // again.
            iph200fy packet = (iph200fy)incomingPackets.a(0);
            incomingPackets.c(0);

            int type = iph200lf.a(packet);
            try
            {
                if (type != 2)
                {
                    lastRequestId = packet.m();
                    if (lastRequestId != expectedId)
                    {
                        string message = description + " failed: received invalid response from server (expected response id " + expectedId + "; received " + lastRequestId + ").";
                        throw new iph200kq(1105, message);
                    }
                }
                if (allowedStatus != -1)
                {
                    if (type == 101)
                    {
                        lastStatusCode = packet.m();
                        if (lastStatusCode != 0 && lastStatusCode != allowedStatus)
                        {
                            string statusText = null;
                            if (bkr > 2)
                            {
                                statusText = packet.c(en());
                            }
                            else
                            {
                                statusText = iph200lc.a(lastStatusCode);
                            }
                            // "File delete" with code 2 and text "No such file" gives "File delete
                            // failed [2]: No such file."; the text comes from the packet above
                            // version 2 and from iph200lc.a(code) otherwise.
                            string message = description + " failed [" + lastStatusCode + "]";
                            if (statusText != null && statusText.Length > 0)
                            {
                                message = message + ": " + statusText;
                            }
                            if (!message.EndsWith("."))
                            {
                                message = message + ".";
                            }
                            throw new iph200kq(1103, message);
                        }
                    }
                    else if (type != expectedType)
                    {
                        string message = description + " failed: received invalid response from server (expected response type " + expectedType + "; received " + type + ").";
                        throw new iph200kq(1105, message);
                    }
                }
                while (sftpChannel.a0() <= 0L)
                {
                    eg();
                }
            }
            finally
            {
                this.a(packet, false);
            }
            return packet;
        }

		/// <summary>
		/// Sends SSH_FXP_CLOSE (4) for a handle and waits for its status; nothing is sent while
		/// c2() is false or for the iph200kl.akz marker.
		/// </summary>
		private void CloseHandle(byte[] handle)
		{
			if (!c2())
			{
				return ;
			}
			if (!iph200ku.a(handle, iph200kl.akz))
			{
                iph200fy request = iph200lc.a((byte)4);
                request.c(handle);
				SendRequest(request, 101, 0, "Close file handle");
			}
		}
		/// <summary>
		/// Cleanup after a transfer loop: calls o() on each transfer whose i() is false, then
		/// closes each non-empty transfer.a() handle while c2() is true.
		/// </summary>
		private void CloseTransfers(nsoftware.core.j2cs.iph200f transfers)
		{
			for (int index = 0; index < transfers.a(); index++)
			{
				iph200k3 transfer = (iph200k3)transfers.b(index);
				if (!transfer.i())
				{
					transfer.o();
				}
				if (transfer.a() != null && transfer.a().Length != 0)
				{
					if (c2())
					{
						this.b(transfer.a());
					}
				}
			}
		}
		/// <summary>
		/// Opens a directory with SSH_FXP_OPENDIR (11) and keeps the returned handle in
		/// directoryHandle for ListDirectory.
		/// </summary>
		public void q(string path)
		{
			if (useSessionChannel)
			{
				sessionChannel.n(path);
				return ;
			}
            iph200fy request = iph200lc.a((byte)11);
            request.a(path, en());
			iph200fy response = SendRequest(request, 102, 0, "Open remote directory");
			directoryHandle = response.p();
		}
		/// <summary>
		/// Closes directoryHandle and puts back the no-handle marker.
		/// </summary>
		public void af()
		{
			if (useSessionChannel)
			{
				sessionChannel.ai();
                return;
			}
			CloseHandle(directoryHandle);
			directoryHandle = iph200kl.akz;
		}
		/// <summary>
		/// Reads remotePath with repeated SSH_FXP_READDIR (12) requests until the server answers
		/// with a status, filtering each entry by the file masks and passing kept ones to
		/// a(iph200f3). The start event fires before reading; the end event only after the
		/// directory handle has been closed without error.
		/// </summary>
		private void ListDirectory()
		{
			directoryListing.Clear();
            if (remotePath == null || remotePath.Length == 0)
			{
                string message = "You must set RemotePath before attempting to list the directory.";
                throw new iph200kq(1106, message);
			}
			this.q(remotePath);
			bool finished = false;
			try
			{
				b(1, "", remotePath);
				do
				{
					// Checked before each batch, so a cancel stops the listing between READDIR
					// requests.
					CheckInterrupted();
                    iph200fy request = iph200lc.a((byte)12);
                    request.c(directoryHandle);
					// Status 1 is accepted in place of a name reply; that status ends the loop.
					iph200fy response = SendRequest(request, 104, 1, "Read remote directory");
					if (iph200lf.a(response) == 104)
					{
						int count = response.m();
						for (int index = 0; index < count; index++)
						{
							string fileName = response.c(en());
							string longName = fileName;
							// Versions 3 and below send a long name after each file name; later
							// versions do not, and the file name stands in for it.
							if (bkr <= 3)
							{
								longName = response.c(en());
							}
							iph200k9 attributes = new iph200k9(response, bkr);
							currentEntry = attributes;
							iph200f3 entry = new iph200f3(longName, fileName, attributes.bpl, attributes.bpm, attributes.bpn, iph200lc.a(attributes.bpw, fileTimeFormat, "MM/dd/yyyy HH:mm:ss"));
							// No filtering when iph200ko.a is true for both remoteFile and
							// excludeFileMask.
							bool include = iph200ko.a(remoteFile) && iph200ko.a(excludeFileMask);
							if (!include)
							{
								// With a delimiter, both masks are lists: an entry is kept when
								// iph200kk.a matches it against any part of remoteFile and against
								// no part of excludeFileMask, with ignoreFileMaskCase used for
								// every comparison.
								if (!iph200ko.a(fileMaskDelimiter))
								{
									if (!iph200ko.a(remoteFile))
									{
										string[] masks = iph200ko.a(remoteFile, fileMaskDelimiter, true);
										for (int maskIndex = 0; maskIndex < masks.Length && !include; maskIndex++)
										{
											include = iph200kk.a(fileName, masks[maskIndex], ignoreFileMaskCase);
										}
									}
									else
									{
										include = true;
									}
									if (!iph200ko.a(excludeFileMask))
									{
										string[] excludeMasks = iph200ko.a(excludeFileMask, fileMaskDelimiter, true);
										bool excluded = false;
										for (int maskIndex = 0; maskIndex < excludeMasks.Length && !excluded; maskIndex++)
										{
											excluded = iph200kk.a(fileName, excludeMasks[maskIndex], ignoreFileMaskCase);
										}
										if (excluded)
										{
											include = false;
										}
									}
								}
								else
								{
									// Without a delimiter each mask is tested as a single pattern.
									if (!iph200ko.a(remoteFile))
									{
										include = iph200kk.a(fileName, remoteFile, ignoreFileMaskCase);
									}
									else
									{
										include = true;
									}
									if (!iph200ko.a(excludeFileMask) && iph200kk.a(fileName, excludeFileMask, ignoreFileMaskCase))
									{
										include = false;
									}
								}
							}
							if (include)
							{
								this.a(entry);
							}
							// Cleared after the entry is reported so Attr* queries outside the
							// event return defaults.
							currentEntry = null;
						}
					}
					else if (iph200lf.a(response) == 101)
					{
						finished = true;
					}
				}
				while (!finished);
			}
			finally
			{
				// The directory handle is closed even when reading fails or is interrupted.
				af();
			}
			this.a(1, "", remotePath);
		}
		/// <summary>
		/// Opens a remote file and wraps the handle in an iph200k3; an empty path throws 1107.
		/// Attributes are fetched first for downloads and for action 5 when r() finds the file;
		/// &amp;&amp; binds tighter than ||, so the existence check applies to action 5 only. For
		/// action 5 with attributes, transfer.a receives attributes.bpn instead of offset.
		/// </summary>
		private iph200k3 OpenRemoteFile(string path, long offset)
		{
		    if (path.Length == 0)
			{
				string message = "You must set RemoteFile before attempting a download or upload.";
		        throw new iph200kq(1107, message);
            }
			iph200k9 attributes = null;
			if (currentAction == 3 || currentAction == 5 && r(path))
			{
				attributes = GetAttributes(path, false);
			}
			// The open request is built from the directory, name, current action, offset, version,
			// transfer mode and overwrite flag, so one call serves reads, writes and creates.
			iph200fy request = iph200lc.a(remotePath, path, currentAction, offset, bkr, transferMode, overwrite, allowBackslashInName, iph200kl.j, en());
			iph200fy response = SendRequest(request, 102, 0, "Open remote file");
			iph200k3 transfer = new iph200k3(path, response.p());
			if (currentAction == 5 && attributes != null)
			{
				transfer.a(attributes.bpn);
			}
			else
			{
				transfer.a(offset);
			}
			transfer.q = transferredDataLimit;
			if (attributes != null)
			{
				transfer.b(attributes.bpn);
				transfer.e(attributes.bpw);
				transfer.c(attributes.bps);
				transfer.d(attributes.bpu);
			}
			return transfer;
		}
		public void b(byte[] handle)
		{
			if (useSessionChannel)
			{
				sessionChannel.d(handle);
				return ;
			}
			CloseHandle(handle);
		}
		/// <summary>
		/// Moves pairs from transferQueue into transfers until fewer than two items remain or
		/// simultaneousTransferLimit is reached: with a limit of 5, three active and seven pairs
		/// queued, two pairs are taken. Each pair is removed before it is opened, so a failed pair
		/// is reported through the error event with its paths and not retried.
		/// </summary>
		private void QueueTransfers(nsoftware.core.j2cs.iph200f transfers)
		{
			lock(((iph200kl)this).s)
			{
				while (transferQueue.a() >= 2 && transfers.a() < simultaneousTransferLimit)
				{
					if (!c2())
					{
                        string message = "Connection closed unexpectedly.";
						throw new iph200kq(32000, message);
					}
					string remote = (string)transferQueue.b(0);
					string local = (string)transferQueue.b(1);
					transferQueue.c(0);
					transferQueue.c(0);
					try
					{
						iph200k3 transfer = null;
						// Downloads open the remote file first and then the local target; uploads
						// open the local source first and close it again if the remote open fails.
						if (currentAction == 3)
						{
							transfer = OpenRemoteFile(remote, 0L);
							transfer.a(local, overwrite);
							this.b(1, transfer.n(), transfer.m());
						}
						else
						{
							long[] fileSize = new long[1];
							nsoftware.core.j2cs.iph200p input = null;
							try
							{
								input = iph200k3.a(local, fileSize, 0L);
								transfer = OpenRemoteFile(remote, 0L);
								transfer.a(local, input, true);
								transfer.b(fileSize[0]);
								this.b(0, transfer.n(), transfer.m());
							}
							catch (iph200kq ex)
							{
								if (input != null)
								{
									try
									{
										input.d6();
									}
									catch (System.IO.IOException)
									{
									}
								}
								throw ex;
							}
						}
						if (transfer != null)
						{
							transfers.Add(transfer);
						}
					}
					catch (iph200kq ex)
					{
		                this.a(ex.a(), ex.b(), local, remote);
					}
				}
			}
		}
		/// <summary>
		/// Resolves a symbolic link with SSH_FXP_READLINK (19), requiring version 3 or later.
		/// Status 5 is accepted by SendRequest and then turned into 1106; otherwise the name count
		/// is skipped and the first name returned.
		/// </summary>
		private string ReadLink(string path)
		{
			if (bkr < 3)
			{
				throw new iph200kq(1103, string.Concat("Not supported for SFTP version ", bkr));
			}
            iph200fy request = iph200lc.a((byte)19);
            request.a(path, en());
			iph200fy response = SendRequest(request, 104, 5, "Read link.");
			if (lastStatusCode == 5)
			{
				string message = "Cannot resolve symbol link \"" + path + "\": link target does not exist.";
				throw new iph200kq(1106, message);
			}
			response.m();
			path = response.c(en());
			return path;
		}
		/// <summary>
		/// Pipelined download. Without queued pairs one transfer is built from remoteFile,
		/// localFile or downloadStream and startByte, and its errors are thrown; otherwise pairs
		/// are pulled up to simultaneousTransferLimit and errors become events. Each pass over the
		/// transfers sends the next request a transfer needs, then handles at most one reply; the
		/// loop ends when the queue and the active list are both empty.
		/// </summary>
		private void DownloadAsync()
		{
			nsoftware.core.j2cs.iph200f transfers = new nsoftware.core.j2cs.iph200f();
            bool throwOnError = false;
            lock (((iph200kl)this).s)
            {
                if (transferQueue.a() <= 0)
                {
                    throwOnError = true;
                    iph200k3 transfer = new iph200k3(remoteFile, null);
                    transfer.q = transferredDataLimit;
                    transfer.a(startByte);
                    transfer.b(localFile);
                    transfer.a(remoteFile);
                    transfer.p.d(maxOutstandingPackets);
                    // Step 0 sends a stat first, so the attributes are in hand before the open
                    // request.
                    transfer.p.c(0);
                    try
                    {
                        if (downloadStream != null)
                        {
                            transfer.a(downloadStream, apd);
                        }
                        else
                        {
                            transfer.a(localFile, overwrite);
                        }
                    }
                    catch (iph200kq ex)
                    {
                        try
                        {
                            transfer.o();
                        }
                        catch (iph200kq)
                        {
                        }
                        throw ex;
                    }
                    transfers.Add(transfer);
                    this.b(1, transfer.n(), transfer.m());
                    // Used only for this first transfer; later open requests see 0.
                    startByte = 0L;
                }

            }
			if (!c2())
			{
                string message = "Connection closed unexpectedly.";
                throw new iph200kq(32000, message);
			}
            lock (((iph200kl)this).s)
            {
                try
                {
                    while (transferQueue.a() > 0 || transfers.a() > 0)
                    {
                        if (transferQueue.a() > 0)
                        {
                            // After cancellation, pairs not yet started are abandoned once no
                            // transfer is active.
                            if (cancelled && transfers.a() == 0)
                            {
                                return;
                            }
                            while (!cancelled && transferQueue.a() >= 2 && transfers.a() < simultaneousTransferLimit)
                            {
                                if (!c2())
                                {
                                    string message = "Connection closed unexpectedly.";
                                    throw new iph200kq(32000, message);
                                }
                                string remote = (string)transferQueue.b(0);
                                string local = (string)transferQueue.b(1);
                                transferQueue.c(0);
                                transferQueue.c(0);
                                try
                                {
                                    iph200k3 queued = new iph200k3(remote, null);
                                    queued.b(local);
                                    queued.a(remote);
                                    queued.p.d(maxOutstandingPackets);
                                    queued.p.c(0);
                                    queued.a(local, overwrite);
                                    this.b(1, queued.n(), queued.m());
                                    transfers.Add(queued);
                                }
                                catch (iph200kq ex)
                                {
                                    this.a(ex.a(), ex.b(), local, remote);
                                }
                            }
                        }
                        for (int index = 0; index < transfers.a(); index++)
                        {
                            if (!c2())
                            {
                                string message = "Connection closed unexpectedly.";
                                throw new iph200kq(32000, message);
                            }
                            iph200k3 transfer = (iph200k3)transfers.b(index);
                            // A transfer whose i() is true gets p.c(1) and is removed after the
                            // pass.
                            if (transfer.i())
                            {
                                transfer.p.c(1);
                                continue;
                            }
                            // On cancel, transfers at steps 4 and 5 jump to 6 (close); those at 3
                            // or below jump straight to 10.
                            if (cancelled && !transfer.p.b())
                            {
                                if (3 < transfer.p.d() && transfer.p.d() < 6)
                                {
                                    transfer.p.c(6);
                                }
                                else if (transfer.p.d() <= 3)
                                {
                                    transfer.p.c(10);
                                }
                            }
                            // Send side of the steps: 0 sends a stat (17) and moves to 2; 3 sends
                            // the open request and moves to 4; 5 sends reads; 6 sends a close (4)
                            // and moves to 7. Each request id goes to p.a(int), and nothing is
                            // sent while p.b() is true.
                            if (transfer.p.d() == 0 && !transfer.p.b())
                            {
                                if (transfer.m().Length == 0)
                                {
                                    string message = "You must set RemoteFile before attempting a download or upload.";
                                    throw new iph200kq(1107, message);
                                }
                                string path = transfer.m();
                                if (!path.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)))
                                {
                                    path = iph200lc.a(allowBackslashInName, remotePath, transfer.m());
                                }
                                iph200fy statRequest = iph200lc.a((byte)17);
    							statRequest.a(path, en());
								if (bkr >= 4)
								{
									statRequest.l(65535);
								}
								SendPacket(statRequest);
								transfer.p.a(requestId);
								transfer.p.c(2);
							}
							else if (transfer.p.d() == 3 && !transfer.p.b())
							{
                                iph200fy openRequest = iph200lc.a(remotePath,
                                                            transfer.m(),
                                                            currentAction,
                                                            startByte,
                                                            bkr,
                                                            transferMode,
                                                            overwrite,
                                                            allowBackslashInName,
                                                            iph200kl.j,
                                                            en());
                                SendPacket(openRequest);
                                transfer.p.a(requestId);
								transfer.p.c(4);
							}
							else if (transfer.p.d() == 5 && !transfer.p.b())
							{
								// Reads run ahead of the received data: with transfer.b() at
								// 65536, p.c() at 2 and maxFileData 32768, the next read asks for
								// offset 131072.
								long offset = transfer.b() + transfer.p.c() * maxFileData;
                                // A read is sent while the offset is within transfer.c(), or, when
                                // p.c() is 0, also when transfer.c() is 0 or already passed, so
                                // files of unknown or growing size are still read one request at a
                                // time. With transfer.c() at 100000, offset 98304 is sent; 131072
                                // with p.c() at 1 is not.
                                if ((transfer.c() == 0L || offset > transfer.c()) && transfer.p.c() == 0 || offset <= transfer.c())
								{
                                    iph200fy readRequest = iph200lc.a((byte)5);
                                    readRequest.c(transfer.a());
									readRequest.b(offset);
									readRequest.l(maxFileData);
									SendPacket(readRequest);
									transfer.p.a(requestId);
								}
							}
							else if (transfer.p.d() == 6 && !transfer.p.b())
							{
                                iph200fy closeRequest = iph200lc.a((byte)4);
                                closeRequest.c(transfer.a());
								SendPacket(closeRequest);
								transfer.p.a(requestId);
								transfer.p.c(7);
							}
							eg();
							iph200kq error = null;
							try
							{
								if (incomingPackets.a() > 0)
								{
									// Replies are matched to the transfer with the oldest id still
									// outstanding; if the first queued packet's id (read at offset
									// 1) is newer than that, this pass moves on and the packet
									// waits.
									int lowestId = requestId;
									for (int pending = 0; pending < transfers.a(); pending++)
									{
										iph200k3 candidate = (iph200k3)transfers.b(pending);
										if (candidate.p.c() > 0 && candidate.p.a() < lowestId)
										{
											transfer = candidate;
											lowestId = candidate.p.a();
										}
									}
									if (((iph200fy)incomingPackets.b(0)).c(1) > lowestId)
									{
										continue;
									}
									// Stat reply: attributes are kept on the transfer and the step
									// moves to 3 (open).
									if (transfer.p.d() == 2)
									{
                                        iph200fy attributes = this.a(105, 0, lowestId, "Get file properties");
                                        transfer.p.e = new iph200k9(attributes, bkr);
										transfer.p.b(lowestId);
										transfer.p.c(3);
									}
									else if (transfer.p.d() == 4)
									{
                                        // Open reply: the handle and the stored attribute values
                                        // are copied to the transfer before reading starts.
                                        iph200fy handleResponse = this.a(102, 0, lowestId, "Open remote file");
                                        transfer.a(handleResponse.p());
										if (transfer.p.e != null)
										{
											transfer.b(transfer.p.e.bpn);
											transfer.e(transfer.p.e.bpw);
											transfer.c(transfer.p.e.bps);
											transfer.d(transfer.p.e.bpu);
										}
										transfer.p.b(lowestId);
										transfer.p.c(5);
									}
									else if (transfer.p.d() == 5)
									{
                                        // Either data or status 1 is accepted; any other status
                                        // throws from the reader.
                                        iph200fy dataResponse = this.a(103, 1, lowestId, "Read remote file");
										transfer.p.b(lowestId);
										if (iph200lf.a(dataResponse) == 103)
										{
											bool limitReached = false;
											byte[] data = dataResponse.p();
											// Cuts the chunk at the data limit: with q 100000, l()
											// 98304 and 32768 bytes received, 1696 bytes are kept
											// and the cancel flag starts true, so the transfer
											// moves to close.
											if (transfer.q > 0L && (long)data.Length + transfer.l() > transfer.q)
											{
												data = iph200ko.j(data, 0, (int)(transfer.q - transfer.l()));
												limitReached = true;
											}
											transfer.a(transfer.b() + data.Length);
											transfer.g((long)data.Length);
											nsoftware.core.j2cs.iph200p output = transfer.g();
											if (output != null)
											{
												// Line endings are converted from serverEol to
												// localEol only in mode 1.
												if (transferMode == 1 && iph200lc.a(localEol, serverEol))
												{
													iph200lc.a(output, data, serverEol, localEol);
												}
												else
												{
													output.d3(data);
												}
											}
											// Percent compares transfer.b() with transfer.c():
											// 50000 of 200000 gives 25; a total of 0 gives -1.
											int percentDone = transfer.c() != 0L ? (int)((double)transfer.b() / (double)transfer.c() * 100.0) : -1;
											bool[] cancel = new bool[]
											{
												limitReached
											};
											this.a(1, transfer.n(), transfer.m(), transfer.b(), percentDone, data, cancel);
											// The transfer event can set cancel[0] to stop this
											// file.
											if (cancel[0])
											{
												transfer.p.c(6);
											}
										}
										else if (iph200lf.a(dataResponse) == 101 && lastStatusCode == 1)
										{
											transfer.p.c(6);
										}
									}
									else if (transfer.p.d() == 7)
									{
                                        // Close reply; once p.c() is 0 the transfer is finished
                                        // (step 10).
                                        iph200fy closeResponse = this.a(103, 1, lowestId, "Close file handle");
                                        transfer.p.b(lowestId);
										if (iph200lf.a(closeResponse) == 101 && transfer.p.c() == 0)
										{
											transfer.p.c(10);
										}
									}
								}
							}
							catch (iph200kq ex)
							{
								error = ex;
							}
							catch (System.IO.IOException ex)
							{
                                string message = "Cannot write LocalFile: " + iph200kq.d(ex);
								error = new iph200kq(304, message);
							}
                            bool finished = false;
                            if (transfer.p.d() == 10 || error != null)
                            {
                                transfer.o();
                                if (error != null && error.a() == 1103)
                                {
                                    nsoftware.core.j2cs.iph200d partialFile = new nsoftware.core.j2cs.iph200d(transfer.n());
                                    partialFile.e();
                                }
                                finished = true;
                            }
                            if (error != null)
                            {
                                // A single download throws the error; queued downloads report it
                                // through the error event and carry on with the others.
                                if (throwOnError)
                                {
                                    throw error;
                                }
                                this.a(error.a(), error.b(), transfer.n(), transfer.m());
                            }
                            else if (finished)
                            {
                                this.a(1, transfer.n(), transfer.m());
                                if (preserveFileTime)
                                {
                                    SetLocalFileTimes(transfer.n(), transfer.f(), transfer.d(), transfer.e());
                                }
                            }
                        }
                        // Drops transfers whose i() is true or whose step is 10 or 1, without
                        // advancing past the element that moves into the removed slot.
                        int position = 0;
                        while (position < transfers.a())
                        {
                            iph200k3 transfer = (iph200k3)transfers.b(position);
                            if (!transfer.i() && transfer.p.d() != 10 && transfer.p.d() != 1)
                            {
                                position++;
                            }
                            else
                            {
                                transfers.c(position);
                            }
                        }
                    }
                }
                finally
                {
                    // Runs whether the loop finished or threw; CheckInterrupted throws 301 when
                    // cancelled is set.
                    CheckInterrupted();
                    CloseTransfers(transfers);
                }
            }
		}
		/// <summary>
		/// Download without pipelining: each active transfer gets one READ at a time through
		/// SendRequest, taking turns in rounds. A single transfer opens remoteFile at startByte and
		/// throws its errors; queued pairs are refilled after each round and report errors through
		/// events.
		/// </summary>
		private void DownloadSync()
		{
			nsoftware.core.j2cs.iph200f transfers = new nsoftware.core.j2cs.iph200f();
            bool throwOnError = false;
            bool singleTransfer = false;
            lock (((iph200kl)this).s)
            {
                if (transferQueue.a() > 0)
                {
                    QueueTransfers(transfers);
                }
                else
                {
                    singleTransfer = true;
                    throwOnError = true;
                    iph200k3 transfer = OpenRemoteFile(remoteFile, startByte);
                    transfer.q = transferredDataLimit;
                    try
                    {
                        if (downloadStream != null)
                        {
                            transfer.a(downloadStream, apd);
                        }
                        else
                        {
                            transfer.a(localFile, overwrite);
                        }
                    }
                    catch (iph200kq ex)
                    {
                        // Closes what was opened before rethrowing; failures during this cleanup
                        // are ignored so the original error is the one thrown.
                        try
                        {
                            transfer.o();
                            this.b(transfer.a());
                        }
                        catch (iph200kq)
                        {
                        }
                        throw ex;
                    }
                    transfers.Add(transfer);
                    this.b(1, transfer.n(), transfer.m());
                    startByte = 0L;
                }
            }
			if (!c2())
			{
                string message = "Connection closed unexpectedly.";
                throw new iph200kq(32000, message);
			}
            lock (((iph200kl)this).s)
            {
                try
                {
                    while (true)
                    {
                        bool anyFinished = false;
                        for (int index = 0; index < transfers.a(); index++)
                        {
                            if (!c2())
                            {
                                string message = "Connection closed unexpectedly.";
                                throw new iph200kq(32000, message);
                            }
                            // Checked before every read, so a cancel ends the loop with 301 within
                            // one chunk.
                            CheckInterrupted();
                            ep();
                            iph200k3 transfer = (iph200k3)transfers.b(index);
                            if (transfer.i())
                            {
                                anyFinished = true;
                                continue;
                            }
                            iph200kq error = null;
                            bool done = false;
                            try
                            {
                                iph200fy request = iph200lc.a((byte)5);
                                request.c(transfer.a());
                                request.b(transfer.b());
                                request.l(maxFileData);
                                iph200fy response = SendRequest(request, 103, 1, "Read remote file");
                                if (iph200lf.a(response) == 103)
                                {
                                    bool limitReached = false;
                                    byte[] data = response.p();
                                    if (transfer.q > 0L && (long)data.Length + transfer.l() > transfer.q)
                                    {
                                        data = iph200ko.j(data, 0, (int)(transfer.q - transfer.l()));
                                        limitReached = true;
                                    }
                                    transfer.a(transfer.b() + data.Length);
                                    transfer.g((long)data.Length);
                                    nsoftware.core.j2cs.iph200p output = transfer.g();
                                    if (output != null)
                                    {
                                        if (transferMode == 1 && iph200lc.a(localEol, serverEol))
                                        {
                                            iph200lc.a(output, data, serverEol, localEol);
                                        }
                                        else
                                        {
                                            output.d3(data);
                                        }
                                    }
                                    int percentDone = transfer.c() != 0L ? (int)((double)transfer.b() / (double)transfer.c() * 100.0) : -1;
                                    bool[] cancel = new bool[]
									{
										limitReached
									};
									this.a(1, transfer.n(), transfer.m(), transfer.b(), percentDone, data, cancel);
									done = cancel[0];
								}
								else if (iph200lf.a(response) == 101)
								{
									// Status 1 after a read ends this transfer without error.
									done = lastStatusCode == 1;
								}
							}
							catch (iph200kq ex)
							{
								error = ex;
							}
							catch (System.IO.IOException ex)
							{
                                string message = "Cannot write LocalFile: " + iph200kq.d(ex);
								error = new iph200kq(304, message);
							}
							if (done || error != null)
							{
								anyFinished = true;
								transfer.o();
								// The remote handle is closed unless the error code is 201; if
								// closing fails, that failure becomes the error when there was
								// none, otherwise it is reported separately.
								if (error == null || error.a() != 201)
								{
									try
									{
										this.b(transfer.a());
									}
									catch (iph200kq ex)
									{
										if (error == null)
										{
											error = ex;
										}
										else
										{
                                            this.a(ex.a(), "Failed to close remote file: " + ex.b(), transfer.n(), transfer.m());
										}
									}
								}
							}
							if (error != null)
							{
								if (throwOnError)
								{
									throw error;
								}
								this.a(error.a(), error.b(), transfer.n(), transfer.m());
							}
							else if (done)
							{
								this.a(1, transfer.n(), transfer.m());
								if (preserveFileTime)
								{
									SetLocalFileTimes(transfer.n(), transfer.f(), transfer.d(), transfer.e());
								}
							}
						}
                        int position = 0;
                        // Finished transfers are removed only after a round in which at least one
                        // finished.
                        while (anyFinished && position < transfers.a())
                        {
                            if (((iph200k3)transfers.b(position)).i())
                            {
                                transfers.c(position);
                            }
                            else
                            {
                                position++;
                            }
                        }
                        // Queue mode refills free slots after each round; single mode never takes
                        // queued pairs.
                        if (!singleTransfer)
                        {
                            df(0);
                            QueueTransfers(transfers);
                        }
                        if (transfers.a() <= 0)
                        {
                            return;
                        }
                        // throwOnError stays true only while at most one transfer is active.
                        throwOnError = throwOnError && transfers.a() <= 1;
                    }
                }
                finally
                {
                    CloseTransfers(transfers);
                }
            }
		}
		/// <summary>
		/// Pipelined upload, the counterpart of DownloadAsync. Action 4 opens the remote file
		/// directly (step 3) and writes from startByte; action 5 stats it first (step 0) so the
		/// write position can come from its attributes. Each pass sends the next request per
		/// transfer and handles at most one reply, with steps 8 and 9 added for setting file times
		/// after close.
		/// </summary>
		private void UploadAsync()
		{
            nsoftware.core.j2cs.iph200f transfers = new nsoftware.core.j2cs.iph200f();
            bool throwOnError = false;
            bool singleTransfer = false;
            byte[] buffer;
            byte[] sentData;
            iph200kq error;
            lock (((iph200kl)this).s)
            {
                du();
                if (transferQueue.a() <= 0)
                {
                    throwOnError = true;
                    singleTransfer = true;
                    long[] fileSize = new long[1];
                    nsoftware.core.j2cs.iph200p input = null;
                    try
                    {
                        if (uploadStream == null)
                        {
                            // The local file is opened at startByte; with an uploadStream the
                            // stream is advanced by startByte instead, and a failed skip is only
                            // reported as 305.
                            input = iph200k3.a(localFile, fileSize, startByte);
                        }
                    }
                    catch (iph200kq ex)
                    {
                        if (input != null)
                        {
                            try
                            {
                                input.d6();
                            }
                            catch (System.IO.IOException)
                            {
                            }
                        }
                        throw ex;
                    }
                    iph200k3 transfer = new iph200k3(remoteFile, null);
                    transfer.q = transferredDataLimit;
                    transfer.a(startByte);
                    transfer.b(localFile);
                    transfer.a(remoteFile);
                    transfer.p.d(maxOutstandingPackets);
                    if (currentAction == 4)
                    {
                        transfer.p.c(3);
                    }
                    else if (currentAction == 5)
                    {
                        transfer.p.c(0);
                    }
                    try
                    {
                        if (uploadStream != null)
                        {
                            try
                            {
                                if (startByte > 0L)
                                {
                                    uploadStream.eb(startByte);
                                }
                            }
                            catch (System.IO.IOException)
                            {
                                gu(305, "Failed to skip '" + startByte + "' bytes for upload stream.");
                            }
                            transfer.a("", uploadStream, apd);
                            try
                            {
                                // The total comes from uploadStream.ec(), plus startByte for
                                // action 4; any exception leaves it unset.
                                transfer.b(uploadStream.ec() + (currentAction == 4 ? startByte : 0L));
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        else
                        {
                            transfer.a(localFile, input, true);
                            // Action 4 takes fileSize[0] as is and seeds the count with
                            // f(startByte) below; action 5 subtracts startByte from fileSize[0].
                            transfer.b(fileSize[0] - (currentAction == 4 ? 0L : startByte));
                        }
                        if (currentAction == 4)
                        {
                            transfer.f(startByte);
                        }
                    }
                    catch (iph200kq ex)
                    {
                        try
                        {
                            transfer.o();
                            this.b(transfer.a());
                        }
                        catch (iph200kq)
                        {
                        }
                        throw ex;
                    }
                    transfers.Add(transfer);
                    this.b(0, transfer.n(), transfer.m());
                }
            }
			if (!c2())
			{
                string message = "Connection closed unexpectedly.";
                throw new iph200kq(32000, message);
			}
			// One read buffer serves every transfer; sentData holds a copy of the last chunk sent
			// so the transfer event can report it.
			buffer = new byte[maxFileData];
			sentData = null;
			error = null;
            lock (((iph200kl)this).s)
            {
                try
                {
                    while (transferQueue.a() > 0 || transfers.a() > 0)
                    {
                        if (transferQueue.a() > 0)
                        {
                            if (cancelled && transfers.a() == 0)
                            {
                                return;
                            }
                            while (!cancelled && transferQueue.a() >= 2 && transfers.a() < simultaneousTransferLimit)
                            {
                                if (!c2())
                                {
                                    string message = "Connection closed unexpectedly.";
                                    throw new iph200kq(32000, message);
                                }
                                string remote = (string)transferQueue.b(0);
                                string local = (string)transferQueue.b(1);
                                transferQueue.c(0);
                                transferQueue.c(0);
                                try
                                {
                                    iph200k3 queued = new iph200k3(remote, null);
                                    queued.b(local);
                                    queued.a(remote);
                                    queued.p.d(maxOutstandingPackets);
                                    if (currentAction == 4)
                                    {
                                        queued.p.c(3);
                                    }
                                    else if (currentAction == 5)
                                    {
                                        queued.p.c(0);
                                    }
                                    long[] fileSize = new long[1];
                                    nsoftware.core.j2cs.iph200p input = null;
                                    try
                                    {
                                        input = iph200k3.a(local, fileSize, 0L);
                                        queued.a(local, input, true);
                                        queued.b(fileSize[0]);
                                        this.b(0, queued.n(), queued.m());
                                    }
                                    catch (iph200kq ex)
                                    {
                                        if (input != null)
                                        {
                                            try
                                            {
                                                input.d6();
                                            }
                                            catch (System.IO.IOException)
                                            {
                                            }
                                        }
                                        throw ex;
                                    }
                                    transfers.Add(queued);
                                }
                                catch (iph200kq ex)
                                {
                                    this.a(ex.a(), ex.b(), local, remote);
                                }
                            }
                        }
                        for (int index = 0; index < transfers.a(); index++)
                        {
                            if (!c2())
                            {
                                string message = "Connection closed unexpectedly.";
                                throw new iph200kq(32000, message);
                            }
                            iph200k3 transfer = (iph200k3)transfers.b(index);
                            if (transfer.i())
                            {
                                transfer.p.c(1);
                                continue;
                            }
                            if (cancelled && !transfer.p.b())
                            {
                                if (3 < transfer.p.d() && transfer.p.d() < 6)
                                {
                                    transfer.p.c(6);
                                }
                                else if (transfer.p.d() <= 3)
                                {
                                    transfer.p.c(10);
                                }
                            }
                            if (transfer.p.d() == 0 && !transfer.p.b())
                            {
                                // Only action 5 stats the remote file; action 4 moves straight to
                                // step 3.
                                if (currentAction == 5)
                                {
                                    if (transfer.m().Length == 0)
                                    {
                                        string message = "You must set RemoteFile before attempting a download or upload.";
                                        throw new iph200kq(1107, message);
                                    }
                                    string path = transfer.m();
                                    if (!path.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)))
                                    {
                                        path = iph200lc.a(allowBackslashInName, remotePath, transfer.m());
                                    }
                                    iph200fy statRequest = iph200lc.a((byte)17);
                                    statRequest.a(path, en());
                                    if (bkr >= 4)
                                    {
                                        statRequest.l(65535);
                                    }
                                    SendPacket(statRequest);
                                    transfer.p.a(requestId);
                                    transfer.p.c(2);
                                }
                                else
                                {
                                    transfer.p.c(3);
                                    continue;
                                }
                            }
                            else if (transfer.p.d() == 3 && !transfer.p.b())
                            {
                                if (transfer.m().Length == 0)
                                {
                                    string message = "You must set RemoteFile before attempting a download or upload.";
                                    throw new iph200kq(1107, message);
                                }
                                iph200fy openRequest = iph200lc.a(remotePath,
                                                            transfer.m(),
                                                            currentAction,
                                                            startByte,
                                                            bkr,
                                                            transferMode,
                                                            overwrite,
                                                            allowBackslashInName,
                                                            iph200kl.j,
                                                            en());
                                SendPacket(openRequest);
                                transfer.p.a(requestId);
                                transfer.p.c(4);
                            }
                            else if (transfer.p.d() == 5 && !transfer.p.b())
                            {
                                if (realTimeUpload && transfer.j() == null)
                                {
                                    transfer.a(new iph200fa().a(realTimeUploadAgeLimit));
                                }
                                try
                                {
                                    int read = transfer.h().ea(buffer, 0, buffer.Length);
                                    // No data: in real-time mode the transfer keeps waiting while
                                    // its timer value is positive; otherwise, once p.c() is 0, it
                                    // moves to closing.
                                    if (read <= 0)
                                    {
                                        if (realTimeUpload && transfer.j().a(iph200fa.a()) > 0)
                                        {
                                            continue;
                                        }
                                        if (transfer.p.c() == 0)
                                        {
                                            transfer.p.c(6);
                                        }
                                    }
                                    else
                                    {
                                        iph200fy writeRequest = iph200lc.a((byte)6);
                                        writeRequest.c(transfer.a());
                                        writeRequest.b(transfer.b());
                                        // Converting localEol to serverEol can change the length;
                                        // unless realTimeUpload is set the total is adjusted by
                                        // the difference. 100 bytes with 10 one-byte line endings
                                        // turned into two-byte ones send 110 bytes and raise the
                                        // total by 10.
                                        if (transferMode == 1 && iph200lc.a(localEol, serverEol))
                                        {
                                            int originalLength = read;
                                            sentData = iph200lc.a(buffer, localEol, serverEol, read);
                                            read = sentData.Length;
                                            writeRequest.c(sentData, 0, read);
                                            if (!realTimeUpload)
                                            {
                                                transfer.b(transfer.c() + (long)(read - originalLength));
                                            }
                                        }
                                        else
                                        {
                                            writeRequest.c(buffer, 0, read);
                                            sentData = new byte[read];
                                            nsoftware.core.j2cs.iph200b.a(buffer, 0, sentData, 0, read);
                                        }
                                        SendPacket(writeRequest);
                                        transfer.p.a(requestId);
                                        // transfer.b() grows by the bytes actually sent, after
                                        // conversion, so the next WRITE offset follows on.
                                        transfer.a(transfer.b() + read);
                                        transfer.f((long)read);
                                    }
                                }
                                catch (iph200kq ex)
                                {
                                    error = ex;
                                }
                                catch (System.IO.IOException ex)
                                {
                                    string message = "Cannot read LocalFile: " + iph200kq.d(ex);
                                    error = new iph200kq(305, message);
                                }
                            }
                            else if (transfer.p.d() == 6 && !transfer.p.b())
                            {
                                iph200fy closeRequest = iph200lc.a((byte)4);
                                closeRequest.c(transfer.a());
                                SendPacket(closeRequest);
                                transfer.p.a(requestId);
                                transfer.p.c(7);
                            }
                            else if (transfer.p.d() == 8 && !transfer.p.b())
                            {
                                iph200fy timesRequest = BuildSetTimesRequest(transfer);
                                SendPacket(timesRequest);
                                transfer.p.a(requestId);
                                transfer.p.c(9);
                            }
                            eg();
                            try
                            {
                                if (incomingPackets.a() > 0)
                                {
                                    int lowestId = requestId;
                                    for (int pending = 0; pending < transfers.a(); pending++)
                                    {
                                        iph200k3 candidate = (iph200k3)transfers.b(pending);
                                        if (candidate.p.c() > 0 && candidate.p.a() < lowestId)
                                        {
                                            transfer = candidate;
                                            lowestId = candidate.p.a();
                                        }
                                    }
                                    if (((iph200fy)incomingPackets.b(0)).c(1) > lowestId)
                                    {
                                        continue;
                                    }
                                    // A failed stat is ignored; the upload then opens the file
                                    // without attributes.
                                    if (transfer.p.d() == 2)
                                    {
                                        try
                                        {
                                            iph200fy attributes = this.a(105, 0, lowestId, "Get file properties");
                                            transfer.p.e = new iph200k9(attributes, bkr);
                                        }
                                        catch (iph200kq)
                                        {
                                        }
                                        transfer.p.b(lowestId);
                                        transfer.p.c(3);
                                    }
                                    else if (transfer.p.d() == 4)
                                    {
                                        iph200fy handleResponse = null;
                                        // A single upload throws a failed open; with several files
                                        // the source is closed, the transfer set to step 10 and an
                                        // error event fired.
                                        if (singleTransfer)
                                        {
                                            handleResponse = this.a(102, 0, lowestId, "Open remote file");
                                        }
                                        else
                                        {
                                            try
                                            {
                                                handleResponse = this.a(102, 0, lowestId, "Open remote file");
                                            }
                                            catch (iph200kq ex)
                                            {
                                                if (transfer.h() != null)
                                                {
                                                    try
                                                    {
                                                        transfer.h().d6();
                                                    }
                                                    catch (System.IO.IOException)
                                                    {
                                                    }
                                                }
                                                transfer.p.b(lowestId);
                                                transfer.p.c(10);
                                                this.a(ex.a(), ex.b(), transfer.n(), transfer.m());
                                                continue;
                                            }
                                        }
                                        if (error == null)
                                        {
                                            transfer.a(handleResponse.p());
                                            // For action 5 the bpn value from the stat reply goes
                                            // to transfer.a, as in OpenRemoteFile.
                                            if (currentAction == 5 && transfer.p.e != null)
                                            {
                                                transfer.a(transfer.p.e.bpn);
                                            }
                                            transfer.p.c(5);
                                        }
                                        // startByte applies only to the first open, so it is
                                        // cleared here.
                                        startByte = 0L;
                                        transfer.p.b(lowestId);
                                    }
                                    else if (transfer.p.d() == 5)
                                    {
                                        try
                                        {
                                            this.a(101, 0, lowestId, "Write remote file");
                                        }
                                        catch (iph200kq ex)
                                        {
                                            // A rejected write (1103) while p.c() is still
                                            // positive does not fail the transfer at once: p.d
                                            // receives the current p.c() value and the pass
                                            // continues; otherwise, and for other codes, the error
                                            // is rethrown.
                                            if (ex.a() == 1103)
                                            {
                                                transfer.p.b(lowestId);
                                                if (transfer.p.c() > 0)
                                                {
                                                    transfer.p.d(transfer.p.c());
                                                    continue;
                                                }
                                            }
                                            throw ex;
                                        }
                                        transfer.p.b(lowestId);
                                        // Progress compares k() with c(), and is -1 in real-time
                                        // mode or when the total is 0.
                                        int percentDone = transfer.c() != 0L && !realTimeUpload ? (int)((double)transfer.k() / (double)transfer.c() * 100.0) : -1;
                                        bool[] cancel = new bool[1];
                                        this.a(0, transfer.n(), transfer.m(), transfer.k(), percentDone, sentData, cancel);
                                        if (cancel[0])
                                        {
                                            transfer.p.c(6);
                                        }
                                        // Each acknowledged write renews the real-time timer
                                        // value.
                                        if (realTimeUpload)
                                        {
                                            transfer.a(new iph200fa().a(realTimeUploadAgeLimit));
                                        }
                                    }
                                    else if (transfer.p.d() == 7)
                                    {
                                        iph200fy closeResponse = this.a(103, 1, lowestId, "Close file handle");
                                        transfer.p.b(lowestId);
                                        if (iph200lf.a(closeResponse) == 101 && transfer.p.c() == 0)
                                        {
                                            // After a clean close, preserveFileTime sends the
                                            // local times in a set-attributes request (step 8),
                                            // unless the upload was cancelled.
                                            if (preserveFileTime && !cancelled)
                                            {
                                                transfer.p.c(8);
                                            }
                                            else
                                            {
                                                transfer.p.c(10);
                                            }
                                        }
                                    }
                                    else if (transfer.p.d() == 9)
                                    {
                                        iph200fy timesResponse = this.a(101, 0, lowestId, "Set file properties");
                                        transfer.p.b(lowestId);
                                        if (iph200lf.a(timesResponse) == 101 && transfer.p.c() == 0)
                                        {
                                            transfer.p.c(10);
                                        }
                                    }
                                }
                            }
                            catch (iph200kq ex)
                            {
                                error = ex;
                            }
                            bool finished = false;
                            if (transfer.p.d() == 10 || error != null)
                            {
                                transfer.o();
                                finished = true;
                            }
                            if (error != null)
                            {
                                if (throwOnError)
                                {
                                    throw error;
                                }
                                this.a(error.a(), error.b(), transfer.n(), transfer.m());
                            }
                            else if (finished)
                            {
                                this.a(1, transfer.n(), transfer.m());
                            }
                        }
                        int position = 0;
                        while (position < transfers.a())
                        {
                            iph200k3 transfer = (iph200k3)transfers.b(position);
                            if (!transfer.i() && transfer.p.d() != 10 && transfer.p.d() != 1)
                            {
                                position++;
                            }
                            else
                            {
                                transfers.c(position);
                            }
                        }
                    }
                }
                finally
                {
                    CheckInterrupted();
                    CloseTransfers(transfers);
                }
            }
		}
		/// <summary>
		/// Upload without pipelining across files. A single upload sends writes without waiting for
		/// each acknowledgement, recording request ids in pendingWrites and draining replies as
		/// they arrive; queued uploads use SendRequest for each write and refill from transferQueue
		/// after each round.
		/// </summary>
		private void UploadSync()
		{
			nsoftware.core.j2cs.iph200f transfers = new nsoftware.core.j2cs.iph200f();
			bool throwOnError = false;
			nsoftware.core.j2cs.iph200f pendingWrites = null;
			lock (((iph200kl)this).s)
			{
				du();
				if (transferQueue.a() > 0)
				{
					QueueTransfers(transfers);
				}
				else
				{
					// Only single mode pipelines its writes; queued uploads keep pendingWrites
					// null.
					pendingWrites = new nsoftware.core.j2cs.iph200f();
					throwOnError = true;
					long[] fileSize = new long[1];
					nsoftware.core.j2cs.iph200p input = null;
					try
					{
						if (uploadStream == null)
						{
							input = iph200k3.a(localFile, fileSize, startByte);
						}
					}
					catch (iph200kq ex)
					{
						if (input != null)
						{
							try
							{
								input.d6();
							}
							catch (System.IO.IOException)
							{
							}
						}
						throw ex;
					}
					iph200k3 transfer = null;
					try
					{
						transfer = OpenRemoteFile(remoteFile, startByte);
					}
					catch (iph200kq ex)
					{
						if (input != null)
						{
							try
							{
								input.d6();
							}
							catch (System.IO.IOException)
							{
							}
						}
						// A caller-supplied stream is closed on open failure only when apd is
						// true.
						if (uploadStream != null && apd)
						{
							try
							{
								uploadStream.d6();
							}
							catch (System.IO.IOException)
							{
							}
						}
						throw ex;
					}
					try
					{
						if (uploadStream != null)
						{
							try
							{
								if (startByte > 0L)
								{
									uploadStream.eb(startByte);
								}
							}
							catch (System.IO.IOException)
							{
								gu(305, "Failed to skip '" + startByte + "' bytes for upload stream.");
							}
							transfer.a("", uploadStream, apd);
							try
							{
								transfer.b(uploadStream.ec() + (currentAction == 4 ? startByte : 0L));
							}
							catch (System.IO.IOException)
							{
							}
						}
						else
						{
							transfer.a(localFile, input, true);
							transfer.b(fileSize[0] - (currentAction == 4 ? 0L : startByte));
						}
						if (currentAction == 4)
						{
							transfer.f(startByte);
						}
					}
					catch (iph200kq ex)
					{
						try
						{
							transfer.o();
							this.b(transfer.a());
						}
						catch (iph200kq)
						{
						}
						throw ex;
					}
					transfers.Add(transfer);
					this.b(0, transfer.n(), transfer.m());
					startByte = 0L;
				}
			}
			if (!c2())
			{
				string message = "Connection closed unexpectedly.";
				throw new iph200kq(32000, message);
			}
			lock (((iph200kl)this).s)
			{
				try
				{
					byte[] buffer = new byte[maxFileData];
					while (true)
					{
						bool anyFinished = false;
						for (int index = 0; index < transfers.a(); index++)
						{
							if (!c2())
							{
								string message = "Connection closed unexpectedly.";
								throw new iph200kq(32000, message);
							}
							CheckInterrupted();
							ep();
							iph200k3 transfer = (iph200k3)transfers.b(index);
							if (transfer.i())
							{
								anyFinished = true;
								continue;
							}
							if (realTimeUpload && transfer.j() == null)
							{
								transfer.a(new iph200fa().a(realTimeUploadAgeLimit));
							}
							iph200kq error = null;
							bool done = false;
							byte[] sentData = null;
							try
							{
								int read = transfer.h().ea(buffer, 0, buffer.Length);
								if (read <= 0)
								{
									if (realTimeUpload && transfer.j().a(iph200fa.a()) > 0)
									{
										continue;
									}
									done = true;
								}
								if (!done)
								{
									iph200fy writeRequest = iph200lc.a((byte)6);
									writeRequest.c(transfer.a());
									writeRequest.b(transfer.b());
									if (transferMode == 1 && iph200lc.a(localEol, serverEol))
									{
										int originalLength = read;
										sentData = iph200lc.a(buffer, localEol, serverEol, read);
										read = sentData.Length;
										writeRequest.c(sentData, 0, read);
										if (!realTimeUpload)
										{
											transfer.b(transfer.c() + (long)(read - originalLength));
										}
									}
									else
									{
										writeRequest.c(buffer, 0, read);
										sentData = new byte[read];
										nsoftware.core.j2cs.iph200b.a(buffer, 0, sentData, 0, read);
									}
									lastStatusCode = 0;
									if (pendingWrites != null)
									{
										SendPacket(writeRequest);
										pendingWrites.a((object)requestId);
										if (pendingWrites.a() > 200)
										{
											df(0);
										}
										// Acknowledgements are read in send order from
										// pendingWrites; only the first failure is kept, and each
										// id is removed even when its check throws.
										while (incomingPackets.a() > 0)
										{
											try
											{
												try
												{
													this.a(101, 0, (int)pendingWrites.a(0), "Write remote file");
												}
												catch (iph200kq ex)
												{
													if (error == null)
													{
														error = ex;
													}
												}
											}
											finally
											{
												pendingWrites.c(0);
											}
										}
									}
									else
									{
										SendRequest(writeRequest, 101, 0, "Write remote file");
									}
									transfer.a(transfer.b() + read);
									transfer.f((long)read);
									int percentDone = transfer.c() != 0L && !realTimeUpload ? (int)((double)transfer.k() / (double)transfer.c() * 100.0) : -1;
									bool[] cancel = new bool[1];
									this.a(0, transfer.n(), transfer.m(), transfer.k(), percentDone, sentData, cancel);
									done = cancel[0];
									if (realTimeUpload)
									{
										transfer.a(new iph200fa().a(realTimeUploadAgeLimit));
									}
								}
							}
							catch (iph200kq ex)
							{
								error = ex;
							}
							catch (System.IO.IOException ex)
							{
								string message = "Cannot read LocalFile: " + iph200kq.d(ex);
								error = new iph200kq(305, message);
							}
							iph200fy timesRequest = null;
							if (done || error != null)
							{
								anyFinished = true;
								// The set-times request is built before o() is called on the
								// transfer, and sent only after the handle is closed and no error
								// occurred.
								if (error == null && done && preserveFileTime)
								{
									timesRequest = BuildSetTimesRequest(transfer);
								}
								transfer.o();
								try
								{
									// Remaining acknowledgements are checked before the handle is
									// closed, and their first failure becomes the transfer's
									// error.
									while (pendingWrites != null && pendingWrites.a() > 0)
									{
										try
										{
											try
											{
												this.a(101, 0, (int)pendingWrites.a(0), "Write remote file");
											}
											catch (iph200kq ex)
											{
												if (error == null)
												{
													error = ex;
												}
											}
										}
										finally
										{
											pendingWrites.c(0);
										}
									}
									pendingWrites = null;
									this.b(transfer.a());
								}
								catch (iph200kq ex)
								{
									error = ex;
								}
							}
							if (error != null)
							{
								if (throwOnError)
								{
									throw error;
								}
								this.a(error.a(), error.b(), transfer.n(), transfer.m());
							}
							else if (done)
							{
								if (timesRequest != null)
								{
									try
									{
										// A failure to set times is reported through gu and does
										// not fail the upload.
										SendRequest(timesRequest, 101, 0, "Set file properties");
									}
									catch (Exception ex)
									{
										gu(1100, "Failed to set remote file times. (" + iph200kq.d(ex) + ")");
									}
								}
								this.a(1, transfer.n(), transfer.m());
							}
						}
						int position = 0;
						while (anyFinished && position < transfers.a())
						{
							if (((iph200k3)transfers.b(position)).i())
							{
								transfers.c(position);
							}
							else
							{
								position++;
							}
						}
						// pendingWrites is null in queue mode and after a single upload finishes,
						// and only then are free slots refilled from transferQueue.
						if (pendingWrites == null)
						{
							df(0);
							QueueTransfers(transfers);
						}
						if (transfers.a() <= 0)
						{
							return;
						}
						throwOnError = throwOnError && transfers.a() <= 1;
					}
				}
				finally
				{
					CloseTransfers(transfers);
				}
			}
		}

        /// <summary>
        /// Builds a set-attributes request carrying the local file's times: by handle (type 10)
        /// from version 4, by joined path (type 9) before that. Any exception is reported as 1100,
        /// and whatever request exists by then, possibly null, is returned.
        /// </summary>
        private iph200fy BuildSetTimesRequest(iph200k3 transfer)
		{
            iph200fy request = null;
            try
            {
                nsoftware.core.j2cs.iph200d file;
                if (bkr >= 4)
                {
                    request = iph200lc.a((byte)10);
                    request.c(transfer.a());
                }
                else
                {
                    string path = iph200lc.a(allowBackslashInName, remotePath, transfer.m());
                    request = iph200lc.a((byte)9);
                    request.a(path, en());
                }
                iph200k9 attributes = new iph200k9();
                file = new nsoftware.core.j2cs.iph200d(transfer.n());
                // The flags value 56 and the three times read from the local file are written by
                // attributes.a(request, bkr) in the layout of the negotiated version.
                attributes.a(56);
                attributes.e(file.g());
                attributes.a(file.h());
                attributes.c(file.i());
                attributes.a(request, bkr);
            }
            catch (Exception ex)
            {
                gu(1100, "Failed to set remote file times. (" + iph200kq.d(ex) + ")");
            }
            return request;
		}

		/// <summary>
		/// Throws 301 when cancelled is set; does nothing while checkInterrupt is false.
		/// </summary>
		private void CheckInterrupted()
		{
            if (checkInterrupt)
			{
				lock(((iph200kl)this).s)
				{
		            iph200kr.a(((iph200kl)this).s, 0);
		            if (cancelled)
		            {
		                throw new iph200kq(301, "Interrupted.");
					}
				}
			}
		}
		/// <summary>
		/// Adds a trailing slash, so "/home/u" becomes "/home/u/"; paths ending in "/", "." or
		/// "..", paths for which iph200ko.a is true, and every path while normalizeRemotePath is
		/// false come back unchanged.
		/// </summary>
		private string NormalizePath(string path)
		{
			if (!iph200ko.a(path) && normalizeRemotePath && !path.EndsWith("/") && !path.EndsWith(".") && !path.EndsWith(".."))
			{
				return path + "/";
			}
			else
			{
				return path;
			}
		}
		/// <summary>
		/// Canonicalizes a path with SSH_FXP_REALPATH (16) and returns it ending in the
		/// iph200ll.bvb separator. Status 2 is accepted by SendRequest and turned into 1106 with
		/// the path in the message; otherwise the count is skipped and the first name read.
		/// </summary>
		private string RealPath(string path)
		{
            iph200fy request = iph200lc.a((byte)16);
            request.a(path, en());
			// Control values 2 and 3 are sent as an extra byte; any other value sends the bare
			// path.
			if (realPathControlFlag == 2 || realPathControlFlag == 3)
			{
				request.a((byte)realPathControlFlag);
			}
			iph200fy response = SendRequest(request, 104, 2, "Canonicalize path");
			if (lastStatusCode == 2)
			{
                string message = "Cannot resolve path \"" + path + "\": path does not exist.";
				throw new iph200kq(1106, message);
			}
			response.m();
			path = response.c(en());
            if (!path.EndsWith(iph200ll.bvb))
			{
                path += iph200ll.bvb;
			}
			return path;
		}

		/// <summary>
		/// Whether remoteFile exists on the server.
		/// </summary>
		public bool ag()
		{
			return r(remoteFile);
		}

		/// <summary>
		/// Tests existence with a STAT: false when not connected or when the server answers status
		/// 2, true for an attributes reply or status 0; other statuses throw 1103. Relative paths
		/// are joined to remotePath, and from version 4 the value 0 is appended.
		/// </summary>
		public bool r(string path)
		{
			if (!c2())
			{
				return false;
			}
            if (!path.StartsWith(iph200lc.a(allowBackslashInName, iph200kl.j)))
			{
				path = iph200lc.a(allowBackslashInName, remotePath, path);
			}
            iph200fy request = iph200lc.a((byte)17);
            request.a(path, en());
			if (bkr >= 4)
			{
				request.l(0);
			}
			iph200fy response = SendRequest(request, 105, 2, "Get file properties");
			if (iph200lf.a(response) == 101)
			{
				return lastStatusCode != 2;
			}
			return iph200lf.a(response) == 105;
		}

		/// <summary>
		/// Returns cached attributes, fetching them through action 13 or the session channel when
		/// the cache is empty.
		/// </summary>
		public iph200k9 ah()
		{
			if (fileAttributes == null)
			{
				if (useSessionChannel)
				{
					fileAttributes = sessionChannel.k(false);
				}
				else
				{
					b(13);
				}
			}
			return fileAttributes;
		}
		public void a(iph200k9 attributes)
		{
			fileAttributes = attributes;
		}
        /// <summary>
        /// Applies each of the three times only when positive; each failure is reported separately
        /// as 1100, so one failing time does not stop the others.
        /// </summary>
        private void SetLocalFileTimes(string path, long modifiedTime, long accessedTime, long creationTime)
        {
            nsoftware.core.j2cs.iph200d file = new nsoftware.core.j2cs.iph200d(path);
			if (modifiedTime > 0L)
			{
				try
				{
					file.a(modifiedTime);
				}
				catch (Exception)
				{
                    gu(1100, "Failed to set last modified time. (file: " + path + ")");
				}
			}
			if (accessedTime > 0L)
			{
				try
				{
					file.b(accessedTime);
				}
				catch (Exception)
				{
                    gu(1100, "Failed to set last accessed time. (file: " + path + ")");
				}
			}
			if (creationTime <= 0L)
			{
				return ;
			}
			try
			{
				file.c(creationTime);
			}
			catch (Exception)
			{
                gu(1100, "Failed to set creation time. (file: " + path + ")");
			}
		}

        /// <summary>
        /// Forwards to the event sink when one is set.
        /// </summary>
        public override void gs(int statusCode, string description)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireConnected(statusCode, description);
            }
        }

        /// <summary>
        /// Reassembles SFTP packets from channel data that may split or join them. readState 0
        /// collects the 4-byte length in lengthBuffer across calls; readState 1 copies that many
        /// bytes into packetBuffer, then queues a packet and calls iph200kr.a(s). Example: 2 bytes
        /// arrive, then 10 bytes whose first 2 finish a length of 6; the next 6 complete the packet
        /// and the last 2 start the next length.
        /// </summary>
        protected internal override void hn(iph200lh channel, iph200fy data)
        {
            int remaining = data.m();
            int count = 0;
            while (remaining > 0)
            {
                if (readState == 0)
                {
                    count = Math.Min(remaining, 4 - lengthBytesRead);
                    data.e(lengthBuffer, lengthBytesRead, count);
                    lengthBytesRead += count;
                    remaining -= count;
                    if (lengthBytesRead >= 4)
                    {
                        packetLength = iph200ko.a(lengthBuffer, 0);
                        // A negative length throws 1105 after resetting lengthBytesRead, so the
                        // next bytes are read as a new length.
                        if (packetLength < 0)
                        {
                            lengthBytesRead = 0;
                            throw new iph200kq(1105, "Received invalid packet length from server: " + packetLength + ".");
                        }
                        packetBytesRead = 0;
                        readState = 1;
                    }
                }
                else
                {
                    // With packetLength 0 the empty packet is queued on the next pass of this
                    // loop, which needs more data after the length in this call or a later one.
                    count = Math.Min(remaining, packetLength - packetBytesRead);
                    EnsurePacketCapacity(packetBytesRead + count);
                    data.e(packetBuffer, packetBytesRead, count);
                    packetBytesRead += count;
                    remaining -= count;
                    if (packetBytesRead == packetLength)
                    {
                        iph200fy packet = new iph200fy(packetBuffer, 0, packetLength);
                        packet.j();
                        iph200lc.a(packet, incomingPackets);
                        lengthBytesRead = 0;
                        readState = 0;
                        iph200kr.a(((iph200kl)this).s);
                    }
                }
            }
        }


        /// <summary>
        /// Grows packetBuffer by at least doubling but never beyond the packet being read: with
        /// 33024 bytes, packetLength 200000 and 40000 required the new size is 66048; a later need
        /// of 70000 gives 132096.
        /// </summary>
        private void EnsurePacketCapacity(int required)
        {
            if (required <= packetBuffer.Length)
            {
                return;
            }
            int newSize = (int)Math.Min((long)packetLength, Math.Max((long)required, (long)packetBuffer.Length * 2L));
            Array.Resize(ref packetBuffer, newSize);
        }

        public override void gt(string result, int connectionEvent, string description, string xml)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireConnectionStatus(result, connectionEvent, description);
            }
        }

        /// <summary>
        /// After the base class handles the channel, a(false,false) is called unless base.ae is
        /// true.
        /// </summary>
        protected internal override void hm(iph200lh channel)
        {
            base.hm(channel);
            if (!base.ae)
            {
                ((iph200f7)this).a(false, false);
            }
        }
        /// <summary>
        /// Adds an entry to the listing unless its b() value equals a lowercased name from
        /// ignoreEntries; only the ignore list is lowercased before comparing. Added entries are
        /// also reported through FireDirList.
        /// </summary>
        public void a(iph200f3 entry)
        {
            for (int index = 0; index < ignoreEntries.Length; index++)
            {
                if (entry.b().Equals(ignoreEntries[index].ToLower()))
                {
                    return ;
                }
            }
            directoryListing.a(entry);
            if (sftpEvents != null)
            {
                sftpEvents.FireDirList(entry.a(), entry.b(), entry.c(), entry.e(), entry.f(), entry.d());
            }
        }

        public override void hp(int statusCode, string description)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireDisconnected(statusCode, description);
            }
        }
        public void a(int direction, string localFile, string remoteFile)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireEndTransfer(direction, localFile, remoteFile);
            }
        }
        /// <summary>
        /// Error event with no file names attached.
        /// </summary>
        public override void gu(int errorCode, string description)
        {
            a(errorCode, description, "", "");
        }

        public void a(int errorCode, string description, string localFile, string remoteFile)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireError(errorCode, description, localFile, remoteFile);
            }
        }

        public void b(int direction, string localFile, string remoteFile)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireStartTransfer(direction, localFile, remoteFile);
            }
        }
        public void a(int direction, string localFile, string remoteFile, long bytesTransferred, int percentDone, byte[] text, bool[] abort)
        {
            if (sftpEvents != null)
            {
                sftpEvents.FireTransfer(direction, localFile, remoteFile, bytesTransferred, percentDone, text, abort);
            }
        }

        public string g0()
        {
            return "";
        }

        /// <summary>
        /// g1 to g5 adapt connection-level callbacks to this object's events, dropping the
        /// connection name, remote path and stats arguments.
        /// </summary>
        public void g1(string connection, int errorCode, string description, string localFile, string remoteFile)
        {
            this.a(errorCode, description, localFile, remoteFile);
        }

        public void g2(string connection, int direction, string localFile, string remoteFile, string remotePath, long bytesTransferred, int percentDone, byte[] text, bool[] cancel)
        {
            this.a(direction, localFile, remoteFile, bytesTransferred, percentDone, text, cancel);
        }

        public void g3(string connection, int direction, string localFile, string remoteFile, string remotePath, String[] stats)
        {
            this.b(direction, localFile, remoteFile);
        }

        public void g4(string connection, int direction, string localFile, string remoteFile, string remotePath)
        {
            this.a(direction, localFile, remoteFile);
        }

        public void g5(string connection, iph200f3 directoryEntry)
        {
            this.a(directoryEntry);
        }

        /// <summary>
        /// The remaining callbacks have empty bodies, so their events are not forwarded.
        /// </summary>
        public void g6(string connection, int partNumber, string mode, string fingerprint, string algorithm, string blob)
        {
        }

        public void g7(string connection, int partNumber, string mode, string fingerprint, string algorithm, string blob)
        {
        }

        public void g8(string connection, int partNumber, string mode, string fingerprint, string algorithm, string blob)
        {
        }

        public void g9(string connection, int code, string first, string second, string third)
        {
        }

        public void ha(string connection, int code, string first, string second, string third)
        {
        }

        public void hb(string connection, int code, string first, string second)
        {
        }

        public void hc(string connection, int code, string first, string second)
        {
        }

        public void hd(string connection, int code, string first, string second, string third)
        {
        }

        public void he(string connection, int code, string first, string second, string third, string fourth)
        {
        }

        public void hf(string connection, int code, string first, string second, string third)
        {
        }
	}
}
