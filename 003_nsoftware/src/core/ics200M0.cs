/*
 * Drives Box's REST API for files, folders, metadata, shared links, locks and uploads, keeping ids
 * with an "f:" or "d:" prefix that is stripped before URLs are built and added back when replies
 * are parsed. Public methods check the ids, build a JSON body and a URL under api.box.com or
 * upload.box.com, make the call with a verb code, and read the JSON reply into the resources,
 * metadataItems or accountInfo state, firing the matching events. The overridden hf builds the
 * query string through BuildUrl and ends with hs, which clears omitContentType and skipQueryParams
 * unless keepRequestState is set, so those flags are set just before each call that needs them.
 * Uploads take either a multipart body or an upload session whose fragments go through hr before
 * the parts are listed and committed.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
    
    /// <summary>
    /// Box client built on ics200m4. The state below is set through the short accessor methods and
    /// through ho, and Reset puts it back to its defaults. Event callbacks reach the constructor's
    /// obj only when that object implements IBoxEvents.
    /// </summary>
    internal class ics200m0 : ics200m4, IBoxEvents, ICloudbaseEvents, ISSLEvents {
        /// <summary>
        /// Access level for new shared links, kept in 0-2 by a(int): FormatLinkAccess writes 1 as
        /// company, 2 as collaborators and anything else as open.
        /// </summary>
        private int linkAccess;
        /// <summary>
        /// Sent as permissions.can_download by SetSharedLink, but only when linkAccess is not 2;
        /// Reset sets it to true.
        /// </summary>
        private bool linkAllowDownloads;
        /// <summary>
        /// 0 makes s() fetch /content and 1 makes it fetch a thumbnail; b(int) rejects any other
        /// value.
        /// </summary>
        private int downloadType;
        private ics200m1 accountInfo = new ics200m1();
        /// <summary>
        /// ics200m2 items filled by ParseMetadata and read by SendMetadata; each item whose send
        /// succeeds has a(0) called on it afterwards.
        /// </summary>
        private nsoftware.core.j2cs.ics200c metadataItems = new nsoftware.core.j2cs.ics200c();
        /// <summary>
        /// Extra query parameters added by e(name, value); BuildUrl adds them to every request
        /// except those made while skipQueryParams is true.
        /// </summary>
        private nsoftware.core.j2cs.ics200c queryParams = new nsoftware.core.j2cs.ics200c();
        /// <summary>
        /// ics200m3 entries from the last info or list call; FindResource looks ids up here, so z()
        /// and r() can work from this list without a new fetch.
        /// </summary>
        private nsoftware.core.j2cs.ics200c resources = new nsoftware.core.j2cs.ics200c();
        private bool hashSimpleUploads;
        /// <summary>
        /// -1, the Reset value, means no limit parameter is sent, because ListResources adds limit
        /// only for values above zero; maxSearchResults follows the same rule.
        /// </summary>
        private int maxResults;
        private int maxSearchResults;
        private ics200d0 linkExpiration = new ics200d0();
        private ics200d0 linkPassword = new ics200d0();
        private ics200d0 accountFields = new ics200d0();
        private ics200d0 resourceFields = new ics200d0();
        /// <summary>
        /// Comma-separated indexes into metadataItems; when set, a metadata update sends only these
        /// items and in this order.
        /// </summary>
        private ics200d0 metadataUpdateOrder = new ics200d0();
        private ics200lk uploadData = new ics200lk();
        /// <summary>
        /// Continuation value for folder and trash listing: a marker for listType 0 and an offset
        /// for listType 2. It is reused only when the previous list call had the same type.
        /// </summary>
        private ics200d0 listMarker = new ics200d0();
        /// <summary>
        /// Upload session status URL from ParseUploadSession; the parts and commit URLs are made by
        /// appending "/parts" and "/commit" to it.
        /// </summary>
        private ics200d0 resumeUrl = new ics200d0();
        /// <summary>
        /// Retry-After value from the last thumbnail download; s() clears it before the request so
        /// an older value can't raise the not-ready error.
        /// </summary>
        private ics200d0 retryAfter = new ics200d0();
        private ics200d0 searchMarker = new ics200d0();
        private int thumbnailFormat;
        private int thumbnailSize;
        private ics200d0 clientCreatedTime = new ics200d0();
        private ics200d0 clientModifiedTime = new ics200d0();
        private ics200d0 uploadExpiration = new ics200d0();
        private ics200d0 versionId = new ics200d0();
        private IBoxEvents events;
        private ics200lq hashCalculator;
        private ics200l1 multipartBuilder;
        private bool omitContentType;
        private bool skipQueryParams;
        /// <summary>
        /// List type of the last successful ListResources call, -1 after Reset; a folder or trash
        /// listing continues from listMarker only when the new call has the same type.
        /// </summary>
        private int lastListType;
        private ics200d0 versionMarker = new ics200d0();
        private ics200d0 uploadTempFile = new ics200d0();
        /// <summary>
        /// While true, hs does nothing, so the flags and whatever base.hs resets survive between
        /// the two attempts inside c(resourceId, result).
        /// </summary>
        private bool keepRequestState;
        
        /// <summary>
        /// events stays null unless obj implements IBoxEvents, and the Fire methods then drop every
        /// callback.
        /// </summary>
        public ics200m0(object obj, object args) 
            : base(obj, args) {
            if (obj is IBoxEvents) {
                events = (IBoxEvents)obj;
            }
            
            hashCalculator = new ics200lq(obj, args);
            multipartBuilder = new ics200l1(obj, args);
            // Reset must come after the two helper constructions: it calls hashCalculator.p() and
            // multipartBuilder.u(), which would throw NullReferenceException on null fields.
            Reset();
        }
        
        /// <summary>
        /// Puts every setting and buffer back to its default; hq also runs it after the base reset.
        /// cuj = -1 is the same value ag() leaves after discarding an upload session, and the value
        /// the UploadFragmentSize entry reads back.
        /// </summary>
        private void Reset() {
            linkAccess = 0;
            linkAllowDownloads = true;
            downloadType = 0;
            cuj = -1;
            hashSimpleUploads = false;
            omitContentType = false;
            skipQueryParams = false;
            lastListType = -1;
            maxResults = -1;
            maxSearchResults = -1;
            keepRequestState = false;
            thumbnailFormat = 0;
            thumbnailSize = 0;
            a7("application/json");
            r(1);
            accountInfo.a();
            linkExpiration.c();
            linkPassword.c();
            // Comma-separated field lists passed as the fields query parameter: accountFields by
            // ah(), resourceFields by listings, c(resourceId, result) and UpdateResource. The
            // DefaultAccountFields and DefaultResourceFields config entries read and replace them.
            accountFields.e("address,created_at,enterprise,id,login,max_upload_size,modified_at,my_tags,name"+
              ",phone,role,space_amount,space_used,status,type");
            resourceFields.e("content_created_at,content_modified_at,created_at,created_by,description,etag,"+
              "expires_at,file_version,id,item_status,modified_at,modified_by,name,owned_by,pare"+
              "nt,purged_at,sha1,shared_link,size,sync_state,tags,trashed_at,type");
            hashCalculator.p();
            metadataItems.Clear();
            metadataUpdateOrder.c();
            multipartBuilder.u();
            queryParams.Clear();
            resources.Clear();
            uploadData.d();
            listMarker.c();
            resumeUrl.c();
            retryAfter.c();
            searchMarker.c();
            uploadTempFile.c();
            clientCreatedTime.c();
            clientModifiedTime.c();
            uploadExpiration.c();
            versionId.c();
            versionMarker.c();
        }
        
        /// <summary>
        /// Returns the same accountInfo object every time; ah() calls accountInfo.a() and refills
        /// that object in place, so a reference held by the caller reflects the latest call.
        /// </summary>
        public ics200m1 j() {
            return accountInfo;
        }
        
        public int l() {
            return linkAccess;
        }
        
        /// <summary>
        /// Only 0, 1 and 2 pass; anything else throws code 202. The CreateLinkAccess config entry
        /// goes through this setter as well.
        /// </summary>
        public void a(int value) {
            if (value < 0 || value > 2) {
                throw new ics200ee(202, "CreateLinkAccess must be set to 0, 1, or 2.");
            }
            linkAccess = value;
        }
        
        public int n() {
            return downloadType;
        }
        
        public void b(int value) {
            if (value < 0 || value > 1) {
                throw new ics200ee(202, "DownloadType must be set to 0 or 1.");
            }
            downloadType = value;
        }
        
        public int p() {
            return maxResults;
        }
        
        /// <summary>
        /// The &amp;&amp; binds before ||, so the test rejects values below 1 other than -1, and
        /// any value above 1000: -1, 1 and 1000 pass, while 0, -2 and 1001 throw code 202.
        /// </summary>
        public void c(int value) {
            if (value != -1 && value < 1 || value > 1000) {
                throw new ics200ee(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
            }
            maxResults = value;
        }
        
        public int r() {
            return maxSearchResults;
        }
        
        /// <summary>
        /// Same rule as c(int) with an upper bound of 200, so 200 passes and 0 or 201 throws code
        /// 202.
        /// </summary>
        public void d(int value) {
            if (value != -1 && value < 1 || value > 200) {
                throw new ics200ee(202, "Valid values for MaxSearchResults are -1 or 1-200 (inclusive).");
            }
            maxSearchResults = value;
        }
        
        /// <summary>
        /// Returns the field itself, so items the caller adds are the ones SendMetadata walks.
        /// </summary>
        public nsoftware.core.j2cs.ics200c s() {
            return metadataItems;
        }
        
        /// <summary>
        /// Parameters placed in this list are added by BuildUrl to each later request that does not
        /// set skipQueryParams.
        /// </summary>
        public nsoftware.core.j2cs.ics200c u() {
            return queryParams;
        }
        
        public byte[] w() {
            return uploadData.b();
        }
        
        public void a(byte[] value) {
            uploadData.b(value);
        }
        
        public string y() {
            return listMarker.a();
        }
        
        /// <summary>
        /// ListResources also calls this to store the next_marker of a folder listing, or an empty
        /// string when there is none.
        /// </summary>
        public void l(string value) {
            listMarker.e(value);
        }
        
        public nsoftware.core.j2cs.ics200c z() {
            return resources;
        }
        
        public string ab() {
            return resumeUrl.a();
        }
        
        /// <summary>
        /// ag(), ai() and resumed uploads need this value; ParseUploadSession overwrites it after
        /// each session call.
        /// </summary>
        public void m(string value) {
            resumeUrl.e(value);
        }
        
        public string ac() {
            return searchMarker.a();
        }
        
        /// <summary>
        /// A search continues from this offset whenever it is set, whatever list type ran last,
        /// unlike the folder and trash marker.
        /// </summary>
        public void n(string value) {
            searchMarker.e(value);
        }
        
        public int ad() {
            return thumbnailFormat;
        }
        
        /// <summary>
        /// FormatThumbnailType turns 0 into jpg and 1 into png.
        /// </summary>
        public void e(int value) {
            if (value < 0 || value > 1) {
                throw new ics200ee(202, "ThumbnailFormat must be set to 0 or 1");
            }
            thumbnailFormat = value;
        }
        
        public int ae() {
            return thumbnailSize;
        }
        
        /// <summary>
        /// Index into the table of FormatThumbnailSize: 0 to 6 give 32, 64, 94, 128, 160, 256 and
        /// 320.
        /// </summary>
        public void f(int value) {
            if (value < 0 || value > 6) {
                throw new ics200ee(202, "ThumbnailSize must be set to a value in the range 0-6 (inclusive).");
            }
            thumbnailSize = value;
        }
        
        public string af() {
            return versionMarker.a();
        }
        
        /// <summary>
        /// ListResources stores the next version offset here through ReadNextOffset, and a versions
        /// listing continues from it whenever it is set.
        /// </summary>
        public void o(string value) {
            versionMarker.e(value);
        }
        
        /// <summary>
        /// Reset runs after base.hq, so this class's defaults, such as the a7 and r(1) calls, are
        /// the ones left in place.
        /// </summary>
        public override void hq() {
            base.hq();
            Reset();
        }
        
        /// <summary>
        /// Config-string handler. For each known name, param.c() being true means a read and the
        /// value is returned as text; otherwise the value from param.e(), param.g() or param.h() is
        /// stored and the method ends with the empty string. Unknown names go to base.ho.
        /// </summary>
        protected internal override string ho(ics200ea param) {
            // AccountMaxFileSize and the Resource* names below match only on a read; a write with
            // one of those names falls through to base.ho.
            if (param.a("AccountMaxFileSize") && param.c()) {
                return "" + accountInfo.g();
            } else if (param.a("ClientCreatedTime")) {
                if (param.c()) {
                    return clientCreatedTime.a();
                }
                
                clientCreatedTime.e(param.e());
            }
            else if (param.a("ClientModifiedTime")) {
                if (param.c()) {
                    return clientModifiedTime.a();
                }
                
                clientModifiedTime.e(param.e());
            }
            else if (param.a("CreateLinkAccess")) {
                if (param.c()) {
                    return "" + l();
                }
                
                // Writes go through the checked setters, so an out-of-range CreateLinkAccess,
                // MaxResults, MaxSearchResults, ThumbnailFormat or ThumbnailSize value throws code
                // 202 here.
                a(param.h());
            }
            else if (param.a("CreateLinkAllowDownloads")) {
                if (param.c()) {
                    return linkAllowDownloads ? "True" : "False";
                }
                
                linkAllowDownloads = param.g();
            }
            else if (param.a("CreateLinkExpiration")) {
                if (param.c()) {
                    return linkExpiration.a();
                }
                
                linkExpiration.e(param.e());
            }
            else if (param.a("CreateLinkPassword")) {
                if (param.c()) {
                    return linkPassword.a();
                }
                
                linkPassword.e(param.e());
            }
            else if (param.a("DefaultAccountFields")) {
                if (param.c()) {
                    return accountFields.a();
                }
                
                accountFields.e(param.e());
            }
            else if (param.a("DefaultResourceFields")) {
                if (param.c()) {
                    return resourceFields.a();
                }
                
                resourceFields.e(param.e());
            }
            else if (param.a("HashSimpleUploads")) {
                if (param.c()) {
                    return hashSimpleUploads ? "True" : "False";
                }
                
                hashSimpleUploads = param.g();
            }
            else if (param.a("MaxResults")) {
                if (param.c()) {
                    return "" + p();
                }
                
                c(param.h());
            }
            else if (param.a("MaxSearchResults")) {
                if (param.c()) {
                    return "" + r();
                }
                
                d(param.h());
            }
            else if (param.a("MetadataUpdateOrder")) {
                if (param.c()) {
                    return metadataUpdateOrder.a();
                }
                
                metadataUpdateOrder.e(param.e());
            }
            else if (param.a("ResourceClientCreatedTime") && param.c()) {
                // The index must lie within the current resources list: with two entries, 0 and 1
                // are valid and 2 throws code 605. Each Resource* entry below repeats this check.
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                return ((ics200m3)(resources.c(idx))).b();
            }
            else if (param.a("ResourceClientModifiedTime") && param.c()) {
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                return ((ics200m3)(resources.c(idx))).c();
            }
            else if (param.a("ResourceExpirationTime") && param.c()) {
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                return ((ics200m3)(resources.c(idx))).h();
            }
            else if (param.a("ResourcePurgeTime") && param.c()) {
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                return ((ics200m3)(resources.c(idx))).p();
            }
            else if (param.a("ResourceSharedLinkCanDownload") && param.c()) {
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                // Booleans come back as the strings True and False, as with the other flag
                // entries.
                return ((ics200m3)(resources.c(idx))).s() ? "True" : "False";
            }
            else if (param.a("ResourceSharedLinkDownloadURL") && param.c()) {
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                return ((ics200m3)(resources.c(idx))).t();
            }
            else if (param.a("ResourceSharedLinkExpiration") && param.c()) {
                int idx = param.a();
                if (idx < 0 || idx >= resources.a()) {
                    throw new ics200ee(605, "Invalid index.");
                }
                
                return ((ics200m3)(resources.c(idx))).u();
            }
            else if (param.a("RetryAfter")) {
                if (param.c()) {
                    return retryAfter.a();
                }
                
                retryAfter.e(param.e());
            }
            else if (param.a("ThumbnailFormat")) {
                if (param.c()) {
                    return "" + ad();
                }
                
                e(param.h());
            }
            else if (param.a("ThumbnailSize")) {
                if (param.c()) {
                    return "" + ae();
                }
                
                f(param.h());
            }
            else if (param.a("UploadExpDate") && param.c()) {
                return uploadExpiration.a();
            }
            else if (param.a("UploadFragmentSize") || param.a("FragmentSize")) {
                if (param.c()) {
                    return "" + cuj;
                }
                
            }
            else if (param.a("UploadTempFile")) {
                if (param.c()) {
                    return uploadTempFile.a();
                }
                
                uploadTempFile.e(param.e());
            }
            else if (param.a("VersionId")) {
                if (param.c()) {
                    return versionId.a();
                }
                
                versionId.e(param.e());
            }
            else {
                return base.ho(param);
            }
            
            return "";
        }
    
        public void ag() {
            v(resumeUrl.a(), "ResumeURL must be set before calling this method.");
            // skipQueryParams keeps queryParams off the session URL for this call.
            skipQueryParams = true;
            a(resumeUrl.a(), 6, "", false);
            // Uses verb code 6, the code r() uses for deletion, on the session URL; then the
            // session URL, its expiry and the offset cuo are cleared and cuj goes back to -1, so a
            // later upload starts a new session.
            resumeUrl.c();
            uploadExpiration.c();
            cuo = 0;
            cuj = -1;
        }
        
        /// <summary>
        /// Adds the pair to queryParams through a(queryParams, name, value, false); BuildUrl puts
        /// it on later requests.
        /// </summary>
        public void e(string name, string value) {
            a(queryParams, name, value, false);
        }
        
        /* @brief Create a copy of an existing resource in a specified destination folder.
         *
         * @param resourceId The id of the resource to be copied.
         * @param parentId The id of the destination folder to create the copy within.
         * @param name The name of the copy.
         * @return If successful, a new resource id is returned - otherwise an exception is thrown.
         */
        public string a(string resourceId, string parentId, string name) {
            // The source must be a file or folder id; the parent may be a folder id or empty, and
            // an empty parent becomes "d:0", whose stripped id 0 is what gets written.
            CheckResourceId("ResourceId", resourceId, true, true, false);
            CheckResourceId("ParentId", parentId, false, true, true);
            ics200d0 url = new ics200d0();
            bool isFile = IsFileId(resourceId);
            BuildResourceUrl("/copy", resourceId, url);
            a9();
            dpc.ae();
            c("name", name, 2);
            dpc.d("parent");
            dpc.ae();
            o("id", StripPrefix(b1(parentId) > 0 ? parentId : "d:0"));
            dpc.af();
            // A version id is passed only for file copies; folder copies get an empty string.
            c("version", isFile ? versionId.a() : "", 2);
            dpc.af();
            d(url.a(), 2, dpc.j());
            // The new id gets the same f: or d: prefix as the source.
            return ParseResourceId(isFile);
        }
        
        /* @brief Create a new folder within the specified destination folder.
         * 
         * @param folderName The name of the new folder to create.
         * @param parentFolderId The id of the destination folder.
         * 
         * @return If successful, the id of the new folder is returned - otherwise an exception
         * is thrown.
         * 
         */
        public string f(string folderName, string parentFolderId) {
            v(folderName, "FolderName must be specified when calling this method.");
            // The parent may be empty, meaning root "d:0"; a file id as parent throws code 604.
            CheckResourceId("ParentId", parentFolderId, false, true, true);
            a9();
            dpc.ae();
            o("name", folderName);
            dpc.d("parent");
            dpc.ae();
            o("id", StripPrefix(b1(parentFolderId) > 0 ? parentFolderId : "d:0"));
            dpc.af();
            dpc.af();
            d("https://api.box.com/2.0/folders", 2, dpc.j());
            // The id in the reply is given the d: prefix.
            return ParseResourceId(false);
        }
        
        /* @brief Returns a shared link for a specified resource.
         *
         * @param resourceId The resource for which to retrieve a shared link.
         */
        public string p(string resourceId) {
            CheckResourceId("ResourceId", resourceId, true, true, true);
            // An empty id means the root folder. SetSharedLink writes the link settings from
            // linkAccess, linkExpiration, linkPassword and linkAllowDownloads.
            SetSharedLink(b1(resourceId) > 0 ? resourceId : "d:0", false);
            // The link URL is then read from /json/shared_link/url of the reply.
            ae("/json/shared_link/url");
            return a7();
        }
        
        public void b(string resourceId, string scope, string schema) {
            CheckResourceId("ResourceId", resourceId, true, true, false);
            // An empty scope or schema falls back to global or properties; false makes
            // SendMetadata create the instance rather than patch it.
            SendMetadata(resourceId, b1(scope) > 0 ? scope : "global", b1(schema) > 0 ? schema : "properties", false);
        }
        
        /* @brief Provides a temporary, embeddable, download URL for a specified file.
         * 
         * @param fileId The id of the file for which to generate an embeddable link.
         * The embed link is only available for certain file types.
         * 
         * @return If successful, the direct URL is returned - otherwise an exception is thrown.
         */
        public string q(string fileId) {
            CheckResourceId("FileId", fileId, true, false, false);
            ics200d0 url = new ics200d0();
            BuildResourceUrl("", fileId, url);
            // Only expiring_embed_link is asked for through fields. skipQueryParams keeps
            // queryParams off this call; it does not touch the parameters BuildUrl reads from
            // base.z.
            t("fields", "expiring_embed_link");
            skipQueryParams = true;
            d(url.a(), 1, "");
            ae("/json/expiring_embed_link/url");
            return a5();
        }
        
        public void c(string resourceId, string scope, string schema) {
            CheckResourceId("ResourceId", resourceId, true, true, false);
            ics200d0 url = new ics200d0();
            BuildResourceUrl("/metadata", resourceId, url);
            url.b("/%s/%s", new object[] {b1(scope) > 0 ? scope : "global", b1(schema) > 0 ? schema : "properties"});
            d(url.a(), 6, "");
        }
        
        /* @brief Deletes a resource; folders are deleted with their entire contents.
         * 
         * @param resourceId The id of the resource to delete.
         */
        public void r(string resourceId) {
            // Files and folders are both accepted; an empty id is not.
            CheckResourceId("ResourceId", resourceId, true, true, false);
            ics200m3 resource = new ics200m3();
            ics200d0 url = new ics200d0();
            ics200d0 headers = new ics200d0();
            ics200d0 savedHeaders = new ics200d0();
            // GetResource takes the entry from resources when the id is there and fetches it
            // otherwise, so the etag and trashed state used below may come from an earlier list
            // call.
            GetResource(resourceId, resource);
            BuildResourceUrl("", resourceId, url);
            // The header text read from dw() is kept so that finally hands it back to bd() and the
            // If-Match header added for this call does not stay on later requests.
            savedHeaders.e(dw());
            try {
                // resource.z() is the value FireResourceList reports as trashed; for a trashed
                // item /trash is appended to the URL.
                if (resource.z()) {
                    url.d("/trash");
                }
                // resource.g() is the etag reported by FireResourceList; when present it becomes
                // an If-Match header.
                if (b1(resource.g()) > 0) {
                    headers.c("If-Match: %s\r\n", new object[] {resource.g()});
                }
                if (IsFolderId(resourceId)) {
                    // Folder deletes carry recursive=true.
                    t("recursive", "true");
                }
                bd(headers.a());
                d(url.a(), 6, "");
            } finally {
                bd(savedHeaders.a());
                hs();
            }
        }
        
        /* @brief Download a specified file or a thumbnail-able image.
         * 
         * @param fileId The id of the resource to download.
         * 
         * @see ThumbnailFormat
         */
        public void s(string fileId) {
            // An empty id throws code 604; anything without the f: prefix, whether a folder id or
            // an unprefixed string, throws code 607.
            if (b1(fileId) == 0) {
                throw new ics200ee(604, "FileId must be specified when calling this method.");
            }
            
            if (!IsFileId(fileId)) {
                throw new ics200ee(607, "The specified resource is a folder and cannot be downloaded.");
            }
            
            ics200d0 path = new ics200d0();
            bool isContent;
            long size = -1;
            if (downloadType == 0) {
                // Downloadtype is set to Default  	
                size = GetFileSize(fileId, versionId.a());
                path.e("/content");
                u("version", versionId.a());
                isContent = true;
            }
            else {
                // DownloadType is set to Thumbnail
                ics200d0 buffer = new ics200d0();
                // Example: thumbnailFormat 1 with thumbnailSize 3 gives the path /thumbnail.png,
                // with min_height and min_width both 128.
                FormatThumbnailType(thumbnailFormat, buffer);
                path.c("/thumbnail.%s", new object[] {buffer.a()});
                FormatThumbnailSize(thumbnailSize, buffer);
                t("min_height", buffer.a());
                t("min_width", buffer.a());
                // Cleared before the request so only this reply's Retry-After can trigger the
                // error below.
                retryAfter.c();
                isContent = false;
            }
            
            ics200d0 url = new ics200d0();
            BuildResourceUrl(path.a(), fileId, url);
            DownloadResource(url.a(), isContent, size);
            
            if (downloadType == 1) {
                // A Retry-After value on the reply means the thumbnail isn't ready; when
                // retryAfter.d() is positive the method throws code 700 and the value stays
                // readable through the RetryAfter config entry.
                retryAfter.e(at("Retry-After"));
                if (retryAfter.d() > 0) {
                    throw new ics200ee(700, "The thumbnail is not ready yet; retry the request later.");
                }
            }
        }
        
        /* @brief This method retrieves account information about the current user.
         */
        public void ah() {
            // The request has no body, so the content type is left off.
            omitContentType = true;
            t("fields", accountFields.a());
            d("https://api.box.com/2.0/users/me", 1, "");
            // accountInfo.a() is called before parsing, and ParseAccount writes only the fields
            // present in the reply.
            accountInfo.a();
            ParseAccount(accountInfo);
        }
        
        /* @brief Retrieves information about a specified resource.
         *
         * The relevant information will be returned via the ResourceList event.
         * 
         * @param resourceId The id of the resource for which to retrieve information.
         */
        public void t(string resourceId) {
            CheckResourceId("ResourceId", resourceId, true, true, true);
            ics200m3 resource = new ics200m3();
            // An empty id means the root folder; c(resourceId, result) retries under /trash when
            // the server reports the item as trashed.
            c(b1(resourceId) > 0 ? resourceId : "d:0", resource);
            // resources is replaced by this single entry, so Resource* config reads and z() now
            // refer to it.
            resources.Clear();
            resources.Add(resource);
            FireResourceList(resource.j(), resource.m(), resource.f(), resource.ab(), resource.e(), resource.l(), 
              resource.w(), resource.ac(), resource.g(), resource.i(), resource.z(), resource.q());
        }
        
        public void d(string resourceId, string scope, string schema) {
            CheckResourceId("ResourceId", resourceId, true, true, false);
            // Scope and schema must come as a pair: "enterprise" with an empty schema throws code
            // 202. With neither, every metadata instance of the item is fetched; unlike b and h,
            // no global/properties default applies.
            if (b1(scope) > 0 && b1(schema) == 0 || b1(scope) == 0 && b1(schema) > 0) {
                throw new ics200ee(202, "Scope and Schema must be specified together or not at all when calling this method.");
            }
            
            bool allMetadata = b1(scope) == 0;
            ics200d0 url = new ics200d0();
            BuildResourceUrl("/metadata", resourceId, url);
            if (!allMetadata) {
                url.b("/%s/%s", new object[] {scope, schema});
            }
            
            d(url.a(), 1, "");
            // metadataItems is cleared after the request and before parsing, so it ends up holding
            // only this item's metadata.
            metadataItems.Clear();
            if (allMetadata) {
                // The all-instances reply holds an entries array; a single instance is read from
                // /json itself.
                ParseAllMetadata();
            }
            else {
                ParseMetadata("/json");
            }
        }
        
        public void u(string resourceId) {
            if (ac("trash", resourceId) == 0) {
                ListResources(2, "d:trash");
            }
            else {
                CheckResourceId("ResourceId", resourceId, false, true, true);
                // Otherwise a folder id is listed as listType 0, with an empty id meaning root
                // "d:0".
                ListResources(0, b1(resourceId) > 0 ? resourceId : "d:0");
            }
        }
        
        public void v(string fileId) {
            CheckResourceId("FileId", fileId, true, false, false);
            // listType 3 lists the file's versions, and each parsed entry keeps fileId as its id.
            ListResources(3, fileId);
        }
        
        /* @brief Places a lock onto a file, which prevents it from being modified.
         * 
         * @param fileId The id of the file to lock.
         * @param expiration The lock expiration time (must be in the future).  Leave blank to create
         * a permanent lock.
         * @param preventDownload Despite its name, this is Box.LockFile's allowDownloading: true allows
         * file downloads while the lock is on, false prevents them.
         */
        public void a(string fileId, string expiration, bool preventDownload) {
            // Only a file id is accepted.
            CheckResourceId("FileId", fileId, true, false, false);
            ics200d0 url = new ics200d0();
            BuildResourceUrl("", fileId, url);
            a9();
            dpc.ae();
            dpc.d("lock");
            dpc.ae();
            o("type", "lock");
            c("expires_at", expiration, 2);
            c("is_download_prevented", !preventDownload);
            dpc.af();
            dpc.af();
            // The body {"lock":{"type":"lock","expires_at":...,"is_download_prevented":...}} goes
            // with verb code 5; y() sends {"lock":null} with the same verb code.
            d(url.a(), 5, dpc.j());
        }
        
        public void e(string resourceId, string parentId, string name) {
            CheckResourceId("ResourceId", resourceId, true, true, false);
            CheckResourceId("ParentId", parentId, false, true, true);
            ics200m3 resource = new ics200m3();
            // A minimal resource is built from the arguments: id, type 0 for a file or 1 for a
            // folder, parent defaulting to root "d:0", and name.
            resource.i(resourceId);
            resource.c(IsFileId(resourceId) ? 0 : 1);
            resource.n(b1(parentId) > 0 ? parentId : "d:0");
            resource.l(name);
            // restore true makes UpdateResource write only the parent and the name into the body.
            UpdateResource(resource, true);
        }
        
        /* @brief Retrieves the status of the current upload session, its expiration time,
         * and the fragment size used for the session.
         */
        public void ai() {
            v(resumeUrl.a(), "ResumeURL must be set before calling this method.");
            skipQueryParams = true;
            // ParseUploadSession then updates resumeUrl, the session expiry, cuj and cuo from the
            // reply.
            d(resumeUrl.a(), 1, "");
            ParseUploadSession();
        }
        
        public void g(string fileId, string version) {
            CheckResourceId("FileId", fileId, true, false, false);
            v(version, "VersionId must be specified when calling this method.");
            ics200d0 url = new ics200d0();
            ics200d0 body = new ics200d0();
            BuildResourceUrl("/versions/current", fileId, url);
            body.c("{\"type\":\"file_version\",\"id\":\"%s\"}", new object[] {version});
            d(url.a(), 2, body.a());
        }
        
        /* @brief Renames an already existing resource or moves it from one folder to another.
         * 
         * @param resourceId The id of the resource to be updated.
         * @param parentId The id of the destination folder to move to, if desired. Set to empty
         * string if you do not wish to move the resource.
         * @param name The updated name of the resource.
         */
        public void f(string resourceId, string parentId, string name) {
            CheckResourceId("ResourceId", resourceId, true, true, false);
            CheckResourceId("ParentId", parentId, false, true, true);
            ics200d0 url = new ics200d0();
            BuildResourceUrl("", resourceId, url);
            a9();
            dpc.ae();
            c("name", name, 2);
            // The parent object is written only when a new parent is given, so an empty parentId
            // leaves the item in its folder.
            if (b1(parentId) > 0) {
                dpc.d("parent");
                dpc.ae();
                o("id", StripPrefix(parentId));
                dpc.af();
            }
            dpc.af();
            // When the body comes out as exactly {}, a9() is called again and the content type is
            // left off before the request, so dpc.j() is read after that second a9().
            if (ab("{}", dpc.j()) == 0) {
                a9();
                omitContentType = true;
            }
            d(url.a(), 2, dpc.j());
        }
        
        public void w(string resourceId) {
            CheckResourceId("ResourceId", resourceId, true, true, true);
            // true makes SetSharedLink pass "shared_link" to af in place of the link settings.
            SetSharedLink(b1(resourceId) > 0 ? resourceId : "d:0", true);
        }
        
        public void x(string query) {
            // listType 1 runs a search; searchMarker, maxSearchResults and the ancestor_folder_ids
            // rewrite are applied in ListResources.
            ListResources(1, query);
        }
        
        /* @brief Send a constructed request to Box.
         * 
         * This method enables you to construct your own request to the REST service
         * if the methods provided by this control do not match your needs.  
         * 
         * Valid values for requestVerb.  Any other value will result in an exception.
         * -GET
         * -HEAD
         * -POST
         * -PUT
         * -DELETE
         * 
         * @param requestVerb The verb to use when making the server request.
         * @param requestPath The path of the target REST service to use when making the request.
         * For example, if the url of the target service is https://api.box.com/2.0/folders, the
         * requestPath will be "/folders" because the base "https://api.box.com/2.0" is added
         * automatically.
         * @param requestBody The request body to use when making the server request. Leave blank if the 
         * verb does not call for a request.
         */
        public void g(string requestVerb, string requestPath, string requestBody) {
            // The code returned by f(requestVerb, 1) must be 1, 2, 3, 5 or 6; 4 or any other value
            // throws code 202.
            int verb = f(requestVerb, 1);
            switch (verb) {
                case 1:
                case 2:
                case 3:
                case 5:
                case 6:
                    break;
                default:
                    throw new ics200ee(202, "HttpMethod must be GET, HEAD,"+
                      " POST, PUT, or DELETE.");
            }
            
            if (b1(requestPath) == 0) {
                throw new ics200ee(202, "RequestPath must not be empty.");
            }
            
            ics200d0 url = new ics200d0();
            url.e("https://api.box.com/2.0");
            if (requestPath[0] != '/') {
                url.a('/');
            }
            
            url.d(requestPath);
            // With no body the content type is left off the request.
            if (b1(requestBody) == 0) {
                omitContentType = true;
            }
            
            a(false, -1L, false);
            a(url.a(), verb, requestBody, false);
            a(uploadData, false);
            if (a8()) {
                ics200d0 response = new ics200d0();
                h(response);
                hh(response);
            }
        }
        
        /* @brief Removes a lock from a specified file.
         *
         * @param fileId The id of the file from which to remove the lock.
         */
        public void y(string fileId) {
            CheckResourceId("FileId", fileId, true, false, false);
            ics200d0 url = new ics200d0();
            BuildResourceUrl("", fileId, url);
            // Uses verb code 5 as the lock call does, with a null lock in place of the lock
            // object.
            d(url.a(), 5, "{\"lock\":null}");
        }
        
        public void h(string resourceId, string scope, string schema) {
            CheckResourceId("ResourceId", resourceId, true, true, false);
            // true makes SendMetadata write a JSON Patch array and use the
            // application/json-patch+json content type.
            SendMetadata(resourceId, b1(scope) > 0 ? scope : "global", b1(schema) > 0 ? schema : "properties", true);
        }
        
        public void z(string resourceId) {
            CheckResourceId("ResourceId", resourceId, true, true, true);
            // Only entries already in resources can be updated, so a list or info call must come
            // first; an empty id means root "d:0".
            ics200m3 resource = FindResource(b1(resourceId) > 0 ? resourceId : "d:0");
            if (resource == null) {
                ics200d0 message = new ics200d0();
                // The pieces join into: Could not find an item in the Resources collection
                // property with the specified resource Id.
                message.e("Could not find an item in the Resource");
                message.d("s collection property");
                message.d(" with the specified resource Id.");
                throw new ics200ee(604, message.a());
            }
            
            UpdateResource(resource, false);
            // resource.ab() is the type FireResourceList reports, 0 for files and 1 for folders;
            // folders stop after the attribute update.
            if (resource.ab() != 0) {
                return ;
            }
            
            ics200m3 updated = new ics200m3();
            // For files the reply is parsed into a fresh resource and UploadResource sends it as a
            // new version; UploadResource returns at once when base.a(uploadData) yields 0, so
            // then only the attributes change.
            ParseResource("/json", updated);
            UploadResource(updated, true);
        }
        
        /* @brief Uploads a new file into a specified folder.
         *
         * @param fileName The name/path of the file to upload.
         * @param parentId The id of the destination folder.
         * @return If successful, the file id is returened from this method - otherwise
         * an error is thrown.
         */
        public string h(string fileName, string parentId) {
            v(fileName, "FileName must be specified when calling this method.");
            // The parent may be empty for the root folder; a file id as parent throws code 604.
            CheckResourceId("ParentId", parentId, false, true, true);
            ics200m3 resource = new ics200m3();
            resource.l(fileName);
            resource.n(b1(parentId) > 0 ? parentId : "d:0");
            // UploadResource picks a multipart upload or an upload session; the new id is read
            // from /json/id or from the first entry and gets the f: prefix.
            UploadResource(resource, false);
            return ParseResourceId(true);
        }
        
        /// <summary>
        /// Writes one JSON Patch operation object. Example: a replace of key "a/b" writes
        /// {"op":"replace","path":"/a~1b","value":...}. Codes 1, 2 and 6 carry a value, 3 and 4 a
        /// from path built the same way from item.g(), and 5 neither.
        /// </summary>
        private void WritePatchOperation(ics200m2 item, bool globalProperties) {
            ics200d0 buffer = new ics200d0();
            dpc.ae();
            FormatPatchOp(item.d(), buffer);
            o("op", buffer.a());
            buffer.e("/");
            buffer.d(EscapePointer(item.e()));
            o("path", buffer.a());
            switch (item.d()) {
                case 1:
                case 2:
                case 6:
                    dpc.d("value");
                    WriteMetadataValue(item, globalProperties);
                    break;
                case 3:
                case 4:
                    buffer.e("/");
                    buffer.d(EscapePointer(item.g()));
                    o("from", buffer.a());
                    break;
            }
            dpc.af();
        }
        
        /// <summary>
        /// Outside global/properties, value type 2, which ParseMetadataValue gives array nodes, is
        /// split on commas into a JSON array, so "a,b" becomes two elements; type 1 is written with
        /// kind 3, and every other value, including all global/properties values, with kind 2.
        /// </summary>
        private void WriteMetadataValue(ics200m2 item, bool globalProperties) {
            if (!globalProperties && item.i() == 2) {
                ics200d1 values = new ics200d1();
                b(item.h(), ",", values);
                a("", values, 2);
                return ;
            }
            
            int valueKind = !globalProperties && item.i() == 1 ? 3 : 2;
            dpc.b(item.h(), valueKind);
        }
        
        private void BuildResourceUrl(string suffix, string resourceId, ics200d0 url) {
            if (IsFileId(resourceId)) {
                url.e("https://api.box.com/2.0/files");
            }
            else if (IsFolderId(resourceId)) {
                url.e("https://api.box.com/2.0/folders");
            }
            else {
                throw new ics200ee(604, "Invalid resource Id; missing res"+
                  "ource type prefix (\"f:\" or \"d:\").");
            }
            
            url.a('/');
            url.d(StripPrefix(resourceId));
            url.d(suffix);
        }
        
        /// <summary>
        /// Sets marker to offset + limit only when the reply has total_count, limit and offset and
        /// the sum lies strictly between 0 and total_count; otherwise it stays cleared. Example:
        /// offset 100, limit 100, total_count 250 stores 200; the next page gives 300, not below
        /// 250, so paging ends.
        /// </summary>
        private void ReadNextOffset(ics200d0 marker) {
            marker.c();
            if (ag("/json/total_count") && ag("/json/limit") && ah("/json/offset")) {
                int next = bc();
                ae("/json/limit");
                next += bc();
                ae("/json/total_count");
                if (next > 0 && next < bc()) {
                    marker.a(next);
                }
            }
        }
        
        /// <summary>
        /// Passes when any allowed form matches. Example: ("ParentId", "f:5", false, true, true)
        /// matches none and throws code 604 with: Invalid value "f:5" provided for the 'ParentId'
        /// parameter.
        /// </summary>
        private void CheckResourceId(string paramName, string value, bool allowFile, bool allowFolder, bool allowEmpty) {
            if (allowEmpty && b1(value) == 0 || allowFile && IsFileId(value) || allowFolder && IsFolderId(value)) {
                return ;
            }
            
            ics200d0 message = new ics200d0();
            message.c("Invalid value \"%s\" provided for the '%s' parameter.", new object[] {value, paramName});
            throw new ics200ee(604, message.a());
        }
        
        /// <summary>
        /// Creates (update false) or patches (update true) the metadata instance at
        /// /metadata/{scope}/{schema} from metadataItems. A create writes an object of name/value
        /// pairs with verb code 2; a patch writes an array of patch operations with verb code 5.
        /// </summary>
        private void SendMetadata(string resourceId, string scope, string schema, bool update) {
            ics200d0 url = new ics200d0();
            // globalProperties is true only for scope global with schema properties, and it
            // changes how WriteMetadataValue writes each value.
            bool globalProperties = ab("global", scope) == 0 && ab("properties", schema) == 0;
            BuildResourceUrl("/metadata", resourceId, url);
            url.b("/%s/%s", new object[] {scope, schema});
            a9();
            ics200lw sentItems = new ics200lw();
            if (update) {
                dpc.ag();
            }
            else {
                dpc.ae();
            }
            
            // With an update order, "2,0,7" on three items sends item 2, then item 0, and skips 7,
            // since GetMetadataItem returns null out of range; an index given twice is sent twice.
            if (update && metadataUpdateOrder.d() > 0) {
                ics200d1 order = new ics200d1();
                b(metadataUpdateOrder.a(), ",", order);
                ics200m2 orderedItem = null;
                for (int i = 0; i < order.a(); i++) {
                    int index = order.c(i);
                    orderedItem = GetMetadataItem(index, resourceId, scope, schema, true);
                    if (orderedItem != null) {
                        WritePatchOperation(orderedItem, globalProperties);
                        sentItems.b(index);
                    }
                }
            }
            else {
                ics200m2 item = null;
                for (int i = 0; i < metadataItems.a(); i++) {
                    item = GetMetadataItem(i, resourceId, scope, schema, update);
                    if (item != null) {
                        if (update) {
                            WritePatchOperation(item, globalProperties);
                        }
                        else {
                            dpc.d(item.e());
                            WriteMetadataValue(item, globalProperties);
                        }
                        sentItems.b(i);
                    }
                }
            }
            if (update) {
                dpc.ah();
            }
            else {
                dpc.af();
            }
            
            // An update with no qualifying items leaves the array as [] and throws code 701 before
            // any request is made.
            if (ab("[]", dpc.j()) == 0) {
                throw new ics200ee(701, "No valid metadata it"+
                  "em modification operations to send.");
            }
            
            // The patch content type is used only for updates, and finally puts the saved type
            // back even when the request throws.
            ics200d0 savedContentType = new ics200d0();
            savedContentType.e(dj());
            try {
                if (update) {
                    a7("application/json-patch+json");
                }
                
                d(url.a(), update ? 5 : 2, dpc.j());
                // The sent items get a(0) only after the request returns, so a request that throws
                // leaves their operation codes in place for another try.
                for (int i = 0; i < sentItems.b(); i++) {
                    ((ics200m2)(metadataItems.c(sentItems.a(i)))).a(0);
                }
            } finally {
                a7(savedContentType.a());
            }
        }
        
        private void DownloadResource(string url, bool isContent, long size) {
            ics200d0 headers = new ics200d0();
            ics200d0 savedHeaders = new ics200d0();
            savedHeaders.e(dw());
            try {
                l(isContent);
                // A positive cuo adds a Range header so the transfer starts at that offset:
                // 1048576 gives Range: bytes=1048576-. Existing header text is kept and ended with
                // CRLF first so the new line doesn't run into the last one.
                if (cuo > 0) {
                    headers.e(dw());
                    savedHeaders.e(dw());
                    if (headers.d() > 0 && !headers.h("\r\n")) {
                        headers.d("\r\n");
                    }
                    
                    headers.d("Range: bytes=");
                    headers.b(cuo);
                    headers.d("-\r\n");
                    bd(headers.a());
                }
                
                // Downloads carry no body, so the content type is left off.
                omitContentType = true;
                a(isContent, size);
                a(url, 1, "", false);
            } finally {
                // The saved headers go back in finally so the Range header does not reach later
                // requests.
                bd(savedHeaders.a());
                c2();
            }
            
            a(uploadData, isContent);
        }
        
        /// <summary>
        /// Linear search of resources by id compared with ab; the first match wins and an empty id
        /// returns null.
        /// </summary>
        private ics200m3 FindResource(string resourceId) {
            if (b1(resourceId) == 0) {
                return null;
            }
            
            for (int i = 0; i < resources.a(); i++) {
                ics200m3 resource = (ics200m3)(resources.c(i));
                if (ab(resourceId, resource.j()) == 0) {
                    return resource;
                }
            }
            
            return null;
        }
        
        /// <summary>
        /// Prefers the entry already in resources and calls c(resourceId, result) only when the id
        /// isn't there.
        /// </summary>
        private void GetResource(string resourceId, ics200m3 result) {
            ics200m3 cached = FindResource(resourceId);
            if (cached != null) {
                result.a(cached);
                return ;
            }
            
            c(resourceId, result);
        }
        
        /// <summary>
        /// Maps admin to 2, coadmin to 1 and anything else to 0.
        /// </summary>
        private int ParseRole(string value) {
            if (ab(value, "admin") == 0) {
                return 2;
            }
            
            if (ab(value, "coadmin") == 0) {
                return 1;
            }
            
            return 0;
        }
        
        /// <summary>
        /// Maps cannot_delete_edit_upload to 3, cannot_delete_edit to 2, inactive to 1, and active
        /// or any unknown value to 0.
        /// </summary>
        private int ParseStatus(string value) {
            if (ab(value, "cannot_delete_edit_upload") == 0) {
                return 3;
            }
            
            if (ab(value, "cannot_delete_edit") == 0) {
                return 2;
            }
            
            if (ab(value, "inactive") == 0) {
                return 1;
            }
            
            return 0;
        }
        
        /// <summary>
        /// Inverse of FormatLinkAccess: collaborators 2, company 1, and open or anything else 0.
        /// </summary>
        private int ParseLinkAccess(string value) {
            if (ab(value, "collaborators") == 0) {
                return 2;
            }
            
            if (ab(value, "company") == 0) {
                return 1;
            }
            
            return 0;
        }
        
        private void FormatLinkAccess(int value, ics200d0 result) {
            switch (value) {
                case 1:
                    result.e("company");
                    break;
                case 2:
                    result.e("collaborators");
                    break;
                default:
                    result.e("open");
                    break;
            }
        }
        
        /// <summary>
        /// Returns null for an index outside metadataItems or for an item that item.a(resourceId,
        /// scope, schema) does not accept.
        /// </summary>
        private ics200m2 GetMetadataItem(int index, string resourceId, string scope, string schema, bool update) {
            if (index < 0 || index >= metadataItems.a()) {
                return null;
            }
            
            ics200m2 item = (ics200m2)(metadataItems.c(index));
            // An item qualifies when its operation code item.d() is 1, or when this is an update
            // and the code is above 0. So a create sends only code 1 items, an update sends codes
            // 1 to 6, and code 0, which a sent item gets afterwards, is never sent.
            if ((!update || item.d() <= 0) && item.d() != 1 || !item.a(resourceId, scope, schema)) {
                return null;
            }
            
            return item;
        }
        
        /// <summary>
        /// Codes 1 to 6 map to the JSON Patch operations add, replace, copy, move, remove and test;
        /// any other code calls result.c() instead.
        /// </summary>
        private void FormatPatchOp(int op, ics200d0 result) {
            switch (op) {
                case 1:
                    result.e("add");
                    break;
                case 2:
                    result.e("replace");
                    break;
                case 3:
                    result.e("copy");
                    break;
                case 4:
                    result.e("move");
                    break;
                case 5:
                    result.e("remove");
                    break;
                case 6:
                    result.e("test");
                    break;
                default:
                    result.c();
                    break;
            }
        }
        
        /// <summary>
        /// Fetches one file or folder into result; the fields parameter is added only when base.z
        /// has none yet.
        /// </summary>
        protected internal void c(string resourceId, ics200m3 result) {
            ics200d0 url = new ics200d0();
            BuildResourceUrl("", resourceId, url);
            if (!a(base.z, "fields")) {
                t("fields", resourceFields.a());
            }
            
            try {
                // keepRequestState makes hs do nothing, so the parameters and flags of the first
                // attempt are still in place for the /trash retry.
                keepRequestState = true;
                d(url.a(), 1, "");
            } catch (ics200ee ex) {
                // Code 702 comes from hg when the error text holds [trashed]; the item is then
                // read again from its /trash URL. Any other error propagates.
                if (ex.a() == 702) {
                    url.d("/trash");
                    d(url.a(), 1, "");
                }
                else {
                    throw;
                }
            } finally {
                // finally turns the flag off and calls hs, so the held state is cleared even when
                // both attempts fail.
                keepRequestState = false;
                hs();
            }
            
            ParseResource("/json", result);
        }
        
        /// <summary>
        /// Maps partially_synced to 3, not_synced to 2, synced to 1 and anything else to 0.
        /// </summary>
        private int ParseSyncState(string value) {
            if (ab(value, "partially_synced") == 0) {
                return 3;
            }
            
            if (ab(value, "not_synced") == 0) {
                return 2;
            }
            
            if (ab(value, "synced") == 0) {
                return 1;
            }
            
            return 0;
        }
        
        /// <summary>
        /// Only 1 and 2 have names here, so 0 and partially_synced (3) produce an empty sync_state
        /// value.
        /// </summary>
        private void FormatSyncState(int value, ics200d0 result) {
            switch (value) {
                case 1:
                    result.e("synced");
                    break;
                case 2:
                    result.e("not_synced");
                    break;
                default:
                    result.c();
                    break;
            }
        }
        
        /// <summary>
        /// Any value other than 1 gives jpg.
        /// </summary>
        private void FormatThumbnailType(int value, ics200d0 result) {
            if (value == 1) {
                result.e("png");
                return ;
            }
            
            result.e("jpg");
        }
        
        /// <summary>
        /// Values outside 1-6, including 0, give 32.
        /// </summary>
        private void FormatThumbnailSize(int value, ics200d0 result) {
            switch (value) {
                case 1:
                    result.e("64");
                    break;
                case 2:
                    result.e("94");
                    break;
                case 3:
                    result.e("128");
                    break;
                case 4:
                    result.e("160");
                    break;
                case 5:
                    result.e("256");
                    break;
                case 6:
                    result.e("320");
                    break;
                default:
                    result.e("32");
                    break;
            }
        }
        
        /// <summary>
        /// Hashes one upload source with hashCalculator into result. The first available source
        /// wins: data's bytes, the named file, the stream base.x, the cuk source through cd(), then
        /// uploadData.
        /// </summary>
        private void ComputeHash(ics200lk data, string fileName, bool closeStream, bool encode, ics200d0 result) {
            hashCalculator.p();
            hashCalculator.b(cuq);
            hashCalculator.a(0);
            hashCalculator.a(!encode);
            // Whether the hash helper closes its input is passed as a config string.
            hashCalculator.b0(closeStream ? "CloseInputStreamAfterProcessing=True" : "CloseInputStreamAfterProcessing=False");
            long streamPosition = -1;
            if (data.e() > 0) {
                hashCalculator.a(data.b());
            }
            else if (b1(fileName) > 0) {
                hashCalculator.a(fileName);
            }
            else if (base.x != null) {
                // The stream position is noted before hashing so it can be put back afterwards.
                streamPosition = ct();
                hashCalculator.a(base.x);
            }
            else if (cuk.a() > 0) {
                hashCalculator.a(cd());
            }
            else {
                hashCalculator.a(uploadData.b());
            }
            
            hashCalculator.n();
            // Unless the stream may be closed, base.d gets the noted position back; for any source
            // other than the stream that position is -1.
            if (!closeStream) {
                base.d(streamPosition);
            }
            
            // encode true, used for the Digest headers, passes the hash through ics200ec; false,
            // used for Content-MD5, writes it with result.c and result.h.
            if (encode) {
                result.e(ics200ec.e(ics200ec.a(hashCalculator.h(), false)));
            }
            else {
                result.c(hashCalculator.h());
                result.h();
            }
        }
        
        /// <summary>
        /// Ids whose b1 is 2 or less are rejected before the two-character prefix test, so a bare
        /// "d:" is not a folder id; IsFileId applies the same rule to "f:".
        /// </summary>
        private bool IsFolderId(string resourceId) {
            if (b1(resourceId) <= 2) {
                return false;
            }
            
            return e("d:", resourceId, 2) == 0;
        }
        
        private bool IsFileId(string resourceId) {
            if (b1(resourceId) <= 2) {
                return false;
            }
            
            return e("f:", resourceId, 2) == 0;
        }
        
        /// <summary>
        /// Escapes a key as a JSON Pointer segment. "~" must become "~0" before "/" becomes "~1":
        /// "a~/b" gives "a~0~1b", whereas the reverse order would turn the inserted "~1" into
        /// "~01". StripPrefix, AddPrefix and ParseAccount write the same af buffer.
        /// </summary>
        private string EscapePointer(string value) {
            ((ics200lt)this).af.e(value);
            ((ics200lt)this).af.c("~", "~0");
            ((ics200lt)this).af.c("/", "~1");
            return ((ics200lt)this).af.a();
        }
        
        /// <summary>
        /// Runs one page of a listing: 0 folder items, 1 search, 2 trash, 3 file versions. It
        /// builds the URL and paging parameters, parses the entries into resources, stores where
        /// the next page starts, and records the type in lastListType.
        /// </summary>
        private void ListResources(int listType, string target) {
            ics200d0 url = new ics200d0();
            bool continuing = false;
            switch (listType) {
                case 0:
                case 2:
                    BuildResourceUrl("/items", target, url);
                    if (maxResults > 0) {
                        h("limit", maxResults);
                    }
                    
                    // Folder listing asks for marker paging with usemarker=true; trash uses offset
                    // paging through the same listMarker.
                    if (listType == 0) {
                        t("usemarker", "true");
                    }
                    
                    // Example: a folder listing (type 0) that left a marker is followed by a trash
                    // listing (type 2), which starts from the beginning because lastListType
                    // differs.
                    continuing = lastListType == listType && listMarker.d() > 0;
                    if (continuing) {
                        t(listType == 0 ? "marker" : "offset", listMarker.a());
                    }
                    
                    break;
                case 1:
                    url.e("https://api.box.com/2.0/search");
                    t("query", target);
                    if (maxSearchResults > 0) {
                        h("limit", maxSearchResults);
                    }
                    
                    continuing = searchMarker.d() > 0;
                    if (continuing) {
                        t("offset", searchMarker.a());
                    }
                    
                    // Folder ids in ancestor_folder_ids are written back through folderParam.b
                    // without their d: prefix: "d:12,d:34" becomes "12,34".
                    int folderParamIndex = b(queryParams, "ancestor_folder_ids");
                    if (folderParamIndex > -1) {
                        ics200lu folderParam = (ics200lu)(queryParams.c(folderParamIndex));
                        ics200d0 folderIds = new ics200d0();
                        folderIds.e(folderParam.b());
                        folderIds.c("d:", "");
                        folderParam.b(folderIds.a());
                    }
                    
                    break;
                case 3:
                    BuildResourceUrl("/versions", target, url);
                    if (maxResults > 0) {
                        h("limit", maxResults);
                    }
                    
                    continuing = versionMarker.d() > 0;
                    if (continuing) {
                        t("offset", versionMarker.a());
                    }
                    
                    break;
            }
            // A versions listing sends no fields parameter; every other list asks for
            // resourceFields.
            if (listType != 3) {
                t("fields", resourceFields.a());
            }
            
            omitContentType = true;
            d(url.a(), 1, "");
            // resources is kept and added to only when cub is set, the type matches the previous
            // call and this call continues from a marker; otherwise it is cleared first.
            if (!cub || lastListType != listType || !continuing) {
                resources.Clear();
            }
            
            // For versions the file id is passed so each version entry keeps it as its id.
            ParseResourceList(listType == 3 ? target : "");
            switch (listType) {
                case 0:
                    // A folder listing keeps next_marker unless be() flags it; otherwise an empty
                    // string is stored, which ends the paging.
                    l(ah("/json/next_marker") && !be() ? a7() : "");
                    break;
                case 1:
                    ReadNextOffset(searchMarker);
                    break;
                case 2:
                    ReadNextOffset(listMarker);
                    break;
                case 3:
                    ReadNextOffset(versionMarker);
                    break;
            }
            
            // Set only after the request and the parsing succeed, so a failed page doesn't change
            // which marker the next call may use.
            lastListType = listType;
        }
        
        /// <summary>
        /// Drops the first two characters when the second is ':': "d:0" gives "0" and "f:123" gives
        /// "123"; other text comes back unchanged.
        /// </summary>
        private string StripPrefix(string resourceId) {
            ((ics200lt)this).af.e(resourceId);
            if (((ics200lt)this).af.f(1) == ':') {
                ((ics200lt)this).af.c(2);
            }
            
            return ((ics200lt)this).af.a();
        }
        
        /// <summary>
        /// Copies each account field into account only when ah(path) holds for it, so fields
        /// missing from the reply keep their previous values. Role and status go through ParseRole
        /// and ParseStatus, and my_tags is joined with commas.
        /// </summary>
        private void ParseAccount(ics200m1 account) {
            if (ah("/json/address")) {
                account.a(a7());
            }
            
            if (ah("/json/created_at")) {
                account.b(a7());
            }
            
            if (ah("/json/login")) {
                account.c(a7());
            }
            
            if (ah("/json/enterprise/id")) {
                account.d(a7());
            }
            
            if (ah("/json/id")) {
                account.e(a7());
            }
            
            if (ah("/json/max_upload_size")) {
                account.a(bd());
            }
            
            if (ah("/json/modified_at")) {
                account.f(a7());
            }
            
            if (ah("/json/name")) {
                account.g(a7());
            }
            
            if (ah("/json/phone")) {
                account.h(a7());
            }
            
            if (ah("/json/role")) {
                account.a(ParseRole(a7()));
            }
            
            if (ah("/json/status")) {
                account.b(ParseStatus(a7()));
            }
            
            if (ah("/json/my_tags")) {
                ics200d1 tags = new ics200d1();
                base.a(tags);
                a(tags, ",", ((ics200lt)this).af);
                account.i(((ics200lt)this).af.a());
            }
            
            if (ah("/json/space_amount")) {
                account.b(bd());
            }
            
            if (ah("/json/space_used")) {
                account.c(bd());
            }
        }
        
        /// <summary>
        /// Entries are addressed from [1] up to the count from a2(), so the paths are 1-based:
        /// /json/entries/[1], /json/entries/[2] and so on.
        /// </summary>
        private void ParseAllMetadata() {
            ics200d0 path = new ics200d0();
            ae("/json/entries");
            int count = a2();
            for (int i = 1; i <= count; i++) {
                path.c("/json/entries/[%d]", new object[] {i});
                ParseMetadata(path.a());
            }
        }
        
        /// <summary>
        /// Turns one metadata instance at path into ics200m2 items, one for each key not starting
        /// with $, and fires MetadataList for each.
        /// </summary>
        private void ParseMetadata(string path) {
            ics200d0 parent = new ics200d0();
            ics200d0 scope = new ics200d0();
            ics200d0 template = new ics200d0();
            p(path, "/$parent");
            parent.e(a7());
            // The $parent text is rewritten to this class's id form: "file_123" becomes "f:123"
            // and "folder_0" becomes "d:0".
            parent.c("file_", "f:");
            parent.c("folder_", "d:");
            p(path, "/$scope");
            scope.e(a7());
            p(path, "/$template");
            template.e(a7());
            ae(path);
            for (ics200k0 node = dpd.r().g(); node != null; node = node.h()) {
                // Keys starting with $ are skipped; $parent, $scope and $template were already
                // read above.
                if (e("$", node.d(), 1) != 0) {
                    ics200m2 item = new ics200m2();
                    item.d(parent.a());
                    item.a(scope.a());
                    item.b(template.a());
                    item.c(node.d());
                    ParseMetadataValue(node, item);
                    metadataItems.Add(item);
                    FireMetadataList(item.e(), item.h(), item.i(), item.b(), item.c(), item.f());
                }
            }
        }
        
        /// <summary>
        /// Node type 3 gives value type 1; type 1 gives value type 2 with the non-empty child
        /// values joined by commas; types 2 and 4 copy the value; type 5 leaves the item unset; any
        /// other throws code 600. Example: children "a", "" and "b" give "a,b".
        /// </summary>
        private void ParseMetadataValue(ics200k0 node, ics200m2 item) {
            int nodeType = node.c();
            switch (nodeType) {
                case 5:
                    break;
                case 3:
                    item.b(1);
                    item.f(node.l());
                    break;
                case 1:
                    item.b(2);
                    ics200d0 values = new ics200d0();
                    for (ics200k0 child = node.g(); child != null; child = child.h()) {
                        if (b1(child.l()) > 0) {
                            if (values.d() > 0) {
                                values.a(',');
                            }
                            
                            values.d(child.l());
                        }
                    }
                    
                    item.f(values.a());
                    break;
                default:
                    throw new ics200ee(600, "Could not parse metadata item type.");

                case 2:
                case 4:
                    item.f(node.l());
                    break;
            }
        }
        
        /// <summary>
        /// Adds one resource for each entry and fires ResourceList for it; entries of type web_link
        /// are skipped.
        /// </summary>
        private void ParseResourceList(string fileId) {
            ics200d0 path = new ics200d0();
            ae("/json/entries");
            int count = a2();
            for (int i = 1; i <= count; i++) {
                path.c("/json/entries/[%d]", new object[] {i});
                p(path.a(), "/type");
                if (ab("web_link", a7()) != 0) {
                    ics200m3 resource = new ics200m3();
                    // fileId is set as the id before parsing; for version entries ParseResource
                    // puts /id into the version field, so the file id stays.
                    resource.i(fileId);
                    ParseResource(path.a(), resource);
                    resources.Add(resource);
                    FireResourceList(resource.j(), resource.m(), resource.f(), resource.ab(), resource.e(), resource
                      .l(), resource.w(), resource.ac(), resource.g(), resource.i(), resource.z(), resource.q());
                }
            }
        }
        
        /// <summary>
        /// Fills resource from the object at path. file and file_version give type 0, folder type
        /// 1, and any other type throws code 600. Fields tested with !be() are skipped when be()
        /// flags them.
        /// </summary>
        private void ParseResource(string path, ics200m3 resource) {
            ics200d0 buffer = new ics200d0();
            p(path, "/type");
            buffer.e(a7());
            bool isVersion = buffer.f("file_version");
            if (isVersion || buffer.i("file")) {
                resource.c(0);
            }
            else if (buffer.f("folder")) {
                resource.c(1);
            }
            else {
                throw new ics200ee(600, "Couldn't parse resource; unsupported type.");
            }
            
            if (q(path, "/content_created_at") && !be()) {
                resource.a(a7());
            }
            
            if (q(path, "/content_modified_at") && !be()) {
                resource.b(a7());
            }
            
            if (q(path, "/created_by/login")) {
                resource.c(a7());
            }
            
            if (q(path, "/created_at") && !be()) {
                resource.d(a7());
            }
            
            if (q(path, "/description")) {
                resource.e(a7());
            }
            
            if (q(path, "/etag") && !be()) {
                resource.f(a7());
            }
            
            if (q(path, "/expires_at") && !be()) {
                resource.g(a7());
            }
            
            if (q(path, "/sha1")) {
                resource.h(a7());
            }
            
            if (q(path, "/id")) {
                if (isVersion) {
                    resource.u(a7());
                }
                else {
                    // The id gets f: for files and d: for folders; the parent id below always gets
                    // d:.
                    resource.i(AddPrefix(a7(), resource.ab() == 0));
                }
            }
            
            if (q(path, "/modified_by/login")) {
                resource.j(a7());
            }
            
            if (q(path, "/modified_at")) {
                resource.k(a7());
            }
            
            if (q(path, "/name")) {
                resource.l(a7());
            }
            
            if (q(path, "/owned_by/login")) {
                resource.m(a7());
            }
            
            if (q(path, "/parent/id")) {
                resource.n(AddPrefix(a7(), false));
            }
            
            if (q(path, "/purged_at") && !be()) {
                resource.o(a7());
            }
            
            // The shared_link fields are read only when shared_link is present and not flagged by
            // be().
            if (q(path, "/shared_link") && !be()) {
                if (q(path, "/shared_link/url")) {
                    resource.p(a7());
                }
                
                if (q(path, "/shared_link/effective_access")) {
                    resource.a(ParseLinkAccess(a7()));
                }
                
                if (q(path, "/shared_link/permissions/can_download")) {
                    resource.a(bb());
                }
                
                if (q(path, "/shared_link/download_url") && !be()) {
                    resource.q(a7());
                }
                
                if (q(path, "/shared_link/unshared_at") && !be()) {
                    resource.r(a7());
                }
                
                if (q(path, "/shared_link/is_password_enabled")) {
                    resource.b(bb());
                }
            }
            
            if (q(path, "/size")) {
                resource.a(bd());
            }
            
            if (q(path, "/sync_state")) {
                resource.b(ParseSyncState(a7()));
            }
            
            if (q(path, "/tags")) {
                ics200d1 tags = new ics200d1();
                base.a(tags);
                a(tags, ",", buffer);
                resource.s(buffer.a());
            }
            
            if (q(path, "/item_status")) {
                // Any item_status other than active passes true to c(bool).
                resource.c(ab("active", a7()) != 0);
            }
            
            if (q(path, "/trashed_at") && !be()) {
                resource.t(a7());
            }

            // When file_version/id is present it replaces the version id, so a file entry reports
            // its current version.
            if (q(path, "/file_version/id")) {
                resource.u(a7());
            }
        }
        
        /// <summary>
        /// Tries /json/id first and then the id of the first entry; when neither exists code 600 is
        /// thrown.
        /// </summary>
        private string ParseResourceId(bool isFile) {
            if (ah("/json/id")) {
                return AddPrefix(a7(), isFile);
            }

            if (q("/json/entries", "/[1]/id")) {
                return AddPrefix(a7(), isFile);
            }

            throw new ics200ee(600, "Cannot parse resource Id from response.");
        }
        
        /// <summary>
        /// Reads the session reply: the status endpoint into resumeUrl, the expiry into
        /// uploadExpiration, part_size into cuj, and the byte offset to resume from into cuo as
        /// part_size times num_parts_processed. Example: 8388608 and 3 give 25165824.
        /// </summary>
        private void ParseUploadSession() {
            ae("/json/session_endpoints/status");
            resumeUrl.e(a7());
            ae("/json/session_expires_at");
            uploadExpiration.e(a7());
            ae("/json/part_size");
            cuj = bc();
            ae("/json/num_parts_processed");
            cuo = cuj * bd();
        }
        
        /// <summary>
        /// "123" with isFile true gives "f:123", and with false "d:123".
        /// </summary>
        private string AddPrefix(string id, bool isFile) {
            ((ics200lt)this).af.e(isFile ? "f:" : "d:");
            ((ics200lt)this).af.d(id);
            return ((ics200lt)this).af.a();
        }
        
        /// <summary>
        /// Passes the session attributes with verb code 2 and the JSON content type, then
        /// ParseUploadSession stores resumeUrl, cuj and cuo for the fragments.
        /// </summary>
        private void CreateUploadSession(string url, string body) {
            skipQueryParams = true;
            a7("application/json");
            d(url, 2, body);
            ParseUploadSession();
        }
        
        /// <summary>
        /// Collects every page of the session's /parts listing into parts, as the comma-joined text
        /// found between the brackets of each page's entries array, for use in the commit body.
        /// </summary>
        private void ListUploadedParts(ics200d0 parts) {
            ics200d0 url = new ics200d0();
            v(resumeUrl.a(), "ResumeURL must be set before attempting to retrieve list of already"+
              " uploaded fragments.");
            url.e(resumeUrl.a());
            url.d("/parts");
            a7("");
            parts.c();
            ics200d0 buffer = new ics200d0();
            do {
                // Set again on each pass, because hs clears it.
                skipQueryParams = true;
                if (buffer.d() > 0) {
                    t("offset", buffer.a());
                }
                
                d(url.a(), 1, "");
                dpd.b(true);
                // A page without entries throws code 600.
                if (!c("/json/entries", buffer)) {
                    throw new ics200ee(600, "Failed to commit resumable upload.");
                }

                buffer.a(buffer.b('[') + 1, buffer.c(']'));
                buffer.e();
                if (parts.d() > 0) {
                    parts.a(',');
                }
                
                parts.d(buffer.a());
                // ReadNextOffset puts the next page's offset into buffer or leaves it cleared, and
                // a cleared buffer ends the loop.
                ReadNextOffset(buffer);
            } while (buffer.d() > 0);
        }
        
        /// <summary>
        /// Uploads the content for resource, as a new file or, with newVersion, as a new version of
        /// an existing file. An upload session is used when a session is being resumed or cur is
        /// set and there is data; a multipart upload is used otherwise.
        /// </summary>
        private void UploadResource(ics200m3 resource, bool newVersion) {
            // Resuming needs cur and an offset cuo above 0, and then also a resumeUrl; without one
            // code 609 is thrown.
            bool resuming = cur && cuo > 0;
            if (resuming && resumeUrl.d() == 0) {
                throw new ics200ee(609,
		        "UploadSessionId must be set before attempting to resume an upload.");

            }
            
            c0();
            ics200d0 tempFile = new ics200d0();
            bool usesTempFile = false;
            long size = base.a(uploadData);
            // Folders (type other than 0) and new versions for which base.a(uploadData) yields 0
            // return without any request.
            if (resource.ab() != 0 || size == 0 & newVersion) {
                return ;
            }
            
            if (size > 0 || base.x != null) {
                // When cv() holds, f(tempFile) and a(...) fill a temp path, usesTempFile is set,
                // the size is re-read from that file with ar, and finally hands the same path to
                // aq.
                if (cv()) {
                    f(tempFile);
                    a(tempFile.a(), true, uploadData, base.x);
                    usesTempFile = true;
                    size = ar(tempFile.a());
                }
            }
            
            // Example: cur set with a non-zero size gives a session upload; cur unset gives a
            // multipart upload whatever the size.
            bool chunked = resuming || cur && size > 0;
            long streamPosition = -1;
            if (chunked && !usesTempFile && base.x != null) {
                streamPosition = ct();
            }
            
            bool closeStream = ev();
            ics200d0 savedContentType = new ics200d0();
            ics200d0 savedHeaders = new ics200d0();
            try {
                savedContentType.e(dj());
                savedHeaders.e(dw());
                c5();
                base.aa = true;
                ics200d0 attributes = new ics200d0();
                // A resumed upload writes no attributes, since its session already exists.
                if (!resuming) {
                    a9();
                    dpc.ae();
                    if (!newVersion) {
                        o(chunked ? "file_name" : "name", resource.m());
                    }

                    // Session creation takes file_name, file_size and folder_id; a multipart
                    // upload takes name, content_modified_at, content_created_at and parent.id.
                    // New versions leave out the name and location fields.
                    if (chunked) {
                        base.b("file_size", size);
                        if (!newVersion) {
                            o("folder_id", StripPrefix(resource.o()));
                        }
                    }
                    else {
                        c("content_modified_at", clientModifiedTime.a(), 2);
                        if (!newVersion) {
                            c("content_created_at", clientCreatedTime.a(), 2);
                            dpc.d("parent");
                            dpc.ae();
                            o("id", StripPrefix(resource.o()));
                            dpc.af();
                        }

                    }
                    
                    dpc.af();
                    attributes.e(dpc.j());
                    // An empty object is dropped so the multipart upload sends no attributes part.
                    if (attributes.f("{}")) {
                        attributes.c();
                    }
                }

                ics200d0 url = new ics200d0();
                url.e("https://upload.box.com/api/2.0/files");
                if (newVersion && !resuming) {
                    url.b("/%s", new object[] {StripPrefix(resource.j())});
                }
                
                if (chunked) {
                    if (!resuming) {
                        url.d("/upload_sessions");
                        CreateUploadSession(url.a(), attributes.a());
                    }
                    
                    if (streamPosition > -1) {
                        ac(false);
                    }
                    
                    // After a(size, uploadData, tempFile.a()), the stream position goes back
                    // through base.d and the whole content is hashed for the commit's Digest
                    // header.
                    a(size, uploadData, tempFile.a());
                    ics200lk emptyData = new ics200lk();
                    ics200d0 headers = new ics200d0();
                    ics200d0 digest = new ics200d0();
                    base.d(streamPosition);
                    ComputeHash(emptyData, tempFile.a(), closeStream, true, digest);
                    headers.c("Digest: sha=%s\r\n", new object[] {digest.a()});
                    // For a new version with a known etag, If-Match joins the same header text, so
                    // Digest and If-Match stay on the parts listing and the commit until finally
                    // restores the saved headers.
                    if (newVersion && b1(resource.g()) > 0) {
                        headers.b("If-Match: %s\r\n", new object[] {resource.g()});
                    }
                    
                    bd(headers.a());
                    a7("application/json");
                    // ListUploadedParts clears digest and refills it with the parts list, which is
                    // written unchanged inside the parts array of the commit body.
                    ListUploadedParts(digest);
                    a9();
                    dpc.ae();
                    if (clientModifiedTime.d() > 0) {
                        dpc.d("attributes");
                        dpc.ae();
                        o("content_modified_at", clientModifiedTime.a());
                        dpc.af();
                    }
                    
                    dpc.d("parts");
                    dpc.ag();
                    dpc.e(digest.a());

                    dpc.ah();
                    dpc.af();
                    // The commit goes to the status URL plus /commit, with verb code 2.
                    url.e(resumeUrl.a());

                    url.d("/commit");
                    skipQueryParams = true;
                    d(url.a(), 2, dpc.j());
                }
                else {
                    url.d("/content");
                    // Only new versions pass their etag for If-Match; new files pass an empty
                    // string.
                    UploadSimple(url.a(), resource.m(), newVersion ? resource.g() : "", attributes, tempFile.a());
                }
            } finally {
                // Whichever way the upload ends, finally hands the temp file to aq, restores the
                // content type and headers, clears base.aa, calls hs and passes closeStream to ac.
                if (usesTempFile) {
                    aq(tempFile.a());
                }

                a7(savedContentType.a());
                bd(savedHeaders.a());
                base.aa = false;
                hs();
                ac(closeStream);
            }
        }
        
        /// <summary>
        /// Returns the size, or -1 when the id is not a file, the reply has no size, or the request
        /// throws ics200ee, which is caught so the download can go on without a size.
        /// </summary>
        private long GetFileSize(string fileId, string version) {
            long size = -1;
            if (!IsFileId(fileId)) {
                return size;
            }
            
            ics200d0 url = new ics200d0();
            BuildResourceUrl("", fileId, url);
            u("version", version);
            t("fields", "size");
            try {
                d(url.a(), 1, "");
                if (ah("/json/size")) {
                    size = bd();
                }
            } catch (ics200ee) {
            }
            
            return size;
        }
        
        /// <summary>
        /// Writes the resource's attributes with verb code 5 to its URL. The parent goes in only
        /// when its stripped id is non-empty. A restore adds only the name; otherwise name,
        /// description and the comma-split tags array go in, plus sync_state for folders.
        /// </summary>
        private void UpdateResource(ics200m3 resource, bool restore) {
            ics200d0 buffer = new ics200d0();
            a9();
            dpc.ae();
            buffer.e(StripPrefix(resource.o()));
            if (buffer.d() > 0) {
                dpc.d("parent");
                dpc.ae();
                o("id", buffer.a());
                dpc.af();
            }

            ics200d0 url;
            if (restore) {
                c("name", resource.m(), 2);
            }
            else {
                ics200d1 tags = new ics200d1();
                o("name", resource.m());
                o("description", resource.f());
                b(resource.y(), ",", tags);
                a("tags", tags, 2);
                if (resource.ab() == 1) {
                    FormatSyncState(resource.x(), buffer);
                    c("sync_state", buffer.a(), 2);
                }
            }

            dpc.af();
            url = new ics200d0();
            ics200d0 headers = new ics200d0();
            ics200d0 savedHeaders = new ics200d0();
            BuildResourceUrl("", resource.j(), url);
            savedHeaders.e(dw());
            // A known etag becomes If-Match; the saved headers go back in finally.
            if (b1(resource.g()) > 0) {
                headers.c("If-Match: %s\r\n", new object[] {resource.g()});
            }
            
            try {
                skipQueryParams = true;
                bd(headers.a());
                t("fields", resourceFields.a());
                d(url.a(), 5, dpc.j());
            } finally {
                bd(savedHeaders.a());
                hs();
            }
        }
        
        /// <summary>
        /// Writes the shared_link body and requests it with verb code 5 and fields=shared_link; for
        /// removal af("shared_link") takes the place of the settings.
        /// </summary>
        private void SetSharedLink(string resourceId, bool remove) {
            a9();
            dpc.ae();
            ics200d0 url;
            if (remove) {
                af("shared_link");
            }
            else {
                ics200d0 access = new ics200d0();
                FormatLinkAccess(linkAccess, access);
                dpc.d("shared_link");
                dpc.ae();
                o("access", access.a());
                c("unshared_at", linkExpiration.a(), 2);
                // The literal text "null" is written through af("password") instead of a value; an
                // empty password writes nothing.
                if (linkPassword.f("null")) {
                    af("password");
                }
                else if (linkPassword.d() > 0) {
                    o("password", linkPassword.a());
                }

                // Collaborator-only links get no permissions object, so linkAllowDownloads is not
                // sent for them.
                if (linkAccess != 2) {
                    dpc.d("permissions");
                    dpc.ae();
                    c("can_download", linkAllowDownloads);
                    dpc.af();
                }

                dpc.af();
            }
            
            dpc.af();
            url = new ics200d0();
            BuildResourceUrl("", resourceId, url);
            t("fields", "shared_link");
            skipQueryParams = true;
            d(url.a(), 5, dpc.j());
        }
        
        /// <summary>
        /// Builds a multipart/form-data body from an optional attributes part followed by the file
        /// part and requests it with verb code 2.
        /// </summary>
        private void UploadSimple(string url, string fileName, string eTag, ics200d0 attributes, string tempFile) {
            ics200d0 headers = new ics200d0();
            // With hashSimpleUploads the content is hashed without the encoding step and sent as a
            // Content-MD5 header.
            if (hashSimpleUploads) {
                ics200lk emptyData = new ics200lk();
                ics200d0 hash = new ics200d0();
                ComputeHash(emptyData, tempFile, false, false, hash);
                headers.c("Content-MD5: %s\r\n", new object[] {hash.a()});
            }

            if (b1(eTag) > 0) {
                headers.b("If-Match: %s\r\n", new object[] {eTag});
            }

            multipartBuilder.u();
            if (attributes.d() > 0) {
                ics200l5 attributesPart = new ics200l5();
                attributesPart.a(4);
                attributesPart.m("Content-Disposition: form-data; name=\"attributes\"\r\nContent-Type: appl"+
                  "ication/json\r\n");
                attributesPart.a(attributes.b());
                multipartBuilder.ae().a(attributesPart);
            }

            ics200l5 filePart = new ics200l5();
            // The file part takes its content from the first available of the temp file, the
            // stream base.x, the cuk source through cd(), and uploadData.
            if (b1(tempFile) > 0) {
                filePart.n(tempFile);
            }
            else if (base.x != null) {
                filePart.a(base.x);
            }
            else if (cuk.a() > 0) {
                filePart.n(cd());
            }
            else if (uploadData.e() > 0) {
                filePart.cxg = uploadData.b();
            }

            ics200d0 partHeaders = new ics200d0();
            partHeaders.c("Content-Disposition: form-data; name=\"file\"; filename=\"%s\"\r\nContent-Ty"+
              "pe: application/octet-stream\r\n", new object[] {fileName});
            filePart.a(4);
            filePart.m(partHeaders.a());
            multipartBuilder.ae().a(filePart);
            bool usesTempFile = false;
            try {
                // With UploadTempFile set, its path goes to multipartBuilder.a and bj, base.f gets
                // ar of that file, and d is called with an empty body string; otherwise
                // multipartBuilder.z() gives the body, whose length goes to base.f before hf is
                // called with it.
                if (uploadTempFile.d() > 0) {
                    usesTempFile = true;
                    multipartBuilder.a(uploadTempFile.a());
                    multipartBuilder.r();
                    bj(uploadTempFile.a());
                }
                else {
                    multipartBuilder.s();
                }

                ics200d0 contentType = new ics200d0();
                contentType.c("multipart/form-data; boundary=\"%s\"", new object[] {multipartBuilder.y()});
                a7(contentType.a());
                bd(headers.a());
                skipQueryParams = true;
                if (usesTempFile) {
                    base.f(ar(uploadTempFile.a()));
                    d(url, 2, "");
                }
                else {
                    byte[] body = multipartBuilder.z();
                    base.f((long)body.Length);
                    hf(url, 2, body, body.Length, true);
                }
            } finally {
                // The UploadTempFile path is handed to aq in finally, even when the request fails.
                if (usesTempFile) {
                    aq(uploadTempFile.a());
                }
            }
        }
        
        /// <summary>
        /// Passes one fragment to hf with verb code 5 at resumeUrl and then advances cuo by its
        /// length. Example: cuo 0, 8388608 bytes and total 20000000 give Content-Range: bytes
        /// 0-8388607/20000000, and the next fragment starts at 8388608.
        /// </summary>
        protected internal override void hr(ics200lk fragment, long totalSize) {
            skipQueryParams = true;
            ics200d0 digest = new ics200d0();
            ics200d0 headers = new ics200d0();
            // The fragment's own bytes are hashed, since non-empty data comes first in
            // ComputeHash's source order.
            ComputeHash(fragment, "", false, true, digest);
            headers.c("Content-Range: bytes %lld-%lld/%lld\r\nDigest: sha=%s\r\n",
              new object[] {cuo, cuo + fragment.e() - 1L, totalSize, digest.a()});
            bd(headers.a());
            a7("application/octet-stream");
            hf(resumeUrl.a(), 5, fragment.b(), fragment.e(), true);
            cuo += fragment.e();
        }
        
        /// <summary>
        /// Builds the final URL: queryParams (unless skipQueryParams) and then each name=value pair
        /// already on url are passed to t, and the URL is rebuilt with the parameters in base.z
        /// written as ?name=value&amp;name=value through result.n.
        /// </summary>
        private void BuildUrl(string url, ics200d0 result) {
            result.e(url);
            result.f();
            int queryStart;
            if (!skipQueryParams) {
                for (int i = 0; i < queryParams.a(); i++) {
                    ics200lu extraParam = (ics200lu)(queryParams.c(i));
                    t(extraParam.a(), extraParam.b());
                }
            }

            queryStart = result.b('?');
            if (queryStart > -1) {
                ics200d1 pairs = new ics200d1();
                b(result.d(queryStart + 1), "&", pairs);
                result.a(0, queryStart);
                ics200d0 name = new ics200d0();
                ics200d0 value = new ics200d0();
                for (int i = 0; i < pairs.a(); i++) {
                    name.e(pairs.a(i));
                    int separator = name.b('=');
                    // A pair with no '=' or with '=' as its last character keeps its whole text as
                    // the name with an empty value; a pair starting with '=', such as "=x", is
                    // dropped.
                    if (separator < 0 || separator >= name.d() - 1) {
                        value.c();
                    }
                    else {
                        if (separator <= 0) {
                            continue;
                        }

                        value.e(name.d(separator + 1));
                        name.a(0, separator);
                    }

                    t(name.a(), value.a());
                }
            }
            
            for (int i = 0; i < base.z.a(); i++) {
                ics200lu queryParam = (ics200lu)(base.z.c(i));
                result.a(i > 0 ? '&' : '?');
                result.n(queryParam.a());
                result.a('=');
                result.n(queryParam.b());
            }
        }
        
        /// <summary>
        /// A negative length means the whole body. With omitContentType the content type is saved,
        /// blanked for this call and put back in finally. c5() is skipped while base.aa is set for
        /// an upload, and hs then clears the per-request flags.
        /// </summary>
        protected internal override void hf(string url, int verb, byte[] body, int length, bool handleResponse) {
            if (length < 0) {
                length = body.Length;
            }
            
            ics200d0 fullUrl = new ics200d0();
            ics200d0 savedContentType = new ics200d0();
            try {
                if (omitContentType) {
                    savedContentType.e(dj());
                    a7("");
                }

                BuildUrl(url, fullUrl);
                a6(fullUrl.a());
                a(body, 0, length);
                a(verb, handleResponse);
            } finally {
                if (savedContentType.d() > 0) {
                    a7(savedContentType.a());
                }

                if (!base.aa) {
                    c5();
                }

                c4();
                hs();
            }
        }
        
        /// <summary>
        /// While keepRequestState is set nothing is reset, base.hs included.
        /// </summary>
        protected internal override void hs() {
            if (!keepRequestState) {
                omitContentType = false;
                skipQueryParams = false;
                base.hs();
            }
        }
        
        /// <summary>
        /// Turns an error reply into an ics200ee: the JSON code and message give "Server Error
        /// [code]: message", and the raw reply text is used when parsing fails.
        /// </summary>
        protected internal override void hg(ics200d0 response) {
            ics200d0 message = new ics200d0();
            ba();
            try {
                dpd.b(response.a());
                dpd.ad();
                dpd.c("/json/code");
                message.c("Server Error [%s]", new object[] {a7()});
                if (ah("/json/message")) {
                    message.b(": %s", new object[] {a7()});
                }
            } catch (System.Exception) {
                message.c(response.b());
            }
            
            // Authorization failures throw code 603. A code of trashed formats as Server Error
            // [trashed], which the next test maps to 702, the code c(resourceId, result) catches
            // to retry under /trash; everything else is 600.
            if (message.l("unauthorized") || message.l("invalid_grant") || message.l("access_denied_insufficient_permissions")) {
                throw new ics200ee(603, message.a());
            }

            if (message.l("[trashed]")) {
                throw new ics200ee(702, message.a());
            }

            throw new ics200ee(600, message.a());
        }
        
        /*  @brief Fires a fragment completed event.
         * 
         * @param fragmentNumber The number of the fragment being reported on.
         * @param fragmentCount The total number of fragments to upload.
         * @param interrupt True to cancel future fragment uploads.
         */
        public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
            // events is null when the constructor's obj does not implement IBoxEvents, and the
            // call is then dropped.
            if (events != null)
                events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
        }
        
        /* @brief Reports metadata item information to the calling application.
         * 
         * @param name The metadata item name.
         * @param value The metadata item value.
         * @param valueType The metadata value type.
         * @param containerScope The metadata template's scope.
         * @param containerSchema The metadata template's unique identifier.
         * @param resourceId The resource id of the file or folder containing the metadata.
         */
        public void FireMetadataList(string name, string value, int valueType, string containerScope, string containerSchema, string resourceId) {
            if (events != null)
                events.FireMetadataList(name, value, valueType, containerScope, containerSchema, resourceId);
        }
        
        /* @brief Reports to the calling application information about a resource.
         * 
         * @param id The id of the resource.
         * @param name The name of the resource.
         * @param description The description of the resource.
         * @param resourceType The resource type.
         * @param createdTime 
         * @param modifiedTime
         * @param size
         * @param versionId
         * @param eTag
         * @param hash
         * @param trashed 
         * @param sharedLink
         */
        public void FireResourceList(string id, string name, string description, int resourceType, string createdTime, string modifiedTime, long size, string versionId, string eTag, string hash, bool trashed, string sharedLink) {
            // t() and ParseResourceList call this with each resource's getters in this argument
            // order, which is how those getters map to id, etag, trashed and the other values.
            if (events != null)
                events.FireResourceList(id, name, description, resourceType, createdTime, modifiedTime, size, versionId, eTag, hash, trashed, sharedLink);
        }
    }
}
