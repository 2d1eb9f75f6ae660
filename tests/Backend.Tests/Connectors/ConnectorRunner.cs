/*
 * Shared helpers that fill a connector's RemoteFileInfo and run one command, so each connector
 * test reads as a list of file jobs. List, Find, Put and Get reset RemoteFileInfo through
 * Initialize or Select first. Nothing from the previous command carries over except what the
 * caller sets afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;

namespace Backend.Tests.Connectors
{
	/// <summary>Drives a connector the way WebDriveCLI does: RemoteFileInfo, then the command.</summary>
	internal static class ConnectorRunner
	{
		/// <summary>
		/// Appends the first 8 hex digits of a new GUID, so "t" becomes "t" plus 8 characters.
		/// </summary>
		internal static string Unique(string prefix) { return prefix + System.Guid.NewGuid().ToString("N").Substring(0, 8); }

		internal static List<ConnectorFileInfo> List(Connector c, string folder, string folderId = "")
		{
			var items = new List<ConnectorFileInfo>();
			// Each item is cloned before it is kept, and returning true lets the listing go on.
			DirListWriteItem add = (s, e) => { items.Add(e.FileInfo.Clone()); return true; };
			c.OnDirListWriteItem += add;
			c.RemoteFileInfo.Initialize();
			c.RemoteFileInfo.FileSpec = folder;
			c.RemoteFileInfo.ServerFileId = folderId;
			bool ok = c.DirectoryList();
			// The handler is detached so later listings on the same connector do not add to this
			// list; the result is null when DirectoryList fails.
			c.OnDirListWriteItem -= add;
			return ok ? items : null;
		}

		internal static ConnectorFileInfo Find(Connector c, string folder, string name, string folderId = "")
		{
			// Single throws unless exactly one item has that name.
			return List(c, folder, folderId).Single(i => i.FileSpec == name);
		}

		/// <summary>Sets RemoteFileInfo to the item (its path, id, parent and attributes).</summary>
		internal static void Select(Connector c, string path, ConnectorFileInfo item, string parentId)
		{
			c.RemoteFileInfo.Initialize();
			c.RemoteFileInfo.FileSpec = path;
			// With no item, the id is empty and attributes are Normal, as for something about to
			// be created.
			c.RemoteFileInfo.ServerFileId = item?.ServerFileId ?? "";
			c.RemoteFileInfo.ServerParentFileId = parentId;
			c.RemoteFileInfo.FileAttributes = item?.FileAttributes ?? FileAttributes.Normal;
		}

		internal static bool Put(Connector c, string path, string parentId, string content)
		{
			string local = Path.GetTempFileName();
			File.WriteAllText(local, content);
			Select(c, path, null, parentId);
			// The remote modified time is taken from the temp file's write time.
			c.RemoteFileInfo.LastModifiedTime = File.GetLastWriteTimeUtc(local);
			c.LocalFile = local;
			return c.FileUpload(local);
		}

		internal static string Get(Connector c, string path, ConnectorFileInfo item, string parentId)
		{
			string local = Path.GetTempFileName();
			Select(c, path, item, parentId);
			c.LocalFile = local;
			// Null means the download failed.
			return c.FileDownload(null) ? File.ReadAllText(local) : null;
		}
	}
}
