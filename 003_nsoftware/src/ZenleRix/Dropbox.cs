/*
 * Wraps one ics200n1 instance, held in obj, as a .NET component. Almost every property getter and
 * setter makes a single call on obj and rethrows any ics200ee as ZenleRixDropboxException. The
 * ics200n1 is built with this instance, which implements IDropboxEvents, ICloudbaseEvents and
 * ISSLEvents. The public Fire methods raise the matching events, give each argument object the
 * Charset from obj.gl(), and hand handler exceptions back to obj. Operation methods run the
 * license check once per instance, gated by rtk_pass, then delegate to obj. Each Async variant
 * runs the same call on a thread-pool task, allows one pending Async call per instance through
 * asyncMethodName, and reports failure through its Completed event rather than by throwing.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Threading.Tasks;
using System.Threading;
using nsoftware.core;
namespace nsoftware.ZenleRix {
  /// <summary>
	///   The Dropbox component exposes a simple interface for communicating with Dropbox.
	/// </summary>
public class Dropbox : System.ComponentModel.Component, IDropboxEvents, ICloudbaseEvents, ISSLEvents {
			// *** Member Variables ***
			
			private ics200n1 obj;
			/// <summary>
			/// Created fresh in the constructor and handed to ics200n1 together with this instance.
			/// The SyncRoot property reads and replaces the synchronization object through obj, not
			/// through this field, so the two can differ after SyncRoot is assigned.
			/// </summary>
			private object syncObj = null;
			/// <summary>
			/// Runtime license key. It is set by the string constructor when non-empty or by the
			/// RuntimeLicense setter, or cached by the RuntimeLicense getter once derived.
			/// DoLicenseCheck and Config("LicenseInfo") pass it on as is.
			/// </summary>
			private string rtk;
			/// <summary>
			/// False until a license check has been run on this instance. Every operation method
			/// tests it, so once the constructor or the first operation has set it, later
			/// operations skip DoLicenseCheck.
			/// </summary>
			private bool rtk_pass;
			private object uiContext = null;
			private static bool IsAndroid = false;
			private static System.Reflection.Assembly UIAssembly = null;

			// *** Constructors ***
			public Dropbox() : this("")
			{
			}
			
			/// <summary>
			/// Runs the string constructor with an empty key first, so no license check happens at
			/// construction. It then keeps the caller's context, which otherwise stays null.
			/// </summary>
			public Dropbox(object context) : this("")
			{
				uiContext = context;
			}

			/// <summary>
			/// Name of the Async method whose task is still running, or "" when none is. Each Async
			/// method throws InvalidOperationException while it is non-empty, and each task resets
			/// it to "" in its finally block. As a result, one instance runs at most one Async
			/// operation at a time. Synchronous methods never look at it.
			/// </summary>
			private string asyncMethodName = "";

			/// <summary>
			/// With a null or empty rtk the license check waits for the first operation method. A
			/// non-empty key is stored and checked right away, and rtk_pass is set so later
			/// operations do not check again.
			/// </summary>
			public Dropbox(string rtk)
			{
				try {
					syncObj = new object();
					// obj receives this instance and syncObj. Every property and method below
					// works through this one object, so it must exist before any of them is used.
					obj = new ics200n1(this, syncObj);
					// These five calls are the same ones the Authorization, EncryptionAlgorithm,
					// LocalFile, Overwrite and Timeout setters make. A new component therefore
					// starts with an empty authorization, algorithm value 0, no local file,
					// overwriting off and a timeout of 60, the last matching Timeout's
					// DefaultValue.
					obj.ba("");
					obj.l(0);
					obj.ap("");
					obj.i(false);
					obj.cx(60);
				} catch (ics200ee e) {
				}

				
				// Both tests are needed: "" and null are each treated as "no key supplied" and
				// leave rtk_pass false.
				if (rtk != null && rtk.Length > 0) {
					this.rtk = rtk;
					DoLicenseCheck();
					rtk_pass = true;
				}
			}
			
			// *** Component/Runtime Implementation ***
			
			private void MyDispose()
			{
				// Use this function to release allocated resources.
				obj.Dispose();
			}
			
			/// <summary>
			/// Releases obj through MyDispose before the base Component cleanup. The finally block
			/// makes base.Dispose run even when obj.Dispose throws. Both steps run whether
			/// disposing is true or false.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				try {
					MyDispose();
				}
				finally {
					base.Dispose(disposing);
				}
			}
	
			/// <summary>
			/// Validates rtk by passing it to ics200b.a together with the constant 22 and the
			/// Dropbox type. An ics200a from that call becomes a ShowTrialDialog call with the
			/// exception message and a fixed title. Exceptions of any other type reach whichever
			/// operation method called this.
			/// </summary>
			private void DoLicenseCheck()
			{
				try {
					ics200b.a(22, typeof(Dropbox), rtk);
				} catch (ics200a x) {
					string t = "ZenleRix 2020 (Dropbox)";
					string m = x.Message;
					ShowTrialDialog(m, t);
					rtk_pass = true;
				}
			}
			
			private void ShowTrialDialog(string error, string title)
			{
			}

			/// <summary>
			/// Reading may derive and cache a key. Writing ignores null and "", and treats "-" as a
			/// request to forget the stored key.
			/// </summary>
			[DefaultValue("")]
			[Description("Runtime license key (derived automatically from the development license).")]
			[Category("Dropbox")]
			public string RuntimeLicense
			{
				get 
				{
					// A key already held, whether supplied or cached, is returned without another
					// lookup.
					if (rtk != null && rtk.Length > 0)
					{
						return rtk;	
					}
					// Otherwise the key comes from the ref overload of ics200b.a and is cached in
					// rtk, so the next read takes the early return above. Any exception during
					// this lookup is dropped, and rtk keeps its previous value.
					try {
						int lic = 0;
						rtk = (ics200b.a(22, typeof(Dropbox), ref lic));
					} catch (Exception e) {
					}
					if (rtk != null) {
						return rtk;
					}
					// Callers get "" instead of null when no key could be found or derived.
					return "";
				}
				set 
				{ 
					// "-" is non-empty, so it is first stored like any other key, and the check
					// below then clears rtk to null. For example, setting "-" after "ABC" leaves
					// rtk null rather than "-", so the next read goes back to the derivation path.
					if (value != null && value.Length > 0) {
						rtk = value;	
					}
					if (value == "-") {
						rtk = null;	
					}
				}
			}

			/// <summary>
			/// The getter always returns the same build string, and the empty setter discards
			/// anything assigned. A designer that writes the property back therefore changes
			/// nothing.
			/// </summary>
			[DefaultValue("ZenleRix 2020 - www.vendor.example")]
			[Description("Information about the component. Click to visit the product web page.")]
			public string About
			{
				get 
				{
					return "ZenleRix 2020 [Build 7803]";
				}
				set {}
			}

			// *** Events ***

			[Description("Fired when a document finishes transferring.")]

			public event OnEndTransferHandler OnEndTransfer;

			/// <summary>
			/// Event arguments are only built when a handler is attached. A handler exception is
			/// wrapped in an ics200ee with code -1 and a message naming the event. It is raised to
			/// OnError through ReportEventError and then passed to obj through its ics200d9
			/// interface; this method does not rethrow it.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireEndTransfer(int direction)
			{
				if (OnEndTransfer != null) {
					DropboxEndTransferEventArgs e = new DropboxEndTransferEventArgs();
							// The same obj.gl() value that the ResourceData property uses for text
							// conversion, so handlers can decode text consistently.
							e.Charset = obj.gl();
			e._Direction = direction;
					try {
						OnEndTransfer(this, e);
					}
					catch (Exception exc) {
            // The -1 code marks a failure inside an event handler rather than one reported by obj.
            // It reaches OnError subscribers as ErrorCode.
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the EndTransfer event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Information about errors during data delivery.")]

			public event OnErrorHandler OnError;

			/// <summary>
			/// Unlike the other Fire methods, a failing handler here is not routed through
			/// ReportEventError, which would call OnError again from inside its own failure. The
			/// wrapped exception goes straight to obj.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireError(int errorCode, string description)
			{
        if (OnError != null)
        {
          DropboxErrorEventArgs e = new DropboxErrorEventArgs();
          e.Charset = obj.gl();
          
      		e._ErrorCode = errorCode;
      		e._Description = description;
          try {
            OnError(this, e);
          }
          catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the Error event handler: " + exc.Message);
            ((ics200d9)obj).b(ce);
          }
        }
			}

			[Description("Fires after each fragment of a resumable upload is completed.")]

			public event OnFragmentCompleteHandler OnFragmentComplete;

			/// <summary>
			/// interrupt is a one-element array used as an in/out flag. Element 0 seeds e.Interrupt
			/// and is afterwards overwritten with whatever the handler left there. For example,
			/// with fragmentNumber 3, fragmentCount 10 and interrupt[0] false, a handler that sets
			/// Interrupt to true makes interrupt[0] true on return. With no handler attached, the
			/// array is left untouched.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
			{
				if (OnFragmentComplete != null) {
					DropboxFragmentCompleteEventArgs e = new DropboxFragmentCompleteEventArgs();
							e.Charset = obj.gl();
			e._FragmentNumber = fragmentNumber;
			e._FragmentCount = fragmentCount;
			e._Interrupt = interrupt[0];
					try {
						OnFragmentComplete(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the FragmentComplete event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
					// Runs after the try/catch, so a value the handler set before throwing is
					// still written back to the caller's array.
					interrupt[0] = e._Interrupt;
				}
			}

			[Description("Fired every time a header line comes in.")]

			public event OnHeaderHandler OnHeader;

			/// <summary>
			/// Raised once for each field/value pair. The values are passed unchanged into the
			/// arguments.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireHeader(string field, string value)
			{
				if (OnHeader != null) {
					DropboxHeaderEventArgs e = new DropboxHeaderEventArgs();
							e.Charset = obj.gl();
			e._Field = field;
			e._Value = value;
					try {
						OnHeader(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the Header event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fires once for each log message.")]

			public event OnLogHandler OnLog;

			/// <summary>
			/// logLevel, message and logType are copied one-to-one into the arguments; no filtering
			/// by level happens here.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireLog(int logLevel, string message, string logType)
			{
				if (OnLog != null) {
					DropboxLogEventArgs e = new DropboxLogEventArgs();
							e.Charset = obj.gl();
			e._LogLevel = logLevel;
			e._Message = message;
			e._LogType = logType;
					try {
						OnLog(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the Log event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fires during an upload or download to indicate transfer progress.")]

			public event OnProgressHandler OnProgress;

			/// <summary>
			/// percentDone arrives already computed and is not derived here from bytesTransferred
			/// and totalBytes. Handlers therefore see exactly the caller's three numbers even if
			/// they disagree.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
			{
				if (OnProgress != null) {
					DropboxProgressEventArgs e = new DropboxProgressEventArgs();
							e.Charset = obj.gl();
			e._Direction = direction;
			e._BytesTransferred = bytesTransferred;
			e._TotalBytes = totalBytes;
			e._PercentDone = percentDone;
					try {
						OnProgress(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the Progress event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fires once for each resource returned when listing resources, changes, or revisions.")]

			public event OnResourceListHandler OnResourceList;

			/// <summary>
			/// The ten values are copied one-to-one. resourceType and accessType stay raw ints and
			/// modifiedTime stays a string; no conversion happens here.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int accessType, string revision, string hash, bool deleted)
			{
				if (OnResourceList != null) {
					DropboxResourceListEventArgs e = new DropboxResourceListEventArgs();
							e.Charset = obj.gl();
			e._Id = id;
			e._Name = name;
			e._Path = path;
			e._ResourceType = resourceType;
			e._ModifiedTime = modifiedTime;
			e._Size = size;
			e._AccessType = accessType;
			e._Revision = revision;
			e._Hash = hash;
			e._Deleted = deleted;
					try {
						OnResourceList(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the ResourceList event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fires once for each shared link returned when listing shared links.")]

			public event OnSharedLinkListHandler OnSharedLinkList;

			/// <summary>
			/// visibility and resourceType stay ints and expires stays a string, copied into the
			/// arguments without conversion.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireSharedLinkList(string URL, string name, string id, string path, int resourceType, int visibility, string expires)
			{
				if (OnSharedLinkList != null) {
					DropboxSharedLinkListEventArgs e = new DropboxSharedLinkListEventArgs();
							e.Charset = obj.gl();
			e._URL = URL;
			e._Name = name;
			e._Id = id;
			e._Path = path;
			e._ResourceType = resourceType;
			e._Visibility = visibility;
			e._Expires = expires;
					try {
						OnSharedLinkList(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the SharedLinkList event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fired after the server presents its certificate to the client.")]
			public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

			/// <summary>
			/// accept works like interrupt in FireFragmentComplete. Element 0 carries the caller's
			/// starting decision into e.Accept, and whatever the handler leaves is copied back.
			/// With no handler attached, accept[0] keeps the caller's value.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
			{
				if (OnSSLServerAuthentication != null) {
					DropboxSSLServerAuthenticationEventArgs e = new DropboxSSLServerAuthenticationEventArgs();
							e.Charset = obj.gl();
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			e._Accept = accept[0];
					try {
						OnSSLServerAuthentication(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
					// Also runs after a handler exception, so a partially made decision is still
					// returned to the caller.
					accept[0] = e._Accept;
				}
			}


			[Description("Shows the progress of the secure connection.")]
			public event OnSSLStatusHandler OnSSLStatus;

			/// <summary>
			/// The single status message is passed through with the charset; nothing else is
			/// attached.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireSSLStatus(string message)
			{
				if (OnSSLStatus != null) {
					DropboxSSLStatusEventArgs e = new DropboxSSLStatusEventArgs();
							e.Charset = obj.gl();
			e._Message = message;
					try {
						OnSSLStatus(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the SSLStatus event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fired when a document starts transferring (after the headers).")]

			public event OnStartTransferHandler OnStartTransfer;

			/// <summary>
			/// Same pattern as FireEndTransfer; direction is the only value carried.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireStartTransfer(int direction)
			{
				if (OnStartTransfer != null) {
					DropboxStartTransferEventArgs e = new DropboxStartTransferEventArgs();
							e.Charset = obj.gl();
			e._Direction = direction;
					try {
						OnStartTransfer(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the StartTransfer event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

			[Description("Fired while a document transfers (delivers document).")]

			public event OnTransferHandler OnTransfer;

			/// <summary>
			/// text holds the chunk passed in by the caller; bytesTransferred and percentDone are
			/// copied as given.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
      public void  FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
			{
				if (OnTransfer != null) {
					DropboxTransferEventArgs e = new DropboxTransferEventArgs();
							e.Charset = obj.gl();
			e._Direction = direction;
			e._BytesTransferred = bytesTransferred;
			e._PercentDone = percentDone;
			e._TextB = text;
					try {
						OnTransfer(this, e);
					}
					catch (Exception exc) {
            ics200ee ce = new ics200ee(exc, -1, "An unhandled error occurred in the Transfer event handler: " + exc.Message);
            ReportEventError(ce);
            ((ics200d9)obj).b(ce);
					}
				}
			}

      /// <summary>
      /// Gives OnError subscribers the code and description of a wrapped handler failure, using
      /// ce.a() and ce.b(). Nothing happens when no OnError handler is attached.
      /// </summary>
      private void ReportEventError(ics200ee ce)
      {
        if (OnError != null)
        {
          DropboxErrorEventArgs e = new DropboxErrorEventArgs();
          e._ErrorCode = ce.a();
          e._Description = ce.b();
          OnError(this, e);
        }
      }


            /// <summary>
            /// Each Completed event fires from the worker task started by the matching Async
            /// method, not on the caller's thread. Its arguments carry ErrorCode and Description
            /// only when the call failed with ics200ee.
            /// </summary>
            public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;
            
            public event OnCopyResourceCompletedHandler CopyResourceCompleted;
            
            public event OnCreateFolderCompletedHandler CreateFolderCompleted;
            
            public event OnCreateLinkCompletedHandler CreateLinkCompleted;
            
            public event OnDeleteResourceCompletedHandler DeleteResourceCompleted;
            
            public event OnDownloadFileCompletedHandler DownloadFileCompleted;
            
            public event OnGetAccountInfoCompletedHandler GetAccountInfoCompleted;
            
            public event OnGetCurrentChangeMarkerCompletedHandler GetCurrentChangeMarkerCompleted;
            
            public event OnGetResourceInfoCompletedHandler GetResourceInfoCompleted;
            
            public event OnListChangesCompletedHandler ListChangesCompleted;
            
            public event OnListResourcesCompletedHandler ListResourcesCompleted;
            
            public event OnListRevisionsCompletedHandler ListRevisionsCompleted;
            
            public event OnListSharedLinksCompletedHandler ListSharedLinksCompleted;
            
            public event OnMoveResourceCompletedHandler MoveResourceCompleted;
            
            public event OnRestoreResourceCompletedHandler RestoreResourceCompleted;
            
            public event OnRevokeLinkCompletedHandler RevokeLinkCompleted;
            
            public event OnSearchCompletedHandler SearchCompleted;
            
            public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
            
            public event OnUploadFileCompletedHandler UploadFileCompleted;
            
            public event OnWaitForChangesCompletedHandler WaitForChangesCompleted;
            
            // *** Properties ***

			[Description("Gets or sets an object that can be used to synchronize access to this component.")]
			public object SyncRoot
			{
				// Reads from obj, not from syncObj. After the setter has run, the two no longer
				// need to match.
				get {
					return obj.gi();
				}
				set {
        	// Whatever object is given, including null, goes to obj as is; no check is made here.
        	obj.cg((object) value);
				}
			}

			[Category("Dropbox")]
			[Description("Details about the current user's account and space usage.")]
			public DropboxAccount Account { 
			  // A null from obj.j() gives null. Otherwise every read builds a new DropboxAccount
			  // around the returned ics200n2, so two reads yield distinct wrapper objects.
			  get {
					try { 
						ics200n2 v = obj.j();
						return (v == null) ? null : new DropboxAccount(v);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
     
			}
      #pragma warning disable 169
			/// <summary>
			/// Designer serialization looks up ShouldSerialize methods by property name. Returning
			/// false keeps the read-only Account out of generated code.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeAccount() { return false; }

			/// <summary>
			/// Like the other simple properties below, the getter and setter each make one call on
			/// obj. The only added behavior is turning ics200ee into ZenleRixDropboxException; no
			/// validation or caching happens in this class.
			/// </summary>
			[Description("OAuth 2.0 Authorization Token.")]
			[DefaultValue("")]
			[Category("Dropbox")]
			public string Authorization { 
			  get {
					try { 
						return obj.dp();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.ba(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// The getter and setter reach obj through different members, l and h. Whatever obj
			/// accepts or rejects is all the checking this property gets.
			/// </summary>
			[Category("Dropbox")]
			[Description("A marker indicating what page of changes to return next.")]
			[DefaultValue("")]
			public string ChangeMarker { 
			  get {
					try { 
						return obj.l();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.h(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// The enum is cast to and from int. C# enum casts are unchecked, so a number from
			/// obj.p() with no DropboxDownloadTypes member still converts without error.
			/// </summary>
			[Description("The download type to use for file resources.")]
			[DefaultValue(DropboxDownloadTypes.ddtFileContent)]
			[Category("Dropbox")]
			public DropboxDownloadTypes DownloadType { 
			  get {
					try { 
						return (DropboxDownloadTypes) obj.p();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.b((int) value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			[Description("The encryption algorithm.")]
			[Category("Dropbox")]
			[DefaultValue(DropboxEncryptionAlgorithms.eaAES)]
			public DropboxEncryptionAlgorithms EncryptionAlgorithm { 
			  get {
					try { 
						return (DropboxEncryptionAlgorithms) obj.b7();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.l((int) value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			[Description("The encryption password.")]
			[DefaultValue("")]
			[Category("Dropbox")]
			public string EncryptionPassword { 
			  get {
					try { 
						return obj.ca();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.ao(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			[Category("Dropbox")]
			[Description("A set of properties related to firewall access.")]
			public Firewall Firewall {
				get {
					try {
						ics200em v = obj.fb();
						return (v == null) ? null : new Firewall(v);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
				set {
					try {
						((ics200ep)obj).a((value==null)?(ics200em)null:value.Unwrap());
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
			}
			
			/// <summary>
			/// Persists Firewall in designer code only while obj reports one. The check calls the
			/// getter, which builds a wrapper just to test it for null.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private bool ShouldSerializeFirewall()
			{
				return (this.Firewall == null) ? false : true;
			}
			
			/// <summary>
			/// Read-only. The DefaultValue of true only affects designers; the actual value always
			/// comes from obj.de().
			/// </summary>
			[Description("The current status of the component.")]
			[DefaultValue(true)]
			[Category("Dropbox")]
			public bool Idle { 
			  get {
					try { 
						return obj.de();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
     
			}

			/// <summary>
			/// Passed to obj unchanged. The constructor already made this same call with "".
			/// </summary>
			[Description("The location of the local file.")]
			[DefaultValue("")]
			[Category("Dropbox")]
			public string LocalFile { 
			  get {
					try { 
						return obj.cc();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.ap(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Stored and read through obj without validation; an empty string is a legal value
			/// here.
			/// </summary>
			[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
			[Category("Dropbox")]
			[DefaultValue("")]
			public string LocalHost { 
			  get {
					try { 
						return obj.g8();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.g6(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Kept separate from ChangeMarker, with its own getter and setter pair on obj, so
			/// assigning one does not touch the other in this class.
			/// </summary>
			[Description("A marker indicating what page of changes to return in the future.")]
			[DefaultValue("")]
			[Category("Dropbox")]
			public string NextChangeMarker { 
			  get {
					try { 
						return obj.z();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.j(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// The whole string goes to obj in one call; this class does not split or check header
			/// lines.
			/// </summary>
			[Description("Other headers as determined by the user (optional).")]
			[Category("Dropbox")]
			[DefaultValue("")]
			public string OtherHeaders { 
			  get {
					try { 
						return obj.dw();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.bd(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// The constructor already set this through the same obj.i call with false, matching
			/// the DefaultValue attribute.
			/// </summary>
			[Description("Whether to overwrite the local or remote file.")]
			[Category("Dropbox")]
			[DefaultValue(false)]
			public bool Overwrite { 
			  get {
					try { 
						return obj.cg();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.i(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Builds a new HeaderList over obj.d2() on every read. The second argument is true
			/// here, while QueryParams, Resources and SharedLinks pass false.
			/// </summary>
			[Description("Collection of headers returned from the last request.")]
			[Category("Dropbox")]
			public HeaderList ParsedHeaders { 
			  get {
					try { 
						return new HeaderList(obj.d2(), true);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
     
			}

			/// <summary>
			/// Same pattern as Firewall: a new wrapper per read, or null. The setter unwraps to an
			/// ics200ey and passes it through the ics200j9 interface.
			/// </summary>
			[Description("A set of properties related to proxy access.")]
			[Category("Dropbox")]
			public Proxy Proxy {
				get {
					try {
						ics200ey v = obj.dh();
						return (v == null) ? null : new Proxy(v);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
				set {
					try {
						((ics200j9)obj).a((value==null)?(ics200ey)null:value.Unwrap());
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
			}
			
			/// <summary>
			/// Like ShouldSerializeFirewall, this reads the property just to test it for null.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private bool ShouldSerializeProxy()
			{
				return (this.Proxy == null) ? false : true;
			}
			
			/// <summary>
			/// There is no setter. Each read builds a new QueryParamList over obj.ab(), passing
			/// false as its second argument.
			/// </summary>
			[Category("Dropbox")]
			[Description("Additional query parameters to be included in the request.")]
			public QueryParamList QueryParams { 
			  get {
					try { 
						return new QueryParamList(obj.ab(), false);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
     
			}

			/// <summary>
			/// The setter clones a non-null array before storing it, so later changes the caller
			/// makes to its own array do not reach the stored data. null is passed on as null.
			/// </summary>
			[Description("The data that was downloaded, or that should be uploaded.")]
			[Category("Dropbox")]
			public byte[] ResourceDataB { 
			  get {
					try { 
						return obj.ad();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.a((value != null)?(byte[])value.Clone():null);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Text view of the same data ResourceDataB uses. Both read obj.ad() and write through
			/// obj.a; this one converts with ics200k.a and the charset from obj.gl().
			/// </summary>
			[Description("The data that was downloaded, or that should be uploaded.")]
			[Category("Dropbox")]
			[DefaultValue("")]
			public String ResourceData { 
			  get {
					try { 
						return nsoftware.core.j2cs.ics200k.a(obj.ad(), obj.gl());
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.a(nsoftware.core.j2cs.ics200k.a(value, obj.gl()));
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Hands the array, offset and length to ics200ec.i and stores its result through
			/// obj.a, the same setter the two ResourceData properties use. No license check runs
			/// here.
			/// </summary>
			public void SetResourceData(byte[] value, int offset, int length) {
				try {
					obj.a(nsoftware.core.ics200ec.i(value,offset,length));
				}
				catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Stored and read through obj; like the other marker properties it is a plain string
			/// with "" as its default.
			/// </summary>
			[DefaultValue("")]
			[Description("A marker indicating what page of resources to return next.")]
			[Category("Dropbox")]
			public string ResourceMarker { 
			  get {
					try { 
						return obj.ae();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.k(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// No setter; each read wraps obj.af() in a new DropboxResourceList.
			/// </summary>
			[Description("A collection of resources.")]
			[Category("Dropbox")]
			public DropboxResourceList Resources { 
			  get {
					try { 
						return new DropboxResourceList(obj.af(), false);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
     
			}

			/// <summary>
			/// The string goes to obj as given; any splitting or validation is left to obj.
			/// </summary>
			[DefaultValue("")]
			[Description("Resource categories to restrict the search to.")]
			[Category("Dropbox")]
			public string SearchCategories { 
			  get {
					try { 
						return obj.ag();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.l(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Passed straight to obj like SearchCategories; an empty string is the default.
			/// </summary>
			[Description("File extensions to restrict the search to.")]
			[Category("Dropbox")]
			[DefaultValue("")]
			public string SearchFileExtensions { 
			  get {
					try { 
						return obj.ah();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.m(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Cast to and from int like DownloadType. Any int from obj.ai() converts, even one
			/// with no named member.
			/// </summary>
			[Category("Dropbox")]
			[DefaultValue(DropboxSearchKinds.dskActive)]
			[Description("The kind of resources to search for.")]
			public DropboxSearchKinds SearchKind { 
			  get {
					try { 
						return (DropboxSearchKinds) obj.ai();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.g((int) value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Stored and read through obj; "" is the default.
			/// </summary>
			[Description("A marker indicating what page of search results to return next.")]
			[Category("Dropbox")]
			[DefaultValue("")]
			public string SearchMarker { 
			  get {
					try { 
						return obj.aj();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.n(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Stored through obj.b(bool). That overload is distinct from obj.b(int) used by
			/// DownloadType and obj.b(string, string) used by AddQueryParam.
			/// </summary>
			[Description("Whether to match against resource names only when searching.")]
			[Category("Dropbox")]
			[DefaultValue(false)]
			public bool SearchNamesOnly { 
			  get {
					try { 
						return obj.ak();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.b(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Stored and read through obj like the other markers.
			/// </summary>
			[Description("A marker indicating what page of shared links to return next.")]
			[DefaultValue("")]
			[Category("Dropbox")]
			public string SharedLinkMarker { 
			  get {
					try { 
						return obj.al();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.o(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Read-only; every access builds a new DropboxSharedLinkList over obj.am().
			/// </summary>
			[Category("Dropbox")]
			[Description("A collection of shared links created by the current user.")]
			public DropboxSharedLinkList SharedLinks { 
			  get {
					try { 
						return new DropboxSharedLinkList(obj.am(), false);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
     
			}

			/// <summary>
			/// Same wrap/unwrap pattern as Firewall, but with ics200fl certificates, passed through
			/// the ics200ep interface's b member.
			/// </summary>
			[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
			[Category("Dropbox")]
			public Certificate SSLAcceptServerCert
			{
				get {
					try {
						ics200fl v = obj.e6();
						return (v == null) ? null : new Certificate(v);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
				set {
					try {
						((ics200ep)obj).b((value==null)?(ics200fl)null:value.Unwrap());
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
			}
			
			/// <summary>
			/// Included in designer code only while a certificate is set.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private bool ShouldSerializeSSLAcceptServerCert()
			{
				return (SSLAcceptServerCert == null) ? false : true;
			}

			/// <summary>
			/// Unlike SSLAcceptServerCert, the setter calls obj.cm directly without an interface
			/// cast. null is passed through as null.
			/// </summary>
			[Category("Dropbox")]
			[Description("The certificate to be used during SSL negotiation.")]
			public Certificate SSLCert
			{
				get {
					try {
						ics200fl v = obj.cl();
						return (v == null) ? null : new Certificate(v);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
				set {
					try {
						obj.cm((value==null)?(ics200fl)null:value.Unwrap());
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
			}
			
			/// <summary>
			/// Same null test as the other certificate properties.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private bool ShouldSerializeSSLCert()
			{
				return (SSLCert == null) ? false : true;
			}
			
			/// <summary>
			/// Read-only. Each read wraps obj.e9() in a new Certificate, or returns null when obj
			/// has none.
			/// </summary>
			[Description("The server certificate for the last established connection.")]
			[Category("Dropbox")]
			public Certificate SSLServerCert {
				get {
					try {
						ics200fl v = obj.e9();
						return (v == null) ? null : new Certificate(v);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				}
			}
			
			/// <summary>
			/// Always false, so this read-only value is never written into designer code.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			private bool ShouldSerializeSSLServerCert()
			{
				return false;
			}
			
			/// <summary>
			/// A long, so offsets beyond the int range can be stored. The value goes to obj.c
			/// unchanged, and this class does not reject negative values.
			/// </summary>
			[DefaultValue(0L)]
			[Category("Dropbox")]
			[Description("The byte offset from which to start the upload or download.")]
			public long StartByte { 
			  get {
					try { 
						return obj.cm();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.c(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// The constructor already set 60 through this same obj.cx call. Assigned values go to
			/// obj unchanged.
			/// </summary>
			[DefaultValue(60)]
			[Description("A timeout for the component.")]
			[Category("Dropbox")]
			public int Timeout { 
			  get {
					try { 
						return obj.f5();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.cx(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Stored and read through obj as a plain string.
			/// </summary>
			[DefaultValue("")]
			[Description("The Id of the resumable upload session.")]
			[Category("Dropbox")]
			public string UploadSessionId { 
			  get {
					try { 
						return obj.aq();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.p(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

			/// <summary>
			/// Stored through obj.j(bool), which is a different overload from the obj.j(string)
			/// used by NextChangeMarker.
			/// </summary>
			[Description("Whether to use resumable uploads.")]
			[Category("Dropbox")]
			[DefaultValue(false)]
			public bool UseResumableUpload { 
			  get {
					try { 
						return obj.cn();
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
				set {
					try {
						obj.j(value);
					}
					catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
				} 
			}

      #pragma warning restore 169

			// *** Methods ***

			public  void AddQueryParam(string name, string value) { 
				// An instance built without a key runs DoLicenseCheck on its first operation.
				// Setting rtk_pass afterwards lets every later operation skip it. The same guard
				// opens each operation method below.
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.b(name, value);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// The busy check throws InvalidOperationException synchronously, before any task
			/// exists, and names the call still pending. For example, calling this while
			/// ListResourcesAsync is running throws with "ListResourcesAsync" in the message.
			/// </summary>
			public  System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        // Set before Task.Run, so an Async call made right after this one returns already sees the
        // instance busy, even if the task has not started yet.
        asyncMethodName = "AddQueryParamAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          // An ics200ee is captured rather than thrown, so the returned task completes normally
          // either way. Callers that need the error must read it from AddQueryParamCompleted.
          ics200ee ex = null;
          try { 
			      // This is the same obj the synchronous methods and properties use. A synchronous
			      // call made while this task runs works on the same state.
			      obj.b(name, value);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            // Cleared before the Completed event fires, so a handler may start another Async call
            // on this instance from inside the event.
            asyncMethodName = "";
            if (AddQueryParamCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              // Raised on the worker thread. Its arguments have ErrorCode and Description filled
              // in only when ex is set.
              AddQueryParamCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// The keys NodeID, BuildInfo and LicenseInfo are answered locally and skip the license
			/// check; any other string goes to obj.b0 after it. Matching is exact and
			/// case-sensitive, so "buildinfo" is passed to obj instead of returning the build
			/// number.
			/// </summary>
			public  string Config(string configurationString) { 
				if (configurationString == "NodeID") {
					return ics200ek.a();
				}
				if (configurationString == "BuildInfo") {
					return "20.0.7803";
				}
				if (configurationString == "LicenseInfo") {
					// Uses the four-argument ics200b.a with rtk, which is still null if no key was
					// given or derived yet.
					return ics200b.a(22, typeof(Dropbox), rtk, "");
				}
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.b0(configurationString);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Returns the string produced by the copy. Failures surface as
			/// ZenleRixDropboxException.
			/// </summary>
			public  string CopyResource(string fromResource, string toResourcePath) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.c(fromResource, toResourcePath);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// The task's result is the string from obj.c, or null when obj.c throws ics200ee. In
			/// that case the error itself appears only in CopyResourceCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task<string> CopyResourceAsync(string fromResource, string toResourcePath) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "CopyResourceAsync";
        return System.Threading.Tasks.Task.Run(() => { 
        ics200ee ex = null;
        // Stays null on the failure path, which is what the final return hands back as the task
        // result.
        string resultValue = null;
        try { 
          resultValue = obj.c(fromResource, toResourcePath);
          // Returning inside try still runs finally first. The busy flag is cleared and
          // CopyResourceCompleted has fired before the task's result becomes available.
          return resultValue;
        } catch (ics200ee e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (CopyResourceCompleted != null) {
            DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            CopyResourceCompleted(this, e);
          }
        }
        // Reached only after a caught ics200ee, when resultValue is still null.
        return resultValue;
        });
			}

			/// <summary>
			/// Returns whatever string obj.q produces for the new folder path, unchanged.
			/// </summary>
			public  string CreateFolder(string newFolderPath) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.q(newFolderPath);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same shape as CopyResourceAsync with obj.q. A null task result means the call
			/// failed, and CreateFolderCompleted carries the reason.
			/// </summary>
			public  System.Threading.Tasks.Task<string> CreateFolderAsync(string newFolderPath) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "CreateFolderAsync";
        return System.Threading.Tasks.Task.Run(() => { 
        ics200ee ex = null;
        string resultValue = null;
        try { 
          resultValue = obj.q(newFolderPath);
          return resultValue;
        } catch (ics200ee e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (CreateFolderCompleted != null) {
            DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            CreateFolderCompleted(this, e);
          }
        }
        return resultValue;
        });
			}

			/// <summary>
			/// Returns the string obj.r produces for resource; failures are rethrown as
			/// ZenleRixDropboxException.
			/// </summary>
			public  string CreateLink(string resource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.r(resource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Follows CopyResourceAsync: the result is null on failure, and the busy flag is
			/// cleared before CreateLinkCompleted fires.
			/// </summary>
			public  System.Threading.Tasks.Task<string> CreateLinkAsync(string resource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "CreateLinkAsync";
        return System.Threading.Tasks.Task.Run(() => { 
        ics200ee ex = null;
        string resultValue = null;
        try { 
          resultValue = obj.r(resource);
          return resultValue;
        } catch (ics200ee e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (CreateLinkCompleted != null) {
            DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            CreateLinkCompleted(this, e);
          }
        }
        return resultValue;
        });
			}

			/// <summary>
			/// Returns nothing. The only failure signal is an ics200ee rethrown as
			/// ZenleRixDropboxException.
			/// </summary>
			public  void DeleteResource(string resource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.s(resource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// A plain Task with no result, so a failed delete shows up only through
			/// DeleteResourceCompleted's ErrorCode and Description, never as a faulted task for
			/// ics200ee.
			/// </summary>
			public  System.Threading.Tasks.Task DeleteResourceAsync(string resource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "DeleteResourceAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.s(resource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (DeleteResourceCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              DeleteResourceCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Only resource is passed here; everything else obj uses comes from state already set
			/// on it through this component's properties and setters.
			/// </summary>
			public  void DownloadFile(string resource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.t(resource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern as DeleteResourceAsync, with obj.t; check DownloadFileCompleted for
			/// errors.
			/// </summary>
			public  System.Threading.Tasks.Task DownloadFileAsync(string resource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "DownloadFileAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.t(resource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (DownloadFileCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              DownloadFileCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Takes no arguments and returns nothing; its ics200ee failures become
			/// ZenleRixDropboxException.
			/// </summary>
			public  void GetAccountInfo() { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.ar();
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Runs obj.ar on a worker task. While it runs, any other Async call on this instance
			/// throws InvalidOperationException.
			/// </summary>
			public  System.Threading.Tasks.Task GetAccountInfoAsync() { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "GetAccountInfoAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.ar();
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (GetAccountInfoCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              GetAccountInfoCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Passes folderResource to obj.u and returns nothing itself.
			/// </summary>
			public  void GetCurrentChangeMarker(string folderResource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.u(folderResource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Failure is reported only through GetCurrentChangeMarkerCompleted; the task completes
			/// normally.
			/// </summary>
			public  System.Threading.Tasks.Task GetCurrentChangeMarkerAsync(string folderResource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "GetCurrentChangeMarkerAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.u(folderResource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (GetCurrentChangeMarkerCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              GetCurrentChangeMarkerCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Passes resource to obj.v; nothing is returned here.
			/// </summary>
			public  void GetResourceInfo(string resource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.v(resource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.v; errors go to GetResourceInfoCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task GetResourceInfoAsync(string resource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "GetResourceInfoAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.v(resource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (GetResourceInfoCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              GetResourceInfoCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Has no Async variant and never checks asyncMethodName, so it can be called while an
			/// Async operation is pending without throwing InvalidOperationException.
			/// </summary>
			public  void Interrupt() { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.cy();
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Passes folderResource to obj.w; nothing is returned here.
			/// </summary>
			public  void ListChanges(string folderResource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.w(folderResource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.w; check ListChangesCompleted's ErrorCode, since the task
			/// itself does not fault for ics200ee.
			/// </summary>
			public  System.Threading.Tasks.Task ListChangesAsync(string folderResource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "ListChangesAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.w(folderResource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (ListChangesCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              ListChangesCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Passes folderResource to obj.x and returns nothing.
			/// </summary>
			public  void ListResources(string folderResource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.x(folderResource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Errors are reported only through ListResourcesCompleted, raised on the worker
			/// thread.
			/// </summary>
			public  System.Threading.Tasks.Task ListResourcesAsync(string folderResource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "ListResourcesAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.x(folderResource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (ListResourcesCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              ListResourcesCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Passes fileResource to obj.y and returns nothing.
			/// </summary>
			public  void ListRevisions(string fileResource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.y(fileResource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.y and ListRevisionsCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task ListRevisionsAsync(string fileResource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "ListRevisionsAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.y(fileResource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (ListRevisionsCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              ListRevisionsCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Passes resource to obj.z and returns nothing.
			/// </summary>
			public  void ListSharedLinks(string resource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.z(resource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.z and ListSharedLinksCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task ListSharedLinksAsync(string resource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "ListSharedLinksAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.z(resource);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (ListSharedLinksCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              ListSharedLinksCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Unlike CopyResource, this returns nothing even though it takes the same two
			/// arguments.
			/// </summary>
			public  void MoveResource(string fromResource, string toResourcePath) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.d(fromResource, toResourcePath);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// A plain Task; MoveResourceCompleted is the only place an ics200ee failure appears.
			/// </summary>
			public  System.Threading.Tasks.Task MoveResourceAsync(string fromResource, string toResourcePath) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "MoveResourceAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.d(fromResource, toResourcePath);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (MoveResourceCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              MoveResourceCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// No Async variant and no busy check. It does not clear asyncMethodName, so a pending
			/// Async call still blocks new ones after a Reset.
			/// </summary>
			public  void Reset() { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.hq();
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Returns the string from obj.e for the given revision and target path.
			/// </summary>
			public  string RestoreResource(string revision, string toResourcePath) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.e(revision, toResourcePath);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// The task result is null on failure. RestoreResourceCompleted has already fired when
			/// the result becomes available.
			/// </summary>
			public  System.Threading.Tasks.Task<string> RestoreResourceAsync(string revision, string toResourcePath) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "RestoreResourceAsync";
        return System.Threading.Tasks.Task.Run(() => { 
        ics200ee ex = null;
        string resultValue = null;
        try { 
          resultValue = obj.e(revision, toResourcePath);
          return resultValue;
        } catch (ics200ee e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (RestoreResourceCompleted != null) {
            DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            RestoreResourceCompleted(this, e);
          }
        }
        return resultValue;
        });
			}

			/// <summary>
			/// Passes sharedLink to obj.aa and returns nothing.
			/// </summary>
			public  void RevokeLink(string sharedLink) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.aa(sharedLink);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.aa and RevokeLinkCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task RevokeLinkAsync(string sharedLink) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "RevokeLinkAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.aa(sharedLink);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (RevokeLinkCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              RevokeLinkCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Both arguments go to obj.f unchanged; the Search* properties are set separately
			/// beforehand, not through this method.
			/// </summary>
			public  void Search(string folderResource, string query) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.f(folderResource, query);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.f and SearchCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task SearchAsync(string folderResource, string query) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "SearchAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.f(folderResource, query);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (SearchCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              SearchCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// The three strings go to obj.a unchanged; no method or path checks happen in this
			/// class.
			/// </summary>
			public  void SendCustomRequest(string httpMethod, string requestPath, string requestBody) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.a(httpMethod, requestPath, requestBody);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same pattern with obj.a and SendCustomRequestCompleted.
			/// </summary>
			public  System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string requestPath, string requestBody) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "SendCustomRequestAsync";
        return System.Threading.Tasks.Task.Run(() => { 
          ics200ee ex = null;
          try { 
			      obj.a(httpMethod, requestPath, requestBody);
		      } catch (ics200ee e) {
            ex = e;
          } finally {
            asyncMethodName = "";
            if (SendCustomRequestCompleted != null) {
              DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
              if (ex != null) {
                e._ErrorCode = ex.a();
                e._Description = ex.b();
              }
              SendCustomRequestCompleted(this, e);
            }
          }
        });
			}

			/// <summary>
			/// Adapts the .NET Stream with ics200m.a before passing it to obj.b. This class keeps
			/// no field for the stream.
			/// </summary>
			public  void SetDownloadStream(System.IO.Stream downloadStream) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Same adaptation as SetDownloadStream, passed to obj.c instead.
			/// </summary>
			public  void SetUploadStream(System.IO.Stream uploadStream) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// Returns the string obj.ab produces for the new resource. This is a different
			/// overload from the argument-less obj.ab() behind QueryParams.
			/// </summary>
			public  string UploadFile(string newFileResource) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.ab(newFileResource);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// The task result is null when obj.ab throws ics200ee; UploadFileCompleted carries the
			/// reason.
			/// </summary>
			public  System.Threading.Tasks.Task<string> UploadFileAsync(string newFileResource) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "UploadFileAsync";
        return System.Threading.Tasks.Task.Run(() => { 
        ics200ee ex = null;
        string resultValue = null;
        try { 
          resultValue = obj.ab(newFileResource);
          return resultValue;
        } catch (ics200ee e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (UploadFileCompleted != null) {
            DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            UploadFileCompleted(this, e);
          }
        }
        return resultValue;
        });
			}

			/// <summary>
			/// Returns obj.k's bool for the given timeout directly; ics200ee failures become
			/// ZenleRixDropboxException.
			/// </summary>
			public  bool WaitForChanges(int timeout) { 
				if (!rtk_pass)
				{
					DoLicenseCheck();
					rtk_pass = true;
				}
      	try {
      	  return obj.k(timeout);
      	}
      	catch (ics200ee e) { throw new ZenleRixDropboxException((ics200ee) e); } 
			}

			/// <summary>
			/// On failure the task result is false, which cannot be told apart from a genuine false
			/// from obj.k. Only WaitForChangesCompleted's ErrorCode tells the two apart.
			/// </summary>
			public  System.Threading.Tasks.Task<bool> WaitForChangesAsync(int timeout) { 
      	if (!rtk_pass)
      	{
    			DoLicenseCheck();
    			rtk_pass = true;
      	}
        if (asyncMethodName.Length > 0) { throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }
        asyncMethodName = "WaitForChangesAsync";
        return System.Threading.Tasks.Task.Run(() => { 
        ics200ee ex = null;
        // The default also serves as the failure result returned after the finally block.
        bool resultValue = false;
        try { 
          resultValue = obj.k(timeout);
          return resultValue;
        } catch (ics200ee e) {
          ex = e;
        } finally {
          asyncMethodName = "";
          if (WaitForChangesCompleted != null) {
            DropboxAsyncCompletedEventArgs e = new DropboxAsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.a();
              e._Description = ex.b();
            }
            WaitForChangesCompleted(this, e);
          }
        }
        return resultValue;
        });
			}

			static Dropbox() {
			}

			/// <summary>
			/// Every Completed handler type takes the same DropboxAsyncCompletedEventArgs, so one
			/// handler method can be attached to several Completed events.
			/// </summary>
			public delegate void OnAddQueryParamCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnCopyResourceCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnCreateFolderCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnCreateLinkCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnDeleteResourceCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnDownloadFileCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);

			/// <summary>
			/// Handler types for the events raised by the Fire methods each take their own
			/// arguments class, matching the values that Fire method copies.
			/// </summary>
			public delegate void OnEndTransferHandler(object sender, DropboxEndTransferEventArgs e);

			public delegate void OnErrorHandler(object sender, DropboxErrorEventArgs e);

			public delegate void OnFragmentCompleteHandler(object sender, DropboxFragmentCompleteEventArgs e);
			public delegate void OnGetAccountInfoCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnGetCurrentChangeMarkerCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnGetResourceInfoCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnHeaderHandler(object sender, DropboxHeaderEventArgs e);
			public delegate void OnListChangesCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnListResourcesCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnListRevisionsCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnListSharedLinksCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnLogHandler(object sender, DropboxLogEventArgs e);
			public delegate void OnMoveResourceCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnProgressHandler(object sender, DropboxProgressEventArgs e);
			public delegate void OnResourceListHandler(object sender, DropboxResourceListEventArgs e);
			public delegate void OnRestoreResourceCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnRevokeLinkCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnSSLServerAuthenticationHandler(object sender, DropboxSSLServerAuthenticationEventArgs e);

			public delegate void OnSSLStatusHandler(object sender, DropboxSSLStatusEventArgs e);
			public delegate void OnSearchCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnSendCustomRequestCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnSharedLinkListHandler(object sender, DropboxSharedLinkListEventArgs e);
			public delegate void OnStartTransferHandler(object sender, DropboxStartTransferEventArgs e);
			public delegate void OnTransferHandler(object sender, DropboxTransferEventArgs e);
			public delegate void OnUploadFileCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
			public delegate void OnWaitForChangesCompletedHandler(object sender, DropboxAsyncCompletedEventArgs e);
  }
}
