/*
 * Presents a bucket-and-object storage client as a System.ComponentModel.Component by relaying
 * settings, operations and callbacks between callers and one inner ics200on instance. Requests
 * travel outward through thin wrappers. Callbacks come back inward through the public Fire*
 * methods, which fill the event-args classes declared after Linode and raise the matching events.
 * A license check runs at most once per instance, either from the constructor when a key is
 * supplied or on the first operation that finds rtk_pass false. Each *Async method runs its
 * synchronous twin on the thread pool, and asyncMethodName allows only one such task per instance
 * at a time.
 */
namespace nsoftware.ZenleRix {
  using System;
  using System.IO;
  using System.ComponentModel;
  using System.Linq;
  using System.Reflection;
  using nsoftware.core;
  using nsoftware.core.j2cs;



  /// <summary>
  /// Wraps the inner object obj and forwards every property and method to it. Each inner ics200ee
  /// exception is rethrown as ZenleRixLinodeException, and the inner object's callbacks arrive
  /// through the Fire* methods.
  /// </summary>
  public class Linode : System.ComponentModel.Component, nsoftware.core.ILinodeEvents, nsoftware.core.IS3baseEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents  {
    static Linode() {}

    /// <summary>
    /// Assigned once in the constructor and never reassigned, so every property, operation and Fire
    /// method below talks to the same inner instance; MyDispose disposes it.
    /// </summary>
    private ics200on obj;
    /// <summary>
    /// A fresh lock object handed to the inner object's constructor; SyncRoot never reads this
    /// field and goes through the inner object instead.
    /// </summary>
    private object syncObj = null;
    
    /// <summary>
    /// The runtime license key; it comes from the string constructor, the RuntimeLicense setter, or
    /// the RuntimeLicense getter's lookup, and null or empty means no key is held.
    /// </summary>
    private string rtk;
    /// <summary>
    /// True once the license check has run for this instance. Every operation tests it and calls
    /// DoLicenseCheck only while it is false, then sets it; if DoLicenseCheck throws anything other
    /// than ics200a the assignment is skipped and the next call tries again.
    /// </summary>
    private bool rtk_pass;
    
    private object uiContext = null;
    
    private static bool IsAndroid = false;
    private static Assembly UIAssembly;
    /// <summary>
    /// Chains to the string constructor with an empty key, so no license check happens here; it is
    /// deferred to the first operation that finds rtk_pass false.
    /// </summary>
    public Linode() : this("") {}
    /// <summary>
    /// Runs the empty-key constructor first and only then records context in uiContext, so the
    /// license behaviour is the same as for the parameterless form.
    /// </summary>
    public Linode(object context) : this("") {
      uiContext = context;
    }

    /// <summary>
    /// Name of the *Async method whose task is still running, or empty when none is. It is set on
    /// the caller's thread before Task.Run and cleared on the worker thread in the task's finally
    /// block, so a second *Async call made in between throws InvalidOperationException. Synchronous
    /// methods neither test nor change it.
    /// </summary>
    private string asyncMethodName = "";

    /// <summary>
    /// Builds the inner object, puts a fixed set of properties into a known starting state, and
    /// runs the license check immediately only when a non-empty key is supplied; with null or an
    /// empty key, rtk stays unset and rtk_pass stays false.
    /// </summary>
    public Linode(string rtk) {
      try {
        syncObj = new object();
        // syncObj has to exist before this line because it is passed to the inner object's
        // constructor together with this instance.
        obj = new ics200on(this, syncObj);
        // These calls match the setters of AccessKey, AccessPolicy, Bucket, EncryptionAlgorithm,
        // FollowRedirects, LocalFile, Overwrite, Region, SecretKey and Timeout. Region's us-east-1
        // and Timeout's 60 agree with their DefaultValue attributes, and an ics200ee from any of
        // these steps is caught and discarded below, so the constructor does not throw for it.
        obj.f("");
        obj.e(0);
        obj.i("");
        obj.l(0);
        obj.r(0);
        obj.ap("");
        obj.i(false);
        obj.u("us-east-1");
        obj.x("");
        obj.cx(60);
      } catch(ics200ee e) {}
      
      // The check runs here only for a non-empty key, and rtk_pass is set afterwards whether or
      // not DoLicenseCheck absorbed an ics200a.
      if (rtk != null && rtk.Length > 0) {
        this.rtk = rtk;
        DoLicenseCheck();
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Disposes only the inner object; the wrapper's own fields are left as they are.
    /// </summary>
    private void MyDispose() {
      obj.Dispose();
      
      
    }

    /// <summary>
    /// The try/finally ensures the base Component cleanup runs even if disposing the inner object
    /// throws; that exception still propagates once the finally block completes.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      } finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Validates rtk through ics200b.a. An ics200a from that call is absorbed: its message goes to
    /// ShowTrialDialog and rtk_pass is set, so the calling operation proceeds. Any other exception
    /// escapes to the caller, which then skips its own rtk_pass assignment.
    /// </summary>
    private void DoLicenseCheck() {
      try {
        ics200b.a(80, typeof(Linode), rtk);
      } catch(ics200a ex) {
        String title = "ZenleRix 2020 (Linode)";
        String message = ex.Message;
        ShowTrialDialog(message, title);
        rtk_pass = true;
      }
      
      
      
    }
    
    private void ShowTrialDialog(String error, String title) {



    }
    [DefaultValue(""), Category("Linode")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      // Returns the stored key when one is held. Otherwise it asks ics200b.a for one and caches
      // the answer in rtk, so later reads and the license check see the same value. Any exception
      // from that lookup is swallowed, and a null result becomes an empty string rather than null.
      get {
        if (rtk != null && rtk.Length > 0) {
          return rtk;
        }
        try {
          int vr_ret = 0;
          rtk = ics200b.a(80, typeof(Linode), ref vr_ret);
        } catch(Exception ex) {
        }
        
        if (rtk != null) return rtk;
        return "";
      }
      // Null and empty values leave the current key unchanged. The value "-" clears it: the first
      // test stores "-" because it is non-empty, then the second replaces it with null, so the
      // next getter read falls back to the lookup. Setting a key does not reset rtk_pass, so a
      // check that has already run is not repeated with the new key.
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") {
          rtk = null;
        }
      }
    }

    [Description("Information about the component. Click to visit the product web page.")]
    [DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
    public string About {
      // The getter returns a fixed build string, and the setter discards whatever is assigned.
      get { return "ZenleRix 2020 [Build 7803]"; }
      set {

      }
    }

    // events

    [Description("Fires once for each bucket returned when listing buckets.")]
    public event OnBucketListHandler OnBucketList;
    public delegate void OnBucketListHandler(object sender, LinodeBucketListEventArgs e);
    /// <summary>
    /// Handed one listed bucket at a time. Charset is copied from the inner object so the args
    /// carry the same charset as ObjectData. A handler exception is wrapped as ics200ee with code
    /// -1, reported through OnError, and then handed to the inner object, so it does not propagate
    /// out of this method unless the OnError handler itself throws.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      // Returning first means no args are built and no charset is read when nobody is subscribed.
      if (OnBucketList == null) return;  // event is optional.
      
      var e = new LinodeBucketListEventArgs();
      e.Charset = obj.gl();
      e._BucketName = bucketName;      e._CreationDate = creationDate;      e._OwnerId = ownerId;      e._OwnerName = ownerName;
      try {
        OnBucketList(this, e);
      } catch (Exception enet) {
        // The handler's own message is appended: a handler that throws with message "boom"
        // produces "An unhandled error occurred in the BucketList event handler: boom".
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the BucketList event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fired when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer;
    public delegate void OnEndTransferHandler(object sender, LinodeEndTransferEventArgs e);
    /// <summary>
    /// The direction arrives as an integer and is passed through unchanged; no mapping to a named
    /// value is done here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (OnEndTransfer == null) return;  // event is optional.
      
      var e = new LinodeEndTransferEventArgs();
      e.Charset = obj.gl();
      e._Direction = direction;
      try {
        OnEndTransfer(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the EndTransfer event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    public delegate void OnErrorHandler(object sender, LinodeErrorEventArgs e);
    /// <summary>
    /// Unlike the other Fire methods, a failing OnError handler is not routed through
    /// ReportEventError, which would raise OnError again on the same handler; the wrapped exception
    /// goes straight to the inner object instead.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError == null) return;  // event is optional.
      
      var e = new LinodeErrorEventArgs();
      e.Charset = obj.gl();
      e._ErrorCode = errorCode;      e._Description = description;
      try {
        OnError(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the Error event handler: " + enet.Message);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event OnFragmentCompleteHandler OnFragmentComplete;
    public delegate void OnFragmentCompleteHandler(object sender, LinodeFragmentCompleteEventArgs e);
    /// <summary>
    /// interrupt is a one-element array used as an in/out flag: its first slot seeds e.Interrupt,
    /// and the handler's final value is written back after the handler returns. For example, the
    /// inner object passes {false}, the handler sets e.Interrupt to true, and the array becomes
    /// {true}.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (OnFragmentComplete == null) return;  // event is optional.
      
      var e = new LinodeFragmentCompleteEventArgs();
      e.Charset = obj.gl();
      e._FragmentNumber = fragmentNumber;      e._FragmentCount = fragmentCount;      e._Interrupt = interrupt[0];
      try {
        OnFragmentComplete(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the FragmentComplete event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      // The copy-back sits after the catch block, so it also runs when the handler threw; a value
      // set before the throw still reaches the caller's array.
      interrupt[0] = e._Interrupt;
    }

    [Description("Fired every time a header line comes in.")]
    public event OnHeaderHandler OnHeader;
    public delegate void OnHeaderHandler(object sender, LinodeHeaderEventArgs e);
    /// <summary>
    /// Handed one header field and its value at a time; the args expose both read-only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string value) {
      if (OnHeader == null) return;  // event is optional.
      
      var e = new LinodeHeaderEventArgs();
      e.Charset = obj.gl();
      e._Field = field;      e._Value = value;
      try {
        OnHeader(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the Header event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires once for each log message.")]
    public event OnLogHandler OnLog;
    public delegate void OnLogHandler(object sender, LinodeLogEventArgs e);
    /// <summary>
    /// logLevel, message and logType are forwarded exactly as received; this wrapper does no
    /// filtering by level or type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (OnLog == null) return;  // event is optional.
      
      var e = new LinodeLogEventArgs();
      e.Charset = obj.gl();
      e._LogLevel = logLevel;      e._Message = message;      e._LogType = logType;
      try {
        OnLog(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the Log event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event OnMetadataListHandler OnMetadataList;
    public delegate void OnMetadataListHandler(object sender, LinodeMetadataListEventArgs e);
    /// <summary>
    /// Handed one metadata name and value per call; Metadata offers a collection view of the same
    /// kind of data through the inner object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string value) {
      if (OnMetadataList == null) return;  // event is optional.
      
      var e = new LinodeMetadataListEventArgs();
      e.Charset = obj.gl();
      e._Name = name;      e._Value = value;
      try {
        OnMetadataList(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the MetadataList event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event OnObjectListHandler OnObjectList;
    public delegate void OnObjectListHandler(object sender, LinodeObjectListEventArgs e);
    /// <summary>
    /// All ten values are copied into the args before the handler runs. size is a long, so values
    /// past int.MaxValue (2,147,483,647) pass through intact.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (OnObjectList == null) return;  // event is optional.
      
      var e = new LinodeObjectListEventArgs();
      e.Charset = obj.gl();
      e._ObjectName = objectName;      e._LastModified = lastModified;      e._Size = size;      e._ETag = ETag;      e._OwnerId = ownerId;      e._OwnerName = ownerName;      e._UploadId = uploadId;      e._VersionId = versionId;      e._LatestVersion = latestVersion;      e._Deleted = deleted;
      try {
        OnObjectList(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the ObjectList event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event OnPartListHandler OnPartList;
    public delegate void OnPartListHandler(object sender, LinodePartListEventArgs e);
    /// <summary>
    /// Same pattern as FireObjectList, with a part number in place of the version fields and a long
    /// size.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
      if (OnPartList == null) return;  // event is optional.
      
      var e = new LinodePartListEventArgs();
      e.Charset = obj.gl();
      e._PartNumber = partNumber;      e._ObjectName = objectName;      e._LastModified = lastModified;      e._Size = size;      e._ETag = ETag;      e._OwnerId = ownerId;      e._OwnerName = ownerName;
      try {
        OnPartList(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the PartList event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires once for each common prefix returned when listing objects.")]
    public event OnPrefixListHandler OnPrefixList;
    public delegate void OnPrefixListHandler(object sender, LinodePrefixListEventArgs e);
    /// <summary>
    /// Handed one common prefix per call; the prefix string is copied as received.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string prefix) {
      if (OnPrefixList == null) return;  // event is optional.
      
      var e = new LinodePrefixListEventArgs();
      e.Charset = obj.gl();
      e._Prefix = prefix;
      try {
        OnPrefixList(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the PrefixList event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event OnProgressHandler OnProgress;
    public delegate void OnProgressHandler(object sender, LinodeProgressEventArgs e);
    /// <summary>
    /// percentDone is taken as supplied and is not recomputed here from bytesTransferred and
    /// totalBytes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (OnProgress == null) return;  // event is optional.
      
      var e = new LinodeProgressEventArgs();
      e.Charset = obj.gl();
      e._Direction = direction;      e._BytesTransferred = bytesTransferred;      e._TotalBytes = totalBytes;      e._PercentDone = percentDone;
      try {
        OnProgress(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the Progress event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    public delegate void OnSSLServerAuthenticationHandler(object sender, LinodeSSLServerAuthenticationEventArgs e);
    /// <summary>
    /// accept works like interrupt in FireFragmentComplete: accept[0] seeds e.Accept and receives
    /// the handler's choice afterwards. Because the early return comes before that copy, with no
    /// subscriber accept[0] keeps whatever value the inner object placed there.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication == null) return;  // event is optional.
      
      var e = new LinodeSSLServerAuthenticationEventArgs();
      e.Charset = obj.gl();
      // Assigning _Accept from accept[0] overrides the args' own default of true before any
      // handler sees it.
      e._CertEncodedB = certEncoded;      e._CertSubject = certSubject;      e._CertIssuer = certIssuer;      e._Status = status;      e._Accept = accept[0];
      try {
        OnSSLServerAuthentication(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      // Runs after the catch block, so the handler's Accept value is copied back even when the
      // handler threw.
      accept[0] = e._Accept;
    }

    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    public delegate void OnSSLStatusHandler(object sender, LinodeSSLStatusEventArgs e);
    /// <summary>
    /// Handed one status message per call, copied as received.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus == null) return;  // event is optional.
      
      var e = new LinodeSSLStatusEventArgs();
      e.Charset = obj.gl();
      e._Message = message;
      try {
        OnSSLStatus(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the SSLStatus event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fired when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer;
    public delegate void OnStartTransferHandler(object sender, LinodeStartTransferEventArgs e);
    /// <summary>
    /// Mirrors FireEndTransfer, with the same integer direction passed through unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (OnStartTransfer == null) return;  // event is optional.
      
      var e = new LinodeStartTransferEventArgs();
      e.Charset = obj.gl();
      e._Direction = direction;
      try {
        OnStartTransfer(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the StartTransfer event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }

    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer;
    public delegate void OnTransferHandler(object sender, LinodeTransferEventArgs e);
    /// <summary>
    /// text is stored as received, which may include null; LinodeTransferEventArgs.Text checks for
    /// null before converting it with the Charset set here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (OnTransfer == null) return;  // event is optional.
      
      var e = new LinodeTransferEventArgs();
      e.Charset = obj.gl();
      e._Direction = direction;      e._BytesTransferred = bytesTransferred;      e._PercentDone = percentDone;      e._TextB = text;
      try {
        OnTransfer(this, e);
      } catch (Exception enet) {
        ics200ee ee = new ics200ee(enet, -1, "An unhandled error occurred in the Transfer event handler: " + enet.Message);
        ReportEventError(ee);
        ((ics200d9) obj).b(ee);
      }
      
    }





    /// <summary>
    /// Raises OnError with the code and description taken from ce; it is called only from the catch
    /// blocks of the Fire methods other than FireError. The OnError call is not inside a try, so if
    /// that handler throws, the exception leaves the enclosing catch block and the hand-off to the
    /// inner object that follows does not run. Charset on these args stays empty.
    /// </summary>
    void ReportEventError(ics200ee ce) {
      if (OnError != null) {
        LinodeErrorEventArgs e = new LinodeErrorEventArgs();
        e._ErrorCode = ce.a();
        e._Description = ce.b();
        OnError(this, e);
      }
    }
    
    
    /// <summary>
    /// Reads and writes go to the inner object rather than the syncObj field, so after a set the
    /// getter returns whatever the inner object reports.
    /// </summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      get {
        return obj.gi();
      }
      set {
        obj.cg(value);
      }
    }

    
    /// <summary>
    /// Like every property below, this one skips the rtk_pass license gate that the operations
    /// perform; only methods trigger DoLicenseCheck. The constructor assigns it an empty string
    /// through the same setter call.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The access key to use for authentication.")]
    public string AccessKey {
      get {
        try {
          return obj.ai();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.f(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// The enum is cast to and from int at the boundary. C# enum casts are unchecked, so an integer
    /// from the inner object with no named member still converts without error.
    /// </summary>
    [DefaultValue(LinodeAccessPolicies.ptPrivate), Category("Linode")]
    [Description("The canned access policy to apply to a bucket or object.")]
    public LinodeAccessPolicies AccessPolicy {
      get {
        try {
          return (LinodeAccessPolicies)(obj.aj());
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.e((int) value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Also assigned an empty string by the constructor, through the same call this setter makes.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("Selects a bucket.")]
    public string Bucket {
      get {
        try {
          return obj.am();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.i(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Each read builds a new S3BucketList around the inner collection, so two reads return
    /// distinct wrapper objects. Buckets, Objects, Parts and ParsedHeaders pass true as the second
    /// argument, while Metadata and QueryParams pass false.
    /// </summary>
    [Category("Linode")]
    [Description("A collection of buckets.")]
    public S3BucketList Buckets {
      get {
        try {
          return new S3BucketList(obj.an(), true);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded as a plain string; this wrapper does not check its format.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("Content disposition to send for an object.")]
    public string ContentDisposition {
      get {
        try {
          return obj.ao();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.j(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// The constructor's setup does not use this setter's call, so its starting value comes from
    /// the inner object.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("Content type to send for an object.")]
    public string ContentType {
      get {
        try {
          return obj.ap();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.k(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Cast to and from int like AccessPolicy; the constructor also sets it, through the same call
    /// this setter makes.
    /// </summary>
    [DefaultValue(LinodeEncryptionAlgorithms.eaAES), Category("Linode")]
    [Description("The encryption algorithm.")]
    public LinodeEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          return (LinodeEncryptionAlgorithms)(obj.b7());
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.l((int) value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Unlike AccessKey and SecretKey, this one is not assigned by the constructor, so its starting
    /// value comes from the inner object.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The encryption password.")]
    public string EncryptionPassword {
      get {
        try {
          return obj.ca();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.ao(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// The getter wraps the inner object's value in a new Firewall on each read, or returns null
    /// when there is none. The setter passes the unwrapped inner form, and a null assignment is
    /// passed on as null.
    /// </summary>
    [Category("Linode")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          ics200em retVal = (ics200em) obj.fb();
          Firewall ret = retVal != null ? new Firewall(retVal) : null;
          return ret;
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      // The setter calls through the ics200ep view of obj; SSLAcceptServerCert uses the same cast.
      set {
        try {
          ((ics200ep)obj).a(value != null ? value.Unwrap() : null);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }
    /// <summary>
    /// Follows the ShouldSerialize naming convention that component designers use: Firewall is
    /// serialized only while the getter returns non-null. Because the getter is called here, a
    /// failure surfaces as ZenleRixLinodeException during serialization.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() { return this.Firewall != null; }

    /// <summary>
    /// Cast to and from int; the constructor sets it through the same call this setter makes.
    /// </summary>
    [DefaultValue(LinodeFollowRedirects.frNever), Category("Linode")]
    [Description("Determines what happens when the server issues a redirect.")]
    public LinodeFollowRedirects FollowRedirects {
      get {
        try {
          return (LinodeFollowRedirects)(obj.d0());
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.r((int) value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Read-only, and the DefaultValue attribute does not change what is returned; every read asks
    /// the inner object.
    /// </summary>
    [DefaultValue(true), Category("Linode")]
    [Description("The current status of the component.")]
    public bool Idle {
      get {
        try {
          return obj.de();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Assigned an empty string by the constructor through the same setter call.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The location of the local file.")]
    public string LocalFile {
      get {
        try {
          return obj.cc();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.ap(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded as a plain string; an empty value is passed on unchanged.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    public string LocalHost {
      get {
        try {
          return obj.g8();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.g6(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A new S3MetadataList wrapper is created on each read, with false as its second argument.
    /// </summary>
    [Category("Linode")]
    [Description("A collection of metadata items.")]
    public S3MetadataList Metadata {
      get {
        try {
          return new S3MetadataList(obj.at(), false);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// The getter returns the inner object's array as given. The setter stores a clone, so changing
    /// the caller's array after assignment does not alter the stored data. For example, set
    /// {1,2,3}, then write 9 into the caller's first slot: the inner object still holds {1,2,3}.
    /// </summary>
    [Category("Linode")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public byte[] ObjectDataB {
      get {
        try {
          return (byte[]) obj.av();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.a(value != null ? (byte[]) value.Clone() : null);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A string view of the same data. The getter and setter both convert through ics200k.a, using
    /// the charset the inner object reports, which is also the value copied into each event's
    /// Charset.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public string ObjectData {
      get {
        try {
          return ics200k.a(obj.av(), obj.gl());
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.a(ics200k.a(value, obj.gl()));
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Passes value, offset and length through ics200ec.i and stores the result. As a method it
    /// would be expected to run the license gate, but it skips it, the same way the properties do.
    /// </summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      try {
        obj.a(ics200ec.i(value, offset, length));
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }

    /// <summary>
    /// Forwarded as a plain string; an empty value is passed on unchanged.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The delimiter string to use when listing objects.")]
    public string ObjectDelimiter {
      get {
        try {
          return obj.aw();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.m(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// ObjectMarker, PartMarker and VersionMarker are plain strings held by the inner object; this
    /// wrapper does not change them between list calls, so any update comes from the inner object.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("A marker indicating what page of objects to return next.")]
    public string ObjectMarker {
      get {
        try {
          return obj.ax();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.n(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded as a plain string, with no check on its content.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("A prefix used to restrict the results returned when listing objects.")]
    public string ObjectPrefix {
      get {
        try {
          return obj.ay();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.o(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A new S3ObjectList wrapper is created on each read, so holding one wrapper and reading again
    /// gives a separate object.
    /// </summary>
    [Category("Linode")]
    [Description("A collection of objects.")]
    public S3ObjectList Objects {
      get {
        try {
          return new S3ObjectList(obj.au(), true);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Passed to the inner object as a single string; this wrapper does not split or validate it.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("Other headers as determined by the user (optional).")]
    public string OtherHeaders {
      get {
        try {
          return obj.a0();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.q(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Set to false by the constructor through the same setter call, which matches its
    /// DefaultValue.
    /// </summary>
    [DefaultValue(false), Category("Linode")]
    [Description("Determines if local files are overwritten.")]
    public bool Overwrite {
      get {
        try {
          return obj.cg();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.i(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A new HeaderList wrapper is created on each read.
    /// </summary>
    [Category("Linode")]
    [Description("Collection of headers returned from the last request.")]
    public HeaderList ParsedHeaders {
      get {
        try {
          return new HeaderList(obj.d2(), true);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A paging marker of the same kind as ObjectMarker, held by the inner object.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("A marker indicating what page of parts to return next.")]
    public string PartMarker {
      get {
        try {
          return obj.a2();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.r(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A new S3PartList wrapper is created on each read.
    /// </summary>
    [Category("Linode")]
    [Description("A collection of multipart upload parts.")]
    public S3PartList Parts {
      get {
        try {
          return new S3PartList(obj.a1(), true);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Same wrap and unwrap scheme as Firewall, except that the setter goes through the ics200j9
    /// view of obj.
    /// </summary>
    [Category("Linode")]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get {
        try {
          ics200ey retVal = (ics200ey) obj.dh();
          Proxy ret = retVal != null ? new Proxy(retVal) : null;
          return ret;
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          ((ics200j9)obj).a(value != null ? value.Unwrap() : null);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }
    /// <summary>
    /// Serialized only while Proxy reads as non-null, following the same convention as
    /// ShouldSerializeFirewall.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() { return this.Proxy != null; }

    /// <summary>
    /// A new QueryParamList wrapper is created on each read, with false as its second argument.
    /// </summary>
    [Category("Linode")]
    [Description("Additional query parameters to be included in the request.")]
    public QueryParamList QueryParams {
      get {
        try {
          return new QueryParamList(obj.a4(), false);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded as a raw string; this wrapper does not check that it describes a valid byte range.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The range of bytes to request.")]
    public string Range {
      get {
        try {
          return obj.a5();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.t(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// The constructor sets us-east-1 through the same setter call, which matches DefaultValue.
    /// </summary>
    [DefaultValue("us-east-1"), Category("Linode")]
    [Description("The region the component will make requests against.")]
    public string Region {
      get {
        try {
          return obj.a6();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.u(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Assigned an empty string by the constructor through the same setter call.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The secret key to use for authentication.")]
    public string SecretKey {
      get {
        try {
          return obj.a9();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.x(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Each read wraps the inner value in a new Certificate, or returns null, so two reads never
    /// give the same reference; the setter uses the ics200ep view of obj, like Firewall.
    /// </summary>
    [Category("Linode")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          ics200fl retVal = (ics200fl) obj.e6();
          Certificate ret = retVal != null ? new Certificate(retVal) : null;
          return ret;
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          ((ics200ep)obj).b(value != null ? value.Unwrap() : null);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }
    /// <summary>
    /// Serialized only while a certificate is present.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

    /// <summary>
    /// Same wrap and unwrap scheme, but the setter calls obj directly rather than through a cast.
    /// </summary>
    [Category("Linode")]
    [Description("The certificate to be used during SSL negotiation.")]
    public Certificate SSLCert {
      get {
        try {
          ics200fl retVal = (ics200fl) obj.cl();
          Certificate ret = retVal != null ? new Certificate(retVal) : null;
          return ret;
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.cm(value != null ? value.Unwrap() : null);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() { return SSLCert != null; }

    /// <summary>
    /// Read-only; each read builds a new Certificate wrapper, or returns null when the inner object
    /// has none.
    /// </summary>
    [Category("Linode")]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      get {
        try {
          ics200fl retVal = (ics200fl) obj.e9();
          Certificate ret = retVal != null ? new Certificate(retVal) : null;
          return ret;
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }
    /// <summary>
    /// Always false, so designer serialization never writes this read-only property.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() { return false; }

    /// <summary>
    /// A long, so offsets past int.MaxValue are representable. The setter goes through the ics200lt
    /// view of obj, while the getter calls obj directly.
    /// </summary>
    [DefaultValue(0L), Category("Linode")]
    [Description("The byte offset from which to resume the upload or download.")]
    public long StartByte {
      get {
        try {
          return obj.cm();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          ((ics200lt)obj).c(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// The constructor sets 60 through the same setter call, which matches DefaultValue; the value
    /// is forwarded without any range check here.
    /// </summary>
    [DefaultValue(60), Category("Linode")]
    [Description("A timeout for the component.")]
    public int Timeout {
      get {
        try {
          return obj.f5();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.cx(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Not assigned by the constructor, so its starting value comes from the inner object.
    /// </summary>
    [DefaultValue(true), Category("Linode")]
    [Description("Determines which style request to use.")]
    public bool UseVirtualHosting {
      get {
        try {
          return obj.be();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.f(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Forwarded as a plain string; an empty value is passed on unchanged.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("The object version to make requests against.")]
    public string VersionId {
      get {
        try {
          return obj.bf();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.y(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Getter and setter both go straight to the inner object; this wrapper caches nothing.
    /// </summary>
    [DefaultValue(false), Category("Linode")]
    [Description("Controls whether versioning is enabled for the currently selected bucket.")]
    public bool VersioningEnabled {
      get {
        try {
          return obj.bh();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.h(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// A paging marker of the same kind as ObjectMarker.
    /// </summary>
    [DefaultValue(""), Category("Linode")]
    [Description("A marker indicating what page of object versions to return next.")]
    public string VersionMarker {
      get {
        try {
          return obj.bg();
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
      set {
        try {
          obj.z(value);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }

    /// <summary>
    /// Raised only by AbortMultipartUploadAsync, on the worker thread; the synchronous
    /// AbortMultipartUpload never raises it.
    /// </summary>
    public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;
    /// <summary>
    /// Runs the one-time license check if it has not run yet, then forwards the call; a failure
    /// surfaces as ZenleRixLinodeException on the calling thread. Every operation method below
    /// begins with this same gate.
    /// </summary>
    public void AbortMultipartUpload(string objectName, string uploadId) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.d(objectName, uploadId);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnAbortMultipartUploadCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// After the license gate, this claims the single async slot and runs the same inner call on
    /// the thread pool. An ics200ee does not fault the returned Task; it is reported only through
    /// AbortMultipartUploadCompleted, so without a subscriber the failure goes unseen. Other
    /// exceptions still fault the Task, after the finally block has released the slot.
    /// </summary>
    public System.Threading.Tasks.Task AbortMultipartUploadAsync(string objectName, string uploadId) {
      
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      // For example, calling this while GetObjectAsync is still running throws "The previous call
      // to 'GetObjectAsync' has not yet completed." and nothing is started.
      if(asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "AbortMultipartUploadAsync";
      return System.Threading.Tasks.Task.Run(() => {
        ics200ee cex = null;
        try {
          obj.d(objectName, uploadId);
        } catch(ics200ee e){
          cex = e;
        } finally {
          // The slot is cleared before the Completed event is raised, so the handler can start the
          // next *Async call without hitting the guard.
          asyncMethodName = "";
          if (AbortMultipartUploadCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            // On success the code and description are not assigned at all; only a captured
            // ics200ee fills them.
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            AbortMultipartUploadCompleted(this, e);
          }
        }
      });
    }
    public event OnAddMetadataCompletedHandler AddMetadataCompleted;
    /// <summary>
    /// Passes name and value to the inner object after the license gate; there is no return value.
    /// </summary>
    public void AddMetadata(string name, string value) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.e(name, value);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnAddMetadataCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Even this call occupies the single async slot until it finishes, so awaiting it before
    /// starting another *Async call avoids the InvalidOperationException.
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
        ics200ee cex = null;
        try {
          obj.e(name, value);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (AddMetadataCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            AddMetadataCompleted(this, e);
          }
        }
      });
    }
    public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;
    /// <summary>
    /// Passes name and value to the inner object after the license gate; there is no return value.
    /// </summary>
    public void AddQueryParam(string name, string value) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.f(name, value);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnAddQueryParamCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Same async shape as AddMetadataAsync, with the failure reported through
    /// AddQueryParamCompleted.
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
        ics200ee cex = null;
        try {
          obj.f(name, value);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (AddQueryParamCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            AddQueryParamCompleted(this, e);
          }
        }
      });
    }
    public event OnBucketExistsCompletedHandler BucketExistsCompleted;
    /// <summary>
    /// Returns the inner object's answer directly; an ics200ee becomes ZenleRixLinodeException
    /// instead of a false result.
    /// </summary>
    public bool BucketExists() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.bj();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnBucketExistsCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// The task's result starts at false and keeps that value when the inner call throws ics200ee.
    /// A false result therefore does not by itself distinguish a missing bucket from a failed
    /// request; the Completed event's ErrorCode does.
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
        ics200ee cex = null;
        bool retVal = false;
        try {
          retVal = obj.bj();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (BucketExistsCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            BucketExistsCompleted(this, e);
          }
        }
        // Returned after the finally block, so the Completed event has already been raised by the
        // time the Task's result is set.
        return retVal;
      });
    }
    public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;
    /// <summary>
    /// Takes the object name and the upload id as given and forwards them to the inner object.
    /// </summary>
    public void CompleteMultipartUpload(string objectName, string uploadId) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.g(objectName, uploadId);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through CompleteMultipartUploadCompleted, as for the other *Async
    /// methods.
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
        ics200ee cex = null;
        try {
          obj.g(objectName, uploadId);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (CompleteMultipartUploadCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            CompleteMultipartUploadCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Three keys are answered locally, before the license gate and without the inner object:
    /// NodeID, BuildInfo and LicenseInfo. For example, Config("BuildInfo") returns "20.0.7803" even
    /// if the check has never run. The comparisons are exact, so "buildinfo" goes through the gate
    /// and on to the inner object like any other string.
    /// </summary>
    public string Config(string configurationString) {
      if (configurationString == "NodeID")
        return ics200ek.a();
      if (configurationString == "BuildInfo")
        return "20.0.7803";
      if (configurationString == "LicenseInfo")
        return ics200b.a(80, typeof(Linode), rtk, "");
      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.b0(configurationString);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnCopyObjectCompletedHandler CopyObjectCompleted;
    /// <summary>
    /// Forwards the source name, destination bucket and destination name after the license gate.
    /// </summary>
    public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.a(srcObjectName, destBucket, destObjectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnCopyObjectCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Like the other *Async methods, the three arguments are captured by the lambda and used when
    /// the worker runs.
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
        ics200ee cex = null;
        try {
          obj.a(srcObjectName, destBucket, destObjectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (CopyObjectCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            CopyObjectCompleted(this, e);
          }
        }
      });
    }
    public event OnCopyPartCompletedHandler CopyPartCompleted;
    /// <summary>
    /// destPartNumber is an int and is forwarded unchanged with the other four arguments.
    /// </summary>
    public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.a(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnCopyPartCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported through CopyPartCompleted; the Task itself completes normally for an
    /// ics200ee.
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
        ics200ee cex = null;
        try {
          obj.a(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (CopyPartCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            CopyPartCompleted(this, e);
          }
        }
      });
    }
    public event OnCreateBucketCompletedHandler CreateBucketCompleted;
    /// <summary>
    /// Takes no arguments; everything it needs comes from state already held by the inner object.
    /// </summary>
    public void CreateBucket() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bk();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnCreateBucketCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// No result value; check CreateBucketCompleted for the error code.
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
        ics200ee cex = null;
        try {
          obj.bk();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (CreateBucketCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            CreateBucketCompleted(this, e);
          }
        }
      });
    }
    public event OnCreateObjectCompletedHandler CreateObjectCompleted;
    /// <summary>
    /// Forwards objectName after the license gate.
    /// </summary>
    public void CreateObject(string objectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ab(objectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnCreateObjectCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through CreateObjectCompleted.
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
        ics200ee cex = null;
        try {
          obj.ab(objectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (CreateObjectCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            CreateObjectCompleted(this, e);
          }
        }
      });
    }
    public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;
    /// <summary>
    /// Takes no arguments, like CreateBucket.
    /// </summary>
    public void DeleteBucket() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bl();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnDeleteBucketCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through DeleteBucketCompleted.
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
        ics200ee cex = null;
        try {
          obj.bl();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (DeleteBucketCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            DeleteBucketCompleted(this, e);
          }
        }
      });
    }
    public event OnDeleteObjectCompletedHandler DeleteObjectCompleted;
    /// <summary>
    /// Forwards objectName after the license gate.
    /// </summary>
    public void DeleteObject(string objectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ac(objectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnDeleteObjectCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through DeleteObjectCompleted.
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
        ics200ee cex = null;
        try {
          obj.ac(objectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (DeleteObjectCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            DeleteObjectCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Has no async twin and no Completed event; it forwards to the inner object after the license
    /// gate.
    /// </summary>
    public void DoEvents() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ga();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnGetBucketLocationCompletedHandler GetBucketLocationCompleted;
    /// <summary>
    /// Returns the inner object's string directly.
    /// </summary>
    public string GetBucketLocation() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.bm();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnGetBucketLocationCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// The result is null, its initial value, when the inner call throws ics200ee, not an empty
    /// string.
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
        ics200ee cex = null;
        string retVal = null;
        try {
          retVal = obj.bm();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (GetBucketLocationCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            GetBucketLocationCompleted(this, e);
          }
        }
        return retVal;
      });
    }
    public event OnGetLinkCompletedHandler GetLinkCompleted;
    /// <summary>
    /// expires is an int and is forwarded unchanged with objectName; the returned string comes
    /// straight from the inner object.
    /// </summary>
    public string GetLink(string objectName, int expires) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.a(objectName, expires);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnGetLinkCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// The result is null on an ics200ee, with the details carried by GetLinkCompleted.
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
        ics200ee cex = null;
        string retVal = null;
        try {
          retVal = obj.a(objectName, expires);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (GetLinkCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            GetLinkCompleted(this, e);
          }
        }
        return retVal;
      });
    }
    public event OnGetObjectCompletedHandler GetObjectCompleted;
    /// <summary>
    /// Forwards objectName after the license gate.
    /// </summary>
    public void GetObject(string objectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ad(objectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnGetObjectCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through GetObjectCompleted.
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
        ics200ee cex = null;
        try {
          obj.ad(objectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (GetObjectCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            GetObjectCompleted(this, e);
          }
        }
      });
    }
    public event OnGetObjectInfoCompletedHandler GetObjectInfoCompleted;
    /// <summary>
    /// Forwards objectName after the license gate.
    /// </summary>
    public void GetObjectInfo(string objectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ae(objectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnGetObjectInfoCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through GetObjectInfoCompleted.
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
        ics200ee cex = null;
        try {
          obj.ae(objectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (GetObjectInfoCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            GetObjectInfoCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Not guarded by asyncMethodName, so it can be called while an *Async task holds the slot; it
    /// forwards straight to the inner object after the license gate.
    /// </summary>
    public void Interrupt() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.cy();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    /// <summary>
    /// Forwards after the license gate. Unlike most pairs here, its Completed event is declared
    /// after the method, which has no effect on behaviour.
    /// </summary>
    public void ListBuckets() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bn();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnListBucketsCompletedHandler ListBucketsCompleted;
    public delegate void OnListBucketsCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through ListBucketsCompleted.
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
        ics200ee cex = null;
        try {
          obj.bn();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (ListBucketsCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            ListBucketsCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Takes no arguments and forwards after the license gate.
    /// </summary>
    public void ListMultipartUploads() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bo();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;
    public delegate void OnListMultipartUploadsCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through ListMultipartUploadsCompleted.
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
        ics200ee cex = null;
        try {
          obj.bo();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (ListMultipartUploadsCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            ListMultipartUploadsCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Takes no arguments and forwards after the license gate.
    /// </summary>
    public void ListObjects() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bp();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnListObjectsCompletedHandler ListObjectsCompleted;
    public delegate void OnListObjectsCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through ListObjectsCompleted.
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
        ics200ee cex = null;
        try {
          obj.bp();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (ListObjectsCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            ListObjectsCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Forwards the object name and upload id after the license gate.
    /// </summary>
    public void ListParts(string objectName, string uploadId) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.h(objectName, uploadId);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnListPartsCompletedHandler ListPartsCompleted;
    public delegate void OnListPartsCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through ListPartsCompleted.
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
        ics200ee cex = null;
        try {
          obj.h(objectName, uploadId);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (ListPartsCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            ListPartsCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Takes no arguments and forwards after the license gate.
    /// </summary>
    public void ListVersions() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bq();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnListVersionsCompletedHandler ListVersionsCompleted;
    public delegate void OnListVersionsCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through ListVersionsCompleted.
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
        ics200ee cex = null;
        try {
          obj.bq();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (ListVersionsCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            ListVersionsCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Forwards to the inner object only. rtk, rtk_pass and asyncMethodName are left untouched, so
    /// the license check does not run again and a running async task keeps its slot.
    /// </summary>
    public void Reset() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.hq();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    /// <summary>
    /// Forwards after the license gate; it has no async twin.
    /// </summary>
    public void ResetHeaders() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.bi();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    /// <summary>
    /// httpMethod, objectName and requestBody are forwarded unchanged; this wrapper does not
    /// validate the method name.
    /// </summary>
    public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.b(httpMethod, objectName, requestBody);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
    public delegate void OnSendCustomRequestCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through SendCustomRequestCompleted.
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
        ics200ee cex = null;
        try {
          obj.b(httpMethod, objectName, requestBody);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (SendCustomRequestCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            SendCustomRequestCompleted(this, e);
          }
        }
      });
    }
    /// <summary>
    /// Adapts the Stream through ics200m.a before handing it to the inner object; the wrapper keeps
    /// no reference of its own and offers no async twin.
    /// </summary>
    public void SetDownloadStream(System.IO.Stream downloadStream) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.b(ics200m.a(downloadStream));
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    /// <summary>
    /// The upload counterpart of SetDownloadStream, adapted the same way.
    /// </summary>
    public void SetUploadStream(System.IO.Stream uploadStream) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.c(ics200m.a(uploadStream));
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;
    /// <summary>
    /// Returns the inner object's string directly; an ics200ee becomes ZenleRixLinodeException.
    /// </summary>
    public string StartMultipartUpload(string objectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        return obj.ag(objectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnStartMultipartUploadCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// The result is null on an ics200ee, with the details in StartMultipartUploadCompleted.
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
        ics200ee cex = null;
        string retVal = null;
        try {
          retVal = obj.ag(objectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (StartMultipartUploadCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            StartMultipartUploadCompleted(this, e);
          }
        }
        return retVal;
      });
    }
    public event OnUpdateBucketACLCompletedHandler UpdateBucketACLCompleted;
    /// <summary>
    /// Takes no arguments and forwards after the license gate.
    /// </summary>
    public void UpdateBucketACL() {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.br();
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnUpdateBucketACLCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through UpdateBucketACLCompleted.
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
        ics200ee cex = null;
        try {
          obj.br();
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (UpdateBucketACLCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            UpdateBucketACLCompleted(this, e);
          }
        }
      });
    }
    public event OnUpdateObjectACLCompletedHandler UpdateObjectACLCompleted;
    /// <summary>
    /// Forwards objectName after the license gate.
    /// </summary>
    public void UpdateObjectACL(string objectName) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.ah(objectName);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnUpdateObjectACLCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through UpdateObjectACLCompleted.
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
        ics200ee cex = null;
        try {
          obj.ah(objectName);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (UpdateObjectACLCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            UpdateObjectACLCompleted(this, e);
          }
        }
      });
    }
    public event OnUploadPartCompletedHandler UploadPartCompleted;
    /// <summary>
    /// partNumber is an int forwarded with objectName and uploadId after the license gate.
    /// </summary>
    public void UploadPart(string objectName, int partNumber, string uploadId) {

      if (!rtk_pass) {
        DoLicenseCheck();
        rtk_pass = true;
      }
      try {
        obj.a(objectName, partNumber, uploadId);
      } catch(ics200ee e) {
        throw new ZenleRixLinodeException(e);
      }
    }
    public delegate void OnUploadPartCompletedHandler(object sender, LinodeAsyncCompletedEventArgs e);
    /// <summary>
    /// Failure is reported only through UploadPartCompleted.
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
        ics200ee cex = null;
        try {
          obj.a(objectName, partNumber, uploadId);
        } catch(ics200ee e){
          cex = e;
        } finally {
          asyncMethodName = "";
          if (UploadPartCompleted != null) {
            LinodeAsyncCompletedEventArgs e = new LinodeAsyncCompletedEventArgs();
            if(cex != null) {
              e._ErrorCode = cex.a();
              e._Description = cex.b();
            }
            UploadPartCompleted(this, e);
          }
        }
      });
    }
  }

  
  /// <summary>
  /// Filled through its internal fields by FireBucketList. Handlers see the values read-only,
  /// except Charset, which is public and settable.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeBucketListEventArgs : System.EventArgs  {
    /// <summary>
    /// Starts as an empty string, so a field the Fire method never sets reads as "" rather than
    /// null; an explicit null argument still overrides it.
    /// </summary>
    internal string _BucketName = "";
    public string BucketName {
      get { return _BucketName; }
    }

    internal string _CreationDate = "";
    public string CreationDate {
      get { return _CreationDate; }
    }

    internal string _OwnerId = "";
    public string OwnerId {
      get { return _OwnerId; }
    }

    internal string _OwnerName = "";
    public string OwnerName {
      get { return _OwnerName; }
    }

    /// <summary>
    /// Set by the Fire method to the inner object's charset before the handler runs.
    /// </summary>
    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireEndTransfer with the integer direction only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeEndTransferEventArgs : System.EventArgs  {
    internal int _Direction = 0;
    public int Direction {
      get { return _Direction; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Built both by FireError and by ReportEventError. FireError sets Charset, while
  /// ReportEventError leaves it empty.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeErrorEventArgs : System.EventArgs  {
    internal int _ErrorCode = 0;
    public int ErrorCode {
      get { return _ErrorCode; }
    }

    internal string _Description = "";
    public string Description {
      get { return _Description; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Interrupt is the only settable property besides Charset; FireFragmentComplete reads it back
  /// into the caller's array after the handler.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeFragmentCompleteEventArgs : System.EventArgs  {
    internal int _FragmentNumber = 0;
    public int FragmentNumber {
      get { return _FragmentNumber; }
    }

    internal int _FragmentCount = 0;
    public int FragmentCount {
      get { return _FragmentCount; }
    }

    internal bool _Interrupt = false;
    public bool Interrupt {
      get { return _Interrupt; }
      set { _Interrupt = value; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireHeader with one field and value per event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeHeaderEventArgs : System.EventArgs  {
    internal string _Field = "";
    public string Field {
      get { return _Field; }
    }

    internal string _Value = "";
    public string Value {
      get { return _Value; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireLog; level and type are carried exactly as received.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeLogEventArgs : System.EventArgs  {
    internal int _LogLevel = 0;
    public int LogLevel {
      get { return _LogLevel; }
    }

    internal string _Message = "";
    public string Message {
      get { return _Message; }
    }

    internal string _LogType = "";
    public string LogType {
      get { return _LogType; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireMetadataList with one name and value pair per event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeMetadataListEventArgs : System.EventArgs  {
    internal string _Name = "";
    public string Name {
      get { return _Name; }
    }

    internal string _Value = "";
    public string Value {
      get { return _Value; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireObjectList. The same type is used for objects, versions and multipart uploads,
  /// so fields that do not apply keep their defaults unless the Fire method's argument overrides
  /// them.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeObjectListEventArgs : System.EventArgs  {
    internal string _ObjectName = "";
    public string ObjectName {
      get { return _ObjectName; }
    }

    internal string _LastModified = "";
    public string LastModified {
      get { return _LastModified; }
    }

    internal long _Size = 0;
    public long Size {
      get { return _Size; }
    }

    internal string _ETag = "";
    public string ETag {
      get { return _ETag; }
    }

    internal string _OwnerId = "";
    public string OwnerId {
      get { return _OwnerId; }
    }

    internal string _OwnerName = "";
    public string OwnerName {
      get { return _OwnerName; }
    }

    internal string _UploadId = "";
    public string UploadId {
      get { return _UploadId; }
    }

    internal string _VersionId = "";
    public string VersionId {
      get { return _VersionId; }
    }

    /// <summary>
    /// Defaults to false, as does Deleted; both are overwritten on every FireObjectList call.
    /// </summary>
    internal bool _LatestVersion = false;
    public bool LatestVersion {
      get { return _LatestVersion; }
    }

    internal bool _Deleted = false;
    public bool Deleted {
      get { return _Deleted; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FirePartList; the size is a long, as in the object-list args.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodePartListEventArgs : System.EventArgs  {
    internal int _PartNumber = 0;
    public int PartNumber {
      get { return _PartNumber; }
    }

    internal string _ObjectName = "";
    public string ObjectName {
      get { return _ObjectName; }
    }

    internal string _LastModified = "";
    public string LastModified {
      get { return _LastModified; }
    }

    internal long _Size = 0;
    public long Size {
      get { return _Size; }
    }

    internal string _ETag = "";
    public string ETag {
      get { return _ETag; }
    }

    internal string _OwnerId = "";
    public string OwnerId {
      get { return _OwnerId; }
    }

    internal string _OwnerName = "";
    public string OwnerName {
      get { return _OwnerName; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FirePrefixList with one prefix per event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodePrefixListEventArgs : System.EventArgs  {
    internal string _Prefix = "";
    public string Prefix {
      get { return _Prefix; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireProgress; the total and transferred counts are longs, while the percentage is an
  /// int.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeProgressEventArgs : System.EventArgs  {
    internal int _Direction = 0;
    public int Direction {
      get { return _Direction; }
    }

    internal long _BytesTransferred = 0;
    public long BytesTransferred {
      get { return _BytesTransferred; }
    }

    internal long _TotalBytes = 0;
    public long TotalBytes {
      get { return _TotalBytes; }
    }

    internal int _PercentDone = 0;
    public int PercentDone {
      get { return _PercentDone; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireSSLServerAuthentication. Accept is the one value a handler can change, and it is
  /// copied back to the caller afterwards.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeSSLServerAuthenticationEventArgs : System.EventArgs  {
    internal byte[] _CertEncodedB = new byte[]{};
    public string CertEncoded {
      // Re-encodes on every read with standard Base64: the bytes {1,2,3} give "AQID".
      get { return Convert.ToBase64String(_CertEncodedB); }
    }
/// <summary>
/// Returns the stored array itself, not a copy.
/// </summary>
public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }
    internal string _CertSubject = "";
    public string CertSubject {
      get { return _CertSubject; }
    }

    internal string _CertIssuer = "";
    public string CertIssuer {
      get { return _CertIssuer; }
    }

    internal string _Status = "";
    public string Status {
      get { return _Status; }
    }

    /// <summary>
    /// Defaults to true, but FireSSLServerAuthentication always overwrites it from accept[0] before
    /// any handler runs.
    /// </summary>
    internal bool _Accept = true;
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireSSLStatus with one message per event.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeSSLStatusEventArgs : System.EventArgs  {
    internal string _Message = "";
    public string Message {
      get { return _Message; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireStartTransfer with the integer direction only.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeStartTransferEventArgs : System.EventArgs  {
    internal int _Direction = 0;
    public int Direction {
      get { return _Direction; }
    }

    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

  /// <summary>
  /// Filled by FireTransfer; the payload is kept as bytes and only converted when Text is read.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class LinodeTransferEventArgs : System.EventArgs  {
    internal int _Direction = 0;
    public int Direction {
      get { return _Direction; }
    }

    internal long _BytesTransferred = 0;
    public long BytesTransferred {
      get { return _BytesTransferred; }
    }

    internal int _PercentDone = 0;
    public int PercentDone {
      get { return _PercentDone; }
    }

    /// <summary>
    /// Converts TextB with the Charset set by FireTransfer. A null TextB yields "" without reaching
    /// ics200k.a, and an ics200ee from the conversion surfaces from this getter as
    /// ZenleRixLinodeException.
    /// </summary>
    public string Text {
      get {
        try {
          if (_TextB == null)
            return "";
          return ics200k.a(_TextB, Charset);
        } catch(ics200ee e) {
          throw new ZenleRixLinodeException(e);
        }
      }
    }
    /// <summary>
    /// Starts as an empty array, but FireTransfer can assign null, which is why Text checks for
    /// null.
    /// </summary>
    internal byte[] _TextB = new byte[]{};
    public byte[] TextB {
      get { return _TextB; }
    }
    internal string _Charset = "";
    public String Charset {
      get { return _Charset; }
      set { _Charset = value; }
    }
  }

}
