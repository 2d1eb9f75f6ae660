using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// Onedrive core: a Microsoft Graph drive client (graph.microsoft.com/v1.0) on the JSON-service
	/// base. The drive is Drive ("drives/{id}") or the user's ("me/drive"); the item is RemoteId
	/// ("items/{id}"), else RemotePath ("root:/a/b:"), else the root. Paging markers, the change
	/// markers, ResumeURL and the copy monitor are Graph's own absolute links.
	/// </summary>
	internal class ics200oo : ics200m4, IOnedriveEvents, ICloudbaseEvents, ISSLEvents
	{
		private const string Graph = "https://graph.microsoft.com/v1.0/";
		/// <summary>Graph takes simple uploads up to 4 MB; larger ones go through an upload session.</summary>
		private const long SimpleUploadLimit = 4L << 20;
		private IOnedriveEvents events;
		private ics200c drives = new ics200c();
		private ics200c resources = new ics200c();
		private ics200c queryParams = new ics200c();
		private ics200lk resourceData = new ics200lk();
		private string changeMarker, nextChangeMarker, copiedResourceId, copyPercentDone, copyStatus, copyMonitor,
			drive, driveMarker, remoteId, remotePath, resourceMarker, resumeUrl, searchMarker;
		private string siteId, copyToDrive, clientCreated, clientModified, lastRequest;
		private int listDrivesScope;
		private bool transferredRequest;
		/// <summary>Size of the upload session's file (the Content-Range total).</summary>
		private long sessionTotal;
		/// <summary>The next request's body is the upload source (stream or LocalFile), not the buffer.</summary>
		private bool bodyFromSource;

		public ics200oo(object e, object observer) : base(e, observer)
		{
			if (e is IOnedriveEvents) events = (IOnedriveEvents)e;
			ResetDefaults();
		}

		private void ResetDefaults()
		{
			changeMarker = nextChangeMarker = copiedResourceId = copyPercentDone = copyStatus = copyMonitor = "";
			drive = driveMarker = remoteId = remotePath = resourceMarker = resumeUrl = searchMarker = "";
			siteId = copyToDrive = clientCreated = clientModified = lastRequest = "";
			listDrivesScope = 0;
			transferredRequest = false;
			drives.Clear();
			resources.Clear();
			queryParams.Clear();
			resourceData.d();
		}

		// Properties
		public string p() { return changeMarker; }
		public void f(string value) { changeMarker = value ?? ""; }
		public string r() { return copiedResourceId; }
		public string s() { return copyPercentDone; }
		public string u() { return copyStatus; }
		public new string y() { return drive; }
		public void h(string value) { drive = value ?? ""; }
		public string ab() { return driveMarker; }
		public void i(string value) { driveMarker = value ?? ""; }
		public new ics200c z() { return drives; }
		public new string af() { return nextChangeMarker; }
		public void k(string value) { nextChangeMarker = value ?? ""; }
		public ics200c ag() { return queryParams; }
		public string ah() { return remoteId; }
		public void l(string value) { remoteId = value ?? ""; }
		public string ai() { return remotePath; }
		public void m(string value) { remotePath = value ?? ""; }
		public byte[] ak() { return resourceData.b(); }
		public void a(byte[] value) { resourceData.b(value); }
		public string al() { return resourceMarker; }
		public void n(string value) { resourceMarker = value ?? ""; }
		public ics200c am() { return resources; }
		public string an() { return resumeUrl; }
		public void o(string value) { resumeUrl = value ?? ""; }
		public string ao() { return searchMarker; }
		public void p(string value) { searchMarker = value ?? ""; }

		public override void hq()
		{
			base.hq();
			ResetDefaults();
		}

		protected internal override string ho(ics200ea setting)
		{
			if (setting.a("XPath"))
			{
				if (setting.c()) return "";
				dpd.h(setting.e());
			}
			else if (setting.a("XText") && setting.c()) return a7();
			else if (setting.a("XElement") && setting.c()) return dpd.y();
			else if (setting.a("XChildCount") && setting.c()) return "" + a2();
			else if (setting.a("RawRequest") && setting.c()) return lastRequest;
			else if (setting.a("RawResponse") && setting.c()) { ics200d0 text = new ics200d0(); h(text); return d4() + "\r\n" + text.a(); }
			else if (setting.a("StatusLine") && setting.c()) return dx();
			else if (setting.a("TransferredRequest"))
			{
				if (setting.c()) return transferredRequest ? "True" : "False";
				transferredRequest = setting.g() || setting.e().Trim().Equals("on", StringComparison.OrdinalIgnoreCase);
			}
			else if (setting.a("SiteId"))
			{
				if (setting.c()) return siteId;
				siteId = setting.e();
			}
			else if (setting.a("ListDrivesScope"))
			{
				if (setting.c()) return "" + listDrivesScope;
				if (setting.h() < 0 || setting.h() > 2) throw new ics200ee(202, "ListDrivesScope must be set to 0, 1, or 2.");
				listDrivesScope = setting.h();
			}
			else if (setting.a("CopyToDrive"))
			{
				if (setting.c()) return copyToDrive;
				copyToDrive = setting.e();
			}
			else if (setting.a("ClientCreatedTime"))
			{
				if (setting.c()) return clientCreated;
				clientCreated = setting.e();
			}
			else if (setting.a("ClientModifiedTime"))
			{
				if (setting.c()) return clientModified;
				clientModified = setting.e();
			}
			else if (setting.a("ResourceClientModifiedTime") && setting.c())
			{
				if (setting.a() < 0 || setting.a() >= resources.a()) throw new ics200ee(605, "Invalid index.");
				return ((ics200oq)resources.c(setting.a())).clientModified;
			}
			else return base.ho(setting);
			return "";
		}

		// Methods
		/// <summary>AbortUpload: cancels the upload session at ResumeURL.</summary>
		public void ap()
		{
			v(resumeUrl, "ResumeURL must be set before calling AbortUpload.");
			d(resumeUrl, 6, "");
			resumeUrl = "";
			c(0L);
		}

		/// <summary>AddQueryParam.</summary>
		public void d(string name, string value) { a(queryParams, name, value, false); }

		/// <summary>CopyResource: copies the item into parentId (on CopyToDrive, else Drive) as newName.</summary>
		public void e(string parentId, string newName)
		{
			copiedResourceId = copyPercentDone = copyStatus = copyMonitor = "";
			a9();
			dpc.ae();
			if (b1(parentId) > 0 || b1(copyToDrive) > 0)
			{
				dpc.d("parentReference");
				dpc.ae();
				c("driveId", b1(copyToDrive) > 0 ? copyToDrive : drive, 2);
				c("id", parentId, 2);
				dpc.af();
			}
			c("name", newName, 2);
			dpc.af();
			SendJson(Target() + "/copy", 2);
			copyMonitor = at("Location");
			if (copyMonitor.Length == 0) throw new ics200ee(600, "The server returned no copy monitor URL.");
			copyStatus = "inProgress";
		}

		/// <summary>CreateFolder: a folder named folderName in the selected folder; returns its id.</summary>
		public string q(string folderName)
		{
			v(folderName, "Must specify a folder name when calling this method.");
			a9();
			dpc.ae();
			o("name", folderName);
			dpc.d("folder");
			dpc.ae();
			dpc.af();
			o("@microsoft.graph.conflictBehavior", "fail");
			dpc.af();
			SendJson(Target() + "/children", 2);
			return KeepResource();
		}

		/// <summary>CreateLink: a sharing link (view or edit) for the selected item; returns its URL.</summary>
		public string b(bool readOnly)
		{
			a9();
			dpc.ae();
			o("type", readOnly ? "view" : "edit");
			dpc.af();
			SendJson(Target() + "/createLink", 2);
			ae("/json/link/webUrl");
			return a7();
		}

		/// <summary>DeleteResource.</summary>
		public void aq() { d(Target(), 6, ""); }

		/// <summary>DownloadFile: the item's content to LocalFile, the download stream or ResourceData.</summary>
		public void ar()
		{
			int savedRedirects = d0();
			try
			{
				if (cm() > 0) r("Range", "bytes=" + cm() + "-");
				r(1);
				a(true, -1L);
				d(Target() + "/content", 1, "");
			}
			finally
			{
				r(savedRedirects);
				c2();
			}
			a(resourceData, true);
		}

		/// <summary>GetCurrentChangeMarker: the delta link from now on becomes NextChangeMarker.</summary>
		public void @as()
		{
			t("token", "latest");
			d(DrivePath() + "/root/delta", 1, "");
			changeMarker = "";
			ae("/json/@odata.deltaLink");
			nextChangeMarker = a7();
		}

		/// <summary>GetDriveInfo: the selected drive into Drives.</summary>
		public void at()
		{
			d(DrivePath(), 1, "");
			drives.Clear();
			ics200op info = new ics200op();
			ReadDrive("/json", info);
			drives.Add(info);
		}

		/// <summary>GetResourceInfo: the selected item into Resources.</summary>
		public void au()
		{
			d(Target(), 1, "");
			KeepResource();
		}

		/// <summary>ListChanges: a page from ChangeMarker, else from NextChangeMarker, else the whole drive.</summary>
		public void av()
		{
			string url = changeMarker.Length > 0 ? changeMarker : nextChangeMarker.Length > 0 ? nextChangeMarker : DrivePath() + "/root/delta";
			d(url, 1, "");
			changeMarker = Str("/json/@odata.nextLink");
			if (ah("/json/@odata.deltaLink")) nextChangeMarker = a7();
			ReadResources();
		}

		/// <summary>ListDrives: the user's drives (ListDrivesScope 0), all drives (1) or a site's (2, SiteId, else the root site).</summary>
		public void aw()
		{
			string url = driveMarker;
			if (url.Length == 0)
				url = listDrivesScope == 2 ? "sites/" + (siteId.Length > 0 ? siteId : "root") + "/drives" : listDrivesScope == 1 ? "drives" : "me/drives";
			d(url, 1, "");
			driveMarker = Str("/json/@odata.nextLink");
			drives.Clear();
			for (int i = 1; c("/json/value", i); i++)
			{
				ics200op info = new ics200op();
				ReadDrive("/json/value/[" + i + "]", info);
				drives.Add(info);
				FireDriveList(info.id, info.name, info.description, info.type, info.ownerId, info.ownerName);
			}
		}

		/// <summary>ListResources: a page of the selected folder's children from ResourceMarker.</summary>
		public void ax()
		{
			d(resourceMarker.Length > 0 ? resourceMarker : Target() + "/children", 1, "");
			resourceMarker = Str("/json/@odata.nextLink");
			if (!ReadResources()) resourceMarker = "";
		}

		/// <summary>MoveResource: the selected item into parentId.</summary>
		public void r(string parentId)
		{
			v(parentId, "Must specify a parent Id when calling this method.");
			a9();
			dpc.ae();
			dpc.d("parentReference");
			dpc.ae();
			o("id", parentId);
			dpc.af();
			dpc.af();
			SendJson(Target(), 7);
			KeepResource();
		}

		/// <summary>PollCopyStatus: CopyStatus, CopyPercentDone and, once done, CopiedResourceId.</summary>
		public void ay()
		{
			v(copyMonitor, "No copy operation is in progress.");
			d(copyMonitor, 1, "");
			copyStatus = Str("/json/status");
			copyPercentDone = Str("/json/percentageComplete");
			copiedResourceId = Str("/json/resourceId");
		}

		/// <summary>PollUploadStatus: StartByte becomes the next byte the session at ResumeURL expects.</summary>
		public void az()
		{
			v(resumeUrl, "ResumeURL must be set before calling PollUploadStatus.");
			d(resumeUrl, 1, "");
			string range = Str("/json/nextExpectedRanges/[1]");
			int dash = range.IndexOf('-');
			c(b3(dash < 0 ? range : range.Substring(0, dash)));
		}

		/// <summary>Search: items of the drive matching query, a page from SearchMarker.</summary>
		public void s(string query)
		{
			v(query, "Must specify a query when calling this method.");
			d(searchMarker.Length > 0 ? searchMarker : DrivePath() + "/root/search(q='" + Uri.EscapeDataString(query.Replace("'", "''")) + "')", 1, "");
			searchMarker = Str("/json/@odata.nextLink");
			if (!ReadResources()) searchMarker = "";
		}

		/// <summary>SendCustomRequest: requestPath is relative to the Graph root or absolute; the reply is kept for XPath.</summary>
		public void a(string httpMethod, string requestPath, string requestBody)
		{
			int method = f(httpMethod, 1);
			if (method == 0) throw new ics200ee(604, "Unsupported HTTP method: " + httpMethod);
			if (b1(requestBody) > 0) r("Content-Type", "application/json");
			d(requestPath, method, requestBody);
		}

		/// <summary>UploadFile: uploads into the selected folder as fileName; returns the new item's id.</summary>
		public string t(string fileName)
		{
			v(fileName, "Must specify a file name when calling this method.");
			bool session = Upload(Child(Target(), fileName), cul);
			string id = KeepResource();
			if (!session && (clientCreated.Length > 0 || clientModified.Length > 0))
			{
				// a simple upload carries no file system times: they follow in an update
				a9();
				dpc.ae();
				WriteFileSystemInfo();
				dpc.af();
				SendJson(DrivePath() + "/items/" + id, 7);
				KeepResource();
			}
			clientCreated = clientModified = "";
			return id;
		}

		/// <summary>
		/// UpdateResource: the item (RemoteId/RemotePath, else Resources[0]'s Id) gets new content
		/// when there is data to upload, then Resources[0]'s name, description and parent and the
		/// ClientCreatedTime/ClientModifiedTime settings.
		/// </summary>
		public void a0()
		{
			if (resources.a() == 0) throw new ics200ee(604, "Resources must hold the resource to update.");
			ics200oq info = (ics200oq)resources.c(0);
			string item = remoteId.Length == 0 && remotePath.Length == 0 && info.id.Length > 0 ? DrivePath() + "/items/" + info.id : Target();
			if (resourceData.e() > 0 || x != null || cc().Length > 0) Upload(item, true);
			a9();
			dpc.ae();
			c("name", info.name, 2);
			c("description", info.description, 2);
			if (info.parentId.Length > 0)
			{
				dpc.d("parentReference");
				dpc.ae();
				o("id", info.parentId);
				dpc.af();
			}
			WriteFileSystemInfo();
			dpc.af();
			SendJson(item, 7);
			clientCreated = clientModified = "";
			KeepResource();
		}

		// Requests
		private string DrivePath() { return drive.Length > 0 ? "drives/" + drive : "me/drive"; }

		/// <summary>The selected item: RemoteId, else RemotePath, else the root.</summary>
		private string Target()
		{
			if (remoteId.Length > 0) return DrivePath() + "/items/" + remoteId;
			if (remotePath.Trim('/').Length > 0) return DrivePath() + "/root:/" + EscapePath(remotePath.Trim('/')) + ":";
			return DrivePath() + "/root";
		}

		/// <summary>The item named name in the folder item.</summary>
		private static string Child(string item, string name)
		{
			if (item.EndsWith(":")) return item.Substring(0, item.Length - 1) + "/" + EscapePath(name) + ":";
			return item + ":/" + EscapePath(name) + ":";
		}

		private static string EscapePath(string path)
		{
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length; i++) parts[i] = Uri.EscapeDataString(parts[i]);
			return string.Join("/", parts);
		}

		private void SendJson(string path, int method)
		{
			r("Content-Type", "application/json");
			d(path, method, dpc.j());
		}

		private void WriteFileSystemInfo()
		{
			if (clientCreated.Length == 0 && clientModified.Length == 0) return;
			dpc.d("fileSystemInfo");
			dpc.ae();
			c("createdDateTime", clientCreated, 2);
			c("lastModifiedDateTime", clientModified, 2);
			dpc.af();
		}

		/// <summary>
		/// Uploads the data (buffer, LocalFile or the upload stream) to item: in one PUT, or
		/// through an upload session when UseResumableUpload is set or the data is large. With a
		/// session, StartByte and ResumeURL resume it, and they say where a failed upload stopped.
		/// replace: an existing item of that name is replaced (else the upload fails).
		/// </summary>
		private bool Upload(string item, bool replace)
		{
			if (cv()) a("", true, resourceData, x);
			long start = cm();
			long size = x != null ? a(resourceData) : cc().Length > 0 ? ar(cc()) : resourceData.e();
			if (!cur && size >= 0 && size <= SimpleUploadLimit && start == 0)
			{
				t("@microsoft.graph.conflictBehavior", replace ? "replace" : "fail");
				r("Content-Type", "application/octet-stream");
				bodyFromSource = !@as("");
				byte[] data = bodyFromSource ? new byte[0] : resourceData.b();
				try { hf(item + "/content", 5, data, data.Length, true); }
				finally { bodyFromSource = false; }
				return false;
			}
			if (size < 0) throw new ics200ee(604, "The upload stream must be seekable for an upload session.");
			if (start > 0 && resumeUrl.Length == 0) throw new ics200ee(609, "ResumeURL must be set before attempting to resume an upload.");
			if (resumeUrl.Length == 0 || start == 0)
			{
				a9();
				dpc.ae();
				dpc.d("item");
				dpc.ae();
				o("@microsoft.graph.conflictBehavior", replace ? "replace" : "fail");
				WriteFileSystemInfo();
				dpc.af();
				dpc.af();
				SendJson(item + "/createUploadSession", 2);
				ae("/json/uploadUrl");
				resumeUrl = a7();
			}
			sessionTotal = size;
			cuo = start;
			c(0L);
			try
			{
				a(size, resourceData, "");
			}
			finally
			{
				c(cuo < size ? cuo : 0L);
			}
			resumeUrl = "";
			return true;
		}

		/// <summary>One fragment of the upload session.</summary>
		protected internal override void hr(ics200lk chunk, long position)
		{
			r("Content-Range", "bytes " + position + "-" + (position + chunk.e() - 1) + "/" + sessionTotal);
			hf(resumeUrl, 5, chunk.b(), chunk.e(), true);
			cuo = position + chunk.e();
		}

		/// <summary>Sends path (relative to the Graph root, or absolute) with the query parameters.</summary>
		protected internal override void hf(string path, int method, byte[] data, int length, bool readResponse)
		{
			if (length < 0) length = data.Length;
			string url = path.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? path : Graph + path.TrimStart('/');
			for (int i = 0; i < queryParams.a(); i++) t(((ics200lu)queryParams.c(i)).a(), ((ics200lu)queryParams.c(i)).b());
			for (int i = 0; i < base.z.a(); i++)
			{
				ics200lu param = (ics200lu)base.z.c(i);
				url += (url.IndexOf('?') < 0 ? "?" : "&") + ics200ec.UrlEncode(param.a(), false) + "=" + ics200ec.UrlEncode(param.b(), false);
			}
			ics200d0 methodName = new ics200d0();
			g(method, methodName);
			lastRequest = methodName.a() + " " + url + "\r\n" + (dp().Length > 0 ? "Authorization: " + dp() + "\r\n" : "") + dw();
			try
			{
				a6(url);
				if (length > 0) a(data, 0, length);
				// a body-less POST, PUT or PATCH sends an empty body, not LocalFile or the upload stream
				else if (!bodyFromSource && (method == 2 || method == 5 || method == 7)) g(new ics200o(new byte[0]));
				a(method, readResponse);
			}
			finally
			{
				c4();
				hs();
			}
		}

		/// <summary>Throws Graph's error message (603 for a rejected token).</summary>
		protected internal override void hg(ics200d0 response)
		{
			string message = response.a();
			ba();
			try
			{
				dpd.b(response.a());
				dpd.ad();
				if (ah("/json/error/message")) message = a7();
			}
			catch (ics200ee)
			{
			}
			throw new ics200ee(a4(dx()) == "401" ? 603 : 600, message);
		}

		// Replies
		private string Str(string path) { return ah(path) ? a7() : ""; }
		private long Num(string path) { return ah(path) ? bd() : 0; }

		/// <summary>Resources becomes the item of the reply; returns its id.</summary>
		private string KeepResource()
		{
			resources.Clear();
			ics200oq info = new ics200oq();
			ReadResource("/json", info);
			resources.Add(info);
			return info.id;
		}

		/// <summary>Resources becomes the reply's items, each reported as it is added; false when a handler interrupted.</summary>
		private bool ReadResources()
		{
			resources.Clear();
			for (int i = 1; c("/json/value", i); i++)
			{
				ics200oq info = new ics200oq();
				ReadResource("/json/value/[" + i + "]", info);
				resources.Add(info);
				FireResourceList(info.id, info.name, info.path, info.description, info.type, info.created, info.modified, info.size, info.eTag, info.deleted);
				ThrowPending();
				if (Interrupted)
				{
					Interrupted = false;
					return false;
				}
			}
			return true;
		}

		private void ReadResource(string path, ics200oq info)
		{
			info.id = Str(path + "/id");
			info.name = Str(path + "/name");
			info.description = Str(path + "/description");
			info.eTag = Str(path + "/eTag");
			info.size = Num(path + "/size");
			info.created = Str(path + "/createdDateTime");
			info.modified = Str(path + "/lastModifiedDateTime");
			info.clientModified = Str(path + "/fileSystemInfo/lastModifiedDateTime");
			info.webUrl = Str(path + "/webUrl");
			info.deleted = ah(path + "/deleted");
			info.type = ah(path + "/folder") ? 1 : 0;
			info.childCount = (int)Num(path + "/folder/childCount");
			info.mimeType = Str(path + "/file/mimeType");
			info.hash = Str(path + "/file/hashes/quickXorHash");
			info.driveId = Str(path + "/parentReference/driveId");
			info.parentId = Str(path + "/parentReference/id");
			// parentReference.path is "/drive/root:/a/b" or "/drives/{id}/root:/a/b"
			string parent = Str(path + "/parentReference/path");
			int root = parent.IndexOf("root:");
			info.parentPath = root < 0 ? "" : Uri.UnescapeDataString(parent.Substring(root + 5));
			info.path = info.parentId.Length == 0 && !ah(path + "/parentReference/path") ? "" : info.parentPath + "/" + info.name;
		}

		private void ReadDrive(string path, ics200op info)
		{
			info.id = Str(path + "/id");
			info.name = Str(path + "/name");
			info.description = Str(path + "/description");
			string type = Str(path + "/driveType");
			info.type = type == "business" ? 1 : type == "documentLibrary" ? 2 : 0;
			string owner = ah(path + "/owner/user") ? "/owner/user" : ah(path + "/owner/group") ? "/owner/group" : "/owner/application";
			info.ownerId = Str(path + owner + "/id");
			info.ownerName = Str(path + owner + "/displayName");
			info.total = Num(path + "/quota/total");
			info.used = Num(path + "/quota/used");
			info.remaining = Num(path + "/quota/remaining");
			info.deleted = Num(path + "/quota/deleted");
			string state = Str(path + "/quota/state");
			info.state = state == "nearing" ? 1 : state == "critical" ? 2 : state == "exceeded" ? 3 : 0;
		}

		// Object events and raising
		public void FireDriveList(string id, string name, string description, int driveType, string ownerId, string ownerName)
		{
			if (events != null) events.FireDriveList(id, name, description, driveType, ownerId, ownerName);
		}
		public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
			if (events != null) events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
		}
		public void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string ETag, bool deleted)
		{
			if (events != null) events.FireResourceList(id, name, path, description, resourceType, createdTime, modifiedTime, size, ETag, deleted);
		}
	}
}
