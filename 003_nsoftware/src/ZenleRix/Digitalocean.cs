/*
 * Wraps one core engine object, obj, in a public component that sends requests to an S3-style
 * object storage service, with "nyc3" as the starting region. Properties read and write engine
 * state directly. Methods run engine operations either on the calling thread or, in their Async
 * forms, on a thread-pool task. The engine raises events through the public Fire methods, which
 * copy raw values into event-argument objects and invoke the matching handlers. Properties and
 * synchronous methods rethrow ics200ee as ZenleRixDigitaloceanException, while Async methods
 * report it through a Completed event. The first call to most methods runs a license check once
 * per instance, and asyncMethodName allows only one Async method to run at a time.
 */
using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
    /// <summary>
    /// The Digitalocean component is used to interact with an S3 service such as Amazon's Simple Storage Service.
    /// </summary>
    public class Digitalocean : Component, nsoftware.core.IDigitaloceanEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents {

        #region Constructor/Destructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Digitalocean() : this("") {  }

        private System.Object uiContext = null;
        /// <summary>
        /// Alternate constructor that takes a context object as a parameter.
        /// The context object is used to enable component events to be called on the UI thread.
        /// </summary>
        /// <param name="context">A context object for initialization.</param>
        public Digitalocean(System.Object context) : this("") {
            // This is assigned only after the chained this("") constructor has built and
            // initialised obj, so the engine already exists when the context is stored.
            uiContext = context;
        }

        /// <summary>
        /// Alternate constructor (includes licensing key as a parameter).
        /// </summary>
        /// <remarks>For Web applications this constructor should be used where the component is not created on a user's form but programatically to ensure your licensing key is used.</remarks>
        /// <param name="rtk">Valid run-time key.</param>
        public Digitalocean(string rtk) {
            // The calls below use the same engine setters as AccessKey, AccessPolicy, Bucket,
            // EncryptionAlgorithm, FollowRedirects, LocalFile, Overwrite, Region, SecretKey and
            // Timeout. That gives those properties their starting values, such as "nyc3" for
            // Region and 60 for Timeout. If any call raises ics200ee, the rest of the block is
            // skipped and the exception is discarded, so the license step below still runs.
            try {
                // The sync object has to exist before the engine is constructed, because the
                // engine constructor receives it together with this component.
                syncObj = new object();
                obj = new ics200n0(this, syncObj);
                obj.f("");
                obj.e(0);
                obj.i("");
                obj.l(0);
                obj.r(0);
                obj.ap("");
                obj.i(false);
                obj.u("nyc3");
                obj.x("");
                obj.cx(60);
            } catch (ics200ee) {
            }
            // A non-empty key is stored and checked at once, and rtk_pass is then set so the first
            // method call skips its own check. The parameterless constructor passes "", which
            // leaves the check to the first method call.
            if (rtk != null && rtk.Length > 0) {
                this.rtk = rtk;
                DoLicenseCheck();
                rtk_pass = true;
            }
        }

        /// <summary>
        /// Releases the engine. Dispose(bool) calls this whatever value its disposing flag has.
        /// </summary>
        private void MyDispose() {
            obj.Dispose();
        }

        /// <summary>
        /// Disposes of resources used by the component.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // MyDispose runs inside the try and base.Dispose inside the finally, so the Component
            // cleanup still runs if obj.Dispose throws. That exception then propagates after the
            // cleanup.
            try {
                MyDispose();
            } finally {
                base.Dispose(disposing);
            }
        }

        #endregion
            
        #region Private Members
        /// <summary>
        /// Checks the stored rtk through ics200b.a for this type. If an ics200a is raised, its
        /// message and the product title go to ShowTrialDialog, and rtk_pass is set before
        /// returning.
        /// </summary>
        private void DoLicenseCheck() {
            try {
                Type type = typeof(Digitalocean);
                nsoftware.core.ics200b.a(21, type, rtk);
            } catch (nsoftware.core.ics200a exception) {
                string apistr = "ZenleRix 2020 (Digitalocean)";
                string msgstr = exception.Message;
                ShowTrialDialog(msgstr, apistr);
                rtk_pass = true;
            }
        }

        private void ShowTrialDialog(string error, string title) {
        }


        
        /// <summary>
        /// The engine that holds the component's state. Most properties and every method except the
        /// local Config keys forward to it, and it is disposed together with the component.
        /// </summary>
        private nsoftware.core.ics200n0 obj;
        /// <summary>
        /// Handed to the engine constructor along with this component. Nothing else in this class
        /// reads it.
        /// </summary>
        private object syncObj;
        /// <summary>
        /// The runtime key. When it is null or empty, reading RuntimeLicense tries to retrieve a
        /// key and caches the result here.
        /// </summary>
        private string rtk;
        /// <summary>
        /// Once DoLicenseCheck has returned, methods set this so that later calls on the same
        /// instance go straight to the engine.
        /// </summary>
        private bool rtk_pass;
        #endregion

        #region Properties


        /// <summary>
        /// Runtime license key (derived automatically from the development license).
        /// </summary> 
        [DefaultValue("")]
        [Description("Runtime license key (derived automatically from the development license).")]
        [Category("DigitalOcean")]
        public string RuntimeLicense {
            get {
                // A key supplied through the setter or the constructor takes priority. Retrieval
                // below only runs while rtk is null or empty.
                if (rtk != null && rtk.Length > 0) { //check if rtk has been set by the user.
	                return rtk;
                }
                // Asks the licensing routine for a key, passing a status variable by reference
                // that nothing reads afterwards. Any exception is discarded, and in that case rtk
                // keeps its previous value because the assignment never happens.
                try {
                    int runtimeLicenseStatus = 0;
                    Type type = typeof(Digitalocean);
                    rtk = nsoftware.core.ics200b.a(21, type, ref runtimeLicenseStatus);
                } catch (System.Exception) {
                }

                // A retrieved key is cached in rtk, so later reads return it without another
                // lookup. If retrieval yields null, the getter returns "". If it yields "", that
                // value is returned and the next read tries again.
                if (rtk != null) { //check if rtk was retrieved above.
	                return rtk;
                }
                return "";
            }
            set {
                // Null and "" are ignored rather than clearing the key, so assigning either leaves
                // any earlier key in place.
                if (value != null && value.Length > 0) { //check if rtk was not set to null or empty string.
	                rtk = value;
                }
                // "-" is the only value that clears the key. The first branch stores "-", this
                // branch then replaces it with null, and the next read of RuntimeLicense tries
                // retrieval again.
                if (value == "-") { //check for rtk equal to a dash.
	                rtk = null;
                }
            }
        }

        /// <summary>
        /// Information about the product's installed version.
        /// </summary>
        [DefaultValue("ZenleRix 2020 - www.vendor.example")]
        [Description("Information about the component. Click to visit the product web page.")]
        public string About {
            // Returns fixed text. The setter discards whatever is assigned, so the property can
            // appear in a designer without ever changing.
            get { return "ZenleRix 2020 [Build 7803]"; }
            set {  }
        }




        /// <summary>
        /// The access key to use for authentication.
        /// </summary>
        [DefaultValue("")]
        [Description("The access key to use for authentication.")]
        [Category("DigitalOcean")]
        public string AccessKey {
            // Every property follows the same pattern: the core ics200ee is wrapped in
            // ZenleRixDigitaloceanException, so callers only need to catch the public type.
            get {
                try {
                    return obj.ai();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Same engine call the constructor makes with "", which is why AccessKey
                    // starts empty. This is the single-string overload of obj.f, not the bool
                    // overload used by UseVirtualHosting or the two-string overload used by
                    // AddQueryParam.
                    obj.f(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The canned access policy to apply to a bucket or object.
        /// </summary>
        [DefaultValue(DigitaloceanAccessPolicies.ptPrivate)]
        [Description("The canned access policy to apply to a bucket or object.")]
        [Category("DigitalOcean")]
        public DigitaloceanAccessPolicies AccessPolicy {
            get {
                try {
                    // The engine holds the policy as an int. The cast back to
                    // DigitaloceanAccessPolicies is not range-checked, so an int with no named
                    // member comes back as an unnamed enum value rather than an error.
                    return (DigitaloceanAccessPolicies)obj.aj();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Stored as the enum's underlying int. The constructor's obj.e(0) goes through
                    // this same overload, while AddMetadata uses the two-string obj.e.
                    obj.e((int) value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Selects a bucket.
        /// </summary>
        [DefaultValue("")]
        [Description("Selects a bucket.")]
        [Category("DigitalOcean")]
        public string Bucket {
            get {
                try {
                    return obj.am();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Uses the string overload of obj.i. The constructor's obj.i(false) is the
                    // bool overload that the Overwrite setter uses, so the two constructor calls
                    // set different properties.
                    obj.i(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }


        /// <summary>
        /// A collection of buckets.
        /// </summary>
        [Description("A collection of buckets.")]
        [Category("DigitalOcean")]
        public S3BucketList Buckets {
            get {
                try {
                    // Every read builds a new S3BucketList over obj.an() with true as its second
                    // argument. Keep the returned object when iterating rather than reading the
                    // property repeatedly, which allocates a wrapper each time.
                    return new S3BucketList(obj.an(), true);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Content disposition to send for an object.
        /// </summary>
        [DefaultValue("")]
        [Description("Content disposition to send for an object.")]
        [Category("DigitalOcean")]
        public string ContentDisposition {
            get {
                try {
                    // Read back exactly as the engine returns it. There is no local copy in this
                    // component to fall out of step.
                    return obj.ao();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.j. Unlike most string properties, the constructor
                    // makes no call here, so the starting value is whatever the engine begins
                    // with.
                    obj.j(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Content type to send for an object.
        /// </summary>
        [DefaultValue("")]
        [Description("Content type to send for an object.")]
        [Category("DigitalOcean")]
        public string ContentType {
            get {
                try {
                    // The ContentType getter is obj.ap() while the LocalFile setter is
                    // obj.ap(string). These are separate overloads, and the constructor's
                    // obj.ap("") initialises LocalFile, not ContentType.
                    return obj.ap();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.k. The constructor does not call this, so ContentType
                    // is not set explicitly at construction.
                    obj.k(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The encryption algorithm.
        /// </summary>
        [DefaultValue(DigitaloceanEncryptionAlgorithms.eaAES)]
        [Description("The encryption algorithm.")]
        [Category("DigitalOcean")]
        public DigitaloceanEncryptionAlgorithms EncryptionAlgorithm {
            get {
                try {
                    // Cast from the engine's int with no range check, in the same way as
                    // AccessPolicy.
                    return (DigitaloceanEncryptionAlgorithms)obj.b7();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // The constructor sets the starting value through this same obj.l call with 0.
                    obj.l((int) value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The encryption password.
        /// </summary>
        [DefaultValue("")]
        [Description("The encryption password.")]
        [Category("DigitalOcean")]
        public string EncryptionPassword {
            get {
                try {
                    // Returned as the engine holds it. No masking or copying is done in this
                    // component.
                    return obj.ca();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.ao, which is unrelated to the obj.ao() getter used by
                    // ContentDisposition.
                    obj.ao(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// A set of properties related to firewall access.
        /// </summary>
        [Description("A set of properties related to firewall access.")]
        [Category("DigitalOcean")]
		public Firewall Firewall {
            get {
                try {
                    // The engine returns its firewall settings object or null. A non-null object
                    // is wrapped in a new Firewall on every read, and null is passed through
                    // unchanged.
                    nsoftware.core.ics200em val = obj.fb();
                    return val != null ? new Firewall(val) : null;
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    ((ics200ep)obj).a(value != null ? value.Unwrap() : null);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }
        /// <summary>
        /// Follows the ShouldSerialize naming convention that designer serialisation finds by
        /// reflection. Firewall is written out only when the getter returns non-null, and each
        /// check builds a fresh wrapper through the getter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeFirewall() {
            return this.Firewall != null;
        }


        /// <summary>
        /// Determines what happens when the server issues a redirect.
        /// </summary>
        [DefaultValue(DigitaloceanFollowRedirects.frNever)]
        [Description("Determines what happens when the server issues a redirect.")]
        [Category("DigitalOcean")]
        public DigitaloceanFollowRedirects FollowRedirects {
            get {
                try {
                    // Cast from the engine's int like the other enum properties. The constructor
                    // sets the start value with obj.r(0).
                    return (DigitaloceanFollowRedirects)obj.d0();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // This is the int overload of obj.r. PartMarker's setter uses the string
                    // overload.
                    obj.r((int) value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The current status of the component.
        /// </summary>
		[DefaultValue(true)]
        [Description("The current status of the component.")]
        [Category("DigitalOcean")]
        public bool Idle {
            get {
                try {
                    // Read-only. There is no setter, so the value can only change through engine
                    // activity.
                    return obj.de();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The location of the local file.
        /// </summary>
        [DefaultValue("")]
        [Description("The location of the local file.")]
        [Category("DigitalOcean")]
        public string LocalFile {
            get {
                try {
                    // The constructor starts this as "" through obj.ap("").
                    return obj.cc();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through the string overload obj.ap, the same call the constructor
                    // makes with "".
                    obj.ap(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The name of the local host or user-assigned IP interface through which connections are initiated or accepted.
        /// </summary>
        [DefaultValue("")]
        [Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
        [Category("DigitalOcean")]
        public string LocalHost {
            get {
                try {
                    // Read from obj.g8, while the setter writes through obj.g6. The two are
                    // different engine members.
                    return obj.g8();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded as given. Null and "" are not filtered here.
                    obj.g6(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Fires once for each metadata item returned when object information and metadata is retrieved.
        /// </summary>
        [Description("Fires once for each metadata item returned when object information and metadata is retrieved.")]
        public event Digitalocean.OnMetadataListHandler OnMetadataList;

        /// <summary>
        /// Hidden from editor completion lists but public, so code outside this class can call it.
        /// When no handler is subscribed it returns at once without building an args object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireMetadataList(string name, string value) {
            if (OnMetadataList != null) {
                DigitaloceanMetadataListEventArgs e = new DigitaloceanMetadataListEventArgs();
                // Charset comes from obj.gl(), the same value that ObjectData uses to convert
                // between bytes and strings.
                e.Charset = obj.gl();
                    
                e._Name = name;
                e._Value = value;
                
            // Handler exceptions of any type are caught so they do not leave this method. Each
            // becomes an ics200ee with code -1, is raised through OnError by ReportEventError, and
            // is then passed to the engine's b method through the ics200d9 cast.
            try {
                OnMetadataList(this, e);
            }catch (Exception _ex) {
                // The conditional compares "" with "", so it always adds nothing. For a handler
                // that throws with message "boom", the text is "An unhandled error occurred in the
                // MetadataList event handler: boom".
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "MetadataList" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }



        /// <summary>
        /// A collection of metadata items.
        /// </summary>
        [Description("A collection of metadata items.")]
        [Category("DigitalOcean")]
        public S3MetadataList Metadata {
            get {
                try {
                    // Built with false as the second argument, whereas Buckets, Objects, Parts and
                    // ParsedHeaders pass true. QueryParams also passes false. A new wrapper is
                    // created on each read.
                    return new S3MetadataList(obj.at(), false);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The data that was downloaded, or that should be uploaded.
        /// </summary>
        [Description("The data that was downloaded, or that should be uploaded.")]
        [Category("DigitalOcean")]
        public byte[] ObjectDataB {
            get {
                try {
                    // No Clone is applied here, unlike the setter, and the array comes back
                    // exactly as obj.av() returns it.
                    return obj.av();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // The caller's array is cloned before it is stored, so later changes to that
                    // array cannot reach the stored data. Null is passed on as null.
                    obj.a(value != null ? (byte[]) value.Clone() : null);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }


        /// <summary>
        /// The data that was downloaded, or that should be uploaded.
        /// </summary>
        [DefaultValue("")]
        [Description("The data that was downloaded, or that should be uploaded.")]
        [Category("DigitalOcean")]
        public string ObjectData {
            get {
                try {
                    // Decodes obj.av() through ics200k.a with the obj.gl() value. ObjectData and
                    // ObjectDataB read the same obj.av() data and write through the same obj.a
                    // call, so setting one changes what the other returns.
                    return nsoftware.core.j2cs.ics200k.a(obj.av(), obj.gl());
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Encodes the string through ics200k.a with the same obj.gl() value used for
                    // decoding, so a string set here reads back through the same conversion.
                    obj.a(nsoftware.core.j2cs.ics200k.a(value, obj.gl()));
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Passes value, offset and length to ics200ec.i and stores the result through the same
        /// obj.a call as ObjectDataB. Unlike the methods below, this runs no license check.
        /// </summary>
        public void SetObjectData(byte[] value, int offset, int length) {
            try {
                obj.a(ics200ec.i(value, offset, length));
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// The delimiter string to use when listing objects.
        /// </summary>
        [DefaultValue("")]
        [Description("The delimiter string to use when listing objects.")]
        [Category("DigitalOcean")]
        public string ObjectDelimiter {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.aw();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.m. The constructor makes no call for this property.
                    obj.m(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// A marker indicating what page of objects to return next.
        /// </summary>
        [DefaultValue("")]
        [Description("A marker indicating what page of objects to return next.")]
        [Category("DigitalOcean")]
        public string ObjectMarker {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.ax();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through the string overload obj.n.
                    obj.n(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// A prefix used to restrict the results returned when listing objects.
        /// </summary>
        [DefaultValue("")]
        [Description("A prefix used to restrict the results returned when listing objects.")]
        [Category("DigitalOcean")]
        public string ObjectPrefix {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.ay();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.o.
                    obj.o(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// A collection of objects.
        /// </summary>
        [Description("A collection of objects.")]
        [Category("DigitalOcean")]
        public S3ObjectList Objects {
            get {
                try {
                    // Built with true as the second argument, like Buckets. A new S3ObjectList is
                    // created on each read.
                    return new S3ObjectList(obj.au(), true);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Other headers as determined by the user (optional).
        /// </summary>
        [DefaultValue("")]
        [Description("Other headers as determined by the user (optional).")]
        [Category("DigitalOcean")]
        public string OtherHeaders {
            get {
                try {
                    // Returned as the engine holds it. Any formatting of the header text is left
                    // to the engine.
                    return obj.a0();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.q without any local parsing or validation.
                    obj.q(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Determines if local files are overwritten.
        /// </summary>
        [DefaultValue(false)]
        [Description("Determines if local files are overwritten.")]
        [Category("DigitalOcean")]
        public bool Overwrite {
            get {
                try {
                    // The constructor starts this as false through obj.i(false).
                    return obj.cg();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // This is the bool overload of obj.i. Bucket's setter is the string overload.
                    obj.i(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Collection of headers returned from the last request.
        /// </summary>
        
        [Description("Collection of headers returned from the last request.")]
        [Category("DigitalOcean")]
        public HeaderList ParsedHeaders {
            get {
                try {
                    // A new HeaderList wrapper over obj.d2() is built on each read. Call
                    // ResetHeaders to clear the parsed headers in the engine.
                    return new HeaderList(obj.d2(), true);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Fired when a document finishes transferring.
        /// </summary>
        [Description("Fired when a document finishes transferring.")]
        public event Digitalocean.OnEndTransferHandler OnEndTransfer;

        /// <summary>
        /// Same pattern as FireMetadataList. The direction int is copied into the args unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireEndTransfer(int direction) {
            if (OnEndTransfer != null) {
                DigitaloceanEndTransferEventArgs e = new DigitaloceanEndTransferEventArgs();
                e.Charset = obj.gl();
                    
                e._Direction = direction;
                
            try {
                OnEndTransfer(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "EndTransfer" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }


        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        [Description("Information about errors during data delivery.")]
        public event Digitalocean.OnErrorHandler OnError;

        /// <summary>
        /// Builds the Error args the same way as the other Fire methods. If no OnError handler is
        /// subscribed, nothing is raised.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireError(int errorCode, string description) {
            if (OnError != null) {
                DigitaloceanErrorEventArgs e = new DigitaloceanErrorEventArgs();
                e.Charset = obj.gl();
                    
                e._ErrorCode = errorCode;
                e._Description = description;
                
            try {
                OnError(this, e);
            } catch (Exception _ex) {
                // ReportEventError is not called here, because it would invoke OnError again for
                // an exception thrown by an OnError handler. The wrapped ics200ee goes only to the
                // engine through the ics200d9 cast.
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "Error" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }


        /// <summary>
        /// Fires after each part in an automatic multipart upload is complete.
        /// </summary>
        [Description("Fires after each part in an automatic multipart upload is complete.")]
        public event Digitalocean.OnFragmentCompleteHandler OnFragmentComplete;

        /// <summary>
        /// interrupt is a one-element array used as an in/out flag. Its element 0 seeds the
        /// handler's value and receives the handler's choice afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
            if (OnFragmentComplete != null) {
                DigitaloceanFragmentCompleteEventArgs e = new DigitaloceanFragmentCompleteEventArgs();
                e.Charset = obj.gl();
                    
                e._FragmentNumber = fragmentNumber;
                e._FragmentCount = fragmentCount;
                // Only element 0 is read. An empty array throws IndexOutOfRangeException here,
                // before any handler runs.
                e._Interrupt = interrupt[0];
                
            try {
                OnFragmentComplete(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "FragmentComplete" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                // Runs after the catch, so the handler's choice is copied back even when the
                // handler threw. For example, if interrupt is {false} and the handler leaves
                // e._Interrupt true, interrupt[0] becomes true. With no handler subscribed, the
                // array is not touched.
                interrupt[0] = e._Interrupt;
            }
        }


        /// <summary>
        /// Fired every time a header line comes in.
        /// </summary>
        [Description("Fired every time a header line comes in.")]
        public event Digitalocean.OnHeaderHandler OnHeader;

        /// <summary>
        /// Raised per header line with the field and value strings as passed in. No splitting or
        /// trimming happens here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireHeader(string field, string value) {
            if (OnHeader != null) {
                DigitaloceanHeaderEventArgs e = new DigitaloceanHeaderEventArgs();
                e.Charset = obj.gl();
                    
                e._Field = field;
                e._Value = value;
                
            try {
                OnHeader(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "Header" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }


        /// <summary>
        /// Fires once for each log message.
        /// </summary>
        [Description("Fires once for each log message.")]
        public event Digitalocean.OnLogHandler OnLog;

        /// <summary>
        /// The three values are copied into the args unchanged. logLevel is not filtered here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireLog(int logLevel, string message, string logType) {
            if (OnLog != null) {
                DigitaloceanLogEventArgs e = new DigitaloceanLogEventArgs();
                e.Charset = obj.gl();
                    
                e._LogLevel = logLevel;
                e._Message = message;
                e._LogType = logType;
                
            try {
                OnLog(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "Log" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }


        /// <summary>
        /// A marker indicating what page of parts to return next.
        /// </summary>
        [DefaultValue("")]
        [Description("A marker indicating what page of parts to return next.")]
        [Category("DigitalOcean")]
        public string PartMarker {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.a2();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // This is the string overload of obj.r. FollowRedirects uses the int overload.
                    obj.r(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// A collection of multipart upload parts.
        /// </summary>
        [Description("A collection of multipart upload parts.")]
        [Category("DigitalOcean")]
        public S3PartList Parts {
            get {
                try {
                    // Built with true as the second argument. A new S3PartList is created on each
                    // read.
                    return new S3PartList(obj.a1(), true);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }


        /// <summary>
        /// A set of properties related to proxy access.
        /// </summary>
        [Description("A set of properties related to proxy access.")]
        [Category("DigitalOcean")]
		public Proxy Proxy {
            get {
                try {
                    // Like Firewall, the engine object is wrapped in a new Proxy on every read, or
                    // null is returned.
                    nsoftware.core.ics200ey val = obj.dh();
                    return val != null ? new Proxy(val) : null;
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    ((ics200j9)obj).a(value != null ? value.Unwrap() : null);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }
        /// <summary>
        /// Proxy is written out by designer serialisation only when the getter returns non-null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeProxy() {
            return this.Proxy != null;
        }


        /// <summary>
        /// Additional query parameters to be included in the request.
        /// </summary>
        
        [Description("Additional query parameters to be included in the request.")]
        [Category("DigitalOcean")]
        public QueryParamList QueryParams {
            get {
                try {
                    // Built with false as the second argument, like Metadata. A new QueryParamList
                    // is created on each read.
                    return new QueryParamList(obj.a4(), false);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The range of bytes to request.
        /// </summary>
        [DefaultValue("")]
        [Description("The range of bytes to request.")]
        [Category("DigitalOcean")]
        public string Range {
            get {
                try {
                    // Returned as the engine holds it. The string is not parsed here.
                    return obj.a5();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.t without any local format check.
                    obj.t(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The region the component will make requests against.
        /// </summary>
        [DefaultValue("nyc3")]
        [Description("The region the component will make requests against.")]
        [Category("DigitalOcean")]
        public string Region {
            get {
                try {
                    // The constructor starts this at "nyc3" through obj.u, matching the
                    // DefaultValue attribute.
                    return obj.a6();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded as given. An empty or null region is not rejected here.
                    obj.u(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The secret key to use for authentication.
        /// </summary>
        [DefaultValue("")]
        [Description("The secret key to use for authentication.")]
        [Category("DigitalOcean")]
        public string SecretKey {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.a9();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // The constructor starts this as "" through obj.x("").
                    obj.x(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.
        /// </summary>
        [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
        [Category("DigitalOcean")]
		public Certificate SSLAcceptServerCert {
            get {
                try {
                    // Wrapped in a new Certificate on each read, or null is returned when the
                    // engine has none.
                    nsoftware.core.ics200fl val = obj.e6();
                    return val != null ? new Certificate(val) : null;
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    ((ics200ep)obj).b(value != null ? value.Unwrap() : null);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }
        /// <summary>
        /// This certificate is serialised only when the getter returns non-null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLAcceptServerCert() {
            return SSLAcceptServerCert != null;
        }


        /// <summary>
        /// The certificate to be used during SSL negotiation.
        /// </summary>
        [Description("The certificate to be used during SSL negotiation.")]
        [Category("DigitalOcean")]
		public Certificate SSLCert {
            get {
                try {
                    // Read from obj.cl and wrapped in a new Certificate, or null is returned.
                    nsoftware.core.ics200fl val = obj.cl();
                    return val != null ? new Certificate(val) : null;
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Calls obj.cm directly with the unwrapped certificate. The no-argument
                    // obj.cm() read by StartByte is a different overload.
                    obj.cm(value != null ? value.Unwrap() : null);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }
        /// <summary>
        /// SSLCert is serialised only when the getter returns non-null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLCert() {
            return SSLCert != null;
        }

        /// <summary>
        /// The server certificate for the last established connection.
        /// </summary>
        [Description("The server certificate for the last established connection.")]
        [Category("DigitalOcean")]
		public Certificate SSLServerCert {
            get {
                try {
                    // Read-only. It is wrapped in a new Certificate on each read, or null is
                    // returned.
                    nsoftware.core.ics200fl val = obj.e9();
                    return val != null ? new Certificate(val) : null;
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }
        /// <summary>
        /// Always returns false, so this read-only value is never written out by designer
        /// serialisation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool ShouldSerializeSSLServerCert() {
            return false;
        }

        /// <summary>
        /// The byte offset from which to resume the upload or download.
        /// </summary>
        [DefaultValue(0L)]
        [Description("The byte offset from which to resume the upload or download.")]
        [Category("DigitalOcean")]
        public long StartByte {
            get {
                try {
                    // The no-argument obj.cm() returns a long, so this property goes through a
                    // different overload than the SSLCert setter.
                    return obj.cm();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    ((ics200lt)obj).c(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }


        /// <summary>
        /// A timeout for the component.
        /// </summary>
        [DefaultValue(60)]
        [Description("A timeout for the component.")]
        [Category("DigitalOcean")]
        public int Timeout {
            get {
                try {
                    // The constructor starts this at 60 through obj.cx(60).
                    return obj.f5();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded as given. Zero and negative values are not checked here.
                    obj.cx(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }


        /// <summary>
        /// Determines which style request to use.
        /// </summary>
        [DefaultValue(false)]
        [Description("Determines which style request to use.")]
        [Category("DigitalOcean")]
        public bool UseVirtualHosting {
            get {
                try {
                    // Read through obj.be.
                    return obj.be();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // This is the bool overload of obj.f. AccessKey uses the string overload and
                    // AddQueryParam the two-string overload.
                    obj.f(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// The object version to make requests against.
        /// </summary>
        [DefaultValue("")]
        [Description("The object version to make requests against.")]
        [Category("DigitalOcean")]
        public string VersionId {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.bf();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.y.
                    obj.y(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// Controls whether versioning is enabled for the currently selected bucket.
        /// </summary>
        [DefaultValue(false)]
        [Description("Controls whether versioning is enabled for the currently selected bucket.")]
        [Category("DigitalOcean")]
        public bool VersioningEnabled {
            get {
                try {
                    // Read through obj.bh.
                    return obj.bh();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // This is the bool overload of obj.h. ListParts uses the two-string obj.h.
                    obj.h(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        /// <summary>
        /// A marker indicating what page of object versions to return next.
        /// </summary>
        [DefaultValue("")]
        [Description("A marker indicating what page of object versions to return next.")]
        [Category("DigitalOcean")]
        public string VersionMarker {
            get {
                try {
                    // Returned as the engine holds it.
                    return obj.bg();
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
            set {
                try {
                    // Forwarded through obj.z.
                    obj.z(value);
                } catch (ics200ee exception) {
                    throw new ZenleRixDigitaloceanException(exception);
                }
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Aborts a multipart upload.
        /// </summary>
        public void AbortMultipartUpload(string objectName, string uploadId) {
            // The license check runs on the first method call of this instance. rtk_pass is set
            // after DoLicenseCheck returns, so every later call skips straight to the engine. The
            // same three lines open most methods below.
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Forwards both arguments unchanged to obj.d. An ics200ee becomes
                // ZenleRixDigitaloceanException on the calling thread.
                obj.d(objectName, uploadId);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Aborts a multipart upload.
        /// </summary>
        public System.Threading.Tasks.Task AbortMultipartUploadAsync(string objectName, string uploadId) {
            // The license check runs on the calling thread before the busy test, so it still runs
            // when the call is then rejected as a second Async call.
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            // Only one Async method may run per instance. While a task runs, asyncMethodName holds
            // its method's name. A second Async call before that task's finally block clears the
            // name throws, for example "The previous call to 'AbortMultipartUploadAsync' has not
            // yet completed." Synchronous methods never look at this field.
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            // The name is set before the task starts, so an Async call made right after this
            // method returns is already rejected.
            asyncMethodName = "AbortMultipartUploadAsync";

            // The engine call runs on a thread-pool thread through Task.Run, and the method
            // returns the task without waiting.
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    obj.d(objectName, uploadId);
                }
                catch (ics200ee e) {
                    // The ics200ee is kept rather than rethrown, so the returned task completes
                    // normally and the error reaches callers only through
                    // AbortMultipartUploadCompleted. Exceptions of other types are not caught and
                    // do fault the task.
                    _ceX = e;
                }
                finally {
                    // Cleared in finally for both success and failure, and before the Completed
                    // event is raised. A Completed handler can therefore start another Async call.
                    asyncMethodName = "";
                    // The Completed event is raised on the task's thread, not the caller's. On
                    // success, the args' error code and description are left unset.
                    if (AbortMultipartUploadCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        AbortMultipartUploadCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Adds an S3 metadata item to the outgoing request.
        /// </summary>
        /// <param name="name">The name of the metadata item.</param>
        /// <param name="value">The value of the metadata item.</param>
        public void AddMetadata(string name, string value) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Uses the two-string overload obj.e. The int overload belongs to AccessPolicy.
                obj.e(name, value);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Adds an S3 metadata item to the outgoing request.
        /// </summary>
        public System.Threading.Tasks.Task AddMetadataAsync(string name, string value) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            // Same single-call rule as the other Async methods, even though this operation only
            // adds an item to the outgoing request.
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "AddMetadataAsync";

            // The error from obj.e is reported only through AddMetadataCompleted, using the values
            // of _ceX.a() and _ceX.b().
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    obj.e(name, value);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (AddMetadataCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        AddMetadataCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Adds an additional parameter to be included in the request.
        /// </summary>
        /// <param name="name">The name of the query param.</param>
        /// <param name="value">The value of the query param.</param>
        public void AddQueryParam(string name, string value) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Uses the two-string overload obj.f.
                obj.f(name, value);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Adds an additional parameter to be included in the request.
        /// </summary>
        public System.Threading.Tasks.Task AddQueryParamAsync(string name, string value) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "AddQueryParamAsync";

            // On failure, AddQueryParamCompleted receives the error; with no handler subscribed,
            // the failure is not reported anywhere.
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    obj.f(name, value);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (AddQueryParamCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        AddQueryParamCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Checks whether the specified bucket exists.
        /// </summary>
        public bool BucketExists() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Returns obj.bj() as a bool. An ics200ee is rethrown rather than turned into
                // false.
                return obj.bj();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Checks whether the specified bucket exists.
        /// </summary>
        public System.Threading.Tasks.Task<bool> BucketExistsAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "BucketExistsAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                // Defaults to false, so a failed call also yields false as the task result. Only
                // the BucketExistsCompleted args tell a failure apart from a bucket that does not
                // exist.
                bool _retval = false;
                try {
                    _retval = obj.bj();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (BucketExistsCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        BucketExistsCompleted(this, args);
                    }
                }
                // Returned after the finally block, so the Completed handler runs before the
                // task's result becomes available.
                return _retval;
            });
        }

        /// <summary>
        /// Completes the multipart upload process for the currently selected object.
        /// </summary>
        public void CompleteMultipartUpload(string objectName, string uploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Forwards the object name and upload id to obj.g.
                obj.g(objectName, uploadId);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Completes the multipart upload process for the currently selected object.
        /// </summary>
        public System.Threading.Tasks.Task CompleteMultipartUploadAsync(string objectName, string uploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "CompleteMultipartUploadAsync";

            // Follows the same Task.Run pattern, and CompleteMultipartUploadCompleted is raised
            // even on success.
            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    obj.g(objectName, uploadId);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (CompleteMultipartUploadCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        CompleteMultipartUploadCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Sets or retrieves a configuration setting.
        /// </summary>
        public string Config(string configurationString) {
            // Three keys are answered locally, without a license check or a call to the engine.
            // The comparisons are exact and case-sensitive, so "nodeid" falls through to obj.b0.
            if (configurationString == "NodeID") {
                return nsoftware.core.ics200ek.a();
            }
            // Returns a fixed string and never touches the engine.
            if (configurationString == "BuildInfo") {
                return "20.0.7803";
            }
            // Passes rtk as it is, which may be null when no key has been set or retrieved.
            if (configurationString == "LicenseInfo") {
                return nsoftware.core.ics200b.a(21, typeof(Digitalocean), rtk, "");
            }
            
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            // Every other string, including ones that assign a setting, is passed whole to obj.b0,
            // and its return value comes back to the caller.
            try {
                return obj.b0(configurationString);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Copies an object.
        /// </summary>
        public void CopyObject(string srcObjectName, string destBucket, string destObjectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // The three-string overload of obj.a. CopyPart, GetLink, UploadPart and the
                // ObjectDataB setter use other overloads of the same name.
                obj.a(srcObjectName, destBucket, destObjectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Copies an object.
        /// </summary>
        public System.Threading.Tasks.Task CopyObjectAsync(string srcObjectName, string destBucket, string destObjectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "CopyObjectAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // The two buckets involved are the selected Bucket, read by the engine, and
                    // destBucket, which is passed explicitly.
                    obj.a(srcObjectName, destBucket, destObjectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (CopyObjectCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        CopyObjectCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Copies a part.
        /// </summary>
        public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // The five-argument overload of obj.a. destPartNumber is passed on unchecked.
                obj.a(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Copies a part.
        /// </summary>
        public System.Threading.Tasks.Task CopyPartAsync(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "CopyPartAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // A failure inside obj.a is reported through CopyPartCompleted rather than
                    // thrown.
                    obj.a(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (CopyPartCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        CopyPartCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Creates a bucket.
        /// </summary>
        public void CreateBucket() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no arguments, so the engine decides which bucket to create from its own
                // state.
                obj.bk();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Creates a bucket.
        /// </summary>
        public System.Threading.Tasks.Task CreateBucketAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "CreateBucketAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Runs obj.bk on the pool thread. CreateBucketCompleted receives any ics200ee
                    // from that call.
                    obj.bk();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (CreateBucketCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        CreateBucketCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Creates an object.
        /// </summary>
        public void CreateObject(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Passes only the object name. Content is taken from engine state rather than from
                // a parameter.
                obj.ab(objectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Creates an object.
        /// </summary>
        public System.Threading.Tasks.Task CreateObjectAsync(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "CreateObjectAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.ab surface only through CreateObjectCompleted.
                    obj.ab(objectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (CreateObjectCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        CreateObjectCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Deletes a bucket.
        /// </summary>
        public void DeleteBucket() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no arguments, like CreateBucket, so the target comes from engine state.
                obj.bl();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Deletes a bucket.
        /// </summary>
        public System.Threading.Tasks.Task DeleteBucketAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "DeleteBucketAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.bl surface only through DeleteBucketCompleted.
                    obj.bl();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (DeleteBucketCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        DeleteBucketCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Deletes an object.
        /// </summary>
        public void DeleteObject(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Forwards the object name to obj.ac.
                obj.ac(objectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Deletes an object.
        /// </summary>
        public System.Threading.Tasks.Task DeleteObjectAsync(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "DeleteObjectAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.ac surface only through DeleteObjectCompleted.
                    obj.ac(objectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (DeleteObjectCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        DeleteObjectCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// This method processes events. It works like Application.DoEvents or Application.RunMessageLoop.
        /// </summary>
        public void DoEvents() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Has no Async form and ignores asyncMethodName, so it can be called while an
                // Async task is running.
                obj.ga();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Gets the location of the currently selected bucket.
        /// </summary>
        public string GetBucketLocation() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Returns the string from obj.bm.
                return obj.bm();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Gets the location of the currently selected bucket.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetBucketLocationAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "GetBucketLocationAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                // Defaults to null, so the task yields null when obj.bm raises ics200ee.
                // GetBucketLocationCompleted carries the error code and description.
                string _retval = null;
                try {
                    _retval = obj.bm();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (GetBucketLocationCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        GetBucketLocationCompleted(this, args);
                    }
                }
                return _retval;
            });
        }

        /// <summary>
        /// Gets an expiring link to an object.
        /// </summary>
        public string GetLink(string objectName, int expires) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Passes expires on unchecked, so zero or negative values go straight to the
                // engine.
                return obj.a(objectName, expires);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Gets an expiring link to an object.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetLinkAsync(string objectName, int expires) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "GetLinkAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                // Defaults to null, so a failed call yields a null link as the task result.
                string _retval = null;
                try {
                    _retval = obj.a(objectName, expires);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (GetLinkCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        GetLinkCompleted(this, args);
                    }
                }
                return _retval;
            });
        }

        /// <summary>
        /// Gets an object.
        /// </summary>
        public void GetObject(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Forwards the object name to obj.ad.
                obj.ad(objectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Gets an object.
        /// </summary>
        public System.Threading.Tasks.Task GetObjectAsync(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "GetObjectAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.ad surface only through GetObjectCompleted.
                    obj.ad(objectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (GetObjectCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        GetObjectCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Gets object information, but not the object itself.
        /// </summary>
        public void GetObjectInfo(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Forwards the object name to obj.ae.
                obj.ae(objectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Gets object information, but not the object itself.
        /// </summary>
        public System.Threading.Tasks.Task GetObjectInfoAsync(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "GetObjectInfoAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.ae surface only through GetObjectInfoCompleted.
                    obj.ae(objectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (GetObjectInfoCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        GetObjectInfoCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Interrupt the current method.
        /// </summary>
        public void Interrupt() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Has no Async form and does not check asyncMethodName, so it can be called while
                // an Async task is running on another thread.
                obj.cy();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Lists buckets (all buckets by default).
        /// </summary>
        public void ListBuckets() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no parameters. It calls obj.bn on the calling thread and wraps any
                // ics200ee.
                obj.bn();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Lists buckets (all buckets by default).
        /// </summary>
        public System.Threading.Tasks.Task ListBucketsAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "ListBucketsAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.bn surface only through ListBucketsCompleted.
                    obj.bn();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (ListBucketsCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        ListBucketsCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Lists in process multipart uploads.
        /// </summary>
        public void ListMultipartUploads() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no parameters and calls obj.bo.
                obj.bo();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Lists in process multipart uploads.
        /// </summary>
        public System.Threading.Tasks.Task ListMultipartUploadsAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "ListMultipartUploadsAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.bo surface only through ListMultipartUploadsCompleted.
                    obj.bo();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (ListMultipartUploadsCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        ListMultipartUploadsCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Lists objects in the currently selected bucket.
        /// </summary>
        public void ListObjects() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no parameters and calls obj.bp.
                obj.bp();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Lists objects in the currently selected bucket.
        /// </summary>
        public System.Threading.Tasks.Task ListObjectsAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "ListObjectsAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.bp surface only through ListObjectsCompleted.
                    obj.bp();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (ListObjectsCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        ListObjectsCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Lists parts of an in process multipart upload.
        /// </summary>
        public void ListParts(string objectName, string uploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // The two-string overload of obj.h. VersioningEnabled uses the bool overload.
                obj.h(objectName, uploadId);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Lists parts of an in process multipart upload.
        /// </summary>
        public System.Threading.Tasks.Task ListPartsAsync(string objectName, string uploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "ListPartsAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.h surface only through ListPartsCompleted.
                    obj.h(objectName, uploadId);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (ListPartsCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        ListPartsCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Lists each version of each object in the currently selected bucket.
        /// </summary>
        public void ListVersions() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no parameters and calls obj.bq.
                obj.bq();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Lists each version of each object in the currently selected bucket.
        /// </summary>
        public System.Threading.Tasks.Task ListVersionsAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "ListVersionsAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.bq surface only through ListVersionsCompleted.
                    obj.bq();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (ListVersionsCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        ListVersionsCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Resets the component to its initial state without resetting properties that were set at design time.
        /// </summary>
        public void Reset() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Has no Async form. It forwards to obj.hq and wraps any ics200ee.
                obj.hq();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Resets any previously parsed headers.
        /// </summary>
        public void ResetHeaders() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Has no Async form. It forwards to obj.bi.
                obj.bi();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Performs a custom request.
        /// </summary>
        public void SendCustomRequest(string httpMethod, string objectName, string requestBody) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // All three strings are passed unchanged to obj.b. The stream setter uses a
                // different overload of obj.b.
                obj.b(httpMethod, objectName, requestBody);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Performs a custom request.
        /// </summary>
        public System.Threading.Tasks.Task SendCustomRequestAsync(string httpMethod, string objectName, string requestBody) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "SendCustomRequestAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.b surface only through SendCustomRequestCompleted.
                    obj.b(httpMethod, objectName, requestBody);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (SendCustomRequestCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        SendCustomRequestCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Sets a stream for where the class will write downloaded data.
        /// </summary>
        public void SetDownloadStream(System.IO.Stream downloadStream) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // The stream is adapted through ics200m.a before the engine receives it. Null is
                // passed to ics200m.a as it is.
                obj.b(nsoftware.core.j2cs.ics200m.a(downloadStream));
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Sets a stream for where the class will read uploading data.
        /// </summary>
        public void SetUploadStream(System.IO.Stream uploadStream) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Adapted through ics200m.a like the download stream, but stored through obj.c.
                obj.c(nsoftware.core.j2cs.ics200m.a(uploadStream));
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }

        /// <summary>
        /// Starts a multipart upload, which can be resumed by the class or reused by other users repeatedly.
        /// </summary>
        public string StartMultipartUpload(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Returns the string produced by obj.ag.
                return obj.ag(objectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Starts a multipart upload, which can be resumed by the class or reused by other users repeatedly.
        /// </summary>
        public System.Threading.Tasks.Task<string> StartMultipartUploadAsync(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "StartMultipartUploadAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                // Defaults to null, so a failed call yields null as the task result and the error
                // goes to StartMultipartUploadCompleted.
                string _retval = null;
                try {
                    _retval = obj.ag(objectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (StartMultipartUploadCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        StartMultipartUploadCompleted(this, args);
                    }
                }
                return _retval;
            });
        }

        /// <summary>
        /// Updates the ACL for the currently selected bucket.
        /// </summary>
        public void UpdateBucketACL() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Takes no arguments, so the bucket comes from engine state.
                obj.br();
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Updates the ACL for the currently selected bucket.
        /// </summary>
        public System.Threading.Tasks.Task UpdateBucketACLAsync() {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "UpdateBucketACLAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.br surface only through UpdateBucketACLCompleted.
                    obj.br();
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (UpdateBucketACLCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        UpdateBucketACLCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Updates the ACL for an object.
        /// </summary>
        public void UpdateObjectACL(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // Forwards the object name to obj.ah.
                obj.ah(objectName);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Updates the ACL for an object.
        /// </summary>
        public System.Threading.Tasks.Task UpdateObjectACLAsync(string objectName) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "UpdateObjectACLAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.ah surface only through UpdateObjectACLCompleted.
                    obj.ah(objectName);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (UpdateObjectACLCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        UpdateObjectACLCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Uploads a part for a multipart upload identified by an object name and upload id.
        /// </summary>
        public void UploadPart(string objectName, int partNumber, string uploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }

            try {
                // The (string, int, string) overload of obj.a. GetLink uses (string, int) and
                // CopyPart the five-argument form.
                obj.a(objectName, partNumber, uploadId);
            } catch (ics200ee exception) {
                throw new ZenleRixDigitaloceanException(exception);
            }
        }


        /// <summary>
        /// Uploads a part for a multipart upload identified by an object name and upload id.
        /// </summary>
        public System.Threading.Tasks.Task UploadPartAsync(string objectName, int partNumber, string uploadId) {
            if (!rtk_pass) {
                DoLicenseCheck();
                rtk_pass = true;
            }
            
            if (asyncMethodName.Length > 0) {
                throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed.");
            }
            asyncMethodName = "UploadPartAsync";

            return System.Threading.Tasks.Task.Run(() => {
                ics200ee _ceX = null;
                try {
                    // Errors from obj.a surface only through UploadPartCompleted.
                    obj.a(objectName, partNumber, uploadId);
                }
                catch (ics200ee e) {
                    _ceX = e;
                }
                finally {
                    asyncMethodName = "";
                    if (UploadPartCompleted != null) {
                        DigitaloceanAsyncCompletedEventArgs args = new DigitaloceanAsyncCompletedEventArgs();
                        if (_ceX != null) {
                            args._ErrorCode = _ceX.a();
                            args._Description = _ceX.b();
                        }
                        UploadPartCompleted(this, args);
                    }
                }
            });
        }

        /// <summary>
        /// Gets or sets an object that can be used to synchronize access to this component.
        /// </summary>
        [Description("Gets or sets an object that can be used to synchronize access to this component.")]
        public object SyncRoot {
            get {
                // Runs no license check and does not wrap exceptions, so an ics200ee from obj.gi
                // or obj.cg reaches the caller as it is.
                return obj.gi();
            } set {
                obj.cg(value);
            }
        }
        #endregion
        #region Event declarations
        /// <summary>
        /// Each Async method has a matching Completed delegate and event. All of them take
        /// DigitaloceanAsyncCompletedEventArgs and are raised from the task's thread.
        /// </summary>
        public delegate void OnAbortMultipartUploadCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnAbortMultipartUploadCompletedHandler AbortMultipartUploadCompleted;

        public delegate void OnAddMetadataCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnAddMetadataCompletedHandler AddMetadataCompleted;

        public delegate void OnAddQueryParamCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;

        public delegate void OnBucketExistsCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnBucketExistsCompletedHandler BucketExistsCompleted;

        /// <summary>
        /// Fires once for each bucket returned when listing buckets.
        /// </summary>
        public delegate void OnBucketListHandler(object sender, DigitaloceanBucketListEventArgs e);
        /// <summary>
        /// Fires once for each bucket returned when listing buckets.
        /// </summary>
        [Description("Fires once for each bucket returned when listing buckets.")]
        public event OnBucketListHandler OnBucketList;
        /// <summary>
        /// Fires once for each bucket returned when listing buckets.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) {
            // Returns immediately when no handler is subscribed. The four strings are copied into
            // the args unchanged.
            if (OnBucketList != null) {
                DigitaloceanBucketListEventArgs e = new DigitaloceanBucketListEventArgs();
                e.Charset = obj.gl();
                    
                e._BucketName = bucketName;
                e._CreationDate = creationDate;
                e._OwnerId = ownerId;
                e._OwnerName = ownerName;
                
            try {
                // A throwing handler is reported through OnError with a message naming
                // "BucketList", then passed to the engine.
                OnBucketList(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "BucketList" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// CompleteMultipartUploadAsync raises this from its finally block, on success and on
        /// failure.
        /// </summary>
        public delegate void OnCompleteMultipartUploadCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnCompleteMultipartUploadCompletedHandler CompleteMultipartUploadCompleted;

        public delegate void OnCopyObjectCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnCopyObjectCompletedHandler CopyObjectCompleted;

        public delegate void OnCopyPartCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnCopyPartCompletedHandler CopyPartCompleted;

        public delegate void OnCreateBucketCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnCreateBucketCompletedHandler CreateBucketCompleted;

        public delegate void OnCreateObjectCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnCreateObjectCompletedHandler CreateObjectCompleted;

        public delegate void OnDeleteBucketCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnDeleteBucketCompletedHandler DeleteBucketCompleted;

        public delegate void OnDeleteObjectCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnDeleteObjectCompletedHandler DeleteObjectCompleted;

        /// <summary>
        /// Fired when a document finishes transferring.
        /// </summary>
        public delegate void OnEndTransferHandler(object sender, DigitaloceanEndTransferEventArgs e);

        /// <summary>
        /// Information about errors during data delivery.
        /// </summary>
        public delegate void OnErrorHandler(object sender, DigitaloceanErrorEventArgs e);

        /// <summary>
        /// Fires after each part in an automatic multipart upload is complete.
        /// </summary>
        public delegate void OnFragmentCompleteHandler(object sender, DigitaloceanFragmentCompleteEventArgs e);

        /// <summary>
        /// Raised by GetBucketLocationAsync before its task's string result becomes available.
        /// </summary>
        public delegate void OnGetBucketLocationCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnGetBucketLocationCompletedHandler GetBucketLocationCompleted;

        public delegate void OnGetLinkCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnGetLinkCompletedHandler GetLinkCompleted;

        public delegate void OnGetObjectCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnGetObjectCompletedHandler GetObjectCompleted;

        public delegate void OnGetObjectInfoCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnGetObjectInfoCompletedHandler GetObjectInfoCompleted;

        /// <summary>
        /// Fired every time a header line comes in.
        /// </summary>
        public delegate void OnHeaderHandler(object sender, DigitaloceanHeaderEventArgs e);

        /// <summary>
        /// Raised by ListBucketsAsync from the pool thread.
        /// </summary>
        public delegate void OnListBucketsCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnListBucketsCompletedHandler ListBucketsCompleted;

        public delegate void OnListMultipartUploadsCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnListMultipartUploadsCompletedHandler ListMultipartUploadsCompleted;

        public delegate void OnListObjectsCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnListObjectsCompletedHandler ListObjectsCompleted;

        public delegate void OnListPartsCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnListPartsCompletedHandler ListPartsCompleted;

        public delegate void OnListVersionsCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnListVersionsCompletedHandler ListVersionsCompleted;

        /// <summary>
        /// Fires once for each log message.
        /// </summary>
        public delegate void OnLogHandler(object sender, DigitaloceanLogEventArgs e);

        /// <summary>
        /// Fires once for each metadata item returned when object information and metadata is retrieved.
        /// </summary>
        public delegate void OnMetadataListHandler(object sender, DigitaloceanMetadataListEventArgs e);

        /// <summary>
        /// Fires once for each object, object version, or multipart upload returned when listing such items.
        /// </summary>
        public delegate void OnObjectListHandler(object sender, DigitaloceanObjectListEventArgs e);
        /// <summary>
        /// Fires once for each object, object version, or multipart upload returned when listing such items.
        /// </summary>
        [Description("Fires once for each object, object version, or multipart upload returned when listing such items.")]
        public event OnObjectListHandler OnObjectList;
        /// <summary>
        /// Fires once for each object, object version, or multipart upload returned when listing such items.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) {
            // The ten values are copied into the args unchanged. This method performs no
            // conversion of size or of the two bool flags.
            if (OnObjectList != null) {
                DigitaloceanObjectListEventArgs e = new DigitaloceanObjectListEventArgs();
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
                // A throwing handler is reported through OnError with a message naming
                // "ObjectList".
                OnObjectList(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "ObjectList" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// Fires once for every part returned when listing a multipart upload's parts.
        /// </summary>
        public delegate void OnPartListHandler(object sender, DigitaloceanPartListEventArgs e);
        /// <summary>
        /// Fires once for every part returned when listing a multipart upload's parts.
        /// </summary>
        [Description("Fires once for every part returned when listing a multipart upload's parts.")]
        public event OnPartListHandler OnPartList;
        /// <summary>
        /// Fires once for every part returned when listing a multipart upload's parts.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName) {
            // The seven values are copied into the args unchanged.
            if (OnPartList != null) {
                DigitaloceanPartListEventArgs e = new DigitaloceanPartListEventArgs();
                e.Charset = obj.gl();
                    
                e._PartNumber = partNumber;
                e._ObjectName = objectName;
                e._LastModified = lastModified;
                e._Size = size;
                e._ETag = ETag;
                e._OwnerId = ownerId;
                e._OwnerName = ownerName;
                
            try {
                OnPartList(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "PartList" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// Fires once for each common prefix returned when listing objects.
        /// </summary>
        public delegate void OnPrefixListHandler(object sender, DigitaloceanPrefixListEventArgs e);
        /// <summary>
        /// Fires once for each common prefix returned when listing objects.
        /// </summary>
        [Description("Fires once for each common prefix returned when listing objects.")]
        public event OnPrefixListHandler OnPrefixList;
        /// <summary>
        /// Fires once for each common prefix returned when listing objects.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FirePrefixList(string prefix) {
            // The single prefix string is copied into the args unchanged.
            if (OnPrefixList != null) {
                DigitaloceanPrefixListEventArgs e = new DigitaloceanPrefixListEventArgs();
                e.Charset = obj.gl();
                    
                e._Prefix = prefix;
                
            try {
                OnPrefixList(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "PrefixList" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// Fires during an upload or download to indicate transfer progress.
        /// </summary>
        public delegate void OnProgressHandler(object sender, DigitaloceanProgressEventArgs e);
        /// <summary>
        /// Fires during an upload or download to indicate transfer progress.
        /// </summary>
        [Description("Fires during an upload or download to indicate transfer progress.")]
        public event OnProgressHandler OnProgress;
        /// <summary>
        /// Fires during an upload or download to indicate transfer progress.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
            // All four values are copied into the args unchanged. percentDone is not recomputed
            // from the byte counts here.
            if (OnProgress != null) {
                DigitaloceanProgressEventArgs e = new DigitaloceanProgressEventArgs();
                e.Charset = obj.gl();
                    
                e._Direction = direction;
                e._BytesTransferred = bytesTransferred;
                e._TotalBytes = totalBytes;
                e._PercentDone = percentDone;
                
            try {
                OnProgress(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "Progress" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// Raised by SendCustomRequestAsync, and by StartMultipartUploadAsync before its returned
        /// string is available.
        /// </summary>
        public delegate void OnSendCustomRequestCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;

        public delegate void OnStartMultipartUploadCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnStartMultipartUploadCompletedHandler StartMultipartUploadCompleted;

        /// <summary>
        /// Fired after the server presents its certificate to the client.
        /// </summary>
        public delegate void OnSSLServerAuthenticationHandler(object sender, DigitaloceanSSLServerAuthenticationEventArgs e);
        /// <summary>
        /// Fired after the server presents its certificate to the client.
        /// </summary>
        [Description("Fired after the server presents its certificate to the client.")]
        public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
        /// <summary>
        /// Fired after the server presents its certificate to the client.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            // accept works like interrupt in FireFragmentComplete. Element 0 seeds the handler's
            // value and receives its decision.
            if (OnSSLServerAuthentication != null) {
                DigitaloceanSSLServerAuthenticationEventArgs e = new DigitaloceanSSLServerAuthenticationEventArgs();
                e.Charset = obj.gl();
                    
                e._CertEncodedB = certEncoded;
                e._CertSubject = certSubject;
                e._CertIssuer = certIssuer;
                e._Status = status;
                // An empty accept array throws IndexOutOfRangeException here, before any handler
                // runs.
                e._Accept = accept[0];
                
            try {
                OnSSLServerAuthentication(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "SSLServerAuthentication" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                // Copied back after the catch, so the handler's decision stands even if the
                // handler threw. For example, if accept is {false} and the handler leaves
                // e._Accept true, accept[0] becomes true. With no handler subscribed, accept stays
                // as the caller passed it.
                accept[0] = e._Accept;
            }
        }

        /// <summary>
        /// Shows the progress of the secure connection.
        /// </summary>
        public delegate void OnSSLStatusHandler(object sender, DigitaloceanSSLStatusEventArgs e);
        /// <summary>
        /// Shows the progress of the secure connection.
        /// </summary>
        [Description("Shows the progress of the secure connection.")]
        public event OnSSLStatusHandler OnSSLStatus;
        /// <summary>
        /// Shows the progress of the secure connection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireSSLStatus(string message) {
            // The message string is copied into the args unchanged.
            if (OnSSLStatus != null) {
                DigitaloceanSSLStatusEventArgs e = new DigitaloceanSSLStatusEventArgs();
                e.Charset = obj.gl();
                    
                e._Message = message;
                
            try {
                OnSSLStatus(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "SSLStatus" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// Fired when a document starts transferring (after the headers).
        /// </summary>
        public delegate void OnStartTransferHandler(object sender, DigitaloceanStartTransferEventArgs e);
        /// <summary>
        /// Fired when a document starts transferring (after the headers).
        /// </summary>
        [Description("Fired when a document starts transferring (after the headers).")]
        public event OnStartTransferHandler OnStartTransfer;
        /// <summary>
        /// Fired when a document starts transferring (after the headers).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireStartTransfer(int direction) {
            // The direction int is copied into the args unchanged.
            if (OnStartTransfer != null) {
                DigitaloceanStartTransferEventArgs e = new DigitaloceanStartTransferEventArgs();
                e.Charset = obj.gl();
                    
                e._Direction = direction;
                
            try {
                OnStartTransfer(this, e);
            }catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "StartTransfer" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// Fired while a document transfers (delivers document).
        /// </summary>
        public delegate void OnTransferHandler(object sender, DigitaloceanTransferEventArgs e);
        /// <summary>
        /// Fired while a document transfers (delivers document).
        /// </summary>
        [Description("Fired while a document transfers (delivers document).")]
        public event OnTransferHandler OnTransfer;
        /// <summary>
        /// Fired while a document transfers (delivers document).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
            // The text array is stored in the args without a Clone, unlike the ObjectDataB setter.
            if (OnTransfer != null) {
                DigitaloceanTransferEventArgs e = new DigitaloceanTransferEventArgs();
                e.Charset = obj.gl();
                    
                e._Direction = direction;
                e._BytesTransferred = bytesTransferred;
                e._PercentDone = percentDone;
                e._TextB = text;
                
            try {
                OnTransfer(this, e);
            } catch (Exception _ex) {
                ics200ee _ceX = new ics200ee(_ex, -1, "An unhandled error occurred in the " + "Transfer" + ((string) "" == "" ? "" : " (" + (string) "" + ")") + " event handler: " + _ex.Message);
                ReportEventError(_ceX);
                ((ics200d9)obj).b(_ceX);
            }
                
            }
        }

        /// <summary>
        /// The ACL and part-upload Async methods raise these from their finally blocks.
        /// </summary>
        public delegate void OnUpdateBucketACLCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnUpdateBucketACLCompletedHandler UpdateBucketACLCompleted;

        public delegate void OnUpdateObjectACLCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnUpdateObjectACLCompletedHandler UpdateObjectACLCompleted;

        public delegate void OnUploadPartCompletedHandler(object sender, DigitaloceanAsyncCompletedEventArgs e);
        public event OnUploadPartCompletedHandler UploadPartCompleted;
        #endregion

        /// <summary>
        /// Builds a fresh Error args without setting Charset, unlike the Fire methods. It does
        /// nothing when no OnError handler is subscribed, and it does not catch exceptions from
        /// that handler.
        /// </summary>
        private void ReportEventError(ics200ee ce) {
            if (OnError != null) {
                DigitaloceanErrorEventArgs e = new DigitaloceanErrorEventArgs();
                e._ErrorCode = ce.a();
                e._Description = ce.b();
                OnError(this, e);
            }
        }

        static Digitalocean() {
            
        }

        static private bool IsAndroid;

        static private System.Reflection.Assembly UIAssembly;

        /// <summary>
        /// "" means no Async method is running. Each Async method sets this to its own name before
        /// starting its task and clears it in the task's finally block.
        /// </summary>
        private string asyncMethodName = "";
        
    }

}
