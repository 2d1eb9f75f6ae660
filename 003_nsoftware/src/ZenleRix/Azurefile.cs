using System;
using System.ComponentModel;
using System.IO;
using nsoftware.ZenleRix;
using nsoftware.core;
using nsoftware.core.j2cs;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace nsoftware.ZenleRix {
	/// <summary>
	/// The Azurefile component allows you to interface Azure File Storage services.
	/// </summary>
	/// <remarks>
	/// The Azurefile component implements the client-side of the Azure File Storage REST API and implements the following operations:
	/// <ul>
	/// <li><b>GetShareInfo</b>: Gets information about a selected share.</li>
	/// <li><b>ListShares</b>: Gets a collection of shares available on an account.</li>
	/// <li><b>CreateShare</b>: Creates a new share.</li>
	/// <li><b>DeleteShare</b>: Deletes a selected share.</li>
	/// <li><b>SetShareQuota</b>: Sets the quota for a selected share.</li>
	/// <li><b>ListResources</b>: Lists the resources from a given folder path in a share.</li>
	/// <li><b>CreateFile</b>: Creates a new file.</li>
	/// <li><b>CreateFolder</b>: Creates a new folder.</li>
	/// <li><b>UploadFile</b>: Uploads a file.</li>
	/// <li><b>DownloadFile</b>: Downloads a file.</li>
	/// <li><b>CopyFile</b>: Copies a file.</li>
	/// <li><b>AbortCopy</b>: Aborts a file copy.</li>
	/// <li><b>DeleteFile</b>: Deletes a file.</li>
	/// <li><b>DeleteFolder</b>: Deletes a folder.</li>
	/// <li><b>GetFileInfo</b>: Gets information about a specified file.</li>
	/// <li><b>GetFolderInfo</b>: Gets information about a specified folder.</li>
	/// <li><b>ResizeFile</b>: Resizes an existing file.</li>
	/// <li><b>PutRange</b>: Puts data in a range of bytes in a file.</li>
	/// <li><b>GetRanges</b>: Gets a set of byte ranges and updates the Ranges property.</li>
	/// <li><b>ClearRange</b>: Clears a range of bytes in a file.</li>
	/// <li><b>GetLink</b>: Creates a shared access signature and access URL for a resource.</li>
	/// <li><b>Reset</b>: Resets all inputs for a method.</li>
	/// </ul>
	/// All methods are implemented as defined in the Azure File Storage REST API (see http://msdn.microsoft.com/en-us/library/azure/dn167006.aspx).
	/// Methods in the Azurefile component let you specify the information needed in the method's URI
	/// as properties of the component.  For example, the URI for DeleteShare is:
	/// 
	///         DELETE https://<i>myaccount</i>.file.core.windows.net/<i>share</i>
	/// 
	/// This URI requires the <i>Account</i> and <i>Share</i> to be known.  Before calling the DeleteShare method, set
	/// the Account and Share properties to the names of your account and the share you would like to delete.
	/// </remarks>
	public class Azurefile : System.ComponentModel.Component, nsoftware.core.IAzurefileEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents {
		private nsoftware.core.ics200mn obj;
		private object syncObj;
		private string rtk;
		private bool rtk_pass;
		private object uiContext;
		private static bool IsAndroid;
		private static Assembly UIAssembly;
		/// <summary>Creates a new Azurefile control.</summary>
		public Azurefile()
				:this("") {
		}

		/// <summary>Creates a new Azurefile control.</summary>
		/// <param name="context">A UIThread context to synchronize events with.</param>
		public Azurefile(object context)
				:this("") {
			// The context is stored only after the chained constructor has fully built obj.
			this.uiContext = context;
		}
		private string asyncMethodName = "";

		/// <summary>
		/// Both public constructors chain here with an empty key. A key passed directly is checked
		/// at construction time; otherwise the check is deferred to the first method call through
		/// rtk_pass.
		/// </summary>
		public Azurefile(string rtk) {
			try {
				syncObj = new object();
				// obj is created with syncObj, so the SyncRoot property reads and replaces the
				// lock object that obj itself uses.
				obj = new nsoftware.core.ics200mn(this, syncObj);
				// These calls set the initial state of obj. The value 60 passed to cx matches the
				// DefaultValue(60) declared on Timeout, and the empty string passed to ap matches
				// the default of LocalFile. Changing either pair separately leaves the designer
				// defaults out of step.
				obj.l(0);
				obj.ap((string) (""));
				obj.i((bool) (false));
				obj.cx((int) (60));
			}
			catch (nsoftware.core.ics200ee ex) {
			}

			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				this.rtk_pass = true;
			}
		}

		private void MyDispose() {
			obj.Dispose();
		}

		/// <summary>
		/// The finally block makes base.Dispose run even if disposing obj throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			}
			finally {
				base.Dispose(disposing);
			}
		}

		private void DoLicenseCheck() {
			try {
				nsoftware.core.ics200b.a((int) (64), typeof(Azurefile), this.rtk);
			}
			catch (nsoftware.core.ics200a le) {
				string cname = "ZenleRix 2020 (Azurefile)";
				string errorMsg = le.Message;
				ShowTrialDialog(errorMsg, cname);
				this.rtk_pass = true;
			}
		}

		private void ShowTrialDialog(string error, string title) {
		}

		/// <summary>Runtime license key (derived automatically from the development license).</summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense {
			// A key already held is returned as is. Otherwise one is looked up on every read until
			// the lookup yields a value. If the lookup fails or returns null, the getter returns
			// "" rather than null.
			get 
			{
				if (this.rtk != null && this.rtk.Length > 0) {
					 return this.rtk; 
				}
				try {
					int errorCode = 0;
					 this.rtk = nsoftware.core.ics200b.a((int) (64), typeof(Azurefile), ref errorCode);
				}
				catch (Exception ex) {
				}
				if (this.rtk != null) {
					return this.rtk;
				}
				return "";
			}
			// Null and empty values are ignored and leave the current key in place. The value "-"
			// is the only way to clear the key back to null.
			set {
				if (value != null && value.Length > 0) {
					this.rtk = value;
				}
				if (value == "-") {
					this.rtk = null;
				}
			}
		}

		/// <summary>Information about the component. Click to visit the product web page.</summary>
		[DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			get {
				return "ZenleRix 2020 [Build 7803]";
			}
			set {
			}
		}

		/// <summary>
		/// Fired when a document finishes transferring.
		/// </summary>
		/// <remarks>
		/// This event is fired when a document finishes transferring. The Direction parameter denotes whether the document is
		/// being uploaded to the server (<i>pdOutbound</i>), or received from the server (<i>pdInbound</i>).
		/// </remarks>
		[Description("Fired when a document finishes transferring.")]
		public event Azurefile.OnEndTransferHandler OnEndTransfer;
		// Trappable event wrapper
		/// <summary>This event is fired when a document finishes transferring. The Direction parameter denotes whether the document is being uploaded to the server (*pdOutbound*), or received from the server (*pdInbound*).</summary>
		/// <param name="direction">Is 0 if the component is sending (uploading) a file and 1 if the component is receiving (downloading) a file.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer == null)
				return;
			AzurefileEndTransferEventArgs e = new AzurefileEndTransferEventArgs();
			// Every Fire wrapper returns at once when no handler is attached, so no event-args
			// object is built on a hot path such as Transfer or Progress. Each args object carries
			// the current charset from obj.gl(), which the string views of byte data depend on.
			e.Charset = obj.gl();
			e._Direction = direction;
			try {
				OnEndTransfer((object)this, e);
			}
			catch(Exception e2) {
				// An exception thrown by a user handler never escapes into the transfer code. It
				// is wrapped with code -1, raised to OnError through ReportEventError, and then
				// handed back to obj.
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the EndTransfer event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Information about errors during data delivery.
		/// </summary>
		/// <remarks>
		/// The Error event is fired in case of exceptional conditions during processing.
		/// For example, the component fires the Error event if ErrorCode is returned by the server,
		/// or if an error is encountered while transferring data.
		/// 
		/// The description contains a textual description of the error.
		/// </remarks>
		[Description("Information about errors during data delivery.")]
		public event Azurefile.OnErrorHandler OnError;
		// Trappable event wrapper
		/// <summary>The Error event is fired in case of exceptional conditions during processing. For example, the component fires the Error event if ErrorCode is returned by the server, or if an error is encountered while transferring data. The description contains a textual description of the error.</summary>
		/// <param name="errorCode">A code identifying the specific error (or warning) condition.</param>
		/// <param name="description">A text description of the specific error condition.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError == null)
				return;
			AzurefileErrorEventArgs e = new AzurefileErrorEventArgs();
			e.Charset = obj.gl();
			e._ErrorCode = errorCode;
			e._Description = description;
			try {
				OnError((object)this, e);
			}
			catch(Exception e2) {
				// Unlike the other wrappers, this one does not call ReportEventError. A failing
				// OnError handler would otherwise raise OnError again and could recurse without
				// end.
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the Error event handler: " + e2.Message);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fires after each fragment of a resumable upload is completed.
		/// </summary>
		/// <remarks>
		/// This event is fired when a fragment of an upload is completed.
		/// </remarks>
		[Description("Fires after each fragment of a resumable upload is completed.")]
		public event Azurefile.OnFragmentCompleteHandler OnFragmentComplete;
		// Trappable event wrapper
		/// <summary>This event is fired when a fragment of an upload is completed.</summary>
		/// <param name="fragmentNumber">A zero-based number indicating the index of the uploaded fragment.</param>
		/// <param name="fragmentCount">The total number of fragments uploaded.</param>
		/// <param name="interrupt">set true if you would like to interrupt the upload after this fragment.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete == null)
				return;
			AzurefileFragmentCompleteEventArgs e = new AzurefileFragmentCompleteEventArgs();
			e.Charset = obj.gl();
			e._FragmentNumber = fragmentNumber;
			e._FragmentCount = fragmentCount;
			// interrupt is a one-element array used as an out parameter. The handler sees the
			// incoming value and may change e.Interrupt.
			e._Interrupt = interrupt[0];
			try {
				OnFragmentComplete((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the FragmentComplete event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
			// The handler's choice is copied back even when the handler threw, so an Interrupt set
			// before the exception still stops the upload.
			interrupt[0] = e._Interrupt;
		}

		/// <summary>
		/// Fired every time a header line comes in.
		/// </summary>
		/// <remarks>
		/// Fired every time a header line comes in.
		/// </remarks>
		[Description("Fired every time a header line comes in.")]
		public event Azurefile.OnHeaderHandler OnHeader;
		// Trappable event wrapper
		/// <summary>Fired every time a header line comes in.</summary>
		/// <param name="field">An HTTP header.</param>
		/// <param name="value">The contents of that header field.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader == null)
				return;
			AzurefileHeaderEventArgs e = new AzurefileHeaderEventArgs();
			e.Charset = obj.gl();
			e._Field = field;
			e._Value = value;
			try {
				OnHeader((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the Header event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fires once for each log message.
		/// </summary>
		/// <remarks>
		/// This is the log event for the component.
		/// It is fired for each line in the log.
		/// </remarks>
		[Description("Fires once for each log message.")]
		public event Azurefile.OnLogHandler OnLog;
		// Trappable event wrapper
		/// <summary>This is the log event for the component. It is fired for each line in the log.</summary>
		/// <param name="logLevel">An indication of the importance of the entry.</param>
		/// <param name="message">The log message.</param>
		/// <param name="logType">The type of log entry.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog == null)
				return;
			AzurefileLogEventArgs e = new AzurefileLogEventArgs();
			e.Charset = obj.gl();
			e._LogLevel = logLevel;
			e._Message = message;
			e._LogType = logType;
			try {
				OnLog((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the Log event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fires during an upload or download to indicate transfer progress.
		/// </summary>
		/// <remarks>
		/// This event fires repeatedly as a document uploads or downloads.
		///
		/// The Direction parameter specifies whether the event is for an upload or a download operation.
		/// The BytesTransferred parameter shows the number of bytes transferred so far,
		/// and the PercentDone parameter shows the percent of the transfer that has been completed.
		/// TotalBytes shows the length of the data.
		/// </remarks>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event Azurefile.OnProgressHandler OnProgress;
		// Trappable event wrapper
		/// <summary>This event fires repeatedly as a document uploads or downloads. The Direction parameter specifies whether the event is for an upload or a download operation. The *BytesTransferred* parameter shows the number of bytes transferred so far,and the *PercentDone* parameter shows the percent of the transfer that has been completed.  TotalBytes shows the length of the data.</summary>
		/// <param name="direction">Whether the operation is an upload (0) or a download (1).</param>
		/// <param name="bytesTransferred">The total number of bytes transferred so far.</param>
		/// <param name="totalBytes">The length of the data.</param>
		/// <param name="percentDone">The percent of the operation that has been completed.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress == null)
				return;
			AzurefileProgressEventArgs e = new AzurefileProgressEventArgs();
			e.Charset = obj.gl();
			e._Direction = direction;
			e._BytesTransferred = bytesTransferred;
			e._TotalBytes = totalBytes;
			e._PercentDone = percentDone;
			try {
				OnProgress((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the Progress event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fires once for each resource returned when listing resources.
		/// </summary>
		/// <remarks>
		/// When a response is received as a result of listing resources using ListResources, the ResourceList event is fired for each
		/// resource in the response. The event provides information about the individual resource, such as the name and last modified time.
		/// </remarks>
		[Description("Fires once for each resource returned when listing resources.")]
		public event Azurefile.OnResourceListHandler OnResourceList;
		// Trappable event wrapper
		/// <summary>When a response is received as a result of listing resources using ListResources, the ResourceList event is fired for each resource in the response. The event provides information about the individual resource, such as the name and last modified time.</summary>
		/// <param name="name">The name of the resource.</param>
		/// <param name="path">The path for the resource.</param>
		/// <param name="share">The name of the share the resource resides in.</param>
		/// <param name="resourceType">The type of file or folder.</param>
		/// <param name="modifiedTime">The date and time the resource was last modified.</param>
		/// <param name="size">The size of the resource in bytes.</param>
		/// <param name="ETag">The ETag for the resource.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireResourceList(string name, string path, string share, int resourceType, string modifiedTime, long size, string ETag) {
			if (OnResourceList == null)
				return;
			AzurefileResourceListEventArgs e = new AzurefileResourceListEventArgs();
			e.Charset = obj.gl();
			e._Name = name;
			e._Path = path;
			e._Share = share;
			e._ResourceType = resourceType;
			e._ModifiedTime = modifiedTime;
			e._Size = size;
			e._ETag = ETag;
			try {
				OnResourceList((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the ResourceList event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fires once for each share returned when listing shares.
		/// </summary>
		/// <remarks>
		/// When a response is received as a result of listing shares using ListShares, the ShareList event is fired for each
		/// share in the response. The event provides information about the individual share, such as the name and last modified time.
		/// </remarks>
		[Description("Fires once for each share returned when listing shares.")]
		public event Azurefile.OnShareListHandler OnShareList;
		// Trappable event wrapper
		/// <summary>When a response is received as a result of listing shares using ListShares, the ShareList event is fired for each share in the response. The event provides information about the individual share, such as the name and last modified time.</summary>
		/// <param name="name">The name of the share.</param>
		/// <param name="modifiedTime">The date and time the share was last modified.</param>
		/// <param name="ETag">The ETag for the share.</param>
		/// <param name="quota">The quota in gigabytes of the share.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireShareList(string name, string modifiedTime, string ETag, int quota) {
			if (OnShareList == null)
				return;
			AzurefileShareListEventArgs e = new AzurefileShareListEventArgs();
			e.Charset = obj.gl();
			e._Name = name;
			e._ModifiedTime = modifiedTime;
			e._ETag = ETag;
			e._Quota = quota;
			try {
				OnShareList((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the ShareList event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fired after the server presents its certificate to the client.
		/// </summary>
		/// <remarks>
		/// This event is fired when the server sends its certificate to the client.
		/// CertEncoded contains the server's certificate.
		/// Use CertEncoded to extract the certificate fields.
		/// Accept should be set to true if the connection is to be accepted or false if not.
		/// To provide a specific certificate, use the SSLAcceptServerCert property.
		/// Status describes the status of the secure exchange.
		/// </remarks>
		[Description("Fired after the server presents its certificate to the client.")]
		public event Azurefile.OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		// Trappable event wrapper
		/// <summary>This event is fired when the server sends its certificate to the client. CertEncoded contains the server's certificate.Use CertEncoded to extract the certificate fields.  Accept should be set to true if the connection is to be accepted or false if not.  To provide a specific certificate, use the SSLAcceptServerCert property.  Status describes the status of the secure exchange.</summary>
		/// <param name="certEncoded">The Base64 encoded server certificate.</param>
		/// <param name="certSubject">The subject of the server certificate.</param>
		/// <param name="certIssuer">The issuer of the server certificate.</param>
		/// <param name="status">The validation status of the certificate.</param>
		/// <param name="accept">An output parameter indicating whether or not the certificate should be accepted.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication == null)
				return;
			AzurefileSSLServerAuthenticationEventArgs e = new AzurefileSSLServerAuthenticationEventArgs();
			e.Charset = obj.gl();
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			// accept is a one-element array used as an out parameter; the handler sets e.Accept to
			// approve the certificate.
			e._Accept = accept[0];
			try {
				OnSSLServerAuthentication((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
			// The handler's choice is written back even if the handler threw, so obj receives
			// whatever value e.Accept held at that point.
			accept[0] = e._Accept;
		}

		/// <summary>
		/// Shows the progress of the secure connection.
		/// </summary>
		/// <remarks>
		/// This event is fired to indicate changes in the secure connection.
		/// </remarks>
		[Description("Shows the progress of the secure connection.")]
		public event Azurefile.OnSSLStatusHandler OnSSLStatus;
		// Trappable event wrapper
		/// <summary>This event is fired to indicate changes in the secure connection.</summary>
		/// <param name="message">Additional information about the event.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus == null)
				return;
			AzurefileSSLStatusEventArgs e = new AzurefileSSLStatusEventArgs();
			e.Charset = obj.gl();
			e._Message = message;
			try {
				OnSSLStatus((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the SSLStatus event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fired when a document starts transferring (after the headers).
		/// </summary>
		/// <remarks>
		/// The event is fired when a document starts transferring.  The Direction parameter denotes whether the document is
		/// being uploaded to the server (<i>pdOutbound</i>), or received from the server (<i>pdInbound</i>).
		/// </remarks>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event Azurefile.OnStartTransferHandler OnStartTransfer;
		// Trappable event wrapper
		/// <summary>The event is fired when a document starts transferring.  The Direction parameter denotes whether the document is being uploaded to the server (*pdOutbound*), or received from the server (*pdInbound*).</summary>
		/// <param name="direction">Is 0 if the component is sending (uploading) a file and 1 if the component is receiving (downloading) a file.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer == null)
				return;
			AzurefileStartTransferEventArgs e = new AzurefileStartTransferEventArgs();
			e.Charset = obj.gl();
			e._Direction = direction;
			try {
				OnStartTransfer((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the StartTransfer event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// Fired while a document transfers (delivers document).
		/// </summary>
		/// <remarks>
		/// This event is fired each time a block of the document is sent or received. The <i>text</i> parameter contains the data read,
		/// and <i>direction</i> contains 1 if the data is incoming, or 0 if it is outgoing.
		/// </remarks>
		[Description("Fired while a document transfers (delivers document).")]
		public event Azurefile.OnTransferHandler OnTransfer;
		// Trappable event wrapper
		/// <summary>This event is fired each time a block of the document is sent or received. The *text* parameter contains the data read,and *direction* contains 1 if the data is incoming, or 0 if it is outgoing.</summary>
		/// <param name="direction">Whether the data is moving from the server to the client (pdInbound) or from the client to the server (pdOutbound).</param>
		/// <param name="bytesTransferred">The total number of bytes transferred so far.</param>
		/// <param name="percentDone">The percent of the operation that has been completed, if known. Else -1.</param>
		/// <param name="text">A block of data being transferred.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer == null)
				return;
			AzurefileTransferEventArgs e = new AzurefileTransferEventArgs();
			e.Charset = obj.gl();
			e._Direction = direction;
			e._BytesTransferred = bytesTransferred;
			e._PercentDone = percentDone;
			e._TextB = text;
			try {
				OnTransfer((object)this, e);
			}
			catch(Exception e2) {
				nsoftware.core.ics200ee e1 = new nsoftware.core.ics200ee(e2, -1, "An unhandled error occurred in the Transfer event handler: " + e2.Message);
				ReportEventError(e1);
				((nsoftware.core.ics200d9) obj).b(e1);
			}
		}

		/// <summary>
		/// The event args built here are not given a charset, unlike those in the Fire wrappers.
		/// Only ErrorCode and Description are filled in. Nothing is raised when OnError has no
		/// handler.
		/// </summary>
		private void ReportEventError(nsoftware.core.ics200ee ce) {
			if (OnError != null) {
				AzurefileErrorEventArgs eArgs = new AzurefileErrorEventArgs();
				eArgs._ErrorCode = ce.a();
				eArgs._Description = ce.b();
				OnError((object)this, eArgs);
			}
		}

		/// <summary>
		/// Fired when AbortCopy finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when AbortCopyAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnAbortCopyCompletedHandler AbortCopyCompleted;
		/// <summary>
		/// Fired when AddMetadata finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when AddMetadataAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnAddMetadataCompletedHandler AddMetadataCompleted;
		/// <summary>
		/// Fired when AddQueryParam finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when AddQueryParamAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnAddQueryParamCompletedHandler AddQueryParamCompleted;
		/// <summary>
		/// Fired when ClearRange finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when ClearRangeAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnClearRangeCompletedHandler ClearRangeCompleted;
		/// <summary>
		/// Fired when CopyFile finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when CopyFileAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnCopyFileCompletedHandler CopyFileCompleted;
		/// <summary>
		/// Fired when CreateFile finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when CreateFileAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnCreateFileCompletedHandler CreateFileCompleted;
		/// <summary>
		/// Fired when CreateFolder finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when CreateFolderAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnCreateFolderCompletedHandler CreateFolderCompleted;
		/// <summary>
		/// Fired when CreateShare finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when CreateShareAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnCreateShareCompletedHandler CreateShareCompleted;
		/// <summary>
		/// Fired when DeleteFile finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when DeleteFileAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnDeleteFileCompletedHandler DeleteFileCompleted;
		/// <summary>
		/// Fired when DeleteFolder finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when DeleteFolderAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnDeleteFolderCompletedHandler DeleteFolderCompleted;
		/// <summary>
		/// Fired when DeleteShare finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when DeleteShareAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnDeleteShareCompletedHandler DeleteShareCompleted;
		/// <summary>
		/// Fired when DownloadFile finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when DownloadFileAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnDownloadFileCompletedHandler DownloadFileCompleted;
		/// <summary>
		/// Fired when GetFileInfo finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when GetFileInfoAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnGetFileInfoCompletedHandler GetFileInfoCompleted;
		/// <summary>
		/// Fired when GetFolderInfo finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when GetFolderInfoAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnGetFolderInfoCompletedHandler GetFolderInfoCompleted;
		/// <summary>
		/// Fired when GetLink finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when GetLinkAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnGetLinkCompletedHandler GetLinkCompleted;
		/// <summary>
		/// Fired when GetRanges finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when GetRangesAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnGetRangesCompletedHandler GetRangesCompleted;
		/// <summary>
		/// Fired when GetShareInfo finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when GetShareInfoAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnGetShareInfoCompletedHandler GetShareInfoCompleted;
		/// <summary>
		/// Fired when ListResources finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when ListResourcesAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnListResourcesCompletedHandler ListResourcesCompleted;
		/// <summary>
		/// Fired when ListShares finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when ListSharesAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnListSharesCompletedHandler ListSharesCompleted;
		/// <summary>
		/// Fired when PutRange finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when PutRangeAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnPutRangeCompletedHandler PutRangeCompleted;
		/// <summary>
		/// Fired when ResizeFile finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when ResizeFileAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnResizeFileCompletedHandler ResizeFileCompleted;
		/// <summary>
		/// Fired when SetShareQuota finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when SetShareQuotaAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnSetShareQuotaCompletedHandler SetShareQuotaCompleted;
		/// <summary>
		/// Fired when UpdateMetadata finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when UpdateMetadataAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnUpdateMetadataCompletedHandler UpdateMetadataCompleted;
		/// <summary>
		/// Fired when UploadFile finishes.
		/// </summary>
		/// <remarks>
		/// This event is fired when UploadFileAsync finishes.
		/// 
		/// </remarks>
		public event Azurefile.OnUploadFileCompletedHandler UploadFileCompleted;
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnAbortCopyCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnAddMetadataCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnAddQueryParamCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnClearRangeCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnCopyFileCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnCreateFileCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnCreateFolderCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnCreateShareCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnDeleteFileCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnDeleteFolderCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnDeleteShareCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnDownloadFileCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnEndTransferHandler(object sender, AzurefileEndTransferEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnErrorHandler(object sender, AzurefileErrorEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnFragmentCompleteHandler(object sender, AzurefileFragmentCompleteEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnGetFileInfoCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnGetFolderInfoCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnGetLinkCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnGetRangesCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnGetShareInfoCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnHeaderHandler(object sender, AzurefileHeaderEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnListResourcesCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnListSharesCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnLogHandler(object sender, AzurefileLogEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnProgressHandler(object sender, AzurefileProgressEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnPutRangeCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnResizeFileCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnResourceListHandler(object sender, AzurefileResourceListEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnSSLServerAuthenticationHandler(object sender, AzurefileSSLServerAuthenticationEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnSSLStatusHandler(object sender, AzurefileSSLStatusEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnSetShareQuotaCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnShareListHandler(object sender, AzurefileShareListEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnStartTransferHandler(object sender, AzurefileStartTransferEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnTransferHandler(object sender, AzurefileTransferEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnUpdateMetadataCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		/// <summary>
		/// Information about delegates.
		/// </summary>
		/// <param name="sender">The object that fired the event.</param>
		/// <param name="e">Delegate parameters.</param>
		public delegate void OnUploadFileCompletedHandler(object sender, AzurefileAsyncCompletedEventArgs e);
		#region Public Properties

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			// Setting SyncRoot replaces the object obj locks on.
			get { return obj.gi();}
			set { obj.cg(value);}
		}

		/// <summary>The Azure access key to use for authentication.</summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("The Azure access key to use for authentication.")]
		public string AccessKey {
			get {
				try { return obj.u(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.h(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>The Azure storage account name.</summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("The Azure storage account name.")]
		public string Account {
			get {
				try { return obj.w(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.i(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// The encryption algorithm.
		/// </summary>
		[DefaultValue(AzurefileEncryptionAlgorithms.eaAES)]
		[Category("AzureFile")]
		[Description("The encryption algorithm.")]
		public AzurefileEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try { return (AzurefileEncryptionAlgorithms) (obj.b7()); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.l((int) (value)); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>The encryption password.</summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("The encryption password.")]
		public string EncryptionPassword {
			get {
				try { return obj.ca(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.ao(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A set of properties related to firewall access.
		/// </summary>
		/// <remarks>
		/// This property includes several properties that describe a firewall.  The properties may be set before a connection is established so that
		/// access through certain types of firewalls is allowed.
		/// </remarks>
		[Category("AzureFile")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					nsoftware.core.ics200em e_ = (nsoftware.core.ics200em)(obj.fb());
					// A new wrapper is created on every read. Edits made to a returned Firewall
					// object reach the component only when that object is assigned back to this
					// property.
					return e_ == null ? null : new Firewall(e_);
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try {
					((ics200ep)obj).a(value == null ? null : value.Unwrap());
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// The ShouldSerialize methods tell the designer to write a value only when it is non-null.
		/// Each one reads the property, which builds a new wrapper object on every call.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]

		private bool ShouldSerializeFirewall() {
			return this.Firewall != null;
		}
		/// <summary>The current status of the component.</summary>
		[DefaultValue(true)]
		[Category("AzureFile")]
		[Description("The current status of the component.")]
		public bool Idle {
			get {
				// Idle has only a getter; its value comes from obj and reflects whether an
				// operation is under way.
				try { return obj.de(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>The location of the local file.</summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("The location of the local file.")]
		public string LocalFile {
			get {
				try { return obj.cc(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.ap(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost {
			get {
				try { return obj.g8(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.g6(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A collection of metadata items.
		/// </summary>
		/// <remarks>
		/// The Metadata property may be used with GetShareInfo to return the metadata associated with a share,
		/// and with GetFolderInfo and GetFileInfo to obtain the metadata associated with folders and files.
		/// 
		/// The Metadata property may also be used to associate metadata with a share or file when using AddMetadata and UpdateMetadata.
		/// 
		/// The Metadata collection is a list of AzureMetadata items, which have the following properties:
		/// <ul>
		/// <li> <b>Metadata.Item(i).Name</b>: Returns the name of the metadata item, or sets the name to be used when setting the metadata.
		/// <li> <b>Metadata.Item(i).Value</b>: Returns the value of the metadata item, or sets the value to be used when setting the metadata.
		/// </ul>
		/// </remarks>
		[Category("AzureFile")]
		[Description("A collection of metadata items.")]
		public AzureMetadataList Metadata {
			get {
				// Each read returns a new list view over the collection held by obj, not a
				// snapshot of it.
				try { return new AzureMetadataList(obj.z(), false); }
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// Other headers as determined by the user (optional).
		/// </summary>
		/// <remarks>
		/// This can be used to set any type of headers that are not properties of the control. 
		/// They should be specified as a string of CRLF-separated header lines. 
		/// Note: Some of the component properties may override the values specified in these headers.
		/// </remarks>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("Other headers as determined by the user (optional).")]
		public string OtherHeaders {
			get {
				try { return obj.ab(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.k(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// Determines if local files are overwritten.
		/// </summary>
		/// <remarks>
		/// This property indicates whether local files should be overwritten when downloading. 
		/// If False, an error is returned if an attempt is made to overwrite an existing file. 
		/// </remarks>
		[DefaultValue(false)]
		[Category("AzureFile")]
		[Description("Determines if local files are overwritten.")]
		public bool Overwrite {
			get {
				try { return obj.cg(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.i(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// Collection of headers returned from the last request.
		/// </summary>
		[Category("AzureFile")]
		[Description("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get {
				try { return new HeaderList(obj.d2(), true); }
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A prefix used to restrict the results returned when listing resources or shares.
		/// </summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("A prefix used to restrict the results returned when listing resources or shares.")]
		public string Prefix {
			get {
				try { return obj.ac(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.l(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A set of properties related to proxy access.
		/// </summary>
		/// <remarks>
		/// This property includes several properties that describe a proxy.  The properties may be set before a connection is established so that
		/// access through certain types of proxys is allowed.
		/// </remarks>
		[Category("AzureFile")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					nsoftware.core.ics200ey e_ = (nsoftware.core.ics200ey)(obj.dh());
					// A new wrapper is created on each read. Changes to a returned Proxy object
					// reach the component only when it is assigned back.
					return e_ == null ? null : new Proxy(e_);
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try {
					((ics200j9)obj).a(value == null ? null : value.Unwrap());
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]

		private bool ShouldSerializeProxy() {
			return this.Proxy != null;
		}
		/// <summary>
		/// Additional query parameters to be included in the request.
		/// </summary>
		/// <remarks>
		/// The QueryParams property is a list of QueryParam items. Each QueryParams item has the following properties which can also be set at run time:
		///
		/// - Name
		/// The name of the query parameter.
		///
		/// - Value
		/// The value of the query parameter.
		///
		/// </remarks>
		[Category("AzureFile")]
		[Description("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams {
			get {
				try { return new QueryParamList(obj.ad(), false); }
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A collection of byte ranges.
		/// </summary>
		/// <remarks>
		/// To get the set of ranges for a file, call the GetRanges method.
		///
		/// The AzureRangeList is a collection of AzureRange, which consists of the following properties:
		/// 
		/// - Start
		/// The start of the range.
		///
		/// - End
		/// The end of the range
		///
		/// </remarks>
		[Category("AzureFile")]
		[Description("A collection of byte ranges.")]
		public AzureRangeList Ranges {
			get {
				// Ranges is filled by GetRanges. Reading it before the first call returns whatever
				// collection obj currently holds.
				try { return new AzureRangeList(obj.ae(), true); }
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>
		/// <remarks>
		/// This property will contain the data that was downloaded or that should be uploaded using the DownloadFile or UploadFile methods.
		/// For methods such as GetFileInfo and ListResources which return data in a structured format this
		/// property will contain the raw information returned from the server.
		///
		/// Please see the ResourceData property if working with textual data.
		/// </remarks>
		[Category("AzureFile")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ResourceDataB {
			get {
				try { return obj.af(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				// The caller's array is cloned before it is stored, so changing that array after
				// assigning it does not alter the data to be uploaded. Assigning null passes null
				// through.
				try { obj.a((byte[]) ((value == null) ? null : value.Clone())); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// The data that was downloaded, or that should be uploaded.
		/// </summary>
		/// <remarks>
		/// This property will contain the data that was downloaded or that should be uploaded using the DownloadFile or UploadFile methods.
		/// For methods such as GetFileInfo and ListResources which return data in a structured format this
		/// property will contain the raw information returned from the server.
		///
		/// This property differs from ResourceDataB in that ResourceDataB expects the resource data to be a Byte array; the ResourceData property expects it to be a String.
		///
		/// Please see the ResourceDataB property if working with binary data.
		/// 
		/// </remarks>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public string ResourceData {
			get {
				// Bytes are decoded with the charset reported by obj.gl(). Reading this property
				// after a binary download can therefore lose data; ResourceDataB returns the bytes
				// unchanged.
				try { return nsoftware.core.j2cs.ics200k.a(obj.af(), obj.gl()); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				// The string is encoded with the same charset used by the getter, so a value set
				// and read back round-trips only for text that charset can represent.
				try { obj.a(nsoftware.core.j2cs.ics200k.a(value, obj.gl())); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}
        /// <summary>
        /// Only the slice from offset to offset plus length is stored. This avoids first copying a
        /// large buffer into a separate array just to assign ResourceDataB.
        /// </summary>
        public void SetResourceData(byte[] value, int offset, int length) {
            try { obj.a(nsoftware.core.ics200ec.i(value, offset, length)); }
            catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
        }

		/// <summary>
		/// A marker indicating what page of resources to return next.
		/// </summary>
		/// <remarks>
		/// Set this property to the empty string to start with the first set of results.
		/// </remarks>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("A marker indicating what page of resources to return next.")]
		public string ResourceMarker {
			get {
				// An empty marker starts listing from the first page. After each listing, the
				// value left here is the one to pass to fetch the next page.
				try { return obj.ag(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.m(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A collection of resources.
		/// </summary>
		/// <remarks>
		/// The Resources property is populated with the details of the resources received when listing resources using ListResources. An AzureFileResource has the following properties:
		/// 
		/// - Name
		/// The name of the resource.
		///
		/// - Path
		/// The name of the resource path.
		///
		/// - Share
		/// The name of the share the resource resides in.
		///
		/// - ResourceType
		/// The type of resource (file or folder).
		///
		/// - ModifiedTime
		/// The last modified time.
		///
		/// - Size
		/// The size of the resource.
		///
		/// - ETag
		/// The ETag of the resource.
		/// </remarks>
		[Category("AzureFile")]
		[Description("A collection of resources.")]
		public AzureFileResourceList Resources {
			get {
				try { return new AzureFileResourceList(obj.ah(), true); }
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// Selects a share.
		/// </summary>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("Selects a share.")]
		public string Share {
			get {
				try { return obj.ai(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.n(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A marker indicating what page of shares to return next.
		/// </summary>
		/// <remarks>
		/// Set this property to the empty string to start with the first set of results.
		/// </remarks>
		[DefaultValue("")]
		[Category("AzureFile")]
		[Description("A marker indicating what page of shares to return next.")]
		public string ShareMarker {
			get {
				// An empty marker starts listing from the first page. After each listing, the
				// value left here is used to request the next page of shares.
				try { return obj.ak(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.o(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// A collection of shares.
		/// </summary>
		/// <remarks>
		/// The Shares property is populated with the details of the shares received when listing shares using ListShares. An AzureFileShare has the following properties:
		/// 
		/// - Name
		/// The name of the share.
		///
		/// - ModifiedTime
		/// The last modified time of the share.
		///
		/// - ETag
		/// The ETag of the share resource.
		///
		/// - Quota
		/// The quota in gigabytes for the share resource.
		/// </remarks>
		[Category("AzureFile")]
		[Description("A collection of shares.")]
		public AzureFileShareList Shares {
			get {
				try { return new AzureFileShareList(obj.al(), true); }
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		[Category("AzureFile")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					nsoftware.core.ics200fl e_ = (nsoftware.core.ics200fl)(obj.e6());
					// A new Certificate wrapper is created on each read, and a null from obj is
					// returned as null.
					return e_ == null ? null : new Certificate(e_);
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try {
					((ics200ep)obj).b(value == null ? null : value.Unwrap());
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]

		private bool ShouldSerializeSSLAcceptServerCert() {
			return this.SSLAcceptServerCert != null;
		}
		/// <summary>
		/// The certificate to be used during SSL negotiation.
		/// </summary>
		[Category("AzureFile")]
		[Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					nsoftware.core.ics200fl e_ = (nsoftware.core.ics200fl)(obj.cl());
					return e_ == null ? null : new Certificate(e_);
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try {
					obj.cm(value == null ? null : value.Unwrap());
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]

		private bool ShouldSerializeSSLCert() {
			return this.SSLCert != null;
		}
		/// <summary>
		/// The server certificate for the last established connection.
		/// </summary>
		/// <remarks>
		/// This is a read-only property.
		///
		/// This property contains information indicating the certificate provided by the server when connecting. The information is only available
		/// after a connection has been established.
		/// </remarks>
		[Category("AzureFile")]
		[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get {
				try {
					nsoftware.core.ics200fl e_ = (nsoftware.core.ics200fl)(obj.e9());
					return e_ == null ? null : new Certificate(e_);
				} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]

		private bool ShouldSerializeSSLServerCert() {
			// SSLServerCert is read-only and describes the last connection, so it is never
			// serialized.
			return false;
		}
		/// <summary>
		/// The byte offset from which to start the upload or download.
		/// </summary>
		/// <remarks>
		/// This property indicates where to begin a download or an upload within a file. 
		/// When downloading a document this parameter indicates where to start downloading from. 
		/// When uploading a document this parameter indicates where to start writing to on the remote file. 
		/// </remarks>
		[DefaultValue(0L)]
		[Category("AzureFile")]
		[Description("The byte offset from which to start the upload or download.")]
		public long StartByte {
			get {
				try { return obj.cm(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.c(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>A timeout for the component.</summary>
		[DefaultValue(60)]
		[Category("AzureFile")]
		[Description("A timeout for the component.")]
		public int Timeout {
			get {
				try { return obj.f5(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.cx(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}

		/// <summary>
		/// Whether to use SSL/TLS when connecting.
		/// </summary>
		/// <remarks>
		/// Set this property to True to connect over SSL/TLS, or False to connect without them.
		/// </remarks>
		[DefaultValue(true)]
		[Category("AzureFile")]
		[Description("Whether to use SSL/TLS when connecting.")]
		public bool UseSSL {
			get {
				try { return obj.am(); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
			set {
				try { obj.b(value); } 
				catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
			}
		}
		#endregion
		#region Public Methods

		/// <summary>
		/// Aborts an in-progress copy file request.
		/// </summary>
		/// <remarks>
		/// Call this method to abort an in-progress copy file operation.  Use copyId to identify the operation to abort.
		/// </remarks>
		/// <param name="destFilePath">The path of the destination file in the destination share.</param>
		/// <param name="copyId">The id for the file copy operation to abort.</param>
		public void AbortCopy(string destFilePath, string copyId) {
			// The runtime-key step runs at most once per instance. Once it has completed, rtk_pass
			// stays true, and every method below repeats the same guard before calling obj.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// Component errors surface to callers as ZenleRixAzurefileException.
				obj.b(destFilePath, copyId);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Aborts an in-progress copy file request.</summary>
        public Task AbortCopyAsync(string destFilePath, string copyId) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			// Only one asynchronous call may run at a time on an instance. A non-empty
			// asyncMethodName marks a call in flight, and a second call throws here before any
			// task starts. Every Async method below keeps this rule the same way.
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "AbortCopyAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.b(destFilePath, copyId);
				}
				catch (nsoftware.core.ics200ee e) {
					// The component error is captured here rather than rethrown, so the returned
					// Task always completes without a fault. Callers learn of a failure only
					// through the ErrorCode and Description of the completed event. If no handler
					// is attached, the failure is never reported.
					eo = e;
				}
				finally {
					// The busy marker is cleared before AbortCopyCompleted fires. A handler can
					// therefore start the next asynchronous call from inside the completion event
					// without hitting the in-flight check.
					this.asyncMethodName = "";
					if (this.AbortCopyCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.AbortCopyCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Add a new metadata item for a share or file.
		/// </summary>
		public void AddMetadata(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.c(name, value);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Add a new metadata item for a share or file.</summary>
        public Task AddMetadataAsync(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "AddMetadataAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.c(name, value);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.AddMetadataCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.AddMetadataCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Adds a query param to be used in the request to the Azure API.
		/// </summary>
		/// <remarks>
		/// Calling this method will add a query param to the Azurefile component's QueryParams collection that will be used in the next request.
		/// </remarks>
		/// <param name="name">The name of the param. It should not be URL-encoded.</param>
		/// <param name="value">The value for the param. It should not be URL-encoded.</param>
		public void AddQueryParam(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.d(name, value);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Adds a query param to be used in the request to the Azure API.</summary>
        public Task AddQueryParamAsync(string name, string value) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "AddQueryParamAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.d(name, value);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.AddQueryParamCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.AddQueryParamCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Clears a range of bytes in a file.
		/// </summary>
		public void ClearRange(string filePath, long first, long last) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.a(filePath, first, last);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Clears a range of bytes in a file.</summary>
        public Task ClearRangeAsync(string filePath, long first, long last) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "ClearRangeAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.a(filePath, first, last);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.ClearRangeCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.ClearRangeCompleted(this, args);
					}
				}
			});
		}
		/// <summary>
		/// Sets or retrieves a configuration setting.
		/// </summary>
		/// <remarks>
		/// Calling the method with a configuration string (or keyword) will return the current value of that configuration setting.
		/// The syntax for setting a configuration value is config("configurationString=value").
		/// 
		/// Special Values
		/// 
		/// NodeID
		/// This configuration setting returns the unique identifying string for a single instance of a machine.
		/// 
		/// BuildInfo
		/// This configuration setting returns the build number of the component.
		/// 
		/// LicenseInfo
		/// This configuration setting returns the details of the license.
		/// 
		///</remarks>
		/// <param name="configurationString">A string containing a keyword or a keyword=value pair.</param>
		/// <returns>The value of the configuration setting.</returns>
		public string Config(string configurationString) {
			// NodeID, BuildInfo and LicenseInfo are answered before the runtime-key step and
			// without touching obj. They work even when no other setting can be read. The
			// comparisons are exact and case-sensitive.
			if (configurationString == (string) ("NodeID")) {
				return nsoftware.core.ics200ek.a();
			}
			if (configurationString == (string) ("BuildInfo")) {
				return "20.0.7803";
			}
			if (configurationString == (string) ("LicenseInfo")) {
                return ics200b.a(64, typeof(Azurefile), this.rtk, "");
			}
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			// Any other keyword, or keyword=value pair, goes to obj. Component errors come back as
			// ZenleRixAzurefileException.
			try {
				return obj.b0(configurationString);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}

		/// <summary>
		/// Copies a file within Azure.
		/// </summary>
		/// <remarks>
		/// This method can be used to copy a file within a share or across shares.
		/// </remarks>
		/// <param name="fromFilePath">The path of the source file.</param>
		/// <param name="toFilePath">The path of the destination file.</param>
		/// <param name="toShare">The share that contains the destination file. This may be the same or a different share from the source file.</param>
		public string CopyFile(string fromFilePath, string toFilePath, string toShare) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				return  obj.a(fromFilePath, toFilePath, toShare);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Copies a file within Azure.</summary>
        public Task<string> CopyFileAsync(string fromFilePath, string toFilePath, string toShare) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "CopyFileAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				// ret__ stays null when the copy fails. The task therefore resolves to null, and
				// the error details appear only in CopyFileCompleted.
				string ret__ = null;
				try {
					ret__ = obj.a(fromFilePath, toFilePath, toShare);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.CopyFileCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.CopyFileCompleted(this, args);
					}
				}
				return ret__;
			});
		}

		/// <summary>
		/// Creates a new file in the specified share.
		/// </summary>
		/// <remarks>
		/// This method creates a file of the given length in the selected share.  Use UploadFile or PutRange to set the file contents.
		/// </remarks>
		/// <param name="newFilePath">The path of the file to create.</param>
		/// <param name="fileLength">The length of the file to create, in bytes.</param>
		public string CreateFile(string newFilePath, long fileLength) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				return  obj.a(newFilePath, fileLength);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Creates a new file in the specified share.</summary>
        public Task<string> CreateFileAsync(string newFilePath, long fileLength) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "CreateFileAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				// ret__ stays null on failure, so awaiting the task yields null instead of an
				// exception.
				string ret__ = null;
				try {
					ret__ = obj.a(newFilePath, fileLength);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.CreateFileCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.CreateFileCompleted(this, args);
					}
				}
				return ret__;
			});
		}

		/// <summary>
		/// Creates a new folder in the selected share.
		/// </summary>
		/// <remarks>
		/// This method creates a new folder under the selected share. To select a share, use Share.
		/// </remarks>
		/// <param name="newFolderPath">The path of the new folder within the share.</param>
		public string CreateFolder(string newFolderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				return  obj.p(newFolderPath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Creates a new folder in the selected share.</summary>
        public Task<string> CreateFolderAsync(string newFolderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "CreateFolderAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				// ret__ stays null on failure, so awaiting the task yields null instead of an
				// exception.
				string ret__ = null;
				try {
					ret__ = obj.p(newFolderPath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.CreateFolderCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.CreateFolderCompleted(this, args);
					}
				}
				return ret__;
			});
		}

		/// <summary>
		/// Creates the share specified in Share.
		/// </summary>
		public void CreateShare() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.an();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Creates the share specified in Share.</summary>
        public Task CreateShareAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "CreateShareAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.an();
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.CreateShareCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.CreateShareCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Deletes a file from a share in Azure.
		/// </summary>
		/// <remarks>
		/// This method deletes the file specified by filePath.
		/// </remarks>
		/// <param name="filePath">The path of the file to delete.</param>
		public void DeleteFile(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.q(filePath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Deletes a file from a share in Azure.</summary>
        public Task DeleteFileAsync(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "DeleteFileAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.q(filePath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.DeleteFileCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.DeleteFileCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Deletes a folder.
		/// </summary>
		/// <remarks>
		/// This method deletes a folder from a share in Azure.
		/// </remarks>
		/// <param name="folderPath">The path of the folder.</param>
		public void DeleteFolder(string folderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.r(folderPath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Deletes a folder.</summary>
        public Task DeleteFolderAsync(string folderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "DeleteFolderAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.r(folderPath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.DeleteFolderCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.DeleteFolderCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Deletes an existing share in Azure.
		/// </summary>
		public void DeleteShare() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.ao();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Deletes an existing share in Azure.</summary>
        public Task DeleteShareAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "DeleteShareAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.ao();
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.DeleteShareCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.DeleteShareCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Downloads a file.
		/// </summary>
		/// <remarks>
		/// This method downloads the selected file. Data can be accessed using the LocalFile, ResourceDataB or ResourceData properties.
		/// </remarks>
		/// <param name="filePath">The path of the file to download.</param>
		public void DownloadFile(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.s(filePath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Downloads a file.</summary>
        public Task DownloadFileAsync(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "DownloadFileAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.s(filePath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.DownloadFileCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.DownloadFileCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Get metadata information for a specified file.
		/// </summary>
		public void GetFileInfo(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.t(filePath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Get metadata information for a specified file.</summary>
        public Task GetFileInfoAsync(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "GetFileInfoAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.t(filePath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.GetFileInfoCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.GetFileInfoCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Gets the metadata for an existing folder.
		/// </summary>
		/// <remarks>
		/// This method gets the metadata for an existing folder in a share. The metadata is available in the Metadata collection.
		/// </remarks>
		/// <param name="folderPath">The path of the folder to retrieve metadata for.</param>
		public void GetFolderInfo(string folderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.u(folderPath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Gets the metadata for an existing folder.</summary>
        public Task GetFolderInfoAsync(string folderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "GetFolderInfoAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.u(folderPath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.GetFolderInfoCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.GetFolderInfoCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Creates a shared access signature and access URL for a resource.
		/// </summary>
		/// <remarks>
		/// This method creates a shared access URL, and shared access signature for a given resource using the AccessKey and
		/// Account properties defined in the Azurefile instance.
		/// </remarks>
		/// <param name="filePath">The file path of the file to reference.</param>
		/// <param name="permissions">Valid permissions to set on the shared access signature (valid values: r, w, d, l).</param>
		/// <param name="startTime">The start time to set on the shared access signature (optional).</param>
		/// <param name="expiryTime">The expiry time to set on the shared access signature.</param>
		public string GetLink(string filePath, string permissions, string startTime, string expiryTime) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				return  obj.a(filePath, permissions, startTime, expiryTime);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Creates a shared access signature and access URL for a resource.</summary>
        public Task<string> GetLinkAsync(string filePath, string permissions, string startTime, string expiryTime) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "GetLinkAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				// ret__ stays null on failure, so the awaited link is null and the reason is
				// reported only through GetLinkCompleted.
				string ret__ = null;
				try {
					ret__ = obj.a(filePath, permissions, startTime, expiryTime);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.GetLinkCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.GetLinkCompleted(this, args);
					}
				}
				return ret__;
			});
		}

		/// <summary>
		/// Gets a set of byte ranges and updates the Ranges property.
		/// </summary>
		/// <remarks>
		/// This method retrieves a list of valid byte ranges for a file and populates the Ranges property.
		/// </remarks>
		/// <param name="filePath">The path of the file to get the ranges for.</param>
		public void GetRanges(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.v(filePath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Gets a set of byte ranges and updates the Ranges property.</summary>
        public Task GetRangesAsync(string filePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "GetRangesAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.v(filePath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.GetRangesCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.GetRangesCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Gets a share's metadata and properties.
		/// </summary>
		public void GetShareInfo() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.ap();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Gets a share's metadata and properties.</summary>
        public Task GetShareInfoAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "GetShareInfoAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.ap();
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.GetShareInfoCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.GetShareInfoCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Interrupts the current method.
		/// </summary>
		/// <remarks>
		/// When called from the Transfer event (or any other event), this method interrupts the current operation.
		/// </remarks>
		public void Interrupt() {
			// Interrupt goes through the same one-time runtime-key step as the other methods. It
			// is meant to be called from inside an event handler while an operation is running.
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.cy();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}

		/// <summary>
		/// List resources (files and folders) within a share.
		/// </summary>
		/// <remarks>
		/// This method lists the resources within a given share.  To specify a particular sub-folder path, use folderPath.
		/// </remarks>
		/// <param name="folderPath">The path of the folder within a share to list contents for. To view the root contents use the empty string.</param>
		public void ListResources(string folderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.w(folderPath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>List resources (files and folders) within a share.</summary>
        public Task ListResourcesAsync(string folderPath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "ListResourcesAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.w(folderPath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.ListResourcesCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.ListResourcesCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// List the shares owned by an account.
		/// </summary>
		/// <remarks>
		/// This method lists the shares owned by an account.
		/// </remarks>
		public void ListShares() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.aq();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>List the shares owned by an account.</summary>
        public Task ListSharesAsync() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "ListSharesAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.aq();
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.ListSharesCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.ListSharesCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Puts data in a range of bytes in a file.
		/// </summary>
		public void PutRange(string filePath, long writeOffset) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.b(filePath, writeOffset);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Puts data in a range of bytes in a file.</summary>
        public Task PutRangeAsync(string filePath, long writeOffset) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "PutRangeAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.b(filePath, writeOffset);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.PutRangeCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.PutRangeCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Resets all inputs for a method.
		/// </summary>
		/// <remarks>
		/// Call the Reset method to reset all inputs to their default values.
		/// </remarks>
		public void Reset() {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// Reset clears the inputs held by obj. Properties such as Share and LocalFile then
				// return to their defaults before the next call.
				obj.hq();
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}

		/// <summary>
		/// Resizes an existing file.
		/// </summary>
		public void ResizeFile(string filePath, long newSize) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.c(filePath, newSize);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Resizes an existing file.</summary>
        public Task ResizeFileAsync(string filePath, long newSize) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "ResizeFileAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.c(filePath, newSize);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.ResizeFileCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.ResizeFileCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Sets the output stream to where output will be downloaded.
		/// </summary>
		/// <remarks>
		/// Use this method to provide an output .Net Stream for the data you wish to download from your Azure account by calling DownloadFile.
		/// Before calling DownloadFile call this method and pass your output .Net Stream.
		/// </remarks>
		public void SetDownloadStream(System.IO.Stream downloadStream) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// The stream is wrapped and handed to obj, which keeps the wrapper for the next
				// DownloadFile. The caller still owns the stream.
				obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}

		/// <summary>
		/// Sets the quota for the selected share.
		/// </summary>
		public void SetShareQuota(int quota) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				obj.b(quota);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Sets the quota for the selected share.</summary>
        public Task SetShareQuotaAsync(int quota) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "SetShareQuotaAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.b(quota);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.SetShareQuotaCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.SetShareQuotaCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Sets the input stream to where input will be sourced when uploading a file.
		/// </summary>
		/// <remarks>
		/// Use this method to provide an input .Net Stream for the data you wish to upload to your Azure account by calling UploadFile.
		/// Before calling UploadFile call this method and pass your input .Net Stream.
		/// </remarks>
		public void SetUploadStream(System.IO.Stream uploadStream) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// The stream is wrapped and handed to obj for the next UploadFile. According to
				// the UploadFile remarks, this stream is the alternative to LocalFile and
				// ResourceDataB as the data source.
				obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}

		/// <summary>
		/// Updates the metadata for an existing share or file that has been set by a prior AddMetadata call.
		/// </summary>
		/// <remarks>
		/// The Metadata parameters should be set with the metadata to be updated.
		/// </remarks>
		public void UpdateMetadata(string path, int resourceType) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// resourceType selects the kind of resource the metadata update applies to. The
				// Metadata collection must already hold the items to send.
				obj.b(path, resourceType);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Updates the metadata for an existing share or file that has been set by a prior AddMetadata call.</summary>
        public Task UpdateMetadataAsync(string path, int resourceType) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "UpdateMetadataAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				try {
					obj.b(path, resourceType);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.UpdateMetadataCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.UpdateMetadataCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Uploads a file.
		/// </summary>
		/// <remarks>
		/// This method uploads a file to a share in Azure.  If the source file is specified by LocalFile, this must be set to a non-zero length
		/// string.
		///
		/// If you would like to source the input data from a .Net stream, set the upload stream via SetUploadStream.
		///
		/// Data for small uploads can also be specified using the ResourceDataB property.
		/// </remarks>
		/// <param name="newFilePath">The path of the new file.</param>
		public string UploadFile(string newFilePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				// The returned string comes straight from obj. In the synchronous form, a failure
				// throws instead of returning.
				return  obj.x(newFilePath);
			} catch (nsoftware.core.ics200ee e) { throw new ZenleRixAzurefileException(e); }
		}
		/// <summary>Uploads a file.</summary>
        public Task<string> UploadFileAsync(string newFilePath) {
			if (!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if (this.asyncMethodName.Length > 0) {
				throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); 
			}
			asyncMethodName = "UploadFileAsync";
			return Task.Run(() => {
				nsoftware.core.ics200ee eo = null;
				// ret__ stays null on failure, so the awaited result is null and the reason is
				// reported only through UploadFileCompleted.
				string ret__ = null;
				try {
					ret__ = obj.x(newFilePath);
				}
				catch (nsoftware.core.ics200ee e) {
					eo = e;
				}
				finally {
					this.asyncMethodName = "";
					if (this.UploadFileCompleted != null) {
						nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs args = new nsoftware.ZenleRix.AzurefileAsyncCompletedEventArgs();
						if (eo != null) {
							args._ErrorCode = eo.a();
							args._Description = eo.b();
						}
						this.UploadFileCompleted(this, args);
					}
				}
				return ret__;
			});
		}

		#endregion
		#region Internal Methods

		static Azurefile() {
		}
		#endregion
	}
}
