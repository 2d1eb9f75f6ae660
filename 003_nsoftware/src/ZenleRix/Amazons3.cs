/*
 * Wraps an S3 storage client as a designer-friendly component that hands almost all of its state
 * and work to one core object built in the constructor. Calls flow inward: most public methods
 * pass a one-time license gate, call the matching core member and rethrow CoreException as the
 * component's own exception type. Results flow outward through the public FireX methods, which the
 * core calls to raise typed events; any exception a handler throws becomes an error report. The
 * Async methods run the same core calls on the thread pool, allow one pending call at a time
 * through a shared name field, and report their outcome through Completed events.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.IO;

using nsoftware.ZenleRix;
using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.ZenleRix {
  /// <summary>
  /// The Amazons3 component offers a simple method of accessing Amazon's S3 storage service.
  /// </summary>
  /// <remarks>
  /// <p>The Amazon Simple Storage Service (<a href="https://aws.amazon.com/s3/">S3</a>) is an online storage service offered by Amazon Web Services.
  /// It provides access to reliable, scalable, and affordable storage and retrieval resources.
  /// This component provides full access to S3, allowing buckets and objects to be created and managed.</p>
  /// 
  /// <p>Buckets are collections of objects, and are uniquely named on Amazon's S3 servers.
  /// Within a particular bucket objects are given a unique name and cannot be duplicated.</p>
  /// 
  /// <p>The component makes the use of Amazon's S3 storage quick and easy.
  /// To upload a file to S3, simply select a bucket using the Bucket propery,
  /// set the LocalFile property to the path of the local file to be uploaded, and initiate the upload by calling the CreateObject method with the object name.
  /// The GetObject method can be used to reverse the process.</p>
  /// 
  /// <p>The <b>Firewall</b> type provides a set of properties and methods to specify firewall parameters.</p>
  /// 
  /// <p>The <b>FollowRedirects</b> property provides control over how the component behaves when it receives a redirect from the server.</p>
  /// 
  /// <p>The <b>Proxy</b> type provides a set of properties and methods to specify proxy parameters.</p>
  /// 
  /// <p>The <b>SSLCert</b> type provides a set of properties and methods to specify SSL/TLS certificates.</p>
  /// 
  /// <p>The <b>SSLServerCert</b> type describes the SSL/TLS certificate supplied by the server.</p>
  /// 
  /// <p>Other headers may need to be specified when performing certain actions.
  /// For example, supplying the header <i>x-amz-acl: public-read</i> will give a newly created object Public Read access.</p>
  /// 
  /// <p>All interactions with the API of this component take place during method calls. 
  /// The design of the component is so that properties are not cleared after the method is called.
  /// This means that you can repeat operations without setting all the properties each time.
  /// </p>
  /// </remarks>
  public class Amazons3 : System.ComponentModel.Component, nsoftware.core.IAmazons3Events, nsoftware.core.IS3baseEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents {

    /// <summary>
    /// Core that holds the settings and performs the requests. It is given this component as its
    /// first constructor argument, and this class implements the core's event interfaces, so the
    /// core's callbacks arrive through the public FireX methods below.
    /// </summary>
    private Amazons3Core obj;
    /// <summary>
    /// Lock object created before the core and handed to its constructor. The SyncRoot property
    /// reads and replaces the core's lock directly, so assigning SyncRoot later does not update
    /// this field.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key; null or empty means none is known yet. The RuntimeLicense getter can
    /// fill it lazily, its setter can replace it, and setting "-" clears it back to null.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Becomes true after a constructor receives a key or after the first gated operation has run
    /// DoLicenseCheck. Nothing in this class sets it back to false, so later operations skip the
    /// check.
    /// </summary>
    private bool rtk_pass;
    /// <summary>
    /// Context object supplied through the object constructor; the string and parameterless
    /// constructors leave it null.
    /// </summary>
    private object uiContext;

    /// <summary>
    /// Chains to the key constructor with an empty key, so no license check runs during
    /// construction; the first gated operation performs it instead.
    /// </summary>
    public Amazons3() : this("")
    {
    }

    /// <summary>
    /// Starts the same way as the parameterless constructor; the context is stored only after the
    /// chained constructor has already built and seeded the core.
    /// </summary>
    public Amazons3(object context) : this("")
    {
        uiContext = context;
    }


    private static bool IsAndroid;
    private static System.Reflection.Assembly UIAssembly;


    /// <summary>
    /// Name of the Async method whose task is still running, or empty when none is. Each Async
    /// method throws InvalidOperationException while it is non-empty and clears it in its task's
    /// finally block, so each instance allows one pending Async call. Synchronous methods never
    /// read it, so they can still be called while a task runs.
    /// </summary>
    private string asyncMethodName = "";



    /// <summary>
    /// Builds the core and then seeds its defaults, so properties hold known values before the
    /// caller sets anything: empty keys, bucket and local file, Overwrite false, region us-east-1
    /// and a timeout of 60. A non-empty key is checked right away and marks the gate passed; a null
    /// or empty key defers the check to the first operation.
    /// </summary>
    public Amazons3(string rtk)  {
      try
      {
        // Created before the core because the core constructor receives it as its lock.
        this.syncObj = new object();
        // The core gets this component as the target for its callbacks, so events can fire as soon
        // as the core runs.
        this.obj = new Amazons3Core(this, this.syncObj);
        this.obj.AccessKey = "";
        this.obj.AccessPolicy = 0;
        this.obj.Bucket = "";
        this.obj.EncryptionAlgorithm = 0;
        this.obj.FollowRedirects = 0;
        this.obj.LocalFile = "";
        this.obj.Overwrite = false;
        this.obj.Region = "us-east-1";
        this.obj.SecretKey = "";
        this.obj.Timeout = 60;
      }
      catch (CoreException ee)
      {
      }


      // A key given here is checked at construction. rtk_pass is set afterwards, so the gate at
      // the start of each operation does not run the check a second time.
      if (rtk != null && rtk.Length > 0) {
        this.rtk = rtk;
        DoLicenseCheck();
        rtk_pass = true;
      }
    }

    /// <summary>
    /// Disposes the core. Dispose calls this whether disposing is true or false.
    /// </summary>
    private void MyDispose()
    {
            obj.Dispose();
    }


    /// <summary>
    /// Runs MyDispose first and base.Dispose in a finally block, so the Component base is disposed
    /// even when disposing the core throws; that exception still propagates after the base cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            MyDispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }



    /// <summary>
    /// Asks LicenseChecker to validate rtk for this type, using the same number 16 that
    /// RuntimeLicense and Config pass. A LicenseException is caught: its message and a fixed title
    /// go to ShowTrialDialog, and the gate is marked passed, so the calling operation continues.
    /// Any other exception type propagates to the operation that started the check.
    /// </summary>
    private void DoLicenseCheck() {
      try {
        LicenseChecker.CheckLicense(16, typeof(Amazons3), rtk);
      }
      catch (LicenseException a) {        
        string title = "ZenleRix 2020 (Amazons3)";
        string download = a.Message;
        ShowTrialDialog(download, title);        
        rtk_pass = true;
      }
    }
  
    private void ShowTrialDialog(string error, string title) {
    }



    #region Properties
    /// <summary>Runtime license key (derived automatically from the development license).</summary>
    [Category("AmazonS3")]
    [DefaultValue("")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      // Returns the cached key when it is non-empty. Otherwise it asks LicenseChecker for a key
      // through the ref-count overload, stores the result in rtk and swallows any exception from
      // the lookup. A null result yields "", so the getter returns a string in every case.
      get {
        if (rtk != null && rtk.Length > 0) {
          return rtk;
        }
        try {
          int count = 0;
          rtk = LicenseChecker.CheckLicense(16, typeof(Amazons3), ref count);
        }
        catch (Exception ex) {}
                if (rtk != null)
                {
                    return rtk;
                }
                return "";
      }
      // Null and empty values leave rtk unchanged. "-" is non-empty, so it is stored first and
      // then replaced by null; for example, setting "-" after "abc" leaves rtk null, and the next
      // read of RuntimeLicense asks LicenseChecker again.
      set {
        if (value != null && value.Length > 0) {
          rtk = value;
        }
        if (value == "-") {
          rtk = null;
        }
      }
    }


    /// <summary>Information about the component.</summary>
    [DefaultValue("ZenleRix 2020 - www.componentvendor.example")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      // Returns a fixed string; the setter ignores the value it is given.
      get { return "ZenleRix 2020 [Build 7803]"; }
      set {}
    }


    #endregion

    #region Events
    /// <summary>
    /// Handler shape shared by the events below: the sender is this component and the args are a
    /// typed class filled by the matching FireX method.
    /// </summary>
    public delegate void OnBucketListHandler(object sender, Amazons3BucketListEventArgs e);
    /// <summary>Fires once for each bucket returned when listing buckets.</summary>
    [Description("Fires once for each bucket returned when listing buckets.")]
    public event OnBucketListHandler OnBucketList;
    /// <summary>
    /// The core calls this once per bucket it lists. Like the other FireX methods, it does nothing
    /// when no handler is attached and copies the core's Charset into the args. A handler exception
    /// is wrapped in a CoreException with code -1 and the handler's message, sent to the Error
    /// event through ReportEventError and then handed to the core through FireErrorPassThrough.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
      if (OnBucketList != null) {
        Amazons3BucketListEventArgs e = new Amazons3BucketListEventArgs();
          // The Charset comes from the core at the time of the event, so a later change to the
          // core's Charset does not alter args that were already raised.
          e.Charset = obj.Charset;
        e._BucketName = bucketName;
        e._CreationDate = creationDate;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;
        try {
          OnBucketList(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the BucketList event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnEndTransferHandler(object sender, Amazons3EndTransferEventArgs e);
    /// <summary>Fired when a document finishes transferring.</summary>
    [Description("Fired when a document finishes transferring.")]
    public event OnEndTransferHandler OnEndTransfer;
    /// <summary>
    /// Called when a transfer ends. direction is forwarded as an int, and this class gives its
    /// values no meaning.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (OnEndTransfer != null) {
        Amazons3EndTransferEventArgs e = new Amazons3EndTransferEventArgs();
          e.Charset = obj.Charset;
        e._Direction = direction;
        try {
          OnEndTransfer(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the EndTransfer event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnErrorHandler(object sender, Amazons3ErrorEventArgs e);
    /// <summary>Information about errors during data delivery.</summary>
    [Description("Information about errors during data delivery.")]
    public event OnErrorHandler OnError;
    /// <summary>
    /// Unlike the other FireX methods, a handler exception here is not sent through
    /// ReportEventError, which would call the same Error handlers again. It goes only to
    /// FireErrorPassThrough.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (OnError != null) {
        Amazons3ErrorEventArgs e = new Amazons3ErrorEventArgs();
          e.Charset = obj.Charset;
        e._ErrorCode = errorCode;
        e._Description = description;
        try {
          OnError(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the Error event handler: " + ee.Message);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnFragmentCompleteHandler(object sender, Amazons3FragmentCompleteEventArgs e);
    /// <summary>Fires after each part in an automatic multipart upload is complete.</summary>
    [Description("Fires after each part in an automatic multipart upload is complete.")]
    public event OnFragmentCompleteHandler OnFragmentComplete;
    /// <summary>
    /// interrupt is a one-element array used as an in-out flag. Its value seeds e._Interrupt, and
    /// whatever the handler leaves there is written back after the try/catch, so the caller reads
    /// the handler's choice from interrupt[0]. With no handler attached, the array is left
    /// untouched.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (OnFragmentComplete != null) {
        Amazons3FragmentCompleteEventArgs e = new Amazons3FragmentCompleteEventArgs();
          e.Charset = obj.Charset;
        e._FragmentNumber = fragmentNumber;
        e._FragmentCount = fragmentCount;
        // Needs at least one element; an empty array throws IndexOutOfRangeException here, before
        // any handler runs.
        e._Interrupt = interrupt[0];
        try {
          OnFragmentComplete(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
        // Placed after the catch, so a flag the handler set before it threw is still written back;
        // for example, a handler that sets Interrupt to true and then throws still returns true in
        // interrupt[0].
        interrupt[0] = e._Interrupt;
      }
    }

    public delegate void OnHeaderHandler(object sender, Amazons3HeaderEventArgs e);
    /// <summary>Fired every time a header line comes in.</summary>
    [Description("Fired every time a header line comes in.")]
    public event OnHeaderHandler OnHeader;
    /// <summary>
    /// Called once per received header line, with the field name and the value passed as separate
    /// strings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string value) {
      if (OnHeader != null) {
        Amazons3HeaderEventArgs e = new Amazons3HeaderEventArgs();
          e.Charset = obj.Charset;
        e._Field = field;
        e._Value = value;
        try {
          OnHeader(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the Header event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnLogHandler(object sender, Amazons3LogEventArgs e);
    /// <summary>Fires once for each log message.</summary>
    [Description("Fires once for each log message.")]
    public event OnLogHandler OnLog;
    /// <summary>
    /// The level, message and type are copied into the args unchanged; this method does no
    /// filtering of its own.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (OnLog != null) {
        Amazons3LogEventArgs e = new Amazons3LogEventArgs();
          e.Charset = obj.Charset;
        e._LogLevel = logLevel;
        e._Message = message;
        e._LogType = logType;
        try {
          OnLog(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the Log event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnMetadataListHandler(object sender, Amazons3MetadataListEventArgs e);
    /// <summary>Fires once for each metadata item returned when object information and metadata is retrieved.</summary>
    [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
    public event OnMetadataListHandler OnMetadataList;
    /// <summary>
    /// Called once for each metadata name and value pair that the core reports.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string value) {
      if (OnMetadataList != null) {
        Amazons3MetadataListEventArgs e = new Amazons3MetadataListEventArgs();
          e.Charset = obj.Charset;
        e._Name = name;
        e._Value = value;
        try {
          OnMetadataList(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the MetadataList event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnObjectListHandler(object sender, Amazons3ObjectListEventArgs e);
    /// <summary>Fires once for each object, object version, or multipart upload returned when listing such items.</summary>
    [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
    public event OnObjectListHandler OnObjectList;
    /// <summary>
    /// Carries one listed item. All ten values are copied one to one into the args; the parameter
    /// named ETag keeps that casing and lands in e._ETag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
      if (OnObjectList != null) {
        Amazons3ObjectListEventArgs e = new Amazons3ObjectListEventArgs();
          e.Charset = obj.Charset;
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
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the ObjectList event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnPartListHandler(object sender, Amazons3PartListEventArgs e);
    /// <summary>Fires once for every part returned when listing a multipart upload's parts.</summary>
    [Description("Fires once for every part returned when listing a multipart upload's parts.")]
    public event OnPartListHandler OnPartList;
    /// <summary>
    /// Carries one part of a multipart upload. partNumber and the other six values go into the args
    /// unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
      if (OnPartList != null) {
        Amazons3PartListEventArgs e = new Amazons3PartListEventArgs();
          e.Charset = obj.Charset;
        e._PartNumber = partNumber;
        e._ObjectName = objectName;
        e._LastModified = lastModified;
        e._Size = size;
        e._ETag = ETag;
        e._OwnerId = ownerId;
        e._OwnerName = ownerName;
        try {
          OnPartList(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the PartList event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnPrefixListHandler(object sender, Amazons3PrefixListEventArgs e);
    /// <summary>Fires once for each common prefix returned when listing objects.</summary>
    [Description("Fires once for each common prefix returned when listing objects.")]
    public event OnPrefixListHandler OnPrefixList;
    /// <summary>
    /// Called once for each common prefix; only the prefix string is passed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FirePrefixList(string prefix) {
      if (OnPrefixList != null) {
        Amazons3PrefixListEventArgs e = new Amazons3PrefixListEventArgs();
          e.Charset = obj.Charset;
        e._Prefix = prefix;
        try {
          OnPrefixList(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the PrefixList event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnProgressHandler(object sender, Amazons3ProgressEventArgs e);
    /// <summary>Fires during an upload or download to indicate transfer progress.</summary>
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event OnProgressHandler OnProgress;
    /// <summary>
    /// percentDone is taken as the core supplies it; this method does not derive it from
    /// bytesTransferred and totalBytes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (OnProgress != null) {
        Amazons3ProgressEventArgs e = new Amazons3ProgressEventArgs();
          e.Charset = obj.Charset;
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._TotalBytes = totalBytes;
        e._PercentDone = percentDone;
        try {
          OnProgress(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the Progress event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnSSLServerAuthenticationHandler(object sender, Amazons3SSLServerAuthenticationEventArgs e);
    /// <summary>Fired after the server presents its certificate to the client.</summary>
    [Description("Fired after the server presents its certificate to the client.")]
    public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    /// <summary>
    /// accept works like FragmentComplete's interrupt. accept[0] seeds e._Accept and is overwritten
    /// after the handler returns or throws. With no handler attached, accept[0] keeps the value the
    /// caller put there.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (OnSSLServerAuthentication != null) {
        Amazons3SSLServerAuthenticationEventArgs e = new Amazons3SSLServerAuthenticationEventArgs();
          e.Charset = obj.Charset;
        // The encoded certificate array is stored by reference, so the args and the caller share
        // the same bytes.
        e._CertEncodedB = certEncoded;
        e._CertSubject = certSubject;
        e._CertIssuer = certIssuer;
        e._Status = status;
        e._Accept = accept[0];
        try {
          OnSSLServerAuthentication(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
        accept[0] = e._Accept;
      }
    }

    public delegate void OnSSLStatusHandler(object sender, Amazons3SSLStatusEventArgs e);
    /// <summary>Shows the progress of the secure connection.</summary>
    [Description("Shows the progress of the secure connection.")]
    public event OnSSLStatusHandler OnSSLStatus;
    /// <summary>
    /// Forwards one status message about the secure connection unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (OnSSLStatus != null) {
        Amazons3SSLStatusEventArgs e = new Amazons3SSLStatusEventArgs();
          e.Charset = obj.Charset;
        e._Message = message;
        try {
          OnSSLStatus(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the SSLStatus event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnStartTransferHandler(object sender, Amazons3StartTransferEventArgs e);
    /// <summary>Fired when a document starts transferring (after the headers).</summary>
    [Description("Fired when a document starts transferring (after the headers).")]
    public event OnStartTransferHandler OnStartTransfer;
    /// <summary>
    /// Called when a transfer begins; direction is forwarded as an int.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (OnStartTransfer != null) {
        Amazons3StartTransferEventArgs e = new Amazons3StartTransferEventArgs();
          e.Charset = obj.Charset;
        e._Direction = direction;
        try {
          OnStartTransfer(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the StartTransfer event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }

    public delegate void OnTransferHandler(object sender, Amazons3TransferEventArgs e);
    /// <summary>Fired while a document transfers (delivers document).</summary>
    [Description("Fired while a document transfers (delivers document).")]
    public event OnTransferHandler OnTransfer;
    /// <summary>
    /// The text array is stored by reference in e._TextB, next to the running byte count and the
    /// percent done.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (OnTransfer != null) {
        Amazons3TransferEventArgs e = new Amazons3TransferEventArgs();
          e.Charset = obj.Charset;
        e._Direction = direction;
        e._BytesTransferred = bytesTransferred;
        e._PercentDone = percentDone;
        e._TextB = text;
        try {
          OnTransfer(this, e);
        }
        catch (Exception ee) {
          CoreException fe = new CoreException(ee, -1, "An unhandled error occurred in the Transfer event handler: " + ee.Message);
          ReportEventError(fe);
          ((CoreComponent) obj).FireErrorPassThrough(fe);
        }
      }
    }




    /// <summary>
    /// Turns the CoreException built in a FireX catch block into Error event args, using its Error
    /// code (-1 for those wrappers) and its message. It calls the Error handlers directly without a
    /// catch of its own, so an exception thrown by an Error handler here propagates out of the
    /// calling FireX method.
    /// </summary>
    private void ReportEventError(CoreException ce) {
            if (OnError != null)
            {
                Amazons3ErrorEventArgs e = new Amazons3ErrorEventArgs();
                e._ErrorCode = ce.Error;
                e._Description = ce.getMessage();
                OnError(this, e);
            }

    }


    /// <summary>
    /// Each Completed event pairs with one Async method. It is raised on that method's thread-pool
    /// thread once the operation ends, whether it succeeded or not; the args carry an error code
    /// and description only when the core threw.
    /// </summary>
    public delegate void OnAbortMultipartUploadCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;

    public delegate void OnAddMetadataCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnAddMetadataCompletedHandler AddMetadataCompleted;

    public delegate void OnAddQueryParamCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;

    /// <summary>
    /// The args carry no result. The bool answer is available only from the Task returned by
    /// BucketExistsAsync.
    /// </summary>
    public delegate void OnBucketExistsCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnBucketExistsCompletedHandler BucketExistsCompleted;

    public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;

    public delegate void OnCopyObjectCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnCopyObjectCompletedHandler CopyObjectCompleted;

    public delegate void OnCopyPartCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnCopyPartCompletedHandler CopyPartCompleted;

    public delegate void OnCreateBucketCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnCreateBucketCompletedHandler CreateBucketCompleted;

    public delegate void OnCreateObjectCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnCreateObjectCompletedHandler CreateObjectCompleted;

    public delegate void OnDeleteBucketCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;

    public delegate void OnDeleteObjectCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnDeleteObjectCompletedHandler DeleteObjectCompleted;

    /// <summary>
    /// The location string is returned by GetBucketLocationAsync's task, not carried in these args.
    /// </summary>
    public delegate void OnGetBucketLocationCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnGetBucketLocationCompletedHandler GetBucketLocationCompleted;

    /// <summary>
    /// The link string is returned by GetLinkAsync's task, not carried in these args.
    /// </summary>
    public delegate void OnGetLinkCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnGetLinkCompletedHandler GetLinkCompleted;

    public delegate void OnGetObjectCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnGetObjectCompletedHandler GetObjectCompleted;

    public delegate void OnGetObjectInfoCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnGetObjectInfoCompletedHandler GetObjectInfoCompleted;

    public delegate void OnGetTorrentCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnGetTorrentCompletedHandler GetTorrentCompleted;

    public delegate void OnListBucketsCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnListBucketsCompletedHandler ListBucketsCompleted;

    public delegate void OnListMultipartUploadsCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;

    public delegate void OnListObjectsCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnListObjectsCompletedHandler ListObjectsCompleted;

    public delegate void OnListPartsCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnListPartsCompletedHandler ListPartsCompleted;

    public delegate void OnListVersionsCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnListVersionsCompletedHandler ListVersionsCompleted;

    public delegate void OnSendCustomRequestCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;

    /// <summary>
    /// The upload id is returned by StartMultipartUploadAsync's task, not carried in these args.
    /// </summary>
    public delegate void OnStartMultipartUploadCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;

    public delegate void OnUpdateBucketACLCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnUpdateBucketACLCompletedHandler UpdateBucketACLCompleted;

    public delegate void OnUpdateObjectACLCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnUpdateObjectACLCompletedHandler UpdateObjectACLCompleted;

    public delegate void OnUploadPartCompletedHandler(object sender, Amazons3AsyncCompletedEventArgs e);
    public event OnUploadPartCompletedHandler UploadPartCompleted;


    #endregion

    #region Public Properties
    /// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
    public object SyncRoot {
      // Reads and replaces the core's lock object directly. Unlike the other properties, this one
      // does not convert a CoreException into the component's exception type.
      get { return this.obj.SyncRoot; }
      set { this.obj.SyncRoot = value; }
    }


    /// <summary>The access key to use for authentication.</summary>
    [Category("AmazonS3")]
    [Description("The access key to use for authentication.")]
    [DefaultValue("")]
    public string AccessKey {
      // Every property accessor wraps CoreException in ZenleRixAmazons3Exception. Callers only
      // ever see the component-specific exception type; other exception types pass through
      // unwrapped.
      get {
        try {
          return this.obj.AccessKey;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.AccessKey = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The canned access policy to apply to a bucket or object.</summary>
    [Category("AmazonS3")]
    [Description("The canned access policy to apply to a bucket or object.")]
    [DefaultValue(Amazons3AccessPolicies.ptPrivate)]
    public Amazons3AccessPolicies AccessPolicy {
      // The core stores the policy as an int, and the enum is cast to and from that int. Casting
      // an int with no matching member yields an unnamed enum value rather than an error.
      get {
        try {
          return (Amazons3AccessPolicies) this.obj.AccessPolicy;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.AccessPolicy = (int) value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Selects a bucket.</summary>
    [Category("AmazonS3")]
    [Description("Selects a bucket.")]
    [DefaultValue("")]
    public string Bucket {
      // According to the class remarks, uploads and downloads act on the bucket chosen here;
      // CreateObject and GetObject take only an object name.
      get {
        try {
          return this.obj.Bucket;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.Bucket = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A collection of buckets.</summary>
    [Category("AmazonS3")]
    [Description("A collection of buckets.")]
    public S3BucketList Buckets {
      // Builds a new S3BucketList wrapper on every read, so two reads return different wrapper
      // objects even when nothing has changed.
      get {
        try {
          return new S3BucketList(this.obj.Buckets, true);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Content disposition to send for an object.</summary>
    [Category("AmazonS3")]
    [Description("Content disposition to send for an object.")]
    [DefaultValue("")]
    public string ContentDisposition {
      // Passed to and from the core unchanged; this wrapper does not validate the value.
      get {
        try {
          return this.obj.ContentDisposition;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.ContentDisposition = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Content type to send for an object.</summary>
    [Category("AmazonS3")]
    [Description("Content type to send for an object.")]
    [DefaultValue("")]
    public string ContentType {
      // Passed to and from the core unchanged, in the same way as ContentDisposition.
      get {
        try {
          return this.obj.ContentType;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.ContentType = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The encryption algorithm.</summary>
    [Category("AmazonS3")]
    [Description("The encryption algorithm.")]
    [DefaultValue(Amazons3EncryptionAlgorithms.eaAES)]
    public Amazons3EncryptionAlgorithms EncryptionAlgorithm {
      // Stored in the core as an int, with the same enum casts used by AccessPolicy.
      get {
        try {
          return (Amazons3EncryptionAlgorithms) this.obj.EncryptionAlgorithm;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.EncryptionAlgorithm = (int) value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The encryption password.</summary>
    [Category("AmazonS3")]
    [Description("The encryption password.")]
    [DefaultValue("")]
    public string EncryptionPassword {
      // Forwarded to the core unchanged; this wrapper keeps no copy of the password.
      get {
        try {
          return this.obj.EncryptionPassword;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.EncryptionPassword = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }


    /// <summary>A set of properties related to firewall access.</summary>
    [Category("AmazonS3")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      // Each read wraps the core's FirewallInfo in a new Firewall and returns null unchanged. The
      // setter unwraps the given object, or passes null to clear the setting.
      get {
        try {
            FirewallInfo retVal;
            retVal = this.obj.Firewall;
            return retVal != null ? new Firewall(retVal) : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          ((SecureConnection)this.obj).Firewall = value != null ? value.Unwrap() : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }
    /// <summary>
    /// Found by name through the ShouldSerialize convention of System.ComponentModel, so the
    /// designer writes Firewall only when one is set. It reads the property, so each call builds a
    /// fresh wrapper.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return(this.Firewall != null);
    }

    /// <summary>Determines what happens when the server issues a redirect.</summary>
    [Category("AmazonS3")]
    [Description("Determines what happens when the server issues a redirect.")]
    [DefaultValue(Amazons3FollowRedirects.frNever)]
    public Amazons3FollowRedirects FollowRedirects {
      // Stored in the core as an int and cast to the redirect enum on every read.
      get {
        try {
          return (Amazons3FollowRedirects) this.obj.FollowRedirects;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.FollowRedirects = (int) value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The current status of the component.</summary>
    [Category("AmazonS3")]
    [Description("The current status of the component.")]
    [DefaultValue(true)]
    public bool Idle {
      // Read-only view of the core's Idle flag; the designer default is true.
      get {
        try {
          return this.obj.Idle;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The location of the local file.</summary>
    [Category("AmazonS3")]
    [Description("The location of the local file.")]
    [DefaultValue("")]
    public string LocalFile {
      // Path of the local file that, per the class remarks, CreateObject uploads from and
      // GetObject reverses into. Overwrite decides whether an existing local file may be replaced.
      get {
        try {
          return this.obj.LocalFile;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.LocalFile = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
    [Category("AmazonS3")]
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [DefaultValue("")]
    public string LocalHost {
      // Forwarded to the core unchanged; empty is the designer default.
      get {
        try {
          return this.obj.LocalHost;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.LocalHost = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A collection of metadata items.</summary>
    [Category("AmazonS3")]
    [Description("A collection of metadata items.")]
    public S3MetadataList Metadata {
      // Wrapped with false as the second argument, while Buckets, Objects, Parts and ParsedHeaders
      // use true; the meaning of that flag is defined by S3MetadataList.
      get {
        try {
          return new S3MetadataList(this.obj.Metadata, false);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The data that was downloaded, or that should be uploaded.</summary>
    [Category("AmazonS3")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public byte[] ObjectDataB {
      // Returns the array the core holds. The setter below clones its input instead, so only
      // writes make a private copy.
      get {
        try {
          return this.obj.ObjectData;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      // Clones the caller's array before handing it over, so the caller changing its own array
      // afterwards does not change the data held by the core. null is passed through unchanged.
      set {
        try {
          this.obj.ObjectData = (value != null)?(byte[]) value.Clone():null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }


    /// <summary>The data that was downloaded, or that should be uploaded.</summary>
    [Category("AmazonS3")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    [DefaultValue("")]
    public string ObjectData {
      // A text view of the same bytes: the getter decodes and the setter encodes with the core's
      // current Charset. A value written under one Charset and read under another can therefore
      // come back as different text.
      get {
        try {
          return TextCodec.Decode(this.obj.ObjectData, this.obj.Charset);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.ObjectData = TextCodec.Encode(value, this.obj.Charset);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>
    /// Stores only the part of value chosen by offset and length, through ByteUtils.CopyRange; for
    /// example, offset 2 and length 3 on a 10-byte array pick out bytes 2, 3 and 4.
    /// </summary>
    public void SetObjectData(byte[] value, int offset, int length) {
      try {
        this.obj.ObjectData = ByteUtils.CopyRange(value, offset, length);
      }
      catch(CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>The delimiter string to use when listing objects.</summary>
    [Category("AmazonS3")]
    [Description("The delimiter string to use when listing objects.")]
    [DefaultValue("")]
    public string ObjectDelimiter {
      // Forwarded unchanged; this wrapper does not clear it after a listing, so the value set for
      // one call still applies to the next unless it is changed.
      get {
        try {
          return this.obj.ObjectDelimiter;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.ObjectDelimiter = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A marker indicating what page of objects to return next.</summary>
    [Category("AmazonS3")]
    [Description("A marker indicating what page of objects to return next.")]
    [DefaultValue("")]
    public string ObjectMarker {
      // Paging marker for object listings. Like the other properties, this wrapper does not reset
      // it between calls.
      get {
        try {
          return this.obj.ObjectMarker;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.ObjectMarker = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A prefix used to restrict the results returned when listing objects.</summary>
    [Category("AmazonS3")]
    [Description("A prefix used to restrict the results returned when listing objects.")]
    [DefaultValue("")]
    public string ObjectPrefix {
      // Forwarded unchanged; an empty string is the designer default.
      get {
        try {
          return this.obj.ObjectPrefix;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.ObjectPrefix = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A collection of objects.</summary>
    [Category("AmazonS3")]
    [Description("A collection of objects.")]
    public S3ObjectList Objects {
      // Builds a new S3ObjectList wrapper over the core's collection on every read.
      get {
        try {
          return new S3ObjectList(this.obj.Objects, true);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Other headers as determined by the user (optional).</summary>
    [Category("AmazonS3")]
    [Description("Other headers as determined by the user (optional).")]
    [DefaultValue("")]
    public string OtherHeaders {
      // Passed to and from the core as a single string.
      get {
        try {
          return this.obj.OtherHeaders;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.OtherHeaders = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Determines if local files are overwritten.</summary>
    [Category("AmazonS3")]
    [Description("Determines if local files are overwritten.")]
    [DefaultValue(false)]
    public bool Overwrite {
      // Stored in the core; the constructor seeds it false.
      get {
        try {
          return this.obj.Overwrite;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.Overwrite = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Collection of headers returned from the last request.</summary>
    [Category("AmazonS3")]
    [Description("Collection of headers returned from the last request.")]
    public HeaderList ParsedHeaders {
      // Builds a new HeaderList wrapper over the core's headers on every read.
      get {
        try {
          return new HeaderList(this.obj.ParsedHeaders, true);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A marker indicating what page of parts to return next.</summary>
    [Category("AmazonS3")]
    [Description("A marker indicating what page of parts to return next.")]
    [DefaultValue("")]
    public string PartMarker {
      // Paging marker for part listings, forwarded unchanged.
      get {
        try {
          return this.obj.PartMarker;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.PartMarker = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A collection of multipart upload parts.</summary>
    [Category("AmazonS3")]
    [Description("A collection of multipart upload parts.")]
    public S3PartList Parts {
      // Builds a new S3PartList wrapper over the core's parts on every read.
      get {
        try {
          return new S3PartList(this.obj.Parts, true);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }


    /// <summary>A set of properties related to proxy access.</summary>
    [Category("AmazonS3")]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      // Wraps the core's ProxyInfo in a new Proxy on each read and returns null unchanged; the
      // setter unwraps its value or passes null.
      get {
        try {
            ProxyInfo retVal;
            retVal = this.obj.Proxy;
            return retVal != null ? new Proxy(retVal) : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          ((SecureConnection)this.obj).Proxy = value != null ? value.Unwrap() : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }
    /// <summary>
    /// Follows the same designer convention as ShouldSerializeFirewall: Proxy is serialized only
    /// when one is set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return(this.Proxy != null);
    }

    /// <summary>Additional query parameters to be included in the request.</summary>
    [Category("AmazonS3")]
    [Description("Additional query parameters to be included in the request.")]
    public QueryParamList QueryParams {
      // Wrapped with false like Metadata; AddQueryParam adds entries through the core rather than
      // through this wrapper.
      get {
        try {
          return new QueryParamList(this.obj.QueryParams, false);
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The range of bytes to request.</summary>
    [Category("AmazonS3")]
    [Description("The range of bytes to request.")]
    [DefaultValue("")]
    public string Range {
      // Forwarded to the core as the caller wrote it; this wrapper does not parse the range.
      get {
        try {
          return this.obj.Range;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.Range = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The region the component will make requests against.</summary>
    [Category("AmazonS3")]
    [Description("The region the component will make requests against.")]
    [DefaultValue("us-east-1")]
    public string Region {
      // Seeded with us-east-1 by the constructor and forwarded unchanged afterwards.
      get {
        try {
          return this.obj.Region;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.Region = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The secret key to use for authentication.</summary>
    [Category("AmazonS3")]
    [Description("The secret key to use for authentication.")]
    [DefaultValue("")]
    public string SecretKey {
      // Forwarded to the core unchanged, like AccessKey.
      get {
        try {
          return this.obj.SecretKey;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.SecretKey = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
    [Category("AmazonS3")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      // Each read wraps the core's CertificateInfo in a new Certificate, or returns null; the
      // setter unwraps its value or passes null.
      get {
        try {
            CertificateInfo retVal;
            retVal = this.obj.SSLAcceptServerCert;
            return retVal != null ? new Certificate(retVal) : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          ((SecureConnection)this.obj).SSLAcceptServerCert = value != null ? value.Unwrap() : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }
    /// <summary>
    /// Serialized by the designer only when a certificate to accept has been set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return(this.SSLAcceptServerCert != null);
    }

    /// <summary>The certificate to be used during SSL negotiation.</summary>
    [Category("AmazonS3")]
    [Description("The certificate to be used during SSL negotiation.")]
    public Certificate SSLCert {
      // Wraps the core's client certificate in a new Certificate on each read, or returns null.
      get {
        try {
            CertificateInfo retVal;
            retVal = this.obj.SSLCert;
            return retVal != null ? new Certificate(retVal) : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.SSLCert = value != null ? value.Unwrap() : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }
    /// <summary>
    /// Serialized by the designer only when a client certificate has been set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return(this.SSLCert != null);
    }

    /// <summary>The server certificate for the last established connection.</summary>
    [Category("AmazonS3")]
    [Description("The server certificate for the last established connection.")]
    public Certificate SSLServerCert {
      // Read-only; wraps the core's certificate for the server, or returns null.
      get {
        try {
            CertificateInfo retVal;
            retVal = this.obj.SSLServerCert;
            return retVal != null ? new Certificate(retVal) : null;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }
    /// <summary>
    /// Returns false in every case: the value comes from a live connection, so the designer never
    /// writes it out.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return(false);
    }

    /// <summary>The byte offset from which to resume the upload or download.</summary>
    [Category("AmazonS3")]
    [Description("The byte offset from which to resume the upload or download.")]
    [DefaultValue(0L)]
    public long StartByte {
      // Offset from which a transfer resumes; the designer default is 0.
      get {
        try {
          return this.obj.StartByte;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          ((S3BaseCore)this.obj).StartByte = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A timeout for the component.</summary>
    [Category("AmazonS3")]
    [Description("A timeout for the component.")]
    [DefaultValue(60)]
    public int Timeout {
      // Seeded with 60 by the constructor and forwarded unchanged.
      get {
        try {
          return this.obj.Timeout;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.Timeout = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Whether to use SSL/TLS when connecting.</summary>
    [Category("AmazonS3")]
    [Description("Whether to use SSL/TLS when connecting.")]
    [DefaultValue(true)]
    public bool UseSSL {
      // Forwarded to the core; the designer default is true.
      get {
        try {
          return this.obj.UseSSL;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.UseSSL = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Determines which URL style to use when making requests.</summary>
    [Category("AmazonS3")]
    [Description("Determines which URL style to use when making requests.")]
    [DefaultValue(true)]
    public bool UseVirtualHosting {
      // Forwarded to the core; the designer default is true.
      get {
        try {
          return this.obj.UseVirtualHosting;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.UseVirtualHosting = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>The object version to make requests against.</summary>
    [Category("AmazonS3")]
    [Description("The object version to make requests against.")]
    [DefaultValue("")]
    public string VersionId {
      // Forwarded to the core; empty is the designer default.
      get {
        try {
          return this.obj.VersionId;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.VersionId = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>Controls whether versioning is enabled for the currently selected bucket.</summary>
    [Category("AmazonS3")]
    [Description("Controls whether versioning is enabled for the currently selected bucket.")]
    [DefaultValue(false)]
    public bool VersioningEnabled {
      // Read and written through the core; the designer default is false.
      get {
        try {
          return this.obj.VersioningEnabled;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.VersioningEnabled = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    /// <summary>A marker indicating what page of object versions to return next.</summary>
    [Category("AmazonS3")]
    [Description("A marker indicating what page of object versions to return next.")]
    [DefaultValue("")]
    public string VersionMarker {
      // Paging marker for version listings, forwarded unchanged.
      get {
        try {
          return this.obj.VersionMarker;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
      set {
        try {
          this.obj.VersionMarker = value;
        }
        catch(CoreException e) {
          throw new ZenleRixAmazons3Exception(e);
        }
      }
    }

    #endregion

    /// <summary>Aborts a multipart upload.</summary>
    public void AbortMultipartUpload(string objectName, string uploadId) {
      // This one-time license gate begins every public operation. It runs before the try block, so
      // a license problem is never wrapped as ZenleRixAmazons3Exception.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.AbortMultipartUpload(objectName, uploadId);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// The license gate and the busy check run on the caller's thread before any task exists, so a
    /// second Async call while one is pending throws InvalidOperationException at once instead of
    /// returning a faulted task. The core call then runs through Task.Run; a CoreException is
    /// caught and reported only through the Completed args, so the returned task completes without
    /// a fault in that case.
    /// </summary>
    public System.Threading.Tasks.Task AbortMultipartUploadAsync(string objectName, string uploadId) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      // Set before Task.Run starts, so the name is in place before the worker can clear it.
      asyncMethodName = "AbortMultipartUploadAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.AbortMultipartUpload(objectName, uploadId);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          // Cleared before the Completed event fires, so a handler can start the next Async call.
          // An exception thrown by that handler escapes the finally block and faults the returned
          // task.
          asyncMethodName = "";
          if (AbortMultipartUploadCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            // Without a failure the error fields keep their defaults, which is how a handler tells
            // success from failure.
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            AbortMultipartUploadCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Adds a metadata for an upload or upload part.</summary>
    public void AddMetadata(string name, string value) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.AddMetadata(name, value);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Even this call takes the single Async slot, so no other Async method can start until its
    /// task clears the name.
    /// </summary>
    public System.Threading.Tasks.Task AddMetadataAsync(string name, string value) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "AddMetadataAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.AddMetadata(name, value);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (AddMetadataCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            AddMetadataCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Adds a query param and value to the request.</summary>
    public void AddQueryParam(string name, string value) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.AddQueryParam(name, value);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Follows the same pattern; name and value are captured in the closure, so they keep the
    /// values they had at call time.
    /// </summary>
    public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "AddQueryParamAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.AddQueryParam(name, value);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (AddQueryParamCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            AddQueryParamCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Checks if a bucket exists.</summary>
    public bool BucketExists() {
      // Returns the core's answer directly; a failed request reaches the caller as the wrapped
      // exception, not as false.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        return this.obj.BucketExists();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// The result is returned from inside the try, and the finally block still clears the busy name
    /// and raises BucketExistsCompleted before the task finishes with that value. After a
    /// CoreException, control falls through to the last return, so the task yields false, the same
    /// value as a missing bucket; only the Completed args tell the two cases apart.
    /// </summary>
    public System.Threading.Tasks.Task<bool> BucketExistsAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "BucketExistsAsync";

      return System.Threading.Tasks.Task.Run<bool>(() => {
        CoreException ex = null;
        bool ret = false;
        try {
          ret = this.obj.BucketExists();
          return ret;
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (BucketExistsCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            BucketExistsCompleted(this, e);
          }
        }
        return ret;
      });
    }
      
       

    /// <summary>Completes a multipart upload.</summary>
    public void CompleteMultipartUpload(string objectName, string uploadId) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.CompleteMultipartUpload(objectName, uploadId);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern as AbortMultipartUploadAsync; objectName and uploadId are captured at call
    /// time.
    /// </summary>
    public System.Threading.Tasks.Task CompleteMultipartUploadAsync(string objectName, string uploadId) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CompleteMultipartUploadAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.CompleteMultipartUpload(objectName, uploadId);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (CompleteMultipartUploadCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            CompleteMultipartUploadCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Sets or retrieves a configuration setting.</summary>
    public string Config(string configurationString) {
      // Three keys are answered without the core or the license gate: NodeID from NodeInfo,
      // BuildInfo from a fixed string, and LicenseInfo from LicenseChecker with an empty fourth
      // argument. Matching is exact and case-sensitive, so "buildinfo" passes through the gate and
      // goes to the core instead.
      if (configurationString == "NodeID") {
        return NodeInfo.GetNodeId();
      }
      if (configurationString == "BuildInfo") {
        return "20.0.7803";
      }
      if (configurationString == "LicenseInfo") {
        return LicenseChecker.CheckLicense(16, typeof(Amazons3), rtk, "");
      }
      // Any other string goes through the gate to the core, whose CoreException is wrapped like
      // the other members'.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        return this.obj.Config(configurationString);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }
      
       

    /// <summary>Copies an object.</summary>
    public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
      // Both object names and the destination bucket are passed to the core unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.CopyObject(srcObjectName, destBucket, destObjectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// The three names are captured in the closure, so the worker uses the values given at call
    /// time.
    /// </summary>
    public System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CopyObjectAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.CopyObject(srcObjectName, destBucket, destObjectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (CopyObjectCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            CopyObjectCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Copies part of a source object.</summary>
    public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
      // destPartNumber and destUploadId are passed straight to the core alongside the source and
      // destination names.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; all five arguments are captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CopyPartAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (CopyPartCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            CopyPartCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Creates a new bucket.</summary>
    public void CreateBucket() {
      // Takes no arguments; the core decides which bucket to create from its current settings.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.CreateBucket();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the task has no result, so success or failure shows only through
    /// CreateBucketCompleted.
    /// </summary>
    public System.Threading.Tasks.Task CreateBucketAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CreateBucketAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.CreateBucket();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (CreateBucketCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            CreateBucketCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Creates a new object from Data.</summary>
    public void CreateObject(string objectName) {
      // Only the object name is passed; the data source comes from the core's current settings.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.CreateObject(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; FireX events raised while the core runs this call reach handlers through the
    /// same methods as for the synchronous form.
    /// </summary>
    public System.Threading.Tasks.Task CreateObjectAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "CreateObjectAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.CreateObject(objectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (CreateObjectCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            CreateObjectCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Deletes a bucket.</summary>
    public void DeleteBucket() {
      // Takes no arguments, like CreateBucket.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.DeleteBucket();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the outcome appears only in DeleteBucketCompleted.
    /// </summary>
    public System.Threading.Tasks.Task DeleteBucketAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DeleteBucketAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.DeleteBucket();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (DeleteBucketCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            DeleteBucketCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Deletes an object.</summary>
    public void DeleteObject(string objectName) {
      // Passes the object name to the core unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.DeleteObject(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; objectName is captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task DeleteObjectAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "DeleteObjectAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.DeleteObject(objectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (DeleteObjectCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            DeleteObjectCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Processes events from the internet connection.</summary>
    public void DoEvents()   {
      // Has no Async variant and does not check the busy name.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.DoEvents();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>Retrieves a bucket's location.</summary>
    public string GetBucketLocation() {
      // Returns the core's string unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        return this.obj.GetBucketLocation();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// ret starts as null, so after a CoreException the task yields null and the failure details
    /// appear only in GetBucketLocationCompleted.
    /// </summary>
    public System.Threading.Tasks.Task<string> GetBucketLocationAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetBucketLocationAsync";

      return System.Threading.Tasks.Task.Run<string>(() => {
        CoreException ex = null;
        string ret = null;
        try {
          ret = this.obj.GetBucketLocation();
          return ret;
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (GetBucketLocationCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            GetBucketLocationCompleted(this, e);
          }
        }
        return ret;
      });
    }
      
       

    /// <summary>Calculates a query string authentication URL for an object.</summary>
    public string GetLink(string objectName, int expires) {
      // Returns the string computed by the core from objectName and expires, unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        return this.obj.GetLink(objectName, expires);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// As with GetBucketLocationAsync, a failed call gives the task a null result, and the reason
    /// is in GetLinkCompleted.
    /// </summary>
    public System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetLinkAsync";

      return System.Threading.Tasks.Task.Run<string>(() => {
        CoreException ex = null;
        string ret = null;
        try {
          ret = this.obj.GetLink(objectName, expires);
          return ret;
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (GetLinkCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            GetLinkCompleted(this, e);
          }
        }
        return ret;
      });
    }
      
       

    /// <summary>Gets an object.</summary>
    public void GetObject(string objectName) {
      // Passes the object name to the core; where the data goes depends on the core's settings,
      // such as LocalFile.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.GetObject(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; objectName is captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task GetObjectAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetObjectAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.GetObject(objectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (GetObjectCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            GetObjectCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Gets information and metadata for an object.</summary>
    public void GetObjectInfo(string objectName) {
      // Passes the object name to the core; per its description, the MetadataList event fires for
      // each metadata item returned.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.GetObjectInfo(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the outcome appears only in GetObjectInfoCompleted.
    /// </summary>
    public System.Threading.Tasks.Task GetObjectInfoAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetObjectInfoAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.GetObjectInfo(objectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (GetObjectInfoCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            GetObjectInfoCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Gets a base64 encoded torrent for an object.</summary>
    public void GetTorrent(string objectName) {
      // Passes the object name to the core unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.GetTorrent(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; objectName is captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task GetTorrentAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "GetTorrentAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.GetTorrent(objectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (GetTorrentCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            GetTorrentCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Interrupts the current action.</summary>
    public void Interrupt()   {
      // Does not check the busy name, so it can be called while an Async task is pending; what it
      // stops is decided by the core.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.Interrupt();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>Lists all buckets.</summary>
    public void ListBuckets() {
      // Returns nothing; per its description, BucketList fires for each bucket returned.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.ListBuckets();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the task has no result, and buckets arrive through BucketList events.
    /// </summary>
    public System.Threading.Tasks.Task ListBucketsAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListBucketsAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.ListBuckets();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (ListBucketsCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            ListBucketsCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Lists multipart uploads in a bucket.</summary>
    public void ListMultipartUploads() {
      // Returns nothing; listed uploads arrive through ObjectList events, according to that
      // event's description.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.ListMultipartUploads();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the outcome appears only in ListMultipartUploadsCompleted.
    /// </summary>
    public System.Threading.Tasks.Task ListMultipartUploadsAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListMultipartUploadsAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.ListMultipartUploads();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (ListMultipartUploadsCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            ListMultipartUploadsCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Lists objects contained in a bucket.</summary>
    public void ListObjects() {
      // Returns nothing; objects and common prefixes arrive through ObjectList and PrefixList,
      // according to their descriptions.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.ListObjects();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the task has no result.
    /// </summary>
    public System.Threading.Tasks.Task ListObjectsAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListObjectsAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.ListObjects();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (ListObjectsCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            ListObjectsCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Lists the uploaded parts of an unfinished multipart upload.</summary>
    public void ListParts(string objectName, string uploadId) {
      // Returns nothing; per its description, PartList fires for each part.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.ListParts(objectName, uploadId);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; objectName and uploadId are captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task ListPartsAsync(string objectName, string uploadId) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListPartsAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.ListParts(objectName, uploadId);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (ListPartsCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            ListPartsCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Lists versions of objects contained in a bucket.</summary>
    public void ListVersions() {
      // Returns nothing; versions arrive through ObjectList events, according to that event's
      // description.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.ListVersions();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the outcome appears only in ListVersionsCompleted.
    /// </summary>
    public System.Threading.Tasks.Task ListVersionsAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "ListVersionsAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.ListVersions();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (ListVersionsCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            ListVersionsCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Resets all properties of the component to their default values.</summary>
    public void Reset()   {
      // Resets the core only. rtk, rtk_pass and the pending Async name belong to this wrapper and
      // keep their values.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.Reset();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>Resets all headers.</summary>
    public void ResetHeaders() {
      // Forwarded to the core; has no Async variant.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.ResetHeaders();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>Sends a custom request to the server.</summary>
    public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
      // The method name, object name and body are passed to the core unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.SendCustomRequest(httpMethod, objectName, requestBody);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; all three strings are captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "SendCustomRequestAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.SendCustomRequest(httpMethod, objectName, requestBody);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (SendCustomRequestCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            SendCustomRequestCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Sets a stream to use when downloading data from the Internet.</summary>
    public void SetDownloadStream(Stream downloadStream)   {
      // The caller's stream goes through StreamWrapper before reaching the core; this method does
      // not close or dispose it.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.SetDownloadStream(StreamWrapper.Wrap(downloadStream));
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }
      
       

    /// <summary>Sets a stream to use when supplying data to upload to the Internet.</summary>
    public void SetUploadStream(Stream uploadStream)   {
      // Wrapped the same way as the download stream; this method does not close it.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.SetUploadStream(StreamWrapper.Wrap(uploadStream));
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>Starts a multipart upload.</summary>
    public string StartMultipartUpload(string objectName) {
      // Returns the core's string unchanged; ListParts, UploadPart, CompleteMultipartUpload and
      // AbortMultipartUpload each take an uploadId parameter.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        return this.obj.StartMultipartUpload(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// As with the other value-returning Async methods, a failed call gives the task a null result,
    /// and the reason is in StartMultipartUploadCompleted.
    /// </summary>
    public System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "StartMultipartUploadAsync";

      return System.Threading.Tasks.Task.Run<string>(() => {
        CoreException ex = null;
        string ret = null;
        try {
          ret = this.obj.StartMultipartUpload(objectName);
          return ret;
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (StartMultipartUploadCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            StartMultipartUploadCompleted(this, e);
          }
        }
        return ret;
      });
    }
      
       

    /// <summary>Changes or retrieves the permissions for a bucket.</summary>
    public void UpdateBucketACL() {
      // Takes no arguments; the core applies its current settings to the bucket.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.UpdateBucketACL();
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the outcome appears only in UpdateBucketACLCompleted.
    /// </summary>
    public System.Threading.Tasks.Task UpdateBucketACLAsync() {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "UpdateBucketACLAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.UpdateBucketACL();
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (UpdateBucketACLCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            UpdateBucketACLCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Changes or retrieves the permissions for an object.</summary>
    public void UpdateObjectACL(string objectName) {
      // Passes the object name to the core unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.UpdateObjectACL(objectName);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; objectName is captured at call time.
    /// </summary>
    public System.Threading.Tasks.Task UpdateObjectACLAsync(string objectName) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "UpdateObjectACLAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.UpdateObjectACL(objectName);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (UpdateObjectACLCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            UpdateObjectACLCompleted(this, e);
          }
        }
      });
    }
      
       

    /// <summary>Uploads an upload part for a multipart upload.</summary>
    public void UploadPart(string objectName, int partNumber, string uploadId) {
      // Passes objectName, partNumber and uploadId to the core unchanged.
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      try {
        this.obj.UploadPart(objectName, partNumber, uploadId);
      }
      catch (CoreException e) {
        throw new ZenleRixAmazons3Exception(e);
      }
    }

    /// <summary>
    /// Same pattern; the three arguments are captured at call time, and the outcome appears only in
    /// UploadPartCompleted.
    /// </summary>
    public System.Threading.Tasks.Task UploadPartAsync(string objectName, int partNumber, string uploadId) {
      if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
      if (asyncMethodName.Length > 0) {
        throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
      }
      asyncMethodName = "UploadPartAsync";

      return System.Threading.Tasks.Task.Run(() => {
        CoreException ex = null;
        try {
          this.obj.UploadPart(objectName, partNumber, uploadId);
        }
        catch (CoreException e) {
          ex = e;
        }
        finally {
          asyncMethodName = "";
          if (UploadPartCompleted != null) {
            Amazons3AsyncCompletedEventArgs e = new Amazons3AsyncCompletedEventArgs();
            if (ex != null) {
              e._ErrorCode = ex.Error;
              e._Description = ex.getMessage();
            }
            UploadPartCompleted(this, e);
          }
        }
      });
    }
      
  }

}
