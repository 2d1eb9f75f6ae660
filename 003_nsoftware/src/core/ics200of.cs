/*
 * Client for the Google Drive v3 REST API. Public methods check their arguments, build a request
 * path under the files, drives, changes or about endpoints and send it through hf. hf calls
 * BuildUrl, which puts the configured host in front of the path and merges the stored query
 * parameters. JSON replies are read into the account object and into the resource, child resource,
 * permission, shared drive and change collections, and each parsed item raises a list event
 * through the matching Fire method. Paging markers and the change start token are kept between
 * calls so later calls can continue a listing. Settings reach these fields through ho. Uploads use
 * a resumable session whose URL is stored in resumeUrl and sent as an absolute address.
 */
using System;
using System.Text;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// The Fire methods below forward to the events object only, so a host that does not implement
	/// IGoogledriveEvents receives no list events.
	/// </summary>
	internal class ics200of : ics200m4, IGoogledriveEvents, ICloudbaseEvents, ISSLEvents
	{
		// Fields
		private bool includeFolderProperties;
		/// <summary>
		/// Defaults to true. ListResourcesInternal also sends includeItemsFromAllDrives for scopes
		/// 2 and 3 whatever this value is.
		/// </summary>
		private bool includeItemsFromAllDrives;
		/// <summary>
		/// Range is 0 to 2, enforced by a(int). 1 adds a query that excludes folders and 2 adds one
		/// that keeps only folders.
		/// </summary>
		private int listResourcesMode;
		/// <summary>
		/// Range is 0 to 3. FormatCorpora maps it to user, domain, drive or allDrives, and scope 2
		/// also needs sharedDriveId.
		/// </summary>
		private int listResourcesScope;
		/// <summary>
		/// -1 means no pageSize is sent. Otherwise the value must be 1 to 100.
		/// </summary>
		private int maxPermissionResults;
		/// <summary>
		/// -1 means no pageSize is sent. Otherwise the value must be 1 to 1000; it is shared by
		/// resource, child and change listings.
		/// </summary>
		private int maxResults;
		private int maxSharedDriveResults;
		/// <summary>
		/// Rewritten after every resource listing from the reply's incompleteSearch flag. It can
		/// only be read, through the SearchIncomplete setting.
		/// </summary>
		private bool searchIncomplete;
		private bool transferOwnership;
		private bool useDomainAdminAccess;
		/// <summary>
		/// Stays null when the constructor's object does not implement IGoogledriveEvents.
		/// </summary>
		private IGoogledriveEvents events;
		/// <summary>
		/// When true, BuildUrl uses the path as a full URL and skips the host prefix. The resume,
		/// upload and chunk paths set it before sending resumeUrl, and hs clears it unless
		/// holdConnection is set.
		/// </summary>
		private bool absoluteUrl;
		/// <summary>
		/// True only during ExportResource's first request. While it is true, hs neither clears
		/// absoluteUrl nor calls the base hs, so the second request follows on directly.
		/// </summary>
		private bool holdConnection;
		private ics200n5 account = new ics200n5();
		private ics200c changes = new ics200c();
		private ics200c childResources = new ics200c();
		private ics200c permissions = new ics200c();
		private ics200c queryParams = new ics200c();
		private ics200c resources = new ics200c();
		private ics200c sharedDrives = new ics200c();
		/// <summary>
		/// Next-page marker for change listings. At most one of this and changeStartToken is kept
		/// non-empty by the paired setters f and h.
		/// </summary>
		private ics200d0 changeMarker = new ics200d0();
		private ics200d0 childMarker = new ics200d0();
		/// <summary>
		/// Each export format holds an extension, optionally followed by ",mime/type".
		/// GetExportFormat reads these four fields when a native Google file is downloaded or
		/// named.
		/// </summary>
		private ics200d0 docsExportFormat = new ics200d0();
		private ics200d0 drawingsExportFormat = new ics200d0();
		private ics200d0 sheetsExportFormat = new ics200d0();
		private ics200d0 slidesExportFormat = new ics200d0();
		private ics200d0 changeStartToken = new ics200d0();
		private ics200d0 permissionMarker = new ics200d0();
		private ics200lk resourceData = new ics200lk();
		private ics200d0 resourceMarker = new ics200d0();
		/// <summary>
		/// Filled from the Location header by CreateUploadSession. The resume status query and
		/// resumed uploads need it.
		/// </summary>
		private ics200d0 resumeUrl = new ics200d0();
		private ics200d0 sharedDriveId = new ics200d0();
		private ics200d0 sharedDriveMarker = new ics200d0();
		private ics200d0 hostName = new ics200d0();

		// Constructors
		public ics200of(object e, object observer) : base(e, observer)
		{
			if (e is IGoogledriveEvents)
			{
				events = (IGoogledriveEvents)e;
			}
			// Every option starts at the documented default, just as after a reset through hq.
			ResetDefaults();
		}

		/// <summary>
		/// Puts every option back to its default and empties every collection, marker and token,
		/// including resumeUrl. The host name and the four export formats are set back to their
		/// built-in values.
		/// </summary>
		private void ResetDefaults()
		{
			absoluteUrl = false;
			includeFolderProperties = false;
			includeItemsFromAllDrives = true;
			listResourcesMode = 0;
			listResourcesScope = 0;
			maxPermissionResults = -1;
			maxResults = -1;
			maxSharedDriveResults = -1;
			searchIncomplete = false;
			holdConnection = false;
			transferOwnership = false;
			useDomainAdminAccess = false;
			base.a7("application/json");
			account.a();
			changes.Clear();
			childResources.Clear();
			changeMarker.c();
			childMarker.c();
			docsExportFormat.e("docx");
			drawingsExportFormat.e("png");
			sheetsExportFormat.e("xlsx");
			slidesExportFormat.e("pptx");
			hostName.e("https://www.googleapis.com");
			changeStartToken.c();
			permissions.Clear();
			permissionMarker.c();
			queryParams.Clear();
			resources.Clear();
			resourceData.d();
			resourceMarker.c();
			resumeUrl.c();
			sharedDriveId.c();
			sharedDrives.Clear();
			sharedDriveMarker.c();
		}

		// Properties
		public ics200n5 p()
		{
			return account;
		}

		public string r()
		{
			return changeMarker.a();
		}
		/// <summary>
		/// Setter for the change marker. When both the new marker and the current start token pass
		/// the b1 check, the token is cleared first, so a set marker takes precedence in at.
		/// </summary>
		public void f(string _param)
		{
			if (b1(_param) > 0 && b1(ae()) > 0)
			{
				// The two setters call each other only with an empty string, which keeps this
				// mutual clearing from looping.
				h("");
			}
			changeMarker.e(_param);
		}
		public string s()
		{
			return childMarker.a();
		}
		public void g(string _param)
		{
			childMarker.e(_param);
		}
		public ics200c u()
		{
			return changes;
		}
		public ics200c w()
		{
			return childResources;
		}
		public int y()
		{
			return listResourcesMode;
		}
		/// <summary>
		/// Values outside 0 to 2 raise error 202 and leave the current mode unchanged.
		/// </summary>
		public void a(int _param)
		{
			if (_param < 0 || _param > 2)
			{
				throw new ics200ee(202, "ListResourcesMode must be set to 0, 1, or 2.");
			}
			listResourcesMode = _param;
		}
		public int z()
		{
			return listResourcesScope;
		}
		/// <summary>
		/// Values outside 0 to 3 raise error 202. Scope 2 is accepted here, but
		/// ListResourcesInternal rejects it later if no shared drive id is set.
		/// </summary>
		public void b(int _param)
		{
			if (_param < 0 || _param > 3)
			{
				throw new ics200ee(202, "ListResourcesScope must be set to 0, 1, 2, or 3.");
			}
			listResourcesScope = _param;
		}
		public int ab()
		{
			return maxPermissionResults;
		}
		/// <summary>
		/// The check groups as (not -1 and below 1) or above 100. So -1 passes, 0 fails the first
		/// part and 101 fails the second.
		/// </summary>
		public void c(int _param)
		{
			if (_param != -1 && _param < 1 || _param > 100)
			{
				throw new ics200ee(202, "Valid values for MaxPermissionResults are -1 or 1-100 (inclusive).");
			}
			maxPermissionResults = _param;
		}
		public int ac()
		{
			return maxResults;
		}
		/// <summary>
		/// Same rule as c(int) with an upper limit of 1000. For example 1000 is stored and 1001
		/// raises error 202.
		/// </summary>
		public void d(int _param)
		{
			if (_param != -1 && _param < 1 || _param > 1000)
			{
				throw new ics200ee(202, "Valid values for MaxResults are -1 or 1-1000 (inclusive).");
			}
			maxResults = _param;
		}
		public int ad()
		{
			return maxSharedDriveResults;
		}
		/// <summary>
		/// Same -1 or 1 to 100 rule, used for shared drive listings.
		/// </summary>
		public void e(int _param)
		{
			if (_param != -1 && _param < 1 || _param > 100)
			{
				throw new ics200ee(202, "Valid values for MaxSharedDriveResults are -1 or 1-100 (inclusive).");
			}
			maxSharedDriveResults = _param;
		}
		public string ae()
		{
			return changeStartToken.a();
		}
		/// <summary>
		/// Setter for the change start token, mirroring f. A non-empty token clears an existing
		/// change marker first.
		/// </summary>
		public void h(string _param)
		{
			if (b1(_param) > 0 && b1(r()) > 0)
			{
				f("");
			}
			changeStartToken.e(_param);
		}
		public string af()
		{
			return permissionMarker.a();
		}
		public void i(string _param)
		{
			permissionMarker.e(_param);
		}
		public ics200c ag()
		{
			return permissions;
		}
		public ics200c ah()
		{
			return queryParams;
		}
		public byte[] ai()
		{
			return resourceData.b();
		}
		public void a(byte[] _param)
		{
			resourceData.b(_param);
		}
		public string aj()
		{
			return resourceMarker.a();
		}
		public void j(string _param)
		{
			resourceMarker.e(_param);
		}
		public ics200c ak()
		{
			return resources;
		}
		public string al()
		{
			return resumeUrl.a();
		}
		public void k(string _param)
		{
			resumeUrl.e(_param);
		}
		public string am()
		{
			return sharedDriveId.a();
		}
		public void l(string _param)
		{
			sharedDriveId.e(_param);
		}
		public string an()
		{
			return sharedDriveMarker.a();
		}
		public void m(string _param)
		{
			sharedDriveMarker.e(_param);
		}
		public ics200c ao()
		{
			return sharedDrives;
		}

		// Methods
		public override void hq()
		{
			// The base reset runs first and ResetDefaults second, so this class's defaults are the
			// ones left in place.
			base.hq();
			ResetDefaults();
		}

		/// <summary>
		/// Handles settings by name. In each branch, setting.c() selects returning the current
		/// value as text; otherwise the new value is stored and the method falls through to return
		/// "". Numeric settings go through the same setters as the properties, so their range
		/// checks still apply. Unknown names go to the base class.
		/// </summary>
		protected internal override string ho(ics200ea setting)
		{
			if (setting.a("DocsExportFormat"))
			{
				if (setting.c())
				{
					return docsExportFormat.a();
				}
				docsExportFormat.e(setting.e());
			}
			else if (setting.a("DrawingsExportFormat"))
			{
				if (setting.c())
				{
					return drawingsExportFormat.a();
				}
				drawingsExportFormat.e(setting.e());
			}
			else if (setting.a("HostName"))
			{
				if (setting.c())
				{
					return hostName.a();
				}
				hostName.e(setting.e());
			}
			else if (setting.a("IconLink") && setting.c())
			{
				int index = setting.a();
				// The index must lie within resources, not childResources; for example index 3
				// with three entries raises error 605.
				if (index < 0 || index >= resources.a())
				{
					throw new ics200ee(605, "Invalid index.");
				}
				return ((ics200n8)resources.c(index)).f();
			}
			else if (setting.a("IncludeFolderProperties"))
			{
				if (setting.c())
				{
					// Booleans are returned as "True" or "False".
					return includeFolderProperties ? "True" : "False";
				}
				includeFolderProperties = setting.g();
			}
			else if (setting.a("IncludeItemsFromAllDrives"))
			{
				if (setting.c())
				{
					return includeItemsFromAllDrives ? "True" : "False";
				}
				includeItemsFromAllDrives = setting.g();
			}
			else if (setting.a("ListResourcesMode"))
			{
				if (setting.c())
				{
					return y().ToString();
				}
				a(setting.h());
			}
			else if (setting.a("ListResourcesScope"))
			{
				if (setting.c())
				{
					return z().ToString();
				}
				b(setting.h());
			}
			else if (setting.a("MaxPermissionResults"))
			{
				if (setting.c())
				{
					return ab().ToString();
				}
				c(setting.h());
			}
			else if (setting.a("MaxResults"))
			{
				if (setting.c())
				{
					return ac().ToString();
				}
				d(setting.h());
			}
			else if (setting.a("MaxSharedDriveResults"))
			{
				if (setting.c())
				{
					return ad().ToString();
				}
				e(setting.h());
			}
			else if (setting.a("NormalizedFileName") && setting.c())
			{
				int index = setting.a();
				if (index < 0 || index >= resources.a())
				{
					throw new ics200ee(605, "Invalid index.");
				}
				ics200d0 fileName = new ics200d0();
				GetNormalizedFileName((ics200n8)resources.c(index), fileName);
				return fileName.a();
			}
			else if (setting.a("SearchIncomplete") && setting.c())
			{
				return searchIncomplete ? "True" : "False";
			}
			else if (setting.a("SharedDriveId"))
			{
				if (setting.c())
				{
					return am();
				}
				l(setting.e());
			}
			else if (setting.a("SheetsExportFormat"))
			{
				if (setting.c())
				{
					return sheetsExportFormat.a();
				}
				sheetsExportFormat.e(setting.e());
			}
			else if (setting.a("SlidesExportFormat"))
			{
				if (setting.c())
				{
					return slidesExportFormat.a();
				}
				slidesExportFormat.e(setting.e());
			}
			else if (setting.a("TransferOwnership"))
			{
				if (setting.c())
				{
					return transferOwnership ? "True" : "False";
				}
				transferOwnership = setting.g();
			}
			else if (setting.a("UseDomainAdminAccess"))
			{
				if (setting.c())
				{
					return useDomainAdminAccess ? "True" : "False";
				}
				useDomainAdminAccess = setting.g();
			}
			else
			{
				return base.ho(setting);
			}
			// Reached only after a value has been stored.
			return "";
		}

		/// <summary>
		/// Adds the comma-separated parents without removing any. UpdateParents sends no request
		/// when the list is empty.
		/// </summary>
		public void e(string resourceId, string parentIds)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			UpdateParents(resourceId, "", parentIds);
		}

		/// <summary>
		/// Stored until the next request. MergeQueryParams then adds it, and a "q" entry is joined
		/// to any built-in query with "and".
		/// </summary>
		public void f(string name, string value)
		{
			a(queryParams, name, value, false);
		}

		/// <summary>
		/// Adds a shared drive member. Role 3, which FormatRole writes as "owner", is refused. Only
		/// types 0 and 1 (user and group) are accepted, so ApplyPermission always writes the email
		/// for this call. The new permission's id is read from the reply and returned.
		/// </summary>
		public string a(string driveId, int role, int permissionType, string email)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			v(email, "Must specify an email when calling this method.");
			if (role < 0 || role > 5 || role == 3)
			{
				throw new ics200ee(202, "Invalid role, must be 0, 1, 2, 4, or 5.");
			}
			if (permissionType < 0 || permissionType > 1)
			{
				throw new ics200ee(202, "Invalid permission type, must be 0 or 1.");
			}
			ics200n7 permission = new ics200n7();
			permission.b(role);
			permission.c(permissionType);
			permission.b(email);
			permission.a(1);
			ApplyPermission(driveId, permission);
			ae("/json/id");
			return a7();
		}

		/// <summary>
		/// Copies a resource under a new name. The "parents" entry comes from parentIds split on
		/// commas, and the id of the copy is read from the reply and returned.
		/// </summary>
		public string b(string resourceId, string newName, string parentIds)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			v(newName, "Must specify a new name when calling this method.");
			ics200d0 url = new ics200d0();
			ics200d1 parents = new ics200d1();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			url.d("/copy");
			b(parentIds, ",", parents);
			t("supportsAllDrives", "true");
			a9();
			dpc.ae();
			o("name", newName);
			b("parents", parents, 2);
			dpc.af();
			d(url.a(), 2, dpc.j());
			ae("/json/id");
			return a7();
		}

		/// <summary>
		/// Creates a folder by sending the folder mime type. With IncludeFolderProperties on and at
		/// least one entry in resources, the first entry's created and modified times, description
		/// and starred flag are copied into the new folder's metadata.
		/// </summary>
		public string g(string name, string parentIds)
		{
			v(name, "Must specify a name when calling this method.");
			ics200d1 parents = new ics200d1();
			b(parentIds, ",", parents);
			t("supportsAllDrives", "true");
			a9();
			dpc.ae();
			o("kind", "drive#file");
			o("name", name);
			o("mimeType", "application/vnd.google-apps.folder");
			b("parents", parents, 2);
			if (includeFolderProperties && resources.a() > 0)
			{
				ics200n8 properties = (ics200n8)resources.c(0);
				c("createdTime", properties.c(), 2);
				c("description", properties.d(), 2);
				c("modifiedTime", properties.j(), 2);
				// A false starred flag is passed as an empty string rather than "false".
				c("starred", properties.q() ? "true" : "", 4);
			}
			dpc.af();
			d("/drive/v3/files", 2, dpc.j());
			ae("/json/id");
			return a7();
		}

		/// <summary>
		/// The request id is passed as a query parameter rather than in the body and must not be
		/// empty.
		/// </summary>
		public string h(string name, string requestId)
		{
			v(name, "Must specify a name when calling this method.");
			v(requestId, "Must specify a non-empty request Id when calling this method.");
			t("requestId", requestId);
			a9();
			dpc.ae();
			o("kind", "drive#drive");
			o("name", name);
			dpc.af();
			d("/drive/v3/drives", 2, dpc.j());
			ae("/json/id");
			return a7();
		}

		public void n(string resourceId)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			t("supportsAllDrives", "true");
			d(url.a(), 6, "");
		}

		public void o(string driveId)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/drives");
			url.a('/');
			url.n(driveId);
			d(url.a(), 6, "");
		}

		/// <summary>
		/// A folder is refused with error 607. With no explicit export type, the resource's own
		/// mime type goes through GetExportFormat: native Google types come back as an export type
		/// and extension and are exported, while any other type comes back empty and the plain
		/// download path is taken with the reported size.
		/// </summary>
		public void i(string resourceId, string exportMimeType)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			ics200n8 resource = new ics200n8();
			GetResourceInfo(resourceId, "*", resource);
			if (resource.t() == 1)
			{
				throw new ics200ee(607, "The specified resource is a folder and cannot be downloaded.");
			}
			ics200d0 exportType = new ics200d0();
			ics200d0 extension = new ics200d0();
			exportType.e(exportMimeType);
			if (exportType.d() == 0)
			{
				exportType.e(resource.i());
				GetExportFormat(exportType, extension);
			}
			// An explicit exportMimeType skips GetExportFormat, so extension stays empty and the
			// target name is never changed.
			if (exportType.d() > 0)
			{
				// Both names pass through the same g() step before the suffix test, so a target
				// that already ends with the export extension is left alone.
				if (cuk.a() > 0 && extension.d() > 0)
				{
					ics200d0 fileName = new ics200d0();
					ics200d0 expectedExtension = new ics200d0();
					fileName.e(cuk.d());
					expectedExtension.a(extension);
					fileName.g();
					expectedExtension.g();
					if (!fileName.h(expectedExtension.a()))
					{
						cuk.b(extension.a());
						hv(cuk);
					}
				}
				// An export type is present here, either the caller's or one chosen by
				// GetExportFormat.
				ExportResource(resourceId, exportType.a());
			}
			else
			{
				DownloadResource(resourceId, resource.p());
			}
		}

		public void ap()
		{
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.d("/trash");
			d(url.a(), 6, "");
		}

		/// <summary>
		/// Reads account details. account is reset first, so any field missing from the reply keeps
		/// its default instead of a value from an earlier call.
		/// </summary>
		public void aq()
		{
			t("fields", "*");
			d("/drive/v3/about", 1, "");
			account.a();
			if (ah("/json/canCreateDrives"))
			{
				account.a(bb());
			}
			if (ah("/json/storageQuota/usageInDrive"))
			{
				account.a(bd());
			}
			if (ah("/json/user/emailAddress"))
			{
				account.a(a7());
			}
			if (ah("/json/user/displayName"))
			{
				account.b(a7());
			}
			if (ah("/json/user/permissionId"))
			{
				account.c(a7());
			}
			if (ah("/json/storageQuota/limit"))
			{
				account.b(bd());
			}
			if (ah("/json/storageQuota/usage"))
			{
				account.c(bd());
			}
			if (ah("/json/storageQuota/usageInDriveTrash"))
			{
				account.d(bd());
			}
		}

		/// <summary>
		/// Fetches a start page token for change listing. Storing it through h clears any change
		/// marker, so the next at call starts from this token.
		/// </summary>
		public void ar()
		{
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/changes");
			url.d("/startPageToken");
			t("supportsAllDrives", "true");
			u("driveId", sharedDriveId.a());
			d(url.a(), 1, "");
			ae("/json/startPageToken");
			h(a7());
		}

		/// <summary>
		/// Reads one permission. It replaces the whole permissions collection with that single
		/// entry, clears the permission marker and raises one list event.
		/// </summary>
		public void j(string resourceId, string permissionId)
		{
			c(resourceId, "Must specify a file, folder, or shared drive Id when calling this method.", true);
			c(permissionId, "Must specify a permission Id when calling this method.", true);
			ics200d0 url = new ics200d0();
			ics200n7 permission = new ics200n7();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			url.d("/permissions/");
			url.n(permissionId);
			t("supportsAllDrives", "true");
			t("fields", "*");
			a(useDomainAdminAccess, "useDomainAdminAccess", "true");
			d(url.a(), 1, "");
			ReadPermission("/json", permission);
			permissions.Clear();
			i("");
			permissions.Add(permission);
			FirePermissionList(permission.e(), permission.g(), permission.h(), permission.d(), permission.c(), permission.b());
		}

		/// <summary>
		/// Every id is fetched into a local list before resources is touched. If one lookup fails,
		/// resources keeps its earlier contents and no events are raised.
		/// </summary>
		public void p(string resourceIds)
		{
			ics200d1 ids = new ics200d1();
			b(resourceIds, ",", ids);
			try
			{
				ics200c found = new ics200c();
				for (int i = 0; i < ids.a(); i++)
				{
					ics200n8 resource = new ics200n8();
					GetResourceInfo(ids.a(i), "*", resource);
					found.Add(resource);
				}
				resources.Clear();
				j("");
				for (int i = 0; i < found.a(); i++)
				{
					ics200n8 resource = (ics200n8)(found.c(i));
					resources.Add(resource);
					FireResourceList(resource.g(), resource.k(), resource.e(), resource.d(), resource.t(), resource.r(), resource.c(), resource.j(), resource.p(), resource.s());
				}
			}
			finally
			{
				// hs runs even after a failed lookup.
				hs();
			}
		}

		/// <summary>
		/// Reads one shared drive. It replaces sharedDrives with that single entry, clears the
		/// shared drive marker and raises one list event.
		/// </summary>
		public void q(string driveId)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			ics200d0 url = new ics200d0();
			ics200n9 drive = new ics200n9();
			url.e("/drive/v3/drives");
			url.a('/');
			url.n(driveId);
			t("fields", "*");
			a(useDomainAdminAccess, "useDomainAdminAccess", "true");
			d(url.a(), 1, "");
			ReadSharedDrive("/json", drive);
			sharedDrives.Clear();
			m("");
			sharedDrives.Add(drive);
			FireSharedDriveList(drive.e(), drive.f(), drive.c(), drive.d(), drive.b(), drive.g());
		}

		public void @as()
		{
			v(resumeUrl.a(), "ResumeURL must be set before calling this method.");
			int savedTimeout = d0();
			ics200d0 savedHeaders = new ics200d0();
			ics200d0 headers = new ics200d0();
			savedHeaders.e(dw());
			headers.d("Content-Length: 0\r\n");
			headers.d("Content-Range: bytes */*\r\n");
			r(0);
			bd(headers.a());
			try
			{
				absoluteUrl = true;
				d(resumeUrl.a(), 5, "");
			}
			catch (ics200ee)
			{
				// An error from the send is swallowed only when CheckResumeStatus returns 0, that
				// is a 308 status with a usable Range header. That call also updates cuo to the
				// next byte to send.
				if (CheckResumeStatus() > 0)
				{
					throw;
				}
			}
			finally
			{
				r(savedTimeout);
				bd(savedHeaders.a());
				absoluteUrl = false;
			}
		}

		/// <summary>
		/// Lists one page of changes. If neither a marker nor a token exists, ar fetches a start
		/// token first; a marker is preferred over the token. For example, a first call gets token
		/// T1 and requests with T1. A reply with nextPageToken M1 stores M1 as the marker and
		/// clears T1. The last page's newStartPageToken T2 becomes the token and clears the marker,
		/// so later calls poll from T2.
		/// </summary>
		public void at()
		{
			if (changeMarker.d() == 0 && changeStartToken.d() == 0)
			{
				ar();
			}
			t("pageToken", (changeMarker.d() > 0 ? changeMarker.a() : changeStartToken.a()));
			t("supportsAllDrives", "true");
			if (includeItemsFromAllDrives)
			{
				t("includeItemsFromAllDrives", "true");
				u("driveId", sharedDriveId.a());
			}
			a(maxResults != -1, "pageSize", maxResults);
			d("/drive/v3/changes", 1, "");
			// The marker is tested before it is replaced below. With cub set and a continuation
			// marker in use, this page is added to the earlier entries instead of replacing them.
			if (!cub || changeMarker.d() == 0)
			{
				changes.Clear();
			}
			ReadChanges();
			if (ah("/json/nextPageToken"))
			{
				f(a7());
			}
			else if (ah("/json/newStartPageToken"))
			{
				h(a7());
			}
		}

		/// <summary>
		/// Lists the children of one or more folders. For "A,B" the query becomes "'A' in parents
		/// or 'B' in parents", and an empty list raises error 604. MergeQueryParams later wraps
		/// this query in parentheses before joining any other "q" entry.
		/// </summary>
		public void r(string folderIds)
		{
			ics200d1 ids = new ics200d1();
			b(folderIds, ",", ids);
			if (ids.a() == 0)
			{
				throw new ics200ee(604, "Must supply at least one folder Id when calling this method.");
			}
			ics200d0 query = new ics200d0();
			int i;
			for (i = 0; i < ids.a(); i++)
			{
				if (i > 0)
				{
					query.d(" or ");
				}
				query.a('\'');
				query.d(ids.a(i));
				query.d("' in parents");
			}
			a(base.z, "q", query.a(), true);
			ListResourcesInternal(true);
		}

		/// <summary>
		/// Looks up the resource's parents first, then hands the comma-joined ids to p, which
		/// replaces resources with the parent folders. aa stays true across both lookups and is
		/// cleared in finally.
		/// </summary>
		public void s(string resourceId)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			ics200n8 resource = new ics200n8();
			try
			{
				aa = true;
				c5();
				GetResourceInfo(resourceId, "parents", resource);
				p(resource.o());
			}
			finally
			{
				aa = false;
			}
		}

		/// <summary>
		/// Lists one page of permissions, starting from permissionMarker. The marker is then set
		/// from nextPageToken, or cleared on the last page.
		/// </summary>
		public void t(string resourceId)
		{
			c(resourceId, "Must specify a file, folder, or shared drive Id when calling this method.", true);
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			url.d("/permissions");
			t("supportsAllDrives", "true");
			t("fields", "*");
			u("pageToken", permissionMarker.a());
			a(maxPermissionResults != -1, "pageSize", maxPermissionResults);
			a(useDomainAdminAccess, "useDomainAdminAccess", "true");
			d(url.a(), 1, "");
			// Same accumulation rule as in at: with cub set and a marker in use, the page is added
			// to permissions.
			if (!cub || permissionMarker.d() == 0)
			{
				permissions.Clear();
			}
			ReadPermissions();
			i((ah("/json/nextPageToken") ? a7() : ""));
		}

		public void au()
		{
			ListResourcesInternal(false);
		}

		/// <summary>
		/// Lists one page of shared drives, using the same marker and accumulation rules as the
		/// permission listing.
		/// </summary>
		public void av()
		{
			u("pageToken", sharedDriveMarker.a());
			a(maxSharedDriveResults != -1, "pageSize", maxSharedDriveResults);
			a(useDomainAdminAccess, "useDomainAdminAccess", "true");
			t("fields", "*");
			d("/drive/v3/drives", 1, "");
			if (!cub || sharedDriveMarker.d() == 0)
			{
				sharedDrives.Clear();
			}
			ReadSharedDrives();
			m((ah("/json/nextPageToken") ? a7() : ""));
		}

		/// <summary>
		/// Moves a resource: its current parents, read first, are removed and parentIds are added
		/// in one request to UpdateParents.
		/// </summary>
		public void k(string resourceId, string parentIds)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			ics200n8 resource = new ics200n8();
			try
			{
				aa = true;
				c5();
				GetResourceInfo(resourceId, "parents", resource);
				UpdateParents(resourceId, resource.o(), parentIds);
			}
			finally
			{
				aa = false;
			}
		}

		/// <summary>
		/// Removes the listed parents and adds none.
		/// </summary>
		public void l(string resourceId, string parentIds)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			UpdateParents(resourceId, parentIds, "");
		}

		/// <summary>
		/// Removing a member needs only the permission id. ApplyPermission takes the branch that
		/// sends no body for this permission.
		/// </summary>
		public void m(string driveId, string permissionId)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			c(permissionId, "Must specify a permission Id when calling this method.", true);
			ics200n7 permission = new ics200n7();
			permission.c(permissionId);
			permission.a(3);
			ApplyPermission(driveId, permission);
		}

		public void u(string resourceId)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			SetTrashed(resourceId, false);
		}

		/// <summary>
		/// Sends a caller-defined request below "/drive/v3". A missing leading slash is added, so
		/// "files" and "/files" both give "/drive/v3/files". The empty-path check comes before
		/// requestPath[0] is read, so an empty path never reaches that index.
		/// </summary>
		public void c(string httpMethod, string requestPath, string body)
		{
			int method = f(httpMethod, 1);
			if (method != 1 && method != 3 && method != 2 && method != 5 && method != 7 && method != 6)
			{
				throw new ics200ee(202, "HttpMethod must be GET, HEAD, POST, PUT, PATCH, or DELETE.");
			}
			if (b1(requestPath) == 0)
			{
				throw new ics200ee(202, "RequestPath must not be empty.");
			}
			ics200d0 url = new ics200d0();
			url.e("/drive/v3");
			if (requestPath[0] != '/')
			{
				url.a('/');
			}
			url.d(requestPath);
			a(false, -1, false);
			a(url.a(), method, body, false);
			a(resourceData, false);
			// Only when a8() is true is the response text passed on to hh.
			if (a8())
			{
				ics200d0 response = new ics200d0();
				h(response);
				hh(response);
			}
		}

		/// <summary>
		/// The path ends in "/hide" or "/unhide" depending on the flag, and no body is sent.
		/// </summary>
		public void b(string driveId, bool hide)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/drives");
			url.a('/');
			url.n(driveId);
			url.d((hide ? "/hide" : "/unhide"));
			d(url.a(), 2, "");
		}

		public void v(string resourceId)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			SetTrashed(resourceId, true);
		}

		/// <summary>
		/// Sends each entry of permissions to the resource in list order. The first failure stops
		/// the loop and is rethrown as a new ics200ee whose message names the failing index;
		/// entries sent before it are not undone.
		/// </summary>
		public void w(string resourceId)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			c5();
			aa = true;
			for (int i = 0; i < permissions.a(); i++)
			{
				ics200n7 permission = (ics200n7)(permissions.c(i));
				try
				{
					ApplyPermission(resourceId, permission);
				}
				catch (Exception ex)
				{
					// aa is cleared before rethrowing, because the throw skips the reset after the
					// loop.
					aa = false;
					ics200d0 message = new ics200d0();
					message.e("The following error occurred while processing the Permission item at index ");
					message.a(i);
					message.d(": ");
					message.d(ics200ee.d(ex));
					throw new ics200ee(ics200ee.c(ex), message.a());
				}
			}
			aa = false;
		}

		/// <summary>
		/// Updates a resource from the entry in resources with the same id. If there is no such
		/// entry, error 604 is raised before any request is sent.
		/// </summary>
		public void x(string resourceId)
		{
			c(resourceId, "Must specify a resource Id when calling this method.", true);
			ics200n8 resource = y(resourceId);
			if (resource == null)
			{
				ics200d0 message = new ics200d0();
				message.e("Could not find an item in the Resource");
				message.d("s collection property");
				message.d(" with the specified resource Id.");
				throw new ics200ee(604, message.a());
			}
			UploadResource("", "", resource, true);
		}

		/// <summary>
		/// Updates a shared drive. Nothing is sent when there is no name and no flags. Only bits 1,
		/// 2, 4 and 8 are allowed, and no bit may be both set and unset. For example set 5 and
		/// unset 2 give changed 7: adminManagedRestrictions true, copyRequiresWriterPermission
		/// false, domainUsersOnly true, and driveMembersOnly is left out. Set 16 is refused because
		/// 16 | 15 is not 15.
		/// </summary>
		public void a(string driveId, string name, int setRestrictions, int unsetRestrictions)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			if (b1(name) == 0 && setRestrictions == 0 && unsetRestrictions == 0)
			{
				return;
			}
			if ((setRestrictions | 15) != 15)
			{
				throw new ics200ee(202, "Invalid flag present in SetRestrictions value.");
			}
			if ((unsetRestrictions | 15) != 15)
			{
				throw new ics200ee(202, "Invalid flag present in UnsetRestrictions value.");
			}
			if ((setRestrictions & unsetRestrictions) != 0)
			{
				throw new ics200ee(202, "No flag may be present in both SetRestrictions and UnsetRestrictions.");
			}
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/drives");
			url.a('/');
			url.n(driveId);
			a(useDomainAdminAccess, "useDomainAdminAccess", "true");
			a9();
			dpc.ae();
			c("name", name, 2);
			// The restrictions object is written only when at least one flag changes, so a rename
			// alone leaves restrictions as they are.
			if (setRestrictions != 0 || unsetRestrictions != 0)
			{
				dpc.d("restrictions");
				dpc.ae();
				int changed = setRestrictions | unsetRestrictions;
				if (a(changed, 1))
				{
					c("adminManagedRestrictions", a(setRestrictions, 1));
				}
				if (a(changed, 2))
				{
					c("copyRequiresWriterPermission", a(setRestrictions, 2));
				}
				if (a(changed, 4))
				{
					c("domainUsersOnly", a(setRestrictions, 4));
				}
				if (a(changed, 8))
				{
					c("driveMembersOnly", a(setRestrictions, 8));
				}
				dpc.af();
			}
			dpc.af();
			d(url.a(), 7, dpc.j());
		}

		/// <summary>
		/// Changes a member's role. The same role check as in the add method refuses 3 and anything
		/// outside 0 to 5.
		/// </summary>
		public void a(string driveId, string permissionId, int role)
		{
			c(driveId, "Must specify a shared drive Id when calling this method.", true);
			c(permissionId, "Must specify a permission Id when calling this method.", true);
			if (role < 0 || role > 5 || role == 3)
			{
				throw new ics200ee(202, "Invalid role, must be 0, 1, 2, 4, or 5.");
			}
			ics200n7 permission = new ics200n7();
			permission.c(permissionId);
			permission.b(role);
			permission.a(2);
			ApplyPermission(driveId, permission);
		}

		/// <summary>
		/// Uploads a new file. If resources has entries, the first one supplies metadata such as
		/// description and parents, and its id is then overwritten with the new file's id.
		/// </summary>
		public string n(string name, string mimeType)
		{
			v(name, "Must specify a file name to use as the new resource name when calling this method.");
			ics200n8 resource = (resources.a() > 0 ? (ics200n8)(resources.c(0)) : null);
			UploadResource(name, mimeType, resource, false);
			ae("/json/id");
			if (resource != null)
			{
				resource.e(a7());
			}
			return a7();
		}

		/// <summary>
		/// Sends one permission change, chosen by the operation value it reads. 0 returns without a
		/// request. 1 and 2 write a body with the role; only 1 also writes the type and the address
		/// or domain, and only 1 reads back an id. 2 and 3 put the permission id in the path.
		/// </summary>
		private void ApplyPermission(string resourceId, ics200n7 permission)
		{
			int operation = permission.f();
			if (operation == 0)
			{
				return;
			}
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			url.d("/permissions");
			if (operation >= 2)
			{
				url.a('/');
				url.n(permission.e());
			}
			t("supportsAllDrives", "true");
			a(useDomainAdminAccess, "useDomainAdminAccess", "true");
			a9();
			if (operation == 1 || operation == 2)
			{
				a(transferOwnership, "transferOwnership", "true");
				ics200d0 value = new ics200d0();
				dpc.ae();
				FormatRole(permission.g(), value);
				o("role", value.a());
				if (operation == 1)
				{
					FormatPermissionType(permission.h(), value);
					o("type", value.a());
					// Types 0 and 1 (user and group) send emailAddress. Type 2 (domain) sends
					// domain and allowFileDiscovery, and type 3 (anyone) sends only
					// allowFileDiscovery.
					if (permission.h() <= 1)
					{
						o("emailAddress", permission.d());
					}
					else
					{
						if (permission.h() == 2)
						{
							o("domain", permission.c());
						}
						c("allowFileDiscovery", permission.b());
					}
				}
				dpc.af();
			}
			// Operation 2 uses method code 7, operation 1 code 2, and every other value code 6.
			int method;
			if (operation == 2)
			{
				method = 7;
			}
			else if (operation == 1)
			{
				method = 2;
			}
			else
			{
				method = 6;
			}
			d(url.a(), method, dpc.j());
			permission.a(0);
			// The server-assigned id from the reply is stored on the permission, so callers such
			// as the add method can return it.
			if (operation == 1)
			{
				ae("/json/id");
				permission.c(a7());
			}
		}

		/// <summary>
		/// Writes the metadata body shared by uploads. For new files it adds createdTime and
		/// parents, taken from the resource's comma-joined parent list. For updates it adds trashed
		/// instead.
		/// </summary>
		private void WriteResourceMetadata(string name, string mimeType, ics200n8 resource, bool isUpdate)
		{
			a9();
			dpc.ae();
			o("kind", "drive#file");
			o("name", name);
			c("mimeType", mimeType, 2);
			if (resource != null)
			{
				// copyRequiresWriterPermission is left out for folders, which are resource type 1
				// as in the folder check in i.
				if (resource.t() != 1)
				{
					c("copyRequiresWriterPermission", resource.b());
				}
				c("description", resource.d(), 2);
				c("modifiedTime", resource.j(), 2);
				c("starred", resource.q());
				if (!isUpdate)
				{
					ics200d1 parents = new ics200d1();
					c("createdTime", resource.c(), 2);
					b(resource.o(), ",", parents);
					b("parents", parents, 2);
				}
				if (isUpdate)
				{
					c("trashed", resource.s());
				}
			}
			dpc.af();
		}

		/// <summary>
		/// Downloads file content. When cuo is above zero, a Range header continues from that byte;
		/// for example cuo 1000 adds "Range: bytes=1000-". The earlier header text is restored in
		/// finally, and CRLF is added before the new line when the existing headers do not already
		/// end with it.
		/// </summary>
		private void DownloadResource(string resourceId, long size)
		{
			ics200d0 url = new ics200d0();
			ics200d0 headers = new ics200d0();
			ics200d0 savedHeaders = new ics200d0();
			savedHeaders.e(dw());
			try
			{
				url.e("/drive/v3/files");
				url.a('/');
				url.n(resourceId);
				t("alt", "media");
				t("supportsAllDrives", "true");
				l(true);
				if (cuo > 0)
				{
					headers.e(dw());
					savedHeaders.e(dw());
					if (headers.d() > 0 && !headers.h("\r\n"))
					{
						headers.d("\r\n");
					}
					headers.d("Range: bytes=");
					headers.b(cuo);
					headers.d("-\r\n");
					bd(headers.a());
				}
				a(true, size);
				a(url.a(), 1, "", false);
			}
			finally
			{
				bd(savedHeaders.a());
				c2();
			}
			a(resourceData, true);
		}

		/// <summary>
		/// Exports a native Google file in two requests. The first, method code 3, is sent while
		/// holdConnection is true, so hs keeps the connection for the next request. Its
		/// Content-Length reply header sets the expected size for the second request, method code
		/// 1. Identity encoding is requested and the range starts at byte 0.
		/// </summary>
		private void ExportResource(string resourceId, string mimeType)
		{
			c1();
			ics200d0 url = new ics200d0();
			try
			{
				url.e("/drive/v3/files");
				url.a('/');
				url.n(resourceId);
				url.d("/export");
				t("mimeType", mimeType);
				t("supportsAllDrives", "true");
				r("Range", "bytes=0-");
				r("Accept-Encoding", "identity");
				holdConnection = true;
				a(url.a(), 3, "", false);
				holdConnection = false;
				a(false, b3(at("Content-Length")));
				a(url.a(), 1, "", false);
			}
			finally
			{
				holdConnection = false;
				c2();
			}
			// The exported bytes are handed to b only when cuk.a() is zero and base.w is null.
			if (cuk.a() == 0 && base.w == null)
			{
				b(resourceData);
			}
		}

		/// <summary>
		/// Returns the first entry in resources whose id gives 0 from ab, or null when no entry
		/// matches.
		/// </summary>
		protected internal ics200n8 y(string resourceId)
		{
			for (int i = 0; i < resources.a(); i++)
			{
				ics200n8 resource = (ics200n8)(resources.c(i));
				if (ab(resourceId, resource.g()) == 0)
				{
					return resource;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns 1 only for "drive" and 0 for any other value, including an empty one.
		/// </summary>
		private int ParseChangeType(string value)
		{
			if (ab(value, "drive") != 0)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Any value other than 1, 2 or 3 maps to "user", so the default scope 0 lists the user's
		/// own corpus.
		/// </summary>
		private void FormatCorpora(int scope, ics200d0 value)
		{
			switch (scope)
			{
				case 3:
					value.e("allDrives");
					return;
				case 2:
					value.e("drive");
					return;
				case 1:
					value.e("domain");
					return;
				default:
					value.e("user");
					return;
			}
		}

		/// <summary>
		/// Appends the export extension to a native Google file's name when the name does not
		/// already end with it. For example, a document named "Report" with DocsExportFormat "docx"
		/// becomes "Report.docx", while "Report.docx" stays the same. For non-Google types
		/// GetExportFormat clears both outputs, so the name is returned unchanged.
		/// </summary>
		private void GetNormalizedFileName(ics200n8 resource, ics200d0 fileName)
		{
			ics200d0 mimeType = new ics200d0();
			ics200d0 extension = new ics200d0();
			fileName.e(resource.k());
			mimeType.e(resource.i());
			if (fileName.d() > 0 && mimeType.d() > 0)
			{
				GetExportFormat(mimeType, extension);
				if (mimeType.d() > 0 && extension.d() > 0)
				{
					ics200d0 lowerName = new ics200d0();
					ics200d0 lowerExtension = new ics200d0();
					lowerName.a(fileName);
					lowerExtension.a(extension);
					lowerName.g();
					lowerExtension.g();
					if (!lowerName.h(lowerExtension.a()))
					{
						fileName.d(extension.a());
					}
				}
			}
		}

		/// <summary>
		/// Maps role text to the numbers FormatRole writes: organizer 5, fileOrganizer 4, owner 3,
		/// writer 2, commenter 1. Any other text, "reader" included, gives 0.
		/// </summary>
		private int ParseRole(string value)
		{
			if (ab(value, "organizer") == 0)
			{
				return 5;
			}
			if (ab(value, "fileOrganizer") == 0)
			{
				return 4;
			}
			if (ab(value, "owner") == 0)
			{
				return 3;
			}
			if (ab(value, "writer") == 0)
			{
				return 2;
			}
			if (ab(value, "commenter") == 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Inverse of ParseRole; 0 and any unlisted number give "reader".
		/// </summary>
		private void FormatRole(int role, ics200d0 value)
		{
			switch (role)
			{
				case 5:
					value.e("organizer");
					return;
				case 4:
					value.e("fileOrganizer");
					return;
				case 3:
					value.e("owner");
					return;
				case 2:
					value.e("writer");
					return;
				case 1:
					value.e("commenter");
					return;
				default:
					value.e("reader");
					return;
			}
		}

		/// <summary>
		/// anyone 3, domain 2, group 1, and any other text, "user" included, gives 0. These numbers
		/// choose which fields ApplyPermission writes.
		/// </summary>
		private int ParsePermissionType(string value)
		{
			if (ab(value, "anyone") == 0)
			{
				return 3;
			}
			if (ab(value, "domain") == 0)
			{
				return 2;
			}
			if (ab(value, "group") == 0)
			{
				return 1;
			}
			return 0;
		}

		private void FormatPermissionType(int permissionType, ics200d0 value)
		{
			switch (permissionType)
			{
				case 3:
					value.e("anyone");
					return;
				case 2:
					value.e("domain");
					return;
				case 1:
					value.e("group");
					return;
				default:
					value.e("user");
					return;
			}
		}

		/// <summary>
		/// Wraps GetResourceInfo with aa set, so hf skips its c5 call, and clears aa in finally
		/// even when the lookup throws.
		/// </summary>
		protected internal void b(string resourceId, string fields, ics200n8 resource)
		{
			try
			{
				aa = true;
				c5();
				GetResourceInfo(resourceId, fields, resource);
			}
			finally
			{
				aa = false;
			}
		}

		/// <summary>
		/// fields limits which properties the reply carries. p, i and x ask for "*", while the
		/// parent-based methods ask only for "parents".
		/// </summary>
		private void GetResourceInfo(string resourceId, string fields, ics200n8 resource)
		{
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			u("fields", fields);
			t("supportsAllDrives", "true");
			d(url.a(), 1, "");
			ReadResource("/json", resource);
		}

		/// <summary>
		/// Shared body of the resource and child listings. The children flag chooses the paging
		/// marker, the target collection and which marker is updated afterwards. Scope 2 without a
		/// shared drive id raises error 604 before anything is sent.
		/// </summary>
		private void ListResourcesInternal(bool children)
		{
			if (listResourcesScope == 2 && sharedDriveId.d() == 0)
			{
				throw new ics200ee(604, "SharedDrive must be set to a valid shared drive Id when ListResourcesScope is set to 2.");
			}
			ics200d0 corpora = new ics200d0();
			t("supportsAllDrives", "true");
			FormatCorpora(listResourcesScope, corpora);
			t("corpora", corpora.a());
			t("fields", "*");
			u("pageToken", (children ? childMarker.a() : resourceMarker.a()));
			a(maxResults != -1, "pageSize", maxResults);
			a(listResourcesScope >= 2 || includeItemsFromAllDrives, "includeItemsFromAllDrives", "true");
			a(listResourcesScope == 2, "driveId", sharedDriveId.a());
			if (listResourcesMode == 1)
			{
				a(base.z, "q", "mimeType != 'application/vnd.google-apps.folder'", true);
			}
			else if (listResourcesMode == 2)
			{
				a(base.z, "q", "mimeType = 'application/vnd.google-apps.folder'", true);
			}
			d("/drive/v3/files", 1, "");
			// The marker is tested before it is replaced below, so with cub set a continued
			// listing adds to the existing collection.
			if (children && (!cub || childMarker.d() == 0))
			{
				childResources.Clear();
			}
			else if (!children && (!cub || resourceMarker.d() == 0))
			{
				resources.Clear();
			}
			ReadResources(children);
			if (children)
			{
				g((ah("/json/nextPageToken") ? a7() : ""));
			}
			else
			{
				j((ah("/json/nextPageToken") ? a7() : ""));
			}
			// Set to true only when the reply holds incompleteSearch and it reads true; otherwise
			// false.
			searchIncomplete = (ah("/json/incompleteSearch") && bb());
		}

		/// <summary>
		/// Both id lists are joined with commas and passed as removeParents and addParents. When
		/// both are empty the method returns without a request, so e and l with an empty list do
		/// nothing.
		/// </summary>
		private void UpdateParents(string resourceId, string removeParentIds, string addParentIds)
		{
			ics200d0 removeParents = new ics200d0();
			ics200d0 addParents = new ics200d0();
			c(removeParentIds, ",", removeParents);
			c(addParentIds, ",", addParents);
			if (removeParents.d() == 0 && addParents.d() == 0)
			{
				return;
			}
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			t("supportsAllDrives", "true");
			t("fields", "id,parents");
			u("removeParents", removeParents.a());
			u("addParents", addParents.a());
			d(url.a(), 7, "");
		}

		/// <summary>
		/// JSON array paths are numbered from 1, for example "/json/changes/[1]". The count comes
		/// from a2 after the array path is selected, and each parsed change is added and then
		/// reported in order.
		/// </summary>
		private void ReadChanges()
		{
			ics200d0 path = new ics200d0();
			path.e("/json/changes");
			ae(path.a());
			for (int i = 1, count = a2(); i <= count; i++)
			{
				ics200n6 change = new ics200n6();
				path.e("/json/changes");
				path.d("/[");
				path.a(i);
				path.a(']');
				ReadChange(path.a(), change);
				changes.Add(change);
				FireChangeList(change.c(), change.d(), change.b(), change.e(), change.f());
			}
		}

		/// <summary>
		/// A field missing from the reply keeps the change's default value.
		/// </summary>
		private void ReadChange(string path, ics200n6 change)
		{
			if (q(path, "/removed"))
			{
				change.a(bb());
			}
			if (q(path, "/fileId"))
			{
				change.a(a7());
			}
			if (q(path, "/driveId"))
			{
				change.b(a7());
			}
			if (q(path, "/time"))
			{
				change.c(a7());
			}
			if (q(path, "/changeType"))
			{
				change.a(ParseChangeType(a7()));
			}
		}

		private void ReadPermissions()
		{
			ics200d0 path = new ics200d0();
			path.e("/json/permissions");
			ae(path.a());
			for (int i = 1, count = a2(); i <= count; i++)
			{
				ics200n7 permission = new ics200n7();
				path.e("/json/permissions");
				path.d("/[");
				path.a(i);
				path.a(']');
				ReadPermission(path.a(), permission);
				permissions.Add(permission);
				FirePermissionList(permission.e(), permission.g(), permission.h(), permission.d(), permission.c(), permission.b());
			}
		}

		/// <summary>
		/// The operation value is reset to 0 first, so a permission read from the server makes
		/// ApplyPermission return without a request until an operation is set on it.
		/// </summary>
		private void ReadPermission(string path, ics200n7 permission)
		{
			permission.a(0);
			if (q(path, "/allowFileDiscovery"))
			{
				permission.a(bb());
			}
			if (q(path, "/domain"))
			{
				permission.a(a7());
			}
			if (q(path, "/emailAddress"))
			{
				permission.b(a7());
			}
			if (q(path, "/id"))
			{
				permission.c(a7());
			}
			if (q(path, "/role"))
			{
				permission.b(ParseRole(a7()));
			}
			if (q(path, "/type"))
			{
				permission.c(ParsePermissionType(a7()));
			}
		}

		/// <summary>
		/// Each parsed resource goes into childResources or resources depending on the flag, and a
		/// list event is raised for it either way.
		/// </summary>
		private void ReadResources(bool children)
		{
			ics200d0 path = new ics200d0();
			path.e("/json/files");
			ae(path.a());
			for (int i = 1, count = a2(); i <= count; i++)
			{
				ics200n8 resource = new ics200n8();
				path.e("/json/files");
				path.d("/[");
				path.a(i);
				path.a(']');
				ReadResource(path.a(), resource);
				if (children)
				{
					childResources.Add(resource);
				}
				else
				{
					resources.Add(resource);
				}
				FireResourceList(resource.g(), resource.k(), resource.e(), resource.d(), resource.t(), resource.r(), resource.c(), resource.j(), resource.p(), resource.s());
			}
		}

		/// <summary>
		/// Copies the known file properties present at path into the resource; absent properties
		/// keep their defaults.
		/// </summary>
		private void ReadResource(string path, ics200n8 resource)
		{
			// Kept as the server sends it: WriteResourceMetadata sends the same field back unchanged.
			if (q(path, "/copyRequiresWriterPermission"))
			{
				resource.a(bb());
			}
			if (q(path, "/createdTime"))
			{
				resource.a(a7());
			}
			if (q(path, "/description"))
			{
				resource.b(a7());
			}
			if (q(path, "/fullFileExtension"))
			{
				resource.c(a7());
			}
			if (q(path, "/iconLink"))
			{
				resource.d(a7());
			}
			if (q(path, "/id"))
			{
				resource.e(a7());
			}
			if (q(path, "/md5Checksum"))
			{
				resource.f(a7());
			}
			if (q(path, "/mimeType"))
			{
				resource.g(a7());
				// The resource type becomes 1 only for the Google folder mime type and 0 for
				// everything else; the folder checks in i and WriteResourceMetadata rely on this.
				resource.a(ab(resource.i(), "application/vnd.google-apps.folder") == 0 ? 1 : 0);
			}
			if (q(path, "/modifiedTime"))
			{
				resource.h(a7());
			}
			if (q(path, "/name"))
			{
				resource.i(a7());
			}
			if (q(path, "/originalFilename"))
			{
				resource.j(a7());
			}
			// Only the first owner's name and email are kept.
			if (q(path, "/owners/[1]/displayName"))
			{
				resource.k(a7());
			}
			if (q(path, "/owners/[1]/emailAddress"))
			{
				resource.l(a7());
			}
			// Parent ids are joined with commas, so ["A","B"] is stored as "A,B". That is the form
			// p, k and WriteResourceMetadata split again.
			if (q(path, "/parents"))
			{
				ics200d0 parentsPath = new ics200d0();
				parentsPath.e(path);
				parentsPath.d("/parents");
				ics200d1 parents = new ics200d1();
				for (int i = 1, count = a2(); i <= count; i++)
				{
					c(parentsPath.a(), i);
					parents.a(a7());
				}
				a(parents, ",", parentsPath);
				resource.m(parentsPath.a());
			}
			if (q(path, "/driveId"))
			{
				resource.n(a7());
			}
			if (q(path, "/size"))
			{
				resource.a(bd());
			}
			if (q(path, "/starred"))
			{
				resource.b(bb());
			}
			if (q(path, "/trashed"))
			{
				resource.c(bb());
			}
			if (q(path, "/viewedByMe"))
			{
				resource.d(bb());
			}
			if (q(path, "/webViewLink"))
			{
				resource.o(a7());
			}
		}

		private void ReadSharedDrives()
		{
			ics200d0 path = new ics200d0();
			path.e("/json/drives");
			ae(path.a());
			for (int i = 1, count = a2(); i <= count; i++)
			{
				ics200n9 drive = new ics200n9();
				path.e("/json/drives");
				path.d("/[");
				path.a(i);
				path.a(']');
				ReadSharedDrive(path.a(), drive);
				sharedDrives.Add(drive);
				FireSharedDriveList(drive.e(), drive.f(), drive.c(), drive.d(), drive.b(), drive.g());
			}
		}

		/// <summary>
		/// Copies the shared drive properties present at path into the drive. Each true capability
		/// adds one bit; for example, canAddChildren and canCopy alone give 1 | 64 = 65.
		/// </summary>
		private void ReadSharedDrive(string path, ics200n9 drive)
		{
			if (q(path, "/capabilities"))
			{
				ics200d0 capabilitiesPath = new ics200d0();
				capabilitiesPath.e(path);
				capabilitiesPath.d("/capabilities");
				int capabilities = 0;
				if (q(capabilitiesPath.a(), "/canAddChildren") && bb())
				{
					capabilities |= 1;
				}
				if (q(capabilitiesPath.a(), "/canChangeCopyRequiresWriterPermissionRestriction") && bb())
				{
					capabilities |= 2;
				}
				if (q(capabilitiesPath.a(), "/canChangeDomainUsersOnlyRestriction") && bb())
				{
					capabilities |= 4;
				}
				if (q(capabilitiesPath.a(), "/canChangeDriveBackground") && bb())
				{
					capabilities |= 8;
				}
				if (q(capabilitiesPath.a(), "/canChangeDriveMembersOnlyRestriction") && bb())
				{
					capabilities |= 16;
				}
				if (q(capabilitiesPath.a(), "/canComment") && bb())
				{
					capabilities |= 32;
				}
				if (q(capabilitiesPath.a(), "/canCopy") && bb())
				{
					capabilities |= 64;
				}
				if (q(capabilitiesPath.a(), "/canDeleteChildren") && bb())
				{
					capabilities |= 128;
				}
				if (q(capabilitiesPath.a(), "/canDeleteDrive") && bb())
				{
					capabilities |= 256;
				}
				if (q(capabilitiesPath.a(), "/canDownload") && bb())
				{
					capabilities |= 512;
				}
				if (q(capabilitiesPath.a(), "/canEdit") && bb())
				{
					capabilities |= 1024;
				}
				if (q(capabilitiesPath.a(), "/canListChildren") && bb())
				{
					capabilities |= 2048;
				}
				if (q(capabilitiesPath.a(), "/canManageMembers") && bb())
				{
					capabilities |= 4096;
				}
				if (q(capabilitiesPath.a(), "/canReadRevisions") && bb())
				{
					capabilities |= 8192;
				}
				if (q(capabilitiesPath.a(), "/canRename") && bb())
				{
					capabilities |= 16384;
				}
				if (q(capabilitiesPath.a(), "/canRenameDrive") && bb())
				{
					capabilities |= 32768;
				}
				if (q(capabilitiesPath.a(), "/canShare") && bb())
				{
					capabilities |= 65536;
				}
				if (q(capabilitiesPath.a(), "/canTrashChildren") && bb())
				{
					capabilities |= 131072;
				}
				drive.a(capabilities);
			}
			if (q(path, "/createdTime"))
			{
				drive.a(a7());
			}
			if (q(path, "/hidden"))
			{
				drive.a(bb());
			}
			if (q(path, "/id"))
			{
				drive.b(a7());
			}
			if (q(path, "/name"))
			{
				drive.c(a7());
			}
			// Restriction bits 1, 2, 4 and 8 match the flags accepted by the update method
			// a(string, string, int, int), so a value read here can be passed back as
			// SetRestrictions.
			if (q(path, "/restrictions"))
			{
				ics200d0 restrictionsPath = new ics200d0();
				restrictionsPath.e(path);
				restrictionsPath.d("/restrictions");
				int restrictions = 0;
				if (q(restrictionsPath.a(), "/adminManagedRestrictions") && bb())
				{
					restrictions |= 1;
				}
				if (q(restrictionsPath.a(), "/copyRequiresWriterPermission") && bb())
				{
					restrictions |= 2;
				}
				if (q(restrictionsPath.a(), "/domainUsersOnly") && bb())
				{
					restrictions |= 4;
				}
				if (q(restrictionsPath.a(), "/driveMembersOnly") && bb())
				{
					restrictions |= 8;
				}
				drive.b(restrictions);
			}
		}

		/// <summary>
		/// Returns 0 when the last status holds 308 and the Range header has text after a dash;
		/// otherwise it returns 600 and callers rethrow. For example "bytes=0-524287" sets cuo to
		/// 524288, the first byte not yet received.
		/// </summary>
		private int CheckResumeStatus()
		{
			ics200d0 range = new ics200d0();
			ics200d0 status = new ics200d0();
			status.e(dx());
			if (status.j("308") > 0)
			{
				range.e(at("Range"));
				if (range.d() > 0)
				{
					int dash = range.j("-");
					if (dash > 0)
					{
						range.c(dash + 1);
						cuo = range.j() + 1;
						return 0;
					}
				}
			}
			return 600;
		}

		/// <summary>
		/// Opens a resumable session. The metadata body must already be written, as UploadResource
		/// does before calling here. A new file uses method code 2 on the upload path; an existing
		/// id is appended to the path and uses code 7. The Location reply header becomes resumeUrl,
		/// and an empty one raises error 600.
		/// </summary>
		private void CreateUploadSession(long size, string contentType, string resourceId)
		{
			ics200d0 url = new ics200d0();
			ics200d0 headers = new ics200d0();
			ics200d0 savedHeaders = new ics200d0();
			savedHeaders.e(dw());
			headers.e(dw());
			if (headers.d() > 0 && !headers.h("\r\n"))
			{
				headers.d("\r\n");
			}
			// The total-length header is added only when cur is set, in which case the content is
			// later sent in parts.
			if (cur)
			{
				headers.d("X-Upload-Content-Length");
				headers.d(": ");
				headers.b(size);
				headers.d("\r\n");
			}
			if (b1(contentType) != 0)
			{
				headers.d("X-Upload-Content-Type");
				headers.d(": ");
				headers.d(contentType);
				headers.d("\r\n");
			}
			url.e("/upload/drive/v3/files");
			if (b1(resourceId) > 0)
			{
				url.a('/');
				url.n(resourceId);
			}
			t("supportsAllDrives", "true");
			t("uploadType", "resumable");
			bd(headers.a());
			try
			{
				a(url.a(), (b1(resourceId) == 0) ? 2 : 7, dpc.j(), false);
			}
			finally
			{
				bd(savedHeaders.a());
			}
			resumeUrl.e(at("Location"));
			if (resumeUrl.d() == 0)
			{
				throw new ics200ee(600, "Failed to create upload session.");
			}
		}

		/// <summary>
		/// Shared upload path for new and updated files. A resumed upload (cur set and cuo above 0)
		/// needs an existing resumeUrl and otherwise fails with error 609. Empty content sends
		/// metadata only. Otherwise a session is created, unless one is being resumed, and the
		/// content goes out in parts through hr or in one request through UploadContent.
		/// </summary>
		private void UploadResource(string name, string mimeType, ics200n8 resource, bool isUpdate)
		{
			if (cur && cuo > 0 && resumeUrl.d() == 0)
			{
				throw new ics200ee(609, "ResumeURL must be set before attempting to resume an upload.");
			}
			c0();
			ics200d0 tempPath = new ics200d0();
			bool tempCreated = false;
			long size = base.a(resourceData);
			if (size > 0L || base.x != null)
			{
				if (cv())
				{
					f(tempPath);
					a(tempPath.a(), true, resourceData, base.x);
					tempCreated = true;
					size = ar(tempPath.a());
				}
			}
			ics200d0 savedContentType = new ics200d0();
			ics200d0 savedHeaders = new ics200d0();
			int savedTimeout = d0();
			try
			{
				savedContentType.e(dj());
				savedHeaders.e(dw());
				c5();
				aa = true;
				if (isUpdate)
				{
					// An update with no content sends an empty mime type, so a metadata-only
					// update leaves the stored type alone.
					WriteResourceMetadata(resource.k(), ((size > 0L) ? resource.i() : ""), resource, true);
				}
				else
				{
					WriteResourceMetadata(name, mimeType, resource, false);
				}
				if (size == 0L)
				{
					ics200d0 url = new ics200d0();
					url.e("/drive/v3/files");
					if (isUpdate)
					{
						url.a('/');
						url.n(resource.g());
					}
					else
					{
						f(0L);
					}
					t("supportsAllDrives", "true");
					d(url.a(), (isUpdate ? 7 : 2), dpc.j());
					return;
				}
				// A resumed upload reuses the existing resumeUrl instead of opening a new session.
				if (!cur || cuo <= 0)
				{
					CreateUploadSession(size, mimeType, (isUpdate ? resource.g() : ""));
				}
				a7(mimeType);
				if (cur)
				{
					r(0);
					a(size, resourceData, tempPath.a());
					return;
				}
				UploadContent(size, tempPath.a());
			}
			finally
			{
				// The temporary copy, the content type, the headers, the timeout and aa are all
				// restored here, including after an early return.
				if (tempCreated)
				{
					aq(tempPath.a());
				}
				a7(savedContentType.a());
				bd(savedHeaders.a());
				r(savedTimeout);
				aa = false;
				hs();
			}
		}

		/// <summary>
		/// Sends only the trashed flag and asks for id and trashed back; u and v differ only in the
		/// flag passed.
		/// </summary>
		private void SetTrashed(string resourceId, bool trashed)
		{
			ics200d0 url = new ics200d0();
			url.e("/drive/v3/files");
			url.a('/');
			url.n(resourceId);
			t("supportsAllDrives", "true");
			t("fields", "id,trashed");
			a9();
			dpc.ae();
			c("trashed", trashed);
			dpc.af();
			d(url.a(), 7, dpc.j());
		}

		/// <summary>
		/// Translates a native Google mime type in place into an export mime type and sets the
		/// matching ".ext" extension. A leading dot in the setting is dropped. A custom "ext,type"
		/// value such as "md,text/markdown" gives type text/markdown and extension ".md". An
		/// unknown extension raises error 202. Non-Google types clear both outputs.
		/// </summary>
		private void GetExportFormat(ics200d0 mimeType, ics200d0 extension)
		{
			ics200d0 format = new ics200d0();
			if (mimeType.f("application/vnd.google-apps.document"))
			{
				format.e(docsExportFormat.a());
				if (format.b('.') == 0)
				{
					format.c(1);
				}
				int comma;
				if ((comma = format.b(',')) != -1)
				{
					mimeType.e(format.d(comma + 1));
					format.a(0, comma);
				}
				else if (ac(format.a(), "docx") == 0)
				{
					mimeType.e("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
				}
				else if (ac(format.a(), "epub") == 0)
				{
					mimeType.e("application/epub+zip");
				}
				else if (ac(format.a(), "htm") == 0 || ac(format.a(), "html") == 0)
				{
					mimeType.e("text/html");
				}
				else if (ac(format.a(), "odt") == 0)
				{
					mimeType.e("application/vnd.oasis.opendocument.text");
				}
				else if (ac(format.a(), "pdf") == 0)
				{
					mimeType.e("application/pdf");
				}
				else if (ac(format.a(), "rtf") == 0)
				{
					mimeType.e("application/rtf");
				}
				else if (ac(format.a(), "txt") == 0)
				{
					mimeType.e("text/plain");
				}
				else if (ac(format.a(), "zip") == 0)
				{
					mimeType.e("application/zip");
				}
				else
				{
					throw new ics200ee(202, "Invalid value set for DocsExportFormat setting.");
				}
			}
			else if (mimeType.f("application/vnd.google-apps.drawing"))
			{
				format.e(drawingsExportFormat.a());
				if (format.b('.') == 0)
				{
					format.c(1);
				}
				int comma;
				if ((comma = format.b(',')) != -1)
				{
					mimeType.e(format.d(comma + 1));
					format.a(0, comma);
				}
				else if (ac(format.a(), "jpg") == 0 || ac(format.a(), "jpeg") == 0)
				{
					mimeType.e("image/jpeg");
				}
				else if (ac(format.a(), "pdf") == 0)
				{
					mimeType.e("application/pdf");
				}
				else if (ac(format.a(), "png") == 0)
				{
					mimeType.e("image/png");
				}
				else if (ac(format.a(), "svg") == 0)
				{
					mimeType.e(ZenleRixStrs.ICS03CC);
				}
				else
				{
					throw new ics200ee(202, "Invalid value set for DrawingsExportFormat setting.");
				}
			}
			else if (mimeType.f("application/vnd.google-apps.form"))
			{
				// Forms and scripts have fixed export formats and ignore the export settings.
				mimeType.e("application/zip");
				format.e("zip");
			}
			else if (mimeType.f("application/vnd.google-apps.script"))
			{
				mimeType.e("application/vnd.google-apps.script+json");
				format.e("json");
			}
			else if (mimeType.f("application/vnd.google-apps.spreadsheet"))
			{
				format.e(sheetsExportFormat.a());
				if (format.b('.') == 0)
				{
					format.c(1);
				}
				int comma;
				if ((comma = format.b(',')) != -1)
				{
					mimeType.e(format.d(comma + 1));
					format.a(0, comma);
				}
				else if (ac(format.a(), "csv") == 0)
				{
					mimeType.e("text/csv");
				}
				else if (ac(format.a(), "ods") == 0)
				{
					mimeType.e("application/vnd.oasis.opendocument.spreadsheet");
				}
				else if (ac(format.a(), "pdf") == 0)
				{
					mimeType.e("application/pdf");
				}
				else if (ac(format.a(), "tsv") == 0)
				{
					mimeType.e("text/tab-separated-values");
				}
				else if (ac(format.a(), "xlsx") == 0)
				{
					mimeType.e("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
				}
				else if (ac(format.a(), "zip") == 0)
				{
					mimeType.e("application/zip");
				}
				else
				{
					throw new ics200ee(202, "Invalid value set for SheetsExportFormat setting.");
				}
			}
			else if (mimeType.f("application/vnd.google-apps.presentation"))
			{
				format.e(slidesExportFormat.a());
				if (format.b('.') == 0)
				{
					format.c(1);
				}
				int comma;
				if ((comma = format.b(',')) != -1)
				{
					mimeType.e(format.d(comma + 1));
					format.a(0, comma);
				}
				else if (ac(format.a(), "odp") == 0)
				{
					mimeType.e("application/vnd.oasis.opendocument.presentation");
				}
				else if (ac(format.a(), "pdf") == 0)
				{
					mimeType.e("application/pdf");
				}
				else if (ac(format.a(), "pptx") == 0)
				{
					mimeType.e("application/vnd.openxmlformats-officedocument.presentationml.presentation");
				}
				else if (ac(format.a(), "txt") == 0)
				{
					mimeType.e("text/plain");
				}
				else
				{
					throw new ics200ee(202, "Invalid value set for SlidesExportFormat setting.");
				}
			}
			else
			{
				mimeType.c();
				extension.c();
			}
			// extension is written only when a format was chosen, so for non-Google types it stays
			// cleared.
			if (format.d() > 0)
			{
				extension.e(".");
				extension.d(format.a());
			}
		}

		/// <summary>
		/// Sends the whole content in one request with a range covering every byte; for example,
		/// size 500 gives "bytes 0-499/500". In-memory data of zero length returns before any
		/// request.
		/// </summary>
		private void UploadContent(long size, string tempPath)
		{
			SetContentRangeHeaders(size, 0, size - 1, size);
			bool inMemory = @as(tempPath);
			if (inMemory && resourceData.e() == 0)
			{
				return;
			}
			try
			{
				f(size);
				absoluteUrl = true;
				if (inMemory)
				{
					hf(resumeUrl.a(), 5, resourceData.b(), resourceData.e(), true);
				}
				else
				{
					d(resumeUrl.a(), 5, "");
				}
			}
			finally
			{
				c3();
			}
		}

		/// <summary>
		/// Sends one part of a chunked upload to resumeUrl, starting at cuo. For example, cuo 0, a
		/// 262144-byte part and a 1048576 total give "bytes 0-262143/1048576". A failure with a 308
		/// reply and a Range header is swallowed after CheckResumeStatus moves cuo to the next
		/// byte.
		/// </summary>
		protected internal override void hr(ics200lk chunk, long total)
		{
			absoluteUrl = true;
			SetContentRangeHeaders(chunk.e(), cuo, cuo + chunk.e() - 1, total);
			try
			{
				hf(resumeUrl.a(), 5, chunk.b(), chunk.e(), true);
				cuo = total;
			}
			catch (ics200ee)
			{
				absoluteUrl = false;
				if (CheckResumeStatus() > 0)
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Builds the Content-Length and Content-Range header lines as one CRLF-ended block in the
		/// form "bytes first-last/total".
		/// </summary>
		private void SetContentRangeHeaders(long length, long first, long last, long total)
		{
			ics200d0 headers = new ics200d0();
			headers.e("Content-Length: ");
			headers.b(length);
			headers.d("\r\nContent-Range: bytes ");
			headers.b(first);
			headers.a('-');
			headers.b(last);
			headers.a('/');
			headers.b(total);
			headers.d("\r\n");
			bd(headers.a());
		}

		/// <summary>
		/// Combines every "q" parameter into one. Stored "q" entries are removed from the end
		/// backwards, so removals do not shift entries not yet visited; this puts them in reverse
		/// order, so A then B become "(B) and (A)". Entries from queryParams are then added. A
		/// non-empty user "q" is joined as "((B) and (A)) and (C)", and an empty one is skipped. If
		/// there was no merged query, the first user "q" is added and later ones join it.
		/// </summary>
		private void MergeQueryParams()
		{
			ics200d0 query = new ics200d0();
			int queryIndex;
			for (int i = base.z.a() - 1; i >= 0; i--)
			{
				ics200lu param = (ics200lu)(base.z.c(i));
				if (ab(param.a(), "q") == 0)
				{
					if (query.d() > 0)
					{
						query.d(" and ");
					}
					query.a('(');
					query.d(param.b());
					query.a(')');
					base.z.d(i);
				}
			}
			queryIndex = -1;
			if (query.d() > 0)
			{
				queryIndex = base.z.a();
				t("q", query.a());
			}
			for (int i = 0; i < queryParams.a(); i++)
			{
				ics200lu param = (ics200lu)(queryParams.c(i));
				if (ab(param.a(), "q") == 0)
				{
					if (queryIndex >= 0)
					{
						if (b1(param.b()) <= 0)
						{
							continue;
						}
						ics200lu existing = (ics200lu)(base.z.c(queryIndex));
						ics200d0 combined = new ics200d0();
						combined.a('(');
						combined.d(existing.b());
						combined.d(") and (");
						combined.d(param.b());
						combined.a(')');
						existing.b(combined.a());
						continue;
					}
					queryIndex = base.z.a();
				}
				t(param.a(), param.b());
			}
		}

		/// <summary>
		/// Builds the full URL. The host, without a trailing slash, goes in front unless
		/// absoluteUrl is set. Any query already in the path is split on "&amp;" and re-added as
		/// parameters after the merge. A pair without "=" or ending in "=" gets an empty value, and
		/// a pair starting with "=" is dropped. All parameters are then appended after "?" and
		/// joined with "&amp;".
		/// </summary>
		private void BuildUrl(string path, ics200d0 url)
		{
			if (!absoluteUrl)
			{
				url.e(hostName.a());
				if (url.h("/"))
				{
					url.a(0, url.d() - 1);
				}
			}
			else
			{
				url.c();
			}
			url.d(path);
			url.f();
			MergeQueryParams();
			int queryStart = url.b('?');
			if (queryStart > -1)
			{
				ics200d1 pairs = new ics200d1();
				b(url.d(queryStart + 1), "&", pairs);
				url.a(0, queryStart);
				ics200d0 name = new ics200d0();
				ics200d0 value = new ics200d0();
				for (int i = 0; i < pairs.a(); i++)
				{
					name.e(pairs.a(i));
					int separator = name.b('=');
					if (separator < 0 || separator >= name.d() - 1)
					{
						value.c();
					}
					else if (separator <= 0)
					{
						continue;
					}
					else
					{
						value.e(name.d(separator + 1));
						name.a(0, separator);
					}
					t(name.a(), value.a());
				}
			}
			for (int i = 0; i < base.z.a(); i++)
			{
				ics200lu param = (ics200lu)(base.z.c(i));
				url.a(((i > 0) ? '&' : '?'));
				url.n(param.a());
				url.a('=');
				url.n(param.b());
			}
		}

		/// <summary>
		/// A negative length means the whole array is sent.
		/// </summary>
		protected internal override void hf(string path, int method, byte[] data, int length, bool readResponse)
		{
			if (length < 0)
			{
				length = data.Length;
			}
			ics200d0 url = new ics200d0();
			try
			{
				BuildUrl(path, url);
				a6(url.a());
				a(data, 0, length);
				a(method, readResponse);
			}
			finally
			{
				// c5 is skipped while aa is true. Methods that chain several requests set aa
				// before the first one and clear it in their own finally blocks.
				if (!aa)
				{
					c5();
				}
				c4();
				hs();
			}
		}

		/// <summary>
		/// While holdConnection is true this does nothing, which keeps absoluteUrl and the base
		/// state unchanged between ExportResource's two requests.
		/// </summary>
		protected internal override void hs()
		{
			if (!holdConnection)
			{
				absoluteUrl = false;
				base.hs();
			}
		}

		/// <summary>
		/// Takes the error text from "/json/error/message", or from the response itself when that
		/// read throws. "Invalid Credentials" and "Login Required" give error 603; every other
		/// message gives 600.
		/// </summary>
		protected internal override void hg(ics200d0 response)
		{
			ics200d0 message = new ics200d0();
			ba();
			try
			{
				dpd.b(response.a());
				dpd.ad();
				dpd.c("/json/error/message");
				message.e(dpd.y());
			}
			catch (Exception)
			{
				message.c(response.b());
			}
			if (message.l("Invalid Credentials") || message.l("Login Required"))
			{
				throw new ics200ee(603, message.a());
			}
			throw new ics200ee(600, message.a());
		}

		// Object events and raising
		public void FireChangeList(string resourceId, string sharedDriveId, bool removed, string time, int changeType)
		{
			if (events != null)
			{
				events.FireChangeList(resourceId, sharedDriveId, removed, time, changeType);
			}
		}
		/// <summary>
		/// Like the other Fire methods, this returns without raising anything when events is null.
		/// </summary>
		public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
		{
			if (events != null)
			{
				events.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
			}
		}
		public void FirePermissionList(string id, int role, int permissionType, string email, string domain, bool allowFileDiscovery)
		{
			if (events != null)
			{
				events.FirePermissionList(id, role, permissionType, email, domain, allowFileDiscovery);
			}
		}
		public void FireResourceList(string id, string name, string extension, string description, int resourceType, string sharedDriveId, string createdTime, string modifiedTime, long size, bool trashed)
		{
			if (events != null)
			{
				events.FireResourceList(id, name, extension, description, resourceType, sharedDriveId, createdTime, modifiedTime, size, trashed);
			}
		}
		public void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int capabilities, int restrictions)
		{
			if (events != null)
			{
				events.FireSharedDriveList(id, name, createdTime, hidden, capabilities, restrictions);
			}
		}
	}
}
