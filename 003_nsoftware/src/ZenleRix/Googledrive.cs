using System;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	///<summary>This component makes it easy to access the Google Drive API.</summary>
	public class Googledrive: System.ComponentModel.Component, 
		nsoftware.core.IGoogledriveEvents, nsoftware.core.ICloudbaseEvents, 
			nsoftware.core.ISSLEvents {


        private nsoftware.core.ics200of _Obj;
		private object _SyncObj;
        private string rtk;
        private bool rtk_pass;
        private object uiContext;
        private static bool IsAndroid;
        private static System.Reflection.Assembly UIAssembly;

        /// <summary>
        /// The parameterless and context constructors pass an empty key, so no license check
        /// happens at construction. It runs later, on the first method call, through the rtk_pass
        /// test.
        /// </summary>
        public Googledrive() : this("") {
        }

        public Googledrive(object context) : this("") {
            // The context is stored only after the chained constructor has finished creating _Obj.
            uiContext = context;
        }
        
        private string asyncMethodName = "";
        
		///<summary>Creates a new instance of Googledrive.</summary>
		public Googledrive(string rtk) {
            // The core object is created first and given its starting values here. These match the
            // DefaultValue attributes on Authorization, EncryptionAlgorithm, LocalFile, Overwrite
            // and Timeout (60 seconds).
            try {
				_SyncObj = new object();
				_Obj = new nsoftware.core.ics200of(this, _SyncObj);
				_Obj.ba("");
				_Obj.l(0);
				_Obj.ap("");
				_Obj.i(false);
				_Obj.cx(60);
            } catch (nsoftware.core.ics200ee _ex) {}
            // A non-empty key is checked immediately. A null or empty key defers the check to the
            // first operation.
            if (rtk != null && rtk.Length > 0) {
                this.rtk = rtk;
                this.DoLicenseCheck();
                rtk_pass=true;
            }
		}

        private void MyDispose() {
            _Obj.Dispose();
        }

        /// <summary>
        /// The finally block makes sure the base component is disposed even if disposing the core
        /// object throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// If the check throws ics200a, the message goes to ShowTrialDialog and rtk_pass is still
        /// set to true, so the check is not repeated on later calls.
        /// </summary>
        private void DoLicenseCheck() {
            try {
                nsoftware.core.ics200b.a(42, typeof(Googledrive), rtk);
            } catch (nsoftware.core.ics200a c) {
                string productname = "ZenleRix 2020 (Googledrive)";
                string message = c.Message;
                this.ShowTrialDialog(message, productname);
                rtk_pass = true;
            }
        }

        private void ShowTrialDialog(string error, string title)
        {
        }
        
        #region 
		/// <summary>Runtime license key (derived automatically from the development license).</summary>

		[System.ComponentModel.DefaultValue(""), Description("Runtime license key (derived automatically from the development license)."), System.ComponentModel.Category("GoogleDrive")]
		public string RuntimeLicense {
			// A key that was already set or computed is returned without calling into the core
			// again.
			get { 
                if (rtk != null && rtk.Length > 0)
                {
                    return rtk;
                }
                try
                {
                    // The out value k is received but not used here.
                    int k = 0;
                    rtk = nsoftware.core.ics200b.a(42, typeof(Googledrive), ref k);
                }
                catch (System.Exception e)
                {
                }
                // If the lookup threw, rtk may still be null, and the getter then yields an empty
                // string rather than null.
                if (rtk != null)
                {
                    return rtk;
                }
                else
                {
                    return "";
                }
            }
			set { 
                // Null or empty assignments are ignored and keep the current key.
                if (value != null && value.Length > 0)
                {
                    rtk = value;
                }
                // The dash is a reset value. It first passes the length test above and is stored,
                // then is replaced by null here, so the next get recomputes the key.
                if (value == "-")
                {
                    rtk = null;
                }
            }
		}
        #endregion
        
        #region 
        /// <summary>Information about the component. Click to visit the product web page.</summary>

		[System.ComponentModel.DefaultValue("ZenleRix 2020 - www.nsoftware.com"), Description("Information about the component. Click to visit the product web page.")]
		public string About {
			get { return "ZenleRix 2020 [Build 7803]"; }
			// The setter is empty so designers can serialize the property without error; the value
			// is fixed.
			set { }
		}
        #endregion
        
        #region
		///<summary>Fires once for each change when ListChanges is called.</summary>
		/// <remarks>
		///Use this event to retrieve the changes that have been made to one or multiple resources. The requested changes are sent from the server as individual results as a series of the OnChangeList event.
		///</remarks>
		[Description("Fires once for each change when ListChanges is called.")]
		public event OnChangeListHandler OnChangeList;public delegate void OnChangeListHandler(Object sender, GoogledriveChangeListEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireChangeList(string resourceId, string sharedDriveId, bool removed, string time, int changeType) {
			// The args object is built only when there is a subscriber, so firing with no handler
			// costs nothing.
			if (OnChangeList != null) {
				GoogledriveChangeListEventArgs ce = new GoogledriveChangeListEventArgs();
				// Charset comes from the core on every event, so string members of the args decode
				// with the component's current setting.
				ce.Charset = _Obj.gl();
				ce._ResourceId = resourceId;
				ce._SharedDriveId = sharedDriveId;
				ce._Removed = removed;
				ce._Time = time;
				ce._ChangeType = changeType;
				try {
					OnChangeList(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the ChangeList event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fired when a document finishes transferring.</summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;public delegate void OnEndTransferHandler(Object sender, GoogledriveEndTransferEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				GoogledriveEndTransferEventArgs ce = new GoogledriveEndTransferEventArgs();
				ce.Charset = _Obj.gl();
				ce._Direction = direction;
				try {
					OnEndTransfer(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Information about errors during data delivery.</summary>
		/// <remarks>
		///The component fires this event when it is unable to deliver data. The standard arguments are set to the code and description of the error.
		///</remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;public delegate void OnErrorHandler(Object sender, GoogledriveErrorEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				GoogledriveErrorEventArgs ce = new GoogledriveErrorEventArgs();
				ce.Charset = _Obj.gl();
				ce._ErrorCode = errorCode;
				ce._Description = description;
				try {
					OnError(this, ce);
				}
				catch(System.Exception ex) {
					// Unlike the other events, this one does not call ReportEventError. Doing so
					// would raise OnError again from inside a failing OnError handler.
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fires after each fragment of a resumable upload is completed.</summary>
		[Description("Fires after each fragment of a resumable upload is completed.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;public delegate void OnFragmentCompleteHandler(Object sender, GoogledriveFragmentCompleteEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				GoogledriveFragmentCompleteEventArgs ce = new GoogledriveFragmentCompleteEventArgs();
				ce.Charset = _Obj.gl();
				ce._FragmentNumber = fragmentNumber;
				ce._FragmentCount = fragmentCount;
				ce._Interrupt = interrupt[0];
				try {
					OnFragmentComplete(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
				// This write-back runs even if the handler threw. Whatever value ce._Interrupt
				// holds at that point is returned.
				interrupt[0] = ce._Interrupt;
			}
		}
        #endregion

        #region
		///<summary>Fired every time a header line comes in.</summary>
		/// <remarks>
		///The Field parameter is field name, e.g. Cookie, Content-Disposition etc. The Value parameter contains field value.
		///</remarks>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;public delegate void OnHeaderHandler(Object sender, GoogledriveHeaderEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				GoogledriveHeaderEventArgs ce = new GoogledriveHeaderEventArgs();
				ce.Charset = _Obj.gl();
				ce._Field = field;
				ce._Value = value;
				try {
					OnHeader(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fires once for each log message.</summary>
		/// <remarks>
		///This event fires once for each log message. LogLevel indicates the type of message and may be used to control the amount of detail available in the log. Message contains the text of the log message. LogType identifies the type of log entry.
		///</remarks>
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;public delegate void OnLogHandler(Object sender, GoogledriveLogEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				GoogledriveLogEventArgs ce = new GoogledriveLogEventArgs();
				ce.Charset = _Obj.gl();
				ce._LogLevel = logLevel;
				ce._Message = message;
				ce._LogType = logType;
				try {
					OnLog(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>This event fires once for each permission returned when listing permissions.</summary>
		/// <remarks>
		///Use this event to retrieve available permissions. The requested permissions are sent from the server as individual results following a ListPermissions call.
		///</remarks>
		[Description("This event fires once for each permission returned when listing permissions.")]
		public event OnPermissionListHandler OnPermissionList;public delegate void OnPermissionListHandler(Object sender, GoogledrivePermissionListEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePermissionList(string id, int role, int permissionType, string email, string domain, bool allowFileDiscovery) {
			if (OnPermissionList != null) {
				GoogledrivePermissionListEventArgs ce = new GoogledrivePermissionListEventArgs();
				ce.Charset = _Obj.gl();
				ce._Id = id;
				ce._Role = role;
				ce._PermissionType = permissionType;
				ce._Email = email;
				ce._Domain = domain;
				ce._AllowFileDiscovery = allowFileDiscovery;
				try {
					OnPermissionList(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the PermissionList event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fires during an upload or download to indicate transfer progress.</summary>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;public delegate void OnProgressHandler(Object sender, GoogledriveProgressEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				GoogledriveProgressEventArgs ce = new GoogledriveProgressEventArgs();
				ce.Charset = _Obj.gl();
				ce._Direction = direction;
				ce._BytesTransferred = bytesTransferred;
				ce._TotalBytes = totalBytes;
				ce._PercentDone = percentDone;
				try {
					OnProgress(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fires once for each resource returned when listing resources.</summary>
		/// <remarks>
		///Use this event to retrieve resource information. The requested resources are sent from the server as individual results following a ListResources call.
		///</remarks>
		[Description("Fires once for each resource returned when listing resources.")]
		public event OnResourceListHandler OnResourceList;public delegate void OnResourceListHandler(Object sender, GoogledriveResourceListEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireResourceList(string id, string name, string extension, string description, int resourceType, string sharedDriveId, string createdTime, string modifiedTime, long size, bool trashed) {
			if (OnResourceList != null) {
				GoogledriveResourceListEventArgs ce = new GoogledriveResourceListEventArgs();
				ce.Charset = _Obj.gl();
				ce._Id = id;
				ce._Name = name;
				ce._Extension = extension;
				ce._Description = description;
				ce._ResourceType = resourceType;
				ce._SharedDriveId = sharedDriveId;
				ce._CreatedTime = createdTime;
				ce._ModifiedTime = modifiedTime;
				ce._Size = size;
				ce._Trashed = trashed;
				try {
					OnResourceList(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fires once for each shared drive returned when listing shared drives.</summary>
		/// <remarks>
		///Use this event to retrieve shared drive information. The requested shared drives are sent from the server as individual results following a ListSharedDrives call.
		///</remarks>
		[Description("Fires once for each shared drive returned when listing shared drives.")]
		public event OnSharedDriveListHandler OnSharedDriveList;public delegate void OnSharedDriveListHandler(Object sender, GoogledriveSharedDriveListEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int capabilities, int restrictions) {
			if (OnSharedDriveList != null) {
				GoogledriveSharedDriveListEventArgs ce = new GoogledriveSharedDriveListEventArgs();
				ce.Charset = _Obj.gl();
				ce._Id = id;
				ce._Name = name;
				ce._CreatedTime = createdTime;
				ce._Hidden = hidden;
				ce._Capabilities = capabilities;
				ce._Restrictions = restrictions;
				try {
					OnSharedDriveList(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SharedDriveList event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fired after the server presents its certificate to the client.</summary>
		/// <remarks>
		///Use this event to perform extra validation on the server's certificate. If Accept is set to true, the component will accept the certificate and continue with the connection. In case of error or if Accept is set to false, the component will discontinue  the connection. The CertEncoded parameter contains the complete encoded certificate. The Status parameter provides additional information about the certificate.
		///</remarks>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;public delegate void OnSSLServerAuthenticationHandler(Object sender, GoogledriveSSLServerAuthenticationEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				GoogledriveSSLServerAuthenticationEventArgs ce = new GoogledriveSSLServerAuthenticationEventArgs();
				ce.Charset = _Obj.gl();
				// The encoded certificate bytes are passed to the args as given, without cloning
				// here.
				ce._CertEncodedB = certEncoded;
				ce._CertSubject = certSubject;
				ce._CertIssuer = certIssuer;
				ce._Status = status;
				ce._Accept = accept[0];
				try {
					OnSSLServerAuthentication(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
				// This is copied back after the catch, so a handler that set Accept and then threw
				// still has its value honoured.
				accept[0] = ce._Accept;
			}
		}
        #endregion
        
        #region
		///<summary>Shows the progress of the secure connection.</summary>
		/// <remarks>
		///The OnSSLStatus event is fired for informational reasons only to show the progress of the secure connection.
		///</remarks>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;public delegate void OnSSLStatusHandler(Object sender, GoogledriveSSLStatusEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				GoogledriveSSLStatusEventArgs ce = new GoogledriveSSLStatusEventArgs();
				ce.Charset = _Obj.gl();
				ce._Message = message;
				try {
					OnSSLStatus(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        
        #region
		///<summary>Fired when a document starts transferring (after the headers).</summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;public delegate void OnStartTransferHandler(Object sender, GoogledriveStartTransferEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				GoogledriveStartTransferEventArgs ce = new GoogledriveStartTransferEventArgs();
				ce.Charset = _Obj.gl();
				ce._Direction = direction;
				try {
					OnStartTransfer(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion

        #region
		///<summary>Fired while a document transfers (delivers document).</summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;public delegate void OnTransferHandler(Object sender, GoogledriveTransferEventArgs e);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				GoogledriveTransferEventArgs ce = new GoogledriveTransferEventArgs();
				ce.Charset = _Obj.gl();
				ce._Direction = direction;
				ce._BytesTransferred = bytesTransferred;
				ce._PercentDone = percentDone;
				// The received chunk is handed to the args as the same array the core passed in,
				// without copying here.
				ce._TextB = text;
				try {
					OnTransfer(this, ce);
				}
				catch(System.Exception ex) {
					nsoftware.core.ics200ee _ex = new nsoftware.core.ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(_ex);
					((nsoftware.core.ics200d9)_Obj).b(_ex);
				}
			}
		}
        #endregion
        /// <summary>
        /// This does nothing when OnError has no subscriber. Unlike FireError, it does not set
        /// Charset on the args, and an exception thrown by the OnError handler here is not caught
        /// in this method.
        /// </summary>
        private void ReportEventError(nsoftware.core.ics200ee ce) {
			if (OnError != null) {
				GoogledriveErrorEventArgs dl = new GoogledriveErrorEventArgs();
				// The code and description are read from the wrapping exception. For handler
				// failures the code is the -1 set by the caller.
				dl._ErrorCode = ce.a();
				dl._Description = ce.b();
				OnError(this, dl);
			}
		}
        #region
        public event OnAddParentsCompletedHandler AddParentsCompleted;public delegate void OnAddParentsCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;public delegate void OnAddQueryParamCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnAddSharedDriveMemberCompletedHandler AddSharedDriveMemberCompleted;public delegate void OnAddSharedDriveMemberCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnCopyResourceCompletedHandler CopyResourceCompleted;public delegate void OnCopyResourceCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnCreateFolderCompletedHandler CreateFolderCompleted;public delegate void OnCreateFolderCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnCreateSharedDriveCompletedHandler CreateSharedDriveCompleted;public delegate void OnCreateSharedDriveCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnDeleteResourceCompletedHandler DeleteResourceCompleted;public delegate void OnDeleteResourceCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnDeleteSharedDriveCompletedHandler DeleteSharedDriveCompleted;public delegate void OnDeleteSharedDriveCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnDownloadFileCompletedHandler DownloadFileCompleted;public delegate void OnDownloadFileCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnEmptyTrashCompletedHandler EmptyTrashCompleted;public delegate void OnEmptyTrashCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnGetAccountInfoCompletedHandler GetAccountInfoCompleted;public delegate void OnGetAccountInfoCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnGetCurrentChangeMarkerCompletedHandler GetCurrentChangeMarkerCompleted;public delegate void OnGetCurrentChangeMarkerCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnGetPermissionInfoCompletedHandler GetPermissionInfoCompleted;public delegate void OnGetPermissionInfoCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnGetResourceInfoCompletedHandler GetResourceInfoCompleted;public delegate void OnGetResourceInfoCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnGetSharedDriveInfoCompletedHandler GetSharedDriveInfoCompleted;public delegate void OnGetSharedDriveInfoCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnGetUploadStatusCompletedHandler GetUploadStatusCompleted;public delegate void OnGetUploadStatusCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnListChangesCompletedHandler ListChangesCompleted;public delegate void OnListChangesCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnListChildrenCompletedHandler ListChildrenCompleted;public delegate void OnListChildrenCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnListParentsCompletedHandler ListParentsCompleted;public delegate void OnListParentsCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnListPermissionsCompletedHandler ListPermissionsCompleted;public delegate void OnListPermissionsCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnListResourcesCompletedHandler ListResourcesCompleted;public delegate void OnListResourcesCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnListSharedDrivesCompletedHandler ListSharedDrivesCompleted;public delegate void OnListSharedDrivesCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnMoveResourceCompletedHandler MoveResourceCompleted;public delegate void OnMoveResourceCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnRemoveParentsCompletedHandler RemoveParentsCompleted;public delegate void OnRemoveParentsCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnRemoveSharedDriveMemberCompletedHandler RemoveSharedDriveMemberCompleted;public delegate void OnRemoveSharedDriveMemberCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnRestoreResourceCompletedHandler RestoreResourceCompleted;public delegate void OnRestoreResourceCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;public delegate void OnSendCustomRequestCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnToggleSharedDriveHiddenCompletedHandler ToggleSharedDriveHiddenCompleted;public delegate void OnToggleSharedDriveHiddenCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnTrashResourceCompletedHandler TrashResourceCompleted;public delegate void OnTrashResourceCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnUpdatePermissionsCompletedHandler UpdatePermissionsCompleted;public delegate void OnUpdatePermissionsCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnUpdateResourceCompletedHandler UpdateResourceCompleted;public delegate void OnUpdateResourceCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnUpdateSharedDriveCompletedHandler UpdateSharedDriveCompleted;public delegate void OnUpdateSharedDriveCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnUpdateSharedDriveMemberCompletedHandler UpdateSharedDriveMemberCompleted;public delegate void OnUpdateSharedDriveMemberCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region
        public event OnUploadFileCompletedHandler UploadFileCompleted;public delegate void OnUploadFileCompletedHandler(Object sender, GoogledriveAsyncCompletedEventArgs e);
        #endregion
        #region 
		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// This delegates to the core, which received _SyncObj at construction. Replacing it
			// changes the lock object the core uses.
			get { return _Obj.gi(); }
			set { _Obj.cg(value); }
		}
        #endregion
        #region 
		/// <summary>Details about the current user's account and space usage.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Details about the current user's account and space usage.")]
		public GDriveAccount Account {
			// A null from the core gives a null Account rather than an empty wrapper.
			get { try { nsoftware.core.ics200n5 __r = _Obj.p(); return __r != null ? new GDriveAccount(__r) : null; } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		/// <summary>
		/// This property is read-only, reflecting the last GetAccountInfo, so it is never written
		/// to designer code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeAccount() { return false; }
		#endregion
		#region 
		/// <summary>OAuth 2.0 Authorization Token.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("OAuth 2.0 Authorization Token."), System.ComponentModel.DefaultValue("")]
		public string Authorization {
			get { try { return _Obj.dp(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.ba(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A marker indicating what page of changes to return next.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A marker indicating what page of changes to return next."), System.ComponentModel.DefaultValue("")]
		public string ChangeMarker {
			get { try { return _Obj.r(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.f(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A collection of changes.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A collection of changes.")]
		public GDriveChangeList Changes {
			// A new wrapper is built on every read, so callers holding an earlier instance still
			// see the same underlying core list.
			get { try { return new GDriveChangeList(_Obj.u(), true); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion

        #region 
		/// <summary>A marker when child resources are paged.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A marker when child resources are paged."), System.ComponentModel.DefaultValue("")]
		public string ChildMarker {
			get { try { return _Obj.s(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.g(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A collection of child resources.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A collection of child resources.")]
		public GDriveResourceList Children {
			get { try { return new GDriveResourceList(_Obj.w(), true); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>The encryption algorithm.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The encryption algorithm."), System.ComponentModel.DefaultValue(GoogledriveEncryptionAlgorithms.eaAES)]
		public GoogledriveEncryptionAlgorithms EncryptionAlgorithm {
			get { try { return (GoogledriveEncryptionAlgorithms)_Obj.b7(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.l((int)value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>The encryption password.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The encryption password."), System.ComponentModel.DefaultValue("")]
		public string EncryptionPassword {
			get { try { return _Obj.ca(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.ao(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A set of properties related to firewall access.</summary>
		/// <remarks>
		///FirewallType determines the type of Firewall to be used. To use a SOCKS4 (FirewallType=1) or SOCKS5 (FirewallType=2) firewall, set FirewallHost and FirewallPort to the appropriate values. If the SOCKS firewall requires authentication, set FirewallUser and FirewallPassword as well.
		///To use a tunneling firewall, set FirewallHost and FirewallPort to the appropriate values, and set FirewallType to 0 (tunneling, no authentication required), or 3 (tunneling, basic authentication required).
		///</remarks>
		[System.ComponentModel.Category("GoogleDrive"), Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get { try { nsoftware.core.ics200em __r = _Obj.fb(); return __r != null ? new Firewall(__r) : null; } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			// A null value is passed through to the core as null rather than being replaced with a
			// default.
			set { try { ((nsoftware.core.ics200ep)_Obj).a(value != null ? value.Unwrap() : null); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return Firewall != null; }
		#endregion
		#region 
		/// <summary>The current status of the component.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The current status of the component."), System.ComponentModel.DefaultValue(true)]
		public bool Idle {
			get { try { return _Obj.de(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>Controls the scope of the results when listing resources.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Controls the scope of the results when listing resources."), System.ComponentModel.DefaultValue(GoogledriveListResourcesScopes.lrsUser)]
		public GoogledriveListResourcesScopes ListResourcesScope {
			get { try { return (GoogledriveListResourcesScopes)_Obj.z(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.b((int)value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion

        #region 
		/// <summary>The location of the local file.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The location of the local file."), System.ComponentModel.DefaultValue("")]
		public string LocalFile {
			get { try { return _Obj.cc(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.ap(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>The name of the local host or user-assigned IP interface through which connections are initiated or accepted.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."), System.ComponentModel.DefaultValue("")]
		public string LocalHost {
			get { try { return _Obj.g8(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.g6(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A marker indicating what page of changes to return in the future.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A marker indicating what page of changes to return in the future."), System.ComponentModel.DefaultValue("")]
		public string NextChangeMarker {
			get { try { return _Obj.ae(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.h(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>Other headers as determined by the user (optional).</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Other headers as determined by the user (optional)."), System.ComponentModel.DefaultValue("")]
		public string OtherHeaders {
			get { try { return _Obj.dw(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.bd(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>Determines if local files are overwritten.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Determines if local files are overwritten."), System.ComponentModel.DefaultValue(false)]
		public bool Overwrite {
			get { try { return _Obj.cg(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.i(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>Collection of headers returned from the last request.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get { try { return new HeaderList(_Obj.d2(), true); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A marker when permissions are paged.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A marker when permissions are paged."), System.ComponentModel.DefaultValue("")]
		public string PermissionMarker {
			get { try { return _Obj.af(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.i(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A collection of permissions.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A collection of permissions.")]
		public GDrivePermissionList Permissions {
			// Permissions, QueryParams and Resources pass false as the second argument, while
			// Changes, Children and SharedDrives pass true. Keep each as it is when changing a
			// wrapper.
			get { try { return new GDrivePermissionList(_Obj.ag(), false); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A set of properties related to proxy access.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get { try { nsoftware.core.ics200ey __r = _Obj.dh(); return __r != null ? new Proxy(__r) : null; } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { ((nsoftware.core.ics200j9)_Obj).a(value != null ? value.Unwrap() : null); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return Proxy != null; }
		#endregion
		#region 
		/// <summary>Additional query parameters to be included in the request.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams {
			get { try { return new QueryParamList(_Obj.ah(), false); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion

        #region 
		/// <summary>The data that was downloaded, or that should be uploaded.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ResourceDataB {
			get { try { return _Obj.ai(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			// The array is cloned before it reaches the core, so later changes by the caller to
			// their own array do not alter the pending upload data.
			set { try { _Obj.a((value != null ? (byte[])value.Clone() : null)); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>The data that was downloaded, or that should be uploaded.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The data that was downloaded, or that should be uploaded."), System.ComponentModel.DefaultValue("")]
		public string ResourceData {
			// The text is converted with the current Charset. Reading ResourceData and
			// ResourceDataB gives the same bytes, seen two ways.
			get { try { return nsoftware.core.j2cs.ics200k.a(_Obj.ai(), _Obj.gl()); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.a(nsoftware.core.j2cs.ics200k.a(value, _Obj.gl())); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		/// <summary>
		/// Only the slice from offset for length bytes is passed on. Its bounds are checked, if at
		/// all, by the core helper, not here.
		/// </summary>
		public void SetResourceData(byte[] value, int offset, int length) {
			try { _Obj.a(nsoftware.core.ics200ec.i(value, offset, length)); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		#endregion
		#region 
		/// <summary>A marker indicating what page of resources to return next.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A marker indicating what page of resources to return next."), System.ComponentModel.DefaultValue("")]
		public string ResourceMarker {
			get { try { return _Obj.aj(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.j(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A collection of resources.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A collection of resources.")]
		public GDriveResourceList Resources {
			get { try { return new GDriveResourceList(_Obj.ak(), false); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>The resumable upload URL.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The resumable upload URL."), System.ComponentModel.DefaultValue("")]
		public string ResumeURL {
			get { try { return _Obj.al(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.k(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>The shared drive to list file and folder resources for.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The shared drive to list file and folder resources for."), System.ComponentModel.DefaultValue("")]
		public string SharedDrive {
			get { try { return _Obj.am(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.l(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A marker when shared drives are paged.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A marker when shared drives are paged."), System.ComponentModel.DefaultValue("")]
		public string SharedDriveMarker {
			get { try { return _Obj.an(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.m(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>A collection of shared drives.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("A collection of shared drives.")]
		public GDriveSharedDriveList SharedDrives {
			get { try { return new GDriveSharedDriveList(_Obj.ao(), true); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region 
		/// <summary>Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.</summary>
		/// <remarks>
		///If no certificate is supplied (and the URL scheme is https) the internal certificate validation routine will be used.
		///If the server certificate is supplied and matches, there is no additional certificate validation or processing.
		///Default setting is empty.
		///</remarks>
		[System.ComponentModel.Category("GoogleDrive"), Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			// Null means no pinned certificate. In that case normal validation applies, as the
			// remarks describe.
			get { try { nsoftware.core.ics200fl __r = _Obj.e6(); return __r != null ? new Certificate(__r) : null; } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { ((nsoftware.core.ics200ep)_Obj).b(value != null ? value.Unwrap() : null); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }
		#endregion
		#region 
		/// <summary>The certificate to be used during SSL negotiation.</summary>
		[System.ComponentModel.Category("GoogleDrive"), Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get { try { nsoftware.core.ics200fl __r = _Obj.cl(); return __r != null ? new Certificate(__r) : null; } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.cm(value != null ? value.Unwrap() : null); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }
		#endregion
		#region 
		/// <summary>The server certificate for the last established connection.</summary>
		/// <remarks>
		///Once the connection is established, use SSLServerCert to access information about the server certificate.
		///</remarks>
		[System.ComponentModel.Category("GoogleDrive"), Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get { try { nsoftware.core.ics200fl __r = _Obj.e9(); return __r != null ? new Certificate(__r) : null; } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }
		#endregion
		#region 
		/// <summary>The byte offset from which to start the upload or download.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("The byte offset from which to start the upload or download."), System.ComponentModel.DefaultValue(0L)]
		public long StartByte {
			get { try { return _Obj.cm(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			// The cast selects the overload of c that takes a long offset. A plain _Obj.c call
			// would resolve differently.
			set { try { ((nsoftware.core.ics200lt)_Obj).c(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion

        #region 
		/// <summary>A timeout for the component.</summary>
		/// <remarks>
		///This property indicates the timeout in seconds for each network operation performed by the component.
		///Setting the value to 0 will prevent the component from timing out.
		///</remarks>
		[System.ComponentModel.Category("GoogleDrive"), Description("A timeout for the component."), System.ComponentModel.DefaultValue(60)]
		public int Timeout {
			get { try { return _Obj.f5(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			// 0 disables the timeout. The value is passed straight to the core with no range check
			// here.
			set { try { _Obj.cx(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
        #endregion

		#region
		/// <summary>Whether to use resumable uploads.</summary>

		[System.ComponentModel.Category("GoogleDrive"), Description("Whether to use resumable uploads."), System.ComponentModel.DefaultValue(false)]
		public bool UseResumableUpload {
			get { try { return _Obj.cn(); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
			set { try { _Obj.j(value); } catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); } }
		}
		#endregion
		#region
		///<summary>Adds parents to the resource.</summary>
		/// <remarks>
		///This method is used to add one or more parents to a resource.
		///The  ResourceId parameters is the unique ID of the resource to manipulate. ParentIds is a comma separated list of parents to add to the resource.
		///</remarks>
		public void AddParents(string resourceId, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.e(resourceId, parentIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task AddParentsAsync(string resourceId, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			// Only one asynchronous call may run per instance at a time. The check runs on the
			// caller's thread before the task starts, so a second call throws at once instead of
			// returning a task. The synchronous methods never consult this field.
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddParentsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.e(resourceId, parentIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					// The marker is cleared in finally before the completed event is raised. A
					// handler can therefore start the next asynchronous call without tripping the
					// guard.
					asyncMethodName = "";
					// A failure is not rethrown, so the returned task still completes normally.
					// The error is visible only through the completed event's code and
					// description, and is lost if nobody subscribed.
					if (AddParentsCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						// On success the event args keep their defaults. A nonzero error code is
						// the only sign of failure.
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						AddParentsCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Adds query parameters to the request.</summary>
		/// <remarks>
		///Use this method to add parameters to the request. Query parameters are passed in the query string of the request URL.
		///</remarks>
		public void AddQueryParam(string name, string value) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.f(name, value);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			// This is the same single-flight guard as the other asynchronous methods. Every *Async
			// method shares the one asyncMethodName field.
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddQueryParamAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.f(name, value);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (AddQueryParamCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						AddQueryParamCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Grants a permission for a shared drive.</summary>
		/// <remarks>
		///This method is used to create a permission that shares a shared drive with another user. The new shared drive member is defined by the shared drive ID, the Role and Permission Type that the user may perform, and the user's email address.
		///The resulting new permission ID is returned.
		///</remarks>
		public string AddSharedDriveMember(string sharedDriveId, int role, int permissionType, string email) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				// role and permissionType are passed as plain ints with no range check in this
				// layer.
				return _Obj.a(sharedDriveId, role, permissionType, email);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task<string> AddSharedDriveMemberAsync(string sharedDriveId, int role, int permissionType, string email) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddSharedDriveMemberAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				// This stays null if the call fails, so the task's result is null rather than a
				// faulted task.
				string __retval = null;
				try {
					__retval = _Obj.a(sharedDriveId, role, permissionType, email);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (AddSharedDriveMemberCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						AddSharedDriveMemberCompleted(this, e);
					}
				}
				// The return runs after the finally block, so the completed event has already
				// fired before the task's result becomes available.
				return __retval;
			});
            #endregion			
		}
		#endregion

        #region
		///<summary>Use this method to set or retrieve a configuration setting.</summary>
		public string Config(string configurationString) {
			// These three keys are answered before the license check, so they work on an instance
			// that has not yet passed it.
			if (configurationString == "NodeID")
				return nsoftware.core.ics200ek.a();
			if (configurationString == "BuildInfo")
				return "20.0.7803";
			if (configurationString == "LicenseInfo")
				return nsoftware.core.ics200b.a(42, typeof(Googledrive), rtk, "");
            if (!rtk_pass)
            {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			// All other keys, for both reading and setting, go to the core.
			try {
				return _Obj.b0(configurationString);
			} catch (nsoftware.core.ics200ee __ex) { 
				throw new ZenleRixGoogledriveException(__ex);
			}
		}
		#endregion

        #region
		///<summary>Copies the resource to the specific folder.</summary>
		/// <remarks>
		///This method is used to create a copy of a resource.
		///The ResourceId input parameter is required and must be a file. NewName is an optional input parameter. If passed, this name will be used instead of the source file name. ParentIds is an optional comma separated list of folders that the file should be copied to. If omitted or empty, this parameter copies the file to the parent folders of the source file.
		///</remarks>
		public string CopyResource(string resourceId, string newName, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				return _Obj.b(resourceId, newName, parentIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task<string> CopyResourceAsync(string resourceId, string newName, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CopyResourceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				string __retval = null;
				try {
					__retval = _Obj.b(resourceId, newName, parentIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (CopyResourceCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						CopyResourceCompleted(this, e);
					}
				}
				return __retval;
			});
            #endregion			
		}
		#endregion

        #region
		///<summary>Creates a resource.</summary>
		/// <remarks>
		///This method is used to create a folder resource.
		///The  Name parameter is required. ParentIds is an optional comma separated list of folders that the new folder will be added to.
		///</remarks>
		public string CreateFolder(string name, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				return _Obj.g(name, parentIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task<string> CreateFolderAsync(string name, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CreateFolderAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				string __retval = null;
				try {
					__retval = _Obj.g(name, parentIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (CreateFolderCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						CreateFolderCompleted(this, e);
					}
				}
				return __retval;
			});
            #endregion			
		}
		#endregion
		#region
		///<summary>Creates a new shared drive.</summary>
		/// <remarks>
		///Use this method to create a new shared drive.
		///The  Name parameter is required. The RequestId serves as a unique key for this method call to prevent accidental creation of duplicate shared drives.
		///</remarks>
		public string CreateSharedDrive(string name, string requestId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				return _Obj.h(name, requestId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task<string> CreateSharedDriveAsync(string name, string requestId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CreateSharedDriveAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				string __retval = null;
				try {
					__retval = _Obj.h(name, requestId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (CreateSharedDriveCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						CreateSharedDriveCompleted(this, e);
					}
				}
				return __retval;
			});
            #endregion			
		}
		#endregion

        #region
		///<summary>Permanently deletes the specified resource.</summary>
		/// <remarks>
		///Use this method to permanently delete a resource. 
		///The  ResourceId parameter is required and is the unique ID of the resource to delete.
		///</remarks>
		public void DeleteResource(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.n(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task DeleteResourceAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DeleteResourceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.n(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (DeleteResourceCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						DeleteResourceCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Permanently deletes the specified shared drive.</summary>
		/// <remarks>
		///Use this method to permanently delete a shared drive.
		///The  SharedDriveId parameter is required and is the unique ID of the shared drive to delete.
		///</remarks>
		public void DeleteSharedDrive(string sharedDriveId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.o(sharedDriveId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task DeleteSharedDriveAsync(string sharedDriveId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DeleteSharedDriveAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.o(sharedDriveId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (DeleteSharedDriveCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						DeleteSharedDriveCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Downloads the document specified in the file resource.</summary>
		/// <remarks>
		///This method is used to download the document stored in the file resource.
		///The  ResourceId parameter is required and must specify a unique identifier of a file resource. Use the MimeType input parameter to override the MimeType.
		///Use the StartByte property to specify the offset from which the file is downloaded.
		///The EncryptionAlgorithm and EncryptionPassword properties allow the file to be decrypted after it is downloaded.
		///</remarks>
		public void DownloadFile(string resourceId, string mimeType) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.i(resourceId, mimeType);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task DownloadFileAsync(string resourceId, string mimeType) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DownloadFileAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.i(resourceId, mimeType);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (DownloadFileCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						DownloadFileCompleted(this, e);
					}
				}
			});
            #endregion			
		}
		#endregion

        #region
		///<summary>Permanently deletes all the resources in the trash.</summary>
		public void EmptyTrash() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.ap();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task EmptyTrashAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "EmptyTrashAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.ap();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (EmptyTrashCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						EmptyTrashCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Returns details about the current user's account and space usage.</summary>
		/// <remarks>
		///Use this method to retrieve the Account details and space usage for the current user.
		///</remarks>
		public void GetAccountInfo() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.aq();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task GetAccountInfoAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetAccountInfoAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.aq();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (GetAccountInfoCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						GetAccountInfoCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Returns the current change marker.</summary>
		/// <remarks>
		///Use this method to retrieve the current change marker. The value can then be used in future ListChanges calls to see the changes that have occurred since this method was called.
		///</remarks>
		public void GetCurrentChangeMarker() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.ar();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task GetCurrentChangeMarkerAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetCurrentChangeMarkerAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.ar();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (GetCurrentChangeMarkerCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						GetCurrentChangeMarkerCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Lists a permission for the resource.</summary>
		/// <remarks>
		///Use this method to list information about the specific permission, available through the Permissions collection.
		///</remarks>
		public void GetPermissionInfo(string resourceId, string permissionId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.j(resourceId, permissionId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task GetPermissionInfoAsync(string resourceId, string permissionId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetPermissionInfoAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.j(resourceId, permissionId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (GetPermissionInfoCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						GetPermissionInfoCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Lists one or more resources.</summary>
		/// <remarks>
		///Use this method to list information about the resources, available through the Resources collection.
		///Set the ResourceIds input parameter to a comma separated list of unique resource IDs. The results of this method can include both files and folders. 
		///</remarks>
		public void GetResourceInfo(string resourceIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.p(resourceIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task GetResourceInfoAsync(string resourceIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetResourceInfoAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.p(resourceIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (GetResourceInfoCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						GetResourceInfoCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Lists a shared drive.</summary>
		/// <remarks>
		///Use this method to list information about a particular shared drive, available through the SharedDrives collection.
		///The SharedDriveId must be set to the unique ID of a shared drive to list.
		///</remarks>
		public void GetSharedDriveInfo(string sharedDriveId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.q(sharedDriveId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task GetSharedDriveInfoAsync(string sharedDriveId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetSharedDriveInfoAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.q(sharedDriveId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (GetSharedDriveInfoCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						GetSharedDriveInfoCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Retrieves the upload status for a resumable upload.</summary>
		/// <remarks>
		///Use this method to retrieve the status of a resumable upload.
		///</remarks>
		public void GetUploadStatus() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				// The @ prefix is needed because "as" is a C# keyword used here as the member
				// name.
				_Obj.@as();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task GetUploadStatusAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetUploadStatusAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.@as();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (GetUploadStatusCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						GetUploadStatusCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		///<summary>Interrupts the current action.</summary>
		public void Interrupt() {
            // Interrupt also goes through the license gate. It acts on whatever operation the core
            // is running, including one started by an *Async method.
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.cy();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		#region
		///<summary>Lists changes for the current user's resources and shared drives.</summary>
		/// <remarks>
		///Use this method to retrieve the changes that have been made to one or multiple resources for the authenticated user. The requested changes are sent from the server as individual results as a series of the OnChangeList event.
		///Use the ChangeMarker property to specify the first change for which changes should be listed. The NextChangeMarker property of the response can then be used to list future changes.
		///</remarks>
		public void ListChanges() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.at();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ListChangesAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListChangesAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.at();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ListChangesCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ListChangesCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Lists child resources.</summary>
		/// <remarks>
		///Use this method to list information about the child resources.
		///The  FolderIds parameter is required and is a comma separated list of the unique resource IDs of folders to list child resources for. Child resources are available through the OnResourceList event and Children collection.
		///</remarks>
		public void ListChildren(string folderIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.r(folderIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ListChildrenAsync(string folderIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListChildrenAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.r(folderIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ListChildrenCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ListChildrenCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Lists a parents for the resource. </summary>
		/// <remarks>
		///Use this method to list information about the parents of a single file or folder resource.
		///The  ResourceId parameter is required and is the unique ID of the resource to list parents for.
		///</remarks>
		public void ListParents(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.s(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ListParentsAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListParentsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.s(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ListParentsCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ListParentsCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Lists the permissions that are associated with this resource.</summary>
		/// <remarks>
		///Use this method to list information about the permissions applied to a resource. The list of permissions is available via the Permissions collection.
		///The  ResourceId parameter is required and is the unique ID of the resource to list permissions for.
		///</remarks>
		public void ListPermissions(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.t(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ListPermissionsAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListPermissionsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.t(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ListPermissionsCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ListPermissionsCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Lists all resources that the currently authenticated user has access to.</summary>
		/// <remarks>
		///Use this method to list files, folders, and shared drive resources. Information about individual resources are returned using the OnResourceList event. 
		///Use the ResourceMarker property to retrieve the next page of results.
		///</remarks>
		public void ListResources() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.au();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ListResourcesAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListResourcesAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.au();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ListResourcesCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ListResourcesCompleted(this, e);
					}
				}
			});
            #endregion			
		}
		#endregion
		#region
		///<summary>Lists the available shared drives.</summary>
		/// <remarks>
		///Use this method to list available shared drives. Information about individual shared drives are available through the SharedDrives collection and are also available through the OnSharedDriveList event.
		///Use the SharedDriveMarker property to retrieve the next page of results.
		///</remarks>
		public void ListSharedDrives() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.av();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ListSharedDrivesAsync() {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListSharedDrivesAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.av();
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ListSharedDrivesCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ListSharedDrivesCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Moves a resource from one folder to another.</summary>
		/// <remarks>
		///This method is used to move a resource from one parent folder to another.
		///The  ResourceId input parameter is required and must be a file or folder. NewParentIds must be set to a comma separated list of unique resource IDs for the folders that will become the new parents of the specified resource. Use the ListParents method to retrieve a list of current parents for the source resource.
		///</remarks>
		public void MoveResource(string resourceId, string newParentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.k(resourceId, newParentIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task MoveResourceAsync(string resourceId, string newParentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "MoveResourceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.k(resourceId, newParentIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (MoveResourceCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						MoveResourceCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Removes parents from a resource.</summary>
		/// <remarks>
		///This method is used to remove one or more parents to a resource.
		///The  ResourceId parameters is the unique ID of the resource to manipulate. ParentIds is a comma separated list of parents to remove from the resource.
		///</remarks>
		public void RemoveParents(string resourceId, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.l(resourceId, parentIds);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task RemoveParentsAsync(string resourceId, string parentIds) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "RemoveParentsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.l(resourceId, parentIds);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (RemoveParentsCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						RemoveParentsCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Removes a permission from a shared drive.</summary>
		/// <remarks>
		///Use this method to remove a user from having permissions over the shared drive. Set SharedDriveId to the unique resource ID of the shared drive the permission shall be removed from. Set PermissionId to the unique ID of a permission for the specified shared drive.
		///</remarks>
		public void RemoveSharedDriveMember(string sharedDriveId, string permissionId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.m(sharedDriveId, permissionId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task RemoveSharedDriveMemberAsync(string sharedDriveId, string permissionId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "RemoveSharedDriveMemberAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.m(sharedDriveId, permissionId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (RemoveSharedDriveMemberCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						RemoveSharedDriveMemberCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Resets the component.</summary>
		/// <remarks>
		///Use this method to reset all of the component properties to their default value.
		///</remarks>
		public void Reset() {
            // Reset restores the core's property defaults. The asyncMethodName guard and the
            // license state held in this class are left unchanged.
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.hq();
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		#endregion
		#region
		///<summary>Restores the specified resource.</summary>
		/// <remarks>
		///Use this method to restore a resource from the trash.
		///The  ResourceId parameter is required and is the unique ID of the resource to restore.
		///</remarks>
		public void RestoreResource(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.u(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task RestoreResourceAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "RestoreResourceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.u(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (RestoreResourceCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						RestoreResourceCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Sends a user-specified request and returns the results</summary>
		/// <remarks>
		///Use this method to send custom requests to the REST URL. This method allows for all types of requests to be sent and their results retrieved.
		///The  HTTP method and the request path determine the URL that is being requested. The request body is included as the body of the request.
		///</remarks>
		public void SendCustomRequest(string httpMethod, string requestPath, string requestBody) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.c(httpMethod, requestPath, requestBody);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string requestPath, string requestBody) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SendCustomRequestAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.c(httpMethod, requestPath, requestBody);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (SendCustomRequestCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						SendCustomRequestCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Sets the output stream to write the downloaded data to.</summary>
		public void SetDownloadStream(Stream downloadStream) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				// The stream is wrapped for the core and kept for the next download. This method
				// does not dispose or rewind it.
				_Obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		#endregion

        #region
		///<summary>Sets the input stream to read the upload data from.</summary>
		public void SetUploadStream(Stream uploadStream) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				// The upload stream is an alternative to LocalFile and ResourceData as the upload
				// source. It is wrapped but not read until UploadFile runs.
				_Obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		#endregion
		#region
		///<summary>Hides the shared drive from the default view.</summary>
		/// <remarks>
		///Use this method to hide or unhide the specified shared drive from the default view.
		///Set the SharedDriveId parameter to the unique ID of the shared drive to manipulate. Hidden  should be set to true if the shared drive shall be hidden and false if it shall be unhidden. 
		///</remarks>
		public void ToggleSharedDriveHidden(string sharedDriveId, bool hidden) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.b(sharedDriveId, hidden);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task ToggleSharedDriveHiddenAsync(string sharedDriveId, bool hidden) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ToggleSharedDriveHiddenAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.b(sharedDriveId, hidden);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (ToggleSharedDriveHiddenCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						ToggleSharedDriveHiddenCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Moves a resource to the trash.</summary>
		/// <remarks>
		///Use this method to move a resource to the trash.
		///The  ResourceId parameter is required and is the unique ID of the resource to move to the trash.
		///</remarks>
		public void TrashResource(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.v(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task TrashResourceAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "TrashResourceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.v(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (TrashResourceCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						TrashResourceCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Update permissions for a resource.</summary>
		/// <remarks>
		///Use this method to update permissions for a shared resource.
		///The  ResourceId parameter is required.
		///</remarks>
		public void UpdatePermissions(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.w(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task UpdatePermissionsAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdatePermissionsAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.w(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (UpdatePermissionsCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						UpdatePermissionsCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Updates the specified resource.</summary>
		/// <remarks>
		///Use this method to update a resource. 
		///The  ResourceId parameter is required and is the unique ID of the resource to update.
		///</remarks>
		public void UpdateResource(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.x(resourceId);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task UpdateResourceAsync(string resourceId) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateResourceAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.x(resourceId);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (UpdateResourceCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						UpdateResourceCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Updates the specified shared drive.</summary>
		/// <remarks>
		///Use this method to update a shared drive.
		///The  SharedDriveId parameter is required and is the unique ID of the shared drive to update. The  NewName, SetRestrictions, and UnsetRestrictions parameters are used to update the shared drive.
		///</remarks>
		public void UpdateSharedDrive(string sharedDriveId, string newName, int setRestrictions, int unsetRestrictions) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				// setRestrictions and unsetRestrictions are passed as raw ints and are not
				// validated here.
				_Obj.a(sharedDriveId, newName, setRestrictions, unsetRestrictions);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task UpdateSharedDriveAsync(string sharedDriveId, string newName, int setRestrictions, int unsetRestrictions) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateSharedDriveAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.a(sharedDriveId, newName, setRestrictions, unsetRestrictions);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (UpdateSharedDriveCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						UpdateSharedDriveCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion
		#region
		///<summary>Updates a members permissions for a shared drive.</summary>
		/// <remarks>
		///Use this method to update a shared drives permission for a user. SharedDriveId is the unique ID of the shared drive. PermissionId is the unique ID of a permission for the specified shared drive. Role defines the new access role of the user.
		///</remarks>
		public void UpdateSharedDriveMember(string sharedDriveId, string permissionId, int role) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				_Obj.a(sharedDriveId, permissionId, role);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task UpdateSharedDriveMemberAsync(string sharedDriveId, string permissionId, int role) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateSharedDriveMemberAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				try {
					_Obj.a(sharedDriveId, permissionId, role);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
				} finally {
					asyncMethodName = "";
					if (UpdateSharedDriveMemberCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						UpdateSharedDriveMemberCompleted(this, e);
					}
				}
			});
            #endregion
		}
		#endregion

        #region
		///<summary>Uploads a document to Google Drive.</summary>
		/// <remarks>
		///This method is used to upload a file to Google Drive. Use the MimeType parameter to specify the MIME type of the file being uploaded. The data to be uploaded can be specified via the LocalFile or ResourceData properties, or supplied with the SetUploadStream method.
		///Set UseResumableUpload and ResumeURL to use resumable uploads. The OnEndTransfer event will fire after the upload has completed.
		///</remarks>
		public string UploadFile(string fileName, string mimeType) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
			try {
				// The return value from the core is passed back unchanged. The async variant
				// faults its task when the upload fails and no UploadFileCompleted handler is
				// attached; otherwise it yields null and the error goes to that handler.
				return _Obj.n(fileName, mimeType);
			} catch (nsoftware.core.ics200ee __ex) { throw new ZenleRixGoogledriveException(__ex); }
		}
		public System.Threading.Tasks.Task<string> UploadFileAsync(string fileName, string mimeType) {
            if (!rtk_pass) {
                this.DoLicenseCheck();
                rtk_pass = true;
            }
            #region
			if (asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UploadFileAsync";
			return System.Threading.Tasks.Task.Run(() => {
				nsoftware.core.ics200ee ex = null;
				string __retval = null;
				try {
					__retval = _Obj.n(fileName, mimeType);
				} catch (nsoftware.core.ics200ee __ex) {
					ex = __ex;
					if (UploadFileCompleted == null) throw new ZenleRixGoogledriveException(__ex);
				} finally {
					asyncMethodName = "";
					if (UploadFileCompleted != null) {
						GoogledriveAsyncCompletedEventArgs e = new GoogledriveAsyncCompletedEventArgs();
						if (ex != null) {
						 	e._ErrorCode = ex.a();
						 	e._Description = ex.b();
						}
						UploadFileCompleted(this, e);
					}
				}
				return __retval;
			});
            #endregion			
		}
		#endregion
    }
}
