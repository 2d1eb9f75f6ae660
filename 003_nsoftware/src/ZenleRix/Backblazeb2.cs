/*
 * Exposes an inner ics200mz object as a designer-visible component with typed properties, one
 * method per B2 operation and .NET events. Each public call first passes a lazy license gate,
 * which is DoLicenseCheck guarded by rtk_pass, and then hands its arguments to one overload on
 * obj. The object receives this at construction and can call the public Fire* methods; these copy
 * callback values into a new args object, raise the matching On* event, and send handler
 * exceptions through OnError and back into obj. Each Async twin runs the same inner call through
 * Task.Run. asyncMethodName allows only one pending Async call at a time, and a per-operation
 * Completed event carries the outcome instead of a thrown exception.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	/// <summary>
	/// Component wrapper that forwards every property and method to the inner object and turns its
	/// ics200ee errors into ZenleRixBackblazeb2Exception. The class also implements the event
	/// interfaces, so the inner object calls back into the Fire* methods below.
	/// </summary>
	public class Backblazeb2 : System.ComponentModel.Component, IBackblazeb2Events, ICloudbaseEvents, ISSLEvents {
		/// <summary>
		/// The single inner object. Properties and methods forward to it, every Fire* method reads
		/// its charset from gl(), and MyDispose disposes it. Several members cast it to ics200d9,
		/// ics200ep, ics200j9 or ics200lt to reach further calls, so any object placed here must
		/// satisfy all of those casts, or those members throw InvalidCastException.
		/// </summary>
		private ics200mz obj;
		/// <summary>
		/// Created once per instance and passed only to the ics200mz constructor. Nothing in this
		/// class locks on it, and SyncRoot reads its value from obj.gi(), not from this field.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key text. Null or "" means no key: the string constructor then skips the check,
		/// and the RuntimeLicense getter tries to derive a key and caches the result here.
		/// DoLicenseCheck and Config("LicenseInfo") both pass this value to ics200b.a.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Becomes true after the first license check through DoLicenseCheck, whether ics200b.a
		/// accepted the key or threw ics200a, so later gated calls skip the check. It stays false
		/// only when some other exception escaped the check. Nothing here sets it back to false,
		/// not even the RuntimeLicense setter.
		/// </summary>
		private bool rtk_pass = false;
		private object uiContext;
		private static bool IsAndroid;
		private static System.Reflection.Assembly UIAssembly;
	
		/// <summary>
		/// Passes an empty key, so construction runs no license check; the first gated method or
		/// Config call does it instead.
		/// </summary>
		public Backblazeb2() : this(""){}	
	
		/// <summary>
		/// The string constructor runs first with an empty key, so obj already exists and no
		/// license check has run by the time context is stored.
		/// </summary>
		public Backblazeb2(object context) : this("") {
			uiContext = context;
		}
	
		static Backblazeb2() {
		}
	
		
	
		/// <summary>
		/// Name of the Async method whose task is still running, or "" when none is. Each Async
		/// method throws InvalidOperationException while this is non-empty, sets it on the caller's
		/// thread before starting its task, and clears it in the task's finally block. The
		/// synchronous methods never read it, so they can run while an async call is pending.
		/// </summary>
		private string asyncMethodName = "";

		public Backblazeb2(string rtk) {
			try {
				syncObj = new Object();
				// obj receives this, which implements the three event interfaces, so the Fire*
				// methods can be reached from it; it also receives syncObj. Every member below
				// depends on obj being non-null.
				obj = new ics200mz(this, syncObj);
							
				
				// The following calls reset settings through the same overloads the properties
				// use: h(string) is the ApplicationKey setter, i(string) is ApplicationKeyId's,
				// l(int) is EncryptionAlgorithm's, ap(string) is LocalFile's, i(bool) is
				// Overwrite's and cx(int) is Timeout's. If a default changes, this list and the
				// matching DefaultValue attribute must change together.
				obj.h("");
				
				obj.i("");
				
				// The int literal 0 selects the l(int) overload that the EncryptionAlgorithm
				// setter uses, not the l(string) overload behind FileMarker.
				obj.l(0);
				
				obj.ap("");
				
				// false selects the i(bool) overload used by the Overwrite setter. The i("") call
				// above resolves to i(string), the ApplicationKeyId setter.
				obj.i(false);
				
				// Matches the DefaultValue(60) attribute on Timeout, whose setter forwards to this
				// same cx call.
				obj.cx(60);
				
			} catch(ics200ee e) {
		
			} finally {
		
			}
			// A non-empty key is checked at once, and rtk_pass is then set so the first method
			// call does not check again. DoLicenseCheck is outside the try block above, so any
			// exception it lets through (anything other than ics200a) propagates out of the
			// constructor.
			if ((rtk != null) && (!rtk.Equals(""))) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}

		}
		
		/// <summary>
		/// Disposes only obj; rtk, rtk_pass and the event subscriptions on this wrapper keep their
		/// values.
		/// </summary>
		private void MyDispose() {
			obj.Dispose();
		}

		/// <summary>
		/// Component's finalizer calls Dispose(false), so obj.Dispose can run here from the
		/// finalizer thread as well as from an explicit Dispose call. The finally block makes
		/// base.Dispose run even when obj.Dispose throws; that exception still propagates
		/// afterwards.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Passes this class's type and rtk to ics200b.a. An ics200a from that call is caught, its
		/// message and a fixed title go to ShowTrialDialog and rtk_pass is set, so a rejected key
		/// does not stop the calling operation. Any other exception type escapes, the caller's own
		/// rtk_pass = true line is skipped, and the next gated call checks again.
		/// </summary>
		private void DoLicenseCheck() {
			try {
				ics200b.a(71, typeof(Backblazeb2), this.rtk);
			} catch(ics200a a) {
				String title = "ZenleRix 2020 (Backblazeb2)";
				String error = a.Message;
				ShowTrialDialog(error, title);
				rtk_pass = true;
				return;				
			}
			
		}
		
		private void ShowTrialDialog(String error, String title) {
			
		}
		
		[DefaultValue("")]
		[Category("BackblazeB2")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// Returns the cached key when it is non-empty. Otherwise it asks ics200b.a for a key
			// and stores whatever comes back in rtk. Only a non-empty result stops later reads
			// from calling again; a returned "" is stored but triggers another attempt on the next
			// read.
			get {
				if (this.rtk != null && !this.rtk.Equals("")) {
					return this.rtk;
				}
				// Any exception from the derivation is swallowed before the assignment happens, so
				// rtk keeps its old value; if that is null the getter falls through to return "".
				// res exists only for the ref parameter and is not read afterwards.
				try { 
					int res = 0;
					this.rtk = ics200b.a(71, typeof(Backblazeb2), ref res);
				} catch (Exception e) {}
				if (this.rtk != null) {
					return this.rtk;
				}
				return "";
			}
			// Null and "" are ignored, so the current key stays. "-" is the only way to clear it:
			// the first test stores "-" and the second replaces it with null, so the next get
			// tries derivation again. rtk_pass is not reset, so a key assigned after the first
			// check is never checked.
			set {
				if (value != null && !value.Equals("")) {
					this.rtk = value;
				}
				if (value == "-") {
					this.rtk = null;
				}
			}
		}

		[DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			// The getter always returns the fixed text and the setter discards its value, so
			// assigning About has no effect.
			get {
				return "ZenleRix 2020 [Build 7803]";
			}
			set {
			}
		}
	
		#region Events

		
		
		[Description("Fires once for each application key returned when listing application keys.")]
		public event Backblazeb2.OnAppKeyListHandler OnAppKeyList;

		/// <summary>
		/// Like every Fire* method below, this returns at once when no handler is attached.
		/// Otherwise it builds a fresh args object per call, invokes the handler synchronously on
		/// the calling thread and converts any handler exception. EditorBrowsableState.Never hides
		/// the method from IntelliSense; it stays callable because it is public.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireAppKeyList(string keyId, string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long expirationTime) {
			if (OnAppKeyList != null) {
				Backblazeb2AppKeyListEventArgs args = new Backblazeb2AppKeyListEventArgs();
				// Each args object takes the component's current charset from obj.gl(), the same
				// source FileData uses to convert between text and bytes.
				args.Charset = obj.gl();	
				
				args._KeyId = keyId;
				
				args._KeyName = keyName;
				
				args._Capabilities = capabilities;
				
				args._AllowedBucketId = allowedBucketId;
				
				args._AllowedPrefix = allowedPrefix;
				
				args._ExpirationTime = expirationTime;
				
				try {
					OnAppKeyList(this, args);
				} catch(Exception exc) {
					// The handler's exception becomes an ics200ee with code -1 and a message
					// naming the event. ReportEventError first reports it through OnError, and it
					// is then passed to b on the ics200d9 view of obj. A handler throwing with
					// message "boom" yields "An unhandled error occurred in the AppKeyList event
					// handler: boom".
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the AppKeyList event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event Backblazeb2.OnBucketListHandler OnBucketList;

		/// <summary>
		/// Builds one args object per call with id, name, kind and revision copied as given; a
		/// handler that collects buckets must keep its own list, because no args object carries
		/// earlier entries.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string id, string name, string kind, long revision) {
			if (OnBucketList != null) {
				Backblazeb2BucketListEventArgs args = new Backblazeb2BucketListEventArgs();
				args.Charset = obj.gl();	
				
				args._Id = id;
				
				args._Name = name;
				
				args._Kind = kind;
				
				args._Revision = revision;
				
				try {
					OnBucketList(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the BucketList event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fired when a document finishes transferring.")]
		public event Backblazeb2.OnEndTransferHandler OnEndTransfer;

		/// <summary>
		/// direction arrives and is stored as a plain int; no mapping or range check happens here.
		/// FireStartTransfer, FireProgress and FireTransfer pass their direction the same way.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				Backblazeb2EndTransferEventArgs args = new Backblazeb2EndTransferEventArgs();
				args.Charset = obj.gl();	
				
				args._Direction = direction;
				
				try {
					OnEndTransfer(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the EndTransfer event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Information about errors during data delivery.")]
		public event Backblazeb2.OnErrorHandler OnError;

		/// <summary>
		/// Differs from the other Fire* methods: an exception from the OnError handler is not sent
		/// to ReportEventError, because that would raise OnError again from inside its own failure.
		/// The wrapped error still goes to b on the ics200d9 view.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				Backblazeb2ErrorEventArgs args = new Backblazeb2ErrorEventArgs();
				args.Charset = obj.gl();	
				
				args._ErrorCode = errorCode;
				
				args._Description = description;
				
				try {
					OnError(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the Error event handler: " + exc.Message);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires once for each file returned when listing files.")]
		public event Backblazeb2.OnFileListHandler OnFileList;

		/// <summary>
		/// Copies all nine values into one args object per call. Sizes and times stay as the longs
		/// they arrive as; nothing here converts units or checks them for zero or negative values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFileList(string id, string name, string bucketId, long size, string contentType, long createdTime, long modifiedTime, string kind, string SHA1Hash) {
			if (OnFileList != null) {
				Backblazeb2FileListEventArgs args = new Backblazeb2FileListEventArgs();
				args.Charset = obj.gl();	
				
				args._Id = id;
				
				args._Name = name;
				
				args._BucketId = bucketId;
				
				args._Size = size;
				
				args._ContentType = contentType;
				
				args._CreatedTime = createdTime;
				
				args._ModifiedTime = modifiedTime;
				
				args._Kind = kind;
				
				args._SHA1Hash = SHA1Hash;
				
				try {
					OnFileList(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the FileList event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires after each part in an automatic multipart upload is complete.")]
		public event Backblazeb2.OnFragmentCompleteHandler OnFragmentComplete;

		/// <summary>
		/// interrupt is a one-element array used as an in/out flag: element 0 seeds
		/// args._Interrupt, and after the handler it receives whatever the handler left there. The
		/// array needs at least one element, otherwise indexing throws before any handler runs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				Backblazeb2FragmentCompleteEventArgs args = new Backblazeb2FragmentCompleteEventArgs();
				args.Charset = obj.gl();	
				
				args._FragmentNumber = fragmentNumber;
				
				args._FragmentCount = fragmentCount;
				
				args._Interrupt = interrupt[0];
				try {
					OnFragmentComplete(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the FragmentComplete event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
				// Written back after the try/catch, so a handler that set Interrupt and then threw
				// still passes its choice back. With no handler the early return leaves element 0
				// unchanged. For example, called with {false}, a handler that sets Interrupt to
				// true leaves the caller holding {true}.
				interrupt[0] = args._Interrupt;
			}
		}
		
		[Description("Fired every time a header line comes in.")]
		public event Backblazeb2.OnHeaderHandler OnHeader;

		/// <summary>
		/// Receives field and value already split; this method does no parsing, trimming or case
		/// folding of either.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				Backblazeb2HeaderEventArgs args = new Backblazeb2HeaderEventArgs();
				args.Charset = obj.gl();	
				
				args._Field = field;
				
				args._Value = value;
				
				try {
					OnHeader(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the Header event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires once for each log message.")]
		public event Backblazeb2.OnLogHandler OnLog;

		/// <summary>
		/// logLevel, message and logType pass straight through. Nothing here compares logLevel with
		/// a threshold, so every call that reaches this method raises OnLog when a handler is
		/// attached.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				Backblazeb2LogEventArgs args = new Backblazeb2LogEventArgs();
				args.Charset = obj.gl();	
				
				args._LogLevel = logLevel;
				
				args._Message = message;
				
				args._LogType = logType;
				
				try {
					OnLog(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the Log event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires once for each metadata item returned when bucket or file information and metadata is retrieved.")]
		public event Backblazeb2.OnMetadataListHandler OnMetadataList;

		/// <summary>
		/// bucketId, fileId, name and value are copied exactly as given; none of them is checked
		/// for null or empty here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string bucketId, string fileId, string name, string value) {
			if (OnMetadataList != null) {
				Backblazeb2MetadataListEventArgs args = new Backblazeb2MetadataListEventArgs();
				args.Charset = obj.gl();	
				
				args._BucketId = bucketId;
				
				args._FileId = fileId;
				
				args._Name = name;
				
				args._Value = value;
				
				try {
					OnMetadataList(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the MetadataList event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires once for each part returned when listing a multipart upload's parts.")]
		public event Backblazeb2.OnPartListHandler OnPartList;

		/// <summary>
		/// partNumber, size and createdTime are copied without range checks, and SHA1Hash is stored
		/// as the text it arrives as.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string multipartFileId, long size, long createdTime, string SHA1Hash) {
			if (OnPartList != null) {
				Backblazeb2PartListEventArgs args = new Backblazeb2PartListEventArgs();
				args.Charset = obj.gl();	
				
				args._PartNumber = partNumber;
				
				args._MultipartFileId = multipartFileId;
				
				args._Size = size;
				
				args._CreatedTime = createdTime;
				
				args._SHA1Hash = SHA1Hash;
				
				try {
					OnPartList(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the PartList event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event Backblazeb2.OnProgressHandler OnProgress;

		/// <summary>
		/// percentDone arrives already computed; it is not derived here from bytesTransferred and
		/// totalBytes, so the two are reported as the caller supplies them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				Backblazeb2ProgressEventArgs args = new Backblazeb2ProgressEventArgs();
				args.Charset = obj.gl();	
				
				args._Direction = direction;
				
				args._BytesTransferred = bytesTransferred;
				
				args._TotalBytes = totalBytes;
				
				args._PercentDone = percentDone;
				
				try {
					OnProgress(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the Progress event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fired after the server presents its certificate to the client.")]
		public event Backblazeb2.OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		/// <summary>
		/// accept works like interrupt in FireFragmentComplete: element 0 seeds args._Accept and
		/// receives the handler's decision afterwards, even if the handler threw. certEncoded is
		/// stored by reference, not cloned, so a handler that changes the array also changes the
		/// caller's bytes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				Backblazeb2SSLServerAuthenticationEventArgs args = new Backblazeb2SSLServerAuthenticationEventArgs();
				args.Charset = obj.gl();	
				
				args._CertEncodedB = certEncoded;
				
				args._CertSubject = certSubject;
				
				args._CertIssuer = certIssuer;
				
				args._Status = status;
				
				args._Accept = accept[0];
				try {
					OnSSLServerAuthentication(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
				// When no handler is attached, the early return leaves accept[0] as the caller set
				// it, so the caller's initial value is the decision.
				accept[0] = args._Accept;
			}
		}
		
		[Description("Shows the progress of the secure connection.")]
		public event Backblazeb2.OnSSLStatusHandler OnSSLStatus;

		/// <summary>
		/// message is copied as given; each status line reaches the handler in its own args object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				Backblazeb2SSLStatusEventArgs args = new Backblazeb2SSLStatusEventArgs();
				args.Charset = obj.gl();	
				
				args._Message = message;
				
				try {
					OnSSLStatus(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the SSLStatus event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fired when a document starts transferring (after the headers).")]
		public event Backblazeb2.OnStartTransferHandler OnStartTransfer;

		/// <summary>
		/// Pairs with FireEndTransfer through the same plain int direction; neither method keeps
		/// state between the two calls.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				Backblazeb2StartTransferEventArgs args = new Backblazeb2StartTransferEventArgs();
				args.Charset = obj.gl();	
				
				args._Direction = direction;
				
				try {
					OnStartTransfer(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the StartTransfer event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		[Description("Fired while a document transfers (delivers document).")]
		public event Backblazeb2.OnTransferHandler OnTransfer;

		/// <summary>
		/// text goes into the args as the same array reference, without the Clone that the
		/// FileDataB setter performs.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				Backblazeb2TransferEventArgs args = new Backblazeb2TransferEventArgs();
				args.Charset = obj.gl();	
				
				args._Direction = direction;
				
				args._BytesTransferred = bytesTransferred;
				
				args._PercentDone = percentDone;
				
				args._TextB = text;
				
				try {
					OnTransfer(this, args);
				} catch(Exception exc) {
					ics200ee e = new ics200ee(exc, -1, "An unhandled error occurred in the Transfer event handler: " + exc.Message);
					ReportEventError(e);
					((ics200d9)this.obj).b(e);
				}
			}
		}
		
		/// <summary>
		/// Called from every Fire* catch block except FireError's. It copies the wrapped
		/// exception's a() and b() results into new OnError args and does nothing when OnError has
		/// no handler. The OnError call itself is not inside a try block here.
		/// </summary>
		private void ReportEventError(ics200ee ce) {
			if (OnError != null) {
				Backblazeb2ErrorEventArgs args = new Backblazeb2ErrorEventArgs();
				args._ErrorCode = ce.a();
				args._Description = ce.b();
				OnError(this, args);
			}
		}
		
		/// <summary>
		/// Raised only by the Async methods, from inside their task's finally block, so handlers
		/// run on a thread-pool thread before the returned task completes. Their args carry an
		/// error code and description only when the call failed with an ics200ee.
		/// </summary>
		public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;
		public event OnAddMetadataCompletedHandler AddMetadataCompleted;
		public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;
		public event OnAuthorizeCompletedHandler AuthorizeCompleted;
		public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;
		public event OnCopyFileCompletedHandler CopyFileCompleted;
		public event OnCopyPartCompletedHandler CopyPartCompleted;
		public event OnCreateAppKeyCompletedHandler CreateAppKeyCompleted;
		public event OnCreateBucketCompletedHandler CreateBucketCompleted;
		public event OnDeleteAppKeyCompletedHandler DeleteAppKeyCompleted;
		public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;
		public event OnDeleteFileCompletedHandler DeleteFileCompleted;
		public event OnDeleteFileVersionCompletedHandler DeleteFileVersionCompleted;
		public event OnDownloadFileCompletedHandler DownloadFileCompleted;
		public event OnDownloadFileByIdCompletedHandler DownloadFileByIdCompleted;
		public event OnGetBucketInfoCompletedHandler GetBucketInfoCompleted;
		public event OnGetDownloadAuthTokenCompletedHandler GetDownloadAuthTokenCompleted;
		public event OnGetFileInfoCompletedHandler GetFileInfoCompleted;
		public event OnHideFileCompletedHandler HideFileCompleted;
		public event OnListAppKeysCompletedHandler ListAppKeysCompleted;
		public event OnListBucketsCompletedHandler ListBucketsCompleted;
		public event OnListFilesCompletedHandler ListFilesCompleted;
		public event OnListFileVersionsCompletedHandler ListFileVersionsCompleted;
		public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;
		public event OnListPartsCompletedHandler ListPartsCompleted;
		public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
		public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;
		public event OnUpdateBucketCompletedHandler UpdateBucketCompleted;
		public event OnUploadFileCompletedHandler UploadFileCompleted;
		public event OnUploadPartCompletedHandler UploadPartCompleted;
		/// <summary>
		/// One delegate type per event. Every Completed event shares
		/// Backblazeb2AsyncCompletedEventArgs, so one method can handle several of them.
		/// </summary>
		public delegate void OnAbortMultipartUploadCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnAddMetadataCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnAddQueryParamCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnAppKeyListHandler(object sender, Backblazeb2AppKeyListEventArgs e);
		public delegate void OnAuthorizeCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnBucketListHandler(object sender, Backblazeb2BucketListEventArgs e);
		public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnCopyFileCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnCopyPartCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnCreateAppKeyCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnCreateBucketCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnDeleteAppKeyCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnDeleteBucketCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnDeleteFileCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnDeleteFileVersionCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnDownloadFileByIdCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnDownloadFileCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnEndTransferHandler(object sender, Backblazeb2EndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, Backblazeb2ErrorEventArgs e);
		public delegate void OnFileListHandler(object sender, Backblazeb2FileListEventArgs e);
		public delegate void OnFragmentCompleteHandler(object sender, Backblazeb2FragmentCompleteEventArgs e);
		public delegate void OnGetBucketInfoCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnGetDownloadAuthTokenCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnGetFileInfoCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnHeaderHandler(object sender, Backblazeb2HeaderEventArgs e);
		public delegate void OnHideFileCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnListAppKeysCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnListBucketsCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnListFileVersionsCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnListFilesCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnListMultipartUploadsCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnListPartsCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnLogHandler(object sender, Backblazeb2LogEventArgs e);
		public delegate void OnMetadataListHandler(object sender, Backblazeb2MetadataListEventArgs e);
		public delegate void OnPartListHandler(object sender, Backblazeb2PartListEventArgs e);
		public delegate void OnProgressHandler(object sender, Backblazeb2ProgressEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, Backblazeb2SSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, Backblazeb2SSLStatusEventArgs e);
		public delegate void OnSendCustomRequestCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnStartMultipartUploadCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnStartTransferHandler(object sender, Backblazeb2StartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, Backblazeb2TransferEventArgs e);
		public delegate void OnUpdateBucketCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnUploadFileCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		public delegate void OnUploadPartCompletedHandler(object sender, Backblazeb2AsyncCompletedEventArgs e);
		#endregion
		#region Properties
		
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Unlike the other forwarding properties, neither accessor catches ics200ee, so errors
			// from gi or cg reach the caller unwrapped. cg(object) is a different overload from
			// the parameterless cg() that Overwrite reads.
			get {
				return obj.gi();				
			}
			set {
				obj.cg(value);				
			}
		}
		

		/// <summary>
		/// Details about the account and restrictions associated with currently-authenticated application key.
		/// </summary>
		
		[Description("Details about the account and restrictions associated with currently-authenticated application key.")]
		[Category("BackblazeB2")]
		public B2Account Account {
			// Builds a new B2Account wrapper on each read, so two reads return different objects;
			// a null from obj.u() comes back as null. u() is a different overload from the
			// u(string) that DeleteAppKey calls.
			get {
				try {
					ics200mt retVal = obj.u();
					return retVal != null ? new B2Account(retVal) : null;
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		
		/// <summary>
		/// Designer serialization finds ShouldSerialize plus the property name by reflection;
		/// returning false keeps the read-only Account out of generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccount()
		{
			return false;
		}
		
		
		/// <summary>
		/// If there are additional application keys, this value is set. Pass this value back in AppKeyMarker to list the next page of application keys.
		/// </summary>		
  		
		[Description("A marker indicating what page of application keys to return next.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string AppKeyMarker {
			// w() reads and g(string) writes. DeleteFileVersion's w(string) and HideFile's
			// g(string,string) are different overloads on the same object.
			get {
				try {
					return obj.w();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.g(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A collection of application keys.
		/// </summary>
		
		[Description("A collection of application keys.")]
		[Category("BackblazeB2")]
		public B2AppKeyList AppKeys {
			// A new B2AppKeyList is built around obj.y() on every read. The true flag matches
			// Buckets, Files, Parts and ParsedHeaders, while Metadata and QueryParams pass false.
			// y() is distinct from the y(string) that GetBucketInfo calls.
			get {
				try {
					return new B2AppKeyList(obj.y(), true);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The application key to use for authentication.
		/// </summary>		
  		
		[Description("The application key to use for authentication.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string ApplicationKey {
			// z() reads and h(string) writes; the constructor uses the same h(string) to start
			// with "". GetFileInfo's z(string) and StartMultipartUpload's h(string,string) are
			// different overloads.
			get {
				try {
					return obj.z();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.h(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The application key Id to use for authentication.
		/// </summary>		
  		
		[Description("The application key Id to use for authentication.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string ApplicationKeyId {
			// ab() reads and i(string) writes. ListFileVersions calls ab(string), Overwrite calls
			// i(bool) and UploadFile calls i(string,string); all are separate overloads.
			get {
				try {
					return obj.ab();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.i(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A collection of buckets.
		/// </summary>
		
		[Description("A collection of buckets.")]
		[Category("BackblazeB2")]
		public B2BucketList Buckets {
			// Wraps obj.ac() in a new B2BucketList on each read; ListMultipartUploads calls the
			// separate ac(string) overload.
			get {
				try {
					return new B2BucketList(obj.ac(), true);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The content type to send for a file.
		/// </summary>		
  		
		[Description("The content type to send for a file.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string ContentType {
			// ad() reads and j(string) writes; ListParts calls the separate ad(string) overload.
			get {
				try {
					return obj.ad();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.j(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The delimiter string to use when listing files.
		/// </summary>		
  		
		[Description("The delimiter string to use when listing files.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string Delimiter {
			// ae() reads and k(string) writes; no value is checked or altered here before it
			// reaches obj.
			get {
				try {
					return obj.ae();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.k(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The encryption algorithm.
		/// </summary>		
  		
		[Description("The encryption algorithm.")]
		[Category("BackblazeB2")]
		[DefaultValue(Backblazeb2EncryptionAlgorithms.eaAES)]
		public Backblazeb2EncryptionAlgorithms EncryptionAlgorithm {
			// Converts through int in both directions. A C# enum cast does not check that the
			// value is declared, so an unexpected int from b7() comes back as an undeclared
			// Backblazeb2EncryptionAlgorithms value instead of an error.
			get {
				try {
					return (Backblazeb2EncryptionAlgorithms)obj.b7();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.l((int)value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The encryption password.
		/// </summary>		
  		
		[Description("The encryption password.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string EncryptionPassword {
			// ca() reads and ao(string) writes; the parameterless ao() behind QueryParams is a
			// separate overload.
			get {
				try {
					return obj.ca();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.ao(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>		
  		
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Category("BackblazeB2")]
		public byte[] FileDataB {
			// Returns whatever obj.af() returns, with no Clone here, unlike the setter.
			get {
				try {
					return obj.af();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			// Stores a Clone of the array, so changes the caller makes to its own array after the
			// assignment do not reach the component; null passes through as null.
			set {
				try {
					obj.a((value != null) ? (byte[]) value.Clone() : null);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>		
  		
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string FileData {
			// The same data as FileDataB, seen as text. The getter decodes af() and the setter
			// encodes the string, both through ics200k.a with the charset obj.gl() returns when
			// the call is made.
			get {
				try {
					return ics200k.a(obj.af(), obj.gl());
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.a(ics200k.a(value, obj.gl()));
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		/// <summary>
		/// Takes part of an array: value, offset and length go to ics200ec.i, and its result goes
		/// to the same a(byte[]) that the FileDataB setter uses. Unlike that setter, this method
		/// does no Clone.
		/// </summary>
		public void SetFileData(byte[] value, int offset, int length) {
			try {
				obj.a(ics200ec.i(value, offset, length));
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// If there are additional files, this value is set. Pass this value back in FileMarker to list the next page of files.
		/// </summary>		
  		
		[Description("A marker indicating what page of files to return next.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string FileMarker {
			// ag() reads and l(string) writes; the l(int) overload is EncryptionAlgorithm's
			// setter.
			get {
				try {
					return obj.ag();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.l(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A collection of files.
		/// </summary>
		
		[Description("A collection of files.")]
		[Category("BackblazeB2")]
		public B2FileList Files {
			// Wraps obj.ah() in a new B2FileList on each read, with the same true flag as the
			// other listing collections.
			get {
				try {
					return new B2FileList(obj.ah(), true);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		
		[Description("A set of properties related to firewall access.")]
		[Category("BackblazeB2")]
		public Firewall Firewall {
			// A read wraps obj.fb() in a new Firewall or returns null. A write passes
			// value.Unwrap(), or null, to a on the ics200ep view of obj; the SSLAcceptServerCert
			// setter uses the same view with b.
			get {
				try {
					ics200em retVal = obj.fb();
					return retVal != null ? new Firewall(retVal) : null;
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					((ics200ep)this.obj).a(value != null ? value.Unwrap() : null);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		
		/// <summary>
		/// Goes through the Firewall getter, so each designer check builds a wrapper, and the
		/// property is written whenever obj.fb() is non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall()
		{
			return this.Firewall != null;
		}
		
		/// <summary>
		/// Reports whether the component is busy or is idle.
		/// </summary>		
  		
		[Description("The current status of the component.")]
		[Category("BackblazeB2")]
		[DefaultValue(true)]
		public bool Idle {
			// Read-only; each access calls de() again, and nothing is cached in the wrapper.
			get {
				try {
					return obj.de();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The location of the local file.
		/// </summary>		
  		
		[Description("The location of the local file.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string LocalFile {
			// cc() reads and ap(string) writes, the same call the constructor uses to start with
			// ""; Range's getter is the separate parameterless ap().
			get {
				try {
					return obj.cc();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.ap(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// This is the name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>		
  		
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string LocalHost {
			// g8() reads and g6(string) writes; values are not validated here.
			get {
				try {
					return obj.g8();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.g6(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A collection of metadata items.
		/// </summary>
		
		[Description("A collection of metadata items.")]
		[Category("BackblazeB2")]
		public B2MetadataList Metadata {
			// Built with false, unlike the listing collections, over obj.aj(); a new
			// B2MetadataList is made on each read.
			get {
				try {
					return new B2MetadataList(obj.aj(), false);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// Other headers as determined by the user (optional).
		/// </summary>		
  		
		[Description("Other headers as determined by the user (optional).")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string OtherHeaders {
			// ak() reads and m(string) writes; the text passes through unchanged.
			get {
				try {
					return obj.ak();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.m(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// Set this property to true if you want any existing files overwritten.
		/// </summary>		
  		
		[Description("Determines if local files are overwritten.")]
		[Category("BackblazeB2")]
		[DefaultValue(false)]
		public bool Overwrite {
			// cg() reads and i(bool) writes; the constructor's i(false) matches the
			// DefaultValue(false) above.
			get {
				try {
					return obj.cg();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.i(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// This is the collection of headers parsed from the last request.
		/// </summary>
		
		[Description("Collection of headers returned from the last request.")]
		[Category("BackblazeB2")]
		public HeaderList ParsedHeaders {
			// A new HeaderList over obj.d2() is created on each read, so a held reference is not
			// refreshed by this getter.
			get {
				try {
					return new HeaderList(obj.d2(), true);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// If there are additional multipart upload parts, this value is set. Pass this value back in PartMarker to list the next page of parts.
		/// </summary>		
  		
		[Description("A marker indicating what page of parts to return next.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string PartMarker {
			// al() reads and n(string) writes; the value passes through unchanged.
			get {
				try {
					return obj.al();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.n(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A collection of multipart upload parts.
		/// </summary>
		
		[Description("A collection of multipart upload parts.")]
		[Category("BackblazeB2")]
		public B2PartList Parts {
			// Wraps obj.am() in a new B2PartList on each read.
			get {
				try {
					return new B2PartList(obj.am(), true);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A prefix used to restrict the results returned when listing files.
		/// </summary>		
  		
		[Description("A prefix used to restrict the results returned when listing files.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string Prefix {
			// an() reads and o(string) writes; the value passes through unchanged.
			get {
				try {
					return obj.an();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.o(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		
		[Description("A set of properties related to proxy access.")]
		[Category("BackblazeB2")]
		public Proxy Proxy {
			// A read wraps obj.dh() in a new Proxy or returns null. A write goes through the
			// ics200j9 view of obj, passing value.Unwrap() or null.
			get {
				try {
					ics200ey retVal = obj.dh();
					return retVal != null ? new Proxy(retVal) : null;
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					((ics200j9)this.obj).a(value != null ? value.Unwrap() : null);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		
		/// <summary>
		/// Uses the Proxy getter, so the property is serialized whenever obj.dh() returns non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy()
		{
			return this.Proxy != null;
		}
		
		/// <summary>
		/// Additional query parameters to be included in the request.
		/// </summary>
		
		[Description("Additional query parameters to be included in the request.")]
		[Category("BackblazeB2")]
		public QueryParamList QueryParams {
			// Built with false over the parameterless ao(). AddQueryParam adds entries through
			// c(name, value) rather than through this wrapper.
			get {
				try {
					return new QueryParamList(obj.ao(), false);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// The range of bytes to request.
		/// </summary>		
  		
		[Description("The range of bytes to request.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string Range {
			// ap() reads and p(string) writes; ap(string) is the LocalFile setter, a different
			// overload.
			get {
				try {
					return obj.ap();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.p(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// Set this to a Certificate object to instruct the component to accept the server certificate and continue with the connection if its received certificate matches the passed certificate.
		/// </summary>
		
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Category("BackblazeB2")]
		public Certificate SSLAcceptServerCert {
			// e6() reads, wrapped in a new Certificate or null. The write goes to b on the
			// ics200ep view, passing value.Unwrap() or null.
			get {
				try {
					ics200fl retVal = obj.e6();
					return retVal != null ? new Certificate(retVal) : null;
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					((ics200ep)this.obj).b(value != null ? value.Unwrap() : null);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		
		/// <summary>
		/// True whenever the getter yields a Certificate, so a matching certificate set in the
		/// designer is persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert()
		{
			return SSLAcceptServerCert!= null;
		}
		
		/// <summary>
		/// The certificate to be used during SSL negotiation.
		/// </summary>
		
		[Description("The certificate to be used during SSL negotiation.")]
		[Category("BackblazeB2")]
		public Certificate SSLCert {
			// cl() reads. The setter's cm(...) call takes the unwrapped certificate and is a
			// different overload from the parameterless cm() behind StartByte.
			get {
				try {
					ics200fl retVal = obj.cl();
					return retVal != null ? new Certificate(retVal) : null;
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.cm(value != null ? value.Unwrap() : null);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert()
		{
			return SSLCert!= null;
		}
		
		/// <summary>
		/// After a connection is established, this property contains the server certificate.  If stronger validation of the server's certificate is required, the caller may examine this property after a connection and close the connection if desired.
		/// </summary>
		
		[Description("The server certificate for the last established connection.")]
		[Category("BackblazeB2")]
		public Certificate SSLServerCert {
			// Read-only view of obj.e9(), wrapped in a new Certificate on each read, or null.
			get {
				try {
					ics200fl retVal = obj.e9();
					return retVal != null ? new Certificate(retVal) : null;
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		
		/// <summary>
		/// Always false, so this read-only value is never written by the designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert()
		{
			return false;
		}
		

		/// <summary>
		/// The byte offset from which to resume the upload or download.
		/// </summary>		
  		
		[Description("The byte offset from which to resume the upload or download.")]
		[Category("BackblazeB2")]
		[DefaultValue(0L)]
		public long StartByte {
			// cm() reads and c(long) on the ics200lt view writes. The DefaultValue uses 0L because
			// the designer compares boxed values and an int 0 would not equal a long 0.
			get {
				try {
					return obj.cm();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					((ics200lt)this.obj).c(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// A timeout for the component.
		/// </summary>		
  		
		[Description("A timeout for the component.")]
		[Category("BackblazeB2")]
		[DefaultValue(60)]
		public int Timeout {
			// f5() reads and cx(int) writes; the constructor sets 60 through the same cx call.
			get {
				try {
					return obj.f5();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.cx(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		

		/// <summary>
		/// If there are additional file versions available, this value is set. Pass this value back in VersionMarker to list the next page of file versions.
		/// </summary>		
  		
		[Description("A marker indicating what page of file versions to return next.")]
		[Category("BackblazeB2")]
		[DefaultValue("")]
		public string VersionMarker {
			get {
				try {
					// The @ prefix lets C# call a member named as, which is otherwise a keyword;
					// r(string) is the matching setter.
					return obj.@as();
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
			set {
				try {
					obj.r(value);
				} catch (ics200ee e) {
					throw new ZenleRixBackblazeb2Exception(e);
				} finally {
				}

			}
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// Cancels the upload of a multipart file.
		/// </summary>
		public void AbortMultipartUpload(string multipartFileId) {
			// Every operation starts with this license gate: the first gated call runs
			// DoLicenseCheck and sets rtk_pass, and later calls skip it. DoLicenseCheck swallows
			// ics200a, so the gate stops an operation only when some other exception escapes the
			// check.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				// s(string) is the single inner call for this operation. Only ics200ee is wrapped;
				// any other exception reaches the caller unchanged.
				obj.s(multipartFileId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Cancels the upload of a multipart file.
		/// </summary>
		public System.Threading.Tasks.Task AbortMultipartUploadAsync(string multipartFileId) {
			// Async twins pass the same license gate, then refuse to start while another Async
			// call is pending. The returned Task does not fault on ics200ee: that error is caught
			// inside the task and appears only in AbortMultipartUploadCompleted's args, so
			// awaiting alone does not reveal that kind of failure.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            // Throws on the caller's thread before any task starts. Only Async methods are blocked
            // here. Example: with ListBucketsAsync still running, this throws "The previous call
            // to 'ListBucketsAsync' has not yet completed."
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            // Set before Task.Run, so an Async call made right after this one returns sees the
            // pending name even if the task has not started yet.
            asyncMethodName = "AbortMultipartUploadAsync";
            // Task.Run queues the lambda on the thread pool; obj.s and the Completed handler run
            // there, not on the caller's thread.
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.s(multipartFileId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  // Cleared before the Completed event fires, so a handler can start the next
                  // Async call without hitting the pending-call check. The finally also runs for
                  // exceptions other than ics200ee: the event then fires with no error fields set,
                  // and the exception faults the returned task afterwards.
                  asyncMethodName = "";
                  if (AbortMultipartUploadCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      // iex stays null on success and for non-ics200ee failures, so the error
                      // fields are filled only for ics200ee.
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      // An exception from this handler leaves the finally block and faults the
                      // returned task; asyncMethodName was already cleared.
                      AbortMultipartUploadCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Adds the specified metadata item to the request.
		/// </summary>
		public void AddMetadata(string name, string value) {
			// Forwards to b(string,string). UpdateBucket's b(string,string,bool),
			// SendCustomRequest's b(string,string,string) and GetDownloadAuthToken's
			// b(string,string,int) are other overloads, chosen by the third argument's type.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.b(name, value);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Adds the specified metadata item to the request.
		/// </summary>
		public System.Threading.Tasks.Task AddMetadataAsync(string name, string value) {
			// Runs b(string,string) on a pool thread; AddMetadataCompleted is the only place this
			// twin reports an ics200ee.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "AddMetadataAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.b(name, value);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (AddMetadataCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      AddMetadataCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Adds a query parameter to the request.
		/// </summary>
		public void AddQueryParam(string name, string value) {
			// Forwards to c(string,string). SetUploadStream calls c with a wrapped stream, a
			// separate overload.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.c(name, value);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Adds a query parameter to the request.
		/// </summary>
		public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
			// Same shape as AddMetadataAsync, with c(name, value) as the inner call and
			// AddQueryParamCompleted as the event.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "AddQueryParamAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.c(name, value);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (AddQueryParamCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      AddQueryParamCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Authorize the currently-set application key.
		/// </summary>
		public void Authorize() {
			// at() takes no arguments; it works only with whatever settings obj already holds,
			// such as those set through ApplicationKey and ApplicationKeyId.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.at();
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Authorize the currently-set application key.
		/// </summary>
		public System.Threading.Tasks.Task AuthorizeAsync() {
			// A caller that starts another Async operation straight afterwards must await this
			// task or wait for AuthorizeCompleted first; otherwise that call throws
			// InvalidOperationException while asyncMethodName is still set.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "AuthorizeAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.at();
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (AuthorizeCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      AuthorizeCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Completes the upload of a multipart file.
		/// </summary>
		public void CompleteMultipartUpload(string multipartFileId) {
			// t(string) is the single inner call; the argument reaches obj unchanged.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.t(multipartFileId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Completes the upload of a multipart file.
		/// </summary>
		public System.Threading.Tasks.Task CompleteMultipartUploadAsync(string multipartFileId) {
			// Same shape as AbortMultipartUploadAsync, with t as the inner call and
			// CompleteMultipartUploadCompleted as the event.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "CompleteMultipartUploadAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.t(multipartFileId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (CompleteMultipartUploadCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      CompleteMultipartUploadCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		public string Config(string configurationString) {
			// Three names are answered here before the license gate, by exact case-sensitive
			// comparison; any other text goes to obj.b0 after the gate. For example,
			// Config("BuildInfo") returns the fixed build text without a check, but
			// Config("buildinfo") goes through the gate to b0.
			if (configurationString == "NodeID") {
				return ics200ek.a();
			}
			if (configurationString == "BuildInfo") {
				return "20.0.7803";
			}
			if (configurationString == "LicenseInfo") {
				// Uses the four-argument ics200b.a overload with the current rtk, so it reflects a
				// key set through RuntimeLicense even after rtk_pass is true.
				return ics200b.a(71, typeof(Backblazeb2), this.rtk, "");
			}
			
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
				
			try {
				return obj.b0(configurationString);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}

		}
		
		/// <summary>
		/// Create a copy of an existing file referenced by file id.
		/// </summary>
		public string CopyFile(string srcFileId, string destBucketId, string destFileName) {
			// a(string,string,string) returns the string passed back. CopyPart's
			// a(string,string,int), CreateAppKey's a(string,string,string,string,long) and
			// UploadPart's a(string,int) are other overloads.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.a(srcFileId, destBucketId, destFileName);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Create a copy of an existing file referenced by file id.
		/// </summary>
		public System.Threading.Tasks.Task<string> CopyFileAsync(string srcFileId, string destBucketId, string destFileName) {
			// Task<string>: the result is the string a(...) returned. On an ics200ee the catch
			// leaves retVal null, the finally raises CopyFileCompleted with the error, and the
			// final return yields null. A null result together with the event args is how that
			// failure shows.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "CopyFileAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.a(srcFileId, destBucketId, destFileName);
            				// Returning inside try still runs the finally block first, so
            				// CopyFileCompleted fires before the task's result becomes available.
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (CopyFileCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      CopyFileCompleted(this, args);
                  }
        			}
            	// Reached only after the catch ran, so retVal is still null here.
            	return retVal;
            });
		}
		
		/// <summary>
		/// Copy one part of a large file from an existing file referenced by file id.
		/// </summary>
		public void CopyPart(string srcFileId, string multipartFileId, int partNumber) {
			// Resolves to a(string,string,int) because partNumber is an int; no range check on
			// partNumber happens here.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.a(srcFileId, multipartFileId, partNumber);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Copy one part of a large file from an existing file referenced by file id.
		/// </summary>
		public System.Threading.Tasks.Task CopyPartAsync(string srcFileId, string multipartFileId, int partNumber) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "CopyPartAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.a(srcFileId, multipartFileId, partNumber);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (CopyPartCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      CopyPartCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Creates a new application key.
		/// </summary>
		public string CreateAppKey(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration) {
			// validityDuration is a long here, while GetDownloadAuthToken takes an int duration;
			// both are forwarded unchanged.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.a(keyName, capabilities, allowedBucketId, allowedPrefix, validityDuration);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Creates a new application key.
		/// </summary>
		public System.Threading.Tasks.Task<string> CreateAppKeyAsync(string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long validityDuration) {
			// Like CopyFileAsync, an ics200ee yields a null result, with the error only in
			// CreateAppKeyCompleted's args.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "CreateAppKeyAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.a(keyName, capabilities, allowedBucketId, allowedPrefix, validityDuration);
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (CreateAppKeyCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      CreateAppKeyCompleted(this, args);
                  }
        			}
            	return retVal;
            });
		}
		
		/// <summary>
		/// Creates a new bucket.
		/// </summary>
		public string CreateBucket(string bucketName, string kind) {
			// d(string,string) returns the string passed back; kind is forwarded as text with no
			// check here.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.d(bucketName, kind);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Creates a new bucket.
		/// </summary>
		public System.Threading.Tasks.Task<string> CreateBucketAsync(string bucketName, string kind) {
			// The null-on-ics200ee rule of CopyFileAsync applies; a successful call returns d's
			// string as the task result.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "CreateBucketAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.d(bucketName, kind);
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (CreateBucketCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      CreateBucketCompleted(this, args);
                  }
        			}
            	return retVal;
            });
		}
		
		/// <summary>
		/// Deletes an application key.
		/// </summary>
		public void DeleteAppKey(string keyId) {
			// u(string) is distinct from the parameterless u() behind Account.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.u(keyId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Deletes an application key.
		/// </summary>
		public System.Threading.Tasks.Task DeleteAppKeyAsync(string keyId) {
			// Same shape as AbortMultipartUploadAsync, with u(keyId) as the inner call.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "DeleteAppKeyAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.u(keyId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (DeleteAppKeyCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      DeleteAppKeyCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Deletes a bucket.
		/// </summary>
		public void DeleteBucket(string bucketId) {
			// v(string) is the single inner call; bucketId is not checked here.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.v(bucketId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Deletes a bucket.
		/// </summary>
		public System.Threading.Tasks.Task DeleteBucketAsync(string bucketId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "DeleteBucketAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.v(bucketId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (DeleteBucketCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      DeleteBucketCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Delete a file.
		/// </summary>
		public void DeleteFile(string bucketId, string fileName) {
			// e(string,string) takes a bucket id and a file name, whereas DeleteFileVersion takes
			// only a file id.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.e(bucketId, fileName);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Delete a file.
		/// </summary>
		public System.Threading.Tasks.Task DeleteFileAsync(string bucketId, string fileName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "DeleteFileAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.e(bucketId, fileName);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (DeleteFileCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      DeleteFileCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Deletes a specific version of a file.
		/// </summary>
		public void DeleteFileVersion(string fileId) {
			// w(string) is distinct from the parameterless w() behind AppKeyMarker.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.w(fileId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Deletes a specific version of a file.
		/// </summary>
		public System.Threading.Tasks.Task DeleteFileVersionAsync(string fileId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "DeleteFileVersionAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.w(fileId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (DeleteFileVersionCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      DeleteFileVersionCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Download a file.
		/// </summary>
		public void DownloadFile(string bucketName, string fileName) {
			// f(string,string) takes a bucket name, while DeleteFile, HideFile and UploadFile take
			// a bucket id.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.f(bucketName, fileName);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Download a file.
		/// </summary>
		public System.Threading.Tasks.Task DownloadFileAsync(string bucketName, string fileName) {
			// Fire* events raised during f come from whichever thread calls them, while
			// DownloadFileCompleted is raised from the pool thread that runs this task.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "DownloadFileAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.f(bucketName, fileName);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (DownloadFileCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      DownloadFileCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Download a file by its unique Backblaze file Id.
		/// </summary>
		public void DownloadFileById(string fileId) {
			// x(string) is the single inner call; there is no bucket argument.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.x(fileId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Download a file by its unique Backblaze file Id.
		/// </summary>
		public System.Threading.Tasks.Task DownloadFileByIdAsync(string fileId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "DownloadFileByIdAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.x(fileId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (DownloadFileByIdCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      DownloadFileByIdCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Gets information (and metadata) about a specified bucket.
		/// </summary>
		public void GetBucketInfo(string bucketId) {
			// y(string) is distinct from the parameterless y() behind AppKeys.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.y(bucketId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Gets information (and metadata) about a specified bucket.
		/// </summary>
		public System.Threading.Tasks.Task GetBucketInfoAsync(string bucketId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "GetBucketInfoAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.y(bucketId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (GetBucketInfoCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      GetBucketInfoCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Returns an authorization token that can be passed to b2_get_download_authorization to generate a URL for that file.
		/// </summary>
		public string GetDownloadAuthToken(string allowedBucketId, string allowedPrefix, int validityDuration) {
			// b(string,string,int) is picked by the int third argument; its string result is
			// returned unchanged.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.b(allowedBucketId, allowedPrefix, validityDuration);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Returns an authorization token that can be passed to b2_get_download_authorization to generate a URL for that file.
		/// </summary>
		public System.Threading.Tasks.Task<string> GetDownloadAuthTokenAsync(string allowedBucketId, string allowedPrefix, int validityDuration) {
			// On an ics200ee the task result is null and the error appears only in
			// GetDownloadAuthTokenCompleted's args.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "GetDownloadAuthTokenAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.b(allowedBucketId, allowedPrefix, validityDuration);
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (GetDownloadAuthTokenCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      GetDownloadAuthTokenCompleted(this, args);
                  }
        			}
            	return retVal;
            });
		}
		
		/// <summary>
		/// Gets information (and metadata) about a specified file.
		/// </summary>
		public void GetFileInfo(string fileId) {
			// z(string) is distinct from the parameterless z() behind ApplicationKey.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.z(fileId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Gets information (and metadata) about a specified file.
		/// </summary>
		public System.Threading.Tasks.Task GetFileInfoAsync(string fileId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "GetFileInfoAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.z(fileId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (GetFileInfoCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      GetFileInfoCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Hides a file so that downloading by name will not find the file, but previous versions of the file are still available.
		/// </summary>
		public string HideFile(string bucketId, string fileName) {
			// g(string,string) is distinct from the g(string) that the AppKeyMarker setter uses;
			// its string result is returned.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.g(bucketId, fileName);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Hides a file so that downloading by name will not find the file, but previous versions of the file are still available.
		/// </summary>
		public System.Threading.Tasks.Task<string> HideFileAsync(string bucketId, string fileName) {
			// Follows CopyFileAsync: a null result with error fields in HideFileCompleted means an
			// ics200ee occurred.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "HideFileAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.g(bucketId, fileName);
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (HideFileCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      HideFileCompleted(this, args);
                  }
        			}
            	return retVal;
            });
		}
		
		/// <summary>
		/// Interrupts and terminates the current method.
		/// </summary>
		public void Interrupt() {
			// Has no Async twin and no asyncMethodName check, so it can be called from another
			// thread while an Async task runs. It still passes the license gate, which runs
			// DoLicenseCheck if no gated call has happened yet.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.cy();
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}
		
		/// <summary>
		/// List application keys, beginning at the application key Id (or first application key Id if not specified).
		/// </summary>
		public void ListAppKeys() {
			// au() takes no arguments; it works only with settings obj already holds.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.au();
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// List application keys, beginning at the application key Id (or first application key Id if not specified).
		/// </summary>
		public System.Threading.Tasks.Task ListAppKeysAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "ListAppKeysAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.au();
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (ListAppKeysCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      ListAppKeysCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// List buckets.
		/// </summary>
		public void ListBuckets() {
			// av() takes no arguments, like ListAppKeys' au().
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.av();
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// List buckets.
		/// </summary>
		public System.Threading.Tasks.Task ListBucketsAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "ListBucketsAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.av();
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (ListBucketsCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      ListBucketsCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// List files, beginning at the file name (or first file name if not specified).
		/// </summary>
		public void ListFiles(string bucketId) {
			// aa(string) is the single inner call; bucketId is forwarded unchanged.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.aa(bucketId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// List files, beginning at the file name (or first file name if not specified).
		/// </summary>
		public System.Threading.Tasks.Task ListFilesAsync(string bucketId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "ListFilesAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.aa(bucketId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (ListFilesCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      ListFilesCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// This is similar to ListFiles, but returns all versions of each file, not just the latest.
		/// </summary>
		public void ListFileVersions(string bucketId) {
			// ab(string) is distinct from the parameterless ab() behind ApplicationKeyId.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.ab(bucketId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// This is similar to ListFiles, but returns all versions of each file, not just the latest.
		/// </summary>
		public System.Threading.Tasks.Task ListFileVersionsAsync(string bucketId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "ListFileVersionsAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.ab(bucketId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (ListFileVersionsCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      ListFileVersionsCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Lists started large file uploads.
		/// </summary>
		public void ListMultipartUploads(string bucketId) {
			// ac(string) is distinct from the parameterless ac() behind Buckets.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.ac(bucketId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Lists started large file uploads.
		/// </summary>
		public System.Threading.Tasks.Task ListMultipartUploadsAsync(string bucketId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "ListMultipartUploadsAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.ac(bucketId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (ListMultipartUploadsCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      ListMultipartUploadsCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Lists the parts that have been uploaded so far for a multipart upload.
		/// </summary>
		public void ListParts(string multipartFileId) {
			// ad(string) is distinct from the parameterless ad() behind ContentType.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.ad(multipartFileId);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Lists the parts that have been uploaded so far for a multipart upload.
		/// </summary>
		public System.Threading.Tasks.Task ListPartsAsync(string multipartFileId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "ListPartsAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.ad(multipartFileId);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (ListPartsCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      ListPartsCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Reset the component.
		/// </summary>
		public void Reset() {
			// hq() acts only on obj. rtk, rtk_pass and asyncMethodName belong to this wrapper and
			// keep their values, so a pending Async call still blocks new ones after a Reset.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.hq();
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}
		
		/// <summary>
		/// Sends a custom request to the Backblaze B2.
		/// </summary>
		public void SendCustomRequest(string httpMethod, string operation, string requestBody) {
			// b(string,string,string) is picked because requestBody is a string; all three
			// arguments pass through unchanged.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.b(httpMethod, operation, requestBody);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Sends a custom request to the Backblaze B2.
		/// </summary>
		public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string operation, string requestBody) {
			// Same shape as the other void Async twins, with SendCustomRequestCompleted reporting
			// any ics200ee.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "SendCustomRequestAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.b(httpMethod, operation, requestBody);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (SendCustomRequestCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      SendCustomRequestCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// This method is used to provide a stream for larger downloads.
		/// </summary>
		public void SetDownloadStream(Stream downloadStream) {
			// The Stream goes through ics200m.a before reaching b; that b overload is distinct
			// from AddMetadata's b(string,string). There is no Async twin.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.b(ics200m.a(downloadStream));
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}
		
		/// <summary>
		/// This method is used to provide a stream for larger uploads.
		/// </summary>
		public void SetUploadStream(Stream uploadStream) {
			// The Stream goes through ics200m.a before reaching c; that c overload is distinct
			// from AddQueryParam's c(string,string).
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.c(ics200m.a(uploadStream));
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}
		
		/// <summary>
		/// Starts uploading a multipart file; you must later call UploadPart for each part.
		/// </summary>
		public string StartMultipartUpload(string bucketId, string fileName) {
			// h(string,string) is distinct from the h(string) that the ApplicationKey setter and
			// the constructor use; its string result is returned.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.h(bucketId, fileName);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Starts uploading a multipart file; you must later call UploadPart for each part.
		/// </summary>
		public System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string bucketId, string fileName) {
			// On an ics200ee the task result is null and only StartMultipartUploadCompleted
			// carries the error.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "StartMultipartUploadAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.h(bucketId, fileName);
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (StartMultipartUploadCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      StartMultipartUploadCompleted(this, args);
                  }
        			}
            	return retVal;
            });
		}
		
		/// <summary>
		/// Update an existing bucket.
		/// </summary>
		public void UpdateBucket(string bucketId, string newKind, bool newMetadata) {
			// b(string,string,bool) is selected by the bool newMetadata argument.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.b(bucketId, newKind, newMetadata);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Update an existing bucket.
		/// </summary>
		public System.Threading.Tasks.Task UpdateBucketAsync(string bucketId, string newKind, bool newMetadata) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "UpdateBucketAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.b(bucketId, newKind, newMetadata);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (UpdateBucketCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      UpdateBucketCompleted(this, args);
                  }
        			}
            });
		}
		
		/// <summary>
		/// Upload a file.
		/// </summary>
		public string UploadFile(string bucketId, string fileName) {
			// i(string,string) is distinct from i(string) for ApplicationKeyId and i(bool) for
			// Overwrite; its string result is returned.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				return obj.i(bucketId, fileName);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Upload a file.
		/// </summary>
		public System.Threading.Tasks.Task<string> UploadFileAsync(string bucketId, string fileName) {
			// Follows CopyFileAsync: an ics200ee gives a null result, and UploadFileCompleted
			// carries the error.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "UploadFileAsync";
            return System.Threading.Tasks.Task.Run(() => {
            		ics200ee iex = null;

        			string retVal = null;
        			try {
         				retVal = obj.i(bucketId, fileName);
            				return retVal;
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (UploadFileCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      UploadFileCompleted(this, args);
                  }
        			}
            	return retVal;
            });
		}
		
		/// <summary>
		/// Uploads part of a large file.
		/// </summary>
		public void UploadPart(string multipartFileId, int partNumber) {
			// a(string,int) is selected by the int partNumber; partNumber is not range-checked
			// here.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

			try {
				obj.a(multipartFileId, partNumber);
			} catch (ics200ee e) {
				throw new ZenleRixBackblazeb2Exception(e);
			} finally {
			}
		}

		/// <summary>
		/// Uploads part of a large file.
		/// </summary>
		public System.Threading.Tasks.Task UploadPartAsync(string multipartFileId, int partNumber) {
			// Same shape as AbortMultipartUploadAsync, with a(multipartFileId, partNumber) as the
			// inner call and UploadPartCompleted as the event.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}

            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }

            asyncMethodName = "UploadPartAsync";
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee iex = null;

        			try {
        				obj.a(multipartFileId, partNumber);
        			} catch (ics200ee e) {
                  iex = e;
        			} finally {
                  asyncMethodName = "";
                  if (UploadPartCompleted != null) {
                      Backblazeb2AsyncCompletedEventArgs args = new Backblazeb2AsyncCompletedEventArgs();
                      if (iex != null) {
                          args._ErrorCode= iex.a();
                          args._Description = iex.b();
                      }
                      UploadPartCompleted(this, args);
                  }
        			}
            });
		}
		#endregion
    }

}
