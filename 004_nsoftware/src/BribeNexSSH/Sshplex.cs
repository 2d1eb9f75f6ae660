using System;
using System.ComponentModel;
using System.IO;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	/// <summary>
	/// The Sshplex component executes commands and performs file operations on a remote
	/// server over SSH. Each operation returns an operation ID and reports its completion
	/// through the corresponding event.
	///
	/// Call <i>SSHLogon</i> to connect to the server, using <i>SSHUser</i> and <i>SSHPassword</i>
	/// to authenticate, and <i>SSHLogoff</i> to disconnect. Files are transferred with
	/// <i>Download</i> and <i>Upload</i>. File system operations are also available, such as
	/// <i>ListDirectory</i>, which fires the <i>DirList</i> event for each entry found at the
	/// <i>RemotePath</i>, or <i>CreateFile</i>, which creates a file at the <i>RemotePath</i>.
	/// </summary>
	public class Sshplex : System.ComponentModel.Component, ISshplexEvents, ISSHEvents {
		private iph200lp obj;
		private Object syncObj;

		static Sshplex() {
		}
	  /// <summary>
	  /// The component's default constructor.
	  /// </summary>
		public Sshplex() : this("") {
		}

		/// <summary>
		/// Goes through the string constructor with an empty key, so no license check runs here.
		/// The context is stored only after that constructor has finished.
		/// </summary>
		public Sshplex(System.Object context) : this("") { uiContext = context; } 
      private string asyncMethodName = "";
	  /// <summary>
	  /// The component's constructor.
	  /// </summary>
		public Sshplex(string rtk) {
			
			// These calls set obj to the same values the DefaultValue attributes declare, for
			// example "0600" for FilePermissions, 22 for SSHPort, "none,zlib" for compression and
			// 60 for Timeout. Keep each call and its attribute in step, or the designer will treat
			// a real default as a changed value. The calls run in order, so an iph200kq thrown
			// part-way leaves every later setting at whatever obj starts with.
			try {
				syncObj = new Object();
				// obj has to exist before any of the setters below. It receives this instance and
				// syncObj when it is built.
				obj = new iph200lp(this, syncObj);
				
				obj.d(0);
				
				obj.a("0600");
				
				obj.c("");
				
				obj.dx(0);
				
				obj.a(false);
				
				obj.e("");
				
				obj.d("");
				
				obj.f(2);
				
				obj.z("none,zlib");
				
				obj.aa("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com");
				
				obj.y("");
				
				obj.t("");
				
				obj.j(22);
				
				obj.s("");
				
				obj.a(0L);
				
				obj.dv(60);
				

			} catch(iph200kq) {

		   	}
		
			// A null or empty key skips the check here. The check then runs on the first method
			// call instead, because rtk_pass is still false.
			if(rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

	  /// <summary>
	  /// Shared implementation for the Dispose() pattern.
	  /// </summary>
		private void MyDispose() {
			obj.Dispose();
		}

	  /// <summary>
	  /// The component's overridden Dispose method, provides explicit resource deallocation.
	  /// </summary>
		protected override void Dispose(bool disposing) {
			// The finally block makes base.Dispose run even when disposing obj throws.
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}
		
		private void DoLicenseCheck() {
			try {
				iph200b.a(20, typeof(Sshplex), rtk);
			} 
			catch(iph200a ex) {
				string className = "BribeNex SSH 2020 (Sshplex)";
				string moniker = ex.Message;
				ShowTrialDialog(moniker, className);
				
				rtk_pass = true;
			}
		}
		
		private void ShowTrialDialog(string error, string title) {
		}
		
        private object uiContext;
		private static bool IsAndroid;
		private static System.Reflection.Assembly UIAssembly;

		/// <summary>
		/// Runtime license key (derived automatically from the development license).
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			get {
				// Once a key is cached, it is returned without another lookup.
				if(rtk != null && rtk.Length > 0) {
					return rtk;				
				}
				try {
					int errInfo = 0;
					// If the lookup throws, rtk keeps its earlier value. When that value is null,
					// the getter returns "".
					rtk = iph200b.a(20, typeof(Sshplex), ref errInfo);
				} catch(Exception) {
				}
				if(rtk != null) {
					return rtk;
				}
				return "";
			}
			set {
				// A null or empty value leaves the stored key unchanged, so an empty string cannot
				// clear it.
				if(value != null && value.Length > 0) {
					rtk = value;
				}
				// "-" passes the length test above and is stored first, then replaced here with
				// null. That makes "-" the only value that clears the key.
				if(value == "-") {
					rtk = null;
				}
			}
		}
        private string rtk;
        private bool rtk_pass;

		/// <summary>
		/// Information about the component. Click to visit the product web page.
		/// </summary>
		[DefaultValue("BribeNex SSH 2020 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			// The build number 7928 must match the value that Config returns for "BuildInfo".
			get { return "BribeNex SSH 2020 [Build 7928]"; }
			set {}
		}

		/// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			get {
				// SyncRoot is read from and written to obj. The syncObj field is only the initial
				// object handed to obj's constructor.
				return obj.ek();
			}
			set {
				obj.dg(value);
			}
		}

		/// <summary>
		/// Specifies the Channel Type to be used by the component.
		/// </summary>
		[DefaultValue(SshplexChannelTypes.cstSShell)]
		[Category("SSHPlex")]
		[Description("Specifies the Channel Type to be used by the component.")]
		public SshplexChannelTypes ChannelType { 
			get {
				try {
					// The int from obj is cast to the enum without any range check.
					return (SshplexChannelTypes) obj.b();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.d((int) value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The command to be sent to the remote host.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The command to be sent to the remote host.")]
		public string Command { 
			get {
				try {
					return obj.e();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.b(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// Triggers a connection or disconnection.
		/// </summary>
		[DefaultValue(false)]
		[Category("SSHPlex")]
		[Description("Triggers a connection or disconnection.")]
		public bool Connected { 
			get {
				try {
					return obj.c2();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.ir(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// Collection of entries resulting in the last directory listing.
		/// </summary>
		[Category("SSHPlex")]
		[Description("Collection of entries resulting in the last directory listing.")]
		public DirEntryList DirList { 
			get {
				try {
					// Every read builds a new DirEntryList over obj's current listing, so two
					// reads give two separate wrapper objects.
					return new DirEntryList(obj.m(), true);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The attributes of the RemoteFile .
		/// </summary>
		[Category("SSHPlex")]
		[Description("The attributes of the RemoteFile .")]
		public SFTPFileAttributes FileAttributes {
			get {
				try {
					iph200k9 val;
					val = obj.k();

					// A null from obj stays null instead of becoming an empty wrapper. The setter
					// follows the same rule in reverse.
					return val == null ? null : new SFTPFileAttributes(val);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.a((value == null) ? null : value.Unwrap());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}
		/// <summary>
		/// The designer serializes this property only when it is non-null. Checking that calls the
		/// getter, so obj is queried.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFileAttributes() { return FileAttributes != null; }

		/// <summary>
		/// Returns true if the file specified by RemoteFile exists on the remote server.
		/// </summary>
		[Category("SSHPlex")]
		[DefaultValue(false)]
		[Description("Returns true if the file specified by RemoteFile exists on the remote server.")]
		public bool FileExists { 
			get {
				try {
					return obj.l();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The file permissions for the RemoteFile .
		/// </summary>
		[DefaultValue("0600")]
		[Category("SSHPlex")]
		[Description("The file permissions for the RemoteFile .")]
		public string FilePermissions { 
			get {
				try {
					return obj.d();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.a(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		[Category("SSHPlex")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					iph200f5 val;
					val = obj.j3();

					return val == null ? null : new Firewall(val);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.j4((value == null) ? null : value.Unwrap());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return Firewall != null; }

		/// <summary>
		/// The path to a local file for upload/download.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The path to a local file for upload/download.")]
		public string LocalFile { 
			get {
				try {
					return obj.g();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.c(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost { 
			get {
				try {
					return obj.d0();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.dy(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The TCP port in the local host where the component binds.
		/// </summary>
		[DefaultValue(0)]
		[Category("SSHPlex")]
		[Description("The TCP port in the local host where the component binds.")]
		public int LocalPort { 
			get {
				try {
					return obj.dz();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.dx(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// This collection contains all running operations.
		/// </summary>
		[Category("SSHPlex")]
		[Description("This collection contains all running operations.")]
		public SSHPlexOperationMap Operations { 
			get {
				try {
					return new SSHPlexOperationMap(obj.j());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// Whether or not the component should overwrite files during transfer.
		/// </summary>
		[DefaultValue(false)]
		[Category("SSHPlex")]
		[Description("Whether or not the component should overwrite files during transfer.")]
		public bool Overwrite { 
			get {
				try {
					return obj.f();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.a(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The name of the remote file for uploading, downloading, etc.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The name of the remote file for uploading, downloading, etc.")]
		public string RemoteFile { 
			get {
				try {
					return obj.i();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.e(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The current path in the SSH server.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The current path in the SSH server.")]
		public string RemotePath { 
			get {
				try {
					return obj.h();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.d(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// Instructs the component to accept the server host key that matches the supplied key.
		/// </summary>
		[Category("SSHPlex")]
		[Description("Instructs the component to accept the server host key that matches the supplied key.")]
		public Certificate SSHAcceptServerHostKey {
			get {
				try {
					iph200fd val;
					val = obj.am();

					return val == null ? null : new Certificate(val);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				// The cast to iph200lj picks that type's a overload for the unwrapped certificate.
				try {
					((iph200lj)obj).a((value == null) ? null : value.Unwrap());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSHAcceptServerHostKey() { return SSHAcceptServerHostKey != null; }

		/// <summary>
		/// The authentication method to be used the component when calling SSHLogon .
		/// </summary>
		[Category("SSHPlex")]
		[Description("The authentication method to be used the component when calling SSHLogon .")]
		[DefaultValue(SshplexSSHAuthModes.amPassword)]
		public SshplexSSHAuthModes SSHAuthMode { 
			get {
				try {
					return (SshplexSSHAuthModes) obj.aq();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.f((int) value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// A certificate to be used for authenticating the SSHUser .
		/// </summary>
		[Category("SSHPlex")]
		[Description("A certificate to be used for authenticating the SSHUser .")]
		public Certificate SSHCert {
			get {
				try {
					iph200fd val;
					val = obj.ba();

					return val == null ? null : new Certificate(val);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.b((value == null) ? null : value.Unwrap());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSHCert() { return SSHCert != null; }

		/// <summary>
		/// A comma-separated list containing all allowable compression algorithms.
		/// </summary>
		[DefaultValue("none,zlib")]
		[Category("SSHPlex")]
		[Description("A comma-separated list containing all allowable compression algorithms.")]
		public string SSHCompressionAlgorithms { 
			get {
				try {
					return obj.a3();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.z(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// A comma-separated list containing all allowable encryption algorithms.
		/// </summary>
		[DefaultValue("aes256-ctr,aes192-ctr,aes128-ctr,aes256-cbc,aes192-cbc,aes128-cbc,3des-ctr,3des-cbc,blowfish-cbc,arcfour256,arcfour128,arcfour,cast128-cbc,aes256-gcm@openssh.com,aes128-gcm@openssh.com,chacha20-poly1305@openssh.com")]
		[Category("SSHPlex")]
		[Description("A comma-separated list containing all allowable encryption algorithms.")]
		public string SSHEncryptionAlgorithms { 
			get {
				try {
					return obj.a4();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.aa(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The address of the SSH host.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The address of the SSH host.")]
		public string SSHHost { 
			get {
				try {
					return obj.a0();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.y(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The password for SSH password-based authentication.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The password for SSH password-based authentication.")]
		public string SSHPassword { 
			get {
				try {
					return obj.ap();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.t(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The port on the SSH server where the SSH service is running; by default, 22.
		/// </summary>
		[DefaultValue(22)]
		[Category("SSHPlex")]
		[Description("The port on the SSH server where the SSH service is running; by default, 22.")]
		public int SSHPort { 
			get {
				try {
					return obj.a1();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.j(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The username for SSH authentication.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("The username for SSH authentication.")]
		public string SSHUser { 
			get {
				try {
					return obj.ao();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.s(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// The offset in bytes at which to begin the Upload or Download.
		/// </summary>
		[DefaultValue(0L)]
		[Category("SSHPlex")]
		[Description("The offset in bytes at which to begin the Upload or Download.")]
		public long StartByte { 
			get {
				try {
					return obj.c();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.a(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// A string of data to be sent to the remote host while connected.
		/// </summary>
		[Category("SSHPlex")]
		[Description("A string of data to be sent to the remote host while connected.")]
		public byte[] StdinB { 
			get {
				try {
					// Reads always return a new empty array. The value set here is only passed on
					// to obj and is never kept in this class.
					return new byte[0];
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					// The array is cloned, so changes the caller makes to it afterwards do not
					// alter the data handed to obj. Null is passed through unchanged.
					obj.a((value==null) ? null : (byte[])value.Clone());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// A string of data to be sent to the remote host while connected.
		/// </summary>
		[DefaultValue("")]
		[Category("SSHPlex")]
		[Description("A string of data to be sent to the remote host while connected.")]
		public string Stdin { 
			get {
				try {
					return "";
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					// The string is encoded with obj's charset, the same one the Stdout, Stderr
					// and Transfer event arguments use to decode Text.
					obj.a(nsoftware.core.j2cs.iph200n.a(value, obj.en()));
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}
		public void SetStdin(byte[] value, int offset, int length) {
			try {
				// Only the slice from offset to offset + length is passed on. For example, offset
				// 2 and length 3 on a 10-byte array sends bytes 2, 3 and 4.
				obj.a(iph200ko.j(value, offset, length));
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// A timeout for the component.
		/// </summary>
		[DefaultValue(60)]
		[Category("SSHPlex")]
		[Description("A timeout for the component.")]
		public int Timeout { 
			get {
				try {
					return obj.eb();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
			set {
				try {
					obj.dv(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHSshplexException(e);
				}
			}
		}

		/// <summary>
		/// This method appends the LocalFile to the RemoteFile on the server.
		/// </summary>
		public string Append() {
			// The license check is deferred to the first method call. After that call rtk_pass
			// stays true, so later calls skip it. Every public method below repeats this guard
			// before it touches obj.
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.n();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// Cancel a specific operation, referenced by OperationId.
		/// </summary>
		public void CancelOperation(string operationId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.r(operationId);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// Set or retrieve a configuration setting.
		/// </summary>
		public string Config(string configurationString) {
			// These three keys are answered here, before the license check and without consulting
			// obj. Every other string is passed to obj.
			if(configurationString == "NodeID") {
				return iph200ev.a();
			}

			if(configurationString == "BuildInfo") {
				// This must agree with the build number in About.
				return "20.0.7928";
			}

			if(configurationString == "LicenseInfo") {
				return iph200b.a(20, typeof(Sshplex), rtk, "");
			}

			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.a2(configurationString);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method creates a file with the name specified in the fileName parameter at the remote path.
		/// </summary>
		public string CreateFile(string fileName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.g(fileName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method deletes a file from the remote path.
		/// </summary>
		public string DeleteFile(string fileName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.i(fileName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method processes events in the component's internal queue.
		/// </summary>
		public void DoEvents() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.jl();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method attempts to download the file provided in RemoteFile from the remote host.
		/// </summary>
		public string Download() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.q();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method runs the command given to the host.
		/// </summary>
		public string Execute(string command) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				// Only the command argument is passed to obj. The Command property is not read
				// here.
				return obj.q(command);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method interrupts the current method.
		/// </summary>
		public void Interrupt() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.dw();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method lists the file and directory entries in the path set in RemotePath.
		/// </summary>
		public string ListDirectory() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.s();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method creates a directory on the server.
		/// </summary>
		public string MakeDirectory(string newDir) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.k(newDir);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method removes a directory on the server.
		/// </summary>
		public string RemoveDirectory(string dirName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.m(dirName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method renames the remote file provided in RemoteFile to the new filename given.
		/// </summary>
		public string RenameFile(string newName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.o(newName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method sets the specified file download stream to save downloaded data.
		/// </summary>
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				// The stream is wrapped before obj receives it. From then on, downloaded data goes
				// to that stream.
				obj.a(nsoftware.core.j2cs.iph200p.a(downloadStream));
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method sets the specified file upload stream as the source for uploading data.
		/// </summary>
		public void SetUploadStream(System.IO.Stream uploadStream) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.b(nsoftware.core.j2cs.iph200p.a(uploadStream));
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method logs off from the host.
		/// </summary>
		public void SSHLogoff() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.gy();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method connects the component to the host provided in SSHHost through the port provided in SSHPort.
		/// </summary>
		public void SSHLogon(string SSHHost, int SSHPort) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				// The host and port arguments are what obj receives. The SSHHost and SSHPort
				// properties are not read here.
				obj.b(SSHHost, SSHPort);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method updates the file attributes for the remote file provided in RemoteFile using the values in FileAttributes.
		/// </summary>
		public string UpdateFileAttributes() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.u();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		/// <summary>
		/// This method attempts to upload the file provided in LocalFile to the file given in RemoteFile on the server.
		/// </summary>
		public string Upload() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.w();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHSshplexException(e);
			}
		}

		// This event fires when an Append operation completes.
		public delegate void OnAppendCompleteHandler(object sender, SshplexAppendCompleteEventArgs e);
		[Description("Fired when an Append operation completes.")]
		public event OnAppendCompleteHandler OnAppendComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireAppendComplete(string operationId, int errorCode, string errorDescription, string localFile, string remoteFile, string remotePath) {
			// When no handler is attached, no arguments object is built, nothing is reported and
			// any in/out arrays stay untouched. Every Fire method below follows this pattern.
			if(OnAppendComplete != null) {
				SshplexAppendCompleteEventArgs e = new SshplexAppendCompleteEventArgs();
				// The charset is captured when the event fires, so the Text properties decode with
				// the encoding in effect at that moment.
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnAppendComplete(this , e);
				}
				catch(Exception ex1) {
					// A handler exception is wrapped with code -1 and its message. It is raised
					// through OnError and then handed to obj instead of propagating out of this
					// method. The Fire methods below do the same.
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the AppendComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires immediately after a connection completes (or fails).
		public delegate void OnConnectedHandler(object sender, SshplexConnectedEventArgs e);
		[Description("Fired immediately after a connection completes (or fails).")]
		public event OnConnectedHandler OnConnected;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnected(int statusCode, string description) {
			if(OnConnected != null) {
				SshplexConnectedEventArgs e = new SshplexConnectedEventArgs();
				e.Charset = obj.en();
				e._StatusCode = statusCode;
				e._Description = description;
				try { 
					OnConnected(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Connected event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires to indicate changes in connection state.
		public delegate void OnConnectionStatusHandler(object sender, SshplexConnectionStatusEventArgs e);
		[Description("Fired to indicate changes in connection state.")]
		public event OnConnectionStatusHandler OnConnectionStatus;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
			if(OnConnectionStatus != null) {
				SshplexConnectionStatusEventArgs e = new SshplexConnectionStatusEventArgs();
				e.Charset = obj.en();
				e._ConnectionEvent = connectionEvent;
				e._StatusCode = statusCode;
				e._Description = description;
				try { 
					OnConnectionStatus(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the ConnectionStatus event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the CreateFile operation completes (or fails).
		public delegate void OnCreateFileCompleteHandler(object sender, SshplexCreateFileCompleteEventArgs e);
		[Description("Fired when a CreateFile operation completes (or fails).")]
		public event OnCreateFileCompleteHandler OnCreateFileComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireCreateFileComplete(string operationId, int errorCode, string errorDescription, string remoteFile, string remotePath) {
			if(OnCreateFileComplete != null) {
				SshplexCreateFileCompleteEventArgs e = new SshplexCreateFileCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnCreateFileComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the CreateFileComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the DeleteFile operation completes (or fails).
		public delegate void OnDeleteFileCompleteHandler(object sender, SshplexDeleteFileCompleteEventArgs e);
		[Description("Fired when a DeleteFile operation completes (or fails).")]
		public event OnDeleteFileCompleteHandler OnDeleteFileComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDeleteFileComplete(string operationId, int errorCode, string errorDescription, string remoteFile, string remotePath) {
			if(OnDeleteFileComplete != null) {
				SshplexDeleteFileCompleteEventArgs e = new SshplexDeleteFileCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnDeleteFileComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the DeleteFileComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when a directory entry is received.
		public delegate void OnDirListHandler(object sender, SshplexDirListEventArgs e);
		[Description("Fired when a directory entry is received.")]
		public event OnDirListHandler OnDirList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDirList(string operationId, string dirEntry, string fileName, bool isDir, long fileSize, string fileTime, bool isSymlink) {
			if(OnDirList != null) {
				SshplexDirListEventArgs e = new SshplexDirListEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._DirEntry = dirEntry;
				e._FileName = fileName;
				e._IsDir = isDir;
				e._FileSize = fileSize;
				e._FileTime = fileTime;
				e._IsSymlink = isSymlink;
				try { 
					OnDirList(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the DirList event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when a connection is closed.
		public delegate void OnDisconnectedHandler(object sender, SshplexDisconnectedEventArgs e);
		[Description("Fired when a connection is closed.")]
		public event OnDisconnectedHandler OnDisconnected;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDisconnected(int statusCode, string description) {
			if(OnDisconnected != null) {
				SshplexDisconnectedEventArgs e = new SshplexDisconnectedEventArgs();
				e.Charset = obj.en();
				e._StatusCode = statusCode;
				e._Description = description;
				try { 
					OnDisconnected(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Disconnected event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the Download operation completes (or fails).
		public delegate void OnDownloadCompleteHandler(object sender, SshplexDownloadCompleteEventArgs e);
		[Description("Fired when a Download operation completes (or fails).")]
		public event OnDownloadCompleteHandler OnDownloadComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDownloadComplete(string operationId, int errorCode, string errorDescription, string localFile, string remoteFile, string remotePath) {
			if(OnDownloadComplete != null) {
				SshplexDownloadCompleteEventArgs e = new SshplexDownloadCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnDownloadComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the DownloadComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when a file completes downloading/uploading.
		public delegate void OnEndTransferHandler(object sender, SshplexEndTransferEventArgs e);
		[Description("Fired when a file completes downloading/uploading.")]
		public event OnEndTransferHandler OnEndTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(string operationId, int direction, string localFile, string remoteFile, string remotePath) {
			if(OnEndTransfer != null) {
				SshplexEndTransferEventArgs e = new SshplexEndTransferEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._Direction = direction;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnEndTransfer(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires with information about errors during data delivery.
		public delegate void OnErrorHandler(object sender, SshplexErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(string operationId, int errorCode, string description, string localFile, string remoteFile) {
			if(OnError != null) {
				SshplexErrorEventArgs e = new SshplexErrorEventArgs();
				e.Charset = obj.en();
				e._operationId = operationId;
				e._ErrorCode = errorCode;
				e._Description = description;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				try { 
					OnError(this , e);
				}
				catch(Exception ex1) {
					// ReportEventError is not called here. That call would raise OnError again
					// from inside a failing OnError handler.
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Error event handler: " + ex1.Message);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the Execute operation completes (or fails).
		public delegate void OnExecuteCompleteHandler(object sender, SshplexExecuteCompleteEventArgs e);
		[Description("Fired when an Execute operation completes (or fails).")]
		public event OnExecuteCompleteHandler OnExecuteComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireExecuteComplete(string operationId, int errorCode, string errorDescription, int exitStatus) {
			if(OnExecuteComplete != null) {
				SshplexExecuteCompleteEventArgs e = new SshplexExecuteCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._ExitStatus = exitStatus;
				try { 
					OnExecuteComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the ExecuteComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the ListDirectory operation completes (or fails).
		public delegate void OnListDirectoryCompleteHandler(object sender, SshplexListDirectoryCompleteEventArgs e);
		[Description("Fired when a ListDirectory operation completes (or fails).")]
		public event OnListDirectoryCompleteHandler OnListDirectoryComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireListDirectoryComplete(string operationId, int errorCode, string errorDescription, string remotePath) {
			if(OnListDirectoryComplete != null) {
				SshplexListDirectoryCompleteEventArgs e = new SshplexListDirectoryCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._RemotePath = remotePath;
				try { 
					OnListDirectoryComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the ListDirectoryComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires once for each log message.
		public delegate void OnLogHandler(object sender, SshplexLogEventArgs e);
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if(OnLog != null) {
				SshplexLogEventArgs e = new SshplexLogEventArgs();
				e.Charset = obj.en();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try { 
					OnLog(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Log event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the MakeDirectory operation completes (or fails).
		public delegate void OnMakeDirectoryCompleteHandler(object sender, SshplexMakeDirectoryCompleteEventArgs e);
		[Description("Fired when a MakeDirectory operation completes (or fails).")]
		public event OnMakeDirectoryCompleteHandler OnMakeDirectoryComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMakeDirectoryComplete(string operationId, int errorCode, string errorDescription, string remotePath) {
			if(OnMakeDirectoryComplete != null) {
				SshplexMakeDirectoryCompleteEventArgs e = new SshplexMakeDirectoryCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._RemotePath = remotePath;
				try { 
					OnMakeDirectoryComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the MakeDirectoryComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the RemoveDirectory operation completes (or fails).
		public delegate void OnRemoveDirectoryCompleteHandler(object sender, SshplexRemoveDirectoryCompleteEventArgs e);
		[Description("Fired when a RemoveDirectory operation completes (or fails).")]
		public event OnRemoveDirectoryCompleteHandler OnRemoveDirectoryComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRemoveDirectoryComplete(string operationId, int errorCode, string errorDescription, string directoryName, string remotePath) {
			if(OnRemoveDirectoryComplete != null) {
				SshplexRemoveDirectoryCompleteEventArgs e = new SshplexRemoveDirectoryCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._DirectoryName = directoryName;
				e._RemotePath = remotePath;
				try { 
					OnRemoveDirectoryComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the RemoveDirectoryComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the RenameFile operation completes (or fails).
		public delegate void OnRenameFileCompleteHandler(object sender, SshplexRenameFileCompleteEventArgs e);
		[Description("Fired when a RenameFile operation completes (or fails).")]
		public event OnRenameFileCompleteHandler OnRenameFileComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireRenameFileComplete(string operationId, int errorCode, string errorDescription, string remoteFile, string remotePath, string newFileName) {
			if(OnRenameFileComplete != null) {
				SshplexRenameFileCompleteEventArgs e = new SshplexRenameFileCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				e._NewFileName = newFileName;
				try { 
					OnRenameFileComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the RenameFileComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the component is doing custom authentication.
		public delegate void OnSSHCustomAuthHandler(object sender, SshplexSSHCustomAuthEventArgs e);
		[Description("Fired when the component is doing custom authentication.")]
		public event OnSSHCustomAuthHandler OnSSHCustomAuth;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHCustomAuth(string[] packet) {
			if(OnSSHCustomAuth != null) {
				SshplexSSHCustomAuthEventArgs e = new SshplexSSHCustomAuthEventArgs();
				e.Charset = obj.en();
				// With a handler attached, packet needs at least one element. An empty array
				// throws IndexOutOfRangeException before the handler runs.
				e._Packet = packet[0];
				try { 
					OnSSHCustomAuth(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the SSHCustomAuth event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
				// The handler's Packet is copied back into the one-element array, which is how the
				// caller receives the changed value. This also runs after a handler exception, so
				// whatever Packet held at the throw is returned.
				packet[0] = e._Packet;
			}
		}

		// This event fires when the component receives a request for user input from the server.
		public delegate void OnSSHKeyboardInteractiveHandler(object sender, SshplexSSHKeyboardInteractiveEventArgs e);
		[Description("Fired when the component receives a request for user input from the server.")]
		public event OnSSHKeyboardInteractiveHandler OnSSHKeyboardInteractive;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHKeyboardInteractive(string name, string instructions, string prompt, string[] response, bool echoResponse) {
			if(OnSSHKeyboardInteractive != null) {
				SshplexSSHKeyboardInteractiveEventArgs e = new SshplexSSHKeyboardInteractiveEventArgs();
				e.Charset = obj.en();
				e._Name = name;
				e._Instructions = instructions;
				e._Prompt = prompt;
				// With a handler attached, response must have at least one element. The handler's
				// value is written back into it afterwards.
				e._Response = response[0];
				e._EchoResponse = echoResponse;
				try { 
					OnSSHKeyboardInteractive(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the SSHKeyboardInteractive event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
				// This runs even when the handler threw, so the caller always receives the current
				// Response.
				response[0] = e._Response;
			}
		}

		// This event fires after the server presents its public key to the client.
		public delegate void OnSSHServerAuthenticationHandler(object sender, SshplexSSHServerAuthenticationEventArgs e);
		[Description("Fired after the server presents its public key to the client.")]
		public event OnSSHServerAuthenticationHandler OnSSHServerAuthentication;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHServerAuthentication(byte[] hostKey, string fingerprint, string keyAlgorithm, string certSubject, string certIssuer, string status, bool[] accept) {
			if(OnSSHServerAuthentication != null) {
				SshplexSSHServerAuthenticationEventArgs e = new SshplexSSHServerAuthenticationEventArgs();
				e.Charset = obj.en();
				e._HostKeyB = hostKey;
				e._Fingerprint = fingerprint;
				e._KeyAlgorithm = keyAlgorithm;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// The caller's initial decision is passed in through accept[0]. If the handler
				// leaves Accept alone, that decision is returned unchanged.
				e._Accept = accept[0];
				try { 
					OnSSHServerAuthentication(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the SSHServerAuthentication event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
				// The write-back happens after a handler exception too, so any Accept value set
				// before the throw still takes effect.
				accept[0] = e._Accept;
			}
		}

		// This event shows the progress of the secure connection.
		public delegate void OnSSHStatusHandler(object sender, SshplexSSHStatusEventArgs e);
		[Description("Shows the progress of the secure connection.")]
		public event OnSSHStatusHandler OnSSHStatus;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSHStatus(string message) {
			if(OnSSHStatus != null) {
				SshplexSSHStatusEventArgs e = new SshplexSSHStatusEventArgs();
				e.Charset = obj.en();
				e._Message = message;
				try { 
					OnSSHStatus(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the SSHStatus event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when a file starts downloading/uploading.
		public delegate void OnStartTransferHandler(object sender, SshplexStartTransferEventArgs e);
		[Description("Fired when a file starts downloading/uploading.")]
		public event OnStartTransferHandler OnStartTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(string operationId, int direction, string localFile, string remoteFile, string remotePath, string[] filePermissions) {
			if(OnStartTransfer != null) {
				SshplexStartTransferEventArgs e = new SshplexStartTransferEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._Direction = direction;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				// FilePermissions starts from the caller's value. Whatever the handler sets is
				// written back below and returned through the array.
				e._FilePermissions = filePermissions[0];
				try { 
					OnStartTransfer(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
				filePermissions[0] = e._FilePermissions;
			}
		}

		// This event fires when data (complete lines) come in through the stderr stream.
		public delegate void OnStderrHandler(object sender, SshplexStderrEventArgs e);
		[Description("Fired when data (complete lines) come in through stderr.")]
		public event OnStderrHandler OnStderr;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStderr(string operationId, byte[] text) {
			if(OnStderr != null) {
				SshplexStderrEventArgs e = new SshplexStderrEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._TextB = text;
				try { 
					OnStderr(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Stderr event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when data (complete lines) come in through the stdout stream.
		public delegate void OnStdoutHandler(object sender, SshplexStdoutEventArgs e);
		[Description("Fired when data (complete lines) come in through stdout.")]
		public event OnStdoutHandler OnStdout;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStdout(string operationId, byte[] text) {
			if(OnStdout != null) {
				SshplexStdoutEventArgs e = new SshplexStdoutEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._TextB = text;
				try { 
					OnStdout(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Stdout event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires during a file transfer.
		public delegate void OnTransferHandler(object sender, SshplexTransferEventArgs e);
		[Description("Fired during file download/upload.")]
		public event OnTransferHandler OnTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(string operationId, int direction, string localFile, string remoteFile, string remotePath, long bytesTransferred, int percentDone, byte[] text, bool[] cancel) {
			if(OnTransfer != null) {
				SshplexTransferEventArgs e = new SshplexTransferEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._Direction = direction;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				// The caller reads cancel[0] after this method returns. Setting Cancel to true in
				// the handler is the only way this event passes a stop request back.
				e._Cancel = cancel[0];
				try { 
					OnTransfer(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the Transfer event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
				// This is copied back even after a handler exception.
				cancel[0] = e._Cancel;
			}
		}

		// This event fires when the UpdateFileAttributes operation completes (or fails).
		public delegate void OnUpdateFileAttributesCompleteHandler(object sender, SshplexUpdateFileAttributesCompleteEventArgs e);
		[Description("Fired when a UpdateFileAttributes operation completes (or fails).")]
		public event OnUpdateFileAttributesCompleteHandler OnUpdateFileAttributesComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireUpdateFileAttributesComplete(string operationId, int errorCode, string errorDescription, string remoteFile, string remotePath) {
			if(OnUpdateFileAttributesComplete != null) {
				SshplexUpdateFileAttributesCompleteEventArgs e = new SshplexUpdateFileAttributesCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnUpdateFileAttributesComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the UpdateFileAttributesComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		// This event fires when the Upload operation completes (or fails).
		public delegate void OnUploadCompleteHandler(object sender, SshplexUploadCompleteEventArgs e);
		[Description("Fired when an Upload operation completes (or fails).")]
		public event OnUploadCompleteHandler OnUploadComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireUploadComplete(string operationId, int errorCode, string errorDescription, string localFile, string remoteFile, string remotePath) {
			if(OnUploadComplete != null) {
				SshplexUploadCompleteEventArgs e = new SshplexUploadCompleteEventArgs();
				e.Charset = obj.en();
				e._OperationId = operationId;
				e._ErrorCode = errorCode;
				e._ErrorDescription = errorDescription;
				e._LocalFile = localFile;
				e._RemoteFile = remoteFile;
				e._RemotePath = remotePath;
				try { 
					OnUploadComplete(this , e);
				}
				catch(Exception ex1) {
					iph200kq ex = new iph200kq(ex1, -1, "An unhandled error occurred in the UploadComplete event handler: " + ex1.Message);
					ReportEventError(ex);
					((iph200kl)obj).a((Exception)ex);
				}
			}
		}

		/// <summary>
		/// Only the error code and description are set here. The operation ID, file names and
		/// Charset stay unset in the OnError arguments. An exception thrown by an OnError handler
		/// is not caught in this method, so it leaves the Fire method that called it.
		/// </summary>
		private void ReportEventError(iph200kq ce) {
			if(OnError != null) {
				SshplexErrorEventArgs ee = new SshplexErrorEventArgs();
				ee._ErrorCode = ce.a();
				ee._Description = ce.b();
				OnError(this, ee);
			}
		}

	}
}
