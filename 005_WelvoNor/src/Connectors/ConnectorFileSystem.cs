using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// This implementation allows the crushdrive to be mapped to a local network share or
    /// directory instead of one of the cloud datasources.  Primarily used for testing,
    /// but could be used as a standalone sync/crush client.
    /// </summary>
    public class ConnectorFileSystem : Connector
    {
        /// <summary>
        /// Base folder that all remote specs map onto. On Windows, an empty ServerUrl falls back to
        /// c:\CBFSDir; on other platforms it stays as configured, even if empty.
        /// </summary>
        string mRootPath = string.Empty;

        public ConnectorFileSystem(SiteParams siteParameters, UserParams userParameters, Logger logger, string id)
            : base(siteParameters, userParameters, logger, id)
        {
            bool isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

            // Use the configured path as the root
            mRootPath = siteParams.ServerUrl;

            // If root not set, use OS specific default
            if (isWindows)
            {
                if (mRootPath == string.Empty)
                    mRootPath = @"c:\CBFSDir";
            }
        }

        public override bool Connect()
        {
            return base.Connect();
        }

        /// <summary>
        /// Given a remote fileSpec, Make the complete local file spec
        /// </summary>
        /// <returns></returns>
        private string GetLocalFileSpec()
        {
            // RemoteFileInfo.FileSpec is joined under mRootPath, so every operation below works
            // inside that folder.
            string localFileSpec = null;
            // FileSpec always starts with a '\'
            localFileSpec = Utility.Combine(mRootPath, RemoteFileInfo.FileSpec, false);
            return localFileSpec;
        }

        /// <summary>
        /// Processes a directory list
        /// </summary>
        /// <returns>True if succeeded</returns>
        public override bool DirectoryList()
        {
            // A single event object is reused for every entry, so the host must copy values it
            // wants to keep.
            DirListEventArgs dirListEventArgs = new DirListEventArgs();
            FileSystemInfo[] fileInfos;
            // get the file system entries
            DirectoryInfo dirInfo = new DirectoryInfo(GetLocalFileSpec());
            // The whole listing is read before any entry is forwarded. A missing directory throws
            // here, uncaught, to the caller.
            fileInfos = dirInfo.GetFileSystemInfos("*");
            foreach (FileSystemInfo fsInfo in fileInfos)
            {
                dirListEventArgs.FileInfo.FileSpec = fsInfo.Name;
                dirListEventArgs.FileInfo.FileAttributes = fsInfo.Attributes;
                dirListEventArgs.FileInfo.LastModifiedTime = fsInfo.LastWriteTimeUtc;
                dirListEventArgs.FileInfo.CreationTime = fsInfo.CreationTimeUtc;
                // Unlike the write and creation times, this value is local time rather than UTC.
                dirListEventArgs.FileInfo.LastAccessTime = fsInfo.LastAccessTime;
                if ((fsInfo.Attributes & FileAttributes.Directory) != 0)
                {
                    dirListEventArgs.FileInfo.FileLength = 0;
                }
                else
                {
                    dirListEventArgs.FileInfo.FileLength = ((FileInfo)fsInfo).Length;
                }
                // The host can stop the listing early by returning false, and that false is passed
                // back up.
                if (!OnDirListHandler(dirListEventArgs))
                    return false;

            }
            // done
            return true;
        }

        /// <summary>
        /// Downloads a given file
        /// </summary>
        /// <param name="OnDownloadData">The data calback</param>
        /// <returns>True if success</returns>
        public override bool FileDownload(DownloadDataCallback OnDownloadData)
        {
            using (Stream sourceStream = File.OpenRead(GetLocalFileSpec()))
            // With no callback, the data goes to LocalFile as with the other connectors.
            using (Stream localStream = OnDownloadData == null ? OpenFileStream(LocalFile) : null)
            {
                long position = 0;
                // Data is handed over in 64 KiB chunks, with position giving each chunk's offset
                // in the file.
                byte[] buffer = new byte[65536];
                int readCount;
                if (localStream != null) localStream.SetLength(0);
                while ((readCount = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (localStream != null) localStream.Write(buffer, 0, readCount);
                    else OnDownloadData(position, buffer, readCount);
                    position += readCount;
                }
            }
            // done
            return true;
        }

        /// <summary>
        /// Uploads a file
        /// </summary>
        /// <param name="localFileSpec">The local file spec</param>
        /// <returns>True if success
        /// </returns>
        public override bool FileUpload(string localFileSpec)
        {
            string destinationFileSpec = GetLocalFileSpec();
            File.Copy(localFileSpec, destinationFileSpec, true);
            return true;
        }
        /// <summary>
        /// Gets infomation about a file or directory.  Makes the RemoteFileInfo structure.
        /// </summary>
        /// <returns>True if success</returns>
        public override bool FileGetInfo()
        {
            bool result = false;
            try
            {
                Console.WriteLine("connector FileGetInfo " + GetLocalFileSpec());
                FileInfo fileInfo = new FileInfo(GetLocalFileSpec());
                RemoteFileInfo.FileAttributes = fileInfo.Attributes;
                // A folder has no length (FileInfo.Length throws for it).
                RemoteFileInfo.FileLength = Directory.Exists(fileInfo.FullName) ? 0 : fileInfo.Length;
                // These are local times, whereas DirectoryList reports UTC write and creation
                // times for the same files.
                RemoteFileInfo.LastModifiedTime = fileInfo.LastWriteTime;
                RemoteFileInfo.CreationTime = fileInfo.CreationTime;
                RemoteFileInfo.LastAccessTime = fileInfo.LastAccessTime;
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("FileGetInfo exception " + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// File set info supports setting any or all of the times
        /// </summary>
        /// <returns>True if success</returns>
        public override bool FileSetInfo()
        {
            bool result = false;
            try
            {
                string localFileSpec = GetLocalFileSpec();
                // DateTime.MinValue means "leave unchanged", so callers can set any subset of the
                // three times.
                if (RemoteFileInfo.LastModifiedTime != DateTime.MinValue)
                    File.SetLastWriteTime(localFileSpec, RemoteFileInfo.LastModifiedTime);
                if (RemoteFileInfo.CreationTime != DateTime.MinValue)
                    File.SetCreationTime(localFileSpec, RemoteFileInfo.CreationTime);
                if (RemoteFileInfo.LastAccessTime != DateTime.MinValue)
                    File.SetLastAccessTime(localFileSpec, RemoteFileInfo.LastAccessTime);
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Connector.FileSetInfo " + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Deletes a file
        /// </summary>
        /// <returns>True if success</returns>
        public override bool FileDelete()
        {
            bool result = false;
            try
            {
                File.Delete(GetLocalFileSpec());
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Connector.FileDelete " + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Rename a local file
        /// </summary>
        /// <returns>True if success</returns>
        public override bool FileRename()
        {
            bool result = false;
            try
            {
                string destinationFileSpec = Utility.Combine(mRootPath, DestinationFileSpec, false);
                string localFileSpec = GetLocalFileSpec();

                // If the caller is renaming replacing an existing file, delete that file
                if (ReplaceExisting && !string.Equals(localFileSpec, destinationFileSpec, StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(destinationFileSpec))
                        File.Delete(destinationFileSpec);
                }
                // Some operations such as changing the case on a file result in localFileSpec and destinationFileSpec
                // being the same, but we still need to call File.Move anyway. File.Move moves a
                // folder only on Windows, so a folder goes through Directory.Move.
                if (Directory.Exists(localFileSpec))
                    Directory.Move(localFileSpec, destinationFileSpec);
                else
                    File.Move(localFileSpec, destinationFileSpec);
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Connector.FileRename " + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Delete the local directory
        /// </summary>
        /// <returns>True if success</returns>
        public override bool DirectoryDelete()
        {
            bool result = false;
            try
            {
                // This overload deletes only an empty directory; a non-empty one throws, and the
                // method returns false.
                Directory.Delete(GetLocalFileSpec());
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Connector.DirectoryDelete " + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Create the local directory
        /// </summary>
        /// <returns>True if success</returns>
        public override bool DirectoryCreate()
        {
            bool result = false;
            try
            {
                Directory.CreateDirectory(GetLocalFileSpec());
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception in Connector.DirectoryCreate " + ex.ToString());
            }
            return result;
        }
    }
}
