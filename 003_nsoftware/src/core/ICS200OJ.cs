/*
 * Sends HTTP requests built as base URL, path and an op parameter such as LISTSTATUS,
 * GETFILESTATUS, MKDIRS or RENAME, and reads JSON replies by paths like /json/FileStatus into
 * resource and summary objects. Public methods check their arguments, build the URL with
 * BuildOpUrl, add parameters and send. The hf override merges those parameters into the final
 * query through BuildRequestUrl. Uploads take two requests: b sends the op with noredirect and
 * reads a Location, then the data goes to that location with dataNodeRequest set. Listings are
 * cached in resources and reported through FireResourceList, and Reset restores defaults both at
 * construction and in hq.
 */
using System;
using System.IO;

using nsoftware.async;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ics200oj: ics200m4, IHadoopdfsEvents, ICloudbaseEvents, ISSLEvents {
		/// <summary>
		/// Selects the scheme that UpdateAuthScheme applies; the setter only allows values from 0
		/// to 5.
		/// </summary>
		private int authMechanism;
		private ics200ok contentSummary = new ics200ok();
		private nsoftware.core.j2cs.ics200c queryParams = new nsoftware.core.j2cs.ics200c();
		private nsoftware.core.j2cs.ics200c resources = new nsoftware.core.j2cs.ics200c();
		private ics200d0 createPermission = new ics200d0();
		private ics200d0 authorization = new ics200d0();
		private ics200d0 password = new ics200d0();
		private ics200d0 baseUrl = new ics200d0();
		private ics200d0 user = new ics200d0();
		/// <summary>
		/// A value of -1 means no length parameter is sent on download, while 0 and above are sent
		/// as given.
		/// </summary>
		private long downloadLength;
		private bool recursiveDelete;
		private ics200lk resourceData = new ics200lk();
		private IHadoopdfsEvents events;

		/// <summary>
		/// True only during the data transfer of an upload. While it is set, BuildRequestUrl leaves
		/// the URL as given, and hs clears it after each request.
		/// </summary>
		private bool dataNodeRequest;

		/// <summary>
		/// Events are forwarded only when the delegate implements IHadoopdfsEvents.
		/// </summary>
		public ics200oj(Object marshallingDelegate, object csharpObject): base(marshallingDelegate, csharpObject) {
			if (marshallingDelegate is IHadoopdfsEvents) {
				events = (IHadoopdfsEvents) marshallingDelegate;
			}
			Reset();
		}

		/// <summary>
		/// q(3) matches what UpdateAuthScheme picks for mechanisms 0 and 1, so a fresh or reset
		/// object is consistent with authMechanism 0.
		/// </summary>
		private void Reset() {
			dataNodeRequest = false;
			authMechanism = 0;
			downloadLength = -1;
			recursiveDelete = true;
			q(3);
			createPermission.c();
			contentSummary.a();
			authorization.c();
			password.c();
			baseUrl.c();
			user.c();
			resourceData.d();
			queryParams.Clear();
			resources.Clear();
		}

		public string j() {
			return authorization.a();
		}

		/// <summary>
		/// The value is stored and the scheme refreshed only when f(value) is false, so setting the
		/// same value again does nothing.
		/// </summary>
		public void h(string value) {
			if (!authorization.f(value)) {
				authorization.e(value);
				UpdateAuthScheme();
			}
		}

		public int l() {
			return authMechanism;
		}

		public void a(int value) {
			// Rejecting values outside 0 to 5 here keeps the throwing else branch of
			// UpdateAuthScheme out of reach through this setter.
			if (value < 0 || value > 5) {
				throw new ics200ee(202, "AuthMechanism must be set to 0, 1, 2, 3, 4, or 5.");
			}
			if (authMechanism != value) {
				authMechanism = value;
				UpdateAuthScheme();
			}
		}

		public ics200ok n() {
			return contentSummary;
		}

		public string p() {
			return password.a();
		}

		public void i(string value) {
			if (!password.f(value)) {
				password.e(value);
				UpdateAuthScheme();
			}
		}

		public nsoftware.core.j2cs.ics200c r() {
			return queryParams;
		}

		public long s() {
			return downloadLength;
		}

		public void b(long value) {
			downloadLength = value;
		}

		public byte[] u() {
			return resourceData.b();
		}

		public void a(byte[] value) {
			resourceData.b(value);
		}

		public nsoftware.core.j2cs.ics200c w() {
			return resources;
		}

		public string y() {
			return baseUrl.a();
		}

		/// <summary>
		/// When h("/") holds, the last character is cut once, so BuildOpUrl, which may add '/'
		/// before the path, does not follow an existing trailing '/'.
		/// </summary>
		public void j(string value) {
			baseUrl.e(value);
			if (baseUrl.d() > 0) {
				if (baseUrl.h("/")) {
					baseUrl.a(0, baseUrl.d() - 1);
				}
				if (!baseUrl.l("")) {
					baseUrl.d("");
				}
			}
		}

		public string z() {
			return user.a();
		}

		public void k(string value) {
			if (!user.f(value)) {
				user.e(value);
				UpdateAuthScheme();
			}
		}

		public override void hq() {
			base.hq();
			Reset();
		}

		protected internal override string ho(ics200ea setting) {
			if (setting.a("CreatePermission")) {
				if (setting.c()) {
					return this.createPermission.a();
				}
				this.createPermission.e(setting.e());
				return "";
			}
			// HomeDir is only read here, and a set request falls through to base.ho.
			if (setting.a("HomeDir") && setting.c()) {
				GetHomeDirectory(((ics200lt) this).af);
				return ((ics200lt) this).af.a();
			}
			if (setting.a("RecursiveDelete")) {
				if (setting.c()) {
					if (this.recursiveDelete) {
						return "True";
					}
					return "False";
				}
				this.recursiveDelete = setting.g();
				return "";
			}
			return base.ho(setting);
		}

		public void b(string name, string value) {
			a(queryParams, name, value, false);
		}

		public void l(string filePath) {
			((ics200lt) this).c(filePath, "FilePath must be specified when calling this method.", true);
			UploadFile(filePath, true, false);
		}

		/// <summary>
		/// The recursive parameter follows RecursiveDelete, which Reset sets to true.
		/// </summary>
		public void m(string path) {
			((ics200lt) this).c(path, "Path must be specified when calling this method.", true);
			ics200d0 url = new ics200d0();
			BuildOpUrl("DELETE", path, url);
			t("recursive", this.recursiveDelete ? "true" : "false");
			d(url.a(), 6, "");
		}

		public void n(string filePath) {
			((ics200lt) this).c(filePath, "FilePath must be specified when calling this method.", true);
			ics200ol resource = new ics200ol();
			GetResourceInfo(filePath, resource);
			// Type 1 is what ParseFileStatus assigns to DIRECTORY, so folders fail with 607 before
			// any download request is sent.
			if (resource.n() == 1) {
				throw new ics200ee(607, "The specified resource is a folder and cannot be downloaded");
			}
			DownloadFile(filePath);
		}

		public void a(string httpMethod, string path, string op) {
			v(op, "Op must be specified when calling this method.");
			// Only method codes 1, 2, 5 and 6 pass, and any other code fails with 202 before a URL
			// is built.
			int method = f(httpMethod, 1);
			if (method != 1 && method != 2 && method != 5 && method != 6) {
				throw new ics200ee(202, "HttpMethod must be GET, POST, PUT, or DELETE.");
			}
			ics200d0 url = new ics200d0();
			BuildOpUrl(op, path, url);
			d(url.a(), method, "");
			if (a8()) {
				ics200d0 response = new ics200d0();
				h(response);
				hh(response);
			}
		}

		public void o(string path) {
			ics200d0 url = new ics200d0();
			BuildOpUrl("GETCONTENTSUMMARY", path, url);
			d(url.a(), 1, "");
			// Cleared first so that fields missing from this reply are not left over from an
			// earlier summary.
			this.contentSummary.a();
			ParseContentSummary(this.contentSummary);
		}

		public void p(string path) {
			this.resources.Clear();
			ics200ol resource = new ics200ol();
			c(path, resource);
			this.resources.Add(resource);
			FireResourceList(resource.g(), resource.i(), resource.n(), resource.f(), resource.b(), resource.l(), resource.j(), resource.h(), resource.e(), resource.k());
		}

		public void c(string targetFilePath, string sourceFilePaths) {
			((ics200lt) this).c(targetFilePath, "TargetFilePath must be specified when calling this method", true);
			((ics200lt) this).c(sourceFilePaths, "SourceFilePaths must be specified when calling this method", true);
			ics200d0 target = new ics200d0();
			ics200d1 sources = new ics200d1();
			// The target and each source get a leading '/' from the same e test. For sources a,/b,
			// the entry a is rewritten through af, then the list is rejoined with ',' into af and
			// sent as the sources parameter.
			if (e("/", targetFilePath, 1) != 0) {
				target.a('/');
			}
			target.d(targetFilePath);
			a(sourceFilePaths, ",", sources, true, false, true);
			if (sources.a() == 0) {
				throw new ics200ee(202, "Invalid SourceFilePaths value; must contain at least one non-empty path.");
			}
			for (int index = 0; index < sources.a(); index++) {
				if (e("/", sources.a(index), 1) != 0) {
					((ics200lt) this).af.e("/");
					((ics200lt) this).af.d(sources.a(index));
					sources.a(index, ((ics200lt) this).af.a());
				}
			}
			a(sources, ",", ((ics200lt) this).af);
			ics200d0 url = new ics200d0();
			BuildOpUrl("CONCAT", target.a(), url);
			t("sources", ((ics200lt) this).af.a());
			d(url.a(), 2, "");
		}

		public void q(string path) {
			ics200d0 url = new ics200d0();
			BuildOpUrl("LISTSTATUS", path, url);
			d(url.a(), 1, "");
			// The cache is cleared first, so afterwards it holds only this directory's entries,
			// which GetResourceInfo can reuse.
			this.resources.Clear();
			ParseResourceList(path);
		}

		public string r(string newDirPath) {
			((ics200lt) this).c(newDirPath, "NewDirPath must be specified when calling this method.", true);
			NormalizePath(newDirPath, ((ics200lt) this).af);
			ics200d0 url = new ics200d0();
			BuildOpUrl("MKDIRS", ((ics200lt) this).af.a(), url);
			u("permission", this.createPermission.a());
			d(url.a(), 5, "");
			// A false boolean reply becomes error 600 through CheckBooleanResult; RENAME and
			// SETREPLICATION are checked the same way.
			CheckBooleanResult();
			return ((ics200lt) this).af.a();
		}

		public void d(string fromPath, string toPath) {
			((ics200lt) this).c(fromPath, "FromPath must be specified when calling this method.", true);
			((ics200lt) this).c(toPath, "ToPath must be specified when calling this method.", true);
			ics200d0 url = new ics200d0();
			BuildOpUrl("RENAME", fromPath, url);
			t("destination", toPath);
			d(url.a(), 5, "");
			CheckBooleanResult();
		}

		public void a(string filePath, int replication) {
			((ics200lt) this).c(filePath, "FilePath must be specified when calling this method.", true);
			// Replication 0 passes the check but sends no replication parameter.
			if (replication < 0 || replication > 32767) {
				throw new ics200ee(202, "Replication must be a value in the range 0-32767 (inclusive).");
			}
			ics200d0 url = new ics200d0();
			BuildOpUrl("SETREPLICATION", filePath, url);
			if (replication > 0) {
				h("replication", replication);
			}
			d(url.a(), 5, "");
			CheckBooleanResult();
		}

		public void b(string path, string owner, string group) {
			((ics200lt) this).c(path, "Path must be specified when calling this method.", true);
			// When b1 gives 0 for both owner and group, the method returns without sending a
			// request.
			if (b1(owner) == 0 && b1(group) == 0) {
				return;
			}
			ics200d0 url = new ics200d0();
			BuildOpUrl("SETOWNER", path, url);
			u("owner", owner);
			u("group", group);
			d(url.a(), 5, "");
		}

		public void e(string path, string permission) {
			((ics200lt) this).c(path, "Path must be specified when calling this method.", true);
			ics200d0 url = new ics200d0();
			BuildOpUrl("SETPERMISSION", path, url);
			u("permission", permission);
			d(url.a(), 5, "");
		}

		public void a(string path, long modificationTime, long accessTime) {
			((ics200lt) this).c(path, "Path must be specified when calling this method.", true);
			// A negative time leaves that parameter out, and when both are negative no request is
			// sent.
			if (modificationTime < 0 && accessTime < 0) {
				return;
			}
			ics200d0 url = new ics200d0();
			BuildOpUrl("SETTIMES", path, url);
			if (modificationTime >= 0) {
				e("modificationtime", modificationTime);
			}
			if (accessTime >= 0) {
				e("accesstime", accessTime);
			}
			d(url.a(), 5, "");
		}

		public bool a(string filePath, long newSize) {
			((ics200lt) this).c(filePath, "FilePath must be specified when calling this method.", true);
			if (newSize < 0) {
				throw new ics200ee(202, "NewSize must be greater than or equal to 0.");
			}
			ics200d0 url = new ics200d0();
			BuildOpUrl("TRUNCATE", filePath, url);
			e("newlength", newSize);
			d(url.a(), 2, "");
			// Unlike CheckBooleanResult, a false reply is returned rather than thrown.
			ae("/json/boolean");
			return bb();
		}

		public string s(string newFilePath) {
			((ics200lt) this).c(newFilePath, "NewFilePath must be specified when calling this method.", true);
			// The normalized path in af is both the upload target and the return value.
			NormalizePath(newFilePath, ((ics200lt) this).af);
			UploadFile(((ics200lt) this).af.a(), false, true);
			return ((ics200lt) this).af.a();
		}

		/// <summary>
		/// Appends the path to the base URL, with a '/' added first when e calls for one, passes it
		/// through n, applies c("%2F", "/") and adds op. Callers add further parameters after this
		/// call and then send url.
		/// </summary>
		private void BuildOpUrl(string op, string path, ics200d0 url) {
			ics200d0 pathText = new ics200d0();
			pathText.e(path);
			url.e(this.baseUrl.a());
			if (e("/", path, 1) != 0) {
				url.a('/');
			}
			url.n(pathText.a());
			url.c("%2F", "/");
			t("op", op);
		}

		/// <summary>
		/// Drops one trailing '/' only when more than one character remains, so "/" stays "/" while
		/// a path like a/b/ ends as /a/b.
		/// </summary>
		private void NormalizePath(string path, ics200d0 result) {
			result.c();
			if (e("/", path, 1) != 0) {
				result.a('/');
			}
			result.d(path);
			if (result.d() > 1 && result.h("/")) {
				result.a(0, result.d() - 1);
			}
		}

		private void DownloadFile(string path) {
			try {
				ics200d0 url = new ics200d0();
				BuildOpUrl("OPEN", path, url);
				l(true);
				// offset is sent only for a positive cuo, and length whenever downloadLength is
				// not -1, so a length of 0 is still sent.
				if (this.cuo > 0) {
					e("offset", this.cuo);
				}
				if (this.downloadLength > -1) {
					e("length", this.downloadLength);
				}
				m(true);
				r(1);
				a(url.a(), 1, "", false);
			} finally {
				// c2 runs even if the request fails, while resourceData is filled through a only
				// after the request succeeds.
				c2();
			}
			a(this.resourceData, true);
		}

		/// <summary>
		/// Searches the last listing in order and returns the first entry whose i() compares equal
		/// under ab, or null when none does.
		/// </summary>
		private ics200ol FindCachedResource(string path) {
			for (int index = 0; index < this.resources.a(); index++) {
				ics200ol resource = (ics200ol) this.resources.c(index);
				if (ab(path, resource.i()) == 0) {
					return resource;
				}
			}
			return null;
		}

		private void GetResourceInfo(string path, ics200ol resource) {
			ics200ol cached = FindCachedResource(path);
			if (cached != null) {
				resource.a(cached);
				return;
			}
			c(path, resource);
		}

		private void GetHomeDirectory(ics200d0 homeDir) {
			ics200d0 url = new ics200d0();
			BuildOpUrl("GETHOMEDIRECTORY", "", url);
			d(url.a(), 1, "");
			ae("/json/Path");
			homeDir.e(a7());
		}

		/// <summary>
		/// After the JSON fields are parsed, the resource gets the normalized path through d. For
		/// paths longer than "/", it also gets the text after the '/' located by c through b,
		/// replacing any pathSuffix value; for "/" the parsed name stays.
		/// </summary>
		protected internal void c(string path, ics200ol resource) {
			ics200d0 normalizedPath = new ics200d0();
			ics200d0 url = new ics200d0();
			NormalizePath(path, normalizedPath);
			BuildOpUrl("GETFILESTATUS", normalizedPath.a(), url);
			d(url.a(), 1, "");
			ParseFileStatus("/json/FileStatus", resource);
			resource.d(normalizedPath.a());
			if (normalizedPath.d() > 1) {
				int slash = normalizedPath.c('/');
				if (slash > -1) {
					normalizedPath.c(slash + 1);
					resource.b(normalizedPath.a());
				}
			}
		}

		private void ParseContentSummary(ics200ok summary) {
			if (ah("/json/ContentSummary/directoryCount")) {
				summary.a(bd());
			}
			if (ah("/json/ContentSummary/fileCount")) {
				summary.b(bd());
			}
			if (ah("/json/ContentSummary/quota")) {
				summary.c(bd());
			}
			if (ah("/json/ContentSummary/length")) {
				summary.d(bd());
			}
			if (ah("/json/ContentSummary/spaceQuota")) {
				summary.e(bd());
			}
			if (ah("/json/ContentSummary/spaceConsumed")) {
				summary.f(bd());
			}
			if (ah("/json/ContentSummary/typeQuota")) {
				// typeQuota entries are read by 1-based index up to a2(), and each adds a type
				// name with its quota and consumed values.
				int count = a2();
				for (int index = 1; index <= count; index++) {
					ics200d0 storageType = new ics200d0();
					c("/json/ContentSummary/typeQuota", index);
					storageType.e(a7());
					a("/json/ContentSummary/typeQuota", index, "/quota");
					long quota = bd();
					a("/json/ContentSummary/typeQuota", index, "/consumed");
					long consumed = bd();
					summary.a(quota, storageType.a(), consumed);
				}
			}
		}

		private void ParseResourceList(string path) {
			ics200d0 dirPath = new ics200d0();
			// dirPath gets both a leading and a trailing '/', e.g. data becomes /data/, and is
			// stored on every entry through e.
			if (e("/", path, 1) != 0) {
				dirPath.a('/');
			}
			dirPath.d(path);
			if (!dirPath.h("/")) {
				dirPath.a('/');
			}
			ics200d0 xpath = new ics200d0();
			ae("/json/FileStatuses/FileStatus");
			int count = a2();
			for (int index = 1; index <= count; index++) {
				ics200ol resource = new ics200ol();
				xpath.c("/json/FileStatuses/FileStatus/[%d]", index);
				ParseFileStatus(xpath.a(), resource);
				resource.e(dirPath.a());
				this.resources.Add(resource);
				FireResourceList(resource.g(), resource.i(), resource.n(), resource.f(), resource.b(), resource.l(), resource.j(), resource.h(), resource.e(), resource.k());
			}
		}

		private void ParseFileStatus(string xpath, ics200ol resource) {
			if (q(xpath, "/accessTime")) {
				resource.a(bd());
			}
			if (q(xpath, "/blockSize")) {
				resource.b(bd());
			}
			if (q(xpath, "/childrenNum")) {
				resource.c(bd());
			}
			if (q(xpath, "/group")) {
				resource.a(a7());
			}
			if (q(xpath, "/modificationTime")) {
				resource.d(bd());
			}
			if (q(xpath, "/pathSuffix")) {
				ics200d0 name = new ics200d0();
				name.e(a7());
				resource.b(name.a());
			}
			if (q(xpath, "/owner")) {
				resource.c(a7());
			}
			if (q(xpath, "/permission")) {
				resource.f(a7());
			}
			if (q(xpath, "/replication")) {
				resource.a(bc());
			}
			if (q(xpath, "/length")) {
				resource.e(bd());
			}
			if (q(xpath, "/symlink")) {
				resource.g(a7());
			}
			// DIRECTORY maps to 1, SYMLINK to 2 and any other type to 0, while fields absent from
			// the reply are left untouched.
			if (q(xpath, "/type")) {
				if (ac("DIRECTORY", a7()) == 0) {
					resource.b(1);
				} else if (ac("SYMLINK", a7()) == 0) {
					resource.b(2);
				} else {
					resource.b(0);
				}
			}
		}

		/// <summary>
		/// CREATE uses method 5, OPEN uses 1, and other ops such as APPEND use 2. noredirect=true
		/// makes the reply carry the data node address in /json/Location, which replaces url's
		/// contents for the caller; a missing or empty Location fails with 600.
		/// </summary>
		protected internal void b(string path, string op, ics200d0 url) {
			int method = 2;
			if (ab(op, "CREATE") == 0) {
				method = 5;
			} else if (ab(op, "OPEN") == 0) {
				method = 1;
			}
			BuildOpUrl(op, path, url);
			if (ab(op, "CREATE") == 0) {
				t("overwrite", this.cul ? "true" : "false");
				u("permission", this.createPermission.a());
			}
			t("noredirect", "true");
			d(url.a(), method, "");
			if (!c("/json/Location", url) || url.d() == 0) {
				throw new ics200ee(600, "Server didn't redirect to a data node.");
			}
		}

		private void UploadFile(string path, bool append, bool create) {
			c0();
			ics200d0 tempFile = new ics200d0();
			bool tempFileCreated = false;
			long size = base.a(this.resourceData);
			if (create) {
				// The data is staged in a temporary file only when creating, when there is data or
				// x is set, and when cv() holds; size is then taken from that file.
				if (size > 0 || this.x != null) {
					if (cv()) {
						f(tempFile);
						a(tempFile.a(), true, this.resourceData, this.x);
						tempFileCreated = true;
						size = ar(tempFile.a());
					}
				}
			}
			try {
				// aa stays true across both requests so that hf skips c5, which is called once
				// here before the first request.
				this.aa = true;
				ics200d0 url = new ics200d0();
				c5();
				b(path, append ? "APPEND" : "CREATE", url);
				bool fromMemory = @as(tempFile.a());
				int method = append ? 2 : 5;
				// Set only after b returns, because hs at the end of b's request clears the flag;
				// while it is set, BuildRequestUrl sends the Location URL unchanged.
				this.dataNodeRequest = true;
				f(size);
				if (fromMemory) {
					hf(url.a(), method, this.resourceData.b(), this.resourceData.e(), true);
				} else {
					d(url.a(), method, "");
				}
			} finally {
				// These steps run even on failure: aa is cleared, c3 runs, the temporary file is
				// removed only if one was made, and hs resets request state.
				this.aa = false;
				c3();
				if (tempFileCreated) {
					aq(tempFile.a());
				}
				hs();
			}
		}

		private void CheckBooleanResult() {
			ae("/json/boolean");
			if (bb()) {
				return;
			}
			throw new ics200ee(600, "The operation failed for an unspecified reason (the server returned 'false')");
		}

		private void UpdateAuthScheme() {
			// Mechanisms 0 and 1 use q(3), and 5 uses q(6) with the authorization value; both
			// return before user and password are passed on. Mechanisms 2, 3 and 4 map to q(0),
			// q(4) and q(5), then pass user and password through a8 and a9.
			if (this.authMechanism == 0 || this.authMechanism == 1) {
				q(3);
				return;
			} else if (this.authMechanism == 5) {
				q(6);
				ba(this.authorization.a());
				return;
			} else if (this.authMechanism == 2) {
				q(0);
			} else if (this.authMechanism == 3) {
				q(4);
			} else if (this.authMechanism == 4) {
				q(5);
			} else {
				throw new ics200ee(202, "Unknown AuthMechanism.");
			}
			base.a8(this.user.a());
			base.a9(this.password.a());
		}

		private void AddCustomParams(bool skipExisting) {
			for (int index = 0; index < this.queryParams.a(); index++) {
				ics200lu param = (ics200lu) this.queryParams.c(index);
				// With skipExisting false, as BuildRequestUrl calls it, every custom parameter is
				// added. With true, names already found in z by a are skipped.
				if (!skipExisting || !a(base.z, param.a())) {
					t(param.a(), param.b());
				}
			}
		}

		private void BuildRequestUrl(string requestUrl, ics200d0 url) {
			url.e(requestUrl);
			url.f();
			// Data node URLs taken from the Location reply are used as they are, with no user.name
			// or custom parameters added.
			if (this.dataNodeRequest) {
				return;
			}
			// user.name is added only for mechanism 1 with a non-empty user.
			if (this.authMechanism == 1 && this.user.d() > 0) {
				t("user.name", this.user.a());
			}
			AddCustomParams(false);
			// An existing query is split on '&', the URL is cut at '?', and each pair is re-added
			// through t. For example, x=1 gives name x with value 1, a pair without '=' gets an
			// empty value, and a pair starting with '=' is dropped.
			int queryStart = url.b('?');
			if (queryStart > -1) {
				ics200d1 pairs = new ics200d1();
				b(url.d(queryStart + 1), "&", pairs);
				url.a(0, queryStart);
				ics200d0 name = new ics200d0();
				ics200d0 value = new ics200d0();
				for (int index = 0; index < pairs.a(); index++) {
					name.e(pairs.a(index));
					int equals = name.b('=');
					if (equals < 0 || equals >= name.d() - 1) {
						value.c();
					} else {
						if (equals <= 0) {
							continue;
						}
						value.e(name.d(equals + 1));
						name.a(0, equals);
					}
					t(name.a(), value.a());
				}
			}
			// The query is rebuilt only from z's entries, with '?' before the first and '&' before
			// the rest.
			for (int index = 0; index < base.z.a(); index++) {
				ics200lu param = (ics200lu) this.z.c(index);
				url.a(index > 0 ? '&' : '?');
				url.n(param.a());
				url.a('=');
				url.n(param.b());
			}
		}

		protected internal override void hf(string requestUrl, int method, byte[] data, int length, bool readResponse) {
			// A negative length means the whole data array is sent.
			if (length < 0) {
				length = data.Length;
			}
			ics200d0 url = new ics200d0();
			try {
				BuildRequestUrl(requestUrl, url);
				b0(ics200ec.a(url.a()) ? "EncodeURL=FALSE" : "EncodeURL=TRUE");
				base.a6(url.a());
				a(data, 0, length);
				a(method, readResponse);
			} finally {
				// c5 is skipped while UploadFile has aa set, but c4 and hs always run, so
				// dataNodeRequest never lasts beyond one request.
				if (!this.aa) {
					c5();
				}
				c4();
				hs();
			}
		}

		protected internal override void hs() {
			this.dataNodeRequest = false;
			r(0);
			base.hs();
		}

		/// <summary>
		/// Always throws. The message is Server Error with the exception name, plus ': ' and the
		/// RemoteException message when present, or response.b() if the JSON cannot be read.
		/// Messages that l matches against SecurityException or AccessControlException get 603, and
		/// all others get 600.
		/// </summary>
		protected internal override void hg(ics200d0 response) {
			ics200d0 message = new ics200d0();
			ba();
			try {
				dpd.b(response.a());
				dpd.ad();
				dpd.c("/json/RemoteException/exception");
				message.c("Server Error [%s]", a7());
				if (ah("/json/RemoteException/message")) {
					message.d(": ");
					message.d(a7());
				}
			} catch (System.Exception) {
				message.c(response.b());
			}
			if (message.l("SecurityException") || message.l("AccessControlException")) {
				throw new ics200ee(603, message.a());
			}
			throw new ics200ee(600, message.a());
		}

		/// <summary>
		/// Forwards the call only when events was set in the constructor.
		/// </summary>
		public void FireResourceList(string name, string path, int resourceType, long modifiedTime, long accessTime, long size, string permission, string owner, string group, int replication) {
			if (events != null) {
				events.FireResourceList(name, path, resourceType, modifiedTime, accessTime, size, permission, owner, group, replication);
			}
		}
	}
}
