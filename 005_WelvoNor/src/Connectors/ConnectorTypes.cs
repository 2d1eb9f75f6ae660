/*
 * Plain data carriers that connectors fill and hand on: directory entries, transfer progress,
 * remote lock state, change-polling positions, single change records and certificate details.
 * DirListEventArgs, TransferEventArgs and FileCheckoutInfo each offer Clone, so a listener can
 * keep a snapshot of an instance the sender goes on changing. Of these, only DirListEventArgs
 * replaces a nested object in its copy. The remaining types carry data only.
 */
using System;
using System.Collections.Generic;

namespace WelvoNor.Connectors
{
    /// <summary>
    /// One entry of a directory listing; connectors reuse one instance and bump FileIndex per item.
    /// </summary>
    public class DirListEventArgs : EventArgs
    {
        /// <summary>
        /// Initialised so a new instance starts with a FileInfo to fill, which is the instance a
        /// reused DirListEventArgs keeps between items.
        /// </summary>
        public ConnectorFileInfo FileInfo { get; set; } = new ConnectorFileInfo();
        public int FileIndex { get; set; }
        public object UserObject { get; set; }
        public object UserParam { get; set; }

        public DirListEventArgs Clone()
        {
            // MemberwiseClone leaves UserObject and UserParam pointing at the same objects, and
            // would leave FileInfo shared as well. FileInfo is therefore set to what
            // ConnectorFileInfo.Clone returns, so the copy does not share the entry object that
            // the connector keeps reusing.
            var e = (DirListEventArgs)MemberwiseClone();
            e.FileInfo = FileInfo.Clone();
            return e;
        }
    }

    public class TransferEventArgs : EventArgs
    {
        public string FileSpec { get; set; }
        public bool Uploading { get; set; }
        public bool TransferInProgress { get; set; }
        public bool TransferSucceeded { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime TimeLastUpdated { get; set; }
        public long FileLength { get; set; }
        public long TotalBytes { get; set; }
        public long BytesTransferred { get; set; }
        public int PercentDone { get; set; }
        public int TransferSpeed { get; set; }

        public TransferEventArgs Clone()
        {
            // Every property is a string, bool, int, long or DateTime, so a shallow copy shares
            // nothing that can change under it.
            return (TransferEventArgs)MemberwiseClone();
        }
    }

    /// <summary>
    /// Lock (checkout) state of a remote file.
    /// </summary>
    public class FileCheckoutInfo
    {
        public string Token { get; set; } = string.Empty;
        public string Owner { get; set; } = string.Empty;
        public string ServerFileId { get; set; } = string.Empty;
        public bool LockedByMe { get; set; }
        public bool LockedByAnotherUser { get; set; }

        public void Reset()
        {
            // Returns every member to its initial value: the three strings to empty and both lock
            // flags to false.
            Token = Owner = ServerFileId = string.Empty;
            LockedByMe = LockedByAnotherUser = false;
        }

        public FileCheckoutInfo Clone()
        {
            // A shallow copy is enough because the members are only strings and bools.
            return (FileCheckoutInfo)MemberwiseClone();
        }
    }

    /// <summary>
    /// A drive whose server changes are followed, with the position reached so far.
    /// </summary>
    public class ChangeSource
    {
        public ChangeSourceType Type { get; set; }
        public string DriveId { get; set; }
        public string SiteId { get; set; }
        public string SiteName { get; set; }
        public string ChangeToken { get; set; }
    }

    /// <summary>
    /// The change sources of a site; saved in the cache database between polls.
    /// </summary>
    public class FileChangeInfo
    {
        /// <summary>
        /// User starts as an empty ChangeSource, while SharedWithMe and SharePointDrives start
        /// null, so code that reads them must allow for null lists.
        /// </summary>
        public ChangeSource User { get; set; } = new ChangeSource();
        public List<ChangeSource> SharedWithMe { get; set; }
        public List<ChangeSource> SharePointDrives { get; set; }
        public DateTime LastPollTime { get; set; }
    }

    public class ConnectorChange
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string ParentDriveId { get; set; }
        public string FileSpec { get; set; }
        public DateTime TimeOfChange { get; set; }
        public long FileLength { get; set; }
        public bool Removed { get; set; }
        public bool IsFolder { get; set; }
    }

    public class CertificateInfo
    {
        public string PemEncoded { get; set; }
        public string Issuer { get; set; }
        public string Subject { get; set; }
        public string ValidFrom { get; set; }
        public string ValidTo { get; set; }
    }
}
