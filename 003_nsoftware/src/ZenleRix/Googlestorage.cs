/*
 * Turns a single ics200og instance, held in obj, into a .NET Component. Most public properties and
 * methods forward to obj, and any ics200ee that comes back is rethrown as
 * ZenleRixGooglestorageException. obj is built with this object, so it can call back into the
 * public Fire methods. Each Fire method copies its arguments into an event-args object and raises
 * the matching event, and a handler failure is turned into an ics200ee and passed back to obj. The
 * license check runs in the constructor when a key is given, otherwise lazily on the first method
 * call, guarded by rtk_pass. Most operations also have an Async variant that runs on the thread
 * pool, allows one pending async call per instance and reports its outcome through a Completed
 * event.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;


namespace nsoftware.ZenleRix {
	
	/// <summary>
	/// This is a component wrapper around obj. Properties and methods forward to it, inner errors
	/// are translated into ZenleRixGooglestorageException, and the interfaces it implements let
	/// obj call back into the Fire methods.
	/// </summary>
	public class Googlestorage : Component, IGooglestorageEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		


		/// <summary>
		/// The one backing instance that holds the component's settings and results. Apart from the
		/// license fields, uiContext and asyncMethodName, the wrapper keeps no state of its own, so
		/// a property read returns whatever obj reports rather than a value cached here.
		/// </summary>
		private ics200og obj = null;
		/// <summary>
		/// Created in the constructor just before obj and handed to it. SyncRoot does not read this
		/// field; it goes through obj.gi() and obj.cg(object) instead.
		/// </summary>
		object syncObj;

		/// <summary>
		/// Runtime license key. Null or empty means no key has been supplied yet, and the
		/// RuntimeLicense getter may fill it on first read.
		/// </summary>
		string rtk;
		/// <summary>
		/// Gates the lazy license check. Each public method calls DoLicenseCheck only while this is
		/// false and then sets it. If DoLicenseCheck throws anything other than ics200a, the
		/// assignment after it is skipped, so the next call tries the check again.
		/// </summary>
		bool rtk_pass;
		/// <summary>
		/// Set only by the object-taking constructor, after the rest of the setup has run.
		/// </summary>
		private object uiContext;
		
		static bool IsAndroid = false;
		static System.Reflection.Assembly UIAssembly = null;

		/// <summary>
		/// Chains to the string constructor with an empty key. The length test there fails, so rtk
		/// stays null, rtk_pass stays false and the license check waits for the first method call.
		/// </summary>
		public Googlestorage() : this("")
		{
		}

		/// <summary>
		/// The string constructor runs first with an empty key, so obj exists and its defaults are
		/// pushed before context is stored.
		/// </summary>
		public Googlestorage(object context) : this("")
		{
		    uiContext = context;
		}
		//Used to runtime check if a async method is active.
		private string asyncMethodName = "";

		/// <summary>
		/// Builds obj with this as its callback target, pushes the initial property values into
		/// obj, and optionally checks a supplied license key at once.
		/// </summary>
		public Googlestorage(string rtk) : base()
		{
			// An ics200ee raised by any step below is caught here, so construction does not fail
			// on it, but the setter calls after the failing step are not made.
			try {
			// Must exist before obj, because obj receives it at construction.
			syncObj = new object();
			// Passing this is what lets obj reach the Fire methods later. Any event raised during
			// the setter calls below finds no subscribers yet, so those Fire methods return
			// without doing anything.
			obj = new ics200og(this, syncObj);
			// This and the next four calls are the setters used by AccessPolicy, Authorization,
			// Bucket, EncryptionAlgorithm and FollowRedirects. The numbers are the raw ints those
			// enum setters pass after their casts.
			obj.e(0);
			obj.g("");
			// Bucket's setter is the string overload of obj.i. The bool overload further down is
			// Overwrite's setter.
			obj.i("");
			obj.l(0);
			obj.r(0);
			// The string overload of obj.ap is LocalFile's setter. The no-argument obj.ap() is
			// ContentType's getter, so the two overloads serve different properties.
			obj.ap("");
			// Overwrite's setter; false matches its DefaultValue attribute.
			obj.i(false);
			// ProjectId's setter, starting empty.
			obj.s("");
			// Region's setter; "us" matches Region's DefaultValue attribute, so the designer
			// treats it as unchanged.
			obj.u("us");
			// Timeout's setter; 60 matches Timeout's DefaultValue attribute.
			obj.cx(60);
			} catch(ics200ee) {
			}
			// Only a non-empty key triggers an immediate check. Setting rtk_pass afterwards stops
			// the methods from checking again. A null or "" key leaves both fields untouched.
			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Disposes obj. It is called from Dispose(bool) for both values of disposing.
		/// </summary>
		private void MyDispose()
		{
			obj.Dispose();
		}

		/// <summary>
		///  Dispose unmanaged resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The finally makes base.Dispose run, and so lets Component detach from its container,
			// even when obj.Dispose throws; that exception still propagates to the caller.
			try { MyDispose(); } finally { base.Dispose(disposing); }
		}
		
		/// <summary>
		/// Runs the license helper against rtk. An ics200a from it is handled here and marks
		/// rtk_pass, so methods continue without repeating the check. Any other exception type
		/// escapes to the calling method.
		/// </summary>
		private void DoLicenseCheck() {
			try {
			// The constant and this type are passed along with rtk; with rtk null, the null goes
			// to the helper as is.
			ics200b.a(48, typeof(Googlestorage), rtk);
			} catch (nsoftware.core.ics200a ex) {
                         // The title and the helper's message go to ShowTrialDialog, whose body is
                         // empty, so handling an ics200a produces no visible output before
                         // rtk_pass is set.
                         string title = "ZenleRix 2020 (Googlestorage)";
                         string error = ex.Message;
                         ShowTrialDialog(error, title);
			 rtk_pass = true;
			}
		}

		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot
		{
			// Both accessors go through obj (gi and the object overload of cg), never through the
			// syncObj field. The no-argument obj.cg() is Overwrite's getter.
			get { return obj.gi(); }
			set { obj.cg(value); }
		}

		private void ShowTrialDialog(string error, string title) {
		}

		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("GoogleStorage")]
		[DefaultValue("")]
		public string RuntimeLicense
		{
			get {
				// A non-empty cached key is returned without asking the license helper again.
				if (rtk != null && rtk.Length > 0) return rtk;
				try {
					// The ref overload is used to derive a key when none was supplied. Any
					// exception from it is swallowed, leaving rtk unchanged.
					int licenseState = 0;
					rtk = ics200b.a(48, typeof(Googlestorage), ref licenseState);
				} catch (Exception) {
				}
				// Null maps to "", so this getter cannot return null. For example, with no key and
				// a helper that throws, the result is "".
				return (rtk != null) ? rtk : "";
			}
			// A null or "" value leaves rtk as it was. Any other value is stored, and "-" is then
			// cleared to null by the next line. For example, assigning "-" first sets rtk to "-",
			// then to null, so the next read derives a key again.
			set {
				if (value != null && value.Length > 0) rtk = value;
				if (value == "-") rtk = null;
			}
		}

		[DefaultValue("ZenleRix 2020 - www.nsoftware.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About
		{
			// Fixed text. The setter below discards every value, so assigning About changes
			// nothing.
			get { return "ZenleRix 2020 [Build 7803]"; }
			set { }
		}

		
		/// <summary>The policy to apply when a bucket or object is created.</summary>	
		[DefaultValue(GooglestorageAccessPolicies.ptPrivate)]
		[Category("GoogleStorage")]
		[Description("The canned access policy to apply to a bucket or object.")]
		public GooglestorageAccessPolicies AccessPolicy
		{
			get {
				try {
					// The int from obj is cast directly to the enum. A number with no named member
					// therefore comes back as an unnamed enum value rather than raising an error.
					return (GooglestorageAccessPolicies)(obj.aj());
				}
				catch(ics200ee e) {
					// Every accessor follows the same rule: errors from obj are rethrown as
					// ZenleRixGooglestorageException, and other exception types pass through
					// unchanged.
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					// obj receives the enum's underlying int; the constructor's obj.e(0) is this
					// same call. obj.e is also overloaded for UseSSL (bool) and AddMetadata (two
					// strings).
					obj.e((int)value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The OAuth 2.0 Authorization Token.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("OAuth 2.0 Authorization Token.")]
		public string Authorization
		{
			get {
				try {
					// Passed to obj as given. No format or emptiness check happens in the wrapper.
					return (string)(obj.ak());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.g(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The currently selected bucket.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("Selects a bucket.")]
		public string Bucket
		{
			get {
				try {
					// Bucket-level methods such as CreateBucket, DeleteBucket, BucketExists,
					// GetBucketLocation, ListObjects and UpdateBucketACL take no bucket argument.
					// CopyObject is the only method here that names a bucket, its destination.
					return (string)(obj.am());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.i(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>A collection of buckets.</summary>	
		[Category("GoogleStorage")]
		[Description("A collection of buckets.")]
		public GStorageBucketList Buckets
		{
			get {
				try {
					// A new list wrapper is built around obj.an() on each read. The second
					// constructor argument is true here and for ParsedHeaders, but false for
					// Metadata, Objects and QueryParams.
					return new GStorageBucketList(obj.an(), true);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Specifies presentational information for the data to be uploaded.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("Content disposition to send for an object.")]
		public string ContentDisposition
		{
			get {
				try {
					return (string)(obj.ao());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					// Stored through obj.j; the wrapper does not validate it.
					obj.j(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Specifies the content type of the data being uploaded.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("Content type to send for an object.")]
		public string ContentType
		{
			get {
				try {
					// ContentType's getter is the no-argument obj.ap(). Its setter, obj.k, is a
					// different member from LocalFile's obj.ap(string).
					return (string)(obj.ap());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.k(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The encryption algorithm for client-side encryption.</summary>	
		[DefaultValue(GooglestorageEncryptionAlgorithms.eaAES)]
		[Category("GoogleStorage")]
		[Description("The encryption algorithm.")]
		public GooglestorageEncryptionAlgorithms EncryptionAlgorithm
		{
			get {
				try {
					// Uses the same cast rule as AccessPolicy. The constructor's obj.l(0) is this
					// setter's call.
					return (GooglestorageEncryptionAlgorithms)(obj.b7());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.l((int)value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The password from which a 128-bit encryption key is derived.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The encryption password.")]
		public string EncryptionPassword
		{
			get {
				try {
					// Read through obj.ca() and written through obj.ao(string); the wrapper keeps
					// no copy of the password.
					return (string)(obj.ca());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.ao(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>A set of properties related to firewall access.</summary>	
		[Category("GoogleStorage")]
		[Description("A set of properties related to firewall access.")]
		public Firewall Firewall
		{
			get {
				try {
					// A null from obj yields null. Otherwise each read builds a new Firewall
					// wrapper, so two reads return distinct wrapper objects.
					ics200em fm = (ics200em)(obj.fb());
					return (fm == null) ? null : new Firewall(fm);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				// For this setter obj is cast to ics200ep. A null value passes null through, and a
				// Firewall passes the result of its Unwrap().
				try {
					((ics200ep)obj).a(value != null ? value.Unwrap() : null);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>
		/// Located by name through the component-model ShouldSerialize convention. The designer
		/// persists Firewall only while its getter returns non-null, and the attribute hides the
		/// method from code completion.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return Firewall != null;}
		
		/// <summary>How redirects are handled by the component.</summary>	
		[DefaultValue(GooglestorageFollowRedirects.frNever)]
		[Category("GoogleStorage")]
		[Description("Determines what happens when the server issues a redirect.")]
		public GooglestorageFollowRedirects FollowRedirects
		{
			get {
				try {
					// Uses the same enum cast rule as AccessPolicy; the constructor's obj.r(0) is
					// this setter's call.
					return (GooglestorageFollowRedirects)(obj.d0());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.r((int)value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The current status of the component.</summary>	
		[DefaultValue(true)]
		[Category("GoogleStorage")]
		[Description("The current status of the component.")]
		public bool Idle
		{
			get {
				try {
					// Read-only; the value comes from obj.de() and is cast to bool.
					return (bool)(obj.de());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The path of a local file.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The location of the local file.")]
		public string LocalFile
		{
			get {
				try {
					// Stored through the string overload of obj.ap, the same call the constructor
					// makes with "".
					return (string)(obj.cc());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.ap(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The local network interface to connect from.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		public string LocalHost
		{
			get {
				try {
					// Forwarded to obj.g8 and obj.g6 without a check on whether the name or
					// address exists.
					return (string)(obj.g8());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.g6(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>An object's metadata.</summary>	
		[Category("GoogleStorage")]
		[Description("A collection of metadata items.")]
		public S3MetadataList Metadata
		{
			get {
				try {
					// A new S3MetadataList is built over obj.at() on each read. AddMetadata adds
					// entries through obj.e(name, value).
					return new S3MetadataList(obj.at(), false);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		

		/// <summary>The data that was downloaded, or that should be uploaded.</summary>	
		[Category("GoogleStorage")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public byte[] ObjectDataB
		{
			get {
				try {
					// The getter hands out obj.av() after a cast; no copy is made at this level.
					return (byte[])(obj.av());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					// Clone gives obj its own array, so changing the caller's array after
					// assigning does not change what obj holds. Null is passed as null.
					obj.a(value != null ? (byte[])value.Clone() : null);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}
		/// <summary>The data that was downloaded, or that should be uploaded.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The data that was downloaded, or that should be uploaded.")]
		public string ObjectData
		{
			get {
				try {
					// Reads the same obj.av() bytes as ObjectDataB and decodes them with ics200k.a
					// using obj.gl(), the same value each Fire method stores in e.Charset.
					return ics200k.a(obj.av(), obj.gl());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					// Encodes with ics200k.a and the same obj.gl() value, then stores the bytes
					// through the same obj.a call that ObjectDataB uses.
					obj.a(ics200k.a(value, obj.gl()));
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>
		/// Sets the data from part of a caller's array. value, offset and length go through
		/// ics200ec.i before reaching obj.a, the same setter that ObjectDataB and ObjectData use.
		/// </summary>
		public void SetObjectData(byte[] value, int offset, int length) {
			try {
				obj.a(ics200ec.i(value, offset, length));
			}
			catch(ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}

		/// <summary>The delimiter string to use when listing objects.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The delimiter string to use when listing objects.")]
		public string ObjectDelimiter
		{
			get {
				try {
					// Read from obj.aw(); the setter stores through obj.m, with no check here on
					// length or characters.
					return (string)(obj.aw());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.m(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Pagination of returned object results (Used together with Object Prefix).</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("A marker indicating what page of objects to return next.")]
		public string ObjectMarker
		{
			get {
				try {
					// Read from obj.ax() and stored through obj.n without any check in this
					// wrapper.
					return (string)(obj.ax());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.n(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Selects an alphabetical subset of objects.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("A prefix used to restrict the results returned when listing objects.")]
		public string ObjectPrefix
		{
			get {
				try {
					// Read from obj.ay() and stored through obj.o.
					return (string)(obj.ay());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.o(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>A collection of objects.</summary>	
		[Category("GoogleStorage")]
		[Description("A collection of objects.")]
		public GStorageObjectList Objects
		{
			get {
				try {
					// A new GStorageObjectList is built over obj.au() on each read, with false as
					// its second argument.
					return new GStorageObjectList(obj.au(), false);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		
		/// <summary>Additional headers that the user may choose to send.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("Other headers as determined by the user (optional).")]
		public string OtherHeaders
		{
			get {
				try {
					// A single string stored through obj.q. The wrapper neither splits nor
					// validates it.
					return (string)(obj.a0());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.q(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Determines what happens when an incoming file has the same name as an existing file.</summary>	
		[DefaultValue(false)]
		[Category("GoogleStorage")]
		[Description("Determines if local files are overwritten.")]
		public bool Overwrite
		{
			get {
				try {
					// Read through the no-argument obj.cg(), which is different from SyncRoot's
					// obj.cg(object). The setter is the bool overload of obj.i, which is distinct
					// from Bucket's string overload.
					return (bool)(obj.cg());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.i(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}
		
		/// <summary>A collection of parsed HTTP headers.</summary>	
		[Category("GoogleStorage")]
		[Description("Collection of headers returned from the last request.")]
		public HeaderList ParsedHeaders
		{
			get {
				try {
					// Built over obj.d2() on each read, with true as its second argument, like
					// Buckets.
					return new HeaderList(obj.d2(), true);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The Google Project Id.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The Id of the project.")]
		public string ProjectId
		{
			get {
				try {
					// Forwarded through obj.a3() and obj.s; the constructor starts it as "".
					return (string)(obj.a3());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.s(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>A set of properties related to proxy access.</summary>	
		[Category("GoogleStorage")]
		[Description("A set of properties related to proxy access.")]
		public Proxy Proxy
		{
			get {
				try {
					// Mirrors Firewall: a null from obj yields null, otherwise a new Proxy wrapper
					// is returned on each read.
					ics200ey pm = (ics200ey)(obj.dh());
					return (pm == null) ? null : new Proxy(pm);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				// For this setter obj is cast to ics200j9. Null passes through as null, otherwise
				// the Proxy's Unwrap() result is passed.
				try {
					((ics200j9)obj).a(value != null ? value.Unwrap() : null);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>
		/// Same ShouldSerialize rule as Firewall: the designer persists Proxy only while the getter
		/// is non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return Proxy != null;}
		
		/// <summary>A collection of query parameters.</summary>	
		[Category("GoogleStorage")]
		[Description("Additional query parameters to be included in the request.")]
		public QueryParamList QueryParams
		{
			get {
				try {
					// Built over obj.a4() on each read. AddQueryParam adds entries through
					// obj.f(name, value), while the bool overload obj.f is UseVirtualHosting's
					// setter.
					return new QueryParamList(obj.a4(), false);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The range of bytes to request from the server.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The range of bytes to request.")]
		public string Range
		{
			get {
				try {
					// The string goes unchanged through obj.t; the wrapper does not parse or check
					// the range.
					return (string)(obj.a5());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.t(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The location to use when creating buckets. Defaults to the 'US' multi-region (see https://cloud.google.com/storage/docs/locations#location-mr).</summary>	
		[DefaultValue("us")]
		[Category("GoogleStorage")]
		[Description("The location the component will create buckets in.")]
		public string Region
		{
			get {
				try {
					// Read from obj.a6() and written through obj.u, the call the constructor makes
					// with "us".
					return (string)(obj.a6());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.u(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>The server certificate to accept unconditionally.</summary>	
		[Category("GoogleStorage")]
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		public Certificate SSLAcceptServerCert
		{
			get {
				try {
					// A null from obj.e6() gives null, otherwise a new Certificate wrapper.
					ics200fl cert = (ics200fl)(obj.e6());
					return (cert == null) ? null : new Certificate(cert);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				// For this setter obj is cast to ics200ep, as in Firewall's setter, and b receives
				// the Unwrap() result or null.
				try {
					((ics200ep)obj).b(value != null ? value.Unwrap() : null);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>
		/// The designer persists this property only while a certificate is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return SSLAcceptServerCert != null;}
		
		/// <summary>The client certificate for SSL connections.</summary>	
		[Category("GoogleStorage")]
		[Description("The certificate to be used during SSL negotiation.")]
		public Certificate SSLCert
		{
			get {
				try {
					// A null from obj.cl() yields null. The setter casts the Unwrap() result to
					// ics200fl before calling obj.cm, and the no-argument obj.cm() is StartByte's
					// getter.
					ics200fl cert = (ics200fl)(obj.cl());
					return (cert == null) ? null : new Certificate(cert);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.cm((ics200fl)(value != null ? value.Unwrap() : null));
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}
		
		/// <summary>
		/// The designer persists SSLCert only while a certificate is set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return SSLCert != null;}

		/// <summary>The server certificate for the last established connection.</summary>	
		[Category("GoogleStorage")]
		[Description("The server certificate for the last established connection.")]
		public Certificate SSLServerCert
		{
			get {
				try {
					// Read-only; it reflects obj.e9() and has no setter.
					ics200fl cert = (ics200fl)(obj.e9());
					return (cert == null) ? null : new Certificate(cert);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}
		/// <summary>
		/// Returns false unconditionally, so the designer never writes this read-only value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false;}

		/// <summary>The byte index to start downloading data from in the file.</summary>	
		[DefaultValue(0L)]
		[Category("GoogleStorage")]
		[Description("The byte offset from which to resume the download.")]
		public long StartByte
		{
			get {
				try {
					// Read through the no-argument obj.cm() and cast to long.
					return (long)(obj.cm());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				// For this setter obj is cast to ics200lt. The wrapper does not reject negative
				// offsets.
				try {
					((ics200lt)obj).c(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>A timeout for the component.</summary>	
		[DefaultValue(60)]
		[Category("GoogleStorage")]
		[Description("A timeout for the component.")]
		public int Timeout
		{
			get {
				try {
					// The int goes to obj.cx without a range check here, so values such as 0 or
					// negatives reach obj unchanged. The constructor sets 60 through the same
					// call.
					return (int)(obj.f5());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.cx(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Whether to use SSL/TLS when connecting.</summary>	
		[DefaultValue(true)]
		[Category("GoogleStorage")]
		[Description("Whether to use SSL/TLS when connecting.")]
		public bool UseSSL
		{
			get {
				try {
					// Read from obj.bd(). The setter is the bool overload of obj.e, which differs
					// from AccessPolicy's int overload.
					return (bool)(obj.bd());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.e(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Controls whether to use virtual hosts with the associated bucket name in the URL.</summary>	
		[DefaultValue(false)]
		[Category("GoogleStorage")]
		[Description("Determines which style request to use.")]
		public bool UseVirtualHosting
		{
			get {
				try {
					// Read from obj.be(); the setter is the bool overload of obj.f.
					return (bool)(obj.be());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.f(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Specifies a particular version to request from the server.</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("The object version to make requests against.")]
		public string VersionId
		{
			get {
				try {
					// Forwarded through obj.bf() and obj.y without any check here.
					return (string)(obj.bf());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.y(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Controls whether versioning is enabled for the currently selected bucket.</summary>	
		[DefaultValue(false)]
		[Category("GoogleStorage")]
		[Description("Controls whether versioning is enabled for the currently selected bucket.")]
		public bool VersioningEnabled
		{
			get {
				try {
					// Read from obj.bh() and written through the bool overload of obj.h.
					return (bool)(obj.bh());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.h(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}

		/// <summary>Pagination of returned object version results (used together with Object Prefix).</summary>	
		[DefaultValue("")]
		[Category("GoogleStorage")]
		[Description("A marker indicating what page of object versions to return next.")]
		public string VersionMarker
		{
			get {
				try {
					// Forwarded through obj.bg() and obj.z, with no check in this wrapper.
					return (string)(obj.bg());
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
			set {
				try {
					obj.z(value);
				}
				catch(ics200ee e) {
					throw new ZenleRixGooglestorageException(e);
				}
			}
		}
		
		/// <summary>Fires once for each bucket returned when listing buckets.</summary>
		[Description("Fires once for each bucket returned when listing buckets.")]
		public event OnBucketListHandler OnBucketList;
		/// <summary>
		/// Called by obj. Like the other Fire methods, it copies obj's arguments into a fresh
		/// event-args object, raises the event, and converts a handler exception into an ics200ee
		/// that goes to OnError and then back to obj.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) 
		{
			// With no subscriber no args object is built and nothing happens.
			if (OnBucketList != null) {
				GooglestorageBucketListEventArgs e = new GooglestorageBucketListEventArgs();
				// Each args object receives obj.gl(), the same value the ObjectData accessors use
				// to convert between bytes and strings.
				e.Charset = obj.gl();
				e._BucketName = bucketName;
				e._CreationDate = creationDate;
				e._OwnerId = ownerId;
				e._OwnerName = ownerName;
				try {
					OnBucketList(this, e);
				} catch (Exception ex) {
					// A handler failure gets code -1, and its message is prefixed with the event
					// name so the source can be told apart.
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the BucketList event handler: " + ex.Message);
					// OnError is told about the failure first. The same ics200ee is then passed to
					// obj through ics200d9's b.
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fired when a document finishes transferring.</summary>
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		/// <summary>
		/// Raised by obj with only the direction value; the args carry it unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) 
		{
			if (OnEndTransfer != null) {
				GooglestorageEndTransferEventArgs e = new GooglestorageEndTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;
				try {
					OnEndTransfer(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Information about errors during data delivery.</summary>
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// Raises OnError for errors reported by obj.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) 
		{
			if (OnError != null) {
				GooglestorageErrorEventArgs e = new GooglestorageErrorEventArgs();
				e.Charset = obj.gl();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					OnError(this, e);
				} catch (Exception ex) {
					// Unlike the other Fire methods, this catch skips ReportEventError, which
					// would call the OnError handler that has just thrown; the ics200ee goes
					// straight to obj.
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the Error event handler: " + ex.Message);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fired every time a header line comes in.</summary>
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		/// <summary>
		/// Raised once per header field and value that obj passes in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) 
		{
			if (OnHeader != null) {
				GooglestorageHeaderEventArgs e = new GooglestorageHeaderEventArgs();
				e.Charset = obj.gl();
				e._Field = field;
				e._Value = value;
				try {
					OnHeader(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the Header event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fires once for each log message.</summary>
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		/// <summary>
		/// Passes logLevel, message and logType through unchanged; no filtering by level happens
		/// here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) 
		{
			if (OnLog != null) {
				GooglestorageLogEventArgs e = new GooglestorageLogEventArgs();
				e.Charset = obj.gl();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;
				try {
					OnLog(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the Log event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fires once for each metadata item returned when object information and metadata is retrieved.</summary>
		[Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
		public event OnMetadataListHandler OnMetadataList;
		/// <summary>
		/// Raised once per name and value pair that obj reports.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string name, string value) 
		{
			if (OnMetadataList != null) {
				GooglestorageMetadataListEventArgs e = new GooglestorageMetadataListEventArgs();
				e.Charset = obj.gl();
				e._Name = name;
				e._Value = value;
				try {
					OnMetadataList(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the MetadataList event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fires once for each object, object version, or multipart upload returned when listing such items.</summary>
		[Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
		public event OnObjectListHandler OnObjectList;
		/// <summary>
		/// Copies obj's ten values one-to-one into the args, with nothing derived or checked here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) 
		{
			if (OnObjectList != null) {
				GooglestorageObjectListEventArgs e = new GooglestorageObjectListEventArgs();
				e.Charset = obj.gl();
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
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the ObjectList event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fires once for each common prefix returned when listing objects.</summary>
		[Description("Fires once for each common prefix returned when listing objects.")]
		public event OnPrefixListHandler OnPrefixList;
		/// <summary>
		/// Raised once per prefix string that obj passes in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string prefix) 
		{
			if (OnPrefixList != null) {
				GooglestoragePrefixListEventArgs e = new GooglestoragePrefixListEventArgs();
				e.Charset = obj.gl();
				e._Prefix = prefix;
				try {
					OnPrefixList(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the PrefixList event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fires during an upload or download to indicate transfer progress.</summary>
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;
		/// <summary>
		/// Carries bytesTransferred, totalBytes and percentDone exactly as obj computed them; the
		/// wrapper does no arithmetic.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) 
		{
			if (OnProgress != null) {
				GooglestorageProgressEventArgs e = new GooglestorageProgressEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;
				try {
					OnProgress(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the Progress event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fired after the server presents its certificate to the client.</summary>
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		/// <summary>
		/// accept is a one-element array that works as an in/out slot: its incoming value seeds
		/// e._Accept, and the handler's decision is written back for obj to read.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) 
		{
			if (OnSSLServerAuthentication != null) {
				GooglestorageSSLServerAuthenticationEventArgs e = new GooglestorageSSLServerAuthenticationEventArgs();
				e.Charset = obj.gl();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				// Only element zero is read, so obj must pass an array of length at least one.
				e._Accept = accept[0];
				try {
					OnSSLServerAuthentication(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
				// This write-back sits outside the try, so it runs even when the handler threw.
				// For example, if accept[0] is false and the handler sets Accept to true before
				// failing, obj still sees true.
				accept[0] = e._Accept;
			}
		}

		/// <summary>Shows the progress of the secure connection.</summary>
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		/// <summary>
		/// Passes each message from obj through unchanged.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) 
		{
			if (OnSSLStatus != null) {
				GooglestorageSSLStatusEventArgs e = new GooglestorageSSLStatusEventArgs();
				e.Charset = obj.gl();
				e._Message = message;
				try {
					OnSSLStatus(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fired when a document starts transferring (after the headers).</summary>
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		/// <summary>
		/// Raised with the direction value that obj passes in.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) 
		{
			if (OnStartTransfer != null) {
				GooglestorageStartTransferEventArgs e = new GooglestorageStartTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;
				try {
					OnStartTransfer(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>Fired while a document transfers (delivers document).</summary>
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		/// <summary>
		/// The text array from obj is placed in the args without a copy at this level.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) 
		{
			if (OnTransfer != null) {
				GooglestorageTransferEventArgs e = new GooglestorageTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;
				try {
					OnTransfer(this, e);
				} catch (Exception ex) {
					ics200ee ce = new ics200ee(ex, -1, "An unhandled error occurred in the Transfer event handler: " + ex.Message);
					ReportEventError(ce);
					((ics200d9)(obj)).b(ce);
				}
			}
		}

		/// <summary>
		/// Raises OnError for a failure in another event's handler, copying ce.a() and ce.b() into
		/// the args, the same pair the Async methods use. It does not set Charset, unlike the Fire
		/// methods, and it does not catch exceptions from the OnError handler.
		/// </summary>
		void ReportEventError(ics200ee ce)
		{
			if (OnError != null) {
				GooglestorageErrorEventArgs e = new GooglestorageErrorEventArgs();
				e._ErrorCode = ce.a();
				e._Description = ce.b();
				OnError(this, e);
			}
		}

		
		/// <summary>
		/// Each event named for an operation and ending in Completed is raised from the worker
		/// thread of the matching Async method, after asyncMethodName has been cleared, with the
		/// same GooglestorageAsyncCompletedEventArgs type.
		/// </summary>
		public event OnAddMetadataCompletedHandler AddMetadataCompleted;
		
		public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;
		
		public event OnBucketExistsCompletedHandler BucketExistsCompleted;
		
		public event OnComposeObjectsCompletedHandler ComposeObjectsCompleted;
		/// <summary>
		/// Answers three keys locally and forwards every other string to obj.b0. The comparisons
		/// are exact and case-sensitive, so "buildinfo" is not matched here and goes to obj.
		/// </summary>
		public string Config(string configurationString) {
			// This key and the next two return before the lazy license check, so they work even
			// while rtk_pass is false.
			if (configurationString == "NodeID") return nsoftware.core.ics200ek.a();
			// Fixed build string, returned without consulting obj.
			if (configurationString == "BuildInfo") return "20.0.7803";
			// Passes the current rtk, which may be null, plus an empty string to the license
			// helper.
			if (configurationString == "LicenseInfo") return nsoftware.core.ics200b.a(48, typeof(Googlestorage), rtk, "");
			// Runs the lazy license check for all other keys before forwarding them.
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				return obj.b0(configurationString);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		public event OnCopyObjectCompletedHandler CopyObjectCompleted;
		
		public event OnCreateBucketCompletedHandler CreateBucketCompleted;
		
		public event OnCreateObjectCompletedHandler CreateObjectCompleted;
		
		public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;
		
		public event OnDeleteObjectCompletedHandler DeleteObjectCompleted;
		
		public event OnGetBucketLocationCompletedHandler GetBucketLocationCompleted;
		
		public event OnGetObjectCompletedHandler GetObjectCompleted;
		
		public event OnGetObjectInfoCompletedHandler GetObjectInfoCompleted;
		
		public event OnListBucketsCompletedHandler ListBucketsCompleted;
		
		public event OnListObjectsCompletedHandler ListObjectsCompleted;
		
		public event OnListVersionsCompletedHandler ListVersionsCompleted;
		
		public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;
		
		public event OnUpdateBucketACLCompletedHandler UpdateBucketACLCompleted;
		
		public event OnUpdateObjectACLCompletedHandler UpdateObjectACLCompleted;
		
		/// <summary>
		/// Synchronous calls like this one do not consult asyncMethodName. They run the lazy
		/// license check, then forward to obj and translate an ics200ee into
		/// ZenleRixGooglestorageException.
		/// </summary>
		public void AddMetadata(string name, string value)
		{
			// This same check opens every public method. It runs DoLicenseCheck only until
			// rtk_pass becomes true.
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.e(name, value);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Runs obj.e on the thread pool and returns the Task. Failures of type ics200ee end up in
		/// AddMetadataCompleted's args, not in the Task.
		/// </summary>
		public System.Threading.Tasks.Task AddMetadataAsync(string name, string value)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			// The license check and this guard run on the caller's thread before Task.Run, so this
			// InvalidOperationException is thrown directly, not through the Task. For example,
			// calling CreateObjectAsync while ListObjectsAsync is pending fails with a message
			// naming ListObjectsAsync.
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			// Marks this instance busy until the finally below clears it, which allows one pending
			// async call per instance.
			asyncMethodName = "AddMetadataAsync";
			// The lambda captures name and value. Code after this point runs on a thread-pool
			// thread, so handlers of the Completed event run there too.
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.e(name, value);
					return;
				}
				catch(ics200ee e)
				{
					// The error is kept rather than rethrown, so the Task completes successfully
					// and the failure shows only in the Completed args. Any other exception type
					// still runs the finally, raising Completed with no error code, and then
					// faults the Task.
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					// With no subscriber, a captured ics200ee is not reported anywhere.
					if (AddMetadataCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						// Without an error the args keep their defaults, which is how a handler
						// can tell success from failure.
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						AddMetadataCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Forwards to the two-string overload of obj.f; the result can be read back through
		/// QueryParams.
		/// </summary>
		public void AddQueryParam(string name, string value)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.f(name, value);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern as AddMetadataAsync, wrapping obj.f(name, value) and raising
		/// AddQueryParamCompleted.
		/// </summary>
		public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "AddQueryParamAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.f(name, value);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (AddQueryParamCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						AddQueryParamCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Returns obj.bj() directly; an ics200ee becomes a ZenleRixGooglestorageException rather
		/// than false.
		/// </summary>
		public bool BucketExists()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				return obj.bj();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Returns obj.bj()'s result through the Task.
		/// </summary>
		public System.Threading.Tasks.Task<bool> BucketExistsAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "BucketExistsAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				// Starts as false and stays false when obj.bj throws an ics200ee. A false result
				// therefore needs BucketExistsCompleted's args to tell a missing bucket from a
				// failed call.
				bool retVal = false;
				try
				{
					retVal = obj.bj();
				}
				catch(ics200ee e)
				{
					exception = e;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (BucketExistsCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						BucketExistsCompleted(this, args);
					}
				}
				// Runs after the finally, so the event has already been raised when the Task's
				// result becomes available.
				return retVal;
			});
		}
		
		/// <summary>
		/// Only the target name is passed; no list of source objects goes through this wrapper.
		/// </summary>
		public void ComposeObjects(string composedObjectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.aa(composedObjectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.aa and raising ComposeObjectsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ComposeObjectsAsync(string composedObjectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "ComposeObjectsAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.aa(composedObjectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (ComposeObjectsCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						ComposeObjectsCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// The only operation here that names a bucket, the destination. It uses the three-string
		/// overload of obj.a, which is distinct from the byte-array overload behind ObjectData.
		/// </summary>
		public void CopyObject(string srcObjectName, string destBucket, string destObjectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.a(srcObjectName, destBucket, destObjectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Captures all three names and runs the copy on the thread pool, reporting through
		/// CopyObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "CopyObjectAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.a(srcObjectName, destBucket, destObjectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (CopyObjectCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						CopyObjectCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Takes no arguments and calls obj.bk.
		/// </summary>
		public void CreateBucket()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.bk();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.bk and raising CreateBucketCompleted.
		/// </summary>
		public System.Threading.Tasks.Task CreateBucketAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "CreateBucketAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.bk();
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (CreateBucketCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						CreateBucketCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Calls obj.ab with the given objectName, which the wrapper passes on without checking.
		/// </summary>
		public void CreateObject(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.ab(objectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.ab and raising CreateObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task CreateObjectAsync(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "CreateObjectAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.ab(objectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (CreateObjectCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						CreateObjectCompleted(this, args);
					}
				}
			});
		}
		/// <summary>
		/// Takes no bucket name and calls obj.bl.
		/// </summary>
		public void DeleteBucket()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.bl();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.bl and raising DeleteBucketCompleted.
		/// </summary>
		public System.Threading.Tasks.Task DeleteBucketAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "DeleteBucketAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.bl();
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (DeleteBucketCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						DeleteBucketCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Passes objectName to obj.ac without checking it.
		/// </summary>
		public void DeleteObject(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.ac(objectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.ac and raising DeleteObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task DeleteObjectAsync(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "DeleteObjectAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.ac(objectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (DeleteObjectCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						DeleteObjectCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Has no Async counterpart and does not consult asyncMethodName; it runs the license check
		/// and calls obj.ga.
		/// </summary>
		public void DoEvents()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.ga();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Returns obj.bm()'s string directly, with errors raised as
		/// ZenleRixGooglestorageException.
		/// </summary>
		public string GetBucketLocation()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				return obj.bm();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Returns obj.bm()'s result through the Task.
		/// </summary>
		public System.Threading.Tasks.Task<string> GetBucketLocationAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "GetBucketLocationAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				// Stays null when obj.bm throws an ics200ee, so a null result means a failure
				// reported in GetBucketLocationCompleted's args.
				string retVal = null;
				try
				{
					retVal = obj.bm();
				}
				catch(ics200ee e)
				{
					exception = e;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (GetBucketLocationCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						GetBucketLocationCompleted(this, args);
					}
				}
				return retVal;
			});
		}
		
		/// <summary>
		/// Returns nothing; it passes objectName to obj.ad.
		/// </summary>
		public void GetObject(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.ad(objectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.ad and raising GetObjectCompleted.
		/// </summary>
		public System.Threading.Tasks.Task GetObjectAsync(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "GetObjectAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.ad(objectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (GetObjectCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						GetObjectCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Forwards objectName to obj.ae and returns nothing.
		/// </summary>
		public void GetObjectInfo(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.ae(objectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.ae and raising GetObjectInfoCompleted.
		/// </summary>
		public System.Threading.Tasks.Task GetObjectInfoAsync(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "GetObjectInfoAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.ae(objectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (GetObjectInfoCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						GetObjectInfoCompleted(this, args);
					}
				}
			});
		}

		/// <summary>
		/// Not checked against asyncMethodName, so it can be called from another thread while an
		/// Async operation is pending. It still runs the lazy license check on first use.
		/// </summary>
		public void Interrupt()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.cy();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Takes no arguments and calls obj.bn; per-bucket details reach subscribers through
		/// FireBucketList while obj runs.
		/// </summary>
		public void ListBuckets()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.bn();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.bn. OnBucketList handlers then run on the thread-pool
		/// thread before ListBucketsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListBucketsAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "ListBucketsAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.bn();
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (ListBucketsCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						ListBucketsCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Calls obj.bp with no arguments; the ObjectPrefix, ObjectDelimiter and ObjectMarker
		/// values live in obj rather than being passed here.
		/// </summary>
		public void ListObjects()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.bp();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.bp and raising ListObjectsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListObjectsAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "ListObjectsAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.bp();
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (ListObjectsCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						ListObjectsCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Calls obj.bq with no arguments; VersionMarker is held in obj, not passed here.
		/// </summary>
		public void ListVersions()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.bq();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.bq and raising ListVersionsCompleted.
		/// </summary>
		public System.Threading.Tasks.Task ListVersionsAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "ListVersionsAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.bq();
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (ListVersionsCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						ListVersionsCompleted(this, args);
					}
				}
			});
		}
		/// <summary>
		/// Has no Async counterpart; it calls obj.hq and leaves rtk, rtk_pass and asyncMethodName
		/// untouched.
		/// </summary>
		public void Reset()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.hq();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Calls obj.bi. This is a separate call from Reset and has no Async form.
		/// </summary>
		public void ResetHeaders()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.bi();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// The three strings go to the three-string overload of obj.b, which is distinct from the
		/// single-argument overload used by SetDownloadStream.
		/// </summary>
		public void SendCustomRequest(string httpMethod, string objectName, string requestBody)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.b(httpMethod, objectName, requestBody);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.b and raising SendCustomRequestCompleted.
		/// </summary>
		public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "SendCustomRequestAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.b(httpMethod, objectName, requestBody);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (SendCustomRequestCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						SendCustomRequestCompleted(this, args);
					}
				}
			});
		}
		/// <summary>
		/// The stream is wrapped by ics200m.a and passed to the single-argument obj.b. The wrapper
		/// keeps no reference, so the caller owns the stream's lifetime on this side.
		/// </summary>
		public void SetDownloadStream(System.IO.Stream downloadStream)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.b(ics200m.a(downloadStream));
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Wrapped through the same ics200m.a as SetDownloadStream, then handed to obj.c.
		/// </summary>
		public void SetUploadStream(System.IO.Stream uploadStream)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.c(ics200m.a(uploadStream));
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Takes no arguments and calls obj.br.
		/// </summary>
		public void UpdateBucketACL()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.br();
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.br and raising UpdateBucketACLCompleted.
		/// </summary>
		public System.Threading.Tasks.Task UpdateBucketACLAsync()
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "UpdateBucketACLAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.br();
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (UpdateBucketACLCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						UpdateBucketACLCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Forwards objectName to obj.ah.
		/// </summary>
		public void UpdateObjectACL(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			try {
				obj.ah(objectName);
			}
			catch (ics200ee e) {
				throw new ZenleRixGooglestorageException(e);
			}
		}
		
		/// <summary>
		/// Same async pattern, wrapping obj.ah and raising UpdateObjectACLCompleted.
		/// </summary>
		public System.Threading.Tasks.Task UpdateObjectACLAsync(string objectName)
		{
			if (!rtk_pass) {DoLicenseCheck(); rtk_pass = true;}
			if (asyncMethodName.Length > 0) throw (new System.InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."));
			asyncMethodName = "UpdateObjectACLAsync";
			return System.Threading.Tasks.Task.Run(() =>
			{
				ics200ee exception = null;
				try
				{
					obj.ah(objectName);
					return;
				}
				catch(ics200ee e)
				{
					exception = e;
					return;
				}
				finally
				{
					// Clear the last operation name and invoke the completed event.
					asyncMethodName = "";
					if (UpdateObjectACLCompleted != null)
					{
						GooglestorageAsyncCompletedEventArgs args = new GooglestorageAsyncCompletedEventArgs();
						if (exception != null)
						{
							args._ErrorCode = exception.a();
							args._Description = exception.b();
						}
						UpdateObjectACLCompleted(this, args);
					}
				}
			});
		}
		
		/// <summary>
		/// Every handler type ending in Completed shares GooglestorageAsyncCompletedEventArgs. The
		/// other handler types each take the args class built by the matching Fire method.
		/// </summary>
		public delegate void OnAddMetadataCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnAddQueryParamCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnBucketExistsCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnBucketListHandler(object sender, GooglestorageBucketListEventArgs e);
		public delegate void OnComposeObjectsCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnCopyObjectCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnCreateBucketCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnCreateObjectCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnDeleteBucketCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnDeleteObjectCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnEndTransferHandler(object sender, GooglestorageEndTransferEventArgs e);
		public delegate void OnErrorHandler(object sender, GooglestorageErrorEventArgs e);
		public delegate void OnGetBucketLocationCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnGetObjectCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnGetObjectInfoCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnHeaderHandler(object sender, GooglestorageHeaderEventArgs e);
		public delegate void OnListBucketsCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnListObjectsCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnListVersionsCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnLogHandler(object sender, GooglestorageLogEventArgs e);
		public delegate void OnMetadataListHandler(object sender, GooglestorageMetadataListEventArgs e);
		public delegate void OnObjectListHandler(object sender, GooglestorageObjectListEventArgs e);
		public delegate void OnPrefixListHandler(object sender, GooglestoragePrefixListEventArgs e);
		public delegate void OnProgressHandler(object sender, GooglestorageProgressEventArgs e);
		public delegate void OnSSLServerAuthenticationHandler(object sender, GooglestorageSSLServerAuthenticationEventArgs e);
		public delegate void OnSSLStatusHandler(object sender, GooglestorageSSLStatusEventArgs e);
		public delegate void OnSendCustomRequestCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnStartTransferHandler(object sender, GooglestorageStartTransferEventArgs e);
		public delegate void OnTransferHandler(object sender, GooglestorageTransferEventArgs e);
		public delegate void OnUpdateBucketACLCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		public delegate void OnUpdateObjectACLCompletedHandler(object sender, GooglestorageAsyncCompletedEventArgs e);
		
	}
}
