/*
 * Wraps a WasabiCore object in a designer-ready component for an S3-style store of buckets,
 * objects, multipart uploads and compliance settings. Most properties forward to a getter or
 * setter on the core and rethrow CoreException as ZenleRixWasabiException. Most methods run a
 * one-time license check and then call the core. The core's notifications reach application
 * handlers through the public Fire methods, which turn handler exceptions into OnError reports.
 * Most operations also have an Async form that runs the same core call on a thread-pool task,
 * allows only one such task per instance, and reports failure through a Completed event instead of
 * an exception.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using System.Reflection;

namespace nsoftware.ZenleRix {
	/// <summary>The Wasabi component is intended for both uploading and downloading objects.</summary>
	public class Wasabi : System.ComponentModel.Component, IWasabiEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents {
		/// <summary>
		/// Core that does the real work. Every property and method delegates to it, translating
		/// CoreException into ZenleRixWasabiException.
		/// </summary>
		private WasabiCore obj;
		/// <summary>
		/// Created once in the constructor and handed to the core's constructor. The SyncRoot
		/// property reads and replaces the core's lock object through the core, not through this
		/// field.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key, where null or empty means none is known. It is set by the string
		/// constructor and by the RuntimeLicense setter, filled lazily by the RuntimeLicense
		/// getter, and read by DoLicenseCheck and Config.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Records that the license check has run for this instance, so each method pays for it at
		/// most once. It becomes true after any DoLicenseCheck call that returns. If the validator
		/// throws something other than LicenseCheckException, the flag stays false and the next
		/// call tries again.
		/// </summary>
		private bool rtk_pass;
		private object uiContext;
		static bool IsAndroid;
		static System.Reflection.Assembly UIAssembly;

		/// <summary>
		/// Passes an empty key, so no license check runs during construction; the first method call
		/// triggers it through rtk_pass.
		/// </summary>
		public Wasabi() : this("") {}
		/// <summary>
		/// The context is stored only after the chained constructor has created and configured the
		/// core.
		/// </summary>
		public Wasabi(object context) : this("") { uiContext = context; }

		/// <summary>
		/// Name of the Async method whose task is still running, or empty when none is. Every Async
		/// method refuses to start while it is non-empty and clears it in its finally block. The
		/// synchronous methods never read it, so they can still reach the core while an Async task
		/// runs.
		/// </summary>
		string asyncMethodName = "";

		/// <summary>
		/// Builds the core and sets its starting values. A license check runs here only when a
		/// non-empty key is passed in.
		/// </summary>
		public Wasabi(string rtk) {
			// A CoreException from any setter in this block is swallowed, and the setters after
			// the failing one are not applied.
			try {
				// The lock object must exist before the core is built, because it is one of the
				// core constructor's arguments.
				syncObj = new object();
				obj = new WasabiCore(this, syncObj);
				// These starting values correspond to the DefaultValue attributes on the matching
				// properties, for example Region "us-east-1" and Timeout 60. The designer leaves a
				// property out of generated code when it equals its DefaultValue, so a starting
				// value and its attribute have to change together.
				obj.set_AccessKey("");
				obj.set_AccessPolicy(0);
				obj.set_Bucket("");
				obj.set_EncryptionAlgorithm(0);
				obj.set_FollowRedirects(0);
				obj.set_LocalFile("");
				obj.set_Overwrite(false);
				obj.set_Region("us-east-1");
				obj.set_SecretKey("");
				obj.set_Timeout(60);
			} catch (CoreException) { }
			
			// A null or empty key skips the check here and leaves rtk_pass false.
			if (rtk != null && rtk.Length > 0) {
				// The bare name rtk is the parameter, which hides the field of the same name;
				// this.rtk is the field.
				this.rtk = rtk;
				DoLicenseCheck();
				// Setting the flag after the check means later method calls skip it.
				// DoLicenseCheck also sets the flag itself when the validator rejects the key.
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Releases the core. The obj reference is kept, so anything called afterwards still goes
		/// to the released core.
		/// </summary>
		private void MyDispose() {
			obj.Dispose();
		}

		/// <summary>
		/// Releases the core whether disposing is true or false. The finally makes sure
		/// base.Dispose still runs, removing the component from its container, even if releasing
		/// the core throws.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			try {
				MyDispose();
			} finally {
				base.Dispose( disposing ); 
			}
		}

		/// <summary>
		/// Validates rtk through LicenseValidator, using the same numeric id and type as
		/// RuntimeLicense and Config. A LicenseCheckException is caught: its message goes to
		/// ShowTrialDialog with a fixed title, and the instance is marked as checked, so the call
		/// that triggered the check goes on. Any other exception reaches the caller.
		/// </summary>
		private void DoLicenseCheck() {
			try {
				LicenseValidator.Validate(51, typeof(Wasabi), rtk);
			} catch (LicenseCheckException ex) {
				string errorText = "ZenleRix 2020 (Wasabi)";
				string errorTextHelper = ex.Message;
				ShowTrialDialog(errorTextHelper, errorText);
			    rtk_pass = true;
			}
		}		

		/// <summary>
		/// Has an empty body, so the failure path in DoLicenseCheck displays nothing.
		/// </summary>
		private void ShowTrialDialog(string error, string title) { }

		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// A non-empty cached key is returned straight away, without calling the validator.
			get {
				if (rtk != null && rtk.Length > 0) {
					return rtk;
				}
				// Otherwise the validator is asked for a key and the result is cached in rtk. st
				// receives a status that is not read, and any exception is swallowed, so this
				// getter does not throw.
				try {
					int st = 0;
					rtk = LicenseValidator.GetRuntimeKey(51, typeof(Wasabi), ref st);
				} catch (Exception) { }
				// When the validator yields null, the getter returns an empty string and leaves
				// rtk null, so the next read asks the validator again.
				if(rtk != null) {
					return rtk;
				}
				return "";
			}
			// Null and empty values are ignored and keep the current key. "-" has length 1, so it
			// is first stored and then cleared to null by the second test, which makes the next
			// get derive a key again. Setting a key here neither reruns the license check nor
			// resets rtk_pass.
			set {
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value == "-") {
					rtk = null;
				}
			}
		}

		/// <summary>Information about the component. Click to visit the product web page.</summary> 
		[DefaultValue("ZenleRix 2020 - www.vendor.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			// Always returns the same fixed text. The empty setter discards any assigned value, so
			// the property is writable but never changes.
			get {
				return "ZenleRix 2020 [Build 7803]";
			}
			set {}
		}

		#region OnBucketList

		/// <summary>Fires once for each bucket returned when listing buckets.</summary>
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event OnBucketListHandler OnBucketList;
		public delegate void OnBucketListHandler(object sender, WasabiBucketListEventArgs e);

		/// <summary>
		/// The Fire methods are the public entry points that raise this component's events; nothing
		/// in this class calls them itself. Each method returns at once when no handler is
		/// attached, so no args object is built in that case.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
			if (OnBucketList != null) {
				WasabiBucketListEventArgs e = new WasabiBucketListEventArgs();
				// Each args object carries the core's Charset as it stands at the moment the event
				// is raised.
				e.Charset = obj.get_Charset();
				e._BucketName = bucketName;
				e._CreationDate = creationDate;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					OnBucketList(this, e);
				} catch (Exception ex) {
					// A handler exception is not rethrown. It is wrapped with code -1 and the
					// handler's message appended, relayed to OnError handlers through
					// ReportEventError, and then passed to the core's ReportHandlerError.
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnEndTransfer

		/// <summary>Fired when a document finishes transferring.</summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		public delegate void OnEndTransferHandler(object sender, WasabiEndTransferEventArgs e);

		/// <summary>
		/// Carries only the direction int, passed through exactly as received.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				WasabiEndTransferEventArgs e = new WasabiEndTransferEventArgs();
				e.Charset = obj.get_Charset();
				e._Direction = direction;
				try {
					OnEndTransfer(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnError

		/// <summary>Information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		public delegate void OnErrorHandler(object sender, WasabiErrorEventArgs e);

		/// <summary>
		/// When an OnError handler throws, the wrapped exception goes only to the core's
		/// ReportHandlerError. Routing it through ReportEventError would invoke OnError again.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				WasabiErrorEventArgs e = new WasabiErrorEventArgs();
				e.Charset = obj.get_Charset();
				e._ErrorCode = errorCode;
				e._Description = description;

				try { 
					OnError(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}
		#endregion

		#region OnFragmentComplete

		/// <summary>Fires after each part in an automatic multipart upload is complete.</summary>
		[Description("Fires after each part in an automatic multipart upload is complete.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;
		public delegate void OnFragmentCompleteHandler(object sender, WasabiFragmentCompleteEventArgs e);

		/// <summary>
		/// interrupt is a one-element array used as an in/out flag. Element 0 sets the starting
		/// e.Interrupt, and after the handlers run it receives whatever value they left. Example:
		/// the array arrives as {false}, a handler sets Interrupt to true, and the caller's array
		/// then holds {true}.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				WasabiFragmentCompleteEventArgs e = new WasabiFragmentCompleteEventArgs();
				e.Charset = obj.get_Charset();
				e._FragmentNumber = fragmentNumber;
				e._FragmentCount = fragmentCount;
				// Only element 0 is read, so the array needs at least one element; an empty array
				// throws IndexOutOfRangeException before any handler runs.
				e._Interrupt = interrupt[0];
				try {
					OnFragmentComplete(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
				// The write-back happens after the try, so a value set before a handler threw is
				// still returned. All handlers share one args object, so the last value written
				// wins.
				interrupt[0] = e._Interrupt;
			}
		}

		#endregion

		#region OnHeader

		/// <summary>Fired every time a header line comes in.</summary>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		public delegate void OnHeaderHandler(object sender, WasabiHeaderEventArgs e);

		/// <summary>
		/// Carries one field and one value per call, copied to the args unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				WasabiHeaderEventArgs e = new WasabiHeaderEventArgs();
				e.Charset = obj.get_Charset();
				e._Field = field;
				e._Value = value;
				try {
					OnHeader(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnLog

		/// <summary>Fires once for each log message.</summary>
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		public delegate void OnLogHandler(object sender, WasabiLogEventArgs e);

		/// <summary>
		/// Nothing is filtered here. Every call with a handler attached raises OnLog, whatever its
		/// logLevel, and the handler decides what to keep.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				WasabiLogEventArgs e = new WasabiLogEventArgs();
				e.Charset = obj.get_Charset();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
					OnLog(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnMetadataList

		/// <summary>Fires once for each metadata item returned when object information and metadata is retrieved.</summary>
		[Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
		public event OnMetadataListHandler OnMetadataList;
		public delegate void OnMetadataListHandler(object sender, WasabiMetadataListEventArgs e);

		/// <summary>
		/// Carries one metadata name and value per call. These events are separate from the
		/// Metadata collection property, which is read from the core on demand.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string name, string value) {
			if (OnMetadataList != null) {
				WasabiMetadataListEventArgs e = new WasabiMetadataListEventArgs();
				e.Charset = obj.get_Charset();
				e._Name = name;
				e._Value = value;
				try {
					OnMetadataList(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnObjectList

		/// <summary>Fires once for each object, object version, or multipart upload returned when listing such items.</summary>
		[Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
		public event OnObjectListHandler OnObjectList;
		public delegate void OnObjectListHandler(object sender, WasabiObjectListEventArgs e);

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
			if (OnObjectList != null) {
				WasabiObjectListEventArgs e = new WasabiObjectListEventArgs();
				e.Charset = obj.get_Charset();
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				e._UploadId = uploadId;
				e._VersionId = versionId;
				e._LatestVersion = latestVersion;
				e._Deleted = deleted;
				try {
					OnObjectList(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnPartList

		/// <summary>Fires once for every part returned when listing a multipart upload's parts.</summary>
		[Description("Fires once for every part returned when listing a multipart upload's parts.")]
		public event OnPartListHandler OnPartList;
		public delegate void OnPartListHandler(object sender, WasabiPartListEventArgs e);

		/// <summary>
		/// Like FireObjectList but with a partNumber in front and no version or upload fields; size
		/// is again a long.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
			if (OnPartList != null) {
				WasabiPartListEventArgs e = new WasabiPartListEventArgs();
				e.Charset = obj.get_Charset();
				e._PartNumber = partNumber;
				e._ObjectName = objectName;
				e._LastModified = lastModified;
				e._Size = size;
				e._ETag = ETag;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					OnPartList(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnPrefixList

		/// <summary>Fires once for each common prefix returned when listing objects.</summary>
		[Description("Fires once for each common prefix returned when listing objects.")]
		public event OnPrefixListHandler OnPrefixList;
		public delegate void OnPrefixListHandler(object sender, WasabiPrefixListEventArgs e);

		/// <summary>
		/// Carries only the prefix string. A handler that needs both prefixes and objects from one
		/// listing has to subscribe to this event and to OnObjectList.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string prefix) {
			if (OnPrefixList != null) {
				WasabiPrefixListEventArgs e = new WasabiPrefixListEventArgs();
				e.Charset = obj.get_Charset();
				e._Prefix = prefix;
				try {
					OnPrefixList(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnProgress

		/// <summary>Fires during an upload or download to indicate transfer progress.</summary>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;
		public delegate void OnProgressHandler(object sender, WasabiProgressEventArgs e);

		/// <summary>
		/// All four values are passed on as given, and nothing is computed here. A call reporting
		/// 512 of 2048 bytes carries whatever percentDone the caller supplied, not a value derived
		/// from those two numbers.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				WasabiProgressEventArgs e = new WasabiProgressEventArgs();
				e.Charset = obj.get_Charset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
					OnProgress(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnSSLServerAuthentication

		/// <summary>Fired after the server presents its certificate to the client.</summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		public delegate void OnSSLServerAuthenticationHandler(object sender, WasabiSSLServerAuthenticationEventArgs e);

		/// <summary>
		/// accept works like interrupt in FireFragmentComplete. Element 0 sets the starting
		/// e.Accept and, after the handlers run, receives their final decision. The certificate
		/// bytes are stored in the args as the array reference that was passed in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				WasabiSSLServerAuthenticationEventArgs e = new WasabiSSLServerAuthenticationEventArgs();
				e.Charset = obj.get_Charset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					OnSSLServerAuthentication(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
				// Written back after the try, so the caller sees the accept decision even when a
				// handler failed partway through.
				accept[0] = e._Accept;
			}
		}

		#endregion

		#region OnSSLStatus

		/// <summary>Shows the progress of the secure connection.</summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		public delegate void OnSSLStatusHandler(object sender, WasabiSSLStatusEventArgs e);

		/// <summary>
		/// Carries only a message string. Like every Fire method, it does nothing when no handler
		/// is attached.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				WasabiSSLStatusEventArgs e = new WasabiSSLStatusEventArgs();
				e.Charset = obj.get_Charset();
				e._Message = message;
				try {
					OnSSLStatus(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnStartTransfer

		/// <summary>Fired when a document starts transferring (after the headers).</summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		public delegate void OnStartTransferHandler(object sender, WasabiStartTransferEventArgs e);

		/// <summary>
		/// Carries only the direction, just like FireEndTransfer, and the two mark the start and
		/// end of a transfer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				WasabiStartTransferEventArgs e = new WasabiStartTransferEventArgs();
				e.Charset = obj.get_Charset();
				e._Direction = direction;
				try {
					OnStartTransfer(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		#region OnTransfer

		/// <summary>Fired while a document transfers (delivers document).</summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		public delegate void OnTransferHandler(object sender, WasabiTransferEventArgs e);

		/// <summary>
		/// The byte array text is stored in the args together with the core's Charset.
		/// bytesTransferred is a long, and percentDone is passed through without being checked.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				WasabiTransferEventArgs e = new WasabiTransferEventArgs();
				e.Charset = obj.get_Charset();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				try {
					OnTransfer(this, e);
				} catch (Exception ex) {
					CoreException hex = new CoreException(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(hex);
					((CoreComponent)(obj)).ReportHandlerError(hex);
				}
			}
		}

		#endregion

		/// <summary>
		/// Passes a wrapped handler failure to OnError, using the exception's own code and
		/// description. Unlike FireError, it does not set Charset on the args.
		/// </summary>
		private void ReportEventError(CoreException ce) {
			// With no OnError handler attached the report stops here, but the calling Fire method
			// still hands the exception to the core.
			if (OnError != null) {
				WasabiErrorEventArgs e = new WasabiErrorEventArgs();
				e._ErrorCode = ce.GetCode();
				e._Description = ce.GetDescription();
				OnError(this, e);
			}
		}

	#region Properties

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public Object SyncRoot {
			// Unlike the properties that follow, SyncRoot has no try/catch, so a CoreException
			// from the core reaches the caller unchanged.
			get {
				return obj.get_SyncRoot();
			}
			set {
				obj.set_SyncRoot(value);
			}
		}

		/// <summary>The access key to use for authentication.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The access key to use for authentication.")]
		public string AccessKey {
			// Pattern for every property from here on: a CoreException from the core accessor is
			// rethrown as ZenleRixWasabiException wrapping it, and other exception types pass
			// through unchanged.
			get {
				try {
					return obj.get_AccessKey();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_AccessKey(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The canned access policy to apply to a bucket or object.</summary>
		[DefaultValue(WasabiAccessPolicies.ptPrivate)]
		[Category("Wasabi")]
		[Description("The canned access policy to apply to a bucket or object.")]
		public WasabiAccessPolicies AccessPolicy {
			// The core stores the policy as an int, and the enum is cast in both directions. An
			// int that the enum does not name still round-trips, as an undefined enum value.
			get {
				try {
					return (WasabiAccessPolicies) obj.get_AccessPolicy();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_AccessPolicy((int)value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Selects a bucket.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("Selects a bucket.")]
		public string Bucket {
			// The string is stored in the core as given; the wrapper does not check bucket names.
			get {
				try {
					return obj.get_Bucket();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Bucket(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Represents a bucket's compliance settings.</summary>
		[Category("Wasabi")]
		[Description("Represents a bucket's compliance settings.")]
		public WasabiBucketCompliance BucketCompliance {
			// Each read builds a new WasabiBucketCompliance around the object returned by the
			// core. A null from the core yields null, not an empty wrapper.
			get {
				try {
					BucketComplianceCore retVal = obj.get_BucketCompliance();
					return (retVal == null) ? null : (new WasabiBucketCompliance(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			// Unwrap gives the core back the object behind the wrapper; assigning null passes null
			// to the core.
			set {
				try {
					obj.set_BucketCompliance((value == null) ? null : value.Unwrap());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Uses the designer's ShouldSerialize convention: the property is written to generated
		/// code only when its getter returns non-null. Because this calls the getter, a core error
		/// shows up as ZenleRixWasabiException during serialization.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeBucketCompliance() { return BucketCompliance != null; }

		/// <summary>A collection of buckets.</summary>
		[Category("Wasabi")]
		[Description("A collection of buckets.")]
		public WasabiBucketList Buckets {
			// Read-only. Each read makes a new WasabiBucketList over the core's collection and
			// passes true as the second argument, while Metadata, Objects and QueryParams pass
			// false.
			get {
				try {
					return new WasabiBucketList(obj.get_Buckets(), true);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>Content disposition to send for an object.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("Content disposition to send for an object.")]
		public string ContentDisposition {
			// The string goes to the core unchanged; the wrapper does no formatting or checking.
			get {
				try {
					return obj.get_ContentDisposition();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_ContentDisposition(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Content type to send for an object.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("Content type to send for an object.")]
		public string ContentType {
			// The string goes to the core unchanged. The constructor does not set it, so it starts
			// as whatever the core holds.
			get {
				try {
					return obj.get_ContentType();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_ContentType(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The encryption algorithm.</summary>
		[DefaultValue(WasabiEncryptionAlgorithms.eaAES)]
		[Category("Wasabi")]
		[Description("The encryption algorithm.")]
		public WasabiEncryptionAlgorithms EncryptionAlgorithm {
			// An int-backed enum like AccessPolicy; the constructor starts the core at 0.
			get {
				try {
					return (WasabiEncryptionAlgorithms) obj.get_EncryptionAlgorithm();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_EncryptionAlgorithm((int)value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The encryption password.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The encryption password.")]
		public string EncryptionPassword {
			// Kept only in the core; this wrapper holds no copy of its own.
			get {
				try {
					return obj.get_EncryptionPassword();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_EncryptionPassword(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A set of properties related to firewall access.</summary>
		[Category("Wasabi")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			// Same wrapping as BucketCompliance: a new Firewall wrapper on every read, and null
			// passes through in both directions.
			get {
				try {
					FirewallCore retVal = obj.get_Firewall();
					return (retVal == null) ? null : (new Firewall(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Firewall((value == null) ? null : value.Unwrap());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Serialized only when the core reports a firewall object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }

		/// <summary>Determines what happens when the server issues a redirect.</summary>
		[DefaultValue(WasabiFollowRedirects.frNever)]
		[Category("Wasabi")]
		[Description("Determines what happens when the server issues a redirect.")]
		public WasabiFollowRedirects FollowRedirects {
			// An int-backed enum, cast both ways like AccessPolicy; the constructor sets the core
			// to 0.
			get {
				try {
					return (WasabiFollowRedirects) obj.get_FollowRedirects();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_FollowRedirects((int)value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The current status of the component.</summary>
		[DefaultValue(true)]
		[Category("Wasabi")]
		[Description("The current status of the component.")]
		public bool Idle {
			// Read-only, and reports the core's state. This is tracked separately from
			// asyncMethodName, so Idle and the Async guard do not depend on each other.
			get {
				try {
					return obj.get_Idle();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The location of the local file.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The location of the local file.")]
		public string LocalFile {
			// Starts empty through the constructor and goes to the core as given.
			get {
				try {
					return obj.get_LocalFile();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_LocalFile(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost {
			// Passed through unchanged; the constructor does not set it.
			get {
				try {
					return obj.get_LocalHost();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_LocalHost(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A collection of metadata items.</summary>
		[Category("Wasabi")]
		[Description("A collection of metadata items.")]
		public S3MetadataList Metadata {
			// Read-only. Each read makes a new S3MetadataList over the core's collection, with
			// false as the second argument.
			get {
				try {
					return new S3MetadataList(obj.get_Metadata(), false);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>Represents an object's compliance settings.</summary>
		[Category("Wasabi")]
		[Description("Represents an object's compliance settings.")]
		public WasabiObjectCompliance ObjectCompliance {
			// Same wrapping as BucketCompliance: a new wrapper on every read, and null passes
			// through.
			get {
				try {
					ObjectComplianceCore retVal = obj.get_ObjectCompliance();
					return (retVal == null) ? null : (new WasabiObjectCompliance(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_ObjectCompliance((value == null) ? null : value.Unwrap());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Serialized only when the core reports an object compliance value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeObjectCompliance() { return ObjectCompliance != null; }

		/// <summary>The data that was downloaded, or that should be uploaded.</summary>
		[Category("Wasabi")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ObjectDataB {
			// Returns the array the core gives back, without cloning it here.
			get {
				try {
					return obj.get_ObjectData();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			// The incoming array is cloned first, so later changes to the caller's own array do
			// not reach what the core received. Null is passed on as null.
			set {
				try {
					obj.set_ObjectData((value == null) ? null : (byte[])value.Clone());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>The data that was downloaded, or that should be uploaded.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public string ObjectData {
			// Reads the same bytes as ObjectDataB and decodes them with the core's current
			// Charset. Because Charset is read on every call, changing it between a set and a get
			// decodes with the new charset.
			get {
				try {
					return CharsetConverter.Decode(obj.get_ObjectData(), obj.get_Charset());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			// Encodes with the core's current Charset before storing, so the text view and the
			// byte view share one buffer in the core.
			set {
				try {
					obj.set_ObjectData(CharsetConverter.Encode(value, obj.get_Charset()));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Passes the core the part of value selected by offset and length, not the whole array.
		/// For example, offset 2 and length 4 select value[2] through value[5]. Like the
		/// properties, it skips the license check.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				obj.set_ObjectData(ByteArrayUtil.CopyRange(value, offset, length));
			}
			catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}

		/// <summary>The delimiter string to use when listing objects.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The delimiter string to use when listing objects.")]
		public string ObjectDelimiter {
			// Passed through unchanged; the constructor does not set it.
			get {
				try {
					return obj.get_ObjectDelimiter();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_ObjectDelimiter(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A marker indicating what page of objects to return next.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("A marker indicating what page of objects to return next.")]
		public string ObjectMarker {
			// A plain string passed through. Nothing in this wrapper resets it between listing
			// calls.
			get {
				try {
					return obj.get_ObjectMarker();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_ObjectMarker(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A prefix used to restrict the results returned when listing objects.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("A prefix used to restrict the results returned when listing objects.")]
		public string ObjectPrefix {
			// Passed through unchanged; the wrapper does not trim or check it.
			get {
				try {
					return obj.get_ObjectPrefix();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_ObjectPrefix(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A collection of objects.</summary>
		[Category("Wasabi")]
		[Description("A collection of objects.")]
		public WasabiObjectList Objects {
			// Read-only. Each read makes a new WasabiObjectList over the core's collection, with
			// false as the second argument.
			get {
				try {
					return new WasabiObjectList(obj.get_Objects(), false);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>Other headers as determined by the user (optional).</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("Other headers as determined by the user (optional).")]
		public string OtherHeaders {
			// A single string handed to the core as is; the wrapper does not split or check it.
			get {
				try {
					return obj.get_OtherHeaders();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_OtherHeaders(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Determines if local files are overwritten.</summary>
		[DefaultValue(false)]
		[Category("Wasabi")]
		[Description("Determines if local files are overwritten.")]
		public bool Overwrite {
			// Starts false through the constructor, which matches its DefaultValue.
			get {
				try {
					return obj.get_Overwrite();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Overwrite(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Collection of headers returned from the last request.</summary>
		[Category("Wasabi")]
		[Description("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			// Read-only. Each read makes a new HeaderList over the core's collection, with true as
			// the second argument.
			get {
				try {
					return new HeaderList(obj.get_ParsedHeaders(), true);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>A marker indicating what page of parts to return next.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("A marker indicating what page of parts to return next.")]
		public string PartMarker {
			// Passed through unchanged; the constructor does not set it.
			get {
				try {
					return obj.get_PartMarker();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_PartMarker(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A collection of multipart upload parts.</summary>
		[Category("Wasabi")]
		[Description("A collection of multipart upload parts.")]
		public WasabiPartList Parts {
			// Read-only. Each read makes a new WasabiPartList over the core's collection, with
			// true as the second argument.
			get {
				try {
					return new WasabiPartList(obj.get_Parts(), true);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>A set of properties related to proxy access.</summary>
		[Category("Wasabi")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			// Same wrapping as Firewall: a new Proxy wrapper on every read, and null passes
			// through both ways.
			get {
				try {
					ProxyCore retVal = obj.get_Proxy();
					return (retVal == null) ? null : (new Proxy(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Proxy((value == null) ? null : value.Unwrap());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Serialized only when the core reports a proxy object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }

		/// <summary>Additional query parameters to be included in the request.</summary>
		[Category("Wasabi")]
		[Description("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams {
			// Read-only. Each read makes a new QueryParamList over the core's collection, with
			// false as the second argument.
			get {
				try {
					return new QueryParamList(obj.get_QueryParams(), false);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>The range of bytes to request.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The range of bytes to request.")]
		public string Range {
			// Passed to the core as text; the wrapper does not parse or check the byte range.
			get {
				try {
					return obj.get_Range();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Range(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The region the component will make requests against.</summary>
		[DefaultValue("us-east-1")]
		[Category("Wasabi")]
		[Description("The region the component will make requests against.")]
		public string Region {
			// Starts at "us-east-1" through the constructor, which matches its DefaultValue.
			get {
				try {
					return obj.get_Region();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Region(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The secret key to use for authentication.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The secret key to use for authentication.")]
		public string SecretKey {
			// Starts empty through the constructor. The getter returns whatever string the core
			// holds.
			get {
				try {
					return obj.get_SecretKey();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_SecretKey(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
		[Category("Wasabi")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			// A new Certificate wrapper on every read, and null passes through in both directions.
			get {
				try {
					CertificateCore retVal = obj.get_SSLAcceptServerCert();
					return (retVal == null) ? null : (new Certificate(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_SSLAcceptServerCert((value == null) ? null : value.Unwrap());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Serialized only when an accepted certificate is set on the core.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		/// <summary>The certificate to be used during SSL negotiation.</summary>
		[Category("Wasabi")]
		[Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			// A new Certificate wrapper on every read, and null passes through in both directions.
			get {
				try {
					CertificateCore retVal = obj.get_SSLCert();
					return (retVal == null) ? null : (new Certificate(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_SSLCert((value == null) ? null : value.Unwrap());
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>
		/// Serialized only when the core reports a client certificate.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		/// <summary>The server certificate for the last established connection.</summary>
		[Category("Wasabi")]
		[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			// Read-only, with no setter. The wrapper is rebuilt on each read, and a null from the
			// core yields null.
			get {
				try {
					CertificateCore retVal = obj.get_SSLServerCert();
					return (retVal == null) ? null : (new Certificate(retVal));
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
		}

		/// <summary>
		/// Always false, so the designer never writes this read-only value into generated code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary>The byte offset from which to resume the upload or download.</summary>
		[DefaultValue(0L)]
		[Category("Wasabi")]
		[Description("The byte offset from which to resume the upload or download.")]
		public long StartByte {
			// A long, so offsets beyond 2 GB fit. The constructor does not set it, so the core's
			// own initial value applies.
			get {
				try {
					return obj.get_StartByte();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_StartByte(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A timeout for the component.</summary>
		[DefaultValue(60)]
		[Category("Wasabi")]
		[Description("A timeout for the component.")]
		public int Timeout {
			// The constructor puts 60 on the core. Values go through unchanged; the wrapper checks
			// no range.
			get {
				try {
					return obj.get_Timeout();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_Timeout(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Whether to use SSL/TLS when connecting.</summary>
		[DefaultValue(true)]
		[Category("Wasabi")]
		[Description("Whether to use SSL/TLS when connecting.")]
		public bool UseSSL {
			// The constructor does not set this, so the starting value comes from the core and not
			// from the DefaultValue attribute.
			get {
				try {
					return obj.get_UseSSL();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_UseSSL(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Determines which style request to use.</summary>
		[DefaultValue(false)]
		[Category("Wasabi")]
		[Description("Determines which style request to use.")]
		public bool UseVirtualHosting {
			// Not set by the constructor either; the starting value comes from the core.
			get {
				try {
					return obj.get_UseVirtualHosting();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_UseVirtualHosting(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>The object version to make requests against.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("The object version to make requests against.")]
		public string VersionId {
			// Passed through unchanged; the constructor does not set it.
			get {
				try {
					return obj.get_VersionId();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_VersionId(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>Controls whether versioning is enabled for the currently selected bucket.</summary>
		[DefaultValue(false)]
		[Category("Wasabi")]
		[Description("Controls whether versioning is enabled for the currently selected bucket.")]
		public bool VersioningEnabled {
			// A bool handed straight to the core; the wrapper keeps no copy.
			get {
				try {
					return obj.get_VersioningEnabled();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_VersioningEnabled(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}

		/// <summary>A marker indicating what page of object versions to return next.</summary>
		[DefaultValue("")]
		[Category("Wasabi")]
		[Description("A marker indicating what page of object versions to return next.")]
		public string VersionMarker {
			// Passed through unchanged; the wrapper does not reset it between listing calls.
			get {
				try {
					return obj.get_VersionMarker();
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			set {
				try {
					obj.set_VersionMarker(value);
				}
				catch(CoreException e) { throw new ZenleRixWasabiException(e); }
			}
			
		}


	#endregion

	#region Methods

		/// <summary>
		/// Pattern for every synchronous method: run the license check once per instance, call the
		/// core, and rethrow CoreException as ZenleRixWasabiException. These methods never look at
		/// asyncMethodName.
		/// </summary>
		public void AbortMultipartUpload(string objectName, string uploadId) {
			// The flag is set here as well, so it ends up true whichever path DoLicenseCheck
			// returned by.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.AbortMultipartUpload(objectName, uploadId);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// Every Completed event uses WasabiAsyncCompletedEventArgs. The error code and description
		/// stay at their defaults when the call succeeds.
		/// </summary>
		public delegate void OnAbortMultipartUploadCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;

		/// <summary>
		/// Pattern for every Async method: run the license check, throw InvalidOperationException
		/// if another Async call on this instance is still running, record this method's name, and
		/// run the core call on the thread pool.
		/// </summary>
		public System.Threading.Tasks.Task AbortMultipartUploadAsync(string objectName, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			// Example: while this task is running, any second Async call throws, and its message
			// names "AbortMultipartUploadAsync". Once the task's finally clears the name, a new
			// call is accepted.
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AbortMultipartUploadAsync";
			// objectName and uploadId are captured by the lambda, so the task uses the values
			// passed at call time.
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.AbortMultipartUpload(objectName, uploadId);
				} catch (CoreException e) {
					// The CoreException is kept rather than rethrown, so the returned Task
					// completes normally. The failure shows up only through the Completed event.
					ex = e;
				} finally {
					// The name is cleared before the Completed event fires, so a handler can start
					// another Async call on this instance.
					asyncMethodName = "";
					// The event runs on the thread-pool thread, not the caller's. With no handler
					// attached, a CoreException's code and description are not reported anywhere.
					if (AbortMultipartUploadCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						// ex is null on success, and the args then keep their default code and
						// description.
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						// Exceptions other than CoreException are not caught above. They still
						// pass through this finally, which fires the event with no error code, and
						// then fault the returned Task.
						AbortMultipartUploadCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Both strings go to the core unchanged; the wrapper checks neither.
		/// </summary>
		public void AddMetadata(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.AddMetadata(name, value);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnAddMetadataCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnAddMetadataCompletedHandler AddMetadataCompleted;

		/// <summary>
		/// Even this call has an Async form, and while its task runs it holds the single Async
		/// slot, blocking every other Async method on this instance.
		/// </summary>
		public System.Threading.Tasks.Task AddMetadataAsync(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddMetadataAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.AddMetadata(name, value);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (AddMetadataCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						AddMetadataCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Both strings go to the core unchanged; the wrapper checks neither.
		/// </summary>
		public void AddQueryParam(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.AddQueryParam(name, value);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnAddQueryParamCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;

		/// <summary>
		/// Uses the same single-slot guard as the other Async methods, so it cannot overlap, for
		/// example, a running GetObjectAsync.
		/// </summary>
		public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddQueryParamAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.AddQueryParam(name, value);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (AddQueryParamCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						AddQueryParamCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Only the object name is passed; anything else the core needs has to be set through
		/// properties before the call.
		/// </summary>
		public void AppendObject(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.AppendObject(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnAppendObjectCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnAppendObjectCompletedHandler AppendObjectCompleted;

		/// <summary>
		/// A CoreException reaches the caller only through AppendObjectCompleted; awaiting the Task
		/// does not throw it.
		/// </summary>
		public System.Threading.Tasks.Task AppendObjectAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AppendObjectAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.AppendObject(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (AppendObjectCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						AppendObjectCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Returns the core's answer. Failures throw ZenleRixWasabiException rather than
		/// returning false.
		/// </summary>
		public bool BucketExists() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return obj.BucketExists();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnBucketExistsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnBucketExistsCompletedHandler BucketExistsCompleted;

		/// <summary>
		/// On a CoreException the task's result stays default(bool), which is false. That looks the
		/// same as a bucket that does not exist unless the Completed event's error code is checked.
		/// </summary>
		public System.Threading.Tasks.Task<bool> BucketExistsAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "BucketExistsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				// Starts at false, and this is the value returned when the core call throws.
				bool retVal = default(bool);
				try {
					retVal = obj.BucketExists();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (BucketExistsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						BucketExistsCompleted(this, e);
					}
				}
				// Returned after the finally, so BucketExistsCompleted has already fired by the
				// time awaiting code sees the result.
				return retVal;;
			});
		}
		/// <summary>
		/// objectName and uploadId go to the core unchanged.
		/// </summary>
		public void CompleteMultipartUpload(string objectName, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.CompleteMultipartUpload(objectName, uploadId);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;

		/// <summary>
		/// Shares one guard with every other Async method, so for example UploadPartAsync and
		/// CompleteMultipartUploadAsync cannot run at the same time on one instance.
		/// </summary>
		public System.Threading.Tasks.Task CompleteMultipartUploadAsync(string objectName, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CompleteMultipartUploadAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.CompleteMultipartUpload(objectName, uploadId);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (CompleteMultipartUploadCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						CompleteMultipartUploadCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Only the name of the composed object is passed; the parts to combine must already be set
		/// on the core.
		/// </summary>
		public void ComposeObjects(string composedObjectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ComposeObjects(composedObjectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnComposeObjectsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnComposeObjectsCompletedHandler ComposeObjectsCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException is reported only through ComposeObjectsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ComposeObjectsAsync(string composedObjectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ComposeObjectsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.ComposeObjects(composedObjectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (ComposeObjectsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						ComposeObjectsCompleted(this, e);
					}
				}
			});
		}
		/// <summary>Dynamic configuration of component properties.</summary>
		public string Config(string configurationString) {
			// Three keys are answered here, before the license check and without the core. Every
			// other string goes to the core after the check. Matching is exact and case-sensitive,
			// so "nodeid" is passed to the core.
			if (configurationString == "NodeID") {
				return NodeIdentity.Get();
			}
			// Returns a fixed build string written into this method, not one read from the core.
			if (configurationString == "BuildInfo") {
				return "20.0.7803";
			}
			if(configurationString == "LicenseInfo") {
				// rtk may still be null here if no key has been set or derived yet.
				return LicenseValidator.GetLicenseInfo(51, typeof(Wasabi), rtk, "");
			}
			if (!rtk_pass){
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// Config has no Async form; it returns the core's string directly.
				return obj.Config(configurationString);
			}
			catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}

		/// <summary>
		/// All three names go to the core unchanged. The destination bucket is given explicitly,
		/// while the source depends on the core's own state.
		/// </summary>
		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.CopyObject(srcObjectName, destBucket, destObjectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnCopyObjectCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnCopyObjectCompletedHandler CopyObjectCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in CopyObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CopyObjectAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.CopyObject(srcObjectName, destBucket, destObjectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (CopyObjectCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						CopyObjectCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// The five arguments go to the core in order; the wrapper checks none of them, including
		/// destPartNumber.
		/// </summary>
		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnCopyPartCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnCopyPartCompletedHandler CopyPartCompleted;

		/// <summary>
		/// Same Async pattern; all five arguments are captured at call time by the lambda.
		/// </summary>
		public System.Threading.Tasks.Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CopyPartAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (CopyPartCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						CopyPartCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Takes no arguments, so everything it needs must already be set on the core through
		/// properties.
		/// </summary>
		public void CreateBucket() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.CreateBucket();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnCreateBucketCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnCreateBucketCompletedHandler CreateBucketCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in CreateBucketCompleted.
		/// </summary>
		public System.Threading.Tasks.Task CreateBucketAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CreateBucketAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.CreateBucket();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (CreateBucketCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						CreateBucketCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Only the object name is passed; the content and settings come from state already held by
		/// the core.
		/// </summary>
		public void CreateObject(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.CreateObject(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnCreateObjectCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnCreateObjectCompletedHandler CreateObjectCompleted;

		/// <summary>
		/// Same Async pattern; while this task runs, the synchronous setters can still change core
		/// state, because they do not look at asyncMethodName.
		/// </summary>
		public System.Threading.Tasks.Task CreateObjectAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CreateObjectAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.CreateObject(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (CreateObjectCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						CreateObjectCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Takes no arguments and acts on whatever the core currently holds.
		/// </summary>
		public void DeleteBucket() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.DeleteBucket();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnDeleteBucketCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in DeleteBucketCompleted.
		/// </summary>
		public System.Threading.Tasks.Task DeleteBucketAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DeleteBucketAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.DeleteBucket();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (DeleteBucketCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						DeleteBucketCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// The object name goes to the core unchanged.
		/// </summary>
		public void DeleteObject(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.DeleteObject(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnDeleteObjectCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnDeleteObjectCompletedHandler DeleteObjectCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in DeleteObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task DeleteObjectAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DeleteObjectAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.DeleteObject(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (DeleteObjectCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						DeleteObjectCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Has no Async form and no Completed event; it runs the license check and then calls the
		/// core on the caller's thread.
		/// </summary>
		public void DoEvents() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.DoEvents();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// Returns the core's string as is.
		/// </summary>
		public string GetBucketLocation() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return obj.GetBucketLocation();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnGetBucketLocationCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnGetBucketLocationCompletedHandler GetBucketLocationCompleted;

		/// <summary>
		/// On a CoreException the task's result is null.
		/// </summary>
		public System.Threading.Tasks.Task<string> GetBucketLocationAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetBucketLocationAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				string retVal = null;
				try {
					retVal = obj.GetBucketLocation();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (GetBucketLocationCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						GetBucketLocationCompleted(this, e);
					}
				}
				return retVal;;
			});
		}
		/// <summary>
		/// The result is not returned. The method returns void, so any outcome has to be read from
		/// core state afterwards, for example through the compliance properties.
		/// </summary>
		public void GetCompliance(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.GetCompliance(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnGetComplianceCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnGetComplianceCompletedHandler GetComplianceCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in GetComplianceCompleted.
		/// </summary>
		public System.Threading.Tasks.Task GetComplianceAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetComplianceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.GetCompliance(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (GetComplianceCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						GetComplianceCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Returns the core's string. expires goes through as an int with no range check in the
		/// wrapper.
		/// </summary>
		public string GetLink(string objectName, int expires) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return obj.GetLink(objectName, expires);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnGetLinkCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnGetLinkCompletedHandler GetLinkCompleted;

		/// <summary>
		/// On a CoreException the task's result is null rather than a link string.
		/// </summary>
		public System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetLinkAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				string retVal = null;
				try {
					retVal = obj.GetLink(objectName, expires);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (GetLinkCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						GetLinkCompleted(this, e);
					}
				}
				return retVal;;
			});
		}
		/// <summary>
		/// Returns void. Where the data ends up depends on core state such as LocalFile, ObjectData
		/// or a stream set with SetDownloadStream.
		/// </summary>
		public void GetObject(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.GetObject(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnGetObjectCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnGetObjectCompletedHandler GetObjectCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in GetObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task GetObjectAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetObjectAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.GetObject(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (GetObjectCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						GetObjectCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Returns void. Details come back through core state and events rather than a return
		/// value.
		/// </summary>
		public void GetObjectInfo(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.GetObjectInfo(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnGetObjectInfoCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnGetObjectInfoCompletedHandler GetObjectInfoCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in GetObjectInfoCompleted.
		/// </summary>
		public System.Threading.Tasks.Task GetObjectInfoAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetObjectInfoAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.GetObjectInfo(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (GetObjectInfoCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						GetObjectInfoCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Has no Async form and does not look at asyncMethodName, so it can be called while an
		/// Async task is running. The license check still runs first.
		/// </summary>
		public void Interrupt() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.Interrupt();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// Takes no arguments; results are not returned by this method.
		/// </summary>
		public void ListBuckets() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ListBuckets();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnListBucketsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnListBucketsCompletedHandler ListBucketsCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in ListBucketsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListBucketsAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListBucketsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.ListBuckets();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (ListBucketsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						ListBucketsCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Takes no arguments and returns nothing; the listing depends on core state.
		/// </summary>
		public void ListMultipartUploads() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ListMultipartUploads();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnListMultipartUploadsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in ListMultipartUploadsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListMultipartUploadsAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListMultipartUploadsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.ListMultipartUploads();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (ListMultipartUploadsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						ListMultipartUploadsCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Takes no arguments. Paging and filtering come from the ObjectMarker, ObjectPrefix and
		/// ObjectDelimiter values held by the core.
		/// </summary>
		public void ListObjects() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ListObjects();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnListObjectsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnListObjectsCompletedHandler ListObjectsCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in ListObjectsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListObjectsAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListObjectsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.ListObjects();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (ListObjectsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						ListObjectsCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// objectName and uploadId go to the core unchanged; PartMarker is held separately by the
		/// core.
		/// </summary>
		public void ListParts(string objectName, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ListParts(objectName, uploadId);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnListPartsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnListPartsCompletedHandler ListPartsCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in ListPartsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListPartsAsync(string objectName, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListPartsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.ListParts(objectName, uploadId);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (ListPartsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						ListPartsCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Takes no arguments; VersionMarker is read from the core's own state.
		/// </summary>
		public void ListVersions() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ListVersions();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnListVersionsCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnListVersionsCompletedHandler ListVersionsCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in ListVersionsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListVersionsAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListVersionsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.ListVersions();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (ListVersionsCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						ListVersionsCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Both names go to the core unchanged; the wrapper checks neither.
		/// </summary>
		public void RenameBucket(string bucketName, string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.RenameBucket(bucketName, newName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnRenameBucketCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnRenameBucketCompletedHandler RenameBucketCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in RenameBucketCompleted.
		/// </summary>
		public System.Threading.Tasks.Task RenameBucketAsync(string bucketName, string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "RenameBucketAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.RenameBucket(bucketName, newName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (RenameBucketCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						RenameBucketCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Both names go to the core unchanged.
		/// </summary>
		public void RenameFolder(string folderName, string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.RenameFolder(folderName, newName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnRenameFolderCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnRenameFolderCompletedHandler RenameFolderCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in RenameFolderCompleted.
		/// </summary>
		public System.Threading.Tasks.Task RenameFolderAsync(string folderName, string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "RenameFolderAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.RenameFolder(folderName, newName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (RenameFolderCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						RenameFolderCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Both names go to the core unchanged.
		/// </summary>
		public void RenameObject(string objectName, string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.RenameObject(objectName, newName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnRenameObjectCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnRenameObjectCompletedHandler RenameObjectCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in RenameObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task RenameObjectAsync(string objectName, string newName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "RenameObjectAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.RenameObject(objectName, newName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (RenameObjectCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						RenameObjectCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Resets the core only. asyncMethodName is not touched, so an Async call that is still
		/// running keeps blocking new ones.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.Reset();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// Has no Async form; it calls the core's ResetHeaders directly.
		/// </summary>
		public void ResetHeaders() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.ResetHeaders();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// httpMethod, objectName and requestBody go to the core unchanged.
		/// </summary>
		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.SendCustomRequest(httpMethod, objectName, requestBody);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnSendCustomRequestCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;

		/// <summary>
		/// Same Async pattern; all three strings are captured at call time by the lambda.
		/// </summary>
		public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SendCustomRequestAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.SendCustomRequest(httpMethod, objectName, requestBody);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (SendCustomRequestCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						SendCustomRequestCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// The caller's Stream is wrapped by StreamAdapter before the core sees it. This class
		/// keeps no reference of its own to either the stream or the wrapper.
		/// </summary>
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.SetDownloadStream(StreamAdapter.Wrap(downloadStream));
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// Mirrors SetDownloadStream: the stream is wrapped by StreamAdapter and handed to the
		/// core.
		/// </summary>
		public void SetUploadStream(System.IO.Stream uploadStream) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.SetUploadStream(StreamAdapter.Wrap(uploadStream));
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		/// <summary>
		/// Returns the core's string. The multipart methods in this class take a separate uploadId
		/// string argument.
		/// </summary>
		public string StartMultipartUpload(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				return obj.StartMultipartUpload(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnStartMultipartUploadCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;

		/// <summary>
		/// On a CoreException the task's result is null, so a caller that does not check the
		/// Completed event's error code receives a null string.
		/// </summary>
		public System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "StartMultipartUploadAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				string retVal = null;
				try {
					retVal = obj.StartMultipartUpload(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (StartMultipartUploadCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						StartMultipartUploadCompleted(this, e);
					}
				}
				return retVal;;
			});
		}
		/// <summary>
		/// Takes no arguments; the policy comes from the AccessPolicy value held by the core.
		/// </summary>
		public void UpdateBucketACL() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.UpdateBucketACL();
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnUpdateBucketACLCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnUpdateBucketACLCompletedHandler UpdateBucketACLCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in UpdateBucketACLCompleted.
		/// </summary>
		public System.Threading.Tasks.Task UpdateBucketACLAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateBucketACLAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.UpdateBucketACL();
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (UpdateBucketACLCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						UpdateBucketACLCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Only the object name is passed; the settings come from the core's ObjectCompliance
		/// state.
		/// </summary>
		public void UpdateCompliance(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.UpdateCompliance(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnUpdateComplianceCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnUpdateComplianceCompletedHandler UpdateComplianceCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in UpdateComplianceCompleted.
		/// </summary>
		public System.Threading.Tasks.Task UpdateComplianceAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateComplianceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.UpdateCompliance(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (UpdateComplianceCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						UpdateComplianceCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// Only the object name is passed; the ACL comes from core state.
		/// </summary>
		public void UpdateObjectACL(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.UpdateObjectACL(objectName);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnUpdateObjectACLCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnUpdateObjectACLCompletedHandler UpdateObjectACLCompleted;

		/// <summary>
		/// Same Async pattern; a CoreException shows up only in UpdateObjectACLCompleted.
		/// </summary>
		public System.Threading.Tasks.Task UpdateObjectACLAsync(string objectName) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateObjectACLAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.UpdateObjectACL(objectName);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (UpdateObjectACLCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						UpdateObjectACLCompleted(this, e);
					}
				}
			});
		}
		/// <summary>
		/// objectName, partNumber and uploadId go to the core unchanged; the wrapper does not
		/// range-check partNumber.
		/// </summary>
		public void UploadPart(string objectName, int partNumber, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try {
				obj.UploadPart(objectName, partNumber, uploadId);
			} catch(CoreException e) { throw new ZenleRixWasabiException(e); }
		}
		public delegate void OnUploadPartCompletedHandler(object sender, WasabiAsyncCompletedEventArgs e);
		public event OnUploadPartCompletedHandler UploadPartCompleted;

		/// <summary>
		/// Same Async pattern. Because only one Async call runs per instance, parts uploaded
		/// through UploadPartAsync on a single component run one at a time.
		/// </summary>
		public System.Threading.Tasks.Task UploadPartAsync(string objectName, int partNumber, string uploadId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
		
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UploadPartAsync";
			return System.Threading.Tasks.Task.Run(() => {
				CoreException ex = null;
				try {
					obj.UploadPart(objectName, partNumber, uploadId);
				} catch (CoreException e) {
					ex = e;
				} finally {
					asyncMethodName = "";
					if (UploadPartCompleted != null) {
						WasabiAsyncCompletedEventArgs e = new WasabiAsyncCompletedEventArgs();
						if (ex != null) {
							e._ErrorCode = ex.GetCode();
							e._Description = ex.GetDescription();
						}
						UploadPartCompleted(this, e);
					}
				}
			});
		}
		#endregion
	}

}
