/*
 * Wraps an inner engine object behind a designer-friendly component for managing files and folders
 * on OneDrive. Every property forwards its get or set to a single engine call, and every method
 * forwards its work the same way; core exceptions of type ics200ee are rethrown as
 * ZenleRixOnedriveException. The engine was built with this component as its event sink and calls
 * back through the public Fire methods, which build event-args objects, raise the public events,
 * and send handler exceptions to OnError and back into the engine. Most methods run a license
 * check once, gated by rtk_pass. Each Async variant runs the same engine call on a thread-pool
 * task, allows only one such task at a time through asyncMethodName, and raises a matching
 * Completed event that carries any error code and description.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace nsoftware.ZenleRix {
	/// <summary>
	///   The Onedrive component is used to upload and download files, as well as manage files and folders, using Microsoft OneDrive.
	/// </summary>
	public class Onedrive : System.ComponentModel.Component, nsoftware.core.IOnedriveEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents

	{
	    /// <summary>
	    /// Engine that holds all request state and does every operation. Only the string
	    /// constructor creates it and only MyDispose disposes it, so every property and method
	    /// depends on that constructor having run, which the other two constructors ensure by
	    /// chaining to it.
	    /// </summary>
	    private nsoftware.core.ics200oo obj;

	  	/// <summary>
	  	/// Lock object handed to the engine at construction. The SyncRoot property reads and
	  	/// replaces the engine's sync object through gi and cg and never touches this field again.
	  	/// </summary>
	  	private object syncObj;
		/// <summary>
		/// Runtime license key. Set by the string constructor or the RuntimeLicense setter, filled
		/// on demand by the RuntimeLicense getter, and passed to the core by DoLicenseCheck and by
		/// Config("LicenseInfo").
		/// </summary>
		private string rtk;
		/// <summary>
		/// Records that the license check has already run. Each method tests it, runs
		/// DoLicenseCheck when it is false, then sets it, so the check runs once per instance. It
		/// stays false after construction with an empty key, which moves the check to the first
		/// method call.
		/// </summary>
		private bool rtk_pass = false;

        /// <summary>
        /// Stores the context handed to the object constructor.
        /// </summary>
        private object uiContext;
        private static bool IsAndroid = false;
        private static System.Reflection.Assembly UIAssembly;

		/// <summary>
		/// Chains to the string constructor with an empty key, so no license check runs here and
		/// the first method call does it instead.
		/// </summary>
		public Onedrive()
	  : this("")
		{
		}



	    /// <summary>
	    /// The chained string constructor runs first and builds the engine; only after that is the
	    /// context stored.
	    /// </summary>
	    public Onedrive(object context)
	  : this("")
		{
		  uiContext = context;
		}


		/// <summary>
		/// Name of the Async method whose task is still running; an empty string means none. Each
		/// Async method throws InvalidOperationException while it is non-empty, sets it before
		/// starting its task, and clears it in the task's finally block.
		/// </summary>
		private string asyncMethodName = "";

		/// <summary>
		/// Builds the engine, gives it starting values, and checks the license at once only when a
		/// key is supplied. For example, new Onedrive("") leaves rtk null and rtk_pass false, while
		/// new Onedrive("k") stores "k", runs DoLicenseCheck and sets rtk_pass to true.
		/// </summary>
		public Onedrive(string rtk)
		{
		
      // An ics200ee thrown while building the engine or setting its starting values is caught and
      // dropped, so construction always goes on to the key handling below.
      try
      {
        // The lock must exist before the engine is built, because the engine takes it as a
        // constructor argument.
        this.syncObj = new object();
        obj = new nsoftware.core.ics200oo(this, this.syncObj);
        // These calls use the same setters as the Authorization, EncryptionAlgorithm, LocalFile,
        // Overwrite and Timeout properties, and give them an empty token, 0, an empty path, false
        // and 60. The Timeout value matches its DefaultValue attribute.
        this.obj.ba("");
        this.obj.l(0);
        this.obj.ap("");
        this.obj.i(false);
        this.obj.cx(60);
      }
      catch (nsoftware.core.ics200ee)
      {
      }

      // A null or empty key skips both the store and the check. The rtk field then stays null, so
      // a later RuntimeLicense read asks the core for a key.
      if ((rtk != null) && rtk.Length > 0)
      {
        this.rtk = rtk;
        this.DoLicenseCheck();
        // Set only after DoLicenseCheck returns, so that later method calls skip the check.
        this.rtk_pass = true;
      }
		}


		/// <summary>
		/// Releases the engine. It is reached only through Dispose.
		/// </summary>
		void MyDispose()
		{
			this.obj.Dispose();
		}

		/// <summary>
		/// The finally block makes base.Dispose run even when disposing the engine throws; that
		/// exception still propagates afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				this.MyDispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

	  /// <summary>
	  /// Passes 57, this type and the stored key to the core check. When the core throws ics200a,
	  /// the handler builds a title and takes the error text, passes both to ShowTrialDialog, and
	  /// sets rtk_pass; any other exception type propagates to the caller.
	  /// </summary>
	  private void DoLicenseCheck()
	  {
	    try 
	    {
	      nsoftware.core.ics200b.a(57, typeof(Onedrive), rtk);
	    }
	    catch(nsoftware.core.ics200a e)
	    {
	      string rver = "ZenleRix 2020 (Onedrive)";
	      string errm = e.Message;
              this.ShowTrialDialog(errm, rver);
              rtk_pass = true;
	    }
	  }
	  
          private void ShowTrialDialog(string error, string title)
          {  
          }

		/// <summary>
		///   Runtime license key (derived automatically from the development license).
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
	  [Description("Runtime license key (derived automatically from the development license).")]
	  [System.ComponentModel.DefaultValue("")]

	  public string RuntimeLicense
		{
			// Returns a stored non-empty key as is. Otherwise it asks the core for one and caches
			// the result in rtk, ignores any exception from that call, and returns an empty
			// string, never null, when no key is obtained.
			get
			{
			  if ((rtk != null) && (rtk.Length > 0)) 
			  {
			    return rtk;
			  }

			  try 
			  {
	        int tval = 0;
			    // tval is passed by reference and its value is not read afterwards.
			    rtk = nsoftware.core.ics200b.a(57, typeof(Onedrive), ref tval);
			  }
			  catch(Exception) 
			  {
			    //Pass Through
			  }	
         if (rtk != null) { return rtk; }	
          return "";
			}
			// A null or empty value is ignored and the previous key kept. The value "-" is
			// special: it has length 1, so it is first stored and then immediately cleared to
			// null, and the next get asks the core again. For example, after setting "abc",
			// setting "" leaves "abc", while setting "-" clears the key.
			set
			{
        if ((value != null) && (value.Length > 0))
        {
          this.rtk = value;
        }
        if (value == "-")
        {
          rtk = null;
        }
			}
		}


		/// <summary>
		///   The name of the component and the version.
		/// </summary>
	  [Description("Information about the component. Click to visit the product web page.")]
	  [System.ComponentModel.DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
		public string About
		{
			// Always returns the fixed name and build text. The empty setter discards assignments,
			// so designers that write the property back have no effect.
			get
			{
				return "ZenleRix 2020 [Build 7803]";
			}
			set
			{
			}
		}
		
		#region Event Declarations ****************************************************************

		/// <summary>
        ///   Fires once for each drive returned when listing drives.
		/// </summary>
        [Description("Fires once for each drive returned when listing drives.")]
        public event OnDriveListHandler OnDriveList;

		/// <summary>
		/// Handler type for OnDriveList; sender is always this component.
		/// </summary>
		public delegate void OnDriveListHandler(object sender, OnedriveDriveListEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireDriveList(string id, string name, string description, int driveType, string ownerId, string ownerName)
		{
			if (OnDriveList != null)
			{
				OnedriveDriveListEventArgs e = new OnedriveDriveListEventArgs();
        e.Charset = this.obj.gl();
				e._Id = id;
				e._Name = name;
				e._Description = description;
				e._DriveType = driveType;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;

				try
				{
          OnDriveList(this, e);
					
				}
				catch (Exception ex)
				{
					// Wraps the handler's exception with code -1 and a message that names the
					// event, so the error text shows which handler failed.
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the DriveList event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fired when a document finishes transferring.
		/// </summary>
        [Description("Fired when a document finishes transferring.")]
        public event OnEndTransferHandler OnEndTransfer;

		public delegate void OnEndTransferHandler(object sender, OnedriveEndTransferEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction)
		{
			if (OnEndTransfer != null)
			{
				OnedriveEndTransferEventArgs e = new OnedriveEndTransferEventArgs();
        e.Charset = this.obj.gl();
				e._Direction = direction;

				try
				{
          OnEndTransfer(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Information about errors during data delivery.
		/// </summary>
        [Description("Information about errors during data delivery.")]
        public event OnErrorHandler OnError;

		public delegate void OnErrorHandler(object sender, OnedriveErrorEventArgs e);

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
	public void FireError(int errorCode, string description)
		{
			if (OnError != null)
			{
				OnedriveErrorEventArgs e = new OnedriveErrorEventArgs();
        e.Charset = this.obj.gl();
				e._ErrorCode = errorCode;
				e._Description = description;

				try
				{
					OnError(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((nsoftware.core.ics200d9)this.obj).b(ce);

				}
			}
		}

		/// <summary>
        ///   Fires after each fragment of a resumable upload is completed.
		/// </summary>
        [Description("Fires after each fragment of a resumable upload is completed.")]
        public event OnFragmentCompleteHandler OnFragmentComplete;

		public delegate void OnFragmentCompleteHandler(object sender, OnedriveFragmentCompleteEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
			if (OnFragmentComplete != null)
			{
				OnedriveFragmentCompleteEventArgs e = new OnedriveFragmentCompleteEventArgs();
        e.Charset = this.obj.gl();
				e._FragmentNumber = fragmentNumber;
				e._FragmentCount = fragmentCount;
				e._Interrupt = interrupt[0];

				try
				{
          OnFragmentComplete(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}

				// Written back outside the try block, so the flag reaches the engine even when the
				// handler threw after changing it.
				interrupt[0] = e._Interrupt;
			}
		}

		/// <summary>
        ///   Fired every time a header line comes in.
		/// </summary>
        [Description("Fired every time a header line comes in.")]
        public event OnHeaderHandler OnHeader;

		public delegate void OnHeaderHandler(object sender, OnedriveHeaderEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value)
		{
			if (OnHeader != null)
			{
				OnedriveHeaderEventArgs e = new OnedriveHeaderEventArgs();
        e.Charset = this.obj.gl();
				e._Field = field;
				e._Value = value;

				try
				{
          OnHeader(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fires once for each log message.
		/// </summary>
        [Description("Fires once for each log message.")]
        public event OnLogHandler OnLog;

		public delegate void OnLogHandler(object sender, OnedriveLogEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType)
		{
			if (OnLog != null)
			{
				OnedriveLogEventArgs e = new OnedriveLogEventArgs();
        e.Charset = this.obj.gl();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;

				try
				{
          OnLog(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fires during an upload or download to indicate transfer progress.
		/// </summary>
        [Description("Fires during an upload or download to indicate transfer progress.")]
        public event OnProgressHandler OnProgress;

		public delegate void OnProgressHandler(object sender, OnedriveProgressEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone)
		{
			if (OnProgress != null)
			{
				OnedriveProgressEventArgs e = new OnedriveProgressEventArgs();
        e.Charset = this.obj.gl();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;

				try
				{
          OnProgress(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fires once for each resource returned when listing resources or changes.
		/// </summary>
        [Description("Fires once for each resource returned when listing resources or changes.")]
        public event OnResourceListHandler OnResourceList;

		public delegate void OnResourceListHandler(object sender, OnedriveResourceListEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string ETag, bool deleted)
		{
			if (OnResourceList != null)
			{
				OnedriveResourceListEventArgs e = new OnedriveResourceListEventArgs();
        e.Charset = this.obj.gl();
				e._Id = id;
				e._Name = name;
				e._Path = path;
				e._Description = description;
				e._ResourceType = resourceType;
				e._CreatedTime = createdTime;
				e._ModifiedTime = modifiedTime;
				e._Size = size;
				e._ETag = ETag;
				e._Deleted = deleted;

				try
				{
          OnResourceList(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fired after the server presents its certificate to the client.
		/// </summary>
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		public delegate void OnSSLServerAuthenticationHandler(object sender, OnedriveSSLServerAuthenticationEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept)
		{
			if (OnSSLServerAuthentication != null)
			{
				OnedriveSSLServerAuthenticationEventArgs e = new OnedriveSSLServerAuthenticationEventArgs();
        e.Charset = this.obj.gl();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];

				try
				{
          OnSSLServerAuthentication(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
				// Copied back after the try/catch, so a handler that set Accept and then threw
				// still passes its decision on.
				accept[0] = e._Accept;
			}
		}

		/// <summary>
        ///   Shows the progress of the secure connection.
		/// </summary>
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;

		public delegate void OnSSLStatusHandler(object sender, OnedriveSSLStatusEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message)
		{
			if (OnSSLStatus != null)
			{
				OnedriveSSLStatusEventArgs e = new OnedriveSSLStatusEventArgs();
        e.Charset = this.obj.gl();
				e._Message = message;

				try
				{
          OnSSLStatus(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fired when a document starts transferring (after the headers).
		/// </summary>
        [Description("Fired when a document starts transferring (after the headers).")]
        public event OnStartTransferHandler OnStartTransfer;

		public delegate void OnStartTransferHandler(object sender, OnedriveStartTransferEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction)
		{
			if (OnStartTransfer != null)
			{
				OnedriveStartTransferEventArgs e = new OnedriveStartTransferEventArgs();
        e.Charset = this.obj.gl();
				e._Direction = direction;

				try
				{
					OnStartTransfer(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
        ///   Fired while a document transfers (delivers document).
		/// </summary>
        [Description("Fired while a document transfers (delivers document).")]
        public event OnTransferHandler OnTransfer;

		public delegate void OnTransferHandler(object sender, OnedriveTransferEventArgs e);

        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text)
		{
			if (OnTransfer != null)
			{
				OnedriveTransferEventArgs e = new OnedriveTransferEventArgs();
        e.Charset = this.obj.gl();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;

				try
				{
					OnTransfer(this, e);
					
				}
				catch (Exception ex)
				{
					nsoftware.core.ics200ee ce = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					this.ReportEventError(ce);

					((nsoftware.core.ics200d9)this.obj).b(ce);
				}
			}
		}

		/// <summary>
		/// Raises OnError with the wrapped exception's a() as the code and b() as the description,
		/// the same accessors the Async methods use. Charset is not set on these args, and the call
		/// has no try block, so an exception from an OnError handler leaves the calling Fire
		/// method's catch before the engine's b call runs.
		/// </summary>
		private void ReportEventError(nsoftware.core.ics200ee ce)
		{
			if (OnError != null)
			{
				OnedriveErrorEventArgs e = new OnedriveErrorEventArgs();
				e._ErrorCode = ce.a();
				e._Description = ce.b();

				OnError(this, e);
			}
		}
		#endregion
		#region Async Events *************************************************************************	
		
		/// <summary>
        ///   Fires when AbortUpload completes asynchronous execution.
		/// </summary>
		public event OnAbortUploadCompletedHandler AbortUploadCompleted;
        
		/// <summary>
        ///   Fires when AddQueryParam completes asynchronous execution.
		/// </summary>
		public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;
        
		/// <summary>
        ///   Fires when CopyResource completes asynchronous execution.
		/// </summary>
		public event OnCopyResourceCompletedHandler CopyResourceCompleted;
        
		/// <summary>
        ///   Fires when CreateFolder completes asynchronous execution.
		/// </summary>
		public event OnCreateFolderCompletedHandler CreateFolderCompleted;
        
		/// <summary>
        ///   Fires when CreateLink completes asynchronous execution.
		/// </summary>
		public event OnCreateLinkCompletedHandler CreateLinkCompleted;
        
		/// <summary>
        ///   Fires when DeleteResource completes asynchronous execution.
		/// </summary>
		public event OnDeleteResourceCompletedHandler DeleteResourceCompleted;
        
		/// <summary>
        ///   Fires when DownloadFile completes asynchronous execution.
		/// </summary>
		public event OnDownloadFileCompletedHandler DownloadFileCompleted;
        
		/// <summary>
        ///   Fires when GetCurrentChangeMarker completes asynchronous execution.
		/// </summary>
		public event OnGetCurrentChangeMarkerCompletedHandler GetCurrentChangeMarkerCompleted;
        
		/// <summary>
        ///   Fires when GetDriveInfo completes asynchronous execution.
		/// </summary>
		public event OnGetDriveInfoCompletedHandler GetDriveInfoCompleted;
        
		/// <summary>
        ///   Fires when GetResourceInfo completes asynchronous execution.
		/// </summary>
		public event OnGetResourceInfoCompletedHandler GetResourceInfoCompleted;
        
		/// <summary>
        ///   Fires when ListChanges completes asynchronous execution.
		/// </summary>
		public event OnListChangesCompletedHandler ListChangesCompleted;
        
		/// <summary>
        ///   Fires when ListDrives completes asynchronous execution.
		/// </summary>
		public event OnListDrivesCompletedHandler ListDrivesCompleted;
        
		/// <summary>
        ///   Fires when ListResources completes asynchronous execution.
		/// </summary>
		public event OnListResourcesCompletedHandler ListResourcesCompleted;
        
		/// <summary>
        ///   Fires when MoveResource completes asynchronous execution.
		/// </summary>
		public event OnMoveResourceCompletedHandler MoveResourceCompleted;
        
		/// <summary>
        ///   Fires when PollCopyStatus completes asynchronous execution.
		/// </summary>
		public event OnPollCopyStatusCompletedHandler PollCopyStatusCompleted;
        
		/// <summary>
        ///   Fires when PollUploadStatus completes asynchronous execution.
		/// </summary>
		public event OnPollUploadStatusCompletedHandler PollUploadStatusCompleted;
        
		/// <summary>
        ///   Fires when Search completes asynchronous execution.
		/// </summary>
		public event OnSearchCompletedHandler SearchCompleted;
        
		/// <summary>
        ///   Fires when SendCustomRequest completes asynchronous execution.
		/// </summary>
		public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
        
		/// <summary>
        ///   Fires when UpdateResource completes asynchronous execution.
		/// </summary>
		public event OnUpdateResourceCompletedHandler UpdateResourceCompleted;
        
		/// <summary>
        ///   Fires when UploadFile completes asynchronous execution.
		/// </summary>
		public event OnUploadFileCompletedHandler UploadFileCompleted;
        
		/// <summary>
		/// All twenty completion delegates share OnedriveAsyncCompletedEventArgs; ErrorCode and
		/// Description are filled only when the engine call threw ics200ee.
		/// </summary>
		public delegate void OnAbortUploadCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnAddQueryParamCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnCopyResourceCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnCreateFolderCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnCreateLinkCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnDeleteResourceCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnDownloadFileCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnGetCurrentChangeMarkerCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnGetDriveInfoCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnGetResourceInfoCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnListChangesCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnListDrivesCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnListResourcesCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnMoveResourceCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnPollCopyStatusCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnPollUploadStatusCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnSearchCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnSendCustomRequestCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnUpdateResourceCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
		public delegate void OnUploadFileCompletedHandler(object sender, OnedriveAsyncCompletedEventArgs e);
       
        #endregion

		/// <summary>
		///   Gets or sets an object that can be used to synchronize access to this component.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]		
		public object SyncRoot
		{
			// Forwards to the engine's sync object through gi and cg. The setter replaces that
			// object inside the engine and leaves the syncObj field unchanged.
			get { return this.obj.gi(); }
			set { this.obj.cg(value); }
		}

		/// <summary>
		///   OAuth 2.0 Authorization Token.
		/// </summary>
		[Description("OAuth 2.0 Authorization Token.")]
			[System.ComponentModel.Category("OneDrive")]
		[System.ComponentModel.DefaultValue("")]
		public string Authorization
		{
			// Accessor pattern used by every property below: one engine call inside a try, with
			// ics200ee turned into ZenleRixOnedriveException that wraps the core error; other
			// exception types pass through unchanged. The constructor sets this token to an empty
			// string through the same ba call.
			get {
				try {
					return this.obj.dp();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.ba(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A marker indicating what page of changes to return next.
		/// </summary>
		[Description("A marker indicating what page of changes to return next.")]
			[System.ComponentModel.Category("OneDrive")]
		[System.ComponentModel.DefaultValue("")]
		public string ChangeMarker
		{
			// Paging marker for change listing, read and written through the engine's p and f.
			get {
				try {
					return this.obj.p();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.f(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The Id of a newly-copied resource.
		/// </summary>
		[Description("The Id of a newly-copied resource.")]
		[System.ComponentModel.DefaultValue("")]
			[System.ComponentModel.Category("OneDrive")]
		public string CopiedResourceId
		{
			// Read-only. The value is whatever the engine holds through r; this component never
			// writes it.
			get {
				try {
					return this.obj.r();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Progress percentage of a copy operation.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[System.ComponentModel.DefaultValue("")]
		[Description("Progress percentage of a copy operation.")]
		public string CopyPercentDone
		{
			// Read-only and typed as a string, not a number, exactly as the engine's s returns it.
			get {
				try {
					return this.obj.s();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Status of a copy operation.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
		[Description("Status of a copy operation.")]
			[System.ComponentModel.Category("OneDrive")]
		public string CopyStatus
		{
			// Read-only copy status text from the engine's u.
			get {
				try {
					return this.obj.u();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Selects a drive.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Selects a drive.")]
		[System.ComponentModel.DefaultValue("")]
		public string Drive
		{
			// Drive selection stored in the engine through y and h; no checks here.
			get {
				try {
					return this.obj.y();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.h(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A marker indicating what page of drives to return next.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
			[System.ComponentModel.Category("OneDrive")]
		[Description("A marker indicating what page of drives to return next.")]
		public string DriveMarker
		{
			// Paging marker for drive listing. The string overload of i is used, which is a
			// different overload from the bool i that Overwrite uses.
			get {
				try {
					return this.obj.ab();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.i(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A collection of drives.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("A collection of drives.")]
		public OneDriveDriveList Drives
		{
			get {
				try {
					// Each read wraps the engine's drive list in a new OneDriveDriveList, passing
					// true; QueryParams and Resources pass false to their list types.
					return new OneDriveDriveList(this.obj.z(), true);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The encryption algorithm.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The encryption algorithm.")]
		[System.ComponentModel.DefaultValue(OnedriveEncryptionAlgorithms.eaAES)]
		public OnedriveEncryptionAlgorithms EncryptionAlgorithm
		{
			get {
				try {
					// The engine stores the algorithm as an int; it is cast to the enum here and
					// back to an int in the setter, with no range check either way.
					return (OnedriveEncryptionAlgorithms) this.obj.b7();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					// Uses the int overload of l; RemoteId uses the string overload with the same
					// name.
					this.obj.l((int)value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The encryption password.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The encryption password.")]
		[System.ComponentModel.DefaultValue("")]
		public string EncryptionPassword
		{
			get {
				try {
					// Password kept by the engine through ca and ao, with no checks here.
					return this.obj.ca();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.ao(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A set of properties related to firewall access.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall
		{
			get {
				try {
					// Wraps the engine's firewall settings object in a new Firewall each time, or
					// returns null when the engine has none.
					nsoftware.core.ics200em retVal = this.obj.fb();
					return retVal != null ? new Firewall(retVal):null; }
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				// Passes the unwrapped core object through the ics200ep interface; assigning null
				// hands null to the engine.
				try { 
					((nsoftware.core.ics200ep) this.obj).a(value != null ? value.Unwrap() : null);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}
		/// <summary>
		/// ShouldSerialize methods follow the ComponentModel designer convention. This one
		/// serializes Firewall only when the getter returns non-null, which creates a wrapper on
		/// every call.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }

		/// <summary>
		///   The current status of the component.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The current status of the component.")]
		[System.ComponentModel.DefaultValue(true)]
		public bool Idle
		{
			get {
				try {
					// Read-only status straight from the engine's de; its DefaultValue attribute
					// is true.
					return this.obj.de();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The location of the local file.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The location of the local file.")]
		[System.ComponentModel.DefaultValue("")]
		public string LocalFile
		{
			get {
				try {
					// Local path used by transfers; the constructor starts it as an empty string
					// through the same ap call.
					return this.obj.cc();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.ap(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
			[System.ComponentModel.Category("OneDrive")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost
		{
			get {
				try {
					// Local interface name, forwarded to g8 and g6 with no checks.
					return this.obj.g8();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.g6(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A marker indicating what page of changes to return in the future.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("A marker indicating what page of changes to return in the future.")]
		[System.ComponentModel.DefaultValue("")]
		public string NextChangeMarker
		{
			get {
				try {
					// Writable marker that the engine keeps through af and k, apart from
					// ChangeMarker.
					return this.obj.af();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.k(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Other headers as determined by the user (optional).
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Other headers as determined by the user (optional).")]
		[System.ComponentModel.DefaultValue("")]
		public string OtherHeaders
		{
			get {
				try {
					// Extra header text forwarded to dw and bd as one string; it is not parsed
					// here.
					return this.obj.dw();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.bd(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Whether to overwrite the local or remote file.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Whether to overwrite the local or remote file.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool Overwrite
		{
			get {
				try {
					// Backed by the bool overload of i; the constructor starts it as false.
					return this.obj.cg();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.i(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Collection of headers returned from the last request.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders
		{
			get {
				try {
					// A new HeaderList is built over the engine's d2 on every read, passing true.
					return new HeaderList(this.obj.d2(), true);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A set of properties related to proxy access.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy
		{
			get {
				try {
					// Same null-aware wrapping as Firewall, using ics200ey and the ics200j9
					// interface for the setter.
					nsoftware.core.ics200ey retVal = this.obj.dh();
					return retVal != null ? new Proxy(retVal):null; }
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					((nsoftware.core.ics200j9) this.obj).a(value != null ? value.Unwrap() : null);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}
		/// <summary>
		/// Serialized only when the Proxy getter returns non-null.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }

		/// <summary>
		///   Additional query parameters to be included in the request.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams
		{
			get {
				try {
					// Read-only list wrapper over the engine's ag. AddQueryParam is the method
					// that adds to the same request parameters.
					return new QueryParamList(this.obj.ag(), false);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Selects a remote resource by Id.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[System.ComponentModel.DefaultValue("")]
		[Description("Selects a remote resource by Id.")]
		public string RemoteId
		{
			get {
				try {
					// Resource Id selection through ah and the string overload of l.
					return this.obj.ah();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.l(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Selects a remote resource by path.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
			[System.ComponentModel.Category("OneDrive")]
		[Description("Selects a remote resource by path.")]
		public string RemotePath
		{
			get {
				try {
					// Resource path selection through ai and m, stored apart from RemoteId.
					return this.obj.ai();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.m(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The data that was downloaded, or that should be uploaded.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ResourceDataB
		{
			// The getter returns the engine's array from ak directly. The setter stores a copy
			// made with Clone, so later changes to the caller's array do not reach the engine;
			// null is passed as null.
			get {
				try {
					return this.obj.ak();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.a((byte[]) ((value == null) ? null : value.Clone()));
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The data that was downloaded, or that should be uploaded.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		[System.ComponentModel.DefaultValue("")]
		public string ResourceData
		{
			get {
				try {
					// String view of the same buffer as ResourceDataB, converted with the engine's
					// charset from gl in both directions. Setting either property replaces the
					// data seen by both.
					return nsoftware.core.j2cs.ics200k.a(this.obj.ak(), this.obj.gl());
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.a(nsoftware.core.j2cs.ics200k.a(value, this.obj.gl()));
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		/// Stores a slice of value chosen by offset and length, built by ics200ec.i, as the
		/// resource data. It does not run the license check that the operation methods run.
		/// </summary>
		public void SetResourceData(byte[] value, int offset, int length) {
			try { 
				this.obj.a(nsoftware.core.ics200ec.i(value, offset, length));
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		/// <summary>
		///   A marker indicating what page of resources to return next.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("A marker indicating what page of resources to return next.")]
		[System.ComponentModel.DefaultValue("")]
		public string ResourceMarker
		{
			get {
				try {
					// Paging marker for resource listing, read and written through al and n.
					return this.obj.al();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.n(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A collection of resources.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("A collection of resources.")]
		public OneDriveResourceList Resources
		{
			get {
				try {
					// Read-only; builds a new OneDriveResourceList over the engine's am on every
					// read, passing false.
					return new OneDriveResourceList(this.obj.am(), false);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   The resumable upload URL.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The resumable upload URL.")]
		[System.ComponentModel.DefaultValue("")]
		public string ResumeURL
		{
			get {
				try {
					// Resumable upload URL kept by the engine through an and o.
					return this.obj.an();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.o(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A marker indicating what page of search results to return next.
		/// </summary>
		[System.ComponentModel.DefaultValue("")]
			[System.ComponentModel.Category("OneDrive")]
		[Description("A marker indicating what page of search results to return next.")]
		public string SearchMarker
		{
			get {
				try {
					// Paging marker for search results, read and written through ao and p.
					return this.obj.ao();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.p(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert
		{
			get {
				try {
					// Same null-aware Certificate wrapping as the other certificate properties;
					// the setter goes through the ics200ep interface's b.
					nsoftware.core.ics200fl retVal = this.obj.e6();
					return retVal != null ? new Certificate(retVal):null; }
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					((nsoftware.core.ics200ep) this.obj).b(value != null ? value.Unwrap() : null);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}
		/// <summary>
		/// Serialized only when a certificate is set.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert
		{
			get {
				try {
					// Client certificate read through cl and set through cm; assigning null hands
					// null to the engine.
					nsoftware.core.ics200fl retVal = this.obj.cl();
					return retVal != null ? new Certificate(retVal):null; }
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.cm(value != null ? value.Unwrap() : null);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert
		{
			get {
				try {
					// Read-only; returns a new Certificate over the engine's e9, or null when
					// there is none.
					nsoftware.core.ics200fl retVal = this.obj.e9();
					return retVal != null ? new Certificate(retVal):null; }
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}
		/// <summary>
		/// Always false, so the designer never serializes this read-only value.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary>
		///   The byte offset from which to start the upload or download.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("The byte offset from which to start the upload or download.")]
		[System.ComponentModel.DefaultValue(0L)]
		public long StartByte
		{
			get {
				try {
					// Long offset forwarded to cm and c, with no check on its range here.
					return this.obj.cm();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.c(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   A timeout for the component.
		/// </summary>
		[Description("A timeout for the component.")]
			[System.ComponentModel.Category("OneDrive")]
		[System.ComponentModel.DefaultValue(60)]
		public int Timeout
		{
			get {
				try {
					// Read through f5 and written through cx; the constructor sets it to 60, the
					// same value as its DefaultValue attribute.
					return this.obj.f5();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.cx(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Whether to use resumable uploads.
		/// </summary>
			[System.ComponentModel.Category("OneDrive")]
		[Description("Whether to use resumable uploads.")]
		[System.ComponentModel.DefaultValue(false)]
		public bool UseResumableUpload
		{
			get {
				try {
					// Resumable upload switch kept by the engine through cn and j.
					return this.obj.cn();
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
			set {
				try { 
					this.obj.j(value);
				}
				catch(nsoftware.core.ics200ee e) {
					throw new ZenleRixOnedriveException(e);
				} }
		}

		/// <summary>
		///   Aborts an active upload.
		/// </summary>
		public void AbortUpload() {
			// Method pattern used below: run the license check once, then one engine call, with
			// ics200ee turned into ZenleRixOnedriveException.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.ap();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of AbortUpload.
		/// </summary>
        public System.Threading.Tasks.Task AbortUploadAsync() {
            // The license check runs on the caller's thread before the task starts. The task never
            // faults for ics200ee: that error goes only to AbortUploadCompleted's args, and the
            // returned task completes normally.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				// Only one Async call of any kind may be pending, and the message names the one
				// still running. The synchronous methods do not check this name.
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			// Set before Task.Run returns, so a second Async call made right after this one is
			// rejected.
			this.asyncMethodName = "AbortUploadAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					// Keeps the caught core exception so the finally block can copy its code and
					// description into the completion args.
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.ap();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  // Cleared before the Completed event is raised, so a handler may start the
					  // next Async call. The finally block also runs for other exception types,
					  // which still fault the task.
					  asyncMethodName = "";
						if (this.AbortUploadCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							// On success ErrorCode and Description keep their defaults, which is
							// how handlers can tell success from failure.
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.AbortUploadCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Adds an additional query parameter to the current request.
		/// </summary>
		public void AddQueryParam(string name,  string value) {
			// Forwards the name and value pair to the engine's d; the result shows in QueryParams.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.d(name,  value);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of AddQueryParam.
		/// </summary>
        public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
            // Same single-pending-call rule and completion reporting as AbortUploadAsync, around
            // the engine's d.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "AddQueryParamAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.d(name, value);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.AddQueryParamCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.AddQueryParamCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		/// Three keys are answered without the engine and before the license check: "NodeID" from
		/// ics200ek, "BuildInfo" as a fixed string, and "LicenseInfo" from the core using rtk,
		/// which may be null. Every other string runs the license check and goes to the engine's
		/// b0. For example, Config("BuildInfo") returns "20.0.7803" even before any check.
		/// </summary>
		public string Config(string configurationString) {
			if (configurationString == "NodeID") {
				return nsoftware.core.ics200ek.a();
			}
			
				if (configurationString == "BuildInfo") {
					return "20.0.7803";
				}
			
      		if (configurationString == "LicenseInfo") {
      		  return nsoftware.core.ics200b.a(57, typeof(Onedrive), rtk, "");
      		}
			
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				return this.obj.b0(configurationString);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   Copies a resource to another folder.
		/// </summary>
		/// <param name="parentId">The Id of the folder to which to copy the resource.</param>
		/// <param name="newName">The new name to give the copied resource.</param>
		public void CopyResource(string parentId,  string newName) {
			// Forwards the target folder Id and new name to the engine's e; CopiedResourceId,
			// CopyStatus and CopyPercentDone are read separately.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.e(parentId,  newName);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of CopyResource.
		/// </summary>
        public System.Threading.Tasks.Task CopyResourceAsync(string parentId, string newName) {
            // Async form of CopyResource; its errors arrive only through CopyResourceCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "CopyResourceAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.e(parentId, newName);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.CopyResourceCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.CopyResourceCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Creates a new folder.
		/// </summary>
		/// <param name="folderName">The folder name.</param>
		public string CreateFolder(string folderName) {
			// Returns the engine's string result from q unchanged.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				return this.obj.q(folderName);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of CreateFolder.
		/// </summary>
        public System.Threading.Tasks.Task<string> CreateFolderAsync(string folderName) {
            // result starts as null and is returned after the finally block, so when q throws
            // ics200ee the task's result is null and the error shows only in
            // CreateFolderCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "CreateFolderAsync";

				return System.Threading.Tasks.Task.Run<string>(() => 
				{
					nsoftware.core.ics200ee ex = null;
					string result = null;
					try 
					{
						result = this.obj.q(folderName);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.CreateFolderCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.CreateFolderCompleted(this, e);
						}
					}
					// Returned after the Completed event has fired, so handlers run before the
					// task finishes.
					return result;
				});
		}
		
		/// <summary>
		///   Creates a shortened OneDrive URL for a resource.
		/// </summary>
		/// <param name="readOnly">Whether the link should be read only.</param>
		public string CreateLink(bool readOnly) {
			// readOnly is passed straight to the engine's b, and its string result is returned.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				return this.obj.b(readOnly);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of CreateLink.
		/// </summary>
        public System.Threading.Tasks.Task<string> CreateLinkAsync(bool readOnly) {
            // Same null-on-failure result pattern as CreateFolderAsync.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "CreateLinkAsync";

				return System.Threading.Tasks.Task.Run<string>(() => 
				{
					nsoftware.core.ics200ee ex = null;
					string result = null;
					try 
					{
						result = this.obj.b(readOnly);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.CreateLinkCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.CreateLinkCompleted(this, e);
						}
					}
					return result;
				});
		}
		
		/// <summary>
		///   Deletes an existing resource.
		/// </summary>
		public void DeleteResource() {
			// Forwards to the engine's aq, which takes no arguments here.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.aq();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of DeleteResource.
		/// </summary>
        public System.Threading.Tasks.Task DeleteResourceAsync() {
            // Async form of DeleteResource; errors arrive only through DeleteResourceCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "DeleteResourceAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.aq();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.DeleteResourceCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.DeleteResourceCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Downloads the remote file.
		/// </summary>
		public void DownloadFile() {
			// Forwards to the engine's ar with no arguments; SetDownloadStream is the method that
			// sets a destination stream for it.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.ar();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of DownloadFile.
		/// </summary>
        public System.Threading.Tasks.Task DownloadFileAsync() {
            // Async form of DownloadFile. Its Transfer and Progress callbacks, if any, run on the
            // task's thread.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "DownloadFileAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.ar();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.DownloadFileCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.DownloadFileCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Gets the current change marker.
		/// </summary>
		public void GetCurrentChangeMarker() {
			// Forwards to the engine's as method; the @ prefix is needed because as is a C#
			// keyword.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.@as();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of GetCurrentChangeMarker.
		/// </summary>
        public System.Threading.Tasks.Task GetCurrentChangeMarkerAsync() {
            // Async form of GetCurrentChangeMarker, using the same escaped engine call.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "GetCurrentChangeMarkerAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.@as();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.GetCurrentChangeMarkerCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.GetCurrentChangeMarkerCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Gets information about a drive.
		/// </summary>
		public void GetDriveInfo() {
			// Forwards to the engine's at with no arguments.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.at();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of GetDriveInfo.
		/// </summary>
        public System.Threading.Tasks.Task GetDriveInfoAsync() {
            // Async form of GetDriveInfo; errors arrive through GetDriveInfoCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "GetDriveInfoAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.at();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.GetDriveInfoCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.GetDriveInfoCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Gets information about a remote resource (i.e. a file or folder).
		/// </summary>
		public void GetResourceInfo() {
			// Forwards to the engine's au with no arguments.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.au();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of GetResourceInfo.
		/// </summary>
        public System.Threading.Tasks.Task GetResourceInfoAsync() {
            // Async form of GetResourceInfo; errors arrive through GetResourceInfoCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "GetResourceInfoAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.au();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.GetResourceInfoCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.GetResourceInfoCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Interrupts the current action.
		/// </summary>
		public void Interrupt() {
			// Has no Async form and does not check asyncMethodName, so it can be called while an
			// Async task is running.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.cy();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   Lists changes.
		/// </summary>
		public void ListChanges() {
			// Forwards to the engine's av; any ResourceList callbacks it triggers run inside this
			// call.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.av();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of ListChanges.
		/// </summary>
        public System.Threading.Tasks.Task ListChangesAsync() {
            // Async form of ListChanges; ResourceList callbacks then run on the task's thread.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "ListChangesAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.av();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.ListChangesCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.ListChangesCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Lists available drives.
		/// </summary>
		public void ListDrives() {
			// Forwards to the engine's aw; any DriveList callbacks run inside this call.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.aw();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of ListDrives.
		/// </summary>
        public System.Threading.Tasks.Task ListDrivesAsync() {
            // Async form of ListDrives; errors arrive through ListDrivesCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "ListDrivesAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.aw();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.ListDrivesCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.ListDrivesCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Lists resources in a folder.
		/// </summary>
		public void ListResources() {
			// Forwards to the engine's ax with no arguments.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.ax();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of ListResources.
		/// </summary>
        public System.Threading.Tasks.Task ListResourcesAsync() {
            // Async form of ListResources; errors arrive through ListResourcesCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "ListResourcesAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.ax();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.ListResourcesCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.ListResourcesCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Moves a resource to another folder.
		/// </summary>
		/// <param name="parentId">The Id of the folder to which to move the resource.</param>
		public void MoveResource(string parentId) {
			// Only the target folder Id is passed to the engine's r; the resource to move is not
			// given as an argument.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.r(parentId);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of MoveResource.
		/// </summary>
        public System.Threading.Tasks.Task MoveResourceAsync(string parentId) {
            // Async form of MoveResource, holding parentId for the task.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "MoveResourceAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.r(parentId);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.MoveResourceCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.MoveResourceCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Checks the progress of a copy operation.
		/// </summary>
		public void PollCopyStatus() {
			// Forwards to the engine's ay with no arguments.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.ay();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of PollCopyStatus.
		/// </summary>
        public System.Threading.Tasks.Task PollCopyStatusAsync() {
            // Async form of PollCopyStatus; errors arrive through PollCopyStatusCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "PollCopyStatusAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.ay();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.PollCopyStatusCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.PollCopyStatusCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Checks the progress of an upload operation.
		/// </summary>
		public void PollUploadStatus() {
			// Forwards to the engine's az with no arguments.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.az();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of PollUploadStatus.
		/// </summary>
        public System.Threading.Tasks.Task PollUploadStatusAsync() {
            // Async form of PollUploadStatus; errors arrive through PollUploadStatusCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "PollUploadStatusAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.az();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.PollUploadStatusCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.PollUploadStatusCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Resets the Onedrive component.
		/// </summary>
		public void Reset() {
			// Forwards to the engine's hq. It has no Async form and leaves asyncMethodName as it
			// is.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.hq();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   Searches the drive.
		/// </summary>
		/// <param name="query">The condition(s) for searching.</param>
		public void Search(string query) {
			// The query string goes unchanged to the engine's s.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.s(query);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of Search.
		/// </summary>
        public System.Threading.Tasks.Task SearchAsync(string query) {
            // Async form of Search, holding query for the task.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "SearchAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.s(query);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.SearchCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.SearchCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Make a custom request to the Onedrive API.
		/// </summary>
		/// <param name="httpMethod">The method to include in the HTTP request.</param>
		/// <param name="requestPath">The path to use in the HTTP request.</param>
		/// <param name="requestBody">The body of the request to be sent to the service.</param>
		public void SendCustomRequest(string httpMethod, string requestPath, string requestBody) {
			// The three strings go unchanged to the engine's a.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.a(httpMethod, requestPath, requestBody);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of SendCustomRequest.
		/// </summary>
        public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string requestPath, string requestBody) {
            // Async form of SendCustomRequest; errors arrive through SendCustomRequestCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "SendCustomRequestAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.a(httpMethod, requestPath, requestBody);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.SendCustomRequestCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.SendCustomRequestCompleted(this, e);
						}
					}
				});
		}
		
		/// <summary>
		///   Specifies a download Stream for DownloadFile.
		/// </summary>
		/// <param name="downloadStream">The Stream to use as the destination for the download.</param>
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			// Wraps the .NET Stream with ics200m.a and hands the wrapper to the engine's b. It has
			// no Async form.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		/// <summary>
		///   Specifies an upload Stream for UploadFile.
		/// </summary>
		/// <param name="uploadStream">The Stream to use as the upload source.</param>
		public void SetUploadStream(System.IO.Stream uploadStream) {
			// Wraps the upload Stream the same way and hands it to the engine's c.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		/// <summary>
		///   Updates an existing resource (i.e. file or folder).
		/// </summary>
		public void UpdateResource() {
			// Forwards to the engine's a0 with no arguments.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				this.obj.a0();
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of UpdateResource.
		/// </summary>
        public System.Threading.Tasks.Task UpdateResourceAsync() {
            // Async form of UpdateResource; errors arrive through UpdateResourceCompleted.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "UpdateResourceAsync";

				return System.Threading.Tasks.Task.Run(() => 
				{
					nsoftware.core.ics200ee ex = null;
					try 
					{
						this.obj.a0();
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.UpdateResourceCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.UpdateResourceCompleted(this, e);
						}
					}
				});
		}
		/// <summary>
		///   Uploads a local file.
		/// </summary>
		/// <param name="fileName">The local file name.</param>
		public string UploadFile(string fileName) {
			// Passes the local file name to the engine's t and returns its string result.
			if (!this.rtk_pass) {
				this.DoLicenseCheck();
				this.rtk_pass = true;
			}
			try { 
				return this.obj.t(fileName);
			}
			catch(nsoftware.core.ics200ee e) {
				throw new ZenleRixOnedriveException(e);
			} }
		
		/// <summary>
		///   The asynchronous version of UploadFile.
		/// </summary>
        public System.Threading.Tasks.Task<string> UploadFileAsync(string fileName) {
            // As in CreateFolderAsync, the task result is null when the upload fails with
            // ics200ee, and the error details are in UploadFileCompleted's args.
            if (!this.rtk_pass) {
                this.DoLicenseCheck();
                this.rtk_pass = true;
            }
				if (this.asyncMethodName.Length > 0) {
					throw new System.InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
				}
			this.asyncMethodName = "UploadFileAsync";

				return System.Threading.Tasks.Task.Run<string>(() => 
				{
					nsoftware.core.ics200ee ex = null;
					string result = null;
					try 
					{
						result = this.obj.t(fileName);
					}
					catch (nsoftware.core.ics200ee e)
					{
						ex = e;
					}
					finally
					{
					  asyncMethodName = "";
						if (this.UploadFileCompleted != null)
						{
							OnedriveAsyncCompletedEventArgs e = new OnedriveAsyncCompletedEventArgs();
							if (ex != null)
							{
								e._ErrorCode = ex.a();
								e._Description = ex.b();
							}
							this.UploadFileCompleted(this, e);
						}
					}
					// Reached after the finally block, so UploadFileCompleted has already fired
					// when the task completes.
					return result;
				});
		}
	}
}
