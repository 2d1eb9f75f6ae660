/*
 * Exposes Dropbox API v2 file, sharing, account and change-polling operations over an HTTP base
 * class, with options held in fields that ResetState fills, the validating setters change, and the
 * ho settings dispatcher reads and writes by name. Each public operation checks its resource
 * argument through NormalizeResource, builds a JSON argument, sends it to an endpoint and parses
 * the reply into the resources, sharedLinks or account collections, firing ResourceList or
 * SharedLinkList for each parsed item. Paging cursors (resourceMarker, nextChangeMarker,
 * folderListMarker, searchMarker, sharedLinkMarker) are rewritten after every list call, and
 * lastListType decides whether the next page appends or replaces. Uploads go out in one request or
 * through an upload session whose fragments hr sends while it tracks uploadSessionId. The omit*
 * flags apply to a single request and are cleared by hs once hf finishes.
 */
using System;
using nsoftware.core.j2cs;
     
namespace nsoftware.core {
	/// <summary>
	/// Events reach the owner only when the owner implements IDropboxEvents; otherwise the Fire
	/// methods below do nothing.
	/// </summary>
	internal class ics200n1 : ics200m4, IDropboxEvents, ICloudbaseEvents, ISSLEvents {
		private bool allowCopySharedFolders;
		private bool allowFolderDownloads;
		private bool allowOwnershipTransfers;
		/// <summary>
		/// Stays in 0-2 through its setter; values 3 and 4 appear only when parsed from server
		/// replies by ParseLinkVisibility.
		/// </summary>
		private int createLinkVisibility;
		/// <summary>
		/// Chooses the download endpoint in t: 0 plain download or export, 1 thumbnail, 2 preview.
		/// </summary>
		private int downloadType;
		private bool includeDeleted;
		private bool includeMounted;
		/// <summary>
		/// 0 lets ListItems choose the mode from the path form; 1 and 2 force the path or id mode.
		/// </summary>
		private int listRevisionsMode;
		/// <summary>
		/// -1 means no limit; ListItems and u send a limit only when the value is above 0.
		/// </summary>
		private int maxResults;
		private int maxRevisionResults;
		private int maxSearchResults;
		private bool muteFileUploads;
		private bool permanentlyDelete;
		private bool recurseSubfolders;
		private bool renameIfExists;
		private int searchMode;
		private bool searchFileNameOnly;
		private int thumbnailFormat;
		private int thumbnailMode;
		private int thumbnailSize;
		/// <summary>
		/// Null when the owner does not implement IDropboxEvents.
		/// </summary>
		private IDropboxEvents events;
		/// <summary>
		/// These three flags cover one request only; hf reads them and hs clears them, so a caller
		/// must set them right before each request.
		/// </summary>
		private bool omitAuthorization;
		private bool omitContentType;
		private bool omitQueryParams;
		/// <summary>
		/// Type of the previous ListItems call, or -1 after a reset; a continuation appends results
		/// only when it matches the new call's type.
		/// </summary>
		private int lastListType;
		
		private ics200n2 account = new ics200n2();
		private ics200c queryParams = new ics200c();
		private ics200c resources = new ics200c();
		private ics200c sharedLinks = new ics200c();
		/// <summary>
		/// Continuation cursor for the type 0 listing while more pages remain; h keeps it and
		/// nextChangeMarker from both holding values.
		/// </summary>
		private ics200d0 resourceMarker = new ics200d0();
		private ics200d0 createLinkExpiration = new ics200d0();
		private ics200d0 createLinkPassword = new ics200d0();
		private ics200d0 ifRevision = new ics200d0();
		/// <summary>
		/// Cursor handed back after the last page of a type 0 listing or by u; k polls on it, and
		/// ListItems continues from it to list changes.
		/// </summary>
		private ics200d0 nextChangeMarker = new ics200d0();
		private ics200lk resourceData = new ics200lk();
		/// <summary>
		/// Continuation cursor for type 1 listings, kept apart from the other markers.
		/// </summary>
		private ics200d0 folderListMarker = new ics200d0();
		private ics200d0 searchCategories = new ics200d0();
		private ics200d0 searchExtensions = new ics200d0();
		private ics200d0 searchMarker = new ics200d0();
		private ics200d0 sharedLinkMarker = new ics200d0();
		private ics200d0 clientModifiedTime = new ics200d0();
		/// <summary>
		/// Set by hr when a session starts or by the caller to resume one, and cleared after the
		/// session is finished in UploadResource.
		/// </summary>
		private ics200d0 uploadSessionId = new ics200d0();
		/// <summary>
		/// ResetState runs here and again from hq, so a new instance and a reset one start from the
		/// same defaults.
		/// </summary>
		public ics200n1(object owner, object context) : base(owner, context) {
			if (owner is IDropboxEvents) {
				events = (IDropboxEvents)owner;
			}
			ResetState();
		}
		/// <summary>
		/// Puts every option and collection back to its default; includeMounted starts true and
		/// thumbnailSize starts at 1, while the other flags start false.
		/// </summary>
		private void ResetState() {
			allowCopySharedFolders = false;
			allowFolderDownloads = false;
			allowOwnershipTransfers = false;
			createLinkVisibility = 0;
			downloadType = 0;
			omitAuthorization = false;
			omitContentType = false;
			omitQueryParams = false;
			includeDeleted = false;
			includeMounted = true;
			lastListType = -1;
			listRevisionsMode = 0;
			// -1 for all three limits means no limit is sent with the request.
			maxResults = -1;
			maxRevisionResults = -1;
			maxSearchResults = -1;
			muteFileUploads = false;
			permanentlyDelete = false;
			recurseSubfolders = false;
			renameIfExists = false;
			searchMode = 0;
			searchFileNameOnly = false;
			thumbnailFormat = 0;
			thumbnailMode = 0;
			// Size 1 has no case of its own in ThumbnailSizeToString and so reaches the default
			// branch, which gives w64h64.
			thumbnailSize = 1;
			this.a7("application/json");
			account.a();
			resourceMarker.c();
			createLinkExpiration.c();
			createLinkPassword.c();
			ifRevision.c();
			nextChangeMarker.c();
			queryParams.Clear();
			resources.Clear();
			resourceData.d();
			folderListMarker.c();
			searchCategories.c();
			searchExtensions.c();
			searchMarker.c();
			sharedLinks.Clear();
			sharedLinkMarker.c();
			clientModifiedTime.c();
			uploadSessionId.c();
		}
		public ics200n2 j() {
			return account;
		}
		public string l() {
			return resourceMarker.a();
		}
		/// <summary>
		/// Keeps ResourceMarker and NextChangeMarker from both holding a value. Setting one while
		/// the other is set empties the other first. The nested call passes "", so it fails its own
		/// first check and does not recurse back. Trace: ResourceMarker holds "A" and j("B") is
		/// called; l() is set, so h("") empties ResourceMarker, and NextChangeMarker becomes "B".
		/// </summary>
		public void h(string value) {
			if ((b1(value) > 0) && (b1(z()) > 0)) {
				j("");
			}
			resourceMarker.e(value);
		}
		public int n() {
			return createLinkVisibility;
		}
		/// <summary>
		/// Only 0-2 can be requested; error 202 for anything else.
		/// </summary>
		public void a(int value) {
			if ((value < 0) || value > 2) {
				throw new ics200ee(202, "CreateLinkVisibility must be set to 0, 1, or 2.");
			}
			createLinkVisibility = value;
		}
		public int p() {
			return downloadType;
		}
		public void b(int value) {
			if ((value < 0) || value > 2) {
				throw new ics200ee(202, "DownloadType must be set to 0, 1, or 2.");
			}
			downloadType = value;
		}
		public string r() {
			return ifRevision.a();
		}
		/// <summary>
		/// The value must carry the "rev:" prefix that IsRevision checks, so "rev:0123" is accepted
		/// and "0123" throws error 202. ParseResource stores revisions in that same prefixed form.
		/// </summary>
		public void i(string value) {
			if ((b1(value) > 0) && !IsRevision(value)) {
				throw new ics200ee(202, "Invalid revision Id, must start with \"rev:\".");
			}
			ifRevision.e(value);
		}
		public int s() {
			return listRevisionsMode;
		}
		public void c(int value) {
			if ((value < 0) || value > 2) {
				throw new ics200ee(202, "ListRevisionsMode must be set to 0, 1, or 2.");
			}
			listRevisionsMode = value;
		}
		public int u() {
			return maxResults;
		}
		/// <summary>
		/// 0 is rejected; -1 turns the limit off, and 1-2000 are passed on as the list limit.
		/// </summary>
		public void d(int value) {
			if ((value != -1) && ((value < 1) || (value > 2000))) {
				throw new ics200ee(202, "Valid values for MaxResults are -1 or 1-2000 (inclusive).");
			}
			maxResults = value;
		}
		public int w() {
			return maxRevisionResults;
		}
		/// <summary>
		/// -1 or 1-100; ListItems sends the limit for revision listings only when it is above 0.
		/// </summary>
		public void e(int value) {
			if ((value != -1) && ((value < 1) || (value > 100))) {
				throw new ics200ee(202, "Valid values for MaxRevisionResults are -1 or 1-100 (inclusive).");
			}
			maxRevisionResults = value;
		}
		public int y() {
			return maxSearchResults;
		}
		/// <summary>
		/// -1 or 1-1000; ListItems sends max_results for a new search only when it is above 0.
		/// </summary>
		public void f(int value) {
			if ((value != -1) && ((value < 1) || (value > 1000))) {
				throw new ics200ee(202, "Valid values for MaxSearchResults are -1 or 1-1000 (inclusive).");
			}
			maxSearchResults = value;
		}
		public string z() {
			return nextChangeMarker.a();
		}
		/// <summary>
		/// Mirror of h: a value set here empties ResourceMarker first when that marker also holds
		/// one.
		/// </summary>
		public void j(string value) {
			if ((b1(value) > 0) && (b1(l()) > 0)) {
				h("");
			}
			nextChangeMarker.e(value);
		}
		public ics200c ab() {
			return queryParams;
		}
		public bool ac() {
			return renameIfExists;
		}
		/// <summary>
		/// Besides sending autorename, this flag lets an id be the target of a copy or move, and
		/// together with cul it decides between overwrite and add in ab.
		/// </summary>
		public void a(bool value) {
			renameIfExists = value;
		}
		public byte[] ad() {
			return resourceData.b();
		}
		public void a(byte[] value) {
			resourceData.b(value);
		}
		public string ae() {
			return folderListMarker.a();
		}
		/// <summary>
		/// Unlike h and j, this setter clears no other marker.
		/// </summary>
		public void k(string value) {
			folderListMarker.e(value);
		}
		public ics200c af() {
			return resources;
		}
		public string ag() {
			return searchCategories.a();
		}
		public void l(string value) {
			searchCategories.e(value);
		}
		public string ah() {
			return searchExtensions.a();
		}
		public void m(string value) {
			searchExtensions.e(value);
		}
		public int ai() {
			return searchMode;
		}
		/// <summary>
		/// SearchModeToString sends 1 as "deleted" and 0 as "active".
		/// </summary>
		public void g(int value) {
			if ((value < 0) || value > 1) {
				throw new ics200ee(202, "SearchMode must be set to 0 or 1.");
			}
			searchMode = value;
		}
		public string aj() {
			return searchMarker.a();
		}
		public void n(string value) {
			searchMarker.e(value);
		}
		public bool ak() {
			return searchFileNameOnly;
		}
		public void b(bool value) {
			searchFileNameOnly = value;
		}
		public string al() {
			return sharedLinkMarker.a();
		}
		public void o(string value) {
			sharedLinkMarker.e(value);
		}
		public ics200c am() {
			return sharedLinks;
		}
		public int an() {
			return thumbnailFormat;
		}
		/// <summary>
		/// 1 is sent as png and 0 as jpeg.
		/// </summary>
		public void h(int value) {
			if ((value < 0) || value > 1) {
				throw new ics200ee(202, "ThumbnailFormat must be set to 0 or 1");
			}
			thumbnailFormat = value;
		}
		public int ao() {
			return thumbnailMode;
		}
		/// <summary>
		/// 0 strict, 1 bestfit, 2 fitone_bestfit in ThumbnailModeToString.
		/// </summary>
		public void i(int value) {
			if ((value < 0) || value > 2) {
				throw new ics200ee(202, "ThumbnailMode must be set to 0, 1, or 2.");
			}
			thumbnailMode = value;
		}
		public int ap() {
			return thumbnailSize;
		}
		/// <summary>
		/// Index into the sizes in ThumbnailSizeToString; for example 3 is sent as w256h256 and 8
		/// as w2048h1536.
		/// </summary>
		public void j(int value) {
			if ((value < 0) || value > 8) {
				throw new ics200ee(202, "ThumbnailSize must be set to a value in the range 0-8 (inclusive).");
			}
			thumbnailSize = value;
		}
		public string aq() {
			return uploadSessionId.a();
		}
		/// <summary>
		/// Setting a session id before ab with a positive cuo lets UploadResource continue a
		/// session instead of failing with error 609.
		/// </summary>
		public void p(string value) {
			uploadSessionId.e(value);
		}
		/// <summary>
		/// Resets the base class first, then this class's own options.
		/// </summary>
		public override void hq() {
			base.hq();
			ResetState();
		}
		/// <summary>
		/// Settings dispatcher. When setting.c() holds, each branch returns the current value as
		/// text, with booleans as "True" or "False"; otherwise it stores the value taken from the
		/// setting. Integer and revision settings go through the validating setters, so the same
		/// range errors apply. A store returns "", and an unmatched name falls through to the base
		/// class.
		/// </summary>
		protected internal override string ho(ics200ea setting) {
			// The Account* names are handled only when setting.c() holds. In the other case they
			// match no branch of the chain below and go on to base.ho.
			if (setting.a("AccountHomeNamespace") && setting.c()) {
				return account.f();
			}
			if (setting.a("AccountHomePath") && setting.c()) {
				return account.g();
			}
			if (setting.a("AccountRootNamespace") && setting.c()) {
				return account.j();
			}
			if (setting.a("AllowCopySharedFolders")) {
				if (setting.c()) {
					return (allowCopySharedFolders) ? "True" : "False";
				}
				allowCopySharedFolders = setting.g();
			}
			else if (setting.a("AllowFolderDownloads")) {
				if (setting.c()) {
					return (allowFolderDownloads) ? "True" : "False";
				}
				allowFolderDownloads = setting.g();
			}
			else if (setting.a("AllowOwnershipTransfers")) {
				if (setting.c()) {
					return (allowOwnershipTransfers) ? "True" : "False";
				}
				allowOwnershipTransfers = setting.g();
			}
			else if (setting.a("ClientModifiedTime")) {
				if (setting.c()) {
					return clientModifiedTime.a();
				}
				clientModifiedTime.e(setting.e());
			}
			else if (setting.a("CreateLinkExpiration")) {
				if (setting.c()) {
					return createLinkExpiration.a();
				}
				createLinkExpiration.e(setting.e());
			}
			else if (setting.a("CreateLinkPassword")) {
				if (setting.c()) {
					return createLinkPassword.a();
				}
				createLinkPassword.e(setting.e());
			}
			else if (setting.a("CreateLinkVisibility")) {
				if (setting.c()) {
					return "" + n();
				}
				// Routed through the setter so that values outside 0-2 throw error 202 here as
				// well.
				this.a(setting.h());
			}
			else if (setting.a("IfRevision")) {
				if (setting.c()) {
					return r();
				}
				// Goes through i, so a value without "rev:" is rejected.
				i(setting.e());
			}
			else if (setting.a("IncludeDeleted")) {
				if (setting.c()) {
					return (includeDeleted) ? "True" : "False";
				}
				includeDeleted = setting.g();
			}
			else if (setting.a("IncludeMounted")) {
				if (setting.c()) {
					return (includeMounted) ? "True" : "False";
				}
				includeMounted = setting.g();
			}
			else if (setting.a("ListRevisionsMode")) {
				if (setting.c()) {
					return "" + s();
				}
				c(setting.h());
			}
			else if (setting.a("MaxResults")) {
				if (setting.c()) {
					return "" + u();
				}
				d(setting.h());
			}
			else if (setting.a("MaxRevisionResults")) {
				if (setting.c()) {
					return "" + w();
				}
				e(setting.h());
			}
			else if (setting.a("MaxSearchResults")) {
				if (setting.c()) {
					return "" + y();
				}
				f(setting.h());
			}
			else if (setting.a("MuteFileUploads")) {
				if (setting.c()) {
					return (muteFileUploads) ? "True" : "False";
				}
				muteFileUploads = setting.g();
			}
			else if (setting.a("PermanentlyDelete")) {
				if (setting.c()) {
					return (permanentlyDelete) ? "True" : "False";
				}
				permanentlyDelete = setting.g();
			}
			else if (setting.a("RecurseSubfolders")) {
				if (setting.c()) {
					return (recurseSubfolders) ? "True" : "False";
				}
				recurseSubfolders = setting.g();
			}
			else if (setting.a("RenameIfExists")) {
				if (setting.c()) {
					return (ac()) ? "True" : "False";
				}
				this.a(setting.g());
			}
			else if (setting.a("ThumbnailFormat")) {
				if (setting.c()) {
					return "" + an();
				}
				h(setting.h());
			}
			else if (setting.a("ThumbnailMode")) {
				if (setting.c()) {
					return "" + ao();
				}
				i(setting.h());
			}
			else if (setting.a("ThumbnailSize")) {
				if (setting.c()) {
					return "" + ap();
				}
				j(setting.h());
			}
			else {
				return base.ho(setting);
			}
			return "";
		}
		/// <summary>
		/// Stored parameters are added to every request URL by BuildUrl unless omitQueryParams is
		/// set.
		/// </summary>
		public void b(string name, string value) {
			this.a(queryParams, name, value, false);
		}
		/// <summary>
		/// Copies a resource and returns the value found at /json/metadata/id in the reply.
		/// FromResource may be a path or an id but not an id path, and the target may be an id only
		/// when renameIfExists is set.
		/// </summary>
		public string c(string fromResource, string toResourcePath) {
			ics200d0 fromPath = new ics200d0();
			ics200d0 toPath = new ics200d0();
			NormalizeResource("FromResource", fromResource, true, false, true, false, false, fromPath);
			NormalizeResource("ToResourcePath", toResourcePath, true, true, renameIfExists, false, false, toPath);
			CopyOrMove(fromPath.a(), toPath.a(), true);
			this.ae("/json/metadata/id");
			return this.a7();
		}
		/// <summary>
		/// Creates a folder and returns its id. An id path such as "id:abc/New" is first turned
		/// into a plain path by ResolveIdPath, which costs one extra metadata request.
		/// </summary>
		public string q(string newFolderPath) {
			ics200d0 path = new ics200d0();
			NormalizeResource("NewFolderPath", newFolderPath, true, true, false, false, false, path);
			ResolveIdPath(path);
			a9();
			dpc.ae();
			o("path", path.a());
			c("autorename", renameIfExists);
			dpc.af();
			d("https://api.dropboxapi.com/2/files/create_folder_v2", 2, dpc.j());
			this.ae("/json/metadata/id");
			return this.a7();
		}
		/// <summary>
		/// Creates a shared link and returns the URL found at /json/url. Visibility 2 requires
		/// CreateLinkPassword, which is checked before anything is built.
		/// </summary>
		public string r(string resource) {
			ics200d0 buf = new ics200d0();
			NormalizeResource("Resource", resource, true, true, true, false, false, buf);
			if ((createLinkVisibility == 2) && (createLinkPassword.d() == 0)) {
				throw new ics200ee(202, "Must set CreateLinkPassword before calling this method when CreateLinkVisibility is set to 2.");
			}
			a9();
			dpc.ae();
			o("path", buf.a());
			dpc.d("settings");
			dpc.ae();
			VisibilityToString(createLinkVisibility, buf);
			o("requested_visibility", buf.a());
			// buf is reused as scratch; the password is sent only for visibility 2, so a password
			// set for another visibility is ignored.
			buf.e((createLinkVisibility == 2) ? createLinkPassword.a() : "");
			c("link_password", buf.a(), 2);
			c("expires", createLinkExpiration.a(), 2);
			dpc.af();
			dpc.af();
			d("https://api.dropboxapi.com/2/sharing/create_shared_link_with_settings", 2, dpc.j());
			this.ae("/json/url");
			return this.a7();
		}
		/// <summary>
		/// Deletes a resource. PermanentlyDelete picks the endpoint, and IfRevision is passed as
		/// parent_rev.
		/// </summary>
		public void s(string resource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("Resource", resource, true, true, true, false, false, path);
			a9();
			dpc.ae();
			o("path", path.a());
			c("parent_rev", ifRevision.a(), 2);
			dpc.af();
			d(permanentlyDelete ? "https://api.dropboxapi.com/2/files/permanently_delete" : "https://api.dropboxapi.com/2/files/delete_v2", 2, dpc.j());
		}
		/// <summary>
		/// Downloads a resource. The argument may also be a revision, and the resource info comes
		/// from the resources cache when it is there, otherwise from a metadata request. A folder
		/// needs AllowFolderDownloads and is fetched as a zip from its own endpoint, whatever
		/// DownloadType says.
		/// </summary>
		public void t(string resource) {
			ics200d0 buf = new ics200d0();
			NormalizeResource("Resource", resource, true, true, true, true, false, buf);
			ics200n3 info = new ics200n3();
			GetResourceInfo(buf.a(), info);
			bool isFolder = info.o() == 1;
			if (isFolder && !allowFolderDownloads) {
				throw new ics200ee(607, "The AllowDownloadFolders configuration setting must be enabled before attempting to download a folder resource.");
			}
			// The export case applies only to files whose info field checked here is set.
			bool isExport = !isFolder && (b1(info.e()) > 0);
			a9();
			dpc.ae();
			o("path", buf.a());
			// Thumbnail options go into the argument only for files when DownloadType is 1.
			if (!isFolder && downloadType == 1) {
				ThumbnailFormatToString(thumbnailFormat, buf);
				o("format", buf.a());
				ThumbnailModeToString(thumbnailMode, buf);
				o("mode", buf.a());
				ThumbnailSizeToString(thumbnailSize, buf);
				o("size", buf.a());
			}
			dpc.af();
			t("arg", dpc.j());
			if (isFolder) {
				DownloadFrom("https://content.dropboxapi.com/2/files/download_zip", false);
				return;
			}
			// For an export with cuk set and base.w null, the export extension is added to cuk
			// unless cuk already ends with it, and the result is passed to hv.
			if ((isExport && (cuk.a() > 0)) && (base.w == null)) {
				ics200d0 extension = new ics200d0();
				ics200d0 fileName = new ics200d0();
				extension.e(".");
				extension.d(info.e());
				extension.g();
				fileName.e(cuk.d());
				fileName.g();
				if (!fileName.h(extension.a())) {
					cuk.b(".");
					cuk.b(info.e());
					this.hv(cuk);
				}
			}
			// Resume is allowed only for a plain download; exports, thumbnails and previews always
			// start from the beginning.
			switch (downloadType) {
				case 0:
					DownloadFrom(isExport ? "https://content.dropboxapi.com/2/files/export" : "https://content.dropboxapi.com/2/files/download", !isExport);
					break;
				case 1:
					DownloadFrom("https://content.dropboxapi.com/2/files/get_thumbnail", false);
					break;
				case 2:
					DownloadFrom("https://content.dropboxapi.com/2/files/get_preview", false);
					break;
			}
		}
		/// <summary>
		/// Loads account details and then space usage into account, which is cleared first so no
		/// fields are left from an earlier call.
		/// </summary>
		public void ar() {
			try {
				// While base.aa is set, hf skips its c5 call between the two requests; the finally
				// block turns it off again even if either request fails.
				base.aa = true;
				c5();
				account.a();
				omitContentType = true;
				d("https://api.dropboxapi.com/2/users/get_current_account", 2, "");
				ParseAccount(account);
				// Set again because hs clears the per-request flags after the first request.
				omitContentType = true;
				d("https://api.dropboxapi.com/2/users/get_space_usage", 2, "");
				ParseSpaceUsage(account);
			}
			finally {
				base.aa = false;
			}
		}
		/// <summary>
		/// Asks for the newest cursor of a folder and stores it through j, which also empties
		/// ResourceMarker. A reply without /json/cursor leaves NextChangeMarker empty.
		/// </summary>
		public void u(string folderResource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("FolderResource", folderResource, true, true, true, false, true, path);
			ics200d0 url = new ics200d0();
			url.e("https://api.dropboxapi.com/2/files/list_folder");
			url.d("/get_latest_cursor");
			a9();
			dpc.ae();
			o("path", path.a());
			c("recursive", recurseSubfolders);
			c("include_deleted", includeDeleted);
			c("include_mounted_folders", includeMounted);
			if (maxResults > 0) {
				b("limit", maxResults);
			}
			dpc.af();
			d(url.a(), 2, dpc.j());
			j(ah("/json/cursor") ? a7() : "");
		}
		/// <summary>
		/// Gets metadata for one resource. It replaces the whole resources collection with that
		/// item and fires a single ResourceList event.
		/// </summary>
		public void v(string resource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("Resource", resource, true, true, true, true, false, path);
			ics200n3 info = new ics200n3();
			c(path.a(), info);
			resources.Clear();
			resources.Add(info);
			FireResourceList(info.g(), info.i(), info.k(), info.o(), info.h(), info.n(), info.b(), info.l(), info.f(), info.d());
		}
		/// <summary>
		/// The four list entry points differ only in the list type passed to ListItems: 0 here, 1
		/// in x, 2 in y and 3 in f.
		/// </summary>
		public void w(string folderResource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("FolderResource", folderResource, true, true, true, false, true, path);
			ListItems(0, path.a(), "");
		}
		public void x(string folderResource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("FolderResource", folderResource, true, true, true, false, true, path);
			ListItems(1, path.a(), "");
		}
		/// <summary>
		/// An empty argument is refused here because a revision listing needs a file.
		/// </summary>
		public void y(string fileResource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("FileResource", fileResource, true, true, true, false, false, path);
			ListItems(2, path.a(), "");
		}
		/// <summary>
		/// Lists shared links. A stored SharedLinkMarker takes priority over the path, and with
		/// neither the request goes without a body or content type. Results append to sharedLinks
		/// only when cub is set and a marker was used.
		/// </summary>
		public void z(string resource) {
			ics200d0 path = new ics200d0();
			NormalizeResource("Resource", resource, true, true, true, false, true, path);
			a9();
			if (sharedLinkMarker.d() > 0) {
				dpc.ae();
				o("cursor", sharedLinkMarker.a());
				dpc.af();
			}
			else if (path.d() > 0) {
				dpc.ae();
				o("path", path.a());
				dpc.af();
			}
			else {
				omitContentType = true;
			}
			d("https://api.dropboxapi.com/2/sharing/list_shared_links", 2, dpc.j());
			if ((!cub || (sharedLinkMarker.d() == 0))) {
				sharedLinks.Clear();
			}
			ParseSharedLinks();
			// The marker is kept only while /json/has_more is true, so after the last page the
			// next call starts over.
			o(ah("/json/has_more") && bb() && ah("/json/cursor") ? a7() : "");
		}
		/// <summary>
		/// Moves a resource; same argument rules as the copy, but it sends allow_ownership_transfer
		/// instead of allow_shared_folder.
		/// </summary>
		public void d(string fromResource, string toResourcePath) {
			ics200d0 fromPath = new ics200d0();
			ics200d0 toPath = new ics200d0();
			NormalizeResource("FromResource", fromResource, true, false, true, false, false, fromPath);
			NormalizeResource("ToResourcePath", toResourcePath, true, true, renameIfExists, false, false, toPath);
			CopyOrMove(fromPath.a(), toPath.a(), false);
		}
		/// <summary>
		/// Restores a file revision to a path and returns the value at /json/id. Revision must be
		/// in the "rev:" form, and the target must be a plain path, not an id.
		/// </summary>
		public string e(string revision, string toResourcePath) {
			ics200d0 rev = new ics200d0();
			ics200d0 path = new ics200d0();
			NormalizeResource("Revision", revision, false, false, false, true, false, rev);
			NormalizeResource("ToResourcePath", toResourcePath, true, false, false, false, false, path);
			rev.c(4);
			a9();
			dpc.ae();
			o("rev", rev.a());
			o("path", path.a());
			dpc.af();
			d("https://api.dropboxapi.com/2/files/restore", 2, dpc.j());
			this.ae("/json/id");
			return this.a7();
		}
		/// <summary>
		/// Revokes a shared link given by its URL; nothing is read from the reply.
		/// </summary>
		public void aa(string sharedLink) {
			v(sharedLink, "Invalid value provided for SharedLink.");
			a9();
			dpc.ae();
			o("url", sharedLink);
			dpc.af();
			a("https://api.dropboxapi.com/2/sharing/revoke_shared_link", 2, dpc.j(), false);
		}
		public void f(string folderResource, string query) {
			ics200d0 path = new ics200d0();
			NormalizeResource("FolderResource", folderResource, true, true, true, false, true, path);
			ListItems(3, path.a(), query);
		}
		/// <summary>
		/// Sends a custom request under the API base URL. A path without a leading slash gets one,
		/// so "files/get_metadata" becomes "&lt;base&gt;/files/get_metadata". An empty body also
		/// drops the content type.
		/// </summary>
		public void a(string httpMethod, string requestPath, string body) {
			int method = f(httpMethod, 2);
			if ((method != 1) && (method != 2)) {
				throw new ics200ee(202, "HttpMethod must be GET or POST.");
			}
			if (b1(requestPath) == 0) {
				throw new ics200ee(202, "RequestPath must not be empty.");
			}
			ics200d0 url = new ics200d0();
			url.e("https://api.dropboxapi.com/2");
			if (requestPath[0] != '/') {
				url.a('/');
			}
			url.d(requestPath);
			if (b1(body) == 0) {
				omitContentType = true;
			}
			a(false, -1L, false);
			a(url.a(), method, body, false);
			a(resourceData, false);
			// The reply is passed to hh only when a8() holds.
			if (a8()) {
				ics200d0 response = new ics200d0();
				h(response);
				hh(response);
			}
		}
		/// <summary>
		/// Uploads a file and returns the value at /json/id. The mode is "update" when IfRevision
		/// is set, "overwrite" when not renaming and cul holds, and "add" otherwise. In add mode
		/// the target must be a path.
		/// </summary>
		public string ab(string newFileResource) {
			ics200d0 mode = new ics200d0();
			if (ifRevision.d() > 0) {
				mode.e("update");
			}
			else if ((!renameIfExists && cul)) {
				mode.e("overwrite");
			}
			else {
				mode.e("add");
			}
			ics200d0 path = new ics200d0();
			NormalizeResource("NewFileResource", newFileResource, true, true, !mode.f("add"), false, false, path);
			UploadResource(path.a(), mode.a());
			this.ae("/json/id");
			return this.a7();
		}
		/// <summary>
		/// Long-polls NextChangeMarker and returns whether /json/changes is true. The polling
		/// request is sent without an authorization header.
		/// </summary>
		public bool k(int timeout) {
			if ((timeout < 30) || timeout > 480) {
				throw new ics200ee(202, "Timeout must be a value in the range 30-480 (inclusive).");
			}
			if (nextChangeMarker.d() == 0) {
				throw new ics200ee(202, "NextChangeMarker must be populated before calling this method.");
			}
			a9();
			dpc.ae();
			o("cursor", nextChangeMarker.a());
			b("timeout", timeout);
			dpc.af();
			bool changed = false;
			int oldTimeout = f5();
			try {
				// Waits 90 seconds longer than the server-side timeout, so 480 becomes 570. The
				// previous value is restored in finally.
				cx(timeout + 90);
				omitAuthorization = true;
				d("https://notify.dropboxapi.com/2/files/list_folder/longpoll", 2, dpc.j());
				changed = ah("/json/changes") && bb();
			}
			finally {
				cx(oldTimeout);
			}
			return changed;
		}
		/// <summary>
		/// Builds the upload argument. For a resumable upload (size above 0 with cur) it wraps the
		/// commit info under a cursor holding the session id and the total size as offset. Update
		/// mode nests the revision under "mode".
		/// </summary>
		private void BuildUploadArg(string path, string mode, long size, ics200d0 result) {
			a9();
			dpc.ae();
			if ((size > 0L) && cur) {
				if (uploadSessionId.d() == 0) {
					throw new ics200ee(508, "UploadSessionId must be set before attempting to commit a resumable upload.");
				}
				dpc.d("cursor");
				dpc.ae();
				o("session_id", uploadSessionId.a());
				b("offset", size);
				dpc.af();
				dpc.d("commit");
				dpc.ae();
			}
			o("path", path);
			if (ab(mode, "update") == 0) {
				dpc.d("mode");
				dpc.ae();
				o(".tag", mode);
				o("update", ifRevision.a());
				dpc.af();
			}
			else {
				o("mode", mode);
			}
			c("autorename", renameIfExists);
			c("client_modified", clientModifiedTime.a(), 2);
			c("mute", muteFileUploads);
			dpc.af();
			// Closes the extra commit object opened above, which only the resumable case opens.
			if ((size > 0L) && cur) {
				dpc.af();
			}
			result.e(dpc.j());
		}
		/// <summary>
		/// Turns a resource argument into request form or throws error 604 naming the parameter. A
		/// trailing '/' is dropped first, then empty, id path, id or revision forms are accepted as
		/// they are if allowed. Otherwise it is tried as a path, with '/' added in front. Examples:
		/// "docs/" becomes "/docs"; "/" becomes "" and passes only when allowEmpty is true;
		/// "id:abc/x" without allowIdPath becomes "/id:abc/x", which IsPath rejects.
		/// </summary>
		private void NormalizeResource(string paramName, string value, bool allowPath, bool allowIdPath, bool allowId, bool allowRevision, bool allowEmpty, ics200d0 result) {
			ics200d0 input = new ics200d0();
			input.e(value);
			if ((input.d() > 0) && (input.f(input.d() - 1) == '/')) {
				input.a(0, input.d() - 1);
			}
			// && binds tighter than ||, so allowEmpty applies only to the empty-value test.
			if (allowEmpty && (input.d() == 0) || (allowIdPath && IsIdPath(input.a())) || (allowId && IsId(input.a())) || (allowRevision && IsRevision(input.a()))) {
				result.e(input.a());
				return;
			}
			if (allowPath && (input.d() > 0)) {
				if (input.f(0) != '/') {
					result.e("/");
				}
				result.d(input.a());
				if (IsPath(result.a())) {
					return;
				}
				result.c();
			}
			input.c("Invalid value \"%s\" provided for the '%s' parameter.", new object[]{value, paramName});
			throw new ics200ee(604, input.a());
		}
		/// <summary>
		/// Shared by copy and move; only the endpoint and the allow_* flag sent differ.
		/// </summary>
		private void CopyOrMove(string fromPath, string toPath, bool copy) {
			a9();
			dpc.ae();
			o("from_path", fromPath);
			o("to_path", toPath);
			c("autorename", renameIfExists);
			c(copy ? "allow_shared_folder" : "allow_ownership_transfer", copy ? allowCopySharedFolders : allowOwnershipTransfers);
			dpc.af();
			d(copy ? "https://api.dropboxapi.com/2/files/copy_v2" : "https://api.dropboxapi.com/2/files/move_v2", 2, dpc.j());
		}
		/// <summary>
		/// Downloads from url into resourceData. When cuo is above 0, a Range header starting at
		/// that byte is added; with cuo of 1024 it reads "Range: bytes=1024-". The original headers
		/// are put back in finally, even if the request fails.
		/// </summary>
		private void DownloadFrom(string url, bool allowResume) {
			ics200d0 headers = new ics200d0();
			ics200d0 savedHeaders = new ics200d0();
			savedHeaders.e(dw());
			try {
				l(allowResume);
				if (cuo > 0) {
					headers.e(dw());
					savedHeaders.e(dw());
					// Adds a line break before the Range line when the existing headers do not
					// already end with one.
					if (((headers.d() > 0) && !headers.h("\r\n"))) {
						headers.d("\r\n");
					}
					headers.d("Range: bytes=");
					headers.b(cuo);
					headers.d("-\r\n");
					bd(headers.a());
				}
				omitContentType = true;
				m(allowResume);
				a(url, 2, "", false);
			}
			finally {
				bd(savedHeaders.a());
				c2();
			}
			a(resourceData, allowResume);
		}
		/// <summary>
		/// Looks through resources for an item whose id, path or revision matches key, the same
		/// fields FireResourceList passes. An empty key returns null without searching.
		/// </summary>
		private ics200n3 FindCachedResource(string key) {
			if (b1(key) == 0) {
				return null;
			}
			for (int i = 0; i < resources.a(); i++) {
				ics200n3 item = (ics200n3)resources.c(i);
				if ((ab(key, item.g()) == 0) || (ac(key, item.k()) == 0) || (ab(key, item.l()) == 0)) {
					return item;
				}
			}
			return null;
		}
		/// <summary>
		/// A cache hit copies the cached item into info and avoids a metadata request.
		/// </summary>
		private void GetResourceInfo(string path, ics200n3 info) {
			ics200n3 cached = FindCachedResource(path);
			if (cached != null) {
				info.a(cached);
				return;
			}
			c(path, info);
		}
		/// <summary>
		/// "basic" is 0, "pro" is 1, and any other tag is 2.
		/// </summary>
		private int ParseAccountType(string value) {
			if (ab(value, "basic") == 0) {
				return 0;
			}
			else if (ab(value, "pro") == 0) {
				return 1;
			}
			return 2;
		}
		/// <summary>
		/// Any tag other than the four named gives 4, which VisibilityToString writes as
		/// shared_folder_only.
		/// </summary>
		private int ParseLinkVisibility(string value) {
			if (ab(value, "public") == 0) {
				return 0;
			}
			else if (ab(value, "team_only") == 0) {
				return 1;
			}
			else if (ab(value, "password") == 0) {
				return 2;
			}
			else if (ab(value, "team_and_password") == 0) {
				return 3;
			}
			else {
				return 4;
			}
		}
		private void VisibilityToString(int visibility, ics200d0 result) {
			switch (visibility) {
				case 1:
					result.e("team_only");
					break;
				case 2:
					result.e("password");
					break;
				case 3:
					result.e("team_and_password");
					break;
				case 4:
					result.e("shared_folder_only");
					break;
				default:
					result.e("public");
					break;
			}
		}
		/// <summary>
		/// Only 1 and 2 are valid; ListItems always picks one of them, so error 508 is not reached
		/// from there.
		/// </summary>
		private void RevisionsModeToString(int mode, ics200d0 result) {
			if (mode == 1) {
				result.e("path");
			}
			else if (mode == 2) {
				result.e("id");
			}
			else {
				throw new ics200ee(508, "Invalid list revisions mode.");
			}
		}
		private void SearchModeToString(int mode, ics200d0 result) {
			if (mode == 1) {
				result.e("deleted");
			}
			else {
				result.e("active");
			}
		}
		/// <summary>
		/// Fetches metadata for one path, with deleted items included when IncludeDeleted is set,
		/// and parses the reply root into info.
		/// </summary>
		protected internal void c(string path, ics200n3 info) {
			a9();
			dpc.ae();
			o("path", path);
			c("include_deleted", includeDeleted);
			dpc.af();
			d("https://api.dropboxapi.com/2/files/get_metadata", 2, dpc.j());
			ParseResource("/json", info);
		}
		private void ThumbnailFormatToString(int format, ics200d0 result) {
			if (format == 1) {
				result.e("png");
			}
			else {
				result.e("jpeg");
			}
		}
		private void ThumbnailModeToString(int mode, ics200d0 result) {
			switch (mode) {
				case 1:
					result.e("bestfit");
					break;
				case 2:
					result.e("fitone_bestfit");
					break;
				default:
					result.e("strict");
					break;
			}
		}
		private void ThumbnailSizeToString(int size, ics200d0 result) {
			switch (size) {
				case 0:
					result.e("w32h32");
					break;
				case 2:
					result.e("w128h128");
					break;
				case 3:
					result.e("w256h256");
					break;
				case 4:
					result.e("w480h320");
					break;
				case 5:
					result.e("w640h480");
					break;
				case 6:
					result.e("w960h640");
					break;
				case 7:
					result.e("w1024h768");
					break;
				case 8:
					result.e("w2048h1536");
					break;
				default:
					result.e("w64h64");
					break;
			}
		}
		/// <summary>
		/// True for "" or for a value longer than one character that starts with '/' and has no
		/// "id:" anywhere, so "/" alone is false.
		/// </summary>
		private bool IsPath(string value) {
			int length = b1(value);
			return ((length == 0) || ((length > 1) && (e("/", value, 1) == 0) && !value.Contains("id:")));
		}
		/// <summary>
		/// Needs "id:" at the start, more than 6 characters, and a '/' at index 4 or later; IndexOf
		/// from 4 returns -1 or at least 4. For example "id:abc/x" passes.
		/// </summary>
		private bool IsIdPath(string value) {
			return ((b1(value) > 6) && (e("id:", value, 3) == 0) && !(value.IndexOf('/', 4) < 4));
		}
		/// <summary>
		/// "id:" followed by at least one character and no '/' at all.
		/// </summary>
		private bool IsId(string value) {
			return ((b1(value) > 3) && (e("id:", value, 3) == 0) && (value.IndexOf('/') == -1));
		}
		/// <summary>
		/// "rev:" followed by at least one character.
		/// </summary>
		private bool IsRevision(string value) {
			return ((b1(value) > 4) && (e("rev:", value, 4) == 0));
		}
		/// <summary>
		/// Runs one listing request: 0 folder contents or changes, 1 a second folder listing with
		/// its own cursor, 2 revisions, 3 search. A stored cursor for the type turns the call into
		/// a continuation, and the path is then not sent.
		/// </summary>
		private void ListItems(int listType, string path, string query) {
			ics200d0 url = new ics200d0();
			ics200d0 mode = new ics200d0();
			bool isContinuation = false;
			a9();
			dpc.ae();
			switch (listType) {
				case 0:
				case 1:
					ics200d0 marker = new ics200d0();
					if (listType == 1) {
						isContinuation = folderListMarker.d() > 0;
						marker.a(folderListMarker);
					}
					else {
						isContinuation = resourceMarker.d() > 0;
						// With no ResourceMarker, NextChangeMarker is used; the request then
						// continues but isContinuation stays false, so the results replace
						// resources.
						marker.a(isContinuation ? resourceMarker : nextChangeMarker);
					}
					url.e("https://api.dropboxapi.com/2/files/list_folder");
					if (marker.d() > 0) {
						url.d("/continue");
						o("cursor", marker.a());
					}
					else {
						o("path", path);
						c("recursive", recurseSubfolders);
						c("include_deleted", includeDeleted);
						c("include_mounted_folders", includeMounted);
						if (maxResults > 0) {
							b("limit", maxResults);
						}
					}
					break;
				case 2:
					// With ListRevisionsMode 0 the mode follows the path form: "id:abc" gives 2
					// ("id") and "/a.txt" gives 1 ("path").
					int revisionsMode = (listRevisionsMode != 0) ? listRevisionsMode : (IsId(path) ? 2 : 1);
					url.e("https://api.dropboxapi.com/2/files/list_revisions");
					RevisionsModeToString(revisionsMode, mode);
					o("path", path);
					o("mode", mode.a());
					if (maxRevisionResults > 0) {
						b("limit", maxRevisionResults);
					}
					break;
				case 3:
					if (searchMarker.d() > 0) {
						isContinuation = true;
						url.e("https://api.dropboxapi.com/2/files/search/continue_v2");
						o("cursor", searchMarker.a());
					}
					else {
						ics200d1 values = new ics200d1();
						url.e("https://api.dropboxapi.com/2/files/search_v2");
						o("query", query);
						dpc.d("options");
						dpc.ae();
						c("path", path, 2);
						SearchModeToString(searchMode, mode);
						o("file_status", mode.a());
						c("filename_only", searchFileNameOnly);
						// Categories and extensions are comma-separated lists; values is filled
						// again for each list.
						b(searchCategories.a(), ",", values);
						b("file_categories", values, 2);
						b(searchExtensions.a(), ",", values);
						b("file_extensions", values, 2);
						if (maxSearchResults > 0) {
							b("max_results", maxSearchResults);
						}
						dpc.af();
					}
					break;
				default:
					break;
			}
			dpc.af();
			d(url.a(), 2, dpc.j());
			// Results append only when cub is set, this type matches the previous call and a
			// cursor was used; any other case starts a fresh collection.
			if ((!cub || (lastListType != listType) || !isContinuation)) {
				resources.Clear();
			}
			ParseResourceList();
			// Revision listings store no cursor.
			if (listType != 2) {
				bool hasMore = ah("/json/has_more") && bb();
				switch (listType) {
					case 0:
						// For type 0 a page with more to come stores the cursor in ResourceMarker,
						// and the last page stores it in NextChangeMarker, through h and j, which
						// keep the two exclusive.
						h(hasMore && ah("/json/cursor") ? a7() : "");
						j(!hasMore && ah("/json/cursor") ? a7() : "");
						break;
					case 1:
						k(hasMore && ah("/json/cursor") ? a7() : "");
						break;
					case 3:
						n(hasMore && ah("/json/cursor") ? a7() : "");
						break;
				}
			}
			lastListType = listType;
		}
		/// <summary>
		/// Each account field is set only when its node is in the reply; ar clears account first.
		/// </summary>
		private void ParseAccount(ics200n2 info) {
			if (ah("/json/country")) {
				info.a(a7());
			}
			if (ah("/json/name/display_name")) {
				info.b(a7());
			}
			if (ah("/json/email")) {
				info.c(a7());
			}
			if (ah("/json/name/given_name")) {
				info.d(a7());
			}
			if (ah("/json/root_info/home_path")) {
				info.f(a7());
			}
			if (ah("/json/root_info/home_namespace_id")) {
				info.e(a7());
			}
			if (ah("/json/account_id")) {
				info.g(a7());
			}
			if (ah("/json/name/surname")) {
				info.h(a7());
			}
			if (ah("/json/root_info/root_namespace_id")) {
				info.i(a7());
			}
			if (ah("/json/team/id")) {
				info.j(a7());
			}
			if (ah("/json/team_member_id")) {
				info.k(a7());
			}
			if (ah("/json/team/name")) {
				info.l(a7());
			}
			if (ah("/json/account_type/.tag")) {
				info.a(ParseAccountType(a7()));
			}
		}
		/// <summary>
		/// Reads space usage. An "individual" allocation yields a single allocated value; a team
		/// allocation fills several fields and copies one into another when the first reads 0.
		/// </summary>
		private void ParseSpaceUsage(ics200n2 info) {
			if (ah("/json/used")) {
				info.d(bd());
			}
			ae("/json/allocation/.tag");
			if (ab("individual", a7()) == 0) {
				if (ah("/json/allocation/allocated")) {
					info.c(bd());
				}
			}
			else {
				if (ah("/json/allocation/allocated")) {
					info.a(bd());
				}
				if (ah("/json/allocation/used")) {
					info.b(bd());
				}
				if (ah("/json/allocation/user_within_team_space_allocated")) {
					info.c(bd());
				}
				if (info.p() == 0) {
					info.c(info.n());
				}
			}
		}
		/// <summary>
		/// Parses listing or search replies. Search results carry their metadata two levels deeper
		/// under /json/matches, and item indexes start at 1. A top-level is_deleted marks every
		/// item in the reply.
		/// </summary>
		private void ParseResourceList() {
			ics200d0 xpath = new ics200d0();
			bool isDeleted = ah("/json/is_deleted") && bb();
			bool isSearch = ah("/json/matches");
			if (!isSearch) {
				ae("/json/entries");
			}
			for (int count = a2(), i = 1; i <= count; i++) {
				ics200n3 item = new ics200n3();
				xpath.c(isSearch ? "/json/matches/[%d]/metadata/metadata" : "/json/entries/[%d]", new object[]{i});
				ParseResource(xpath.a(), item);
				if (isDeleted) {
					item.a(true);
				}
				resources.Add(item);
				FireResourceList(item.g(), item.i(), item.k(), item.o(), item.h(), item.n(), item.b(), item.l(), item.f(), item.d());
			}
		}
		/// <summary>
		/// Fills info from the node at xpath. The ".tag" decides deleted and folder state, and a
		/// missing tag counts as a file.
		/// </summary>
		private void ParseResource(string xpath, ics200n3 info) {
			ics200d0 tag = new ics200d0();
			bool isFile = true;
			if ((q(xpath, "/.tag") ? 1 : 0) != 0) {
				tag.e(a7());
				info.a(tag.f("deleted"));
				isFile = !tag.f("folder");
			}
			info.b(isFile ? 0 : 1);
			if ((q(xpath, "/name") ? 1 : 0) != 0) {
				info.f(a7());
			}
			if ((q(xpath, "/path_lower") ? 1 : 0) != 0) {
				info.h(a7());
			}
			if (info.d()) {
				return;
			}
			if ((q(xpath, "/id") ? 1 : 0) != 0) {
				info.d(a7());
			}
			info.a(0);
			// Access type defaults to 0 and is then 2 for a traverse-only folder, 3 for a
			// no-access folder, or 1 when read-only.
			if ((q(xpath, "/sharing_info") ? 1 : 0) != 0) {
				if (!isFile && (q(xpath, "/sharing_info/traverse_only") && bb())) {
					info.a(2);
				}
				else if ((!isFile && q(xpath, "/sharing_info/no_access") && bb())) {
					info.a(3);
				}
				else if ((q(xpath, "/sharing_info/read_only") && bb())) {
					info.a(1);
				}
				if ((!isFile && (q(xpath, "/sharing_info/shared_folder_id") ? 1 : 0) != 0)) {
					info.j(a7());
				}
				if ((q(xpath, "/sharing_info/parent_shared_folder_id") ? 1 : 0) != 0) {
					info.g(a7());
				}
			}
			if (isFile) {
				if ((q(xpath, "/client_modified") ? 1 : 0) != 0) {
					info.a(a7());
				}
				if ((q(xpath, "/export_info/export_as") ? 1 : 0) != 0) {
					info.b(a7());
				}
				if ((q(xpath, "/content_hash") ? 1 : 0) != 0) {
					info.c(a7());
				}
				if ((q(xpath, "/server_modified") ? 1 : 0) != 0) {
					info.e(a7());
				}
				if ((q(xpath, "/rev") ? 1 : 0) != 0) {
					// Stored with the "rev:" prefix so it can be passed straight to IfRevision or
					// the restore call; a bare prefix with nothing after it is not stored.
					tag.e("rev:");
					tag.d(a7());
					if (tag.d() > 4) {
						info.i(tag.a());
					}
				}
				if ((q(xpath, "/size") ? 1 : 0) != 0) {
					info.a(bd());
				}
			}
		}
		/// <summary>
		/// Adds parsed links to sharedLinks without clearing it, since z decides about clearing,
		/// and fires SharedLinkList for each.
		/// </summary>
		private void ParseSharedLinks() {
			ics200d0 xpath = new ics200d0();
			ae("/json/links");
			for (int count = a2(), i = 1; i <= count; i++) {
				ics200n4 link = new ics200n4();
				xpath.c("/json/links/[%d]", new object[]{i});
				ParseSharedLink(xpath.a(), link);
				sharedLinks.Add(link);
				FireSharedLinkList(link.h(), link.e(), link.d(), link.f(), link.g(), link.i(), link.c());
			}
		}
		/// <summary>
		/// A link without ".tag" throws error 600; "file" gives type 0 and any other tag gives 1.
		/// </summary>
		private void ParseSharedLink(string xpath, ics200n4 link) {
			if (!q(xpath, "/.tag")) {
				throw new ics200ee(600, "Cannot parse shared link.");
			}
			link.a((ab("file", a7()) == 0) ? 0 : 1);
			if (q(xpath, "/link_permissions/can_revoke")) {
				link.a(bb());
			}
			if (q(xpath, "/expires")) {
				link.a(a7());
			}
			if (q(xpath, "/id")) {
				link.b(a7());
			}
			if (q(xpath, "/name")) {
				link.c(a7());
			}
			if (q(xpath, "/path_lower")) {
				link.d(a7());
			}
			if (q(xpath, "/url")) {
				link.e(a7());
			}
			if (q(xpath, "/link_permissions/resolved_visibility/.tag")) {
				link.b(ParseLinkVisibility(a7()));
			}
		}
		/// <summary>
		/// Turns an id path into a plain path: "id:abc/New" gets the metadata of "id:abc", and that
		/// id part is then replaced by the folder's path, giving for example "/Docs/New". Any other
		/// value is left as it is.
		/// </summary>
		private void ResolveIdPath(ics200d0 path) {
			if (!IsIdPath(path.a())) {
				return;
			}
			ics200d0 idPart = new ics200d0();
			ics200n3 info = new ics200n3();
			idPart.e(path.a());
			idPart.a(0, idPart.b('/'));
			c(idPart.a(), info);
			path.c(idPart.a(), info.k());
		}
		/// <summary>
		/// Sends the upload either as one request or through an upload session. Resuming (cur with
		/// cuo above 0) needs UploadSessionId, or error 609 is thrown. Content type, headers and
		/// fragment size are saved and restored around the send, and any temporary file is removed
		/// in finally.
		/// </summary>
		private void UploadResource(string path, string mode) {
			if (cur && (cuo > 0) && (uploadSessionId.d() == 0)) {
				throw new ics200ee(609, "UploadSessionId must be set before attempting to resume an upload.");
			}
			c0();
			ics200d0 tempFile = new ics200d0();
			bool usesTempFile = false;
			long size = base.a(resourceData);
			if ((size > 0) || (base.x != null)) {
				if (cv()) {
					f(tempFile);
					a(tempFile.a(), true, resourceData, base.x);
					usesTempFile = true;
					size = ar(tempFile.a());
				}
			}
			ics200d0 savedContentType = new ics200d0();
			ics200d0 savedHeaders = new ics200d0();
			int savedFragmentSize = d0();
			try {
				savedContentType.e(dj());
				savedHeaders.e(dw());
				c5();
				a7("application/octet-stream");
				base.aa = true;
				ics200d0 arg = new ics200d0();
				// Resumable path: the data goes out in fragments through hr, then the session is
				// finished with the commit argument and UploadSessionId is cleared.
				if ((size > 0) && cur) {
					r(0);
					a(size, resourceData, tempFile.a());
					BuildUploadArg(path, mode, size, arg);
					t("arg", arg.a());
					d("https://content.dropboxapi.com/2/files/upload_session/finish", 2, "");
					uploadSessionId.c();
				}
				else {
					BuildUploadArg(path, mode, size, arg);
					t("arg", arg.a());
					UploadSimple(size, tempFile.a());
				}
			}
			finally {
				if (usesTempFile) {
					aq(tempFile.a());
				}
				a7(savedContentType.a());
				bd(savedHeaders.a());
				r(savedFragmentSize);
				base.aa = false;
				hs();
			}
		}
		private void UploadSimple(long size, string tempFile) {
			try {
				base.f(size);
				if (@as(tempFile)) {
					hf("https://content.dropboxapi.com/2/files/upload", 2, resourceData.b(), resourceData.e(), true);
				}
				else {
					d("https://content.dropboxapi.com/2/files/upload", 2, "");
				}
			}
			finally {
				c3();
			}
		}
		/// <summary>
		/// Sends one upload fragment. With no session id the fragment opens a session and the id is
		/// taken from /json/session_id, with error 600 if it is missing. Later fragments are
		/// appended with a cursor holding the session id and cuo as offset. Example: a first
		/// 1000-byte fragment opens the session and moves cuo from 0 to 1000, so the second is sent
		/// at offset 1000.
		/// </summary>
		protected internal override void hr(ics200lk fragment, long offset) {
			bool isStart = uploadSessionId.d() == 0;
			if (!isStart) {
				ics200d0 arg = new ics200d0();
				arg.c("{\"cursor\":{\"session_id\":\"%s\",\"offset\":%lld}}", new object[]{uploadSessionId.a(), cuo});
				t("arg", arg.a());
			}
			hf(isStart ? "https://content.dropboxapi.com/2/files/upload_session/start" : "https://content.dropboxapi.com/2/files/upload_session/append_v2", 2, fragment.b(), fragment.e(), isStart);
			if (isStart) {
				if (!ah("/json/session_id")) {
					throw new ics200ee(600, "Failed to create upload session.");
				}
				uploadSessionId.e(a7());
			}
			cuo += fragment.e();
		}

		/// <summary>
		/// Builds the request URL. Stored query parameters and any query already in url are passed
		/// to t, the query is cut off url, and the parameters in base.z are then added back with
		/// '?' before the first and '&amp;' between them. omitQueryParams skips all of this.
		/// </summary>
		private void BuildUrl(string url, ics200d0 result) {
			result.e(url);
			result.f();
			if (omitQueryParams) {
				return;
			}
			int queryIndex;
			for (int i = 0; i < queryParams.a(); i++) {
				ics200lu param = (ics200lu)queryParams.c(i);
				t(param.a(), param.b());
			}
			queryIndex = result.b('?');
			if (queryIndex > -1) {
				ics200d1 pairs = new ics200d1();
				b(result.d(queryIndex + 1), "&", pairs);
				result.a(0, queryIndex);
				ics200d0 name = new ics200d0();
				ics200d0 value = new ics200d0();
				for (int j = 0; j < pairs.a(); j++) {
					name.e(pairs.a(j));
					int eq = name.b('=');
					// "a=b" gives name a and value b. "flag" or "flag=" gives an empty value and
					// leaves the whole piece as the name. "=x" is skipped.
					if (eq < 0 || eq >= name.d() - 1) {
						value.c();
					}
					else {
						if (eq <= 0) {
							continue;
						}
						value.e(name.d(eq + 1));
						name.a(0, eq);
					}
					t(name.a(), value.a());
				}
			}
			for (int k = 0; k < base.z.a(); k++) {
				ics200lu p = (ics200lu)base.z.c(k);
				result.a(k > 0 ? '&' : '?');
				result.n(p.a());
				result.a('=');
				result.n(p.b());
			}
		}

		/// <summary>
		/// Sends one request. A negative length means the whole array. Authorization or content
		/// type are cleared only for this request when their omit flag is set, and restored
		/// afterwards when a saved value exists.
		/// </summary>
		protected internal override void hf(string url, int method, byte[] data, int length, bool startResponse) {
			if (length < 0) {
				length = data.Length;
			}
			ics200d0 fullUrl = new ics200d0();
			ics200d0 savedAuthorization = new ics200d0();
			ics200d0 savedContentType = new ics200d0();
			try {
				if (omitAuthorization) {
					savedAuthorization.e(dp());
					ba("");
				}
				if (omitContentType) {
					savedContentType.e(dj());
					a7("");
				}
				BuildUrl(url, fullUrl);
				a6(fullUrl.a());
				a(data, 0, length);
				a(method, startResponse);
			}
			finally {
				if (savedAuthorization.d() > 0) {
					ba(savedAuthorization.a());
				}
				if (savedContentType.d() > 0) {
					a7(savedContentType.a());
				}
				// Skipped while base.aa is set, which ar and UploadResource use so that it is not
				// called between their requests.
				if (!base.aa) {
					c5();
				}
				c4();
				hs();
			}
		}
		
		/// <summary>
		/// Clears the per-request flags before the base reset, so the next request starts with
		/// authorization, content type and query parameters in place.
		/// </summary>
		protected internal override void hs() {
			omitAuthorization = false;
			omitContentType = false;
			omitQueryParams = false;
			base.hs();
		}
		
		/// <summary>
		/// Turns an error reply into an exception. The message is "Server Error [tag]" followed by
		/// user_message, or by error_summary and a period. If the reply cannot be parsed, the raw
		/// response is used instead. Messages naming invalid_access_token or expired_access_token
		/// give error 603; all others give 600.
		/// </summary>
		protected internal override void hg(ics200d0 response) {
			ics200d0 message = new ics200d0();
			ba();
			try {
				dpd.b(response.a());
				dpd.ad();
				dpd.c("/json/error/.tag");
				message.c("Server Error [%s]", new object[] {a7()});
				if (ah("/json/user_message")) {
					message.b(": %s", new object[] {a7()});
				}
				else if (ah("/json/error_summary")) {
					message.b(": %s", new object[] {a7()});
					message.d('.');
				}
			}
			catch (Exception) {
				message.c(response.b());
			}
			if (message.l("invalid_access_token") || message.l("expired_access_token")) {
				throw new ics200ee(603, message.a());
			}
			throw new ics200ee(600, message.a());
		}

		/// <summary>
		/// Forwards fragment progress; the handler may change the interrupt array it receives.
		/// </summary>
		public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (events != null) {
				events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}


		/// <summary>
		/// Forwards one parsed resource; ParseResourceList and v call this for every item.
		/// </summary>
		public void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int accessType, string revision, string hash, bool deleted) {
			if (events != null) {
				events.FireResourceList(id, name, path, resourceType, modifiedTime, size, accessType, revision, hash, deleted);
			}
		}
		/// <summary>
		/// Forwards one parsed shared link, once per link in ParseSharedLinks.
		/// </summary>
		public void FireSharedLinkList(string url, string name, string id, string path, int resourceType, int visibility, string expires) {
			if (events != null) {
				events.FireSharedLinkList(url, name, id, path, resourceType, visibility, expires);
			}
		}

	}

}
