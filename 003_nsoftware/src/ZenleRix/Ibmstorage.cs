using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using nsoftware.core;
using System.IO;


namespace nsoftware.ZenleRix {
	/// <summary>
	///   The Ibmstorage component provides access to IBM Cloud Object Storage.
	/// </summary>
	public class Ibmstorage : System.ComponentModel.Component, nsoftware.core.IIbmstorageEvents, nsoftware.core.IS3baseEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents  {

		private ics200om obj;
		private Object syncObj;
		private string rtk;
		private bool rtk_pass;
		private object uiContext;
		private static bool IsAndroid;
		private static System.Reflection.Assembly UIAssembly;
		/// <summary>
		/// An empty key skips the license check in the main constructor. The check is then run on
		/// the first method call through the rtk_pass flag.
		/// </summary>
		public Ibmstorage() : this("")
		{

		}
		/// <summary>
		/// The context is stored after the chained constructor has finished initializing obj.
		/// </summary>
		public Ibmstorage(object context) : this("")
		{
			uiContext = context;
		}
		private String asyncMethodName = "";
		/// <summary>
		/// A non-empty key is checked right away. An empty or null key defers the check to the
		/// first method call.
		/// </summary>
		public Ibmstorage(string rtk)
		{
			// These values match the DefaultValue attributes on the properties, and Reset is
			// expected to return to the same state. An ics200ee thrown here is swallowed, so
			// construction still succeeds with whatever settings were applied before the failure.
			try
			{
				syncObj = new Object();
				obj = new ics200om(this, syncObj);
				obj.set_AccessKey("");
				obj.set_AccessPolicy(0);
				obj.set_Bucket("");
				obj.set_EncryptionAlgorithm(0);
				obj.set_FollowRedirects(0);
				obj.set_LocalFile("");
				obj.set_Overwrite(false);
				obj.set_Region("us");
				obj.set_SecretKey("");
				obj.set_Timeout(60);
						
			}
			catch(ics200ee)
			{
			}
			// rtk_pass becomes true even when DoLicenseCheck showed a trial notice, so the check
			// runs at most once per instance.
			if(rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Only obj is released here. Subscribed events are not cleared.
		/// </summary>
		private void MyDispose()
		{
 			obj.Dispose();
		}

		/// <summary>Releases unmanaged and, optionally, managed resources</summary>
		/// <param name="disposing"><c>True</c> if managed resource should be disposed; otherwise, <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			// The finally block ensures the base Component is disposed even if obj fails to
			// dispose.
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
		/// A LicenseException is turned into a call to ShowTrialDialog, and the component stays
		/// usable. Any other exception type propagates to the caller.
		/// </summary>
		private void DoLicenseCheck(){
			try
			{
				ics200b.a(79, typeof(Ibmstorage), rtk);
			}
			catch(LicenseException le)
			{
				string productname = "ZenleRix 2020 (Ibmstorage)";
				string msg =  le.Message;
				this.ShowTrialDialog(msg, productname);
				// The flag is set here as well as by callers, so the check is not repeated after a
				// failure.
				rtk_pass = true;
			}
		}

		/// <summary>
		/// This has an empty body, so a failed license check produces no visible notice.
		/// </summary>
		private void ShowTrialDialog(string error, string title) { } 

		/// <summary>Runtime License Key</summary>
		[DefaultValueAttribute(""),
		CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Runtime license key (derived automatically from the development license).")]
		public string RuntimeLicense
		{
			// Returns the stored key if one is set. Otherwise it asks ics200b for a key, ignoring
			// any exception, and returns "" rather than null when none is found.
			get
			{
				if(rtk != null && rtk.Length > 0) {
					return rtk;
				}
				try
				{
					int rtkn = 0;
					// The fetched key is cached in rtk, so later gets return it without asking
					// again.
					rtk = ics200b.a(79, typeof(Ibmstorage), ref rtkn);
				}
				catch(System.Exception)
				{
				}
				if(rtk != null) {
					return rtk;
				}
				return "";
			}
			set
			{
				// Null or empty values are ignored, so the current key is kept.
				if(value != null && value.Length > 0)
				{
					rtk = value;
				}
				// "-" is first stored by the branch above and then cleared here, which makes the
				// next get ask ics200b again.
				if (value == "-")
				{
					rtk = null;
				}
			}
		}

		
		/// <summary>About box for the component.</summary>
		[DescriptionAttribute("Information about the component. Click to visit the product web page."),
		DefaultValue("ZenleRix 2020 - www.vendor.example")]
		public string About
		{
			// The value is fixed, and the setter ignores assignments. The setter is present only
			// so designers can show the property.
			get { return "ZenleRix 2020 [Build 7803]"; }
			set { }
		}
		
		#region IBMStorage Events

		/// <summary>
		///   Fires once for each bucket returned when listing buckets.
		/// </summary>
		/// <remarks>
		///   The OnBucketList event is fired once for each bucket included in the response of a list request.
		///   Name and creation date information is provided, along with the canonical ID and display name of the owner.
		/// </remarks>
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event OnBucketListHandler OnBucketList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
		// Event args are built only when there is a subscriber, so an event with no subscribers
		// costs nothing per call. Every Fire method follows this pattern.
		if (OnBucketList != null) {
			IbmstorageBucketListEventArgs e = new IbmstorageBucketListEventArgs();
			e.Charset = obj.get_Charset();
			e._BucketName = bucketName;
			e._CreationDate = creationDate;
			e._OwnerId = ownerId;
			e._OwnerName = ownerName;

			// An exception thrown by a handler does not escape into the transfer code. It is
			// wrapped with error code -1, raised through OnError, and then passed to obj.error.
			try {
				OnBucketList(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fired when a document finishes transferring.
		/// </summary>
		/// <remarks>
		///   This event is fired when the component is done transferring an individual file / object.
		/// </remarks>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
		if (OnEndTransfer != null) {
			IbmstorageEndTransferEventArgs e = new IbmstorageEndTransferEventArgs();
			e.Charset = obj.get_Charset();
			e._Direction = direction;

			try {
				OnEndTransfer(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Information about errors during data delivery.
		/// </summary>
		/// <remarks>
		///   The <i>ErrorCode</i> and <i>Description</i> parameters indicate the error that occurred.
		///   <i>ErrorCode</i> contains an error code and <i>Description</i> contains a textual description of the error.
		/// </remarks>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// Unlike the other Fire methods, a handler exception here is not sent to ReportEventError.
		/// Doing so would re-enter OnError from its own handler.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
		if (OnError != null) {
			IbmstorageErrorEventArgs e = new IbmstorageErrorEventArgs();
			e.Charset = obj.get_Charset();
			e._ErrorCode = errorCode;
			e._Description = description;

			try {
				OnError(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires after each part in an automatic multipart upload is complete.
		/// </summary>
		/// <remarks>
		///   This event reports the completion of a part as part of an automatic multipart upload.
		/// </remarks>
		[Description("Fires after each part in an automatic multipart upload is complete.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
		if (OnFragmentComplete != null) {
			IbmstorageFragmentCompleteEventArgs e = new IbmstorageFragmentCompleteEventArgs();
			e.Charset = obj.get_Charset();
			e._FragmentNumber = fragmentNumber;
			e._FragmentCount = fragmentCount;
			e._Interrupt = interrupt[0];

			try {
				OnFragmentComplete(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
			// This copy-back runs even when the handler threw, so an interrupt set before the
			// throw still takes effect.
			interrupt[0] = e._Interrupt;
		}
		}

		/// <summary>
		///   Fired every time a header line comes in.
		/// </summary>
		/// <remarks>
		///   The component fires the Header event to report HTTP headers as they are received from the server.
		/// </remarks>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
		if (OnHeader != null) {
			IbmstorageHeaderEventArgs e = new IbmstorageHeaderEventArgs();
			e.Charset = obj.get_Charset();
			e._Field = field;
			e._Value = value;

			try {
				OnHeader(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires once for each log message.
		/// </summary>
		/// <remarks>
		///   This event fires once for each log message generated by the component.
		///   Log messages may contain sensitive information.
		/// </remarks>
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
		if (OnLog != null) {
			IbmstorageLogEventArgs e = new IbmstorageLogEventArgs();
			e.Charset = obj.get_Charset();
			e._LogLevel = logLevel;
			e._Message = message;
			e._LogType = logType;

			try {
				OnLog(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires once for each metadata item returned when object information and metadata is retrieved.
		/// </summary>
		/// <remarks>
		///   The OnMetadataList event is fired once for each metadata item included in the response of a list request.
		/// 
		/// </remarks>
		[Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
		public event OnMetadataListHandler OnMetadataList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string name, string value) {
		if (OnMetadataList != null) {
			IbmstorageMetadataListEventArgs e = new IbmstorageMetadataListEventArgs();
			e.Charset = obj.get_Charset();
			e._Name = name;
			e._Value = value;

			try {
				OnMetadataList(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires once for each object, object version, or multipart upload returned when listing such items.
		/// </summary>
		/// <remarks>
		///   The OnObjectList event is fired once for each object included in the response of a list request.
		///   Information on the ETag, size, and owner are provided as applicable.
		/// 
		/// </remarks>
		[Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
		public event OnObjectListHandler OnObjectList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
		if (OnObjectList != null) {
			IbmstorageObjectListEventArgs e = new IbmstorageObjectListEventArgs();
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
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires once for every part returned when listing a multipart upload's parts.
		/// </summary>
		/// <remarks>
		///   The OnPartList event is fired once for each part included in the response of a list request.
		///   Note that unlike object listings, the PartNumber is also returned since it is relevant to multipart uploads.
		/// 
		/// </remarks>
		[Description("Fires once for every part returned when listing a multipart upload's parts.")]
		public event OnPartListHandler OnPartList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
		if (OnPartList != null) {
			IbmstoragePartListEventArgs e = new IbmstoragePartListEventArgs();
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
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the PartList event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires once for each common prefix returned when listing objects.
		/// </summary>
		/// <remarks>
		///   The OnPrefixList event is fired once for each common prefix included in the response of a list request.
		/// </remarks>
		[Description("Fires once for each common prefix returned when listing objects.")]
		public event OnPrefixListHandler OnPrefixList;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string prefix) {
		if (OnPrefixList != null) {
			IbmstoragePrefixListEventArgs e = new IbmstoragePrefixListEventArgs();
			e.Charset = obj.get_Charset();
			e._Prefix = prefix;

			try {
				OnPrefixList(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fires during an upload or download to indicate transfer progress.
		/// </summary>
		/// <remarks>
		///   The OnProgress event is fired during the execution of CreateObject, GetObject, or UploadPart.
		///   The Progress event is fired every time a block of bytes is successfully transferred (sent or received) by the transport layer.
		/// </remarks>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
		if (OnProgress != null) {
			IbmstorageProgressEventArgs e = new IbmstorageProgressEventArgs();
			e.Charset = obj.get_Charset();
			e._Direction = direction;
			e._BytesTransferred = bytesTransferred;
			e._TotalBytes = totalBytes;
			e._PercentDone = percentDone;

			try {
				OnProgress(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fired after the server presents its certificate to the client.
		/// </summary>
		/// <remarks>
		///   This event is fired when a secure connection is being established. The certificate data and information about the certificate is
		///   passed to the event handler for examination.
		/// 
		///   The Accept parameter signals whether the server's certificate is acceptable or not.
		/// </remarks>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
		if (OnSSLServerAuthentication != null) {
			IbmstorageSSLServerAuthenticationEventArgs e = new IbmstorageSSLServerAuthenticationEventArgs();
			e.Charset = obj.get_Charset();
			e._CertEncodedB = certEncoded;
			e._CertSubject = certSubject;
			e._CertIssuer = certIssuer;
			e._Status = status;
			e._Accept = accept[0];

			try {
				OnSSLServerAuthentication(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
			// This runs after the catch, so a verdict set before a handler exception is still
			// returned.
			accept[0] = e._Accept;
		}
		}

		/// <summary>
		///   Shows the progress of the secure connection.
		/// </summary>
		/// <remarks>
		///   While connecting to the host, the component fires this event with an informational message. These messages are purely
		///   informational; the connection can carry on a successful SSL handshake and not return these events at all, or it may return many different ones.
		///   The event is fired with different messages depending on the state of the connection.
		/// </remarks>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
		if (OnSSLStatus != null) {
			IbmstorageSSLStatusEventArgs e = new IbmstorageSSLStatusEventArgs();
			e.Charset = obj.get_Charset();
			e._Message = message;

			try {
				OnSSLStatus(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fired when a document starts transferring (after the headers).
		/// </summary>
		/// <remarks>
		///   This event is fired when the component starts transferring a file.
		/// </remarks>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
		if (OnStartTransfer != null) {
			IbmstorageStartTransferEventArgs e = new IbmstorageStartTransferEventArgs();
			e.Charset = obj.get_Charset();
			e._Direction = direction;

			try {
				OnStartTransfer(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		/// <summary>
		///   Fired while a document transfers (delivers document).
		/// </summary>
		/// <remarks>
		///   The Text and PercentDone parameters contain the newly
		///   delivered part of the document, and the percent of the
		///   document that has been delivered so far, respectively.
		/// </remarks>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
		if (OnTransfer != null) {
			IbmstorageTransferEventArgs e = new IbmstorageTransferEventArgs();
			e.Charset = obj.get_Charset();
			e._Direction = direction;
			e._BytesTransferred = bytesTransferred;
			e._PercentDone = percentDone;
			e._TextB = text;

			try {
				OnTransfer(this, e);
			}catch (Exception ex){
				ics200ee ie = new ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
				ReportEventError(ie);
				((ics200d9)obj).error(ie);
			}
		}
		}

		#endregion

		#region Event Support Code

		/// <summary>
		/// These args have no Charset set, unlike the args built in FireError.
		/// </summary>
		private void ReportEventError(ics200ee ce)
		{
			if (OnError != null)
			{
				IbmstorageErrorEventArgs ea =  new IbmstorageErrorEventArgs();
				ea._ErrorCode = ce.a();
				ea._Description = ce.b();
				// This calls OnError directly. An exception thrown by an OnError handler here
				// propagates to the Fire method's catch block.
				OnError(this, ea);
			}
		}
		#endregion
		#region Events Fired From Receiving Object

		public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;
		public event OnAddMetadataCompletedHandler AddMetadataCompleted;
		public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;
		public event OnBucketExistsCompletedHandler BucketExistsCompleted;
		public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;
		public event OnCopyObjectCompletedHandler CopyObjectCompleted;
		public event OnCopyPartCompletedHandler CopyPartCompleted;
		public event OnCreateBucketCompletedHandler CreateBucketCompleted;
		public event OnCreateObjectCompletedHandler CreateObjectCompleted;
		public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;
		public event OnDeleteObjectCompletedHandler DeleteObjectCompleted;
		public event OnGetBucketLocationCompletedHandler GetBucketLocationCompleted;
		public event OnGetLinkCompletedHandler GetLinkCompleted;
		public event OnGetObjectCompletedHandler GetObjectCompleted;
		public event OnGetObjectInfoCompletedHandler GetObjectInfoCompleted;
		public event OnListBucketsCompletedHandler ListBucketsCompleted;
		public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;
		public event OnListObjectsCompletedHandler ListObjectsCompleted;
		public event OnListPartsCompletedHandler ListPartsCompleted;
		public event OnListVersionsCompletedHandler ListVersionsCompleted;
		public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
		public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;
		public event OnUpdateBucketACLCompletedHandler UpdateBucketACLCompleted;
		public event OnUpdateObjectACLCompletedHandler UpdateObjectACLCompleted;
		public event OnUploadPartCompletedHandler UploadPartCompleted;

		/// <summary>Gets or sets an object that can be used to synchronize access to this component.</summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public Object SyncRoot {
			// The object returned is the one obj locks on. Replacing it changes what callers must
			// lock on to coordinate with the component.
			get {
				return obj.getSyncObject();
			}
			set {
				obj.setSyncObject(value);
			}
		}
		#endregion
		#region IBMStorage Properties

		/// <summary>
		///   The access key to use for authentication.
		/// </summary>
		/// <remarks>
		///   The key is used to compute the authentication header value for the request being made.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The access key to use for authentication."),
		DefaultValue("")]
		public string AccessKey {
			get {
				try {
				     return obj.get_AccessKey();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_AccessKey( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The canned access policy to apply to a bucket or object.
		/// </summary>
		/// <remarks>
		///   This property can be used to apply a specific canned access policy to a bucket or object that is either created or updated via UpdateBucketACL or
		///   UpdateObjectACL respectively.  To make use of this property simply choose one of the valid canned access policies and the invoke the appropriate method to apply one.
		///   <ul>
		///     <li> ptPrivate - indicates the bucket or object should have private permissions, i.e., owner gets FULL_CONTROL; no one else has access rights.  This is the default</li>
		///     <li> ptPublicRead - indicates the bucket or object should have public-read permissions; no one else has write access</li>
		///     <li> ptPublicReadWrite - indicates the bucket or object should have public-read-write permissions; everyone has READ and WRITE access</li>
		///     <li> ptAuthenticatedRead - indicates the bucket or object should have authenticated-read permissions; authenticated users receive READ access</li>
		///     <li> ptBucketOwnerRead - indicates the bucket or object should have bucket-owner-read permissions; object owner receives FULL_CONTROL; the bucket owner receives READ access</li>
		///     <li> ptBucketOwnerFullControl - indicates the bucket or object should have bucket-owner-full-control permissions; object owner receives FULL_CONTROL; the bucket owner receives FULL_CONTROL</li>
		///   </ul>
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The canned access policy to apply to a bucket or object."),
		DefaultValue(IbmstorageAccessPolicies.ptPrivate)]
		public IbmstorageAccessPolicies AccessPolicy {
			get {
				try {
				     return (IbmstorageAccessPolicies) obj.get_AccessPolicy();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_AccessPolicy( (int) value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Selects a bucket.
		/// </summary>
		/// <remarks>
		///   This property selects a bucket for the requests that will be performed.
		/// 
		///   Note: Requests will fail if the specified bucket does not exist.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Selects a bucket."),
		DefaultValue("")]
		public string Bucket {
			get {
				try {
				     return obj.get_Bucket();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_Bucket( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A collection of buckets.
		/// </summary>
		/// <remarks>
		///   This collection is populated after a successful ListBuckets request and contains information about each bucket that was listed.
		/// 
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A collection of buckets.")]
		public S3BucketList Buckets {
			get {
				try {
				     // Each get builds a new wrapper around obj's list, so the returned value
				     // reflects the latest ListBuckets response each time it is read.
				     return new S3BucketList(obj.get_Buckets(), true);
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Content disposition to send for an object.
		/// </summary>
		/// <remarks>
		///   This property indicates what content disposition is expected for a given object.  This value will be returned if the object is ever fetched publically through a browser instead.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Content disposition to send for an object."),
		DefaultValue("")]
		public string ContentDisposition {
			get {
				try {
				     return obj.get_ContentDisposition();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_ContentDisposition( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Content type to send for an object.
		/// </summary>
		/// <remarks>
		///   This property indicates what content type is expected for a given object.  This value will be returned if the object is ever fetched publically through a browser instead.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Content type to send for an object."),
		DefaultValue("")]
		public string ContentType {
			get {
				try {
				     return obj.get_ContentType();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_ContentType( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The encryption algorithm.
		/// </summary>
		/// <remarks>
		///   This property determines the algorithm of encryption we are to use when encrypting the file.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The encryption algorithm."),
		DefaultValue(IbmstorageEncryptionAlgorithms.eaAES)]
		public IbmstorageEncryptionAlgorithms EncryptionAlgorithm {
			get {
				try {
				     return (IbmstorageEncryptionAlgorithms) obj.get_EncryptionAlgorithm();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_EncryptionAlgorithm( (int) value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The encryption password.
		/// </summary>
		/// <remarks>
		///   This property sets up the encryption password for encrypting a local file before it is uploaded to the server. If this property is not set, no encryption occurs when uploading a file and there will be no decryption when downloading. If set, then the component will apply the selected EncryptionAlgorithm to the file.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The encryption password."),
		DefaultValue("")]
		public string EncryptionPassword {
			get {
				try {
				     return obj.get_EncryptionPassword();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_EncryptionPassword( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A set of properties related to firewall access.
		/// </summary>
		/// <remarks>
		///   This property includes several fields related to firewall access.
		///   The Firewall properties are listed below. If a firewall is being used, set
		///   the appropriate properties to connect through the firewall.
		///   <ul>
		///   	<li>FirewallAutoDetect</li>
		///   	<li>FirewallType</li>
		///   	<li>FirewallHost</li>
		///   	<li>FirewallPassword</li>
		///   	<li>FirewallPort</li>
		///   	<li>FirewallUser</li>
		///   </ul>
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A set of properties related to firewall access.")]
		public Firewall Firewall {
			get {
				try {
					ics200em val = obj.get_Firewall();
				     // A null from obj is passed through as null rather than wrapped in an empty
				     // Firewall.
				     return (val == null ? null : new Firewall(val));
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					// Assigning null clears the firewall settings in obj instead of throwing.
					obj.set_Firewall(value == null ? null : value.Unwrap());
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		/// <summary>
		/// The designer serializes Firewall only when obj reports a value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return this.Firewall != null; }

		/// <summary>
		///   Determines what happens when the server issues a redirect.
		/// </summary>
		/// <remarks>
		///   FollowRedirects specifies what should happen when the destination server issues a redirect in response to receiving your HTTP request.
		///   Here is a list of the possible settings:
		///   <ul>
		///     <li> frNever - This is the default setting and the most secure one. The component will never follow the location specified by the Location header.</li>
		///     <li> frSameScheme - Redirects are followed only if the URL in the Location header uses the same scheme (http or https) as the original requested URL.</li>
		///     <li> frAlways - All redirects are followed, which means that the component will follow the location specified by the Location header, regardless of the scheme of the URL.</li>
		///   </ul>
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Determines what happens when the server issues a redirect."),
		DefaultValue(IbmstorageFollowRedirects.frNever)]
		public IbmstorageFollowRedirects FollowRedirects {
			get {
				try {
				     return (IbmstorageFollowRedirects) obj.get_FollowRedirects();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_FollowRedirects( (int) value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The current status of the component.
		/// </summary>
		/// <remarks>
		///   This property indicates whether the component is busy or is ready to begin another operation.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The current status of the component."),
		DefaultValue(true)]
		public bool Idle {
			get {
				try {
				     return obj.get_Idle();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The location of the local file.
		/// </summary>
		/// <remarks>
		///   This property indicates a local file location that will be used for either the download or the upload of object data.  Note that using this property is an alternative to the use of the ObjectData property.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The location of the local file."),
		DefaultValue("")]
		public string LocalFile {
			get {
				try {
				     return obj.get_LocalFile();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_LocalFile( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
		/// </summary>
		/// <remarks>
		///   This property specifies the local host name or IP address to use when connecting to the destination host.  If this property is left unspecified, the local interface will be chosen automatically.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The name of the local host or user-assigned IP interface through which connections are initiated or accepted."),
		DefaultValue("")]
		public string LocalHost {
			get {
				try {
				     return obj.get_LocalHost();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_LocalHost( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A collection of metadata items.
		/// </summary>
		/// <remarks>
		///   This collection is populated after a successful GetObjectInfo request and contains information about each metadata item that was listed.
		/// 
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A collection of metadata items.")]
		public S3MetadataList Metadata {
			get {
				try {
				     return new S3MetadataList(obj.get_Metadata(), false);
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The data that was downloaded, or that should be uploaded.
		/// </summary>
		/// <remarks>
		///   Use the GetObject method to download the contents of an object to this property.  Use the CreateObject method to create a new object located on the server.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The data that was downloaded, or that should be uploaded.")]
		public byte[] ObjectDataB {
			get {
				try {
				     return obj.get_ObjectData();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					// The array is cloned, so later changes the caller makes to it do not alter
					// the data to be uploaded. A null value is passed through unchanged.
					obj.set_ObjectData( value == null ? null : (byte[]) value.Clone() );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		/// <summary>
		///   The data that was downloaded, or that should be uploaded.
		/// </summary>
		/// <remarks>
		///   Use the GetObject method to download the contents of an object to this property.  Use the CreateObject method to create a new object located on the server.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The data that was downloaded, or that should be uploaded."),
		DefaultValue("")]
		public string ObjectData {
			// This is the same data as ObjectDataB, decoded with the component's Charset. Binary
			// objects may not round-trip through this string form.
			get {
				try {
				     return Tools.BytesToString(obj.get_ObjectData(), obj.get_Charset());
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					// The string is encoded with the current Charset. Changing Charset afterwards
					// does not re-encode data that is already stored.
					obj.set_ObjectData( Tools.StringToBytes(value, obj.get_Charset()) );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		/// <summary>
		/// Only the bytes from offset through offset+length are stored. For example, offset 2 and
		/// length 3 store value[2..4].
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				obj.set_ObjectData( Tools.ToByteArray(value, offset, length) );
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   The delimiter string to use when listing objects.
		/// </summary>
		/// <remarks>
		///   This property is used to indicate the delimiter to use when listing objects in a bucket.
		/// 
		///   If the ObjectDelimiter is set to "/", the OnObjectList event will only fire for files and the OnPrefixList event will only fire for folders.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The delimiter string to use when listing objects."),
		DefaultValue("")]
		public string ObjectDelimiter {
			get {
				try {
				     return obj.get_ObjectDelimiter();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_ObjectDelimiter( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A marker indicating what page of objects to return next.
		/// </summary>
		/// <remarks>
		///   This property is used to indicate a point in the listing of objects that should be returned next.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A marker indicating what page of objects to return next."),
		DefaultValue("")]
		public string ObjectMarker {
			get {
				try {
				     return obj.get_ObjectMarker();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_ObjectMarker( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A prefix used to restrict the results returned when listing objects.
		/// </summary>
		/// <remarks>
		///   This property is used to indicate a prefix that should be applied when listing objects within a bucket.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A prefix used to restrict the results returned when listing objects."),
		DefaultValue("")]
		public string ObjectPrefix {
			get {
				try {
				     return obj.get_ObjectPrefix();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_ObjectPrefix( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A collection of objects.
		/// </summary>
		/// <remarks>
		///   This collection is populated after a successful ListObjects request and contains information about each object that was listed.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A collection of objects.")]
		public S3ObjectList Objects {
			get {
				try {
				     return new S3ObjectList(obj.get_Objects(), true);
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Other headers as determined by the user (optional).
		/// </summary>
		/// <remarks>
		///   This property includes any other headers other than the standard ContentDisposition or ContentType.  To add multiple headers, just use a CRLF to append them.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Other headers as determined by the user (optional)."),
		DefaultValue("")]
		public string OtherHeaders {
			get {
				try {
				     return obj.get_OtherHeaders();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_OtherHeaders( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Determines if local files are overwritten.
		/// </summary>
		/// <remarks>
		///   If this property is true, the component overwrites local files with the same name that are specified for download.
		///   If this property is false (the default), the component will raise an error if a local file with the specified name already exists.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Determines if local files are overwritten."),
		DefaultValue(false)]
		public bool Overwrite {
			get {
				try {
				     return obj.get_Overwrite();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_Overwrite( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Collection of headers returned from the last request.
		/// </summary>
		/// <remarks>
		///   This property is populated after the component has executed a request and the HTTP response headers have been received.
		///   It is a <see cref="nsoftware.ZenleRix.HeaderList">HeaderList</see> collection, with each Header representing a header line in the response.
		///   Each Header has a Field and a Value.
		///   The Field is the name of the header (e.g. "Content-Type", or "Expires"), and the Value is the value of that header.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders {
			get {
				try {
				     return new HeaderList(obj.get_ParsedHeaders(), true);
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A marker indicating what page of parts to return next.
		/// </summary>
		/// <remarks>
		///   This property is used to indicate a point in the listing of parts that should be returned next.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A marker indicating what page of parts to return next."),
		DefaultValue("")]
		public string PartMarker {
			get {
				try {
				     return obj.get_PartMarker();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_PartMarker( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A collection of multipart upload parts.
		/// </summary>
		/// <remarks>
		///   This collection is populated after a successful ListParts request and contains information about each part that was listed.
		/// 
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A collection of multipart upload parts.")]
		public S3PartList Parts {
			get {
				try {
				     return new S3PartList(obj.get_Parts(), true);
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A set of properties related to proxy access.
		/// </summary>
		/// <remarks>
		///   This property includes several fields related to proxy access.
		///   The Proxy properties are listed below. If a proxy is being used, set
		///   the appropriate properties to connect through the proxy.
		///   <ul>
		///   	<li>AuthScheme</li>
		///   	<li>Password</li>
		///   	<li>Port</li>
		///   	<li>Server</li>
		///   	<li>SSL</li>
		///   	<li>User</li>
		///   </ul>
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A set of properties related to proxy access.")]
		public Proxy Proxy {
			get {
				try {
					ics200ey val = obj.get_Proxy();
				     // A null from obj becomes null here, and is not replaced by an empty Proxy.
				     return (val == null ? null : new Proxy(val));
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_Proxy(value == null ? null : value.Unwrap());
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return this.Proxy != null; }

		/// <summary>
		///   Additional query parameters to be included in the request.
		/// </summary>
		/// <remarks>
		///   The QueryParams collection is a set of key-value string pairs that will be included in the request to the server.
		///   To include additional query parameters, simply add them to the collection.
		/// 
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams {
			get {
				try {
				     // As with the other collection properties, each get wraps obj's current list
				     // in a new QueryParamList.
				     return new QueryParamList(obj.get_QueryParams(), false);
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The range of bytes to request.
		/// </summary>
		/// <remarks>
		///   This value indicates what range of bytes we wish to receive for an object.  Typically, this is reserved for GET requests where we only want a subset of the object.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The range of bytes to request."),
		DefaultValue("")]
		public string Range {
			get {
				try {
				     return obj.get_Range();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_Range( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The region the component will make requests against.
		/// </summary>
		/// <remarks>
		///   This property indicates the region the component will make subsequent requests against.  This value defaults to "us".
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The region the component will make requests against."),
		DefaultValue("us")]
		public string Region {
			get {
				try {
				     return obj.get_Region();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_Region( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The secret key to use for authentication.
		/// </summary>
		/// <remarks>
		///   The key is used to compute the authentication header value for the request being made.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The secret key to use for authentication."),
		DefaultValue("")]
		public string SecretKey {
			get {
				try {
				     return obj.get_SecretKey();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_SecretKey( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
		/// </summary>
		/// <remarks>
		///   SSLAcceptServerCert is intended to unconditionally accept a server provided certificate that matches the supplied one,
		///   whereas SSLCert provides the component with the client certificate used in the authentication process.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert {
			get {
				try {
					ics200fl val = obj.get_SSLAcceptServerCert();
				     return (val == null ? null : new Certificate(val));
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_SSLAcceptServerCert(value == null ? null : value.Unwrap());
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null; }

		/// <summary>
		///   The certificate to be used during SSL negotiation.
		/// </summary>
		/// <remarks>
		///   This property allows the client to choose which certificate will be presented to the server as part of the authentication process.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert {
			get {
				try {
					ics200fl val = obj.get_SSLCert();
				     return (val == null ? null : new Certificate(val));
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_SSLCert(value == null ? null : value.Unwrap());
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null; }

		/// <summary>
		///   The server certificate for the last established connection.
		/// </summary>
		/// <remarks>
		///   The server certificate for the last established connection, or null if no connection has yet been established.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The server certificate for the last established connection.")]
		public Certificate SSLServerCert {
			get {
				try {
					ics200fl val = obj.get_SSLServerCert();
				     return (val == null ? null : new Certificate(val));
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		/// <summary>
		/// SSLServerCert has no setter and comes from the last connection, so it is never written
		/// out by the designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary>
		///   The byte offset from which to resume the upload or download.
		/// </summary>
		/// <remarks>
		///   This property contains the byte offset at which an interrupted transfer should be resumed.  This can be useful in resuming an upload or download that was previously interrupted, or when attempting to download only a certain portion of an object.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The byte offset from which to resume the upload or download."),
		DefaultValue(0L)]
		public long StartByte {
			get {
				try {
				     return obj.get_StartByte();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					((ics200lt) obj).set_StartByte( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A timeout for the component.
		/// </summary>
		/// <remarks>
		///   This property is used to set a timeout for each request. A value of zero indicates there is no timeout.
		/// 
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A timeout for the component."),
		DefaultValue(60)]
		public int Timeout {
			get {
				try {
				     return obj.get_Timeout();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_Timeout( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Determines which style request to use.
		/// </summary>
		/// <remarks>
		///   This property decides how we form a request. If set to true (the default), it uses virtual hosted style; otherwise, it uses path style.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Determines which style request to use."),
		DefaultValue(true)]
		public bool UseVirtualHosting {
			get {
				try {
				     return obj.get_UseVirtualHosting();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_UseVirtualHosting( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   The object version to make requests against.
		/// </summary>
		/// <remarks>
		///   This property indicates the the version ID to use for requests regarding the currently selected object.  If this value is blank, the most recent version is used.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("The object version to make requests against."),
		DefaultValue("")]
		public string VersionId {
			get {
				try {
				     return obj.get_VersionId();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_VersionId( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   Controls whether versioning is enabled for the currently selected bucket.
		/// </summary>
		/// <remarks>
		///   This property sets whether versioning is enabled for a given bucket and version references can be used.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("Controls whether versioning is enabled for the currently selected bucket."),
		DefaultValue(false)]
		public bool VersioningEnabled {
			get {
				try {
				     return obj.get_VersioningEnabled();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_VersioningEnabled( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}

		/// <summary>
		///   A marker indicating what page of object versions to return next.
		/// </summary>
		/// <remarks>
		///   This property is used to indicate a point in the listing of object versions that should be returned next.
		/// </remarks>
		[CategoryAttribute("IBMStorage"),
		DescriptionAttribute("A marker indicating what page of object versions to return next."),
		DefaultValue("")]
		public string VersionMarker {
			get {
				try {
				     return obj.get_VersionMarker();
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
			set {
				try {
					obj.set_VersionMarker( value );
				}
				catch(ics200ee ie) {
					throw new ZenleRixIbmstorageException(ie);
				}
			}
		}
		#endregion
		#region IBMStorage Methods
		/// <summary>
		///   Cancels a multipart upload.
		/// </summary>
		/// <remarks>
		///   This method will abort and remove a multipart upload that was previously started.  All parts of the upload will be deleted, that is to say, the object will not be created.
		///   If an upload to the specified object has not been initiated, an error will be returned.
		/// 
		///   To use multipart uploads, start the upload using the StartMultipartUpload method, and upload the individual parts using UploadPart.
		///   Finally, call CompleteMultipartUpload to close the upload into a single object, or call this method to cancel the upload and delete all uploaded parts.
		/// </remarks>
		public void AbortMultipartUpload(string objectName, string uploadId) {
			// Every public method runs the deferred license check once before calling obj. Errors
			// from obj surface as ZenleRixIbmstorageException.
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).abortMultipartUpload(objectName, uploadId);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task AbortMultipartUploadAsync(string objectName, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			// Only one asynchronous call may be outstanding per instance. The name of the pending
			// call is kept so that a second call fails at once with that name, before any work is
			// queued.
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			// This is set before the task is queued. A synchronous method called in the meantime
			// is not blocked by it, because only the Async methods check this name.
			asyncMethodName = "AbortMultipartUploadAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				// Only ics200ee is caught. It is reported through the Completed event, and the
				// returned task still completes normally. Any other exception faults the task.
				ics200ee exception1 = null;
				try
				{
					(obj).abortMultipartUpload(objectName, uploadId);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					// The name is cleared before the Completed handler runs, so the handler can
					// start the next asynchronous call without being refused.
					asyncMethodName = "";
					if (AbortMultipartUploadCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						// The error code and description are filled in only when the call failed.
						// On success the event args keep their defaults.
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						AbortMultipartUploadCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Adds a metadata item.
		/// </summary>
		/// <remarks>
		///   This method will add a new metadata item for use with a subsequent execution of the CreateObject, StartMultipartUpload or UploadPart methods.
		/// </remarks>
		public void AddMetadata(string name, string value) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).addMetadata(name, value);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task AddMetadataAsync(string name, string value) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddMetadataAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).addMetadata(name, value);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (AddMetadataCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						AddMetadataCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Adds a query parameter.
		/// </summary>
		/// <remarks>
		///   This method adds another query parameter to the list of query parameters that may be used with the SendCustomRequest method.
		/// </remarks>
		public void AddQueryParam(string name, string value) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).addQueryParam(name, value);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "AddQueryParamAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).addQueryParam(name, value);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (AddQueryParamCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						AddQueryParamCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Checks for the existence of a bucket.
		/// </summary>
		/// <remarks>
		///   This method will return 'True' for a given named bucket if it exists and 'False' if it does not.
		/// </remarks>
		public bool BucketExists() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				return (obj).bucketExists();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task<bool> BucketExistsAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "BucketExistsAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				// When the call fails, the task result is the default false. Callers must check
				// the Completed event's error fields to tell a failure from a bucket that does not
				// exist.
				bool returnValue = false;
				try
				{
					returnValue = (obj).bucketExists();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (BucketExistsCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						BucketExistsCompleted(this, e);
					}
				}
				return returnValue;
			});
		}

		/// <summary>
		///   Completes a multipart upload.
		/// </summary>
		/// <remarks>
		///   This method will merge all parts of a multipart upload into a single object.  It will only succeed after all relevant parts of the upload have been uploaded.  To get a summary of the uploaded parts, use the ListParts method.
		///   If an upload to the specified object has not been initiated, an error will be returned.
		/// 
		///   To use multipart uploads, start the upload using the StartMultipartUpload method, and upload the individual parts using UploadPart.
		///   Finally, call this method to close the upload into a single object, or call AbortMultipartUpload to cancel the upload and delete all uploaded parts.
		/// </remarks>
		public void CompleteMultipartUpload(string objectName, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).completeMultipartUpload(objectName, uploadId);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task CompleteMultipartUploadAsync(string objectName, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CompleteMultipartUploadAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).completeMultipartUpload(objectName, uploadId);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (CompleteMultipartUploadCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						CompleteMultipartUploadCompleted(this, e);
					}
				}
			});
		}

		/// <summary>Returns the value of the configuration setting specified by ConfigurationString.</summary>
		/// <param name="configurationString">The configuration setting to be queried.</param>
		public string Config(string configurationString) {
			// NodeID, BuildInfo and LicenseInfo are answered before the license check, so they can
			// be queried on an unlicensed instance.
			if (configurationString == "NodeID") {
				return IPWUtils.GetIPWNodeID();
			} else if (configurationString == "BuildInfo") {
				// This value must stay consistent with the build number shown by About.
				return "20.0.7803";
			}else if (configurationString == "LicenseInfo") {
				return ics200b.a(79, typeof(Ibmstorage), rtk, "");
			}
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			try {
				return obj.config(configurationString);
			} catch (ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Copies an object to another bucket.
		/// </summary>
		/// <remarks>
		///   This method copies an object to another bucket with the name specified by the DestBucket parameter.  A name for the destination object can be specified with the DestObjectName parameter.
		/// </remarks>
		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).copyObject(srcObjectName, destBucket, destObjectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CopyObjectAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).copyObject(srcObjectName, destBucket, destObjectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (CopyObjectCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						CopyObjectCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Copies a part to a new location.
		/// </summary>
		/// <remarks>
		///   This method will perform a copy on a given portion of an object and assign it as a part of the destination multipart upload.
		/// </remarks>
		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).copyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CopyPartAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).copyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (CopyPartCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						CopyPartCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Creates a bucket.
		/// </summary>
		/// <remarks>
		///   This method creates a new bucket with the name entered in the Bucket property.  The access policy may be optionally specified as part of the request
		///   using the AccessPolicy property.
		/// </remarks>
		public void CreateBucket() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).createBucket();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task CreateBucketAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CreateBucketAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).createBucket();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (CreateBucketCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						CreateBucketCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Uploads an object.
		/// </summary>
		/// <remarks>
		///   This method uploads an object given by the ObjectName parameter.
		///   The ObjectName parameter indicates what name the object will have on the server once transferred.
		/// </remarks>
		public void CreateObject(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).createObject(objectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task CreateObjectAsync(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "CreateObjectAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).createObject(objectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (CreateObjectCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						CreateObjectCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Deletes a bucket.
		/// </summary>
		/// <remarks>
		///   This method will delete a specified bucket named Bucket.
		/// 
		///   If the bucket is not empty, all objects in the bucket must be deleted first.
		/// </remarks>
		public void DeleteBucket() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).deleteBucket();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task DeleteBucketAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DeleteBucketAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).deleteBucket();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (DeleteBucketCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						DeleteBucketCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Deletes an object.
		/// </summary>
		/// <remarks>
		///   This method deletes an object named by ObjectName from a bucket named by Bucket.
		/// </remarks>
		public void DeleteObject(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).deleteObject(objectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task DeleteObjectAsync(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "DeleteObjectAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).deleteObject(objectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (DeleteObjectCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						DeleteObjectCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Processes events from the internal message queue.
		/// </summary>
		/// <remarks>
		///   DoEvents is the mechanism that checks the state of the component's internal communication sockets, obtains any data that is arriving,
		///   and uses this to advance the state machines.  DoEvents also causes the component to fire events.
		/// </remarks>
		public void DoEvents() {
			// DoEvents, Interrupt, Reset, ResetHeaders, Config and the stream setters have no
			// Async variants, and they are not blocked by a pending asynchronous call.
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).doEvents();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Gets the location of a bucket.
		/// </summary>
		/// <remarks>
		///   This method will return the location of the bucket named by Bucket.
		/// </remarks>
		public string GetBucketLocation() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				return (obj).getBucketLocation();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task<string> GetBucketLocationAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetBucketLocationAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				// When the call fails, the task result is null, and the error is reported only
				// through GetBucketLocationCompleted.
				string returnValue = null;
				try
				{
					returnValue = (obj).getBucketLocation();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (GetBucketLocationCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						GetBucketLocationCompleted(this, e);
					}
				}
				return returnValue;
			});
		}

		/// <summary>
		///   Returns a pre-authenticated link to an object.
		/// </summary>
		/// <remarks>
		///   This method returns a pre-authenticated link that will allow download of an object for a given amount of time.  After the specified time has passed, the link will expire.
		/// </remarks>
		public string GetLink(string objectName, int expires) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				return (obj).getLink(objectName, expires);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetLinkAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				string returnValue = null;
				try
				{
					returnValue = (obj).getLink(objectName, expires);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (GetLinkCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						GetLinkCompleted(this, e);
					}
				}
				return returnValue;
			});
		}

		/// <summary>
		///   Retrieves object data from the server.
		/// </summary>
		/// <remarks>
		///   This method downloads data from the server as named by the ObjectName parameter.  It downloads the entire object by default, however the range of bytes may be changed with the StartByte property.
		/// </remarks>
		public void GetObject(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).getObject(objectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task GetObjectAsync(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetObjectAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).getObject(objectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (GetObjectCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						GetObjectCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Obtains information about an object.
		/// </summary>
		/// <remarks>
		///   This method retrieves information about an object, and optionally its metadata as well.
		///   This information is placed into the Metadata collection, as well as relevant object properties.
		/// </remarks>
		public void GetObjectInfo(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).getObjectInfo(objectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task GetObjectInfoAsync(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "GetObjectInfoAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).getObjectInfo(objectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (GetObjectInfoCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						GetObjectInfoCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Interrupts the current method.
		/// </summary>
		/// <remarks>
		///   This method interrupts the current action (if there is one) and returns control to the caller as soon as possible. If no action is in progress, it has
		///   no effect and returns immediately.
		/// </remarks>
		public void Interrupt() {
			// This can be called from another thread while an asynchronous call is running, to
			// stop the running transfer.
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).interrupt();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Lists buckets.
		/// </summary>
		/// <remarks>
		///   This method will list all existing buckets in the selected server.
		/// </remarks>
		public void ListBuckets() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).listBuckets();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task ListBucketsAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListBucketsAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).listBuckets();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (ListBucketsCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						ListBucketsCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Lists multipart uploads related to a given bucket.
		/// </summary>
		/// <remarks>
		///   This method will perform a request to obtain information about the multipart uploads associated with the currently selected bucket.  It will populate
		///   the Objects collection, indicating the UploadIds per object name.  This information is necessary to make requests with UploadPart and CompleteMultipartUpload.
		/// </remarks>
		public void ListMultipartUploads() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).listMultipartUploads();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task ListMultipartUploadsAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListMultipartUploadsAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).listMultipartUploads();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (ListMultipartUploadsCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						ListMultipartUploadsCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Lists objects.
		/// </summary>
		/// <remarks>
		///   This method will determine the objects currently available to the client in the currently selected bucket.  The ObjectPrefix and ObjectMarker properties may be used to restrict the scope of the listing.  Information about the objects can be obtained scanning the relevant events.
		///   Since buckets can potentially store large numbers of objects, the list may be broken up into pages which can each be retrieved with a separate call to this method.
		/// </remarks>
		public void ListObjects() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).listObjects();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task ListObjectsAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListObjectsAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).listObjects();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (ListObjectsCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						ListObjectsCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Lists parts related to a given multipart upload.
		/// </summary>
		/// <remarks>
		///   This method will perform a request to obtain information about the parts associated with a multipart upload identified by the ObjectName and UploadId parameters.
		///   It will populate the Parts collection, indicating the information about already uploaded parts. This information is necessary to make requests with UploadPart and CompleteMultipartUpload.
		/// </remarks>
		public void ListParts(string objectName, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).listParts(objectName, uploadId);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task ListPartsAsync(string objectName, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListPartsAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).listParts(objectName, uploadId);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (ListPartsCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						ListPartsCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Lists versions of objects.
		/// </summary>
		/// <remarks>
		///   This method will determine the versions of objects currently available to the client in the currently selected bucket.  The ObjectPrefix and VersionMarker properties may be used to restrict the scope of the listing.  Information about specific object versions can be obtained scanning the relevant events.
		///   Since buckets can potentially store large numbers of objects, the list may be broken up into pages which can each be retrieved with a separate call to this method.
		/// </remarks>
		public void ListVersions() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).listVersions();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task ListVersionsAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "ListVersionsAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).listVersions();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (ListVersionsCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						ListVersionsCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Resets all object properties.
		/// </summary>
		/// <remarks>
		///   This method resets all object properties to their default (i.e. initialization) values.
		/// </remarks>
		public void Reset() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).reset();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Resets header-related properties.
		/// </summary>
		/// <remarks>
		///   This method resets all the properties related to the request headers to their default values.
		/// </remarks>
		public void ResetHeaders() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).resetHeaders();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Sends a custom request to the server.
		/// </summary>
		/// <remarks>
		///   This method sends a custom request to the server.
		/// </remarks>
		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).sendCustomRequest(httpMethod, objectName, requestBody);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "SendCustomRequestAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).sendCustomRequest(httpMethod, objectName, requestBody);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (SendCustomRequestCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						SendCustomRequestCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Sets the stream to which downloaded data is written.
		/// </summary>
		public void SetDownloadStream(Stream downloadStream) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).setDownloadStream(Stream_Input.ToJavaStream(downloadStream));
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Sets the stream from which uploaded data is read.
		/// </summary>
		public void SetUploadStream(Stream uploadStream) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).setUploadStream(Stream_Input.ToJavaStream(uploadStream));
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		/// <summary>
		///   Initializes a multipart upload of an object.
		/// </summary>
		/// <remarks>
		///   This method will perform a request that will start a multipart upload for an object.  The return value contains the UploadId to use when making subsequent requests
		///   with UploadPart, ListParts, and CompleteMultipartUpload.
		/// 
		///   To use multipart uploads, start the upload using this method, and upload the individual parts using UploadPart.
		///   Finally, call CompleteMultipartUpload to close the upload into a single object, or call AbortMultipartUpload to cancel the upload and delete all uploaded parts.
		/// </remarks>
		public string StartMultipartUpload(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				// The returned upload id must be passed to UploadPart, ListParts,
				// CompleteMultipartUpload or AbortMultipartUpload for the same objectName.
				return (obj).startMultipartUpload(objectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "StartMultipartUploadAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				// When the call fails, the task result is null rather than an upload id.
				// Subsequent part calls need a real id.
				string returnValue = null;
				try
				{
					returnValue = (obj).startMultipartUpload(objectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (StartMultipartUploadCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						StartMultipartUploadCompleted(this, e);
					}
				}
				return returnValue;
			});
		}

		/// <summary>
		///   Modifies bucket permissions.
		/// </summary>
		/// <remarks>
		///   This method will update a given bucket's access permissions selected through AccessPolicy.
		/// </remarks>
		public void UpdateBucketACL() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).updateBucketACL();
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task UpdateBucketACLAsync() {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateBucketACLAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).updateBucketACL();
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (UpdateBucketACLCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						UpdateBucketACLCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Modifies object permissions.
		/// </summary>
		/// <remarks>
		///   This method will update a given object's access permissions selected through AccessPolicy.
		/// </remarks>
		public void UpdateObjectACL(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).updateObjectACL(objectName);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task UpdateObjectACLAsync(string objectName) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UpdateObjectACLAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).updateObjectACL(objectName);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (UpdateObjectACLCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						UpdateObjectACLCompleted(this, e);
					}
				}
			});
		}

		/// <summary>
		///   Uploads a part of a multipart upload.
		/// </summary>
		/// <remarks>
		///   This method uploads a part of a given multipart upload.  Multipart uploads are split into multiple request bodies and must be completed with CompleteMultipartUpload after finishing.
		///   To use multipart uploads, start the upload using the StartMultipartUpload method, and upload the individual parts using this method.
		///   Finally, call CompleteMultipartUpload to close the upload into a single object, or call AbortMultipartUpload to cancel the upload and delete all uploaded parts.
		/// </remarks>
		public void UploadPart(string objectName, int partNumber, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			
			try
			{
				(obj).uploadPart(objectName, partNumber, uploadId);
			}
			catch(ics200ee ie) {
				throw new ZenleRixIbmstorageException(ie);
			}
		}

		public System.Threading.Tasks.Task UploadPartAsync(string objectName, int partNumber, string uploadId) {
			if(!rtk_pass) {
				DoLicenseCheck();
				rtk_pass = true;
			}
			if(asyncMethodName.Length > 0) {
				throw new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
			}
			asyncMethodName = "UploadPartAsync";
			return System.Threading.Tasks.Task.Run(()=>{
				ics200ee exception1 = null;
				try
				{
					(obj).uploadPart(objectName, partNumber, uploadId);
				}
				catch(ics200ee imex) {
					exception1 = imex;
				}finally{
					asyncMethodName = "";
					if (UploadPartCompleted != null) {
						IbmstorageAsyncCompletedEventArgs e = new IbmstorageAsyncCompletedEventArgs();
						if (exception1 != null) {
							e._ErrorCode = exception1.a();
							e._Description = exception1.b();
						}
						UploadPartCompleted(this, e);
					}
				}
			});
		}
		#endregion

		#region Event Handler Delegates

		public delegate void OnAbortMultipartUploadCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnAddMetadataCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnAddQueryParamCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnBucketExistsCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnBucketListHandler(object sender, IbmstorageBucketListEventArgs e);
		public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnCopyObjectCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnCopyPartCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnCreateBucketCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnCreateObjectCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnDeleteBucketCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnDeleteObjectCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnEndTransferHandler(object sender, IbmstorageEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, IbmstorageErrorEventArgs e);
		public delegate void OnFragmentCompleteHandler(object sender, IbmstorageFragmentCompleteEventArgs e);
		public delegate void OnGetBucketLocationCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnGetLinkCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnGetObjectCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnGetObjectInfoCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnHeaderHandler(object sender, IbmstorageHeaderEventArgs e);
		public delegate void OnListBucketsCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnListMultipartUploadsCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnListObjectsCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnListPartsCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnListVersionsCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnLogHandler(object sender, IbmstorageLogEventArgs e);
		public delegate void OnMetadataListHandler(object sender, IbmstorageMetadataListEventArgs e);
		public delegate void OnObjectListHandler(object sender, IbmstorageObjectListEventArgs e);
		public delegate void OnPartListHandler(object sender, IbmstoragePartListEventArgs e);
		public delegate void OnPrefixListHandler(object sender, IbmstoragePrefixListEventArgs e);
		public delegate void OnProgressHandler(object sender, IbmstorageProgressEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, IbmstorageSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, IbmstorageSSLStatusEventArgs e);
		public delegate void OnSendCustomRequestCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnStartMultipartUploadCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnStartTransferHandler(object sender, IbmstorageStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, IbmstorageTransferEventArgs e);
		public delegate void OnUpdateBucketACLCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnUpdateObjectACLCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		public delegate void OnUploadPartCompletedHandler(object sender, IbmstorageAsyncCompletedEventArgs e);
		#endregion
	}

}
