/*
 * Wraps one ics200nw instance as a designer-visible cloud storage component. Its properties and
 * methods forward to that instance, and each ics200ee it throws is rethrown as
 * ZenleRixCloudstorageException. The instance passes itself to ics200nw at construction, and the
 * public Fire methods turn raw callback values into typed event args, raise the matching event,
 * and route handler exceptions back through OnError and obj.b. Config and each file, directory,
 * stream and control method first runs a one-time check gated by rtk_pass; property accessors
 * don't. Each Async method runs on a thread-pool task, allows one pending async call per instance
 * through asyncMethodName, and reports its outcome through a Completed event or a faulted task.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
	/// <summary>
	/// Implements both event interfaces and passes itself, with syncObj, to ics200nw. The public
	/// Fire methods, hidden from editors, are where callback values become typed events.
	/// </summary>
	public class Cloudstorage : System.ComponentModel.Component, nsoftware.core.ICloudstorageEvents,
		nsoftware.core.ISSLEvents {
		// the target object, which does all the real work.
		private nsoftware.core.ics200nw obj;
		/// <summary>
		/// Created once per instance in the constructor, before ics200nw is built, and handed to
		/// it; after construction this class never reads it again.
		/// </summary>
		private object syncObj;

		// the end user's license key (if any)
		private string rtk;
		/// <summary>
		/// False until the check has run. Every gated method tests it, so the check runs at most
		/// once per instance. If DoLicenseCheck throws anything other than ics200a, the caller's
		/// assignment is skipped, the flag stays false, and the next gated call retries.
		/// </summary>
		private bool rtk_pass;
		private object uiContext;
		private static bool IsAndroid;
		private static System.Reflection.Assembly UIAssembly;
		
	    /// <summary>
		/// Constructs a new Cloudstorage object with an empty serial key.
		/// </summary>
	    public Cloudstorage() : this(""){
	    }

	    /// <summary>
	    /// Constructs a new Cloudstorage object with a UI context.
        /// </summary>
        /// <param name="context">the UI context to keep with the component</param>
        public Cloudstorage(object context) : this ("") {
            this.uiContext = context;
        }

        /// <summary>
        /// Name of the pending async method, or empty when none is pending. Every Async method
        /// refuses to start while it is non-empty, and its worker clears it in a finally block, so
        /// a failed run still frees the slot. Synchronous methods never consult it.
        /// </summary>
        private string asyncMethodName = "";

        /// <summary>
        /// The two other constructors chain here with an empty key, so for them the check is
        /// deferred to the first gated method call.
        /// </summary>
        public Cloudstorage(string rtk) {
			// Must exist before ics200nw is constructed, because it is passed into that
			// constructor.
			syncObj = new object();
			try {
				obj = new nsoftware.core.ics200nw(this, syncObj);
				// These are the same calls the setters of Authorization, LocalFile, Overwrite,
				// RemoteFile, RemotePath and Timeout make, with the values those properties
				// declare as DefaultValue ("", false, 60). obj.a(0) binds to the int overload,
				// which the EncryptionAlgorithm setter also uses.
				obj.e("");
				obj.a(0);
				obj.i("");
				obj.a(false);
				obj.k("");
				obj.l("");
				obj.cx(60);
			}
			catch (nsoftware.core.ics200ee __ex){
			}
			// A null or empty key skips both the store and the immediate check. With a key such as
			// "k1", rtk becomes "k1", the check runs now, and rtk_pass is set so later gated
			// methods skip it.
			if (rtk != null && rtk.Length > 0) {
				this.rtk = (string) rtk;
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
			}
		}

		/// <summary>
		/// Disposes only the wrapped object; the fields of this class are left as they are.
		/// </summary>
		private void MyDispose(){
			obj.Dispose();
		}

		/// <summary>
		/// Calls MyDispose whatever the disposing flag is. base.Dispose sits in finally, so the
		/// component's own disposal still runs if obj.Dispose throws.
		/// </summary>
		protected override void Dispose(bool disposing){
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Passes this type and the stored key to ics200b.a. The returned value is discarded, so
		/// only whether the call throws matters. An ics200a leads to ShowTrialDialog and sets
		/// rtk_pass; any other exception escapes to the caller.
		/// </summary>
		private void DoLicenseCheck() {
			try {
				nsoftware.core.ics200b c = nsoftware.core.ics200b.a(30, typeof(ZenleRix.Cloudstorage), this.rtk);
			}
			catch (nsoftware.core.ics200a __ex){
				string title = "ZenleRix 2020 (Cloudstorage)";
				string message = __ex.Message;
				ShowTrialDialog(message, title);
				rtk_pass = true;
			}
		}

		private void ShowTrialDialog(string error, string title) {
		}



		/// <summary>
		/// Displays license information, and allows assignment of a runtime license.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// Returns the stored key when it is non-empty. Otherwise it asks ics200b.a for one and
			// stores the result in rtk. It falls back to "" when that result is null or the call
			// throws; any exception from it is discarded.
			get {
				if (rtk != null && rtk.Length > 0) {
					return rtk;
				}

				try {
					int __flags = 0;
					// Only a non-empty result short-circuits later reads. An empty string is
					// stored, but it fails the length test, so the next read calls ics200b.a
					// again.
					rtk = (string) nsoftware.core.ics200b.a(30, typeof(ZenleRix.Cloudstorage), ref __flags);
				}
				catch (System.Exception __ex) {
				}

				if (rtk != null) {
					return rtk;
				}
				return "";
			}
			// Null and empty values leave rtk unchanged. "-" first passes the length test and is
			// stored, then the second test clears rtk to null, so the next get falls through to
			// the ics200b lookup. Example: setting "abc" stores it, and a later "" keeps "abc".
			// rtk_pass is not touched, so a check already run isn't redone with the new key.
			set {
				if (value != null && value.Length > 0) {
					rtk = (string) value;
				}

				if (value == "-"){
					rtk = null;
				}
			}
		}

		/// <summary>
		/// Information about the component. Click to visit the product web page.
		/// </summary>
		[DefaultValue("ZenleRix 2020 - www.componentvendor.example"), Description("Information about the component. Click to visit the product web page.")]
		public string About {
			// Returns a fixed string; the setter below discards whatever is assigned.
			get {
				return "ZenleRix 2020 [Build 7803]";
			}
			set {
			}
		}

		/// <summary>
		/// Fired when a directory entry is received.
		/// </summary>
		[Description("Fired when a directory entry is received.")]
		public event Cloudstorage.OnDirListHandler OnDirList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDirList(string fileName, bool isDir, long fileSize, string fileTime) {
			// Args are built only when a handler is attached, so obj.gl() isn't called with no
			// subscribers. A handler exception is wrapped in an ics200ee with code -1, reported
			// through ReportEventError, then passed to obj.b; it does not propagate out of the
			// catch as-is.
			if (this.OnDirList != null) {
				CloudstorageDirListEventArgs e = new CloudstorageDirListEventArgs();
				e.Charset = obj.gl();
				e._FileName = (string) fileName;
				e._IsDir = (bool) isDir;
				e._FileSize = (long) fileSize;
				e._FileTime = (string) fileTime;
				try {
					this.OnDirList(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the DirList event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Fired when a document finishes transferring.
		/// </summary>
		[Description("Fired when a document finishes transferring.")]
		public event Cloudstorage.OnEndTransferHandler OnEndTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			// Same pattern as FireDirList; direction passes through unchanged as an int.
			if (this.OnEndTransfer != null) {
				CloudstorageEndTransferEventArgs e = new CloudstorageEndTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = (int) direction;
				try {
					this.OnEndTransfer(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		[Description("Information about errors during data delivery.")]
		public event Cloudstorage.OnErrorHandler OnError;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			// Builds the args the same way as the other Fire methods, including Charset from
			// obj.gl().
			if (this.OnError != null) {
				CloudstorageErrorEventArgs e = new CloudstorageErrorEventArgs();
				e.Charset = obj.gl();
				e._ErrorCode = (int) errorCode;
				e._Description = (string) description;
				try {
					this.OnError(this, e);
				}
				catch (System.Exception __ex) {
					// Unlike the other Fire methods, the catch here doesn't call ReportEventError,
					// which would invoke this same OnError handler again. The wrapped error only
					// goes to obj.b.
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the Error event handler: " + __ex.Message);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Fires once for each log message.
		/// </summary>
		[Description("Fires once for each log message.")]
		public event Cloudstorage.OnLogHandler OnLog;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			// logLevel, message and logType are copied into the args as given; no filtering by
			// level happens here.
			if (this.OnLog != null) {
				CloudstorageLogEventArgs e = new CloudstorageLogEventArgs();
				e.Charset = obj.gl();
				e._LogLevel = (int) logLevel;
				e._Message = (string) message;
				e._LogType = (string) logType;
				try {
					this.OnLog(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the Log event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Fires during an upload or download to indicate transfer progress.
		/// </summary>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event Cloudstorage.OnProgressHandler OnProgress;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			// percentDone arrives already computed and is passed through; nothing here derives it
			// from bytesTransferred and totalBytes.
			if (this.OnProgress != null) {
				CloudstorageProgressEventArgs e = new CloudstorageProgressEventArgs();
				e.Charset = obj.gl();
				e._Direction = (int) direction;
				e._BytesTransferred = (long) bytesTransferred;
				e._TotalBytes = (long) totalBytes;
				e._PercentDone = (int) percentDone;
				try {
					this.OnProgress(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the Progress event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event Cloudstorage.OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			// accept works as a one-element in/out slot between the caller and the event handler.
			if (this.OnSSLServerAuthentication != null) {
				CloudstorageSSLServerAuthenticationEventArgs e = new CloudstorageSSLServerAuthenticationEventArgs();
				e.Charset = obj.gl();
				e._CertEncodedB = (byte[]) certEncoded;
				e._CertSubject = (string) certSubject;
				e._CertIssuer = (string) certIssuer;
				e._Status = (string) status;
				// Element 0 seeds e.Accept. The array must hold at least one element, or this line
				// throws IndexOutOfRangeException before the handler runs.
				e._Accept = (bool) accept[0];
				try {
					this.OnSSLServerAuthentication(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
				// Copied back after the try/catch, so a value a handler set before throwing still
				// reaches the caller through accept[0]. With no handler attached, accept[0] is
				// left as it was.
				accept[0] = (bool) e._Accept;
			}
		}

		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		[Description("Shows the progress of the secure connection.")]
		public event Cloudstorage.OnSSLStatusHandler OnSSLStatus;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			// Same pattern as FireDirList, with the status message as the only payload.
			if (this.OnSSLStatus != null) {
				CloudstorageSSLStatusEventArgs e = new CloudstorageSSLStatusEventArgs();
				e.Charset = obj.gl();
				e._Message = (string) message;
				try {
					this.OnSSLStatus(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Fired when a document starts transferring (after the headers).
		/// </summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event Cloudstorage.OnStartTransferHandler OnStartTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			// Same pattern as FireEndTransfer; StartTransfer and EndTransfer share the int
			// direction payload.
			if (this.OnStartTransfer != null) {
				CloudstorageStartTransferEventArgs e = new CloudstorageStartTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = (int) direction;
				try {
					this.OnStartTransfer(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Fired while a document transfers (delivers document).
		/// </summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event Cloudstorage.OnTransferHandler OnTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			// Same pattern as FireDirList. The text bytes are assigned as the array reference
			// passed in.
			if (this.OnTransfer != null) {
				CloudstorageTransferEventArgs e = new CloudstorageTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = (int) direction;
				e._BytesTransferred = (long) bytesTransferred;
				e._PercentDone = (int) percentDone;
				e._TextB = (byte[]) text;
				try {
					this.OnTransfer(this, e);
				}
				catch (System.Exception __ex) {
					nsoftware.core.ics200ee __ce = new nsoftware.core.ics200ee(__ex, -1, "An unhandled error occurred in the Transfer event handler: " + __ex.Message);
					ReportEventError(__ce);
					obj.b(__ce);
				}
			}
		}

		/// <summary>
		/// Raises OnError on the current thread with the values ce.a() and ce.b() return. Unlike
		/// the Fire methods, it sets no Charset on the args. It does nothing when no OnError
		/// handler is attached.
		/// </summary>
		private void ReportEventError(nsoftware.core.ics200ee ce) {
			if (OnError != null) {
				CloudstorageErrorEventArgs errorArgs = new CloudstorageErrorEventArgs();
				errorArgs._ErrorCode = (int) ce.a();
				errorArgs._Description = (string) ce.b();
				OnError(this, errorArgs);
			}
		}
		/// <summary>
		/// This event is fired whenever the file delete completes.
		/// </summary>
		public event Cloudstorage.OnDeleteFileCompletedHandler DeleteFileCompleted;
		/// <summary>
		/// This event is fired when the download completes.
		/// </summary>
		public event Cloudstorage.OnDownloadCompletedHandler DownloadCompleted;
		/// <summary>
		/// This event is fired whenever the directory contents get listed.
		/// </summary>
		public event Cloudstorage.OnListDirectoryCompletedHandler ListDirectoryCompleted;
		/// <summary>
		/// This event is fired whenever the directory is created.
		/// </summary>
		public event Cloudstorage.OnMakeDirectoryCompletedHandler MakeDirectoryCompleted;
		/// <summary>
		/// This event is fired whenever the directory is removed.
		/// </summary>
		public event Cloudstorage.OnRemoveDirectoryCompletedHandler RemoveDirectoryCompleted;
		/// <summary>
		/// This event is fired whenever the file is renamed.
		/// </summary>
		public event Cloudstorage.OnRenameFileCompletedHandler RenameFileCompleted;
		/// <summary>
		/// This event is fired when the upload completes.
		/// </summary>
		public event Cloudstorage.OnUploadCompletedHandler UploadCompleted;

	    /// <summary>
		/// Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			get {
				// Forwards to obj in both directions; the syncObj field is not consulted here.
				return obj.gi();
			}
			set {
				obj.cg(value);
			}
		}

		/// <summary>
		/// Account credentials.
		/// </summary>
		[Category("CloudStorage"), Description("Account credentials.")]
		public CloudStorageAccount Account {
			// Each read wraps obj.ai() in a new CloudStorageAccount, so two reads give distinct
			// wrapper objects; a null from obj stays null.
			get {
				try {
					nsoftware.core.ics200nx __owndata = obj.ai();
					return __owndata == null ? null : new CloudStorageAccount(__owndata);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// A null value is passed on as null rather than unwrapped.
					obj.a((value == null) ? null : value.Unwrap());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccount() {
			return (Account != null); 
		}

		/// <summary>
		/// OAuth 2.0 Authorization Token.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("OAuth 2.0 Authorization Token.")]
		public string Authorization {
			get {
				try {
					return (string) (obj.p());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.e(value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// Collection of entries resulting in the last directory listing.
		/// </summary>
		[Category("CloudStorage"), Description("Collection of entries resulting in the last directory listing.")]
		public CSDirEntryList DirList {
			get {
				try {
					// Builds a new CSDirEntryList around obj.aj() on every read; the property has
					// no setter.
					return new CSDirEntryList(obj.aj(), true);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// The encryption algorithm.
		/// </summary>
		[DefaultValue(CloudstorageEncryptionAlgorithms.eaAES), Category("CloudStorage"), Description("The encryption algorithm.")]
		public CloudstorageEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
					// The int is cast without a range check, so a value outside the enum's named
					// members comes back as that bare number.
					return (CloudstorageEncryptionAlgorithms) (obj.r());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// The enum's underlying int goes to obj.a(int), the same overload the
					// constructor calls with 0.
					obj.a((int) value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// The encryption password.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("The encryption password.")]
		public string EncryptionPassword {
			get {
				try {
					return (string) (obj.w());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.h(value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		[Category("CloudStorage"), Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					nsoftware.core.ics200em __owndata = obj.ak();
					// Like Account, each read creates a new wrapper, and a null from obj stays
					// null.
					return __owndata == null ? null : new Firewall(__owndata);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.a((value == null) ? null : value.Unwrap());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() {
			return (Firewall != null); 
		}

		/// <summary>
		/// The current status of the component.
		/// </summary>
		[DefaultValue(true), Category("CloudStorage"), Description("The current status of the component.")]
		public bool Idle {
			get {
				try {
					// Read-only; DefaultValue(true) is designer metadata and sets nothing.
					return (bool) (obj.y());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// The location of the local file.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("The location of the local file.")]
		public string LocalFile {
			get {
				try {
					return (string) (obj.z());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.i(value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost {
			get {
				try {
					return (string) (obj.ac());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.j(value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// Whether to overwrite the local or remote file.
		/// </summary>
		[DefaultValue(false), Category("CloudStorage"), Description("Whether to overwrite the local or remote file.")]
		public bool Overwrite {
			get {
				try {
					return (bool) (obj.ad());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// The bool cast selects obj.a(bool) among the several a overloads.
					obj.a((bool) value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		[Category("CloudStorage"), Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					nsoftware.core.ics200ey __owndata = obj.al();
					// Like Account, each read creates a new wrapper, and a null from obj stays
					// null.
					return __owndata == null ? null : new Proxy(__owndata);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.a((value == null) ? null : value.Unwrap());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() {
			// Same convention as ShouldSerializeAccount, applied to Proxy.
			return (Proxy != null); 
		}

		/// <summary>
		/// The name of the remote file.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("The name of the remote file.")]
		public string RemoteFile {
			get {
				try {
					return (string) (obj.ae());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.k(value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// The current path on the server.
		/// </summary>
		[DefaultValue(""), Category("CloudStorage"), Description("The current path on the server.")]
		public string RemotePath {
			get {
				try {
					return (string) (obj.af());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.l(value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// The storage service provider.
		/// </summary>
		[DefaultValue(CloudstorageServiceProviders.spAmazonS3), Category("CloudStorage"), Description("The storage service provider.")]
		public CloudstorageServiceProviders ServiceProvider {
			get {
				try {
					// The int from obj.ag() is cast without a range check, as
					// EncryptionAlgorithm's is.
					return (CloudstorageServiceProviders) (obj.ag());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// This setter uses obj.b(int), while EncryptionAlgorithm uses obj.a(int).
					obj.b((int) value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[Category("CloudStorage"), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					// The three certificate getters read am, an and ao respectively, and each
					// wraps a non-null result in a new Certificate.
					nsoftware.core.ics200fl __owndata = obj.am();
					return __owndata == null ? null : new Certificate(__owndata);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					obj.a((value == null) ? null : value.Unwrap());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() {
			return (SSLAcceptServerCert != null);
		}

		/// <summary>
		/// The certificate to be used during SSL negotiation.
		/// </summary>
		[Category("CloudStorage"), Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					nsoftware.core.ics200fl __owndata = obj.an();
					return __owndata == null ? null : new Certificate(__owndata);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// SSLCert is set through obj.b, while SSLAcceptServerCert uses obj.a with the
					// same unwrapped type.
					obj.b((value == null) ? null : value.Unwrap());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() {
			return (SSLCert != null);
		}

		/// <summary>
		/// The server certificate for the last established connection.
		/// </summary>
		[Category("CloudStorage"), Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get {
				try {
					nsoftware.core.ics200fl __owndata = obj.ao();
					return __owndata == null ? null : new Certificate(__owndata);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() {
			// Always false, so the designer never serializes this read-only certificate.
			return false;
		}

		/// <summary>
		/// The byte offset from which to start download.
		/// </summary>
		[DefaultValue(0L), Category("CloudStorage"), Description("The byte offset from which to start download.")]
		public long StartByte {
			get {
				try {
					return (long) (obj.ah());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// The explicit long cast selects obj.a(long) rather than obj.a(int).
					obj.a((long) value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		/// <summary>
		/// A timeout for the component.
		/// </summary>
		[DefaultValue(60), Category("CloudStorage"), Description("A timeout for the component.")]
		public int Timeout {
			get {
				try {
					return (int) (obj.f5());
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
			set {
				try {
					// DefaultValue 60 matches the obj.cx(60) call in the constructor.
					obj.cx((int) value);
				}
				catch (nsoftware.core.ics200ee __ex) {
					throw new ZenleRixCloudstorageException(__ex);
				}
			}
		}

		public string Config(string configurationString) {
			// Comparisons are exact and case-sensitive. "BuildInfo" returns a fixed string here,
			// but "buildinfo" falls through to obj.b0 after the check.
			if (configurationString == "NodeID") {
				return nsoftware.core.ics200ek.a();
			}
			if (configurationString == "BuildInfo") {
				return "20.0.7803";
			}
			if (configurationString == "LicenseInfo") {
				// Passes rtk as stored, which may be null when no key was given or after
				// RuntimeLicense was set to "-".
				return (string) nsoftware.core.ics200b.a(30, typeof(ZenleRix.Cloudstorage), rtk, "");
			}

			// Only keys other than the three above reach the one-time check.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				return (string) obj.b0((string) configurationString);
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}

		/// <summary>
		/// Deletes the remote file.
		/// </summary>
		public void DeleteFile(string fileName) {
			// The synchronous path runs on the calling thread, ignores asyncMethodName, and raises
			// no Completed event.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.m((string) fileName);
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		public System.Threading.Tasks.Task DeleteFileAsync(string fileName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			// Checked on the calling thread before any task starts, so a second call throws
			// InvalidOperationException synchronously rather than returning a faulted task.
			// Example: with DownloadAsync pending, DeleteFileAsync throws naming 'DownloadAsync'.
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "DeleteFileAsync";
			// The work runs on a thread-pool thread. With a DeleteFileCompleted handler attached,
			// errors from the worker reach the caller only through that event's error code and
			// description; with none, they fault the returned task.
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.m(fileName);
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					if (DeleteFileCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					// Cleared before the completed event is raised, so a handler can start another
					// async call from inside the event.
					this.asyncMethodName = "";
					// If no handler is attached, an error has faulted the task above.
					if (DeleteFileCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							// ErrorCode and Description are filled only on failure; on success the
							// args keep their initial values.
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						DeleteFileCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		/// Downloads the contents of the remote file.
		/// </summary>
		public void Download() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.aq();
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		/// <summary>
		/// Same structure as DeleteFileAsync, running obj.aq() on the worker.
		/// </summary>
		public System.Threading.Tasks.Task DownloadAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "DownloadAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.aq();
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					// With no DownloadCompleted handler, the exception faults the returned task;
					// the finally block still clears asyncMethodName before it propagates.
					if (DownloadCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					this.asyncMethodName = "";
					if (DownloadCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						// Raised on the thread-pool thread, not on the thread that called
						// DownloadAsync.
						DownloadCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		/// Interrupts the current action.
		/// </summary>
		public void Interrupt() {
			// Has no async counterpart and doesn't check asyncMethodName, so it can be called
			// while an async operation is pending.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.cy();
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}

		/// <summary>
		/// Lists the current contents of the remote directory.
		/// </summary>
		public void ListDirectory() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.ar();
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		/// <summary>
		/// Same structure as DeleteFileAsync, running obj.ar() on the worker.
		/// </summary>
		public System.Threading.Tasks.Task ListDirectoryAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "ListDirectoryAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.ar();
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					if (ListDirectoryCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					this.asyncMethodName = "";
					// Raised on the worker thread after asyncMethodName is cleared.
					if (ListDirectoryCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						ListDirectoryCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		/// Creates a new directory.
		/// </summary>
		public void MakeDirectory(string newDir) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.n((string) newDir);
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		/// <summary>
		/// newDir is captured by the lambda, so the worker uses the string passed at call time.
		/// </summary>
		public System.Threading.Tasks.Task MakeDirectoryAsync(string newDir) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "MakeDirectoryAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.n(newDir);
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					// Without a MakeDirectoryCompleted handler, the failure surfaces only as the
					// returned task's exception.
					if (MakeDirectoryCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					this.asyncMethodName = "";
					if (MakeDirectoryCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						MakeDirectoryCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		/// Removes a directory.
		/// </summary>
		public void RemoveDirectory(string dirName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.o((string) dirName);
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		/// <summary>
		/// Same structure as DeleteFileAsync, running obj.o(dirName) on the worker.
		/// </summary>
		public System.Threading.Tasks.Task RemoveDirectoryAsync(string dirName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "RemoveDirectoryAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.o(dirName);
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					if (RemoveDirectoryCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					this.asyncMethodName = "";
					if (RemoveDirectoryCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						RemoveDirectoryCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		/// Renames a remote file to the specified name.
		/// </summary>
		public void RenameFile(string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// obj.p(string) here is a different overload from the parameterless obj.p() the
				// Authorization getter reads.
				obj.p((string) newName);
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		/// <summary>
		/// Same structure as DeleteFileAsync, running obj.p(newName) on the worker.
		/// </summary>
		public System.Threading.Tasks.Task RenameFileAsync(string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "RenameFileAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.p(newName);
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					if (RenameFileCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					this.asyncMethodName = "";
					if (RenameFileCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						RenameFileCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		/// Resets the component.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// Forwards only to obj.ap(); rtk, rtk_pass and asyncMethodName are not changed by
				// this method.
				obj.ap();
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}

		/// <summary>
		/// Sets the stream used for downloads.
		/// </summary>
		/// <param name="downloadStream">The stream used for downloads.</param>
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// Wraps the .NET stream with ics200m.a before handing it to obj.a; this method
				// neither disposes nor repositions the stream.
				obj.a((nsoftware.core.j2cs.ics200m) nsoftware.core.j2cs.ics200m.a((System.IO.Stream) downloadStream));
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}

		/// <summary>
		/// Sets the stream used for uploads.
		/// </summary>
		/// <param name="uploadStream">The stream used for uploads.</param>
		public void SetUploadStream(System.IO.Stream uploadStream) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// Uses obj.b where downloads use obj.a; both take the same ics200m wrapper type.
				obj.b((nsoftware.core.j2cs.ics200m) nsoftware.core.j2cs.ics200m.a((System.IO.Stream) uploadStream));
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}

		/// <summary>
		/// Uploads data to the remote file.
		/// </summary>
		public void Upload() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// The @ prefix lets the C# keyword "as" serve as a method name.
				obj.@as();
			}
			catch (nsoftware.core.ics200ee __ex){
				throw new ZenleRixCloudstorageException(__ex);
			}
		}
		/// <summary>
		/// Same structure as DeleteFileAsync, running obj.@as() on the worker.
		/// </summary>
		public System.Threading.Tasks.Task UploadAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			this.asyncMethodName = "UploadAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee __ce = null;
				try {
					obj.@as();
				}
				catch (nsoftware.core.ics200ee __ex) {
					__ce = __ex;
					if (UploadCompleted == null) throw new ZenleRixCloudstorageException(__ex);
				}
				finally {
					// Cleared before UploadCompleted is raised, so the handler can start another
					// async call.
					this.asyncMethodName = "";
					if (UploadCompleted != null) {
						CloudstorageAsyncCompletedEventArgs e = new CloudstorageAsyncCompletedEventArgs();
						if (__ce != null) {
							e._ErrorCode = __ce.a();
							e._Description = __ce.b();
						}
						UploadCompleted(this, e);
					}
				}
			});
		}

		static Cloudstorage(){
		}

		/// <summary>
		/// All seven Completed events share CloudstorageAsyncCompletedEventArgs; each of the other
		/// delegates has its own args type.
		/// </summary>
		public delegate void OnDeleteFileCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
		public delegate void OnDirListHandler(object sender, CloudstorageDirListEventArgs e);
		public delegate void OnDownloadCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
		public delegate void OnEndTransferHandler(object sender, CloudstorageEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, CloudstorageErrorEventArgs e);
		public delegate void OnListDirectoryCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
		public delegate void OnLogHandler(object sender, CloudstorageLogEventArgs e);
		public delegate void OnMakeDirectoryCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
		public delegate void OnProgressHandler(object sender, CloudstorageProgressEventArgs e);
		public delegate void OnRemoveDirectoryCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
		public delegate void OnRenameFileCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, CloudstorageSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, CloudstorageSSLStatusEventArgs e);
		public delegate void OnStartTransferHandler(object sender, CloudstorageStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, CloudstorageTransferEventArgs e);
		public delegate void OnUploadCompletedHandler(object sender, CloudstorageAsyncCompletedEventArgs e);
	}
}
