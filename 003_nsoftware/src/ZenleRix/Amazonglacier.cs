namespace nsoftware.ZenleRix {
using System;
using System.ComponentModel;
using System.Reflection;

/// <summary>
///   The Amazonglacier component is used for uploading and downloading archives.
/// </summary>
public class Amazonglacier : System.ComponentModel.Component, nsoftware.core.IAmazonglacierEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents {

  private nsoftware.core.ics200mf obj;
	private object syncObj;
	private string rtk;
	private bool rtk_pass = false;
	private object uiContext = null;
	private static bool IsAndroid = false;
	private static System.Reflection.Assembly UIAssembly = null;
		


  /// <summary>
  /// With an empty key, licensing is checked lazily by the first method call.
  /// </summary>
  public Amazonglacier()
    : this("") {
  }

	/// <summary>
	/// Chains to the empty-key constructor first, so the context is stored only after the core
	/// object exists. The license check is still deferred.
	/// </summary>
	public Amazonglacier(object context) : this("") {
		uiContext = context;
	}

  private string asyncMethodName = "";

  public Amazonglacier(string rtk) {
    try {
      // The lock object is created before the core object, because the core object receives it at
      // construction. SyncRoot reads and replaces the lock through the core object afterwards.
      syncObj = new object();
      obj = new nsoftware.core.ics200mf(this, syncObj);

      // Applies the defaults through the same core setters the properties use, in this order:
      // access key empty, encryption algorithm 0, overwrite off, region "us-east-1", secret key
      // empty and timeout 60 seconds. These match the DefaultValue attributes on the properties,
      // so keep both in step.
      obj.i("");
      obj.l(0);
      obj.i(false);
      obj.o("us-east-1");
      obj.p("");
      obj.cx(60);

    } catch (nsoftware.core.ics200ee) { 
    }	

		// A null or empty key skips the check here. It then runs on the first method call that
		// sees rtk_pass still false.
		if ((rtk != null) && (rtk.Length > 0)) {
			this.rtk = rtk;
			DoLicenseCheck();
			// Set after DoLicenseCheck returns. DoLicenseCheck also sets it itself when the check
			// throws, so the flag is true on both paths.
			rtk_pass = true;
		}

	}
	
	private void MyDispose() {
    // Holds no null guard, so it relies on the constructor having assigned obj. The constructor
    // assigns it before anything that can throw.
    obj.Dispose();
  }
	
	/// <summary>
	/// The core object is disposed before the base component. The finally block makes sure base
	/// disposal still runs when the core object's Dispose throws.
	/// </summary>
	protected override void Dispose(bool disposing) {
		try {
			MyDispose();
		} finally {
			base.Dispose(disposing);
		}
	}


	/// <summary>
	/// Any ics200a thrown by the check is caught here. Its message is passed to ShowTrialDialog,
	/// which has an empty body, so nothing is shown. Other exception types leave this method
	/// unhandled.
	/// </summary>
	private void DoLicenseCheck() {
		try {
			nsoftware.core.ics200b.a(10, typeof(Amazonglacier), rtk);
		} catch (nsoftware.core.ics200a e) {
			string title = "ZenleRix 2020 (Amazonglacier)";
			string error = e.Message;
			ShowTrialDialog(error, title);
			// After this, rtk_pass is true, so later calls do not repeat the check.
			rtk_pass = true;
		}
	}

	
	private void ShowTrialDialog(string error, string title) {
	}

  
   
  
  /// <summary> Runtime license key (derived automatically from the development license).</summary>
  [Category("AmazonGlacier")]
  [Description("Runtime license key (derived automatically from the development license).")]
  [DefaultValue("")]
	public string RuntimeLicense {
    get {
			// A key that is already held is returned without asking the license helper again.
			if ((rtk != null) && (rtk.Length > 0))
				return rtk;
			try {
				int vKey = 0;
				// The derived key is cached in rtk, so later reads and the LicenseInfo config key
				// use it. Any failure leaves rtk unchanged and is swallowed.
				rtk = nsoftware.core.ics200b.a(10, typeof(Amazonglacier), ref vKey);
			} catch (Exception) { }
			if (rtk != null)
				return rtk;
      // The getter never returns null; with no key it returns an empty string.
      return "";
    }
		set {
			// Null and empty values are ignored, so they cannot clear a key that is already set.
			if ((value != null) && (value.Length > 0))
				rtk = value;
			// "-" first passes the length test above and is stored. It is then replaced by null
			// here, which clears the key. The next read of the getter derives the key again.
			if (value == "-")
				rtk = null;
		}
  }



  /// <summary>Information about the component. Click to visit the product web page.</summary>
  [DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
  [Description("Information about the component. Click to visit the product web page.")]
  public string About {
    get { return "ZenleRix 2020 [Build 7803]";}
    // The setter discards the value, so the About text is fixed by the getter. The empty setter
    // lets designers that expect a writable property use it.
    set {}
  }

  #region OnEndTransfer

  /// <summary> Fired when a document finishes transferring.</summary>
  [Description("Fired when a document finishes transferring.")]
  public event OnEndTransferHandler OnEndTransfer;
  public delegate void OnEndTransferHandler(object sender, AmazonglacierEndTransferEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireEndTransfer(int direction) {
    if (OnEndTransfer != null) {
      // Charset is read from the core object each time an event fires, so a charset change takes
      // effect on the next event.
      AmazonglacierEndTransferEventArgs e = new AmazonglacierEndTransferEventArgs(); e.Charset = obj.gl(); e._Direction = direction;
      try {
        OnEndTransfer(this, e);
      } catch (Exception ex) {
        // A handler exception becomes a core exception with code -1. It is reported through
        // OnError first, then passed to the core object. The handler's exception is not rethrown
        // to the code that raised the event.
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnError

  /// <summary> Information about errors during data delivery.</summary>
  [Description("Information about errors during data delivery.")]
  public event OnErrorHandler OnError;
  public delegate void OnErrorHandler(object sender, AmazonglacierErrorEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description) {
    if (OnError != null) {
      // The error code and description come straight from the core object; this method does not
      // change them.
      AmazonglacierErrorEventArgs e = new AmazonglacierErrorEventArgs(); e.Charset = obj.gl(); e._ErrorCode = errorCode; e._Description = description;
      try {
        OnError(this, e);
      } catch (Exception ex) {
        // This handler does not call ReportEventError, because that would raise OnError again from
        // inside a failing OnError handler. The failure only goes to the core object.
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnHeader

  /// <summary> Fired every time a header line comes in.</summary>
  [Description("Fired every time a header line comes in.")]
  public event OnHeaderHandler OnHeader;
  public delegate void OnHeaderHandler(object sender, AmazonglacierHeaderEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireHeader(string field, string value) {
    if (OnHeader != null) {
      AmazonglacierHeaderEventArgs e = new AmazonglacierHeaderEventArgs(); e.Charset = obj.gl(); e._Field = field; e._Value = value;
      try {
        OnHeader(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnJobList

  /// <summary> Fires once for each job returned when calling ListJobs or GetJobInfo.</summary>
  [Description("Fires once for each job returned when calling ListJobs or GetJobInfo.")]
  public event OnJobListHandler OnJobList;
  public delegate void OnJobListHandler(object sender, AmazonglacierJobListEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireJobList(int jobType, string archiveId, long archiveSize, string archiveSHA256TreeHash, bool completed, string completionDate, string creationDate, string description, string jobId, string SNSTopic, string SHA256TreeHash, int statusCode, string statusMessage, string vaultArn, long inventorySize) {
    if (OnJobList != null) {
      // Each job is delivered as one event carrying every field. The same fields are also kept in
      // the Jobs collection.
      AmazonglacierJobListEventArgs e = new AmazonglacierJobListEventArgs(); e.Charset = obj.gl(); e._JobType = jobType; e._ArchiveId = archiveId; e._ArchiveSize = archiveSize; e._ArchiveSHA256TreeHash = archiveSHA256TreeHash; e._Completed = completed; e._CompletionDate = completionDate; e._CreationDate = creationDate; e._Description = description; e._JobId = jobId; e._SNSTopic = SNSTopic; e._SHA256TreeHash = SHA256TreeHash; e._StatusCode = statusCode; e._StatusMessage = statusMessage; e._VaultArn = vaultArn; e._InventorySize = inventorySize;
      try {
        OnJobList(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the JobList event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnLog

  /// <summary> Fires once for each log message.</summary>
  [Description("Fires once for each log message.")]
  public event OnLogHandler OnLog;
  public delegate void OnLogHandler(object sender, AmazonglacierLogEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireLog(int logLevel, string message, string logType) {
    if (OnLog != null) {
      AmazonglacierLogEventArgs e = new AmazonglacierLogEventArgs(); e.Charset = obj.gl(); e._LogLevel = logLevel; e._Message = message; e._LogType = logType;
      try {
        OnLog(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnMultipartUploadList

  /// <summary> Fires once for each multipart upload when ListMultipartUploads is called.</summary>
  [Description("Fires once for each multipart upload when ListMultipartUploads is called.")]
  public event OnMultipartUploadListHandler OnMultipartUploadList;
  public delegate void OnMultipartUploadListHandler(object sender, AmazonglacierMultipartUploadListEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireMultipartUploadList(string archiveDescription, string creationDate, string uploadId, string vaultArn, int partSize) {
    if (OnMultipartUploadList != null) {
      AmazonglacierMultipartUploadListEventArgs e = new AmazonglacierMultipartUploadListEventArgs(); e.Charset = obj.gl(); e._ArchiveDescription = archiveDescription; e._CreationDate = creationDate; e._UploadId = uploadId; e._VaultArn = vaultArn; e._PartSize = partSize;
      try {
        OnMultipartUploadList(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the MultipartUploadList event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnPartList

  /// <summary> Fires once for each part when calling ListParts.</summary>
  [Description("Fires once for each part when calling ListParts.")]
  public event OnPartListHandler OnPartList;
  public delegate void OnPartListHandler(object sender, AmazonglacierPartListEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FirePartList(string archiveDescription, string creationDate, string uploadId, long startPosition, long size, string SHA256TreeHash, string vaultArn) {
    if (OnPartList != null) {
      AmazonglacierPartListEventArgs e = new AmazonglacierPartListEventArgs(); e.Charset = obj.gl(); e._ArchiveDescription = archiveDescription; e._CreationDate = creationDate; e._UploadId = uploadId; e._StartPosition = startPosition; e._Size = size; e._SHA256TreeHash = SHA256TreeHash; e._VaultArn = vaultArn;
      try {
        OnPartList(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnProgress

  /// <summary> Fires during an upload or download to indicate transfer progress.</summary>
  [Description("Fires during an upload or download to indicate transfer progress.")]
  public event OnProgressHandler OnProgress;
  public delegate void OnProgressHandler(object sender, AmazonglacierProgressEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
    if (OnProgress != null) {
      AmazonglacierProgressEventArgs e = new AmazonglacierProgressEventArgs(); e.Charset = obj.gl(); e._Direction = direction; e._BytesTransferred = bytesTransferred; e._TotalBytes = totalBytes; e._PercentDone = percentDone;
      try {
        OnProgress(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnSSLServerAuthentication

  /// <summary> Fired after the server presents its certificate to the client.</summary>
  [Description("Fired after the server presents its certificate to the client.")]
  public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
  public delegate void OnSSLServerAuthenticationHandler(object sender, AmazonglacierSSLServerAuthenticationEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
    if (OnSSLServerAuthentication != null) {
      // Only the first element of accept is read, so the array must hold at least one element.
      AmazonglacierSSLServerAuthenticationEventArgs e = new AmazonglacierSSLServerAuthenticationEventArgs(); e.Charset = obj.gl(); e._CertEncodedB = certEncoded; e._CertSubject = certSubject; e._CertIssuer = certIssuer; e._Status = status; e._Accept = accept[0];
      try {
        OnSSLServerAuthentication(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
      // The handler's choice is copied back through the one-element array even when the handler
      // threw, so the caller sees whatever e.Accept held at that point. The array is how the
      // decision is returned to the caller.
      accept[0] = e._Accept;
    }
  }
	#endregion

  #region OnSSLStatus

  /// <summary> Shows the progress of the secure connection.</summary>
  [Description("Shows the progress of the secure connection.")]
  public event OnSSLStatusHandler OnSSLStatus;
  public delegate void OnSSLStatusHandler(object sender, AmazonglacierSSLStatusEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireSSLStatus(string message) {
    if (OnSSLStatus != null) {
      AmazonglacierSSLStatusEventArgs e = new AmazonglacierSSLStatusEventArgs(); e.Charset = obj.gl(); e._Message = message;
      try {
        OnSSLStatus(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnStartTransfer

  /// <summary> Fired when a document starts transferring (after the headers).</summary>
  [Description("Fired when a document starts transferring (after the headers).")]
  public event OnStartTransferHandler OnStartTransfer;
  public delegate void OnStartTransferHandler(object sender, AmazonglacierStartTransferEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireStartTransfer(int direction) {
    if (OnStartTransfer != null) {
      AmazonglacierStartTransferEventArgs e = new AmazonglacierStartTransferEventArgs(); e.Charset = obj.gl(); e._Direction = direction;
      try {
        OnStartTransfer(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnTransfer

  /// <summary> Fired while a document transfers (delivers document).</summary>
  [Description("Fired while a document transfers (delivers document).")]
  public event OnTransferHandler OnTransfer;
  public delegate void OnTransferHandler(object sender, AmazonglacierTransferEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
    if (OnTransfer != null) {
      // The raw bytes are handed over as they are; the Charset on the args is what turns them into
      // text.
      AmazonglacierTransferEventArgs e = new AmazonglacierTransferEventArgs(); e.Charset = obj.gl(); e._Direction = direction; e._BytesTransferred = bytesTransferred; e._PercentDone = percentDone; e._TextB = text;
      try {
        OnTransfer(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

  #region OnVaultList

  /// <summary> Fires once for each vault returned when calling ListVaults.</summary>
  [Description("Fires once for each vault returned when calling ListVaults.")]
  public event OnVaultListHandler OnVaultList;
  public delegate void OnVaultListHandler(object sender, AmazonglacierVaultListEventArgs e);
  [EditorBrowsable(EditorBrowsableState.Never)]
	public void FireVaultList(string creationDate, string lastInventoryDate, string vaultArn, string vaultName, int archiveCount, long size) {
    if (OnVaultList != null) {
      AmazonglacierVaultListEventArgs e = new AmazonglacierVaultListEventArgs(); e.Charset = obj.gl(); e._CreationDate = creationDate; e._LastInventoryDate = lastInventoryDate; e._VaultArn = vaultArn; e._VaultName = vaultName; e._ArchiveCount = archiveCount; e._Size = size;
      try {
        OnVaultList(this, e);
      } catch (Exception ex) {
        nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the VaultList event handler: " + ex.Message);
        ReportEventError(ce);
        ((nsoftware.core.ics200d9)obj).b(ce);
      }
    }
  }
	#endregion

	/// <summary>
	/// Raises OnError directly for a failure inside another event handler. There is no try block
	/// here, so an exception from an OnError handler leaves this method and escapes the catch block
	/// that called it. Charset is not set on these args, unlike the args built in FireError.
	/// </summary>
	private void ReportEventError(nsoftware.core.ics200ee ce) {
		if (OnError != null) {
			AmazonglacierErrorEventArgs e = new AmazonglacierErrorEventArgs();
			e._ErrorCode = ce.a();
			e._Description = ce.b();
			OnError(this, e);
		}
	}
	
	/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
  [Description("Gets or sets an object that can be used to synchronize access to this component.")]
	public object SyncRoot {
		// Reads and writes go to the core object, which was given syncObj at construction. Setting
		// this replaces the lock the core object uses.
		get { return obj.gi(); }
		set { obj.cg(value); }
	}

	/// <summary>Raised when AbortMultipartUpload completes.</summary>
	public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;
	public delegate void OnAbortMultipartUploadCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when CompleteMultipartUpload completes.</summary>
	public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;
	public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when CreateJob completes.</summary>
	public event OnCreateJobCompletedHandler CreateJobCompleted;
	public delegate void OnCreateJobCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when CreateVault completes.</summary>
	public event OnCreateVaultCompletedHandler CreateVaultCompleted;
	public delegate void OnCreateVaultCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when DeleteArchive completes.</summary>
	public event OnDeleteArchiveCompletedHandler DeleteArchiveCompleted;
	public delegate void OnDeleteArchiveCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when DeleteNotificationInfo completes.</summary>
	public event OnDeleteNotificationInfoCompletedHandler DeleteNotificationInfoCompleted;
	public delegate void OnDeleteNotificationInfoCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when DeleteVault completes.</summary>
	public event OnDeleteVaultCompletedHandler DeleteVaultCompleted;
	public delegate void OnDeleteVaultCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when GetJobInfo completes.</summary>
	public event OnGetJobInfoCompletedHandler GetJobInfoCompleted;
	public delegate void OnGetJobInfoCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when GetJobOutput completes.</summary>
	public event OnGetJobOutputCompletedHandler GetJobOutputCompleted;
	public delegate void OnGetJobOutputCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when GetNotificationInfo completes.</summary>
	public event OnGetNotificationInfoCompletedHandler GetNotificationInfoCompleted;
	public delegate void OnGetNotificationInfoCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when GetVaultInfo completes.</summary>
	public event OnGetVaultInfoCompletedHandler GetVaultInfoCompleted;
	public delegate void OnGetVaultInfoCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when ListJobs completes.</summary>
	public event OnListJobsCompletedHandler ListJobsCompleted;
	public delegate void OnListJobsCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when ListMultipartUploads completes.</summary>
	public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;
	public delegate void OnListMultipartUploadsCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when ListParts completes.</summary>
	public event OnListPartsCompletedHandler ListPartsCompleted;
	public delegate void OnListPartsCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when ListVaults completes.</summary>
	public event OnListVaultsCompletedHandler ListVaultsCompleted;
	public delegate void OnListVaultsCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when SetNotificationInfo completes.</summary>
	public event OnSetNotificationInfoCompletedHandler SetNotificationInfoCompleted;
	public delegate void OnSetNotificationInfoCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when StartMultipartUpload completes.</summary>
	public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;
	public delegate void OnStartMultipartUploadCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when UploadArchive completes.</summary>
	public event OnUploadArchiveCompletedHandler UploadArchiveCompleted;
	public delegate void OnUploadArchiveCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);

	/// <summary>Raised when UploadPart completes.</summary>
	public event OnUploadPartCompletedHandler UploadPartCompleted;
	public delegate void OnUploadPartCompletedHandler(object sender, AmazonglacierAsyncCompletedEventArgs e);


  /// <summary>The access key to use for authentication.</summary>
  /// <remarks>Use this property to specify the access key that will be used for authentication purposes.</remarks>
  [Category("AmazonGlacier")]
  [Description("The access key to use for authentication.")]
  [DefaultValue("")]
  public string AccessKey {
    get {
      try {
        return obj.ai();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.i(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Holds the archive data.</summary>
	[Category("AmazonGlacier")]
  [Description("Holds the archive data.")]
  public byte[] ArchiveDataB {
    get {
      try {
        return ((byte[])(obj.aj()));
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // The caller's array is cloned, so later changes to it do not change the archive data that
        // is held. Null passes through as null.
        obj.a(((byte[])(value != null ? (byte[])value.Clone() : null)));
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
  ///<summary> Holds the archive data </summary>
  /// <remarks> This is the same data as stored in ArchiveDataB, but represented as a string instead.
	///
  ///  This value is stored as a binary so the user must provide the proper charset encoding.
  ///  </remarks>
  /// \sa ArchiveDataB
  [Category("AmazonGlacier")]
  [Description("Holds the archive data.")]
  [DefaultValue("")]
  public string  ArchiveData {
    get {
      try {
        // Decodes the same bytes that ArchiveDataB holds, using the current charset. Reading this
        // with a different charset than the one used to write it gives different text.
        return nsoftware.core.j2cs.ics200k.a(((byte[])(obj.aj())), obj.gl());
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // The string is encoded with the current charset before it is stored, so the byte length
        // depends on that charset.
        obj.a(nsoftware.core.j2cs.ics200k.a(value, obj.gl()));
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  ///<summary>Holds the archive data.</summary>
  ///<remarks>This method is an overload for an easier assignment of ArchiveDataB.</remarks>
  ///\sa ArchiveDataB
  public void SetArchiveData(byte[] value, int offset, int length) {
    try {
      // Stores length bytes starting at offset from value. The range checks are left to the core
      // helper.
      obj.a(nsoftware.core.ics200ec.i(value, offset, length));
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>The encryption algorithm.</summary>
  /// <remarks>
  /// <para>Used for performing all encryptions / decryptions.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("The encryption algorithm.")]
  [DefaultValue(AmazonglacierEncryptionAlgorithms.eaAES)]
  public AmazonglacierEncryptionAlgorithms EncryptionAlgorithm {
    get {
      try {
        // The core value is cast straight to the enum. A value with no matching member is still
        // returned, not rejected.
        return (AmazonglacierEncryptionAlgorithms) obj.b7();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.l((int)value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>The encryption password.</summary>
  /// <remarks>
  /// <para>Sets the encryption password used for encrypting and decrypting the file indicated by <see cref="Amazonglacier.LocalFile"/>. This must be used in conjunction with <see cref="Amazonglacier.EncryptionAlgorithm"/>. If not set, the file will not be encrypted.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("The encryption password.")]
  [DefaultValue("")]
  public string EncryptionPassword {
    get {
      try {
        return obj.ca();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.ao(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A set of properties related to firewall access.</summary>
  /// <remarks>
  ///  This property includes several fields that define a firewall. If a firewall is 
  ///  specified the component will tunnel all of its connections through it.
  ///  </remarks>
	[Category("AmazonGlacier")]
  [Description("A set of properties related to firewall access.")]
  public Firewall Firewall {
    get {
      try {
        nsoftware.core.ics200em ret = obj.fb();
        // A new Firewall wrapper is built on every read, so changes to a wrapper read earlier
        // reach the component only if it still refers to the same core object. Set the property
        // again to apply a changed instance.
        return ret != null ? new Firewall(ret) : null;
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        ((nsoftware.core.ics200ep)obj).a(value != null ? value.Unwrap() : null);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
	[EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeFirewall() { return this.Firewall != null; }

  /// <summary>The current status of the component.</summary>
  /// <remarks>
  /// <para>This property shows if the control is ready to perform a new operation. </para>
  /// <para>If True, the control is ready and a new operation can be called.</para>
  /// <para>If False, the control is busy performing a previously called operation and a new operation cannot be called until the current operation finishes.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("The current status of the component.")]
  [DefaultValue(true)]
  public bool Idle {
    get {
      try {
        // Reports only the core object's state. It is separate from the guard on asynchronous
        // calls, which uses asyncMethodName.
        return obj.de();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Holds the inventory data.</summary>
	[Category("AmazonGlacier")]
  [Description("Holds the inventory data.")]
  public byte[] InventoryDataB {
    get {
      try {
        // Read-only; the data is filled by the component, with no setter here.
        return ((byte[])(obj.al()));
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
  ///<summary> Holds the inventory data </summary>
  /// <remarks> This is the same data as stored in InventoryDataB, but represented as a string instead.
	///
  ///  This value is stored as a binary so the user must provide the proper charset encoding.
  ///  </remarks>
  /// \sa InventoryDataB
  [Category("AmazonGlacier")]
  [Description("Holds the inventory data.")]
  [DefaultValue("")]
  public string InventoryData {
    get {
      try {
        // Decodes with the current charset, in the same way as ArchiveData.
        return nsoftware.core.j2cs.ics200k.a(((byte[])(obj.al())), obj.gl());
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A marker used to get the next page of results.</summary>
  /// <remarks>
  /// <para>If there are more jobs than are returned in one response, the list of returned jobs will include a JobMarker. This value can be used to get the next page of results.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A marker used to get the next page of results.")]
  [DefaultValue("")]
  public string JobMarker {
    get {
      try {
        // Read before the next ListJobs call to continue paging; set it to page from a saved
        // position.
        return obj.an();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.k(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A collection providing details about the jobs.</summary>
  /// <remarks>
  /// <para>This property contains a list of the jobs defined on the remote server. </para>
  /// <para>It contains the following fields:</para>
  /// <para><B>ArchiveId: </B> A field that contains the ID used to identify the archive.</para>
  /// <para><B>ArchiveSHA256TreeHash: </B> A field that contains the SHA256 tree hash for the archive.</para>
  /// <para><B>ArchiveSize: </B> A field the contains the size of the archive in bytes.</para>
  /// <para><B>Completed: </B> A field indicates the status of the job.</para>
  /// <para><B>CompletionDate: </B> A field containing the UTC time at which the job was successful.</para>
  /// <para><B>CreationDate: </B> A field containing the UTC time at which the job was created.</para>
  /// <para><B>Description: </B> A field containing the description for the job.</para>
  /// <para><B>InventorySize: </B> The retrieval size for an inventory retrieve job.</para>
  /// <para><B>JobId: </B> A field containing the ID for the job.</para>
  /// <para><B>JobType: </B> A field containing the type of the job.</para>
  /// <para><B>SHA256TreeHash: </B> A field containing the SHA256 tree hash of the output of a complete job.</para>
  /// <para><B>SNSTopic: </B> A field containing the Amazon SNS Topic ARN.</para>
  /// <para><B>StatusCode: </B> A field containing the status of the job.</para>
  /// <para><B>StatusMessage: </B> A field containing a friendly message indicating the status of the job.</para>
  /// <para><B>VaultArn: </B> A field containing the ARN for the vault.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A collection providing details about the jobs.")]
  public GlacierJobList Jobs {
    get {
      try {
        // A new wrapper is built on every read; the true flag is passed to the list constructor
        // along with the core list.
        return new GlacierJobList(obj.am(), true);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>The path to a local file for uploading or downloading.</summary>
  /// <remarks>
  /// <para>When downloading, an existing file is only overwritten if the property <see cref="Amazonglacier.Overwrite">Overwrite</see> is set to True.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("The path to a local file for uploading or downloading.")]
  [DefaultValue("")]
  public string LocalFile {
    get {
      try {
        return obj.cc();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // When downloading, an existing file is replaced only while Overwrite is true.
        obj.ap(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>
  /// <remarks>
  /// <para>This can be any IP address or domain name. Use this property to limit socket communications to a specific local network interface.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
  [DefaultValue("")]
  public string LocalHost {
    get {
      try {
        return obj.g8();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.g6(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A marker used to get the next page of results.</summary>
  /// <remarks>
  /// <para>If there are more multipart uploads than are returned in one response, the list of returned multipart uploads will include a MultipartUploadMarker. This value can be used to get the next page of results.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A marker used to get the next page of results.")]
  [DefaultValue("")]
  public string MultipartUploadMarker {
    get {
      try {
        // Kept separate from JobMarker, PartMarker and VaultMarker, so paging through one list
        // does not disturb the others.
        return obj.ao();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.l(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A collection of multipart upload details.</summary>
  /// <remarks>
  /// <para>This property contains the list of open multipart uploads defined on the remote server.</para>
  /// <para>The structure contains the following fields:</para>
  /// <para><B>ArchiveDescription: </B> The description of the archive that was specified in the Initiate Multipart Upload request.</para>
  /// <para><B>CreationDate: </B> The UTC date and time at which the multipart upload was initiated.</para>
  /// <para><B>PartSize: </B> The part size that is used in the multipart upload.</para>
  /// <para><B>UploadId: </B> The ID of the multipart upload.</para>
  /// <para><B>VaultArn: </B> The Amazon Resource Name (ARN) of the vault that contains the archive to which this archive is being added.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A collection of multipart upload details.")]
  public GlacierMultipartUploadList MultipartUploads {
    get {
      try {
        // A new wrapper on every read, as with Jobs.
        return new GlacierMultipartUploadList(obj.ap(), true);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Holds information about the notification settings for a vault.</summary>
  /// <remarks>
  /// <para>This field indicates the configuration of notifications for a vault.</para>
  /// <para>It contains the following fields:</para>
  /// <para><B>SNSTopic: </B> A field that contains the topic associated with the notification.</para>
  /// <para><B>Events: </B> An array of event values.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("Holds information about the notification settings for a vault.")]
  public GlacierNotification NotificationInfo {
    get {
      try {
        nsoftware.core.ics200oc ret = obj.aq();
        // Null from the core object becomes null here instead of an empty wrapper.
        return ret != null ? new GlacierNotification(ret) : null;
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // SetNotificationInfo sends whatever this holds at the time of the call, so set it first.
        obj.a(value != null ? value.Unwrap() : null);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
	[EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeNotificationInfo() { return NotificationInfo != null; }

  /// <summary>Other headers as determined by the user (optional).</summary>
  /// <remarks>
  /// <para>Use this property to send HTTP headers that are not defined elsewhere by the component.</para>
  /// <para>Additional headers should be set in sets of "Field: Value" followed by a CRLF.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("Other headers as determined by the user (optional).")]
  [DefaultValue("")]
  public string OtherHeaders {
    get {
      try {
        return obj.ar();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // Each header takes the form "Field: Value" followed by CRLF.
        obj.m(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Whether or not the component should overwrite files during transfer.</summary>
  /// <remarks>If Overwrite is False, an error will be returned any time the component tries to overwrite an existing local file.</remarks>
	[Category("AmazonGlacier")]
  [Description("Whether or not the component should overwrite files during transfer.")]
  [DefaultValue(false)]
  public bool Overwrite {
    get {
      try {
        return obj.cg();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.i(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Collection of headers returned from the last request.</summary>
  /// <remarks>
  /// <para>This collection contains header fields returned by the remote host.</para>
  /// <para>Use this property to access information contained in the header of the HTTP message returned from the remote host.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("Collection of headers returned from the last request.")]
  public HeaderList ParsedHeaders {
    get {
      try {
        // Holds the headers from the last request only; a new request replaces them.
        return new HeaderList(obj.d2(), true);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A marker used to get the next page of results.</summary>
  /// <remarks>
  /// <para>If there are more parts than are returned in one response, the list of returned parts will include a PartMarker. This value can be used to get the next page of results.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A marker used to get the next page of results.")]
  [DefaultValue("")]
  public string PartMarker {
    get {
      try {
        // @as is used because as is a C# keyword.
        return obj.@as();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.n(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A collection of multipart upload parts.</summary>
  /// <remarks>
  /// <para>This property contains the list of parts defined on the remote server for the requested multipart upload.</para>
  /// <para>The structure contains the following fields:</para>
  /// <para><B>ArchiveDescription: </B> The description of the archive that was specified in the Initiate Multipart Upload request.</para>
  /// <para><B>CreationDate: </B> The UTC date and time at which the multipart upload was initiated.</para>
  /// <para><B>Size: </B> The size in bytes of the uploaded part data.</para>
  /// <para><B>SHA256TreeHash: </B> The SHA256 tree hash value that you calculated for the uploaded part.</para>
  /// <para><B>StartPosition: </B> The byte offset at which this part was uploaded within the archive.</para>
  /// <para><B>UploadId: </B> The ID of the multipart upload.</para>
  /// <para><B>VaultArn: </B> The Amazon Resource Name (ARN) of the vault that contains the archive to which this archive is being added.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A collection of multipart upload parts.")]
  public GlacierPartList Parts {
    get {
      try {
        return new GlacierPartList(obj.at(), true);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A set of properties related to proxy access.</summary>
  /// <remarks>
  ///  This property includes several fields that define a proxy. If a proxy is 
  ///  specified the component will forward all of its requests to the proxy.
  ///  </remarks>
	[Category("AmazonGlacier")]
  [Description("A set of properties related to proxy access.")]
  public Proxy Proxy {
    get {
      try {
        nsoftware.core.ics200ey ret = obj.dh();
        return ret != null ? new Proxy(ret) : null;
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        ((nsoftware.core.ics200j9)obj).a(value != null ? value.Unwrap() : null);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
	[EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeProxy() { return this.Proxy != null; }

  /// <summary>The region the component will make requests against.</summary>
	[Category("AmazonGlacier")]
  [Description("The region the component will make requests against.")]
  [DefaultValue("us-east-1")]
  public string Region {
    get {
      try {
        return obj.au();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // Changing the region affects only requests made after the change.
        obj.o(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>The secret key to use for authentication.</summary>
  /// <remarks>Stores the secret key that is used to sign each HTTP request sent to Amazon.</remarks>
  [Category("AmazonGlacier")]
  [Description("The secret key to use for authentication.")]
  [DefaultValue("")]
  public string SecretKey {
    get {
      try {
        return obj.av();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.p(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
  /// <remarks>
  /// <para>The <see cref="Amazonglacier.SSLAcceptServerCert">SSLAcceptServerCert</see> property is primarily intended for use in fortified applications where the user wishes to ensure that a particular server certificate may be accepted.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
  public Certificate SSLAcceptServerCert {
    get {
      try {
        nsoftware.core.ics200fl ret = obj.e6();
        return ret != null ? new Certificate(ret) : null;
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        ((nsoftware.core.ics200ep)obj).b(value != null ? value.Unwrap() : null);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
	[EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

  /// <summary>The certificate to be used during SSL negotiation.</summary>
  /// <remarks>
  /// <para>The <see cref="Amazonglacier.SSLCert">SSLCert</see> property is used to provide a client certificate, if one is requested by the server.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("The certificate to be used during SSL negotiation.")]
  public Certificate SSLCert {
    get {
      try {
        nsoftware.core.ics200fl ret = obj.cl();
        return ret != null ? new Certificate(ret) : null;
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // Null clears the client certificate.
        obj.cm(value != null ? value.Unwrap() : null);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
	[EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLCert() { return SSLCert != null; }

  /// <summary>The server certificate for the last established connection.</summary>
	[Category("AmazonGlacier")]
  [Description("The server certificate for the last established connection.")]
  public Certificate SSLServerCert {
    get {
      try {
        nsoftware.core.ics200fl ret = obj.e9();
        // Read-only; it reflects the last connection and may be null before one is made.
        return ret != null ? new Certificate(ret) : null;
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }
	[EditorBrowsable(EditorBrowsableState.Never)]
  private bool ShouldSerializeSSLServerCert() { return false; }

  /// <summary>A timeout for the component.</summary>
  /// <remarks>
  /// <para>A value that indicates whether the component returns control after the specified time has elapsed or after the operation has completed. The units are in seconds.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A timeout for the component.")]
  [DefaultValue(60)]
  public int Timeout {
    get {
      try {
        return obj.f5();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        // The unit is seconds; the constructor sets 60.
        obj.cx(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>Whether to use SSL/TLS when connecting.</summary>
	[Category("AmazonGlacier")]
  [Description("Whether to use SSL/TLS when connecting.")]
  [DefaultValue(true)]
  public bool UseSSL {
    get {
      try {
        return obj.aw();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.a(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A marker used to get the next page of results.</summary>
  /// <remarks>
  /// <para>If there are more vaults than are returned in one response, the list of returned vaults will include a VaultMarker. This value can be used to get the next page of results.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A marker used to get the next page of results.")]
  [DefaultValue("")]
  public string VaultMarker {
    get {
      try {
        return obj.ay();
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
    set {
      try {
        obj.q(value);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>A collection of vault information.</summary>
  /// <remarks>
  /// <para>This property contains the list of vault information.</para>
  /// <para>It contains the following fields:</para>
  /// <para><B>ArchiveCount: </B> The number of archives in the vault as of the date and time specified in LastInventoryDate.</para>
  /// <para><B>CreationDate: </B> The UTC date when the vault was created.</para>
  /// <para><B>LastInventoryDate: </B> The UTC date the vault inventory was last created, can be null.</para>
  /// <para><B>Size: </B> The total size, in bytes, in the vault as of the date and time specified in LastInventoryDate.</para>
  /// <para><B>VaultArn: </B> The vault Amazon Resource Name (ARN).</para>
  /// <para><B>VaultName: </B> The name of the vault.</para>
  /// </remarks>
	[Category("AmazonGlacier")]
  [Description("A collection of vault information.")]
  public GlacierVaultList Vaults {
    get {
      try {
        // A new wrapper on every read; it is filled by ListVaults or GetVaultInfo.
        return new GlacierVaultList(obj.ax(), true);
      } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
    }
  }

  /// <summary>
  /// Abort a multipart upload.
  /// </summary>
  /// <remarks>
  ///  This method aborts a multipart upload. After the Abort Multipart Upload request succeeds,
  ///  you cannot upload any more parts to the multipart upload or complete the multipart upload.
  ///  <para /> Use the input parameters <paramref name="vaultName" /> and <paramref name="uploadId" /> to select the multipart upload to abort.
  /// </remarks>
  public void AbortMultipartUpload(string vaultName, string uploadId) {
    // Every public method repeats this gate. The check runs at most once per instance, because the
    // flag is left true afterwards.
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // Any core exception is wrapped in the component's own exception type, so callers catch only
      // that type.
      obj.b(vaultName, uploadId);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task AbortMultipartUploadAsync(string vaultName, string uploadId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    // Only one asynchronous call can be pending per instance. A second call made before the first
    // task clears the name throws InvalidOperationException at once, and no task is started. The
    // synchronous methods neither read nor set this name, so they are not blocked by it.
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "AbortMultipartUploadAsync";
    // The work runs on a thread-pool thread. The Completed event and the data events are raised on
    // that thread, not on the thread that made the call.
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.b(vaultName, uploadId);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        // The name is cleared before the Completed event is raised, so a Completed handler can
        // start another asynchronous call on this instance.
        asyncMethodName = "";
        if (AbortMultipartUploadCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          // The Task never faults on a core error, because the exception is caught and not
          // rethrown. The error code and description reach the caller only through the Completed
          // event args. With no handler attached, the error is lost.
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          AbortMultipartUploadCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Complete a multipart upload.
  /// </summary>
  /// <remarks>
  ///  This method terminates a multipart upload and assembles the uploaded parts into the archive.
  ///  You may send this request after uploading all of the parts.
  ///  <para /> Use the input parameters <paramref name="vaultName" /> and <paramref name="uploadId" /> to select the multipart upload to complete.
  /// </remarks>
  public string CompleteMultipartUpload(string vaultName, string uploadId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // Returns the core object's result unchanged.
      return obj.c(vaultName, uploadId);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task<string> CompleteMultipartUploadAsync(string vaultName, string uploadId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "CompleteMultipartUploadAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      // Stays null when the call fails, so awaiting the task then yields null rather than an
      // exception.
      string retVal = null;
      try {
        retVal = obj.c(vaultName, uploadId);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (CompleteMultipartUploadCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          CompleteMultipartUploadCompleted(this, ae);
        }
      }
      // Returned after the finally block has run, so the Completed event has already fired by the
      // time an awaiting caller resumes.
      return retVal;
    });
  }

  public string Config(string configurationString) {
		// These three keys are answered before the license gate, so they work even when the
		// license check has not run yet. Any other key goes to the core object.
		if (configurationString == "NodeID") return nsoftware.core.ics200ek.a();
		if (configurationString == "BuildInfo") return "20.0.7803";
		// Passes the cached key, which may still be null if no key was given and RuntimeLicense
		// has never been read.
		if (configurationString == "LicenseInfo") return nsoftware.core.ics200b.a(10, typeof(Amazonglacier), rtk, "");
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
			return obj.b0(configurationString);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>
  /// Create a job.
  /// </summary>
  /// <remarks>
  ///  This method creates a job of the given <paramref name="jobType" /> in the vault named by <paramref name="vaultName" />.
  ///  The <paramref name="archiveId" /> parameter selects the archive for an archive retrieval, and <paramref name="SNSTopic" /> names
  ///  the topic to notify on completion.
  ///  The return value is the 'JobId' used to identify the job.
  /// </remarks>
  public string CreateJob(string vaultName, int jobType, string archiveId, string SNSTopic) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The return value is the job ID to pass to GetJobInfo and GetJobOutput.
      return obj.a(vaultName, jobType, archiveId, SNSTopic);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task<string> CreateJobAsync(string vaultName, int jobType, string archiveId, string SNSTopic) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "CreateJobAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      string retVal = null;
      try {
        retVal = obj.a(vaultName, jobType, archiveId, SNSTopic);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (CreateJobCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          CreateJobCompleted(this, ae);
        }
      }
      return retVal;
    });
  }

  /// <summary>
  /// Create a vault.
  /// </summary>
  /// <remarks>
  ///  This method creates a new vault with the specified name. The name must be unique within a region for an AWS account.
  ///  The parameter <paramref name="vaultName" /> is used to set the name of the vault.
  /// </remarks>
  public void CreateVault(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.r(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task CreateVaultAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "CreateVaultAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.r(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (CreateVaultCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          CreateVaultCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Delete an archive.
  /// </summary>
  /// <remarks>
  ///  This method deletes an archive from the specified vault.
  ///  <para /> Use the input parameters <paramref name="vaultName" /> and <paramref name="archiveId" /> to select an archive to delete.
  /// </remarks>
  public void DeleteArchive(string vaultName, string archiveId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.d(vaultName, archiveId);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task DeleteArchiveAsync(string vaultName, string archiveId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "DeleteArchiveAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.d(vaultName, archiveId);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (DeleteArchiveCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          DeleteArchiveCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Delete the notification config set for a vault.
  /// </summary>
  /// <remarks>
  ///  This method deletes the notification configuration set for a vault.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to select the vault whose configuration is deleted.
  /// </remarks>
  public void DeleteNotificationInfo(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.s(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task DeleteNotificationInfoAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "DeleteNotificationInfoAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.s(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (DeleteNotificationInfoCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          DeleteNotificationInfoCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Delete a vault.
  /// </summary>
  /// <remarks>
  ///  This method deletes a vault.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to set the vault you wish to delete.
  /// </remarks>
  public void DeleteVault(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.t(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task DeleteVaultAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "DeleteVaultAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.t(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (DeleteVaultCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          DeleteVaultCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// This method processes pending events.
  /// </summary>
  /// <remarks>
  /// <para>This method may be called periodically during execution to process any queued events that are waiting to be processed.</para>
  /// </remarks>
  public void DoEvents() {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // Processes events that are queued in the core object on the calling thread.
      obj.ga();
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>
  /// Return information about a job.
  /// </summary>
  /// <remarks>
  ///  This method gets information about a job you previously initiated. If the job is found a 'JobList' event will fire with its information.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to set the vault from which to get information.
  ///  The input parameter <paramref name="jobId" /> is used to identify the job from which to get information.
  /// </remarks>
  public void GetJobInfo(string vaultName, string jobId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.e(vaultName, jobId);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task GetJobInfoAsync(string vaultName, string jobId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "GetJobInfoAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.e(vaultName, jobId);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (GetJobInfoCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          GetJobInfoCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Download the output of a job.
  /// </summary>
  /// <remarks>
  ///  This method downloads the output of a job. The job must be in a complete status.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to select the vault from which you want to download and
  ///  the <paramref name="jobId" /> parameter to identify the job.
  /// </remarks>
  public void GetJobOutput(string vaultName, string jobId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The output goes to the download stream or LocalFile, as set before the call.
      obj.f(vaultName, jobId);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task GetJobOutputAsync(string vaultName, string jobId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "GetJobOutputAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.f(vaultName, jobId);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (GetJobOutputCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          GetJobOutputCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Get notification information.
  /// </summary>
  /// <remarks>
  ///  This method gets the notification configuration set for a vault.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to set the vault to get its notification configuration.
  ///  The notification is returned through the 'NotificationInfo' property.
  /// </remarks>
  public void GetNotificationInfo(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The result lands in NotificationInfo, not in a return value.
      obj.u(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task GetNotificationInfoAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "GetNotificationInfoAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.u(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (GetNotificationInfoCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          GetNotificationInfoCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Returns information about a vault.
  /// </summary>
  /// <remarks>
  ///  This method gets information about a vault. If the vault exists a 'VaultList' event will fire with information about the vault.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to set the vault to get information about.
  /// </remarks>
  public void GetVaultInfo(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.v(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task GetVaultInfoAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "GetVaultInfoAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.v(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (GetVaultInfoCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          GetVaultInfoCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Interrupt the current method.
  /// </summary>
  /// <remarks>
  /// <para>This method will interrupt the current method that the control is blocking on. </para>
  /// <para> If there is no method in progress nothing happens.</para>
  /// </remarks>
  public void Interrupt() {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // Has no effect when no method is in progress.
      obj.cy();
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>
  /// Return a list of jobs for a vault.
  /// </summary>
  /// <remarks>
  ///  This method gets a list of jobs for a vault. For each existing job a 'JobList' event will fire with the job information.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to set the vault for which you wish to list jobs.
  /// </remarks>
  public void ListJobs(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.w(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task ListJobsAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "ListJobsAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.w(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (ListJobsCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          ListJobsCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// List multipart uploads.
  /// </summary>
  /// <remarks>
  ///  This method lists in-progress multipart uploads for the specified vault. For each multipart upload a 'MultipartUploadList' event
  ///  will fire with the multipart upload information.
  ///  <para /> Use the input parameter <paramref name="vaultName" /> to select the vault from which you want to list multipart uploads.
  /// </remarks>
  public void ListMultipartUploads(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.x(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task ListMultipartUploadsAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "ListMultipartUploadsAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.x(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (ListMultipartUploadsCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          ListMultipartUploadsCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// List parts of an archive that have been uploaded in a specific multipart upload.
  /// </summary>
  /// <remarks>
  ///  This method lists the parts of an archive that have been uploaded in a specific multipart upload.
  ///  For each part a 'PartList' event will fire with information for the part.
  ///  <para /> Use the input parameters <paramref name="vaultName" /> and <paramref name="uploadId" /> to select a multipart upload
  ///  from which to list the parts.
  /// </remarks>
  public void ListParts(string vaultName, string uploadId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.g(vaultName, uploadId);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task ListPartsAsync(string vaultName, string uploadId) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "ListPartsAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.g(vaultName, uploadId);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (ListPartsCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          ListPartsCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Return a list of vaults.
  /// </summary>
  /// <remarks>
  ///  This method gets a list of vaults for the specified AWS account. For each existing vault a 'VaultList' event will fire with the vault information.
  /// </remarks>
  public void ListVaults() {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      obj.az();
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task ListVaultsAsync() {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "ListVaultsAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.az();
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (ListVaultsCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          ListVaultsCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Reset this control to its original state.
  /// </summary>
  public void Reset() {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // Returns the core object to its starting state. This wrapper keeps rtk and rtk_pass, so the
      // license check does not run again.
      obj.hq();
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>
  /// Sets the stream used for downloaded data, <paramref name="downloadStream" />.
  /// </summary>
  public void SetDownloadStream(System.IO.Stream downloadStream) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The stream is wrapped for the core object; the caller keeps ownership of it.
      obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>
  /// Add or remove notification configurations.
  /// </summary>
  /// <remarks>
  ///  This method sets the notification configuration for a vault from the NotificationInfo property.
  ///  <para />Use the input parameter <paramref name="vaultName" /> to set the vault you want to update.
  /// </remarks>
  public void SetNotificationInfo(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // Sends the current NotificationInfo for the vault.
      obj.y(vaultName);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task SetNotificationInfoAsync(string vaultName) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "SetNotificationInfoAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.y(vaultName);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (SetNotificationInfoCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          SetNotificationInfoCompleted(this, ae);
        }
      }
    });
  }

  /// <summary>
  /// Sets the stream from which data is uploaded, <paramref name="uploadStream" />.
  /// </summary>
  public void SetUploadStream(System.IO.Stream uploadStream) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The stream is wrapped for the core object, which reads the upload data from it.
      obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }

  /// <summary>
  /// Start a multipart upload.
  /// </summary>
  /// <remarks>
  ///  This method initiates a multipart upload. You must call this before the UploadPart method can be called.
  ///  The returned multipart upload ID is needed later to upload the parts and complete the multipart upload.
  ///  <para/> Use the input parameter <paramref name="vaultName" /> to select a vault you wish to create the multipart upload in and
  ///  parameter <paramref name="archiveDesc" /> to set the archive description.
  /// </remarks>
  public string StartMultipartUpload(string vaultName, string archiveDesc) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The returned upload ID is needed by UploadPart and CompleteMultipartUpload.
      return obj.h(vaultName, archiveDesc);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string vaultName, string archiveDesc) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "StartMultipartUploadAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      string retVal = null;
      try {
        retVal = obj.h(vaultName, archiveDesc);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (StartMultipartUploadCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          StartMultipartUploadCompleted(this, ae);
        }
      }
      return retVal;
    });
  }

  /// <summary>
  /// Adds an archive to a vault.
  /// </summary>
  /// <remarks>
  ///  This method adds an archive to the vault named by <paramref name="vaultName" />, described by <paramref name="archiveDesc" />.
  ///  The return value is the archive ID, which is used to download or delete the archive.
  /// </remarks>
  public string UploadArchive(string vaultName, string archiveDesc) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The returned archive ID is needed to retrieve or delete the archive later.
      return obj.i(vaultName, archiveDesc);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task<string> UploadArchiveAsync(string vaultName, string archiveDesc) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "UploadArchiveAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      string retVal = null;
      try {
        retVal = obj.i(vaultName, archiveDesc);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (UploadArchiveCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          UploadArchiveCompleted(this, ae);
        }
      }
      return retVal;
    });
  }

  /// <summary>
  /// Upload a part of an archive.
  /// </summary>
  /// <remarks>
  ///  This method uploads a part of an archive.
  ///  <para /> This operation can be called multiple times to upload different parts of the same archive.
  ///  <para /> Multipart uploads must be started with StartMultipartUpload, which returns
  ///  the upload ID to pass here.
  /// </remarks>
  public void UploadPart(string vaultName, string uploadId, int partNumber) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    try {
      // The data for this part comes from the upload source that is currently set.
      obj.a(vaultName, uploadId, partNumber);
    } catch (nsoftware.core.ics200ee e) { throw new ZenleRixAmazonglacierException(e); }
  }
	public System.Threading.Tasks.Task UploadPartAsync(string vaultName, string uploadId, int partNumber) {
    if (!rtk_pass) {
      DoLicenseCheck();
      rtk_pass = true;
    }
    if (asyncMethodName.Length > 0) throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
    asyncMethodName = "UploadPartAsync";
    return System.Threading.Tasks.Task.Run(() => {
			nsoftware.core.ics200ee ex = null;
      try {
        obj.a(vaultName, uploadId, partNumber);
      } catch (nsoftware.core.ics200ee e) { ex = e; }
      finally {
        asyncMethodName = "";
        if (UploadPartCompleted != null) {
          AmazonglacierAsyncCompletedEventArgs ae = new AmazonglacierAsyncCompletedEventArgs();
          if (ex != null) {
            ae._ErrorCode = ex.a(); ae._Description = ex.b();
          }
          UploadPartCompleted(this, ae);
        }
      }
    });
  }


  /// <summary>
  /// Empty static constructor; the static fields keep their initializer values.
  /// </summary>
  static Amazonglacier() {
  }
}

}
