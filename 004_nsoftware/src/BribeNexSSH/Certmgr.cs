/*
 * Exposes certificate, key and store operations as a designer component whose properties and
 * operations mostly forward to one inner iph200jz object held in obj, turning its iph200kq
 * failures into BribeNexSSHCertmgrException. The public Fire* methods, hidden from editors,
 * package values into event args, run the attached handler, and route any handler exception back
 * to obj. Operations run a licence check once, deferred until first use unless the constructor
 * received a key. Each operation except Reset also has a Task form. That form runs the same inner
 * call on the thread pool, allows one such call at a time through asyncMethodName, and reports
 * failures through a matching Completed event instead of faulting the Task.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;
using System.Reflection;
using System.Threading.Tasks;
using nsoftware.BribeNexSSH;

namespace nsoftware.BribeNexSSH {
	///<summary>
	///            The CertMgr component manages and encodes X509 digital certificates.
	///         
	///            <i><strong>Notes in .NET</strong></i>
	///            The properties and methods of CertMgr are usable in both Asynchronous and Synchronous programming models. 
	///        </summary>
	public class Certmgr : System.ComponentModel.Component
		, nsoftware.core.ICertmgrEvents {

		/// <summary>
		/// Inner object that the properties and operations forward to. It is created in the string
		/// constructor, which passes it this component and syncObj, and it is disposed through
		/// MyDispose.
		/// </summary>
		private nsoftware.core.iph200jz obj;

		/// <summary>
		/// Lock object created in the constructor and handed to the iph200jz constructor. SyncRoot
		/// does not read this field; it goes through obj.ek and obj.dg instead.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime key. It is set from the string constructor or the RuntimeLicense setter, filled
		/// lazily by the RuntimeLicense getter, and passed to iph200b.a by DoLicenseCheck and by
		/// Config("LicenseInfo").
		/// </summary>
		private string rtk;
		/// <summary>
		/// Becomes true after the first licence check so later calls skip it. It starts false
		/// unless the constructor was given a non-empty key, and clearing the key through
		/// RuntimeLicense does not reset it.
		/// </summary>
		private bool rtk_pass;
		private object uiContext;

		private static readonly bool IsAndroid;
		private static readonly Assembly UIAssembly;
		/// <summary>
		/// Delegates to the string constructor with an empty key, so no licence check runs here; it
		/// waits for the first operation or Config call.
		/// </summary>
		public Certmgr() : this("") { }
		/// <summary>
		/// The string constructor runs first and does the full setup; only afterwards is the
		/// context object stored.
		/// </summary>
		public Certmgr(object context) : this("") {
			uiContext = context;
		}

		/// <summary>
		///   The name of the last method called, if it was called asynchronously and has not yet returned.
		/// </summary>
		/// <remarks>
		///   If a method is called asynchronously, this property will be set to the name of the method until it returns.
		/// </remarks>
		private string asyncMethodName = "";
		/// <summary>
		/// Guards the Task-based operations. A non-empty asyncMethodName means one is still
		/// running, so a second start throws InvalidOperationException on the caller's thread
		/// before any Task is created. Example: calling ListKeysAsync while CreateKeyAsync is
		/// pending throws with a message naming 'CreateKeyAsync'. Each Do* worker clears the name
		/// in its finally block, and the blocking methods never consult it.
		/// </summary>
		private void SetAsyncMethod(string name) { if (asyncMethodName.Length > 0) throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); else asyncMethodName = name; }

		/// <summary>
		/// Creates the inner object and gives it its starting values. An iph200kq raised during
		/// that setup is caught, so construction continues. A non-empty key triggers the licence
		/// check at once; a null or empty key leaves rtk_pass false, so the check happens on first
		/// use.
		/// </summary>
		public Certmgr(string rtk) {
			try {
				syncObj = (System.Object) (new System.Object());
				obj = new iph200jz(this, syncObj);

				// These calls use the same obj members as the setters of CertStore,
				// CertStorePassword, CertStoreType, ExportFormat and ExportPrivateKey. "MY", "",
				// "PFX" and true equal the DefaultValue attributes on CertStore,
				// CertStorePassword, ExportFormat and ExportPrivateKey, so a new instance matches
				// what the designer treats as unchanged.
				obj.a(iph200ko.f("MY"));
				obj.c("");
				obj.a(0);
				obj.i("PFX");
				obj.a(true);
			}
			catch (iph200kq e) {
			}
			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Releases the inner object; Dispose is its only caller.
		/// </summary>
		private void MyDispose() {
			obj.Dispose();
		}

		/// <summary>
		/// The finally block runs base.Dispose even when obj.Dispose throws, so the Component's own
		/// cleanup is not skipped.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try { MyDispose();} finally {base.Dispose(disposing);}
		}

		//Licensing
		void DoLicenseCheck() {
			// Checks rtk through iph200b.a with this type and the id 57. On iph200a, the message
			// and a fixed title go to ShowTrialDialog and rtk_pass is set, so later calls do not
			// repeat the check.
			try { iph200b.a(57, typeof(Certmgr), rtk); }
			catch (iph200a x ) {
				String appName = "BribeNex SSH 2020 (Certmgr)";
				String msg = x.Message;
				this.ShowTrialDialog(msg, appName);
				this.rtk_pass = true;
				
			}
		}
		
		void ShowTrialDialog(String error, String title) {
		//No longer in use
		}
		[Category("CertMgr")]
		[Description("Runtime license key (derived automatically from the development license).")]
		[DefaultValue("")]
		public string RuntimeLicense {
			// Returns the stored key when it is non-empty. Otherwise it asks iph200b.a for one,
			// ignores any exception from that call, and caches whatever non-null value comes back.
			// A null result yields "" and leaves rtk null, so the next read asks again.
			get {
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					int dummy = 0;
					rtk = iph200b.a(57, typeof(Certmgr), ref dummy);
				}
				catch (Exception) {
				}
				if (rtk != null) return rtk;
				return "";
			}
			// Null or "" leave the stored key as it was. "-" is first stored, because it is
			// non-empty, and then replaced by null, which clears the key. Example: after setting
			// "-", the next read falls through to iph200b.a.
			set {
				if (value != null && value.Length > 0) rtk = value;
				if (value == "-") rtk = null;
			}
		}

		/// <summary>
		/// Returns fixed text; the setter discards any value assigned.
		/// </summary>
		[DefaultValue("BribeNex SSH 2020 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About {
			get {return "BribeNex SSH 2020 [Build 7928]";}
			set {}
		}

		#region Events
		/// <summary>
		/// Each event below pairs a delegate type with a hidden public Fire method. That method
		/// builds the args, copies Charset from obj.en(), and does nothing at all when no handler
		/// is attached.
		/// </summary>
		public delegate void OnCertChainHandler(object sender, CertmgrCertChainEventArgs e);
		[Description("Shows the certificate chain for the certificate (see the ShowCertificateChain method).")]
		public event OnCertChainHandler OnCertChain;
		/// <summary>
		/// Handler exceptions do not escape. Each is wrapped in an iph200kq with code -1 and the
		/// event name in its message, reported through OnError, and then passed to obj after
		/// casting obj to iph200kl. certEncoded is stored in the args as given, without a copy.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireCertChain(byte[] certEncoded, string certSubject, string certIssuer, string certSerialNumber, int trustStatus, int trustInfo) {
			if(OnCertChain != null) {
				CertmgrCertChainEventArgs e = new CertmgrCertChainEventArgs();
				e.Charset=obj.en();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._CertSerialNumber = certSerialNumber;
				e._TrustStatus = trustStatus;
				e._TrustInfo = trustInfo;
				try {
					OnCertChain (this, e);
				}catch(Exception ex){
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the CertChain event handler: " + ex.Message);
					ReportEventError(ce);
					((iph200kl)obj).a((System.Exception) ce); 
				}
			}
		}
		public delegate void OnCertListHandler(object sender, CertmgrCertListEventArgs e);
		[Description("Lists the certificates in a store (see the ListStoreCertificates method).")]
		public event OnCertListHandler OnCertList;
		/// <summary>
		/// Same wrapping as FireCertChain. hasPrivateKey replaces the trust fields as the only
		/// value not shared with it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireCertList(byte[] certEncoded, string certSubject, string certIssuer, string certSerialNumber, bool hasPrivateKey) {
			if(OnCertList != null) {
				CertmgrCertListEventArgs e = new CertmgrCertListEventArgs();
				e.Charset=obj.en();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._CertSerialNumber = certSerialNumber;
				e._HasPrivateKey = hasPrivateKey;
				try {
					OnCertList (this, e);
				}catch(Exception ex){
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the CertList event handler: " + ex.Message);
					ReportEventError(ce);
					((iph200kl)obj).a((System.Exception) ce); 
				}
			}
		}
		public delegate void OnErrorHandler(object sender, CertmgrErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// Unlike the other Fire methods, a failing OnError handler is not passed to
		/// ReportEventError, because that would call OnError again. The wrapped exception goes only
		/// to obj.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if(OnError != null) {
				CertmgrErrorEventArgs e = new CertmgrErrorEventArgs();
				e.Charset=obj.en();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					OnError (this, e);
				}catch(Exception ex){
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((iph200kl)obj).a((System.Exception) ce); 
				}
			}
		}
		public delegate void OnKeyListHandler(object sender, CertmgrKeyListEventArgs e);
		[Description("Lists the keysets in a CSP (see the ListKeys method).")]
		public event OnKeyListHandler OnKeyList;
		/// <summary>
		/// Same wrapping as FireCertChain; keyType and keyLen pass through as plain ints with no
		/// range check here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireKeyList(string keyContainer, int keyType, string algId, int keyLen) {
			if(OnKeyList != null) {
				CertmgrKeyListEventArgs e = new CertmgrKeyListEventArgs();
				e.Charset=obj.en();
				e._KeyContainer = keyContainer;
				e._KeyType = keyType;
				e._AlgId = algId;
				e._KeyLen = keyLen;
				try {
					OnKeyList (this, e);
				}catch(Exception ex){
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the KeyList event handler: " + ex.Message);
					ReportEventError(ce);
					((iph200kl)obj).a((System.Exception) ce); 
				}
			}
		}
		public delegate void OnLogHandler(object sender, CertmgrLogEventArgs e);
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		/// <summary>
		/// Same wrapping; logLevel, message and logType are copied into the args unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if(OnLog != null) {
				CertmgrLogEventArgs e = new CertmgrLogEventArgs();
				e.Charset=obj.en();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
					OnLog (this, e);
				}catch(Exception ex){
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(ce);
					((iph200kl)obj).a((System.Exception) ce); 
				}
			}
		}
		public delegate void OnStoreListHandler(object sender, CertmgrStoreListEventArgs e);
		[Description("Lists the system certificate stores (see the ListCertificateStores and ListMachineStores methods).")]
		public event OnStoreListHandler OnStoreList;
		/// <summary>
		/// Same wrapping, carrying only the store name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStoreList(string certStore) {
			if(OnStoreList != null) {
				CertmgrStoreListEventArgs e = new CertmgrStoreListEventArgs();
				e.Charset=obj.en();
				e._CertStore = certStore;
				try {
					OnStoreList (this, e);
				}catch(Exception ex){
					iph200kq ce = new iph200kq(ex, -1, "An unhandled error occurred in the StoreList event handler: " + ex.Message);
					ReportEventError(ce);
					((iph200kl)obj).a((System.Exception) ce); 
				}
			}
		}

		/// <summary>
		/// Turns a wrapped handler failure into a direct OnError call, copying ce.a() into
		/// ErrorCode and ce.b() into Description. Unlike FireError's args, these leave Charset
		/// unset. Nothing happens when no OnError handler is attached.
		/// </summary>
		private void ReportEventError(iph200kq ce) {
			if (OnError != null) {
				CertmgrErrorEventArgs errorArgs = new CertmgrErrorEventArgs();
				errorArgs._ErrorCode = ce.a();
				errorArgs._Description = ce.b();
				OnError(this, errorArgs);
			}
		}


		/// <summary>
		/// Completed events for the Task-based operations. They are raised on the worker thread
		/// inside Task.Run, after asyncMethodName has been cleared. On success, ErrorCode and
		/// Description keep their default values.
		/// </summary>
		public delegate void OnCreateCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnCreateCertificateCompletedHandler CreateCertificateCompleted;
		public delegate void OnCreateKeyCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnCreateKeyCompletedHandler CreateKeyCompleted;
		public delegate void OnDeleteCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnDeleteCertificateCompletedHandler DeleteCertificateCompleted;
		public delegate void OnDeleteKeyCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnDeleteKeyCompletedHandler DeleteKeyCompleted;
		public delegate void OnExportCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnExportCertificateCompletedHandler ExportCertificateCompleted;
		public delegate void OnGenerateCSRCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnGenerateCSRCompletedHandler GenerateCSRCompleted;
		public delegate void OnImportCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnImportCertificateCompletedHandler ImportCertificateCompleted;
		public delegate void OnImportSignedCSRCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnImportSignedCSRCompletedHandler ImportSignedCSRCompleted;
		public delegate void OnIssueCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnIssueCertificateCompletedHandler IssueCertificateCompleted;
		public delegate void OnListCertificateStoresCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnListCertificateStoresCompletedHandler ListCertificateStoresCompleted;
		public delegate void OnListKeysCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnListKeysCompletedHandler ListKeysCompleted;
		public delegate void OnListMachineStoresCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnListMachineStoresCompletedHandler ListMachineStoresCompleted;
		public delegate void OnListStoreCertificatesCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnListStoreCertificatesCompletedHandler ListStoreCertificatesCompleted;
		public delegate void OnReadCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnReadCertificateCompletedHandler ReadCertificateCompleted;
		public delegate void OnReadCSRCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnReadCSRCompletedHandler ReadCSRCompleted;
		public delegate void OnSaveCertificateCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnSaveCertificateCompletedHandler SaveCertificateCompleted;
		public delegate void OnShowCertificateChainCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnShowCertificateChainCompletedHandler ShowCertificateChainCompleted;
		public delegate void OnSignCSRCompletedHandler(object sender, CertmgrAsyncCompletedEventArgs e);
		public event OnSignCSRCompletedHandler SignCSRCompleted;
		#endregion

		/// <summary>
		/// Both accessors go straight to obj; the syncObj field given to obj at construction is not
		/// read here.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {
			get {return obj.ek();}
			set {obj.dg(value);}
		}
	

				[Description("The current selected certificate.")]
		[Category("CertMgr")]
		public Certificate Cert {
			// Wraps the inner value in a new Certificate on every read, so two reads give two
			// distinct wrappers. A null inner value stays null.
			get {
				try {
					iph200fd val = obj.e();
					return (val != null) ? new Certificate(val): null;
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					// Passes the unwrapped inner value, or null when the caller assigns null.
					obj.a(value != null ? value.Unwrap() : null);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		/// <summary>
		/// Follows the component model's ShouldSerialize naming convention, so the designer writes
		/// Cert only when one is set. Because it reads Cert, a failing getter surfaces here as
		/// BribeNexSSHCertmgrException.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeCert() {
			return Cert != null;
		}

		[Category("CertMgr")]
		[Description("A list of extensions used by the currently selected certificate.")]
		public CertExtensionList CertExtensions {
			get {
				try {
					// Builds a new CertExtensionList over obj.d() on every read, so a caller
					// iterating should keep one reference instead of re-reading the property.
					return new CertExtensionList(obj.d(), false);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[Description("The certificate store to search for certificates.")]
		[Category("CertMgr")]
		public byte[] CertStoreB {
			get {
				try {
					return obj.g();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					// Stores a clone, so later changes to the caller's array do not reach obj.
					// Null passes through as null.
					obj.a((byte[]) (value != null ? value.Clone() : null));
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[DefaultValue("MY")]
		[Description("The certificate store to search for certificates.")]
		[Category("CertMgr")]
		public string CertStore {
			get {
				try {
					// Text view of the same stored bytes that CertStoreB reads from obj.g(). Both
					// directions convert through iph200n.a using obj.en(), so the string and byte
					// views stay in step.
					return iph200n.a(obj.g(), obj.en());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					obj.a(iph200n.a(value, obj.en()));
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		public void SetCertStore(byte[] value, int offset, int length) {
			try {
				// Hands value, offset and length to iph200ko.j and passes the result to obj.
				// Unlike CertStoreB's setter, no Clone of the array is made here.
				obj.a(iph200ko.j(value, offset, length));
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		[Description("The password for the certificate store (if any).")]
		[DefaultValue("")]
		[Category("CertMgr")]
		public string CertStorePassword {
			get {
				try {
					// Read from and written to obj without conversion. Its default "" is also what
					// the constructor passes.
					return obj.h();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					obj.c(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[Description("The type of certificate store for CertStore .")]
		[DefaultValue(CertStoreTypes.cstUser)]
		[Category("CertMgr")]
		public CertStoreTypes CertStoreType {
			get {
				try {
					// Converts to and from the int that obj uses with plain casts. An int that
					// matches no CertStoreTypes member comes back as an unnamed enum value rather
					// than throwing.
					return (CertStoreTypes) obj.f();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					obj.a((int) value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[Description("The exported certificate string.")]
		[Category("CertMgr")]
		public byte[] ExportedCertB {
			get {
				try {
					// Read-only. ExportedCertB returns obj.q() directly, and ExportedCert converts
					// the same bytes with iph200n.a and obj.en(), as CertStore does.
					return obj.q();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[Category("CertMgr")]
		[DefaultValue("")]
		[Description("The exported certificate string.")]
		public string ExportedCert {
			get {
				try {
					return iph200n.a(obj.q(), obj.en());
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[Category("CertMgr")]
		[DefaultValue("PFX")]
		[Description("The format to which the certficate is exported.")]
		public string ExportFormat {
			get {
				try {
					// Passed to and from obj.o and obj.i with no check in this class against any
					// list of formats.
					return obj.o();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					obj.i(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}
		[DefaultValue(true)]
		[Category("CertMgr")]
		[Description("Whether to export the private key.")]
		public bool ExportPrivateKey {
			get {
				try {
					// Default true, which the constructor also passes, so an untouched instance
					// includes the private key setting.
					return obj.p();
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
			set {
				try {
					obj.a(value);
				}
				catch(iph200kq e) {
					throw new BribeNexSSHCertmgrException(e);
				}
			}
		}

		/// <summary>
		/// Set or retrieve a configuration setting.
		/// </summary>
		/// <remarks>
		/// Use this method to set or retrieve the underlying configuration settings of the component.
		/// This method allows users to relate directly to the underlying layers of the
		/// component and the associated libraries. The configuration settings may vary from
		/// release to release, so developers are strongly encouraged to read included documentation
		/// on the configuration settings for any new releases.
		/// </remarks>
		public string Config(string configurationString) {
			// Three keys are answered here without a licence check or a call to obj: "NodeID" from
			// iph200ev.a, "BuildInfo" as a fixed string, and "LicenseInfo" from iph200b.a with the
			// current rtk. Matching uses ==, so it is exact and case-sensitive; "buildinfo" falls
			// through to the licence check and obj.a2.
			if (configurationString == "NodeID")
				return iph200ev.a();
			if (configurationString == "BuildInfo")
				return "20.0.7928";
			if (configurationString == "LicenseInfo")
				return iph200b.a(57, typeof(Certmgr), rtk, "");
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.a2(configurationString);
			}catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}

		//Method Introductions
		public void CreateCertificate(string certSubject, int serialNumber) {
			// Every public operation performs the deferred licence check before touching the inner
			// object. The blocking form then converts component errors into
			// BribeNexSSHCertmgrException.
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.a(certSubject, serialNumber);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		/// <summary>
		/// The licence check and SetAsyncMethod run on the caller's thread, so their exceptions are
		/// thrown directly instead of inside the Task. Only then is DoCreateCertificate queued with
		/// Task.Run.
		/// </summary>
		public Task CreateCertificateAsync(string certSubject, int serialNumber) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("CreateCertificateAsync");
			return Task.Run(() => DoCreateCertificate(certSubject, serialNumber));
		}
		/// <summary>
		/// Shape shared by the Do* workers: an iph200kq is kept instead of rethrown, so the
		/// returned Task completes normally and the error reaches the caller only through the
		/// Completed args. asyncMethodName is cleared before the event fires, so a Completed
		/// handler may start the next async call. Exceptions of other types still fault the Task
		/// once finally has run.
		/// </summary>
		private void DoCreateCertificate(string certSubject, int serialNumber) {
			iph200kq exception = null;
			try {
				obj.a(certSubject, serialNumber);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (CreateCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					CreateCertificateCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Forwards keyName to obj.l. DeleteKey passes the same kind of argument to obj.m, so the
		/// two differ only in the inner member they call.
		/// </summary>
		public void CreateKey(string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.l(keyName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		/// <summary>
		/// Same ordering as CreateCertificateAsync: licence check, then the single-call guard, then
		/// the worker on the thread pool.
		/// </summary>
		public Task CreateKeyAsync(string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("CreateKeyAsync");
			return Task.Run(() => DoCreateKey(keyName));
		}
		private void DoCreateKey(string keyName) {
			iph200kq exception = null;
			try {
				obj.l(keyName);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (CreateKeyCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					CreateKeyCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Takes no arguments, so any target must come from state obj already holds, set through
		/// this component's properties or earlier calls.
		/// </summary>
		public void DeleteCertificate() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.s();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task DeleteCertificateAsync() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("DeleteCertificateAsync");
			return Task.Run(() => DoDeleteCertificate());
		}
		private void DoDeleteCertificate() {
			iph200kq exception = null;
			try {
				obj.s();
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (DeleteCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					DeleteCertificateCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Forwards keyName to obj.m; BribeNexSSHCertmgrException replaces any iph200kq.
		/// </summary>
		public void DeleteKey(string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.m(keyName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task DeleteKeyAsync(string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("DeleteKeyAsync");
			return Task.Run(() => DoDeleteKey(keyName));
		}
		private void DoDeleteKey(string keyName) {
			iph200kq exception = null;
			try {
				obj.m(keyName);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (DeleteKeyCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					DeleteKeyCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// ExportCertificate and GenerateCSR both pass two strings, but they call obj.a and obj.b
		/// respectively. Changing the member name here changes which inner operation runs.
		/// </summary>
		public void ExportCertificate(string certFile, string password) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.a(certFile, password);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task ExportCertificateAsync(string certFile, string password) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ExportCertificateAsync");
			return Task.Run(() => DoExportCertificate(certFile, password));
		}
		private void DoExportCertificate(string certFile, string password) {
			iph200kq exception = null;
			try {
				obj.a(certFile, password);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ExportCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ExportCertificateCompleted(this, e);
				}
			}
		}

		public string GenerateCSR(string certSubject, string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				// The blocking form returns the inner result directly; failures surface as
				// BribeNexSSHCertmgrException instead of null.
				return obj.b(certSubject, keyName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		/// <summary>
		/// The Task&lt;string&gt; result comes from DoGenerateCSR. On an iph200kq failure the Task
		/// still completes, with a null result and the error in the GenerateCSRCompleted args.
		/// </summary>
		public Task<string> GenerateCSRAsync(string certSubject, string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("GenerateCSRAsync");
			return Task.Run(() => DoGenerateCSR(certSubject, keyName));
		}
		private string DoGenerateCSR(string certSubject, string keyName) {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.b(certSubject, keyName);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (GenerateCSRCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					GenerateCSRCompleted(this, e);
				}
			}
			// Null when obj.b threw iph200kq, because result keeps its initial value.
			return result;
		}

		/// <summary>
		/// Passes all three strings to the three-string overload of obj.a, unchanged and unchecked.
		/// </summary>
		public void ImportCertificate(string certFile, string password, string subject) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.a(certFile, password, subject);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task ImportCertificateAsync(string certFile, string password, string subject) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ImportCertificateAsync");
			return Task.Run(() => DoImportCertificate(certFile, password, subject));
		}
		private void DoImportCertificate(string certFile, string password, string subject) {
			iph200kq exception = null;
			try {
				obj.a(certFile, password, subject);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ImportCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ImportCertificateCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// signedCSR goes to obj without a copy. In the async form, the worker reads the same array
		/// later on another thread, so the caller should leave it unmodified until the Task
		/// completes.
		/// </summary>
		public void ImportSignedCSR(byte[] signedCSR, string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.a(signedCSR, keyName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task ImportSignedCSRAsync(byte[] signedCSR, string keyName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ImportSignedCSRAsync");
			return Task.Run(() => DoImportSignedCSR(signedCSR, keyName));
		}
		private void DoImportSignedCSR(byte[] signedCSR, string keyName) {
			iph200kq exception = null;
			try {
				obj.a(signedCSR, keyName);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ImportSignedCSRCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ImportSignedCSRCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Takes the same parameters as CreateCertificate but calls obj.b instead of obj.a.
		/// </summary>
		public void IssueCertificate(string certSubject, int serialNumber) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.b(certSubject, serialNumber);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task IssueCertificateAsync(string certSubject, int serialNumber) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("IssueCertificateAsync");
			return Task.Run(() => DoIssueCertificate(certSubject, serialNumber));
		}
		private void DoIssueCertificate(string certSubject, int serialNumber) {
			iph200kq exception = null;
			try {
				obj.b(certSubject, serialNumber);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (IssueCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					IssueCertificateCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Returns obj.v()'s string directly; iph200kq becomes BribeNexSSHCertmgrException.
		/// </summary>
		public string ListCertificateStores() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.v();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> ListCertificateStoresAsync() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ListCertificateStoresAsync");
			return Task.Run(() => DoListCertificateStores());
		}
		private string DoListCertificateStores() {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.v();
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ListCertificateStoresCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ListCertificateStoresCompleted(this, e);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns obj.t()'s string; ListKeysAsync yields null instead when obj.t throws iph200kq.
		/// </summary>
		public string ListKeys() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.t();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> ListKeysAsync() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ListKeysAsync");
			return Task.Run(() => DoListKeys());
		}
		private string DoListKeys() {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.t();
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ListKeysCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ListKeysCompleted(this, e);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns obj.w()'s string. It differs from ListCertificateStores only in calling w
		/// instead of v.
		/// </summary>
		public string ListMachineStores() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.w();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> ListMachineStoresAsync() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ListMachineStoresAsync");
			return Task.Run(() => DoListMachineStores());
		}
		private string DoListMachineStores() {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.w();
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ListMachineStoresCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ListMachineStoresCompleted(this, e);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns obj.x()'s string; any store it reads from is not passed in, so it comes from
		/// state obj already holds.
		/// </summary>
		public string ListStoreCertificates() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.x();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> ListStoreCertificatesAsync() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ListStoreCertificatesAsync");
			return Task.Run(() => DoListStoreCertificates());
		}
		private string DoListStoreCertificates() {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.x();
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ListStoreCertificatesCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ListStoreCertificatesCompleted(this, e);
				}
			}
			return result;
		}

		/// <summary>
		/// Forwards fileName to obj.j; SaveCertificate passes its file name to obj.k instead.
		/// </summary>
		public void ReadCertificate(string fileName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.j(fileName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task ReadCertificateAsync(string fileName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ReadCertificateAsync");
			return Task.Run(() => DoReadCertificate(fileName));
		}
		private void DoReadCertificate(string fileName) {
			iph200kq exception = null;
			try {
				obj.j(fileName);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ReadCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ReadCertificateCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Takes the CSR as a string, whereas SignCSR takes a byte array; both return the inner
		/// call's string.
		/// </summary>
		public string ReadCSR(string CSR) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.n(CSR);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> ReadCSRAsync(string CSR) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ReadCSRAsync");
			return Task.Run(() => DoReadCSR(CSR));
		}
		private string DoReadCSR(string CSR) {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.n(CSR);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ReadCSRCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ReadCSRCompleted(this, e);
				}
			}
			return result;
		}

		/// <summary>
		/// Has no async form and does not consult asyncMethodName, so it can run while a Task-based
		/// call is still using obj.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.u();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}

		/// <summary>
		/// Forwards fileName to obj.k; the async form reports an iph200kq failure only through
		/// SaveCertificateCompleted.
		/// </summary>
		public void SaveCertificate(string fileName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				obj.k(fileName);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task SaveCertificateAsync(string fileName) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("SaveCertificateAsync");
			return Task.Run(() => DoSaveCertificate(fileName));
		}
		private void DoSaveCertificate(string fileName) {
			iph200kq exception = null;
			try {
				obj.k(fileName);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (SaveCertificateCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					SaveCertificateCompleted(this, e);
				}
			}
		}

		/// <summary>
		/// Returns obj.y()'s string. The async form gives null on an iph200kq failure and reports
		/// the error through ShowCertificateChainCompleted.
		/// </summary>
		public string ShowCertificateChain() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.y();
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> ShowCertificateChainAsync() {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("ShowCertificateChainAsync");
			return Task.Run(() => DoShowCertificateChain());
		}
		private string DoShowCertificateChain() {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.y();
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (ShowCertificateChainCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					ShowCertificateChainCompleted(this, e);
				}
			}
			return result;
		}

		/// <summary>
		/// Calls obj.a with a byte array and an int. ImportSignedCSR also passes a byte array to
		/// obj.a, but with a string second argument, so the second parameter's type picks the
		/// overload.
		/// </summary>
		public string SignCSR(byte[] CSR, int serialNumber) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			try {
				return obj.a(CSR, serialNumber);
			}
			catch(iph200kq e) {
				throw new BribeNexSSHCertmgrException(e);
			}
		}
		public Task<string> SignCSRAsync(byte[] CSR, int serialNumber) {
			if (!rtk_pass) {DoLicenseCheck();rtk_pass = true;}
			SetAsyncMethod("SignCSRAsync");
			return Task.Run(() => DoSignCSR(CSR, serialNumber));
		}
		/// <summary>
		/// The CSR array is captured by the Task.Run lambda and read on the worker thread, so it
		/// shares the caller's instance.
		/// </summary>
		private string DoSignCSR(byte[] CSR, int serialNumber) {
			iph200kq exception = null;
			string result = null;
			try {
				result = obj.a(CSR, serialNumber);
			}
			catch(iph200kq e) {
				exception = e;
			} finally {
				asyncMethodName = "";
				if (SignCSRCompleted != null) {
					CertmgrAsyncCompletedEventArgs e = new CertmgrAsyncCompletedEventArgs();
					if (exception != null) {
						e._ErrorCode = exception.a();
						e._Description = exception.b();
					}
					SignCSRCompleted(this, e);
				}
			}
			// Null when obj.a threw iph200kq; the error is then visible only in SignCSRCompleted.
			return result;
		}
	}
}
