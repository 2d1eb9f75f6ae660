/*
 * Runs an SSH server that admits only session channels and the sftp subsystem, and passes requests
 * to an ISftpserverEvents handler. It extends iph200lm; its hook overrides handle connection
 * requests, authentication, channel opens and requests, status and disconnects. h7 builds one
 * iph200k8 per socket, seeded from server settings. Per-connection options are reached through h6
 * by connection id. The Fire methods spread SftpFileAttributes into separate event arguments, and
 * each does nothing when no handler is bound.
 */
using System;
using System.Net.Sockets;
using nsoftware.core.j2cs;
using System.Security.Cryptography;

namespace nsoftware.core
{
    internal class SftpServerCore : iph200lm
	{
		/// <summary>
		/// Null when the owner does not implement ISftpserverEvents; each event method then does
		/// nothing and leaves its output arrays as the caller set them.
		/// </summary>
		private ISftpserverEvents events;
		private int protocolVersion = 3;
		private String rootDirectory = "";
		private String serverEol = "\r\n";

		public SftpServerCore(Object owner, Object context) : base(owner, context) {
			if (owner is ISftpserverEvents) {
				events = (ISftpserverEvents) owner;
			}
			Reset();
		}
		
		/// <summary>
		/// Runs from the constructor and again after base.h5(), so h5 also discards changes to
		/// protocol version, root directory and line ending.
		/// </summary>
		private void Reset() {
			protocolVersion = 3;
			rootDirectory = "";
			serverEol = "\r\n";
			u(0x40000);
			v(0x40000);
		}
	    /// <summary>
	    /// Returns early when the requested state equals an(). Only when turning on must a
	    /// non-empty RootDirectory pass iph200lc.b; otherwise error 2001 is thrown before base.h4
	    /// runs.
	    /// </summary>
	    public override void h4(bool listening) {
			if (listening == an()) {
				return;
			}
			if ((listening) && (rootDirectory != null) && (rootDirectory.Length > 0) && (!iph200lc.b(rootDirectory))) {
				throw new iph200kq(2001, "The path specified by RootDirectory is not valid: (" + rootDirectory + ").");
			}
			base.h4(listening);
		}
		
	    /// <summary>
	    /// Rebinds the handler only if the new owner implements the interface; otherwise the old
	    /// handler stays.
	    /// </summary>
	    public override void go(Object owner) {
			if (owner is ISftpserverEvents) {
				events = (ISftpserverEvents) owner;
			}
		}

		public iph200k8 GetConnection(String connectionId) {
			return (iph200k8) ((iph200f6) this).b(connectionId);
		}

		public int GetProtocolVersion() {
			return protocolVersion;
		}
		
		/// <summary>
		/// Clamps to 1..6: 0 or -2 becomes 1, and 9 becomes 6.
		/// </summary>
		public void SetProtocolVersion(int value) {
			if (value <= 0) {
				value = 1;
			}
			else if (value > 6) {
				value = 6;
			}
			protocolVersion = value;
		}
		
		public String GetServerEol() {
			return serverEol;
		}
		
		public void SetServerEol(String value) {
			serverEol = value;
		}

		public String GetRootDirectory() {
			return rootDirectory;
		}

		/// <summary>
		/// Null is stored as empty, which h4 treats as no root to check.
		/// </summary>
		public void SetRootDirectory(String value) {
			if (value == null) {
				value = "";
			}
			rootDirectory = value;
		}

		/// <summary>
		/// Unknown ids are ignored.
		/// </summary>
		public void SetConnectionValues(String connectionId, string[] values) {
			iph200k8 connection = (iph200k8) ((iph200f6) this).b(connectionId);
			if (connection != null) {
				connection.a(values);
			}
		}

	    public override void h5(){
			base.h5();
			Reset();
		}

        /// <summary>
        /// ProtocolVersion and ServerEOL act on the server. The other names take a connection id
        /// from setting.b() and act on that iph200k8. When setting.c() is true the current value
        /// returns as a string; otherwise the value from setting is stored and "" is returned. An
        /// unknown connection id also gives "", and names not listed go to base.h6.
        /// </summary>
        protected internal override String h6(iph200km setting)
	    {
			if (setting.a("ProtocolVersion")) {
				if (setting.c()) {
					return ""+GetProtocolVersion();
				}
				// Goes through SetProtocolVersion, so 10 is stored as 6.
				SetProtocolVersion(setting.h());
			}
			else if (setting.a("ServerEOL")) {
				if (setting.c()) {
					return GetServerEol();
				}
				SetServerEol(setting.e());
			}
			else if (setting.a("LongName")) {
				String connectionId = setting.b();
				iph200k8 connection = GetConnection(connectionId);
				if (connection != null) {
					if (setting.c()) {
						return connection.n();
					}
					connection.f(setting.e());
				}
			}
			else if (setting.a("DirListBufferSize")) {
				string connectionId = setting.b();
				iph200k8 connection = GetConnection(connectionId);
				if (connection != null) {
					if (setting.c()) {
						return ""+connection.o();
					}
					connection.b(setting.h());
				}
			}
			else if ((setting.a("SFTPErrorMessage")) || (setting.a("StatusDescription"))) {
				String connectionId = setting.b();
				iph200k8 connection = GetConnection(connectionId);
				if (connection != null) {
					if (setting.c()) {
						return connection.p();
					}
					connection.g(setting.e());
				}
			}
			else if (setting.a("RestrictUserToHomeDir")) {
				string connectionId = setting.b();
				iph200k8 connection = GetConnection(connectionId);
				if (connection != null) {
					if (setting.c()) {
						return ""+connection.j();
					}
					connection.a(setting.g());
				}
			}
			else if ((setting.a("RootDirectory")) || (setting.a("UserRootDirectory"))) {
				string connectionId = setting.b();
				iph200k8 connection = GetConnection(connectionId);
				if (connection != null) {
					if (setting.c()) {
						return connection.h();
					}
					connection.c(setting.e());
				}
			}
			else if (setting.a("ResolveOwnerAndGroup")) {
				string connectionId = setting.b();
				iph200k8 connection = GetConnection(connectionId);
				if (connection != null) {
					if (setting.c()) {
						return ""+connection.k();
					}
					connection.b(setting.g());
				}
			}
			else {
				return base.h6(setting);
			}
			return "";
		}

	    /// <summary>
	    /// Builds the connection for a socket and copies the server settings into it as they stand
	    /// now, including protocol version, root directory and a LogDebug setting built from v().
	    /// </summary>
	    protected internal override iph200f7 h7(Socket socket, string connectionId)
        {
			iph200k8 connection = new iph200k8(this, socket, connectionId);
			((iph200lf) connection).b(f());
			((iph200lf) connection).b(g());
			((iph200lf) connection).c(h());
			connection.d(i());
			connection.e(j());
			connection.f(k());
			connection.ae(x());
			connection.a(GetProtocolVersion());
			connection.c(GetRootDirectory());
			connection.a2("LogDebug="+v());
			connection.iq(ip());
			connection.k(y());
			((iph200lf) connection).c(w());
			connection.h(q());
			connection.i(r());
			return connection;
		}

        protected internal override void h8(string address, int port, bool [] accept)
	    {
			// Without a handler, accept keeps the value it arrived with.
			if (events != null) {
				events.FireConnectionRequest(address, port, accept);
			}
		}

        protected internal override void h9(string connectionId, int errorCode, string description)
	    {
			if (events != null) {
				events.FireError(connectionId, errorCode, description);
			}
		}

        public override void ia(string connectionId, string user)
	    {
			base.ia(connectionId, user);
			n(user);
		}

        /// <summary>
        /// homeDir starts as one empty slot the handler may fill. The connection receives that home
        /// directory and the user name only when accept[0] ends up true; otherwise it is left
        /// unchanged.
        /// </summary>
        public override void ib(string connectionId, string user, string service, string authMethod, string authParam, bool [] accept, bool [] partialSuccess, string [] availableMethods, string keyAlgorithm)
	    {
			iph200k8 connection = (iph200k8) aj()[connectionId];
			string[] homeDir = {""};
			FireSSHUserAuthRequest(connectionId, user, service, authMethod, authParam, accept, partialSuccess, availableMethods, homeDir, keyAlgorithm);
			if (accept[0]) {
				connection.d(homeDir[0]);
				connection.e(user);
			}
		}
		
        public virtual void FireSSHUserAuthRequest(string connectionId, string user, string service, string authMethod, string authParam, bool [] accept, bool [] partialSuccess, string [] availableMethods, string [] homeDir, string keyAlgorithm)
	    {
			if (events != null) {
				events.FireSSHUserAuthRequest(connectionId, user, service, authMethod, authParam, accept, partialSuccess, availableMethods, homeDir, keyAlgorithm);
			}
		}

        public override void ic(string connectionId, string channelId, string channelType, byte[] data, bool [] accept)
	    {
			LogStatus(connectionId, "Received open channel request for "+channelType+" service.");
			// Only channel types that iph200ko.c matches with "session" are accepted.
			if (iph200ko.c(channelType, "session")) {
				accept[0] = true;
				return;
			}
			accept[0] = false;
		}

        public override void id(string connectionId, string channelId, byte [] data)
	    {
			base.id(connectionId, channelId, data);
		}

        public override void ie(string connectionId, string channelId, string requestType, byte [] data, bool [] success)
	    {
			// The results of the first four reads are dropped; the fifth, an o() call, gives the
			// subsystem name.
			if (iph200ko.c(requestType, "subsystem")) {
				iph200fy packet = new iph200fy(data);
				packet.j();
				packet.m();
				packet.o();
				packet.i();
				string subsystem = packet.o();
				iph200k8 connection = GetConnection(connectionId);
				LogStatus(connectionId, "Received channel request for subsystem "+subsystem+".");
				if (iph200ko.c(subsystem, "sftp")) {
					// Only the first sftp channel id is stored on the connection; later sftp
					// requests still succeed but do not replace it.
					if (connection.d().Length == 0) {
						connection.a(channelId);
					}
					success[0] = true;
					return;
				}
			}
			// Other request types, and subsystems other than sftp, end here and are refused.
			LogStatus(connectionId, "Received channel request for "+requestType+" .");
			success[0] = false;
		}

	    public override void @if(string connectionId, string channelId, string requestType, byte [] data)
	    {
			base.@if(connectionId, channelId, requestType, data);
		}

        public override void ig(string connectionId, string service, bool [] accept)
	    {
			LogStatus(connectionId, "Received request for service "+service+".");
			// Only ssh-userauth is accepted as a service.
			if (iph200ko.c(service, "ssh-userauth")) {
				accept[0] = true;
				return;
			}
			accept[0] = false;
		}
		
		/// <summary>
		/// Sends the message both as a status event and as a log entry at level 1 with type Info.
		/// </summary>
		public void LogStatus(String connectionId, String message) {
			ih(connectionId, message);
			ii(connectionId, 1, message, "Info");
		}
		
	    public override void ih(string connectionId, string message)
        {
			if (events != null) {
				events.FireSSHStatus(connectionId, message);
			}
		}

	    public override void ii(string connectionId, int logLevel, string message, string logType)
        {
			if (events != null) {
				events.FireLog(connectionId, logLevel, message, logType);
			}
		}

        public override void ij(string connectionId, iph200lh channel)
	    {
			base.ij(connectionId, channel);
			a(false, false);
		}

        /// <summary>
        /// In both the connect and the disconnect hook, base handling runs before the event fires.
        /// </summary>
        protected internal override void ik(string connectionId, int statusCode, string description)
	    {
			base.ik(connectionId, statusCode, description);
			if (events != null) {
				events.FireConnected(connectionId, statusCode, description);
			}
		}

        protected internal override void il(string connectionId, int statusCode, string description)
	    {
			base.il(connectionId, statusCode, description);
			if (events != null) {
				events.FireDisconnected(connectionId, statusCode, description);
			}
		}

        /// <summary>
        /// realPath and statusCode are one-slot outputs the handler may set; with no handler they
        /// keep the caller's values.
        /// </summary>
        public virtual void FireResolvePath(string connectionId, string user, string path, int controlFlags, string [] realPath, int [] statusCode)
	    {
			if (events != null) {
				events.FireResolvePath(connectionId, user, path, controlFlags, realPath, statusCode);
			}
		}

        public virtual void FireDirList(string connectionId, string user, string path, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireDirList(connectionId, user, path, beforeExec, statusCode);
			}
		}

        public virtual void FireFileClose(string connectionId, string user, string path, string handle, int [] statusCode)
	    {
			if (events != null) {
				events.FireFileClose(connectionId, user, path, handle, statusCode);
			}
		}

        /// <summary>
        /// Wraps each attribute in a one-slot array the handler can change, and carries the other
        /// attributes as one string from iph200lc.a(attrs). Values are copied back, and that string
        /// is passed to iph200lc.a, only when statusCode[0] is 0 after the event. Any other status
        /// leaves attrs as it was. With no handler, statusCode is not touched.
        /// </summary>
        public virtual void FireGetAttributes(String connectionId, String user, String path, int flags, SftpFileAttributes attrs, int [] statusCode)
	    {
			if (events == null) {
				return;
			}
			int[] fileType = { attrs.GetFileType() };
			long[] size = { attrs.GetSize() };
			string[] owner = { attrs.GetOwner() };
			string[] group = { attrs.GetGroup() };
			int[] permissions = { attrs.GetPermissions() };
			long[] accessTime = { attrs.GetAccessTime() };
			long[] createTime = { attrs.GetCreateTime() };
			long[] modifiedTime = { attrs.GetModifiedTime() };
			int[] attribBits = { attrs.GetAttribBits() };
			int[] attribBitsValid = { attrs.GetAttribBitsValid() };
			string[] otherAttributes = { iph200lc.a(attrs) };
			events.FireGetAttributes(connectionId, user, path, flags, fileType, size, owner, group, permissions, accessTime, createTime, modifiedTime, attribBits, attribBitsValid, otherAttributes, statusCode);
			if (statusCode[0] == 0) {
				attrs.SetFileType(fileType[0]);
				attrs.SetSize(size[0]);
				attrs.SetOwner(owner[0]);
				attrs.SetGroup(group[0]);
				attrs.SetPermissions(permissions[0]);
				attrs.SetAccessTime(accessTime[0]);
				attrs.SetCreateTime(createTime[0]);
				attrs.SetModifiedTime(modifiedTime[0]);
				attrs.SetAttribBits(attribBits[0]);
				attrs.SetAttribBitsValid(attribBitsValid[0]);
				iph200lc.a(attrs, otherAttributes[0]);
			}
		}

        /// <summary>
        /// Attributes go out by value, so the handler can answer only through statusCode.
        /// </summary>
        public virtual void FireDirCreate(String connectionId, String user, String path, SftpFileAttributes attrs, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireDirCreate(connectionId, user, path, attrs.GetFileType(), attrs.GetSize(), attrs.GetOwner(), attrs.GetGroup(), attrs.GetPermissions(), attrs.GetAccessTime(), attrs.GetCreateTime(), attrs.GetModifiedTime(), attrs.GetAttribBits(), attrs.GetAttribBitsValid(), iph200lc.a(attrs), beforeExec, statusCode);
			}
		}

        public void FireDirRemove(string connectionId, string user, string path, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireDirRemove(connectionId, user, path, beforeExec, statusCode);
			}
		}

        public virtual void FireSetAttributes(string connectionId, string user, string path, SftpFileAttributes attrs, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireSetAttributes(connectionId, user, path, attrs.GetFileType(), attrs.GetSize(), attrs.GetOwner(), attrs.GetGroup(), attrs.GetPermissions(), attrs.GetAccessTime(), attrs.GetCreateTime(), attrs.GetModifiedTime(), attrs.GetAttribBits(), attrs.GetAttribBitsValid(), iph200lc.a(attrs), beforeExec, statusCode);
			}
		}

        /// <summary>
        /// handle is a one-slot output the handler may fill, in addition to statusCode.
        /// </summary>
        public virtual void FireFileOpen(string connectionId, string user, string path, int desiredAccess, int openFlags, SftpFileAttributes attrs, string [] handle, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireFileOpen(connectionId, user, path, desiredAccess, openFlags, attrs.GetFileType(), attrs.GetSize(), attrs.GetOwner(), attrs.GetGroup(), attrs.GetPermissions(), attrs.GetAccessTime(), attrs.GetCreateTime(), attrs.GetModifiedTime(), attrs.GetAttribBits(), attrs.GetAttribBitsValid(), iph200lc.a(attrs), handle, beforeExec, statusCode);
			}
		}

        public void FireFileRead(string connectionId, string handle, string path, long offset, int length, int [] statusCode)
	    {
			if (events != null) {
				events.FireFileRead(connectionId, handle, path, offset, length, statusCode);
			}
		}

        public void FireFileWrite(string connectionId, string handle, string path, long offset, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireFileWrite(connectionId, handle, path, offset, beforeExec, statusCode);
			}
		}

        public void FireFileRename(string connectionId, string user, string path, string newPath, int flags, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireFileRename(connectionId, user, path, newPath, flags, beforeExec, statusCode);
			}
		}

        public void FireFileRemove(string connectionId, string user, string path, bool beforeExec, int [] statusCode)
	    {
			if (events != null) {
				events.FireFileRemove(connectionId, user, path, beforeExec, statusCode);
			}
		}
    }
}
