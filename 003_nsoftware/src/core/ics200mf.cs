/*
 * Implements a client for the Glacier REST API. Each public operation stores its inputs (vault
 * name, archive, job or upload id), sets the action code and calls SendRequest; most of them first
 * validate the vault name. SendRequest clears the outputs that action fills, builds the URL,
 * headers and body, signs the request, submits it through the base class, then copies response
 * headers into fields or parses the JSON or XML body into the jobs, vaults, parts and
 * multipartUploads collections, firing list events when the owner implements IAmazonglacierEvents.
 * Multipart uploads share state across calls: starting an upload clears partHashes and
 * archiveSize, each part upload appends to them, and completing the upload combines them into one
 * tree hash. Paged listings keep one marker per list, which is sent back on the next call.
 */
using nsoftware.core.j2cs;
using System;
using System.Runtime;
namespace nsoftware.core
{
    /// <summary>
    /// The definitive class for amazonglacier.
    /// </summary>
    internal class ics200mf : ics200lt
    {
        #region Variables
        #region Outputs

        #region joblist
        /// <summary>Output array of joblist data.</summary>
        private nsoftware.core.j2cs.ics200c jobs = new nsoftware.core.j2cs.ics200c();
        #endregion

        #region multipartuploads
        /// <summary>Output array of multipartuploads data.</summary>
        private nsoftware.core.j2cs.ics200c multipartUploads = new nsoftware.core.j2cs.ics200c();
        #endregion

        #region partlist
        /// <summary>Output array of partlist data.</summary>
        private nsoftware.core.j2cs.ics200c parts = new nsoftware.core.j2cs.ics200c();
        #endregion

        #region vaultlist
        /// <summary>Output array of vaultlist data.</summary>
        private nsoftware.core.j2cs.ics200c vaults = new nsoftware.core.j2cs.ics200c();
        #endregion

        /// <summary>This is the notification configuration for a vault.</summary>
        private ics200oc vaultNotifications = new ics200oc();

        /// <summary>The unique ID for the requested action.</summary>
        private ics200d0 requestId = new ics200d0();

        /// <summary>Stores response data from archives downloads.</summary>
        private ics200lk archiveData = new ics200lk();

        /// <summary>Stores job output that is not archive data.</summary>
        private ics200d0 jobOutput = new ics200d0();
        #endregion

        #region Fields

        /// <summary>Marker for the next page of vaults.</summary>
        private ics200d0 vaultMarker = new ics200d0();

        /// <summary>Marker for the next page of jobs.</summary>
        private ics200d0 jobMarker = new ics200d0();

        /// <summary>Marker for the next page of parts.</summary>
        private ics200d0 partMarker = new ics200d0();

        /// <summary>Marker for the next page of multipart uploads.</summary>
        private ics200d0 multipartUploadMarker = new ics200d0();

        /// <summary>The archive id.</summary>
        private ics200d0 archiveId = new ics200d0();

        /// <summary>The SNS topic for a job.</summary>
        private ics200d0 snsTopic = new ics200d0();

        /// <summary>The vault name.</summary>
        private ics200d0 vaultName = new ics200d0();

        /// <summary>The archive description.</summary>
        private ics200d0 archiveDescription = new ics200d0();

        /// <summary>The SHA-256 tree hash returned by the server.</summary>
        private ics200d0 treeHash = new ics200d0();

        /// <summary>The multipart upload id.</summary>
        private ics200d0 uploadId = new ics200d0();

        /// <summary>The job id.</summary>
        private ics200d0 jobId = new ics200d0();

        /// <summary>This field stores values for the JobRetrievalByteRange config setting.</summary>
        private ics200d0 jobRetrievalByteRange = new ics200d0();

        /// <summary>This field stores values for the JobOutputByteRange config setting.</summary>
        private ics200d0 jobOutputByteRange = new ics200d0();

        /// <summary>This field stores values for the JobDescription config setting.</summary>
        private ics200d0 jobDescription = new ics200d0();

        /// <summary>The SHA-256 hash of the request payload.</summary>
        private ics200d0 payloadHash = new ics200d0();

        /// <summary>The location URI returned by the server.</summary>
        private ics200d0 locationUri = new ics200d0();

        /// <summary>The binary tree hashes of the uploaded parts.</summary>
        private ics200d1 partHashes = new ics200d1();

        /// <summary>The service URL.</summary>
        private ics200d0 url = new ics200d0();

        /// <summary>Additional request headers.</summary>
        private ics200d0 otherHeaders = new ics200d0();

        /// <summary>The region.</summary>
        private ics200d0 region = new ics200d0();

        /// <summary>The access key.</summary>
        private ics200d0 accessKey = new ics200d0();

        /// <summary>The secret key.</summary>
        private ics200d0 secretKey = new ics200d0();
        #endregion

        #region Fields
        /// <summary>Provides access to the JobCompletionFilter config property from the .NET interface.</summary>
        private int jobCompletionFilter = 0;

        /// <summary>Provides access to the JobStatusFilter config property from the .NET interface.</summary>
        private int jobStatusFilter = 0;

        /// <summary>The current operation.</summary>
        private int action = 0;

        /// <summary>The type of job to initiate (archive or inventory retrieval).</summary>
        private int jobType = 0;

        /// <summary>The number of the part being uploaded.</summary>
        private int partNumber = 0;

        /// <summary>Provides access to the MaxListVaultResults config property from the .NET interface.</summary>
        private int maxListVaultResults = 1000;

        /// <summary>Provides access to the MaxListJobResults config property from the .NET interface.</summary>
        private int maxListJobResults = 1000;

        /// <summary>Provides access to the MaxListPartResults config property from the .NET interface.</summary>
        private int maxListPartResults = 1000;

        /// <summary>Provides access to the MaxListMultipartUploadResults config property from the .NET interface.</summary>
        private int maxListMultipartUploadResults = 1000;

        /// <summary>Provides access to the JobInventoryFormat config property from the .NET interface.</summary>
        private int jobInventoryFormat = 0;

        /// <summary>Provides access to the PartSize config property from the .NET interface.</summary>
        private int partSize = 1;

        /// <summary>The total size of the uploaded parts.</summary>
        private long archiveSize = 0L;

        /// <summary>Provides access to the UseSSL config property from the .NET interface.</summary>
        private bool useSSL = true;
        #endregion

        #region Other Fields
        /// <summary>The receiver of the list events.</summary>
        private IAmazonglacierEvents events;

        /// <summary>The Authorization Signature component.</summary>
        private ics200mh signer;
        /// <summary>
        /// The response parsers. SubmitRequest loads the body into one of them based on
        /// Content-Type and records the choice in responseIsJson, which GetValue and GetCount then
        /// use to pick which parser to query.
        /// </summary>
        private ics200iw xmlParser;
        private ics200k1 jsonParser;

        /// <summary>Whether or not the response was JSON encoded (useful for debugging any error responses).</summary>
        private bool responseIsJson;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Creates an instance of amazonglacier.
        /// </summary>
        public ics200mf(object owner, object context) : base(owner, context)
        {
            // When the owner doesn't implement the events interface, events stays null; every Fire
            // wrapper at the end of the class checks for null, so list parsing still fills the
            // collections but raises nothing.
            if (owner is IAmazonglacierEvents)
            {
                events = (IAmazonglacierEvents)owner;
            }
            // The signer must exist before Reset runs, because Reset ends with ResetSigner, which
            // calls methods on it.
            signer = new ics200mh(context);
            // Both parsers receive this instance; they are created here once and only reset before
            // each request in SubmitRequest.
            xmlParser = new ics200iw(null, this);
            jsonParser = new ics200k1(null, this);
            // Reset runs last so the region setter it calls can rebuild url and the signer can be
            // reloaded with the cleared keys.
            Reset();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns every input, setting and output to its starting value. It is called from the
        /// constructor and from hq, so a reset leaves the same state as a new instance.
        /// </summary>
        private void Reset()
        {
            // Initialize inputs, configuration, and output data
            jobStatusFilter = 0;
            jobCompletionFilter = 0;
            action = 0;
            jobType = 0;
            partNumber = 0;
            maxListVaultResults = 1000;
            maxListJobResults = 1000;
            maxListPartResults = 1000;
            maxListMultipartUploadResults = 1000;
            jobInventoryFormat = 0;

            // Config properties
            partSize = 1;
            // archiveSize belongs to the multipart upload state; clearing it here has the same
            // effect as starting a new upload with h.
            archiveSize = 0;
            // useSSL must be set before o is called below, because the region setter rebuilds url
            // from it.
            useSSL = true;

            // Other fields
            responseIsJson = false;

            // Output collections
            jobs.Clear();
            // All four output collections are emptied, so list results from before the reset are
            // gone even if a marker is set again later.
            multipartUploads.Clear();
            parts.Clear();
            vaults.Clear();

            vaultNotifications.a();
            requestId.c();
            archiveData.d();
            jobOutput.c();
            vaultMarker.c();
            jobMarker.c();
            partMarker.c();
            multipartUploadMarker.c();
            archiveId.c();
            snsTopic.c();
            vaultName.c();
            archiveDescription.c();
            treeHash.c();
            uploadId.c();
            jobId.c();
            jobRetrievalByteRange.c();
            jobOutputByteRange.c();
            jobDescription.c();
            locationUri.c();
            otherHeaders.c();
            accessKey.c();
            secretKey.c();

            // Going through the region setter rather than the field also rebuilds url, so after a
            // reset the URL is the https endpoint for us-east-1 and any custom URL is discarded.
            o("us-east-1");
            ad(64000);
            r(1);
            // Done after the keys are cleared so the signer is reloaded with the empty values read
            // through ai and av.
            ResetSigner();
        }

        /// <summary>Access via .NET component.</summary>
        public string ai()
        {
            // The key isn't handed to the signer here; SignRequest calls ResetSigner before each
            // request, which reads the current value back through this getter.
            return accessKey.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void i(string value)
        {
            // The value is stored and then accessKey.e is called again without arguments, before
            // the signer picks it up on the next request.
            accessKey.e(value);
            accessKey.e();
        }
        /// <summary>Access via .NET component.</summary>
        public byte[] aj()
        {
            // After a job output download this holds the archive bytes when the response was
            // binary; for text output it is cleared and jobOutput is filled instead.
            return archiveData.b();
        }
        /// <summary>Access via .NET component.</summary>
        public void a(byte[] value)
        {
            // ReadRequestData uses these bytes as the upload body only when no encryption, stream
            // or file source applies, so setting them has no effect while a file or stream is set.
            archiveData.b(value);
        }
        /// <summary>Access via .NET component.</summary>
        public string ak()
        {
            // Returns the stored endpoint; BuildRequestPath starts every request URL from this
            // value.
            return url.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void j(string value)
        {
            // Any value is accepted here, including one with a query string; BuildRequestPath
            // later moves that query into the request's query parameters.
            url.e(value);
            url.f();
            // A trailing "/" is cut off because every action path appended in BuildRequestPath
            // begins with "/", which would otherwise give a double slash.
            if (url.h("/"))
            {
                url.a(0, url.d() - 1);
            }
        }
        /// <summary>Access via .NET component.</summary>
        public byte[] al()
        {
            // Holds text job output, such as an inventory, after a job output call whose
            // Content-Type is not octet-stream.
            return ics200ec.f(jobOutput.a());
        }
        /// <summary>Access via .NET component.</summary>
        public nsoftware.core.j2cs.ics200c am()
        {
            // Filled by ListJobs (action 13) and by the single-job call (action 11), which leaves
            // exactly one entry.
            return jobs;
        }
        /// <summary>Access via .NET component.</summary>
        public string an()
        {
            return jobMarker.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void k(string value)
        {
            // Setting a marker makes the next ListJobs call ask for the page after it; the list
            // parsing then overwrites it with the marker from the response.
            jobMarker.e(value);
        }
        /// <summary>Access via .NET component.</summary>
        public string ao()
        {
            // Empty when the last ListMultipartUploads response carried no marker, which is what
            // a1 and the IsMultipartUploadPaged setting test.
            return multipartUploadMarker.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void l(string value)
        {
            multipartUploadMarker.e(value);
        }
        /// <summary>Access via .NET component.</summary>
        public nsoftware.core.j2cs.ics200c ap()
        {
            // Filled by ListMultipartUploads; ClearOutputs decides whether a call replaces or
            // extends it.
            return multipartUploads;
        }
        /// <summary>Access via .NET component.</summary>
        public ics200oc aq()
        {
            // Filled by the get-notifications call (action 6) and read by the set call (action 5)
            // when building its JSON body.
            return vaultNotifications;
        }
        /// <summary>Access via .NET component.</summary>
        public void a(ics200oc value)
        {
            // Replaces the whole object; ValidateNotificationTopic and BuildRequestBody read the
            // topic and event choice from whatever object is stored at the time of the call.
            vaultNotifications = value;
        }
        /// <summary>Access via .NET component.</summary>
        public string ar()
        {
            return otherHeaders.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void m(string value)
        {
            // BuildHeaders splits this text on CRLF into "Name: value" lines; a line without a
            // colon is joined to the previous header.
            otherHeaders.e(value);
        }
        /// <summary>Access via .NET component.</summary>
        public string @as()
        {
            // Marker for the part listing; ListParts sends it and then overwrites it with the
            // marker from the response.
            return partMarker.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void n(string value)
        {
            partMarker.e(value);
        }
        /// <summary>Access via .NET component.</summary>
        public nsoftware.core.j2cs.ics200c at()
        {
            // Filled by ListParts; when non-empty, completing an upload takes sizes and hashes
            // from here instead of from the part uploads made in this session.
            return parts;
        }
        /// <summary>Access via .NET component.</summary>
        public string au()
        {
            // The stored region; signing reads the region from the URL instead, so this only
            // matters through UpdateUrl and as a fallback.
            return region.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void o(string value)
        {
            // After storing, region.h() is applied before the checks below.
            region.e(value);
            region.h();
            // An empty value falls back to us-east-1, and a value that matches "eu" is replaced by
            // eu-west-1 before the URL is built.
            if (region.d() == 0)
            {
                region.e("us-east-1");
            }
            else if (region.f("eu"))
            {
                region.e("eu-west-1");
            }
            // Rebuilding the URL here means a custom URL set earlier through j or the URL setting
            // is replaced whenever the region changes.
            UpdateUrl();
        }
        /// <summary>Access via .NET component.</summary>
        public string av()
        {
            return secretKey.a();
        }
        /// <summary>Access via .NET component.</summary>
        public void p(string value)
        {
            // As with the access key, the new value is stored and secretKey.e is called again
            // without arguments; the signer reads it at the next SignRequest.
            secretKey.e(value);
            secretKey.e();
        }
        /// <summary>Access via .NET component.</summary>
        public bool aw()
        {
            return useSSL;
        }
        /// <summary>Access via .NET component.</summary>
        public void a(bool value)
        {
            // Changing the scheme rebuilds url from the region, so a custom endpoint set earlier
            // is lost.
            useSSL = value;
            UpdateUrl();
        }
        /// <summary>Access via .NET component.</summary>
        public nsoftware.core.j2cs.ics200c ax()
        {
            // Filled by ListVaults and by the single-vault call (action 3), which leaves only that
            // vault.
            return vaults;
        }
        /// <summary>
        /// Returns the vault list marker that ListVaults sends and then replaces with the marker
        /// from the response.
        /// </summary>
        public string ay()
        {
            return vaultMarker.a();
        }
        /// <summary>
        /// Setting a vault marker makes the next ListVaults call start after it.
        /// </summary>
        public void q(string value)
        {
            vaultMarker.e(value);
        }

        /// <summary>
        /// Resets the base state first and then this class's own fields, so the region setter
        /// inside Reset works against a freshly reset base.
        /// </summary>
        public override void hq()
        {
            // Initialize top level fields
            base.hq();
            Reset();
        }
        /// <summary>
        /// Handles this component's settings by name. When config.c() is true the current value is
        /// returned as text; otherwise the new value, from config.h() for numbers or config.e() for
        /// text, is stored and "" returned. Names not matched here, and the read-only names when
        /// config.c() is false, fall through to base.ho.
        /// </summary>
        protected internal override string ho(ics200ea config)
        {
            // RequestId and LocationURI reflect only the last request; ClearOutputs empties them
            // at the start of each request, so a failed call leaves them empty.
            if (config.a("RequestId") && config.c())
            {
                return requestId.a();
            }
            if (config.a("LocationURI") && config.c())
            {
                return locationUri.a();
            }
            // The four Is*Paged settings report whether the matching marker is non-empty, that is,
            // whether the last list response pointed to another page.
            if (config.a("IsVaultPaged") && config.c())
            {
                if (!a3())
                {
                    return "False";
                }
                return "True";
            }
            if (config.a("IsJobPaged") && config.c())
            {
                if (!a0())
                {
                    return "False";
                }
                return "True";
            }
            if (config.a("IsPartPaged") && config.c())
            {
                if (!a2())
                {
                    return "False";
                }
                return "True";
            }
            if (config.a("IsMultipartUploadPaged") && config.c())
            {
                if (!a1())
                {
                    return "False";
                }
                return "True";
            }
            // The limit is stored unchecked; BuildRequestPath sends it only when it lies between 1
            // and 999. For example, 50 adds limit=50, while 0, negatives or 1000 send no limit and
            // leave the page size to the server.
            if (config.a("MaxListVaultResults"))
            {
                if (config.c())
                {
                    return string.Concat(maxListVaultResults);
                }
                maxListVaultResults = config.h();
                return "";
            }
            if (config.a("MaxListJobResults"))
            {
                if (config.c())
                {
                    return string.Concat(maxListJobResults);
                }
                maxListJobResults = config.h();
                return "";
            }
            if (config.a("MaxListPartResults"))
            {
                if (config.c())
                {
                    return string.Concat(maxListPartResults);
                }
                maxListPartResults = config.h();
                return "";
            }
            if (config.a("MaxListMultipartUploadResults"))
            {
                if (config.c())
                {
                    return string.Concat(maxListMultipartUploadResults);
                }
                maxListMultipartUploadResults = config.h();
                return "";
            }
            // The value is sent as-is in the RetrievalByteRange field of an archive-retrieval job
            // body, and only when non-empty.
            if (config.a("JobRetrievalByteRange"))
            {
                if (config.c())
                {
                    return jobRetrievalByteRange.a();
                }
                jobRetrievalByteRange.e(config.e());
                return "";
            }
            // When non-empty, BuildHeaders sends it on job output downloads as a Range header
            // prefixed with "bytes=".
            if (config.a("JobOutputByteRange"))
            {
                if (config.c())
                {
                    return jobOutputByteRange.a();
                }
                jobOutputByteRange.e(config.e());
                return "";
            }
            if (config.a("JobDescription"))
            {
                if (config.c())
                {
                    return jobDescription.a();
                }
                jobDescription.e(config.e());
                return "";
            }
            // Mapped by GetInventoryFormatValue: 0 sends JSON, 1 sends CSV, and any other value
            // sends an empty Format field.
            if (config.a("JobInventoryFormat"))
            {
                if (config.c())
                {
                    return string.Concat(jobInventoryFormat);
                }
                jobInventoryFormat = config.h();
                return "";
            }
            // PartSize is counted in units of 1024*1024 bytes: 4 gives an x-amz-part-size of
            // 4194304 and part offsets of number * 4194304. ListParts overwrites it with the size
            // the server reports.
            if (config.a("PartSize"))
            {
                if (config.c())
                {
                    return string.Concat(partSize);
                }
                partSize = config.h();
                return "";
            }
            // GetJobCompletionFilterValue turns 1 into "true", 2 into "false", and anything else
            // into an empty value.
            if (config.a("JobCompletionFilter"))
            {
                if (config.c())
                {
                    return string.Concat(jobCompletionFilter);
                }
                jobCompletionFilter = config.h();
                return "";
            }
            // GetJobStatusFilterValue turns 1, 2 and 3 into InProgress, Succeeded and Failed; any
            // other value gives an empty value.
            if (config.a("JobStatusFilter"))
            {
                if (config.c())
                {
                    return string.Concat(jobStatusFilter);
                }
                jobStatusFilter = config.h();
                return "";
            }
            // Goes through ak and j, so a trailing slash is cut off here just as it is for the
            // property setter.
            if (config.a("URL"))
            {
                if (config.c())
                {
                    return ak();
                }
                j(config.e());
                return "";
            }
            // Reading the raw request needs dl() to be true; otherwise error 602 is raised, for
            // both reads and writes.
            if (config.a("RawRequest") || config.a("FullRequest"))
            {
                // Throw an exception if TransferredRequest is not on
                if (!dl())
                {
                    throw new ics200ee(602, "You must set TransferredRequest to On first.");
                }
                if (config.c())
                {
                    // The request text is rebuilt from cjz and bi.c(), each converted with
                    // ics200ec.e; writing this setting has no effect.
                    return ics200ec.e(cjz) + ics200ec.e(bi.c());
                }
                return "";
            }
            if (config.a("RawResponse") || config.a("FullResponse"))
            {
                if (config.c())
                {
                    // The three parts dx(), d4() and the converted d3() are joined with CRLF;
                    // writes are accepted and ignored.
                    return dx() + "\r\n" + d4() + "\r\n" + ics200ec.d(d3());
                }
                return "";
            }
            // These two return what the signer kept from the last SignRequest, so they are empty
            // or stale until a request has been signed.
            if (config.a("LastCanonicalRequest") && config.c())
            {
                return signer.h();
            }
            if (config.a("LastStringToSign") && config.c())
            {
                return signer.j();
            }
            return base.ho(config);
        }

        public void b(string vault, string multipartUploadId)
        {
            // Action 16 sends a DELETE on the multipart-upload path; only the request id is filled
            // afterwards.
            action = 16;
            // inputs
            vaultName.e(vault);
            uploadId.e(multipartUploadId);
            ValidateVaultName(vault);
            SendRequest();
        }

        /// <summary>
        /// Completes a multipart upload and returns the archive id from the response.
        /// </summary>
        public string c(string vault, string multipartUploadId)
        {
            action = 15;
            // inputs
            vaultName.e(vault);
            uploadId.e(multipartUploadId);
            ValidateVaultName(vault);
            // prepare
            PreparePartHashes();
            // request
            SendRequest();
            // outputs
            return archiveId.a();
        }

        /// <summary>
        /// Starts a job. Type 0 sends an archive-retrieval body with the archive id; type 1 sends
        /// an inventory-retrieval body, and the archive argument is ignored. Any other type leaves
        /// the body empty. Returns the job id taken from the response.
        /// </summary>
        public string a(string vault, int type, string archive, string topic)
        {
            // inputs
            action = 10;
            jobType = type;
            vaultName.e(vault);
            archiveId.e(archive);
            snsTopic.e(topic);
            ValidateVaultName(vault);
            // request
            SendRequest();
            // outputs
            return jobId.a();
        }

        public void r(string vault)
        {
            // Action 1 issues a PUT on the vault path; afterwards locationUri holds the value
            // returned for "Location".
            action = 1;
            vaultName.e(vault);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void d(string vault, string archive)
        {
            // Action 9 sends a DELETE on the archive path; the archive id is encoded into the URL
            // by BuildRequestPath.
            action = 9;
            // inputs
            vaultName.e(vault);
            archiveId.e(archive);
            ValidateVaultName(vault);
            SendRequest();
        }

        public void s(string vault)
        {
            // Action 7 deletes the vault's notification configuration; ClearOutputs also clears
            // vaultNotifications before the request.
            action = 7;
            vaultName.e(vault);
            ValidateVaultName(vault);
            SendRequest();
        }

        public void t(string vault)
        {
            // Action 2 sends a DELETE on the vault path itself.
            action = 2;
            vaultName.e(vault);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void e(string vault, string job)
        {
            // Action 11 reads a single job; ParseJob runs with reset set and events off, so jobs
            // afterwards holds only this job and no JobList event fires.
            action = 11;
            // inputs
            vaultName.e(vault);
            jobId.e(job);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void f(string vault, string job)
        {
            // Downloads job output. Whether the result lands in archiveData or jobOutput depends
            // on the Content-Type of the response, which is checked both inside SendRequest and
            // again below.
            action = 12;
            // inputs
            vaultName.e(vault);
            jobId.e(job);
            // validate
            ValidateVaultName(vault);
            // m(true) is set before the request and c2() runs in the finally block, so it is
            // paired with this call even when the request throws.
            m(true);
            // The archive buffer is emptied first so bytes from an earlier download can't be
            // mistaken for this response.
            archiveData.d();
            try
            {
                SendRequest();
            }
            finally
            {
                c2();
            }
            ics200d0 contentType = new ics200d0();
            contentType.e(at("Content-Type"));
            // Any Content-Type other than octet-stream counts as text output; only binary output
            // updates treeHash.
            bool isTextOutput = !contentType.l("application/octet-stream");
            if (!isTextOutput)
            {
                treeHash.e(at("x-amz-sha256-tree-hash"));
            }
            // When cud is empty, base.w is null and cuk is non-empty, cz() is called and the
            // output slot not used by this response type is cleared.
            if (cud.d() == 0 && base.w == null && cuk.a() > 0)
            {
                cz();
                if (isTextOutput)
                {
                    jobOutput.c();
                }
                else
                {
                    archiveData.d();
                }
            }
            // When cud holds a value, both outputs are cleared, a(...) is called with that value
            // and archiveData, then aq is called with the same value and cud is reset.
            if (cud.d() > 0)
            {
                archiveData.d();
                jobOutput.c();
                a(cud.a(), false, archiveData, (nsoftware.core.j2cs.ics200m)null);
                aq(cud.a());
                cud.c();
            }
        }
        public void u(string vault)
        {
            // Action 6 reads the notification configuration; ParseNotificationConfiguration fills
            // vaultNotifications from the JSON body.
            action = 6;
            vaultName.e(vault);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void v(string vault)
        {
            // Action 3 reads one vault; ParseVault runs with reset set and events off, so vaults
            // holds just this vault.
            action = 3;
            vaultName.e(vault);
            SendRequest();
        }
        public void w(string vault)
        {
            // Action 13 lists jobs; the completion and status filters, the marker and the limit go
            // into the query string.
            action = 13;
            vaultName.e(vault);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void x(string vault)
        {
            // Action 18 lists in-progress multipart uploads for the vault, one page per call.
            action = 18;
            vaultName.e(vault);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void g(string vault, string multipartUploadId)
        {
            // Action 17 lists the parts of one upload; the response also sets partSize and
            // partMarker.
            action = 17;
            vaultName.e(vault);
            uploadId.e(multipartUploadId);
            ValidateVaultName(vault);
            SendRequest();
        }
        public void az()
        {
            // Action 4 lists vaults. No vault name is involved, so the [VAULTNAME] placeholder is
            // never part of this path.
            action = 4;
            SendRequest();
        }
        public void y(string vault)
        {
            // The topic is checked before any request is built, so a bad topic fails with error
            // 202 without sending anything.
            action = 5;
            vaultName.e(vault);
            ValidateVaultName(vault);
            ValidateNotificationTopic();
            SendRequest();
        }
        public string h(string vault, string description)
        {
            // Starts a multipart upload and the shared state it needs: archiveSize and partHashes
            // are cleared here, and the part uploads then append to them. ClearOutputs also
            // empties parts for this action, so completion uses the hashes gathered in this
            // session unless ListParts is called in between.
            action = 14;
            archiveSize = 0L;
            partHashes.b(); // Clear partsums
            // inputs
            vaultName.e(vault);
            archiveDescription.e(description);
            ValidateVaultName(vault);
            SendRequest();
            // Returns the upload id from the response, which the part-upload and completion calls
            // need.
            return uploadId.a();
        }
        public string i(string vault, string description)
        {
            // Action 8 uploads the whole archive in one request; the body and its tree hash are
            // built in BuildRequestBody.
            action = 8;
            vaultName.e(vault);
            archiveDescription.e(description);
            ValidateVaultName(vault);
            SendRequest();
            return archiveId.a();
        }

        /// <summary>
        /// Uploads one part of a multipart upload. number counts from zero: the byte offset is
        /// number times the part size, so with PartSize 1 part 2 starts at byte 2097152.
        /// </summary>
        public void a(string vault, string multipartUploadId, int number)
        {
            // cv() is checked before any state changes, so a refused part upload leaves partHashes
            // and archiveSize untouched.
            if (cv())
            {
                throw new ics200ee(601, "Encryption is not supported for multipart uploads.");
            }
            // partNumber is stored only for BuildRequestBody, which uses it for the Content-Range
            // offset; it isn't sent anywhere else.
            action = 19;
            partNumber = number;
            vaultName.e(vault);
            uploadId.e(multipartUploadId);
            ValidateVaultName(vault);
            SendRequest();
        }

        /// <summary>
        /// Uses the shared base buffer af, cleared first so text from an earlier call isn't carried
        /// over, and returns what ics200mh.b wrote into it. BuildRequestPath calls this for all
        /// four placeholders, including ones the path doesn't contain.
        /// </summary>
        private string EncodePathSegment(string value)
        {
            base.af.c();
            ics200mh.b(value, base.af);
            return base.af.a();
        }

        /// <summary>
        /// Combines the per-part values in the order they were appended to partHashes, with no
        /// sorting by part number, and hands the joined buffer to the Merkle step with toHex set.
        /// </summary>
        private void ComputeTreeHashFromPartHashes(ics200d0 result)
        {
            // This implements Algorithm 3: TreeHash Calculation as shown in the aws glacier version 2012-06-01 developer guide
            // reference: http://docs.amazonwebservices.com/amazonglacier/latest/dev/checksum-calculations.html
            ics200d0 hashes = new ics200d0();
            for (int i = 0; i < partHashes.a(); i++)
            {
                // Each entry is copied whole into one buffer, so the Merkle step sees the part
                // values back to back in 32-byte units.
                hashes.b(partHashes.a(i), partHashes.d(i));
            }
            ComputeMerkleTreeHash(hashes, result, true);
        }
        /// <summary>
        /// Splits data into 1048576-byte blocks, passes each block through ics200mh.a and collects
        /// the resulting values, then combines them with ComputeMerkleTreeHash. For example,
        /// 2621440 bytes give blocks of 1048576, 1048576 and 524288 bytes, which yield three
        /// 32-byte entries.
        /// </summary>
        private void ComputePartTreeHash(ics200d0 data, ics200d0 result, bool toHex)
        {
            // This implements Algorithm 2: PartTreeHash Calculation as shown in the amazon Glacier version 2012-06-01 developer guide
            // reference: http://docs.amazonwebservices.com/amazonglacier/latest/dev/checksum-calculations.html
            ics200d0 remaining = new ics200d0();
            ics200d0 blockHashes = new ics200d0();
            ics200d0 block = new ics200d0();

            int blockSize = 1048576; // block size is always 1 MB

            // Works on a copy so the caller's buffer, which is also sent as the request body, is
            // not consumed.
            remaining.c(data.a(), data.d());
            // With empty data the loop never runs and the Merkle step receives an empty list.
            while (remaining.d() > 0)
            {
                int bytesRead = remaining.d() > blockSize ? blockSize : remaining.d();
                block.c(remaining.a(), bytesRead);
                // result serves here as scratch for each block's value; it is copied into
                // blockHashes before the next block overwrites it, and the Merkle step clears it
                // before writing the final value.
                ics200mh.a(block, result);
                blockHashes.b(result.a(), result.d());

                // Once the last (possibly short) block is taken the copy is emptied whole;
                // otherwise only the first bytesRead bytes are dropped.
                if (bytesRead == remaining.d())
                {
                    remaining.c();
                }
                else
                {
                    // clear data from remaining
                    remaining.c(bytesRead);
                }
            }
            ComputeMerkleTreeHash(blockHashes, result, toHex);
        }

        /// <summary>
        /// Reduces a list of 32-byte entries level by level until one remains. Each pass replaces
        /// every 64-byte pair with the value ics200mh.a gives for it and carries an odd last entry
        /// up unchanged. For example, 5 entries (160 bytes) become 3, then 2, then 1.
        /// </summary>
        private void ComputeMerkleTreeHash(ics200d0 hashes, ics200d0 result, bool toHex)
        {
            // This implements Algorithm 1: MerkleTreeHash Calculation as shown in the amazon Glacier version 2012-06-01 developer guide
            // reference: http://docs.amazonwebservices.com/amazonglacier/latest/dev/checksum-calculations.html
            ics200d0 current = new ics200d0();
            ics200d0 level = new ics200d0();
            ics200d0 pair = new ics200d0();

            // result is cleared because callers may pass a buffer that still holds scratch data,
            // and it is overwritten by each pair computation below anyway.
            result.c();
            level.c(hashes.a(), hashes.d());

            // while hashlist.Length > 32
            while (level.d() > 32)
            {
                current.c(level.a(), level.d());
                level.c();
                // Pairs are taken from the front; the inner loop stops with fewer than 64 bytes
                // left, which is either nothing or one carried-over entry.
                while (current.d() >= 64)
                {
                    pair.c(current.a(), 64);
                    ics200mh.a(pair, result);
                    level.b(result.a(), result.d());
                    // remove hashed data
                    if (64 == current.d())
                    {
                        current.c();
                    }
                    else
                    {
                        current.c(64);
                    }
                }
                // Appends the leftover odd entry, or nothing when the pairs used up the level
                // exactly.
                level.b(current.a(), current.d());
            }

            // Part uploads call with toHex false because the raw value is stored in partHashes and
            // combined later; the text form from ics200mh.c goes into headers.
            if (toHex)
            {
                ics200mh.c(level, result);
            }
            else
            {
                result.c(level.a(), level.d());
            }
        }

        /// <summary>
        /// Rebuilds the multipart state from the parts collection when one has been listed. With no
        /// parts it returns at once, so the sizes and hashes gathered by part uploads since h are
        /// used unchanged.
        /// </summary>
        private void PreparePartHashes()
        {
            if (parts.a() == 0)
            {
                return;
            }

            // Both values are rebuilt from scratch so nothing gathered by earlier part uploads is
            // mixed with the listed parts.
            archiveSize = 0L;

            partHashes.b();
            for (int i = 0; i < parts.a(); i++)
            {
                ics200od part = (ics200od)parts.c(i);
                ics200d0 hash = new ics200d0();
                ics200d0 hexHash = new ics200d0();
                // The archive size is the sum of h() over all listed parts, and the hashes are
                // added in the collection's order.
                archiveSize += part.h();

                hexHash.e(part.e());
                // Each part's stored tree-hash text is converted by ics200mh.d into the form
                // partHashes holds, matching what part uploads append.
                ics200mh.d(hexHash, hash);
                partHashes.a(hash.a(), hash.d());
            }
        }

        /// <summary>
        /// Checks the topic held in vaultNotifications after topic.h() is applied; anything that
        /// fails the check against "arn:aws:sns", including an empty topic, raises error 202.
        /// </summary>
        private void ValidateNotificationTopic()
        {
            ics200d0 topic = new ics200d0();
            topic.e(vaultNotifications.b());
            topic.h();
            if (!topic.i("arn:aws:sns"))
            {
                throw new ics200ee(202, "A valid SNS Topic must be set before attempting this operation.");
            }
        }

        /// <summary>
        /// Rejects names before any request is built. A null value or one where b1 gives 0 fails,
        /// as does one over 255, and then each character must be an ASCII letter, a digit, '.', '-'
        /// or '_'. For example, "my vault" fails at the space, with the character quoted in the
        /// message; accented letters fail too because only ASCII ranges are tested.
        /// </summary>
        private void ValidateVaultName(string value)
        {
            // vault names have guidelines set by the aws api
            // http://docs.amazonwebservices.com/amazonglacier/latest/dev/creating-vaults-rest-api.html
            if (value == null || b1(value) == 0)
            {
                throw new ics200ee(202, "Vault name cannot be empty.");
            }
            if (b1(value) > 255)
            {
                throw new ics200ee(202, "Vault name is too long (must be <= 255).");
            }
            ics200d0 name = new ics200d0();
            name.e(value);
            for (int i = 0; i < name.d(); i++)
            {
                char ch = name.f(i);
                bool isNum = (ch >= '0' && ch <= '9');
                bool isAlpha = (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z');
                if (ch != '.' &&
                    ch != '-' &&
                    ch != '_' &&
                    !isNum &&
                    !isAlpha)
                {
                    ics200d0 message = new ics200d0();
                    message.d("Invalid character '");
                    message.a(ch);
                    message.d("' present in vault name.");
                    throw new ics200ee(202, message.a());
                }
            }
        }

        /// <summary>
        /// Composes the endpoint from "http", an 's' when useSSL is set, "://glacier.", the region
        /// and ".amazonaws.com", then stores it through j. Any custom URL is replaced.
        /// </summary>
        private void UpdateUrl()
        {
            ics200d0 newUrl = new ics200d0();
            newUrl.e("http");
            if (useSSL)
            {
                newUrl.a('s');
            }
            newUrl.d("://glacier.");
            // Guards against an empty region reaching the URL; the setter already substitutes
            // us-east-1, so this covers the field being empty by other paths.
            if (region.d() == 0)
            {
                region.e("us-east-1");
            }
            newUrl.d(region.a());
            newUrl.d(".amazonaws.com");
            j(newUrl.a());
        }

        /// <summary>
        /// The returned text becomes the completed query parameter; an empty value is produced for
        /// filter 0 and for any value other than 1 or 2.
        /// </summary>
        private string GetJobCompletionFilterValue()
        {
            if (jobCompletionFilter == 1)
            {
                return "true";
            }
            else if (jobCompletionFilter == 2)
            {
                return "false";
            }
            return "";
        }
        /// <summary>
        /// An unknown format value yields "", which the inventory job body then sends as an empty
        /// Format field.
        /// </summary>
        private string GetInventoryFormatValue()
        {
            if (jobInventoryFormat == 0)
            {
                return "JSON";
            }
            else if (jobInventoryFormat == 1)
            {
                return "CSV";
            }
            return "";
        }
        /// <summary>
        /// The first name for which ab returns 0 selects 1, 2 or 3; any other status code gives 0.
        /// The numbers match those GetJobStatusFilterValue accepts.
        /// </summary>
        private int ParseJobStatus(string value)
        {
            if (ab(value, "InProgress") == 0)
            {
                return 1;
            }
            else if (ab(value, "Succeeded") == 0)
            {
                return 2;
            }
            else if (ab(value, "Failed") == 0)
            {
                return 3;
            }
            return 0;
        }
        private string GetJobStatusFilterValue()
        {
            if (jobStatusFilter == 1)
            {
                return "InProgress";
            }
            else if (jobStatusFilter == 2)
            {
                return "Succeeded";
            }
            else if (jobStatusFilter == 3)
            {
                return "Failed";
            }
            return "";
        }
        /// <summary>
        /// Any unrecognised action text maps to 0, the same value as ArchiveRetrieval.
        /// </summary>
        private int ParseJobAction(string value)
        {
            if (ab(value, "ArchiveRetrieval") == 0)
            {
                return 0;
            }
            else if (ab(value, "InventoryRetrieval") == 0)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Takes the bracketed, comma-joined text from ReadJsonArray. It returns 1 when only
        /// archive retrieval is listed and 2 when only inventory retrieval is listed; both or
        /// neither give 0. GetNotificationEventsJson turns 0 back into both events, so an empty
        /// event list read from the server is sent back as both.
        /// </summary>
        private int ParseNotificationEvents(string value)
        {
            // both values are case insensitive
            ics200d0 eventList = new ics200d0();
            eventList.e(value);
            eventList.h();
            bool archiveCompleted = eventList.l("archiveretrievalcompleted");
            bool inventoryCompleted = eventList.l("inventoryretrievalcompleted");
            if (archiveCompleted && !inventoryCompleted)
            {
                return 1;
            }
            else if (!archiveCompleted && inventoryCompleted)
            {
                return 2;
            }
            return 0;
        }
        /// <summary>
        /// 1 and 2 produce a single-event array; 0 and any other value produce both events.
        /// </summary>
        private string GetNotificationEventsJson(int value)
        {
            switch (value)
            {
                case 1:
                    {
                        return "[\"ArchiveRetrievalCompleted\"]";
                    }
                case 2:
                    {
                        return "[\"InventoryRetrievalCompleted\"]";
                    }
                default:
                    {
                        return "[\"ArchiveRetrievalCompleted\", \"InventoryRetrievalCompleted\"]";
                    }
            }
        }
        /// <summary>
        /// For "0-1048575" the dash is at index 1, the end is 1048575 and the start 0, giving
        /// 1048576. Without a dash after the first character the same text is read as both start
        /// and end, so the result is 1.
        /// </summary>
        private long ParseRangeLength(string value)
        {
            // common responses: “1234-5678”

            // (1) extract 5678
            ics200d0 range = new ics200d0();
            range.e(value);
            int dash = range.j("-");
            // The dash > 0 test means a leading '-' isn't treated as the separator.
            if (dash > 0)
            {
                range.c(dash + 1);
            }
            long end = range.j();

            // (2) extract 1234
            long start = ParseRangeStart(value);

            return end - start + 1;
        }

        /// <summary>
        /// Reads the text before the first dash after position 0, so "2097152-3145727" gives
        /// 2097152.
        /// </summary>
        private long ParseRangeStart(string value)
        {
            // common responses: “1234-5678”

            // (1) extract 1234
            ics200d0 range = new ics200d0();
            range.e(value);
            int dash = range.j("-");
            if (dash > 0)
            {
                range.a(0, dash);
            }
            return range.j();
        }

        /// <summary>
        /// Called before every signature so key changes made since the last request take effect;
        /// the service name passed is "glacier".
        /// </summary>
        private void ResetSigner()
        {
            signer.d();
            signer.b(ai(), av(), "glacier");
        }

        /// <summary>
        /// Each of these four paging checks is true exactly when the matching marker is non-empty
        /// after the last list call or a manual set.
        /// </summary>
        public bool a0()
        {
            return jobMarker.d() > 0;
        }
        public bool a1()
        {
            return multipartUploadMarker.d() > 0;
        }
        public bool a2()
        {
            return partMarker.d() > 0;
        }
        public bool a3()
        {
            return vaultMarker.d() > 0;
        }

        /// <summary>
        /// Reads the marker before the items. GetValue clears its target first, so a last page with
        /// no Marker empties jobMarker and a0 then reports no more pages.
        /// </summary>
        private void ParseJobList()
        {
            ics200d0 itemPath = new ics200d0();

            // Set marker; the JobList JSON object does not have a marker element so extract it here
            GetValue("/json/Marker", jobMarker);

            // Extract data from each job item
            int count = GetCount("/json/JobList");
            for (int i = 0; i < count; i++)
            {
                // Array items are addressed from 1, so the first job is read at
                // "/json/JobList/[1]/".
                itemPath.e("/json/JobList/");
                itemPath.d("[");
                itemPath.a(i + 1);
                itemPath.d("]/");
                ParseJob(itemPath.a(), false, true);
            }
        }

        /// <summary>
        /// Builds one job entry from the element at path. The list parser calls it with reset off
        /// and events on, and the single-job call with reset on and events off.
        /// </summary>
        private void ParseJob(string path, bool reset, bool fireEvents)
        {
            // Clear collection if the reset flag is set
            if (reset)
            {
                jobs.Clear();
            }

            // Collect data from the documents, and populate the output collections.
            ics200oa job = new ics200oa();
            ics200d0 actionValue = new ics200d0();
            ics200d0 archiveIdValue = new ics200d0();
            ics200d0 archiveSizeValue = new ics200d0();
            ics200d0 archiveHashValue = new ics200d0();
            ics200d0 completedValue = new ics200d0();
            ics200d0 completionDateValue = new ics200d0();
            ics200d0 creationDateValue = new ics200d0();
            ics200d0 inventorySizeValue = new ics200d0();
            ics200d0 descriptionValue = new ics200d0();
            ics200d0 jobIdValue = new ics200d0();
            ics200d0 byteRangeValue = new ics200d0();
            ics200d0 treeHashValue = new ics200d0();
            ics200d0 snsTopicValue = new ics200d0();
            ics200d0 statusCodeValue = new ics200d0();
            ics200d0 statusMessageValue = new ics200d0();
            ics200d0 vaultArnValue = new ics200d0();
            GetValue(path, "Action", actionValue);
            GetValue(path, "ArchiveId", archiveIdValue);
            GetValue(path, "ArchiveSizeInBytes", archiveSizeValue);
            GetValue(path, "ArchiveSHA256TreeHash", archiveHashValue);
            GetValue(path, "Completed", completedValue);
            GetValue(path, "CompletionDate", completionDateValue);
            GetValue(path, "CreationDate", creationDateValue);
            GetValue(path, "InventorySizeInBytes", inventorySizeValue);
            GetValue(path, "JobDescription", descriptionValue);
            GetValue(path, "JobId", jobIdValue);
            GetValue(path, "RetrievalByteRange", byteRangeValue);
            GetValue(path, "SHA256TreeHash", treeHashValue);
            GetValue(path, "SNSTopic", snsTopicValue);
            GetValue(path, "StatusCode", statusCodeValue);
            GetValue(path, "StatusMessage", statusMessageValue);
            GetValue(path, "VaultARN", vaultArnValue);
            job.b(ParseJobAction(actionValue.a()));
            job.a(archiveIdValue.a());
            // Numeric fields go through j() on the text; Completed is tested with g("true"), and
            // StatusCode is mapped by ParseJobStatus.
            job.b(archiveSizeValue.j());
            job.b(archiveHashValue.a());
            job.a(completedValue.g("true"));
            job.c(completionDateValue.a());
            job.d(creationDateValue.a());
            job.a(inventorySizeValue.j());
            job.e(descriptionValue.a());
            job.f(jobIdValue.a());
            job.h(treeHashValue.a());
            job.g(snsTopicValue.a());
            job.a(ParseJobStatus(statusCodeValue.a()));
            job.i(statusMessageValue.a());
            job.j(vaultArnValue.a());
            jobs.Add(job);

            // Fire events
            if (fireEvents)
            {
                // The event is raised only after the job has been added, so a handler can already
                // find it in jobs.
                a(job.m(), job.b(), job.p(), job.c(), job.n(), job.d(), job.e(), job.f(), job.g(), job.h(), job.i(), job.l(), job.j(), job.k(), job.o());
            }
        }

        /// <summary>
        /// Reads each element of the array at path (1-based), joins them with "," and wraps the
        /// result in brackets. Because GetValue strips double quotes, ["A","B"] comes out as [A,B];
        /// an empty or missing array gives "[]".
        /// </summary>
        private void ReadJsonArray(string path, ics200d0 result)
        {
            ics200d1 items = new ics200d1();
            ics200d0 itemPath = new ics200d0();
            int count = GetCount(path);
            for (int i = 1; i <= count; i++)
            {
                itemPath.e(path);
                itemPath.a('[');
                itemPath.a(i);
                itemPath.a(']');
                itemPath.a('/');
                // result doubles as the per-item buffer; its contents are copied into items before
                // the next read, and it is overwritten with the joined text at the end.
                GetValue(itemPath.a(), result);
                items.a(result.a());
            }
            ics200d0 joined = new ics200d0();
            a(items, ",", joined);
            result.e("[");
            result.d(joined.a());
            result.d("]");
        }

        private void ParseMultipartUploadList()
        {
            ics200d0 descriptionValue = new ics200d0();
            ics200d0 creationDateValue = new ics200d0();
            ics200d0 uploadIdValue = new ics200d0();
            ics200d0 partSizeValue = new ics200d0();
            ics200d0 vaultArnValue = new ics200d0();
            ics200d0 itemPath = new ics200d0();

            // As with jobs, the marker is read first and is emptied when the response has none.
            GetValue("/json/Marker", multipartUploadMarker);
            int count = GetCount("/json/UploadsList");
            for (int i = 0; i < count; i++)
            {
                // A new entry is created for each item while the value buffers are reused;
                // GetValue clears each buffer, so a field missing from one item does not take the
                // previous item's value.
                ics200ob upload = new ics200ob(); // collection item
                itemPath.e("/json/UploadsList/");
                itemPath.d("[");
                itemPath.a(i + 1);
                itemPath.d("]/");
                GetValue(itemPath.a(), "ArchiveDescription", descriptionValue);
                GetValue(itemPath.a(), "CreationDate", creationDateValue);
                GetValue(itemPath.a(), "MultipartUploadId", uploadIdValue);
                GetValue(itemPath.a(), "PartSizeInBytes", partSizeValue);
                GetValue(itemPath.a(), "VaultARN", vaultArnValue);
                upload.a(descriptionValue.a());
                upload.b(creationDateValue.a());
                upload.c(uploadIdValue.a());
                upload.d(vaultArnValue.a());
                // Bytes are turned into whole 1024*1024 units by integer division: 4194304 gives
                // 4, and a size of 1572864 would give 1.
                upload.a((int)(partSizeValue.j() / 1024L / 1024L));
                multipartUploads.Add(upload);
                a(upload.b(), upload.c(), upload.d(), upload.e(), upload.f());
            }
        }

        /// <summary>
        /// Fills vaultNotifications from the get-notifications response: the topic text and the
        /// event choice decided by ParseNotificationEvents.
        /// </summary>
        private void ParseNotificationConfiguration()
        {
            ics200d0 eventsValue = new ics200d0();

            ics200d0 topicValue = new ics200d0();
            GetValue("/json/SNSTopic", topicValue);
            ReadJsonArray("/json/Events", eventsValue);
            vaultNotifications.a(topicValue.a());
            vaultNotifications.a(ParseNotificationEvents(eventsValue.a()));
        }

        /// <summary>
        /// Upload-level fields are read once and copied into every part entry; each part adds its
        /// own range and tree hash.
        /// </summary>
        private void ParsePartList()
        {
            ics200d0 descriptionValue = new ics200d0();
            ics200d0 creationDateValue = new ics200d0();
            ics200d0 uploadIdValue = new ics200d0();
            ics200d0 partSizeValue = new ics200d0();
            ics200d0 rangeValue = new ics200d0();
            ics200d0 treeHashValue = new ics200d0();
            ics200d0 vaultArnValue = new ics200d0();
            ics200d0 itemPath = new ics200d0();

            GetValue("/json/ArchiveDescription", descriptionValue);
            GetValue("/json/CreationDate", creationDateValue);
            GetValue("/json/MultipartUploadId", uploadIdValue);
            GetValue("/json/Marker", partMarker);
            GetValue("/json/PartSizeInBytes", partSizeValue);
            GetValue("/json/VaultARN", vaultArnValue);
            // The server's part size replaces the PartSize setting, so part uploads after a
            // listing compute their offsets with the listed size.
            partSize = partSizeValue.i() / 1024 / 1024;

            int count = GetCount("/json/Parts");
            for (int i = 0; i < count; i++)
            {
                ics200od part = new ics200od();
                itemPath.e("/json/Parts/");
                itemPath.d("[");
                itemPath.a(i + 1);
                itemPath.d("]/");
                GetValue(itemPath.a(), "RangeInBytes", rangeValue);
                GetValue(itemPath.a(), "SHA256TreeHash", treeHashValue);
                part.a(descriptionValue.a());
                part.b(creationDateValue.a());
                part.c(uploadIdValue.a());
                // The range text gives both the part's length and its starting offset, e.g.
                // "1048576-2097151" gives length 1048576 and start 1048576.
                part.b(ParseRangeLength(rangeValue.a()));
                part.a(ParseRangeStart(rangeValue.a()));
                part.e(vaultArnValue.a());
                part.d(treeHashValue.a());
                parts.Add(part);
                a(part.b(), part.c(), part.d(), part.g(), part.h(), part.e(), part.f());
            }
        }

        /// <summary>
        /// Same marker-then-items pattern as the job list, with items at "/json/VaultList/[n]/".
        /// </summary>
        private void ParseVaultList()
        {
            ics200d0 itemPath = new ics200d0();

            GetValue("/json/Marker", vaultMarker);
            int count = GetCount("/json/VaultList");
            for (int i = 0; i < count; i++)
            {
                itemPath.e("/json/VaultList/");
                itemPath.d("[");
                itemPath.a(i + 1);
                itemPath.d("]/");
                ParseVault(itemPath.a(), false, true);
            }
        }

        /// <summary>
        /// Builds one vault entry; the single-vault call passes "/json/" with reset on and events
        /// off, the list parser passes each item path with events on.
        /// </summary>
        private void ParseVault(string path, bool reset, bool fireEvents)
        {
            // Clear collection if the reset flag is set
            if (reset)
            {
                vaults.Clear();
            }

            // Collect data from the documents, and populate the output collections.
            ics200oe vault = new ics200oe();
            ics200d0 creationDateValue = new ics200d0();
            ics200d0 inventoryDateValue = new ics200d0();
            ics200d0 archiveCountValue = new ics200d0();
            ics200d0 sizeValue = new ics200d0();
            ics200d0 vaultArnValue = new ics200d0();
            ics200d0 vaultNameValue = new ics200d0();
            GetValue(path, "CreationDate", creationDateValue);
            GetValue(path, "LastInventoryDate", inventoryDateValue);
            GetValue(path, "NumberOfArchives", archiveCountValue);
            GetValue(path, "SizeInBytes", sizeValue);
            GetValue(path, "VaultARN", vaultArnValue);
            GetValue(path, "VaultName", vaultNameValue);
            vault.c(creationDateValue.a());
            vault.d(inventoryDateValue.a());
            // The archive count goes through i() and the size through j() on the text.
            vault.a(archiveCountValue.i());
            vault.a(sizeValue.j());
            vault.a(vaultArnValue.a());
            vault.b(vaultNameValue.a());
            vaults.Add(vault);

            // Fire events
            if (fireEvents)
            {
                a(vault.d(), vault.e(), vault.b(), vault.c(), vault.f(), vault.g());
            }
        }

        /// <summary>
        /// Copies all bytes from a source into output in 65536-byte chunks. A non-empty fileName
        /// opens that file; otherwise base.x is used, or when it is null and cuk is non-empty, the
        /// file from cd() is opened.
        /// </summary>
        private int ReadStream(ics200d0 output, string fileName)
        {
            nsoftware.core.j2cs.ics200m stream = base.x;
            // Only streams opened here are closed in the finally block; a caller-supplied base.x
            // is left open.
            bool ownsStream = false;
            try
            {
                if (b1(fileName) > 0)
                {
                    stream = new nsoftware.core.j2cs.ics200p(fileName);
                    ownsStream = true;
                }
                else if (stream == null && cuk.a() > 0)
                {
                    stream = new nsoftware.core.j2cs.ics200p(cd());
                    ownsStream = true;
                }
                byte[] buffer = new byte[65536];
                int bytesRead = 0;
                // Reading continues until c7 returns 0 or less.
                while ((bytesRead = stream.c7(buffer)) > 0)
                {
                    output.a(buffer, bytesRead);
                }
            }
            catch (System.Exception)
            {
                // Any exception while opening or reading, whatever its cause, is replaced by error
                // 2801 with this message.
                throw new ics200ee(2801, "Error encrypting object.");
            }
            finally
            {
                if (ownsStream && stream != null)
                {
                    try
                    {
                        // Failures while closing are ignored so they cannot hide the outcome of
                        // the read.
                        stream.c4();
                    }
                    catch (System.Exception) { }
                }
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the header list for the current action from scratch. It must run before
        /// BuildRequestBody, because it clears base.y and the body step then adds the tree-hash,
        /// Content-Range and payload headers to the same list.
        /// </summary>
        private void BuildHeaders()
        {
            ics200d0 buf = new ics200d0();
            base.y.Clear();
            r("x-amz-glacier-version", "2012-06-01");
            if (action == 8)
            {
                r("x-amz-archive-description", archiveDescription.a());
            }
            else if (action == 12)
            {
                // The Range header is sent only when JobOutputByteRange is non-empty; for example
                // "0-1048575" becomes "bytes=0-1048575".
                if (jobOutputByteRange.d() > 0)
                {
                    buf.e("bytes=");
                    buf.d(jobOutputByteRange.a());
                    r("Range", buf.a());
                }
            }
            else if (action == 14)
            {
                // The part size is sent in bytes: PartSize 4 sends 4194304.
                buf.b((long)partSize * 1024 * 1024);
                r("x-amz-archive-description", archiveDescription.a());
                r("x-amz-part-size", buf.a());
            }
            else if (action == 19)
            {
                r("Content-Type", "application/octet-stream");
            }
            else if (action == 15)
            {
                ics200d0 hash = new ics200d0();
                buf.b(archiveSize);
                // The archive tree hash and size come from the state gathered by part uploads or
                // rebuilt by PreparePartHashes, which c calls before sending.
                ComputeTreeHashFromPartHashes(hash);
                r("x-amz-sha256-tree-hash", hash.a());
                r("x-amz-archive-size", buf.a());
            }

            ics200ll lines = new ics200ll();
            ics200lu header = null;
            // User headers are added after the action headers, split on CRLF.
            lines.a(otherHeaders.a(), "\r\n");
            lines.a(true);
            while (lines.d())
            {
                buf.e(lines.c());
                // Only the first colon splits name from value, so a value may itself contain
                // colons.
                int colon = buf.b(':');
                if (colon >= 0)
                {
                    header = new ics200lu();
                    header.a(buf.a(), colon);
                    buf.h(colon + 1);
                    buf.e();
                    header.b(buf.a());
                    base.y.Add(header);
                }
                else if (header != null)
                {
                    buf.e(); // trim leading space
                    header.c(" ");
                    header.c(buf.a());
                }
            }
        }

        /// <summary>
        /// Maps the action code to its HTTP verb: PUT for 1, 5 and 19, DELETE for 2, 7, 9 and 16,
        /// POST for 8, 10, 14 and 15, and GET for the rest, including unknown codes.
        /// </summary>
        private void GetHttpMethod(ics200d0 method)
        {
            switch (action)
            {
                case 1:
                    method.e("PUT");
                    return;
                case 2:
                    method.e("DELETE");
                    return;
                case 3:
                    method.e("GET");
                    return;
                case 4:
                    method.e("GET");
                    return;
                case 5:
                    method.e("PUT");
                    return;
                case 6:
                    method.e("GET");
                    return;
                case 7:
                    method.e("DELETE");
                    return;
                case 8:
                    method.e("POST");
                    return;
                case 9:
                    method.e("DELETE");
                    return;
                case 10:
                    method.e("POST");
                    return;
                case 11:
                    method.e("GET");
                    return;
                case 12:
                    method.e("GET");
                    return;
                case 13:
                    method.e("GET");
                    return;
                case 14:
                    method.e("POST");
                    return;
                case 15:
                    method.e("POST");
                    return;
                case 16:
                    method.e("DELETE");
                    return;
                case 17:
                    method.e("GET");
                    return;
                case 18:
                    method.e("GET");
                    return;
                case 19:
                    method.e("PUT");
                    return;
                default:
                    method.e("GET");
                    break;
            }
        }

        /// <summary>
        /// Writes every header in base.y as "Name: value" lines ending in CRLF and hands the text
        /// to base.bd. SendRequest calls it after SignRequest, so the list includes everything
        /// present at that point.
        /// </summary>
        private void ApplyHeaders()
        {
            ics200d0 headers = new ics200d0();
            ics200lu header = null;
            for (int i = 0; i < base.y.a(); i++)
            {
                header = (ics200lu)base.y.c(i);
                headers.d(header.a());
                headers.d(": ");
                headers.d(header.b());
                headers.d("\r\n");
            }
            base.bd(headers.a());
        }

        /// <summary>
        /// Builds the body for the actions that send one and stores it through d(...); all other
        /// actions get an empty body. The payload hash is computed over whatever the buffer holds,
        /// empty included.
        /// </summary>
        private void BuildRequestBody()
        {
            ics200d0 buf = new ics200d0();
            ics200d0 hash = new ics200d0();
            ics200d0 partHash = new ics200d0();
            switch (action)
            {
                case 5:
                    // build -set-vault-notifications JSON object
                    buf.d("{\r\n");
                    // The topic is inserted as stored; the Events array comes from
                    // GetNotificationEventsJson.
                    buf.d("\"SNSTopic\":\"");
                    buf.d(vaultNotifications.b());
                    buf.d("\",\r\n\"Events\":");
                    buf.d(GetNotificationEventsJson(vaultNotifications.c()));
                    buf.d("\r\n}");
                    break;
                case 8:
                    // upload the entire file in a single request:
                    // http://docs.amazonwebservices.com/amazonglacier/latest/dev/uploading-an-archive-single-op.html
                    ReadRequestData(buf);
                    // The whole archive's tree hash goes into the header as text, since toHex is
                    // true.
                    ComputePartTreeHash(buf, hash, true);
                    r("x-amz-sha256-tree-hash", hash.a());
                    break;
                case 10:
                    // build a -request-vault-retrieval or -request-vault-inventory JSON object
                    if (jobType == 0)
                    {
                        buf.d("{\r\n");
                        buf.d("\"Type\":\"archive-retrieval\",\r\n");
                        buf.d("\"ArchiveId\":\"");
                        buf.d(archiveId.a());
                        buf.d("\",\r\n\"Description\":\"");
                        buf.d(jobDescription.a());
                        buf.d("\",\r\n");
                        // RetrievalByteRange appears only when the setting is non-empty, so by
                        // default the whole archive is requested.
                        if (jobRetrievalByteRange.d() > 0)
                        {
                            buf.d("\"RetrievalByteRange\":\"");
                            buf.d(jobRetrievalByteRange.a());
                            buf.d("\",\r\n");
                        }
                        buf.d("\"SNSTopic\":\"");
                        buf.d(snsTopic.a());
                        buf.d("\"\r\n}");
                    }
                    else if (jobType == 1)
                    {
                        buf.d("{\r\n");
                        buf.d("\"Type\":\"inventory-retrieval\",\r\n");
                        buf.d("\"Description\":\"");
                        buf.d(jobDescription.a());
                        buf.d("\",\r\n\"Format\":\"");
                        buf.d(GetInventoryFormatValue());
                        buf.d("\",\r\n\"SNSTopic\":\"");
                        buf.d(snsTopic.a());
                        buf.d("\"\r\n}");
                    }
                    break;
                case 19:
                    // upload a single part or a single part from a multipart upload
                    // http://docs.amazonwebservices.com/amazonglacier/latest/dev/uploading-an-archive-single-op.html
                    ReadRequestData(buf); // read file (or part of it)

                    long partBytes = (long)partSize * 1024 * 1024; // part size in bytes
                    long offset = partNumber * partBytes; // file offset
                    long end = buf.d() + offset - 1;
                    // The size and raw tree hash of every part body are added to the shared upload
                    // state when the request is built, before it is sent.
                    archiveSize += buf.d();
                    ComputePartTreeHash(buf, partHash, false);
                    partHashes.a(partHash.a(), partHash.d());
                    // The raw value stays in partHashes for completion, while the text form from
                    // ics200mh.c goes into this part's header.
                    ics200mh.c(partHash, hash);
                    r("x-amz-sha256-tree-hash", hash.a());
                    // partHash is reused as a text buffer for the Content-Range value once its raw
                    // contents have been copied.
                    partHash.e("bytes ");
                    partHash.b(offset);
                    partHash.d("-");
                    partHash.b(end);
                    partHash.d("/*");
                    r("Content-Range", partHash.a());
                    break;
            }
            d(ics200ec.f(buf.a()));
            ics200mh.b(buf, payloadHash);
            // The payload hash header is added only for the two upload actions; the value is still
            // computed for every request and passed to the signer.
            if (action == 8 || action == 19)
            {
                r("x-amz-content-sha256", payloadHash.a());
            }
        }
        /// <summary>
        /// Builds the full request URL: it starts from url, moves any query string into base.z,
        /// appends the action's path, replaces the placeholders with encoded values and finally
        /// appends the query parameters.
        /// </summary>
        private void BuildRequestPath(ics200d0 path)
        {
            base.z.Clear();

            // extract query params, if any
            path.e(ak());
            // Query parameters in a configured URL are split on "&" and re-added, so they end up
            // ahead of the marker and limit parameters added below.
            int p = path.b('?');
            if (p > -1)
            {
                ics200d1 queryParams = new ics200d1();
                b(path.d(p + 1), "&", queryParams);
                path.a(0, p);
                ics200d0 name = new ics200d0();
                ics200d0 value = new ics200d0();
                for (int i = 0; i < queryParams.a(); i++)
                {
                    name.e(queryParams.a(i));
                    int j = name.b('=');
                    // The value is taken only when '=' is neither first nor last, so "flag=" is
                    // added with an empty value.
                    if (j > 0 && j < name.d() - 1)
                    {
                        value.e(name.d(j + 1));
                    }
                    else
                    {
                        value.c();
                    }
                    name.a(0, j);
                    t(name.a(), value.a());
                }
            }
            switch (action)
            {
                case 1:
                    path.d("/-/vaults/[VAULTNAME]");
                    break;
                case 2:
                    path.d("/-/vaults/[VAULTNAME]");
                    break;
                case 3:
                    path.d("/-/vaults/[VAULTNAME]");
                    break;
                case 4:
                    path.d("/-/vaults");
                    // The marker, the limit and the job filters go through u and h; the limit is
                    // passed only inside the 1–999 range.
                    u("marker", vaultMarker.a());
                    if (maxListVaultResults > 0 && maxListVaultResults < 1000)
                    {
                        h("limit", maxListVaultResults);
                    }
                    break;
                case 5:
                    path.d("/-/vaults/[VAULTNAME]/notification-configuration");
                    break;
                case 6:
                    path.d("/-/vaults/[VAULTNAME]/notification-configuration");
                    break;
                case 7:
                    path.d("/-/vaults/[VAULTNAME]/notification-configuration");
                    break;
                case 8:
                    path.d("/-/vaults/[VAULTNAME]/archives");
                    break;
                case 9:
                    path.d("/-/vaults/[VAULTNAME]/archives/[ARCHIVEID]");
                    break;
                case 10:
                    path.d("/-/vaults/[VAULTNAME]/jobs");
                    break;
                case 13:
                    path.d("/-/vaults/[VAULTNAME]/jobs");
                    u("completed", GetJobCompletionFilterValue());
                    u("marker", jobMarker.a());
                    u("statuscode", GetJobStatusFilterValue());
                    if (maxListJobResults > 0 && maxListJobResults < 1000)
                    {
                        h("limit", maxListJobResults);
                    }
                    break;
                case 11:
                    path.d("/-/vaults/[VAULTNAME]/jobs/[JOBID]");
                    break;
                case 12:
                    path.d("/-/vaults/[VAULTNAME]/jobs/[JOBID]/output");
                    break;
                case 14:
                    path.d("/-/vaults/[VAULTNAME]/multipart-uploads");
                    break;
                case 18:
                    path.d("/-/vaults/[VAULTNAME]/multipart-uploads");
                    u("marker", multipartUploadMarker.a());
                    if (maxListMultipartUploadResults > 0 && maxListMultipartUploadResults < 1000)
                    {
                        h("limit", maxListMultipartUploadResults);
                    }
                    break;
                case 15:
                    path.d("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    break;
                case 16:
                    path.d("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    break;
                case 19:
                    path.d("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    break;
                case 17:
                    path.d("/-/vaults/[VAULTNAME]/multipart-uploads/[MULUPLOADID]");
                    u("marker", partMarker.a());
                    if (maxListPartResults > 0 && maxListPartResults < 1000)
                    {
                        h("limit", maxListPartResults);
                    }
                    break;
            }
            // All four placeholders are replaced on every action; ones not present in the path
            // have no effect.
            path.c("[VAULTNAME]", EncodePathSegment(vaultName.a()));
            path.c("[ARCHIVEID]", EncodePathSegment(archiveId.a()));
            path.c("[JOBID]", EncodePathSegment(jobId.a()));
            path.c("[MULUPLOADID]", EncodePathSegment(uploadId.a()));
            // append query params
            for (int i = 0; i < base.z.a(); i++)
            {
                ics200lu q = (ics200lu)base.z.c(i);
                // The first parameter is joined with '?' and the rest with '&'; names and values
                // are passed through n.
                path.a(i > 0 ? '&' : '?');
                path.n(q.a());
                path.a('=');
                path.n(q.b());
            }
        }
        /// <summary>
        /// Picks the upload source in a fixed order: when cv() is true a file from f is prepared
        /// via a(...), read and then passed to aq; otherwise stream base.x, then the file from cd()
        /// when cuk is non-empty, and finally the bytes in archiveData.
        /// </summary>
        private void ReadRequestData(ics200d0 output)
        {
            ics200d0 encryptedFile = new ics200d0();
            if (cv())
            {
                f(encryptedFile);
                a(encryptedFile.a(), true, archiveData, base.x);
                ReadStream(output, encryptedFile.a());
                aq(encryptedFile.a());
            }
            else if (base.x != null)
            {
                ReadStream(output, "");
            }
            else if (cuk.a() > 0)
            {
                // The file is checked before reading so a missing file gives error 611 with its
                // name, instead of the generic read error from ReadStream.
                if (!new nsoftware.core.j2cs.ics200b(cd()).b())
                {
                    throw new ics200ee(611, "Cannot open file \"" + cd() + "\" for reading.");
                }
                ReadStream(output, "");
            }
            else
            {
                output.c(archiveData.b());
            }

            // set content length header
            f((long)output.d());
        }
        /// <summary>
        /// Clears the outputs the current action will fill before the request is built, so a failed
        /// call doesn't leave results from an earlier one. requestId is cleared for every action.
        /// </summary>
        private void ClearOutputs()
        {
            switch (action)
            {
                case 1:
                    locationUri.c();
                    break;
                case 4:
                    // List collections are kept only when cub is true and a marker is set; in that
                    // case the next page is added to the results already held.
                    if (!cub || vaultMarker.d() == 0)
                    {
                        vaults.Clear();
                    }
                    break;
                case 3:
                    vaults.Clear();
                    break;
                case 6:
                    vaultNotifications.a();
                    break;
                case 7:
                    vaultNotifications.a();
                    break;
                case 8:
                    locationUri.c();
                    archiveId.c();
                    break;
                case 10:
                    locationUri.c();
                    jobId.c();
                    break;
                case 11:
                    jobs.Clear();
                    break;
                case 13:
                    if (!cub || jobMarker.d() == 0)
                    {
                        jobs.Clear();
                    }
                    break;
                // Starting an upload also empties parts, so completion falls back to the hashes
                // gathered by part uploads unless ListParts is called again.
                case 14:
                    locationUri.c();
                    uploadId.c();
                    parts.Clear();
                    break;
                case 17:
                    if (!cub || partMarker.d() == 0)
                    {
                        parts.Clear();
                    }
                    break;
                case 18:
                    if (!cub || multipartUploadMarker.d() == 0)
                    {
                        multipartUploads.Clear();
                    }
                    break;
                case 15:
                    locationUri.c();
                    archiveId.c();
                    break;
            }
            requestId.c();
        }

        private void ReadResponseBody(ics200d0 output)
        {
            // Copies d3() unchanged into the output buffer; used for text job output.
            output.c(d3());
        }

        private void GetRegionFromUrl(string requestUrl, ics200d0 result)
        {
            // get region from an endpoint by removing region-independent config options, and return it
            try
            {
                result.e(requestUrl);
                result.h();
                result.a(result.j("glacier.") + 8, result.j(".amazonaws.com"));
            }
            catch (System.Exception)
            {
                // If the extraction throws, the stored region is used, or us-east-1 when that is
                // empty.
                result.e(region.d() > 0 ? region.a() : "us-east-1");
            }
        }

        /// <summary>
        /// Signs with the region found in the request URL, so a custom endpoint is signed for its
        /// own region rather than the region setting. The query parameters, headers and payload
        /// hash must be final before this call.
        /// </summary>
        private void SignRequest(string method, string requestUrl)
        {
            ics200d0 requestRegion = new ics200d0();
            ics200d0 authorization = new ics200d0();
            GetRegionFromUrl(requestUrl, requestRegion);
            ResetSigner();
            // The signer's result is written into authorization and passed to ba before
            // ApplyHeaders runs.
            signer.a(false, method, requestRegion.a(), requestUrl, base.z, base.y, payloadHash.a(), authorization);
            ba(authorization.a());
        }

        private void SendRequest()
        {
            // prepare
            ics200d0 contentType = new ics200d0();
            ics200d0 path = new ics200d0();
            ics200d0 verb = new ics200d0();
            // The order is required: outputs are cleared first, the path fills base.z,
            // BuildHeaders resets base.y, and the body step adds headers and sets the payload hash
            // that signing needs.
            ClearOutputs();
            BuildRequestPath(path);
            BuildHeaders();
            BuildRequestBody();
            // submit
            try
            {
                GetHttpMethod(verb);
                SignRequest(verb.a(), path.a());
                ApplyHeaders();
                SubmitRequest(verb, path.a());
            }
            finally
            {
                // c3() runs in finally so it happens whether the submit succeeds or throws.
                c3();
            }
            // Taken from the response only after a successful submit; on failure requestId stays
            // empty because ClearOutputs emptied it.
            requestId.e(at("x-amzn-RequestId"));
            switch (action)
            {
                case 1:
                    locationUri.e(at("Location"));
                    break;
                case 3:
                    ParseVault("/json/", true, false);
                    break;
                case 4:
                    ParseVaultList();
                    break;
                case 6:
                    ParseNotificationConfiguration();
                    break;
                case 8:
                    locationUri.e(at("Location"));
                    archiveId.e(at("x-amz-archive-id"));
                    break;
                case 10:
                    locationUri.e(at("Location"));
                    jobId.e(at("x-amz-job-id"));
                    break;
                case 11:
                    ParseJob("/json/", true, false);
                    break;
                case 12:
                    contentType.e(at("Content-Type"));
                    // Binary job output goes to archiveData through b(...) and also sets treeHash;
                    // text output goes to jobOutput. When cv() is true the body is left here and
                    // the job output method handles it afterwards.
                    if (contentType.l("application/octet-stream"))
                    {
                        if (cv()) // encrypt
                        {
                            return;
                        }
                        b(archiveData);
                        jobOutput.c();
                        treeHash.e(at("x-amz-sha256-tree-hash"));
                    }
                    else
                    {
                        ReadResponseBody(jobOutput);
                        archiveData.d();
                    }
                    return;
                case 13:
                    ParseJobList();
                    break;
                case 14:
                    locationUri.e(at("Location"));
                    uploadId.e(at("x-amz-multipart-upload-id"));
                    break;
                case 15:
                    locationUri.e(at("Location"));
                    archiveId.e(at("x-amz-archive-id"));
                    break;
                case 17:
                    ParsePartList();
                    break;
                case 18:
                    ParseMultipartUploadList();
                    break;
                case 19:
                    // For a part upload the tree hash from the response is kept; the client's own
                    // value was already added to partHashes when the body was built.
                    treeHash.e(at("x-amz-sha256-tree-hash"));
                    break;
            }
        }
        /// <summary>
        /// Resets both parsers, then dispatches on the verb; a verb other than the five listed
        /// sends nothing.
        /// </summary>
        private void SubmitRequest(ics200d0 method, string requestUrl)
        {
            responseIsJson = false;
            jsonParser.l();
            jsonParser.a(true);
            xmlParser.av();
            xmlParser.m(true);
            try
            {
                if (method.f("GET"))
                {
                    ax(requestUrl);
                }
                else if (method.f("POST"))
                {
                    az(requestUrl);
                }
                else if (method.f("PUT"))
                {
                    a0(requestUrl);
                }
                else if (method.f("DELETE"))
                {
                    aw(requestUrl);
                }
                else if (method.f("HEAD"))
                {
                    ay(requestUrl);
                }
            }
            catch (ics200ee ex)
            {
                // On a failed request the error body, if any, is read as JSON or XML to build a
                // "code:message" text, e.g. a JSON code "ResourceNotFoundException" with message
                // "Vault not found" gives "ResourceNotFoundException:Vault not found".
                ics200d0 response = new ics200d0();
                ics200d0 message = new ics200d0();
                response.c(d3());
                if (response.d() != 0)
                {
                    responseIsJson = IsJsonResponse();
                    if (responseIsJson)
                    {
                        jsonParser.j(response.a());
                        ics200d0 value = new ics200d0();
                        GetValue("/json/code", value);
                        if (value.d() > 0)
                        {
                            message.e(value.a());
                            message.a(':');
                        }
                        value.c();
                        GetValue("/json/message", value);
                        message.d(value.a());
                    }
                    else if (IsXmlResponse())
                    {
                        xmlParser.j(response.a());
                        if (xmlParser.o("/Code"))
                        {
                            xmlParser.q("/Code");
                            message.e(xmlParser.a1());
                            message.a(':');
                        }
                        if (xmlParser.o("/Message"))
                        {
                            xmlParser.q("/Message");
                            message.d(xmlParser.a1());
                        }
                    }
                }
                // When no message could be found the original exception is rethrown; otherwise
                // error 600 carries the server's text.
                if (message.d() == 0)
                {
                    throw ex;
                }
                throw new ics200ee(600, message.a());
            }
            // On success the body is loaded into the parser matching Content-Type; when it is
            // neither JSON nor XML no parser is loaded and later GetValue calls fall to the XML
            // branch.
            responseIsJson = IsJsonResponse();
            if (responseIsJson)
            {
                jsonParser.j(ics200ec.d(d3()));
            }
            else if (IsXmlResponse())
            {
                xmlParser.j(ics200ec.d(d3()));
            }
        }

        private bool IsJsonResponse()
        {
            ics200d0 buf = new ics200d0();
            buf.e(at("Content-Type"));
            // JSON is detected by testing the Content-Type value with l("/json"); IsXmlResponse
            // does the same with "/xml".
            return buf.l("/json");
        }

        private bool IsXmlResponse()
        {
            ics200d0 buf = new ics200d0();
            buf.e(at("Content-Type"));
            return buf.l("/xml");
        }

        /// <summary>
        /// Joins prefix and name into one path, e.g. "/json/JobList/[1]/" and "JobId".
        /// </summary>
        private void GetValue(string prefix, string name, ics200d0 result)
        {
            ics200d0 buf = new ics200d0();
            buf.d(prefix);
            buf.d(name);
            GetValue(buf.a(), result);
        }

        private void GetValue(string path, ics200d0 result)
        {
            // result is always cleared first, so a path that isn't present leaves it empty instead
            // of keeping an older value.
            result.c();
            if (responseIsJson)
            {
                if (jsonParser.g(path))
                {
                    jsonParser.h(path);
                    result.e(jsonParser.aq());
                    // Remove all double quotes from string variants
                    if (result.f("null"))
                    {
                        result.c();
                    }
                    result.d('"');
                    return;
                }
            }
            else if (xmlParser.o(path))
            {
                xmlParser.q(path);
                result.e(xmlParser.a1());
            }
        }

        private int GetCount(string path)
        {
            // The count comes from whichever parser SubmitRequest chose, using the same
            // responseIsJson flag as GetValue.
            if (responseIsJson)
            {
                jsonParser.h(path);
                return jsonParser.am();
            }
            xmlParser.q(path);
            return xmlParser.a0();
        }

        // Event stubs
        protected internal override void hf(string A_0, int A_1, byte[] A_2, int A_3, bool A_4)
        {
        }
        /// <summary>
        /// This override and the next have empty bodies, so these base callbacks have no effect
        /// here.
        /// </summary>
        protected internal override void hg(ics200d0 A_0)
        {
        }
        protected internal override void hh(ics200d0 A_0)
        {
        }

        /// <summary>
        /// Forwards a parsed job to the owner's JobList event; nothing happens when the owner
        /// doesn't implement the events interface.
        /// </summary>
        public void a(int action, string archiveId, long archiveSize, string archiveTreeHash, bool completed, string completionDate, string creationDate, string inventorySize, string description, string jobId, string treeHash, int statusCode, string snsTopic, string statusMessage, long vaultArn)
        {
            if (events != null)
            {
                events.FireJobList(action, archiveId, archiveSize, archiveTreeHash, completed, completionDate, creationDate, inventorySize, description, jobId, treeHash, statusCode, snsTopic, statusMessage, vaultArn);
            }
        }

        /// <summary>
        /// Raised once per part while ListParts parses the response, after the part has been added
        /// to parts.
        /// </summary>
        public void a(string A_0, string A_1, string A_2, long A_3, long A_4, string A_5, string A_6)
        {
            if (events != null)
            {
                events.FirePartList(A_0, A_1, A_2, A_3, A_4, A_5, A_6);
            }
        }

        /// <summary>
        /// Raised once per vault during ListVaults, never for the single-vault call.
        /// </summary>
        public void a(string A_0, string A_1, string A_2, string A_3, int A_4, long A_5)
        {
            if (events != null)
            {
                events.FireVaultList(A_0, A_1, A_2, A_3, A_4, A_5);
            }
        }

        /// <summary>
        /// Raised once per in-progress upload while ListMultipartUploads parses the response.
        /// </summary>
        public void a(string A_0, string A_1, string A_2, string A_3, int A_4)
        {
            if (events != null)
            {
                events.FireMultipartUploadList(A_0, A_1, A_2, A_3, A_4);
            }
        }
        #endregion
    }
}
