/*
 * Wraps one inner object, obj, behind designer-visible properties, events and methods, so that
 * most members are thin forwards that turn obj's ics200ee exceptions into ZenleRixBoxException.
 * Most public methods first run a one-time license step, gated by rtk_pass, and then call obj. The
 * Async variants run the same obj call inside Task.Run and share the asyncMethodName string as a
 * busy marker. They report failure through a matching Completed event instead of a faulted Task.
 * The public Fire methods copy their arguments into event-args objects stamped with obj.gl() as
 * Charset, invoke the subscribed handler, and route any exception from that handler back to
 * OnError and to obj. Disposing the component disposes obj.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Threading.Tasks;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
  /// <summary>
  /// Component wrapper that forwards every property and method to an inner engine object and turns
  /// its exceptions into ZenleRixBoxException. Each operation has a blocking form and a Task
  /// form, and only one Task form may be pending at a time.
  /// </summary>
  public class Box : System.ComponentModel.Component, nsoftware.core.IBoxEvents, nsoftware.core.ICloudbaseEvents, nsoftware.core.ISSLEvents {
    private static bool IsAndroid = false;
    private static System.Reflection.Assembly UIAssembly;
    /// <summary>
    /// The single inner object through which every property, method and Dispose call passes. It is
    /// created once in the string constructor and is given this component and syncObj.
    /// </summary>
    private nsoftware.core.ics200m0 obj;
    /// <summary>
    /// Lock object created before obj so it can be handed to obj's constructor. SyncRoot does not
    /// read this field; it goes through obj.gi and obj.cg.
    /// </summary>
    private object syncObj;
    /// <summary>
    /// Runtime license key. It is set by a non-empty constructor argument or by the RuntimeLicense
    /// setter, and filled lazily by the RuntimeLicense getter. DoLicenseCheck and the LicenseInfo
    /// branch of Config pass it along.
    /// </summary>
    private string rtk;
    /// <summary>
    /// Once true, every method that tests it skips the license step. It starts false, so the first
    /// such call runs DoLicenseCheck. Callers set it only after DoLicenseCheck returns, so if the
    /// check throws anything other than ics200a the flag stays false and the next call checks
    /// again. Setting RuntimeLicense afterwards does not clear it.
    /// </summary>
    private bool rtk_pass;
    /// <summary>
    /// Assigned only by the Box(object) constructor.
    /// </summary>
    private object uiContext;

    /// <summary>
    /// Passes an empty key to the string constructor, so no license check happens until the first
    /// call that tests rtk_pass.
    /// </summary>
    public Box()
      : this("") {
    }

    /// <summary>
    /// Builds the component exactly like the parameterless form and then keeps context in
    /// uiContext.
    /// </summary>
    public Box(object context)
      : this("") {
      uiContext = context;
    }

    /// <summary>
    /// A non-empty rtk makes the license check run during construction rather than on the first
    /// method call. An empty or null key leaves it deferred.
    /// </summary>
    public Box(string rtk) {
      try {
        syncObj = new object();
        // obj receives this instance and the lock object, which is why syncObj has to exist first.
        obj = new nsoftware.core.ics200m0(this, syncObj);
        // Starting values go through the same obj members the property setters use: "" for
        // Authorization, "" for LocalFile, false for Overwrite and 60 for Timeout. These match
        // those properties' DefaultValue attributes. The int overload of obj.l that
        // EncryptionAlgorithm's setter uses receives 0.
        obj.ba("");
        obj.l(0);
        obj.ap("");
        obj.i(false);
        // Timeout starts at 60 seconds' worth of whatever unit obj uses, the same 60 that
        // Timeout's DefaultValue shows.
        obj.cx(60);
      }
      catch (nsoftware.core.ics200ee) {
      }
      // An ics200ee thrown while applying the starting values was swallowed above, so construction
      // still reaches this point. A key given here is stored, checked at once, and marked as
      // passed.
      if (rtk != null && rtk.Length > 0) {
        this.rtk = rtk;
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
    }

    static Box() {
    }

    /// <summary>
    /// Releases obj; Dispose(bool) is its only caller.
    /// </summary>
    private void MyDispose() {
      obj.Dispose();
    }

    /// <summary>
    /// obj is released whether disposing is true or false. The finally block makes sure the base
    /// Component cleanup still runs if obj.Dispose throws.
    /// </summary>
    protected override void Dispose(bool disposing) {
      try {
        MyDispose();
      }
      finally {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Each Completed delegate pairs with one Async method. Its BoxAsyncCompletedEventArgs gets
    /// _ErrorCode and _Description only when the obj call raised ics200ee; on success they keep
    /// their defaults.
    /// </summary>
    public delegate void OnAbortUploadCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnAddQueryParamCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnCopyResourceCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnCreateFolderCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnCreateLinkCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnCreateMetadataCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnCreatePreviewLinkCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnDeleteMetadataCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnDeleteResourceCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnDownloadFileCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    /// <summary>
    /// Delegates without Completed in their names are raised by the Fire methods further down, one
    /// Fire method per event.
    /// </summary>
    public delegate void OnEndTransferHandler(object sender, BoxEndTransferEventArgs e);
    public delegate void OnErrorHandler(object sender, BoxErrorEventArgs e);
    public delegate void OnFragmentCompleteHandler(object sender, BoxFragmentCompleteEventArgs e);
    public delegate void OnGetAccountInfoCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnGetResourceInfoCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnHeaderHandler(object sender, BoxHeaderEventArgs e);
    public delegate void OnListMetadataCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnListResourcesCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnListVersionsCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnLockFileCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnLogHandler(object sender, BoxLogEventArgs e);
    public delegate void OnMetadataListHandler(object sender, BoxMetadataListEventArgs e);
    public delegate void OnMoveResourceCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnPollUploadStatusCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnProgressHandler(object sender, BoxProgressEventArgs e);
    public delegate void OnPromoteVersionCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnResourceListHandler(object sender, BoxResourceListEventArgs e);
    public delegate void OnRestoreResourceCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnRevokeLinkCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnSSLServerAuthenticationHandler(object sender, BoxSSLServerAuthenticationEventArgs e);
    public delegate void OnSSLStatusHandler(object sender, BoxSSLStatusEventArgs e);
    public delegate void OnSearchCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnSendCustomRequestCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnStartTransferHandler(object sender, BoxStartTransferEventArgs e);
    public delegate void OnTransferHandler(object sender, BoxTransferEventArgs e);
    public delegate void OnUnlockFileCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnUpdateMetadataCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnUpdateResourceCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    public delegate void OnUploadFileCompletedHandler(object sender, BoxAsyncCompletedEventArgs e);
    /// <summary>
    /// A Completed event is raised from inside the Task.Run body of its Async method, so its
    /// handlers run on a thread-pool thread, not on the thread that started the call.
    /// </summary>
    public event Box.OnAbortUploadCompletedHandler AbortUploadCompleted;
    public event Box.OnAddQueryParamCompletedHandler AddQueryParamCompleted;
    public event Box.OnCopyResourceCompletedHandler CopyResourceCompleted;
    public event Box.OnCreateFolderCompletedHandler CreateFolderCompleted;
    public event Box.OnCreateLinkCompletedHandler CreateLinkCompleted;
    public event Box.OnCreateMetadataCompletedHandler CreateMetadataCompleted;
    public event Box.OnCreatePreviewLinkCompletedHandler CreatePreviewLinkCompleted;
    public event Box.OnDeleteMetadataCompletedHandler DeleteMetadataCompleted;
    public event Box.OnDeleteResourceCompletedHandler DeleteResourceCompleted;
    public event Box.OnDownloadFileCompletedHandler DownloadFileCompleted;
    [Description("Fired when a document finishes transferring.")]
    public event Box.OnEndTransferHandler OnEndTransfer;
    [Description("Information about errors during data delivery.")]
    public event Box.OnErrorHandler OnError;
    [Description("Fires after each fragment of a resumable upload is completed.")]
    public event Box.OnFragmentCompleteHandler OnFragmentComplete;
    public event Box.OnGetAccountInfoCompletedHandler GetAccountInfoCompleted;
    public event Box.OnGetResourceInfoCompletedHandler GetResourceInfoCompleted;
    [Description("Fired every time a header line comes in.")]
    public event Box.OnHeaderHandler OnHeader;
    public event Box.OnListMetadataCompletedHandler ListMetadataCompleted;
    public event Box.OnListResourcesCompletedHandler ListResourcesCompleted;
    public event Box.OnListVersionsCompletedHandler ListVersionsCompleted;
    public event Box.OnLockFileCompletedHandler LockFileCompleted;
    [Description("Fires once for each log message.")]
    public event Box.OnLogHandler OnLog;
    [Description("Fires once for each metadata item when listing a resource metadata.")]
    public event Box.OnMetadataListHandler OnMetadataList;
    public event Box.OnMoveResourceCompletedHandler MoveResourceCompleted;
    public event Box.OnPollUploadStatusCompletedHandler PollUploadStatusCompleted;
    [Description("Fires during an upload or download to indicate transfer progress.")]
    public event Box.OnProgressHandler OnProgress;
    public event Box.OnPromoteVersionCompletedHandler PromoteVersionCompleted;
    [Description("Fires once for each resource returned when listing resources or versions.")]
    public event Box.OnResourceListHandler OnResourceList;
    public event Box.OnRestoreResourceCompletedHandler RestoreResourceCompleted;
    public event Box.OnRevokeLinkCompletedHandler RevokeLinkCompleted;
    [Description("Fired after the server presents its certificate to the client.")]
    public event Box.OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
    [Description("Shows the progress of the secure connection.")]
    public event Box.OnSSLStatusHandler OnSSLStatus;
    public event Box.OnSearchCompletedHandler SearchCompleted;
    public event Box.OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
    [Description("Fired when a document starts transferring (after the headers).")]
    public event Box.OnStartTransferHandler OnStartTransfer;
    [Description("Fired while a document transfers (delivers document).")]
    public event Box.OnTransferHandler OnTransfer;
    public event Box.OnUnlockFileCompletedHandler UnlockFileCompleted;
    public event Box.OnUpdateMetadataCompletedHandler UpdateMetadataCompleted;
    public event Box.OnUpdateResourceCompletedHandler UpdateResourceCompleted;
    public event Box.OnUploadFileCompletedHandler UploadFileCompleted;

    /// <summary>
    /// Unlike the other properties, this one has no try block. An exception from obj.gi or obj.cg
    /// reaches the caller as is, without being turned into ZenleRixBoxException.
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
    /// Like most properties below, get and set forward straight to obj and convert only ics200ee
    /// into ZenleRixBoxException; other exception types pass through unchanged. The constructor
    /// already set this value to "" through obj.ba.
    /// </summary>
    [Description("OAuth 2.0 Authorization Token.")]
    [Category("Box")]
    [System.ComponentModel.DefaultValue("")]
    public string Authorization {
      get {
        try {
          return obj.dp();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.ba(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// The constructor's obj.ap("") call goes through the same obj member this setter uses, so the
    /// property starts empty.
    /// </summary>
    [Category("Box")]
    [System.ComponentModel.DefaultValue("")]
    [Description("The location of the local file.")]
    public string LocalFile {
      get {
        try {
          return obj.cc();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.ap(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Starts false through the constructor's obj.i(false) call, which is the same call this setter
    /// makes.
    /// </summary>
    [Description("Determines if local files are overwritten.")]
    [System.ComponentModel.DefaultValue(false)]
    [Category("Box")]
    public bool Overwrite {
      get {
        try {
          return obj.cg();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.i(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// The constructor does not set this value, so its starting value is whatever obj.dw returns
    /// before any assignment.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [Category("Box")]
    [Description("Other headers as determined by the user (optional).")]
    public string OtherHeaders {
      get {
        try {
          return obj.dw();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.bd(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// No range check happens in this wrapper, so any int, zero and negatives included, is passed
    /// to obj.cx unchanged.
    /// </summary>
    [System.ComponentModel.DefaultValue(60)]
    [Description("A timeout for the component.")]
    [Category("Box")]
    public int Timeout {
      get {
        try {
          return obj.f5();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.cx(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Each read wraps the result of obj.fb in a new Firewall, or returns null when obj.fb gives
    /// null. Two reads therefore return two distinct wrapper objects over the same inner value.
    /// </summary>
    [Category("Box")]
    [Description("A set of properties related to firewall access.")]
    public Firewall Firewall {
      get {
        try {
          nsoftware.core.ics200em firewall = obj.fb();
          return firewall == null ? null : new Firewall(firewall);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        // The setter reaches obj through its ics200ep type and passes the unwrapped inner object,
        // or null when value is null.
        try {
          ((nsoftware.core.ics200ep) obj).a(value == null ? null : value.Unwrap());
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Follows the ShouldSerialize naming pattern that component designers look up by reflection.
    /// Firewall is written to designer code only when the getter returns non-null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeFirewall() {
      return this.Firewall != null;
    }

    /// <summary>
    /// Same get and set shape as Firewall. The setter uses a different method, b, on the same
    /// ics200ep view of obj.
    /// </summary>
    [Category("Box")]
    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
    public Certificate SSLAcceptServerCert {
      get {
        try {
          nsoftware.core.ics200fl certificate = obj.e6();
          return certificate == null ? null : new Certificate(certificate);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          ((nsoftware.core.ics200ep) obj).b(value == null ? null : value.Unwrap());
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Designer serialization happens only while a certificate is set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLAcceptServerCert() {
      return this.SSLAcceptServerCert != null;
    }

    /// <summary>
    /// Unlike Firewall and SSLAcceptServerCert, the setter calls obj directly with no cast. A null
    /// value is passed as null.
    /// </summary>
    [Description("The certificate to be used during SSL negotiation.")]
    [Category("Box")]
    public Certificate SSLCert {
      get {
        try {
          nsoftware.core.ics200fl certificate = obj.cl();
          return certificate == null ? null : new Certificate(certificate);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.cm(value == null ? null : value.Unwrap());
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLCert() {
      return this.SSLCert != null;
    }

    /// <summary>
    /// Read-only; it wraps whatever obj.e9 returns, or gives null, and there is no setter.
    /// </summary>
    [Description("The server certificate for the last established connection.")]
    [Category("Box")]
    public Certificate SSLServerCert {
      get {
        try {
          nsoftware.core.ics200fl certificate = obj.e9();
          return certificate == null ? null : new Certificate(certificate);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Returns false, so designers never try to persist this read-only certificate.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeSSLServerCert() {
      return false;
    }

    /// <summary>
    /// Every read builds a new HeaderList around obj.d2(). The second constructor argument is true
    /// here, while QueryParams, Resources and Metadata pass false.
    /// </summary>
    [Description("Collection of headers returned from the last request.")]
    [Category("Box")]
    public HeaderList ParsedHeaders {
      get {
        try {
          return new HeaderList(obj.d2(), true);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Returns null when obj.j gives null; otherwise each read wraps the result in a new
    /// BoxAccount.
    /// </summary>
    [Description("Details about the current user's account and space usage.")]
    [Category("Box")]
    public BoxAccount Account {
      get {
        try {
          nsoftware.core.ics200m1 accountInfo = obj.j();
          return accountInfo == null ? null : new BoxAccount(accountInfo);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Returns false, keeping this read-only value out of designer output.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeAccount() {
      return false;
    }

    /// <summary>
    /// The getter calls obj.cm() directly, while the setter goes through obj's ics200lt type;
    /// values are long, so offsets past 2 GB fit.
    /// </summary>
    [Category("Box")]
    [System.ComponentModel.DefaultValue(0L)]
    [Description("The byte offset from which to start the upload or download.")]
    public long StartByte {
      get {
        try {
          return obj.cm();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          ((nsoftware.core.ics200lt) obj).c(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Plain boolean pass-through to obj.cn and obj.j, with no local state.
    /// </summary>
    [Description("Whether to use resumable uploads.")]
    [System.ComponentModel.DefaultValue(false)]
    [Category("Box")]
    public bool UseResumableUpload {
      get {
        try {
          return obj.cn();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.j(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Plain string pass-through; nothing here checks that the text is a well-formed URL or that it
    /// is non-empty.
    /// </summary>
    [Description("The resumable upload URL.")]
    [System.ComponentModel.DefaultValue("")]
    [Category("Box")]
    public string ResumeURL {
      get {
        try {
          return obj.ab();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.m(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Same wrapper shape as Firewall, but the setter uses obj's ics200j9 type instead of ics200ep.
    /// </summary>
    [Category("Box")]
    [Description("A set of properties related to proxy access.")]
    public Proxy Proxy {
      get {
        try {
          ics200ey pr = obj.dh();
          return pr == null ? null : new Proxy(pr);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          ((nsoftware.core.ics200j9) obj).a(value == null ? null : value.Unwrap());
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Proxy is persisted by designers only when the getter yields a non-null wrapper.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeProxy() {
      return this.Proxy != null;
    }

    /// <summary>
    /// The setter stores a copy made with Clone, so later changes to the caller's array do not
    /// reach obj. For example, after passing {1,2,3} and then setting the caller's element 0 to 9,
    /// the stored data still starts with 1. The getter returns obj.w() as is.
    /// </summary>
    [Description("The data that was downloaded, or that should be uploaded.")]
    [Category("Box")]
    public byte[] ResourceDataB {
      get {
        try {
          return obj.w();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.a(value == null ? null : (byte[]) value.Clone());
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Text view of the same bytes that ResourceDataB exposes. Conversion in both directions uses
    /// obj.gl(), the same value each Fire method puts in Charset, so changing the charset setting
    /// changes how these bytes are read and written as text.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [Category("Box")]
    [Description("The data that was downloaded, or that should be uploaded.")]
    public string ResourceData {
      get {
        try {
          return nsoftware.core.j2cs.ics200k.a(obj.w(), obj.gl());
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.a(nsoftware.core.j2cs.ics200k.a(value, obj.gl()));
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// The int from obj.n is cast straight to the enum. A C# enum cast does not validate, so a
    /// number with no named member still comes back as a BoxDownloadTypes value.
    /// </summary>
    [System.ComponentModel.DefaultValue(BoxDownloadTypes.bdtFileContent)]
    [Description("The download type to use for file resources.")]
    [Category("Box")]
    public BoxDownloadTypes DownloadType {
      get {
        try {
          return (BoxDownloadTypes) obj.n();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.b((int) value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Shares the int overload of obj.l with the constructor, which passed 0. As with DownloadType,
    /// the cast in either direction does not check that the number names a member.
    /// </summary>
    [Category("Box")]
    [System.ComponentModel.DefaultValue(BoxEncryptionAlgorithms.eaAES)]
    [Description("The encryption algorithm.")]
    public BoxEncryptionAlgorithms EncryptionAlgorithm {
      get {
        try {
          return (BoxEncryptionAlgorithms) obj.b7();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.l((int) value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Plain string pass-through to obj.ca and obj.ao; the wrapper keeps no copy of the password.
    /// </summary>
    [Category("Box")]
    [System.ComponentModel.DefaultValue("")]
    [Description("The encryption password.")]
    public string EncryptionPassword {
      get {
        try {
          return obj.ca();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.ao(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Read-only; each read wraps obj.u() in a new QueryParamList. There is no setter here.
    /// </summary>
    [Description("Additional query parameters to be included in the request.")]
    [Category("Box")]
    public QueryParamList QueryParams {
      get {
        try {
          return new QueryParamList(obj.u(), false);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Paging marker kept as a plain string. ResourceMarker, SearchMarker and VersionMarker each
    /// use their own getter and setter pair on obj, so setting one does not touch the others.
    /// </summary>
    [DefaultValue("")]
    [Description("A marker indicating what page of resources to return next.")]
    [Category("Box")]
    public string ResourceMarker {
      get {
        try {
          return obj.y();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.l(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Same string pass-through as ResourceMarker, using obj.ac and obj.n.
    /// </summary>
    [Description("A marker indicating what page of search results to return next.")]
    [Category("Box")]
    [System.ComponentModel.DefaultValue("")]
    public string SearchMarker {
      get {
        try {
          return obj.ac();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.n(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Same string pass-through as ResourceMarker, using obj.af and obj.o.
    /// </summary>
    [Description("A marker indicating what page of file versions to return next.")]
    [System.ComponentModel.DefaultValue("")]
    [Category("Box")]
    public string VersionMarker {
      get {
        try {
          return obj.af();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.o(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Read-only, taken from obj.de on every read. The DefaultValue of true is only designer
    /// metadata and sets nothing.
    /// </summary>
    [Description("The current status of the component.")]
    [Category("Box")]
    [System.ComponentModel.DefaultValue(true)]
    public bool Idle {
      get {
        try {
          return obj.de();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// A new BoxResourceList around obj.z() is built on every read.
    /// </summary>
    [Category("Box")]
    [Description("A collection of resources.")]
    public BoxResourceList Resources {
      get {
        try {
          return new BoxResourceList(obj.z(), false);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// A new BoxMetadataList around obj.s() is built on every read, with false as the second
    /// argument.
    /// </summary>
    [Category("Box")]
    [Description("A collection of resources.")]
    public BoxMetadataList Metadata {
      get {
        try {
          return new BoxMetadataList(obj.s(), false);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// Plain string pass-through to obj.g8 and obj.g6 with no validation of the host text.
    /// </summary>
    [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
    [System.ComponentModel.DefaultValue("")]
    [Category("Box")]
    public string LocalHost {
      get {
        try {
          return obj.g8();
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
      set {
        try {
          obj.g6(value);
        }
        catch (nsoftware.core.ics200ee ex) {
          throw new ZenleRixBoxException(ex);
        }
      }
    }

    /// <summary>
    /// The getter returns a fixed text and the setter discards its value, so assigning About never
    /// changes anything.
    /// </summary>
    [System.ComponentModel.DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
    [Description("Information about the component. Click to visit the product web page.")]
    public string About {
      get {
        return "ZenleRix 2020 [Build 7803]";
      }
      set {
      }
    }

    /// <summary>
    /// Returns a cached key when rtk is non-empty. Otherwise it asks ics200b.a for one and caches
    /// the result in rtk. Any exception from that lookup is swallowed, and null becomes "", so this
    /// getter never throws.
    /// </summary>
    [System.ComponentModel.DefaultValue("")]
    [Category("Box")]
    [Description("Runtime license key (derived automatically from the development license).")]
    public string RuntimeLicense {
      get {
        if (rtk != null && rtk.Length > 0)
          return rtk;
        try {
          int num = 0;
          rtk = ics200b.a(26, typeof (Box), ref num);
        }
        catch (Exception) {
        }
        return rtk != null ? rtk : "";
      }
      // A non-empty value is stored first, and the text "-" then clears rtk to null. For example,
      // setting "-" first stores "-" and then replaces it with null, so the next read derives a
      // key again. Setting null or "" changes nothing.
      set {
        if (value != null && value.Length > 0)
          rtk = value;
        if (!(value == "-"))
          return;
        rtk = null;
      }
    }

    /// <summary>
    /// Returns at once with no handler, so no args object is built. Otherwise the handler runs
    /// inside a try block. Most Fire methods below share this shape and catch handling; FireError
    /// differs.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireEndTransfer(int direction) {
      if (this.OnEndTransfer == null)
        return;
      BoxEndTransferEventArgs boxEndTransferEventArgs = new BoxEndTransferEventArgs();
      boxEndTransferEventArgs.Charset = obj.gl();
      boxEndTransferEventArgs._Direction = direction;
      try {
        this.OnEndTransfer(this, boxEndTransferEventArgs);
      }
      catch (Exception ex) {
        // A handler exception becomes an ics200ee with code -1 and a message naming this event. It
        // is reported through OnError and then handed to obj through its ics200d9 type, instead of
        // propagating out of this method.
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// Unlike the other Fire methods, this one does not call ReportEventError when the handler
    /// throws. ReportEventError would invoke the same OnError handler that just failed. The wrapped
    /// error still goes to obj.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireError(int errorCode, string description) {
      if (this.OnError == null)
        return;
      BoxErrorEventArgs boxErrorEventArgs = new BoxErrorEventArgs();
      boxErrorEventArgs.Charset = obj.gl();
      boxErrorEventArgs._ErrorCode = errorCode;
      boxErrorEventArgs._Description = description;
      try {
        this.OnError(this, boxErrorEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// interrupt is a one-element array used as an in-out flag. Its first element seeds the args,
    /// and whatever the args hold after the handler is written back. With no handler, the method
    /// returns before reading the array and interrupt[0] keeps the caller's value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
      if (this.OnFragmentComplete == null)
        return;
      BoxFragmentCompleteEventArgs completeEventArgs = new BoxFragmentCompleteEventArgs();
      completeEventArgs.Charset = obj.gl();
      completeEventArgs._FragmentNumber = fragmentNumber;
      completeEventArgs._FragmentCount = fragmentCount;
      completeEventArgs._Interrupt = interrupt[0];
      try {
        this.OnFragmentComplete(this, completeEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
      // This write-back sits outside the try block, so a value the handler stored before throwing
      // is still copied back. For example, a caller passing {false} sees {true} if the handler
      // left _Interrupt true.
      interrupt[0] = completeEventArgs._Interrupt;
    }

    /// <summary>
    /// Field and value reach the handler unchanged, one call per header line that the caller passes
    /// in.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireHeader(string field, string value) {
      if (this.OnHeader == null)
        return;
      BoxHeaderEventArgs boxHeaderEventArgs = new BoxHeaderEventArgs();
      boxHeaderEventArgs.Charset = obj.gl();
      boxHeaderEventArgs._Field = field;
      boxHeaderEventArgs._Value = value;
      try {
        this.OnHeader(this, boxHeaderEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// logLevel, message and logType are copied into the args unchanged; no filtering by level
    /// happens here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireLog(int logLevel, string message, string logType) {
      if (this.OnLog == null)
        return;
      BoxLogEventArgs boxLogEventArgs = new BoxLogEventArgs();
      boxLogEventArgs.Charset = obj.gl();
      boxLogEventArgs._LogLevel = logLevel;
      boxLogEventArgs._Message = message;
      boxLogEventArgs._LogType = logType;
      try {
        this.OnLog(this, boxLogEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// All six arguments, including the numeric valueType, are copied into the args as given. No
    /// null or range check happens here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireMetadataList(string name, string value, int valueType, string containerScope, string containerSchema, string resourceId) {
      if (this.OnMetadataList == null)
        return;
      BoxMetadataListEventArgs metadataListEventArgs = new BoxMetadataListEventArgs();
      metadataListEventArgs.Charset = obj.gl();
      metadataListEventArgs._Name = name;
      metadataListEventArgs._Value = value;
      metadataListEventArgs._ValueType = valueType;
      metadataListEventArgs._ContainerScope = containerScope;
      metadataListEventArgs._ContainerSchema = containerSchema;
      metadataListEventArgs._ResourceId = resourceId;
      try {
        this.OnMetadataList(this, metadataListEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// The four numbers are copied as given. percentDone is not recomputed from bytesTransferred
    /// and totalBytes, so a totalBytes of zero needs no special handling here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
      if (this.OnProgress == null)
        return;
      BoxProgressEventArgs boxProgressEventArgs = new BoxProgressEventArgs();
      boxProgressEventArgs.Charset = obj.gl();
      boxProgressEventArgs._Direction = direction;
      boxProgressEventArgs._BytesTransferred = bytesTransferred;
      boxProgressEventArgs._TotalBytes = totalBytes;
      boxProgressEventArgs._PercentDone = percentDone;
      try {
        this.OnProgress(this, boxProgressEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// Each of the twelve arguments is copied into its own field without conversion. Times stay
    /// strings, size stays a long, and trashed stays a bool.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireResourceList(string id, string name, string description, int resourceType, string createdTime, string modifiedTime, long size, string versionId, string ETag, string hash, bool trashed, string sharedLink) {
      if (this.OnResourceList == null)
        return;
      BoxResourceListEventArgs boxResourceListEventArgs = new BoxResourceListEventArgs();
      boxResourceListEventArgs.Charset = obj.gl();
      boxResourceListEventArgs._Id = id;
      boxResourceListEventArgs._Name = name;
      boxResourceListEventArgs._Description = description;
      boxResourceListEventArgs._ResourceType = resourceType;
      boxResourceListEventArgs._CreatedTime = createdTime;
      boxResourceListEventArgs._ModifiedTime = modifiedTime;
      boxResourceListEventArgs._Size = size;
      boxResourceListEventArgs._VersionId = versionId;
      boxResourceListEventArgs._ETag = ETag;
      boxResourceListEventArgs._Hash = hash;
      boxResourceListEventArgs._Trashed = trashed;
      boxResourceListEventArgs._SharedLink = sharedLink;
      try {
        this.OnResourceList(this, boxResourceListEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the ResourceList event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// accept works like interrupt in FireFragmentComplete. accept[0] seeds _Accept, and the
    /// handler's final choice is written back. With no handler, the method returns early and the
    /// caller's accept[0] stands unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
      if (this.OnSSLServerAuthentication == null)
        return;
      BoxSSLServerAuthenticationEventArgs authenticationEventArgs = new BoxSSLServerAuthenticationEventArgs();
      authenticationEventArgs.Charset = obj.gl();
      authenticationEventArgs._CertEncodedB = certEncoded;
      authenticationEventArgs._CertSubject = certSubject;
      authenticationEventArgs._CertIssuer = certIssuer;
      authenticationEventArgs._Status = status;
      authenticationEventArgs._Accept = accept[0];
      try {
        this.OnSSLServerAuthentication(this, authenticationEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
      // The copy-back runs even after a handler exception. For example, accept {false} becomes
      // {true} if the handler set _Accept to true before throwing.
      accept[0] = authenticationEventArgs._Accept;
    }

    /// <summary>
    /// Passes the status message to the handler unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireSSLStatus(string message) {
      if (this.OnSSLStatus == null)
        return;
      BoxSSLStatusEventArgs statusEventArgs = new BoxSSLStatusEventArgs();
      statusEventArgs.Charset = obj.gl();
      statusEventArgs._Message = message;
      try {
        this.OnSSLStatus(this, statusEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// Only the direction number is passed to the handler; no other transfer state is attached.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireStartTransfer(int direction) {
      if (this.OnStartTransfer == null)
        return;
      BoxStartTransferEventArgs transferEventArgs = new BoxStartTransferEventArgs();
      transferEventArgs.Charset = obj.gl();
      transferEventArgs._Direction = direction;
      try {
        this.OnStartTransfer(this, transferEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// text is stored by reference in _TextB, so the handler sees the same array the caller passed,
    /// not a copy.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
      if (this.OnTransfer == null)
        return;
      BoxTransferEventArgs boxTransferEventArgs = new BoxTransferEventArgs();
      boxTransferEventArgs.Charset = obj.gl();
      boxTransferEventArgs._Direction = direction;
      boxTransferEventArgs._BytesTransferred = bytesTransferred;
      boxTransferEventArgs._PercentDone = percentDone;
      boxTransferEventArgs._TextB = text;
      try {
        this.OnTransfer(this, boxTransferEventArgs);
      }
      catch (Exception ex) {
        ics200ee error = new ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
        this.ReportEventError(error);
        ((nsoftware.core.ics200d9) obj).b(error);
      }
    }

    /// <summary>
    /// Raises OnError with the code and description taken from ce through ce.a() and ce.b(). Unlike
    /// the Fire methods, it sets no Charset on the args.
    /// </summary>
    private void ReportEventError(ics200ee ce) {
      if (this.OnError == null)
        return;
      this.OnError(this, new BoxErrorEventArgs()
      {
        _ErrorCode = ce.a(),
        _Description = ce.b()
      });
    }

    /// <summary>
    /// The blocking forms share this shape. The license step runs once per instance, then the obj
    /// call runs on the caller's thread. Only ics200ee is converted to ZenleRixBoxException.
    /// Blocking forms do not look at asyncMethodName, so they are not refused while an Async call
    /// is pending.
    /// </summary>
    public void AbortUpload() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.ag();
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Name of the pending Async call, or "" when none is pending. Every Async method checks and
    /// sets this one field, which is what holds them to a single pending call per instance.
    /// </summary>
    private string asyncMethodName = "";

    /// <summary>
    /// The license step runs before the busy check, so a call refused as busy still leaves rtk_pass
    /// set.
    /// </summary>
    public Task AbortUploadAsync() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      // Any non-empty name means busy. For example, while CopyResourceAsync is pending, this call
      // throws InvalidOperationException naming 'CopyResourceAsync', synchronously and before any
      // Task is created.
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      // The name is set on the calling thread before Task.Run. This way a second Async call made
      // right after this one returns already sees the marker.
      this.asyncMethodName = "AbortUploadAsync";
      // An ics200ee from obj is captured rather than thrown, so the returned Task completes
      // normally. The failure shows up only in the Completed event's _ErrorCode and _Description.
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.ag();
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          // The marker is cleared before the Completed event fires, so a handler can start the
          // next Async call without being refused.
          this.asyncMethodName = "";
          if (this.AbortUploadCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            // This call sits in the finally block, so an exception thrown by the handler escapes
            // the task and faults the returned Task.
            this.AbortUploadCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// name and value go to obj.e unchanged; duplicates and nulls are not checked here.
    /// </summary>
    public void AddQueryParam(string name, string value) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.e(name, value);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Same Async pattern as AbortUploadAsync, with name and value captured by the lambda.
    /// </summary>
    public Task AddQueryParamAsync(string name, string value) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "AddQueryParamAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.e(name, value);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.AddQueryParamCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.AddQueryParamCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Three keys are answered locally, matched by exact, case-sensitive comparison and before any
    /// license step. For example, Config("BuildInfo") returns a constant without touching obj.
    /// Every other string is forwarded to obj.b0.
    /// </summary>
    public string Config(string configurationString) {
      if (configurationString == "NodeID")
        return ics200ek.a();
      if (configurationString == "BuildInfo")
        return "20.0.7803";
      if (configurationString == "LicenseInfo")
        return ics200b.a(26, typeof (Box), this.rtk, "");
      // Reached only for keys other than NodeID, BuildInfo and LicenseInfo, so those three never
      // set rtk_pass.
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        return obj.b0(configurationString);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Calls ics200b.a with the stored key. Only ics200a is caught: its message goes to
    /// ShowTrialDialog and rtk_pass is set. Any other exception propagates, which also skips the
    /// caller's own rtk_pass assignment.
    /// </summary>
    private void DoLicenseCheck() {
      try {
        ics200b.a(26, typeof (Box), this.rtk);
      }
      catch (nsoftware.core.ics200a ex) {
        string title = "ZenleRix 2020 (Box)";
        string error = ex.Message;
        this.ShowTrialDialog(error, title);
        this.rtk_pass = true;
      }
    }

    private void ShowTrialDialog(string error, string title) {
    }

    /// <summary>
    /// Returns obj's string for the copy. The three arguments go to obj.a unchanged, and a null
    /// newName is not replaced here.
    /// </summary>
    public string CopyResource(string resourceId, string parentId, string newName) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        return obj.a(resourceId, parentId, newName);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Same Async pattern, but typed Task&lt;string&gt;. On ics200ee the result stays null, so with
    /// no CopyResourceCompleted handler a null result is the only sign of failure.
    /// </summary>
    public Task<string> CopyResourceAsync(string resourceId, string parentId, string newName) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "CopyResourceAsync";
      return Task.Run<string>(() => {
        ics200ee error = null;
        string str = null;
        try {
          str = obj.a(resourceId, parentId, newName);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.CopyResourceCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.CopyResourceCompleted(this, completedEventArgs);
          }
        }
        return str;
      });
    }

    /// <summary>
    /// Returns the string obj.f produces for the folder name and parent; the two-argument overload
    /// of obj.f is distinct from the three-argument one RestoreResource uses.
    /// </summary>
    public string CreateFolder(string folderName, string parentId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        return obj.f(folderName, parentId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// On failure the Task&lt;string&gt; result is null and the error goes only to
    /// CreateFolderCompleted.
    /// </summary>
    public Task<string> CreateFolderAsync(string folderName, string parentId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "CreateFolderAsync";
      return Task.Run<string>(() => {
        ics200ee error = null;
        string str = null;
        try {
          str = obj.f(folderName, parentId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.CreateFolderCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.CreateFolderCompleted(this, completedEventArgs);
          }
        }
        return str;
      });
    }

    /// <summary>
    /// Returns obj.p's string for resourceId; RevokeLink uses obj.w with the same kind of argument.
    /// </summary>
    public string CreateLink(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        return obj.p(resourceId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Returns null through the Task when obj.p raised ics200ee; the error text is in
    /// CreateLinkCompleted's args.
    /// </summary>
    public Task<string> CreateLinkAsync(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "CreateLinkAsync";
      return Task.Run<string>(() => {
        ics200ee error = null;
        string str = null;
        try {
          str = obj.p(resourceId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.CreateLinkCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.CreateLinkCompleted(this, completedEventArgs);
          }
        }
        return str;
      });
    }

    /// <summary>
    /// No return value; resourceId, scope and schema go to obj.b unchanged, the same argument shape
    /// DeleteMetadata, ListMetadata and UpdateMetadata use.
    /// </summary>
    public void CreateMetadata(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.b(resourceId, scope, schema);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Same void Async pattern as AbortUploadAsync, capturing the three strings for obj.b.
    /// </summary>
    public Task CreateMetadataAsync(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "CreateMetadataAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.b(resourceId, scope, schema);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.CreateMetadataCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.CreateMetadataCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Returns obj.q's string for fileId, passed through unchanged.
    /// </summary>
    public string CreatePreviewLink(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        return obj.q(fileId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Task&lt;string&gt; variant; the result is null whenever obj.q raised ics200ee.
    /// </summary>
    public Task<string> CreatePreviewLinkAsync(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "CreatePreviewLinkAsync";
      return Task.Run<string>(() => {
        ics200ee error = null;
        string str = null;
        try {
          str = obj.q(fileId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.CreatePreviewLinkCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.CreatePreviewLinkCompleted(this, completedEventArgs);
          }
        }
        return str;
      });
    }

    /// <summary>
    /// Same three-string shape as CreateMetadata, forwarded to obj.c.
    /// </summary>
    public void DeleteMetadata(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.c(resourceId, scope, schema);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form; a failure of obj.c appears only in DeleteMetadataCompleted's args.
    /// </summary>
    public Task DeleteMetadataAsync(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "DeleteMetadataAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.c(resourceId, scope, schema);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.DeleteMetadataCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.DeleteMetadataCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards resourceId to obj.r; nothing is returned.
    /// </summary>
    public void DeleteResource(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.r(resourceId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of DeleteResource with the usual busy guard and completion event.
    /// </summary>
    public Task DeleteResourceAsync(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "DeleteResourceAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.r(resourceId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.DeleteResourceCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.DeleteResourceCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards fileId to obj.s and returns nothing; Overwrite, LocalFile, StartByte and
    /// DownloadType are all read from obj, not passed here.
    /// </summary>
    public void DownloadFile(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.s(fileId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form; OnTransfer and OnProgress, if raised during the call, run on the same pool
    /// thread as the task.
    /// </summary>
    public Task DownloadFileAsync(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "DownloadFileAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.s(fileId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.DownloadFileCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.DownloadFileCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Takes no arguments; Account is read afterwards from obj.j, not returned here.
    /// </summary>
    public void GetAccountInfo() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.ah();
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of GetAccountInfo using obj.ah.
    /// </summary>
    public Task GetAccountInfoAsync() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "GetAccountInfoAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.ah();
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.GetAccountInfoCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.GetAccountInfoCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards resourceId to obj.t and returns nothing.
    /// </summary>
    public void GetResourceInfo(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.t(resourceId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of GetResourceInfo using obj.t.
    /// </summary>
    public Task GetResourceInfoAsync(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "GetResourceInfoAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.t(resourceId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.GetResourceInfoCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.GetResourceInfoCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Blocking-only, with no Async form, and not checked against asyncMethodName. It can therefore
    /// be called from another thread while an Async call is pending on a pool thread.
    /// </summary>
    public void Interrupt() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.cy();
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Same three-string argument shape as CreateMetadata, forwarded to obj.d.
    /// </summary>
    public void ListMetadata(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.d(resourceId, scope, schema);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of ListMetadata; OnMetadataList, if raised, runs on the task's pool thread.
    /// </summary>
    public Task ListMetadataAsync(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "ListMetadataAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.d(resourceId, scope, schema);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.ListMetadataCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.ListMetadataCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards folderId to obj.u; this one-argument overload is distinct from the no-argument
    /// obj.u that QueryParams reads.
    /// </summary>
    public void ListResources(string folderId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.u(folderId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form; OnResourceList and ListResourcesCompleted both run on the task's pool
    /// thread.
    /// </summary>
    public Task ListResourcesAsync(string folderId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "ListResourcesAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.u(folderId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.ListResourcesCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.ListResourcesCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards fileId to obj.v; paging state lives in VersionMarker, not in an argument here.
    /// </summary>
    public void ListVersions(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.v(fileId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of ListVersions using obj.v.
    /// </summary>
    public Task ListVersionsAsync(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "ListVersionsAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.v(fileId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.ListVersionsCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.ListVersionsCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// expiration stays a string and is not parsed here; all three arguments go to obj.a unchanged.
    /// </summary>
    public void LockFile(string fileId, string expiration, bool allowDownloading) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.a(fileId, expiration, allowDownloading);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form, capturing fileId, expiration and allowDownloading for obj.a.
    /// </summary>
    public Task LockFileAsync(string fileId, string expiration, bool allowDownloading) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "LockFileAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.a(fileId, expiration, allowDownloading);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.LockFileCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.LockFileCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Same argument shape as CopyResource but forwarded to obj.e, and nothing is returned.
    /// </summary>
    public void MoveResource(string resourceId, string parentId, string newName) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.e(resourceId, parentId, newName);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of MoveResource; failures surface only in MoveResourceCompleted.
    /// </summary>
    public Task MoveResourceAsync(string resourceId, string parentId, string newName) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "MoveResourceAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.e(resourceId, parentId, newName);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.MoveResourceCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.MoveResourceCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Takes no arguments and returns nothing; it forwards to obj.ai.
    /// </summary>
    public void PollUploadStatus() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.ai();
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of PollUploadStatus using obj.ai.
    /// </summary>
    public Task PollUploadStatusAsync() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "PollUploadStatusAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.ai();
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.PollUploadStatusCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.PollUploadStatusCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards fileId and versionId to obj.g; the three-argument obj.g is what SendCustomRequest
    /// uses.
    /// </summary>
    public void PromoteVersion(string fileId, string versionId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.g(fileId, versionId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of PromoteVersion with the shared busy guard.
    /// </summary>
    public Task PromoteVersionAsync(string fileId, string versionId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "PromoteVersionAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.g(fileId, versionId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.PromoteVersionCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.PromoteVersionCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Blocking-only. It does not touch asyncMethodName, so a pending Async call still blocks new
    /// ones after a Reset.
    /// </summary>
    public void Reset() {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.hq();
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Forwards to the three-argument obj.f with the same argument shape as CopyResource and
    /// MoveResource.
    /// </summary>
    public void RestoreResource(string resourceId, string parentId, string newName) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.f(resourceId, parentId, newName);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of RestoreResource using the three-argument obj.f.
    /// </summary>
    public Task RestoreResourceAsync(string resourceId, string parentId, string newName) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "RestoreResourceAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.f(resourceId, parentId, newName);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.RestoreResourceCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.RestoreResourceCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards resourceId to obj.w; the no-argument obj.w is the ResourceDataB getter.
    /// </summary>
    public void RevokeLink(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.w(resourceId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of RevokeLink with the usual completion event.
    /// </summary>
    public Task RevokeLinkAsync(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "RevokeLinkAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.w(resourceId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.RevokeLinkCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.RevokeLinkCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// query is passed unchanged to obj.x; the next page is driven by SearchMarker, not by an
    /// argument here.
    /// </summary>
    public void Search(string query) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.x(query);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of Search; the failure code goes only to SearchCompleted.
    /// </summary>
    public Task SearchAsync(string query) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "SearchAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.x(query);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.SearchCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.SearchCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// httpMethod, requestPath and requestBody go to obj.g as given; no method-name or path check
    /// happens in this wrapper.
    /// </summary>
    public void SendCustomRequest(string httpMethod, string requestPath, string requestBody) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.g(httpMethod, requestPath, requestBody);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of SendCustomRequest, capturing the three strings.
    /// </summary>
    public Task SendCustomRequestAsync(string httpMethod, string requestPath, string requestBody) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "SendCustomRequestAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.g(httpMethod, requestPath, requestBody);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.SendCustomRequestCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.SendCustomRequestCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// The stream passes through ics200m.a before reaching obj.b; a null stream is not checked
    /// here.
    /// </summary>
    public void SetDownloadStream(System.IO.Stream downloadStream) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Same shape as SetDownloadStream, but the converted stream goes to obj.c.
    /// </summary>
    public void SetUploadStream(System.IO.Stream uploadStream) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Forwards fileId to obj.y and returns nothing.
    /// </summary>
    public void UnlockFile(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.y(fileId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of UnlockFile using obj.y.
    /// </summary>
    public Task UnlockFileAsync(string fileId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "UnlockFileAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.y(fileId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.UnlockFileCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.UnlockFileCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Same three-string argument shape as CreateMetadata, forwarded to obj.h.
    /// </summary>
    public void UpdateMetadata(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.h(resourceId, scope, schema);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of UpdateMetadata using the three-argument obj.h.
    /// </summary>
    public Task UpdateMetadataAsync(string resourceId, string scope, string schema) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "UpdateMetadataAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.h(resourceId, scope, schema);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.UpdateMetadataCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.UpdateMetadataCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Forwards resourceId to obj.z; the no-argument obj.z is what the Resources getter wraps.
    /// </summary>
    public void UpdateResource(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        obj.z(resourceId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Void Async form of UpdateResource with the shared busy guard.
    /// </summary>
    public Task UpdateResourceAsync(string resourceId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "UpdateResourceAsync";
      return Task.Run(() => {
        ics200ee error = null;
        try {
          obj.z(resourceId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.UpdateResourceCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.UpdateResourceCompleted(this, completedEventArgs);
          }
        }
      });
    }

    /// <summary>
    /// Hands the result of ics200ec.i for value, offset and length to the same obj.a(byte[])
    /// overload the ResourceDataB setter uses. No Clone step is applied here.
    /// </summary>
    public void SetResourceData(byte[] value, int offset, int length) {
      try {
        obj.a(ics200ec.i(value, offset, length));
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Returns the string from the two-argument obj.h, which is distinct from the three-argument
    /// obj.h used by UpdateMetadata.
    /// </summary>
    public string UploadFile(string fileName, string parentId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      try {
        return obj.h(fileName, parentId);
      }
      catch (ics200ee ex) {
        throw new ZenleRixBoxException(ex);
      }
    }

    /// <summary>
    /// Task&lt;string&gt; form; with no UploadFileCompleted handler, a null result is the only
    /// trace of an ics200ee from obj.h.
    /// </summary>
    public Task<string> UploadFileAsync(string fileName, string parentId) {
      if (!this.rtk_pass) {
        this.DoLicenseCheck();
        this.rtk_pass = true;
      }
      if (this.asyncMethodName.Length > 0)
        throw new InvalidOperationException("The previous call to '" + this.asyncMethodName + "' has not yet completed.");
      this.asyncMethodName = "UploadFileAsync";
      return Task.Run<string>(() => {
        ics200ee error = null;
        string str = null;
        try {
          str = obj.h(fileName, parentId);
        }
        catch (ics200ee ex) {
          error = ex;
        }
        finally {
          this.asyncMethodName = "";
          if (this.UploadFileCompleted != null) {
            BoxAsyncCompletedEventArgs completedEventArgs = new BoxAsyncCompletedEventArgs();
            if (error != null) {
              completedEventArgs._ErrorCode = error.a();
              completedEventArgs._Description = error.b();
            }
            this.UploadFileCompleted(this, completedEventArgs);
          }
        }
        return str;
      });
    }
  }
}
