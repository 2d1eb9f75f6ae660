/*
 * Shared listing and path-mapping logic for object-store connectors that show buckets as top-level
 * folders. Derived classes supply the client calls (bucket location lookup, stopping a running
 * listing) and the current bucket and region. HandleBucketDirListEvent and OnPrefixList fill the
 * shared dirListEventArgs for each bucket or common prefix, then either raise it or copy it into
 * RemoteFileInfo. ParseRemoteFileSpec splits a virtual path into bucket, region and object key.
 * GetRemoteFileSpec makes that bucket and region the client's current ones unless the connector
 * works on a single bucket.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
namespace WelvoNor.Connectors {
	//http://docs.aws.amazon.com/AmazonS3/latest/API/Welcome.html
	//http://docs.aws.amazon.com/cli/latest/reference/s3/index.html
	public abstract class ConnectorS3Base : Connector	{
		/// <summary>
		/// Sets how paths map to buckets. In SingleBucket mode the whole path is an object key; in
		/// every other mode the first path segment names the bucket.
		/// </summary>
		public enum BucketListMode { SingleBucket, AllBuckets, SpecificBucketList };
		protected BucketListMode bucketListMode = BucketListMode.AllBuckets;
		protected bool _enableListDirectoryEvent = true;
		// Set when the listener says stop, so the listing ends after the current object.
		protected bool _stopDirList;
		protected string rootDir = "/";

		/// <summary>
		/// Known buckets with their regions. ParseRemoteFileSpec searches this list by name outside
		/// SingleBucket mode, so it has to be filled before paths are parsed in those modes.
		/// </summary>
		public List<BucketInfo> Buckets;
		protected abstract string ClientGetBucketLocation();
		protected abstract void ClientInterrupt();

		protected virtual string ClientBucket
		{ get; set; }
		protected virtual string ClientRegion
		{ get; set; }

		public ConnectorS3Base(SiteParams siteParameters, UserParams userParameters, Logger logger, string id) : base(siteParameters, userParameters, logger, id)
		{ }
		/// <summary>
		/// Reports one common prefix as a directory. The trailing slash is trimmed before the last
		/// segment is taken, so 'photos/2020/' becomes 'photos/2020' and then '2020'. All three
		/// times are set to the current time, and ServerFileId carries the current region.
		/// </summary>
		protected void OnPrefixList(object sender, string prefix)
		{
			FileAttributes attr = FileAttributes.Directory;
			prefix = Utility.GetFileName(prefix.TrimEnd('/'));
			dirListEventArgs.FileInfo.FileSpec = prefix;
			dirListEventArgs.FileInfo.FileAttributes = attr;
			dirListEventArgs .FileInfo.LastModifiedTime = Utility.GetCurrentTime();
			dirListEventArgs.FileInfo.CreationTime = dirListEventArgs.FileInfo.LastModifiedTime;
			dirListEventArgs.FileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastModifiedTime;
			dirListEventArgs.FileInfo.ServerFileId = ClientRegion;
			dirListEventArgs.FileInfo.FileLength = 0;
			// With listing events on, a false return from the listener stops the client's listing.
			// Otherwise the entry is copied into RemoteFileInfo, so after the listing it holds the
			// last prefix seen.
			if(_enableListDirectoryEvent) {
				if(!OnDirListHandler(dirListEventArgs))
					ClientInterrupt();
			}
			else {
				RemoteFileInfo.FileSpec = dirListEventArgs.FileInfo.FileSpec;
				RemoteFileInfo.FileAttributes = dirListEventArgs.FileInfo.FileAttributes;
				RemoteFileInfo.LastModifiedTime = dirListEventArgs.FileInfo.LastModifiedTime;
				RemoteFileInfo.CreationTime = dirListEventArgs.FileInfo.CreationTime;
				RemoteFileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastAccessTime;
				RemoteFileInfo.FileLength = dirListEventArgs.FileInfo.FileLength;
			}
		}
		/// <summary>
		/// Reports one bucket as a directory and returns false when the listener asks to stop. It
		/// also makes the bucket current. When no region is given, it asks the client for the
		/// bucket's location, which sets ClientRegion too.
		/// </summary>
		protected bool HandleBucketDirListEvent(string bucketName, string region, string creationDate)
		{
			FileAttributes attr = FileAttributes.Directory;
			dirListEventArgs.FileInfo.FileSpec = bucketName;
			dirListEventArgs.FileInfo.FileAttributes = attr;
			// A missing creation date falls back to the current time; otherwise the date is parsed
			// as an ISO 8601 timestamp.
			if (string.IsNullOrEmpty(creationDate))
				dirListEventArgs.FileInfo.LastModifiedTime = Utility.GetCurrentTime();
			else
				dirListEventArgs.FileInfo.LastModifiedTime = Utility.ParseTimeISO8601(creationDate, false);
			dirListEventArgs.FileInfo.CreationTime = dirListEventArgs.FileInfo.LastModifiedTime;
			dirListEventArgs.FileInfo.LastAccessTime = dirListEventArgs.FileInfo.LastModifiedTime;
			dirListEventArgs.FileInfo.FileLength = 0;
			ClientBucket = bucketName;		//this is used by the commands used to compute remotefile
			if (string.IsNullOrEmpty(region))
			{
				ClientRegion = ClientGetBucketLocation();
				region = ClientRegion;
			}
			dirListEventArgs.FileInfo.ServerFileId = region;
			if (_enableListDirectoryEvent)
			{
				if (!OnDirListHandler(dirListEventArgs))
				{
					ClientInterrupt();
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Turns a folder path into a listing prefix. An empty path or the root gives an empty
		/// prefix. Otherwise backslashes become slashes, the leading slash is dropped and one
		/// trailing slash is ensured, so '\docs\old' gives 'docs/old/'.
		/// </summary>
		protected string GetPrefixForPath(string fileSpec)
		{
			string prefix = string.Empty;
			if(string.IsNullOrEmpty(fileSpec) || Utility.IsRootFolder(fileSpec))
				return prefix;
			prefix = NormalizePath(fileSpec);
			prefix = prefix.TrimStart('/');
			if(!prefix.EndsWith('/'))
				prefix += "/";
			return prefix;
		}
		/// <summary>
		/// The key an object gets when its folder is renamed: only the first occurrence of
		/// sourceFolder is swapped, so a key that repeats the folder name later keeps it there.
		/// </summary>
		protected static string RenamedKey(string key, string sourceFolder, string destFolder)
		{
			// For example, key 'a/b/a/x' with source 'a/' and destination 'c/' gives 'c/b/a/x'. A
			// key that does not contain sourceFolder comes back unchanged.
			int index = key.IndexOf(sourceFolder, StringComparison.Ordinal);
			return index < 0 ? key : key.Substring(0, index) + destFolder + key.Substring(index + sourceFolder.Length);
		}
		protected string NormalizePath(string fileSpec)
		{
			return fileSpec.Replace('\\', '/');
		}

		/// <summary>
		/// Resolves RemoteFileInfo.FileSpec to an object key. Outside SingleBucket mode the parsed
		/// bucket and region replace the client's current ones, so later client calls go to the
		/// bucket named by the path.
		/// </summary>
		protected string GetRemoteFileSpec(bool isDirectory = false)
		{
			string bucket, region;
			string remoteFile = ParseRemoteFileSpec(RemoteFileInfo.FileSpec, isDirectory, out bucket, out region);
			if (bucketListMode != BucketListMode.SingleBucket)
			{
				ClientBucket = bucket;
				ClientRegion = region;
			}
			Log.Info("File: " + RemoteFileInfo.FileSpec + " Bucket: " + ClientBucket + " Region: " + ClientRegion);
			return remoteFile;
		}
		/// <summary>
		/// Joins the path onto rootDir with forward slashes, so the result starts with the root
		/// folder.
		/// </summary>
		protected string FormatRemoteFile(string fileSpec)
		{
			string remoteFile = rootDir;
			remoteFile = Utility.Combine(remoteFile, fileSpec.Replace('\\','/'), true);
			return remoteFile;
		}
		protected string ParseRemoteFileSpec(string remoteFileSpec, bool isDirectory, out string bucket, out string region)
		{
			string key = FormatRemoteFile(remoteFileSpec);
			bucket = string.Empty;
			region = string.Empty;
			if (bucketListMode != BucketListMode.SingleBucket)
			{
				// The first segment is taken as the bucket. Its region comes from Buckets and
				// stays empty when the bucket is not in that list. For example, if GetRootFolder
				// yields 'media' for '/media/a/b.txt', the '/media' part is cut off and the key
				// becomes 'a/b.txt'.
				string rootFolder = Utility.GetRootFolder(key);
				bucket = rootFolder;
				var bucketInfo = Buckets.Find((BucketInfo item) => { return item.Name == rootFolder; });
				if (bucketInfo != null)
					region = bucketInfo.Region;
				string bucketPrefix = "/" + bucket;
				// StartsWith is a plain prefix check, so the bucket segment is removed only when
				// the key begins with it.
				if (key.StartsWith(bucketPrefix))
					key = key.Substring(bucketPrefix.Length);
				key = key.TrimStart('/');
			}
			else
			{
				key = key.TrimStart('/');
			}
			// Directory keys get exactly one trailing slash. An empty key, which is the bucket
			// itself, stays empty.
			if (isDirectory)
				if (key.Length > 0 && !key.EndsWith('/'))
					key += "/";
			return key;
		}
	}
}
