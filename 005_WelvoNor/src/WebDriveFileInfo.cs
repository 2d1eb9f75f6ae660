/*
 * Holds one entry of a cached directory listing, filled either from a connector's
 * ConnectorFileInfo or, through FromReader, from a database row. The Is* properties are derived
 * from the bits in FileAttributes and Flags rather than stored.
 */
using System;
using System.Data.Common;
using System.IO;
using Newtonsoft.Json;
using WelvoNor.Connectors;

namespace WelvoNor
{
    /// <summary>
    /// One entry of a cached directory listing (a row of a listing's Files table).
    /// </summary>
    public class WebDriveFileInfo
    {
        public long RowId { get; set; }
        public string FileName { get; set; } = string.Empty;
        public string ServerFileId { get; set; } = string.Empty;
        public string ServerParentFileId { get; set; } = string.Empty;
        public FileAttributes FileAttributes { get; set; } = FileAttributes.Normal;
        public long FileLength { get; set; }
        public DateTime LastModifiedTime { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastAccessTime { get; set; }
        public ConnectorFileFlags Flags { get; set; }
        public string ETag { get; set; }
        public FileMetadata Metadata { get; set; }

        /// <summary>
        /// Bit test: FileAttributes of Directory|ReadOnly (0x10|0x01 = 0x11) makes IsDirectory and
        /// IsReadOnly both true; IsFile is just the negation, so anything not marked Directory
        /// counts as a file.
        /// </summary>
        public bool IsDirectory { get { return (FileAttributes & FileAttributes.Directory) != 0; } }
        public bool IsFile { get { return !IsDirectory; } }
        public bool IsReadOnly { get { return (FileAttributes & FileAttributes.ReadOnly) != 0; } }
        public bool IsSharedWithMe { get { return (Flags & ConnectorFileFlags.IsSharedWithMe) != 0; } }
        public bool IsGoogleDoc { get { return (Flags & ConnectorFileFlags.IsGoogleDoc) != 0; } }
        /// <summary>
        /// ToLocalTime treats a Kind of Unspecified as UTC and leaves a Kind of Local unchanged, so
        /// the result depends on how LastModifiedTime was set.
        /// </summary>
        public DateTime LastModifiedTimeLocal { get { return LastModifiedTime.ToLocalTime(); } }

        public WebDriveFileInfo() { }

        /// <summary>
        /// From a connector's listing entry, whose FileSpec is the bare name.
        /// </summary>
        public WebDriveFileInfo(ConnectorFileInfo info)
        {
            FileName = info.FileSpec;
            ServerFileId = info.ServerFileId;
            ServerParentFileId = info.ServerParentFileId;
            FileAttributes = info.FileAttributes;
            FileLength = info.FileLength;
            LastModifiedTime = info.LastModifiedTime;
            CreationTime = info.CreationTime;
            LastAccessTime = info.LastAccessTime;
            Flags = info.Flags;
            ETag = info.ETag;
            Metadata = info.Metadata;
        }

        /// <summary>
        /// Reads a row of a listing's Files table by column name.
        /// </summary>
        public void FromReader(DbDataReader reader)
        {
            RowId = reader.GetInt64(reader.GetOrdinal("Id"));
            FileName = reader.GetString(reader.GetOrdinal("FileName"));
            // The dates are stored in the 64-bit form from DateTime.ToBinary; FromBinary restores
            // both the ticks and the Kind, so a value written as UTC comes back as UTC.
            CreationTime = DateTime.FromBinary(reader.GetInt64(reader.GetOrdinal("CreationDate")));
            LastModifiedTime = DateTime.FromBinary(reader.GetInt64(reader.GetOrdinal("ModifiedDate")));
            LastAccessTime = DateTime.FromBinary(reader.GetInt64(reader.GetOrdinal("LastAccessDate")));
            // Stored as an integer and cast back; bits the enum does not name are kept as they
            // are.
            FileAttributes = (FileAttributes)reader.GetInt32(reader.GetOrdinal("FileAttributes"));
            FileLength = reader.GetInt64(reader.GetOrdinal("FileLength"));
            int i = reader.GetOrdinal("ServerFileId");
            // A NULL ServerFileId becomes an empty string, matching the property's default, while
            // a NULL Metadata below becomes null.
            ServerFileId = reader.IsDBNull(i) ? string.Empty : reader.GetString(i);
            i = reader.GetOrdinal("Metadata");
            // The Metadata column holds FileMetadata as JSON text, which Newtonsoft.Json reads
            // back.
            Metadata = reader.IsDBNull(i) ? null : JsonConvert.DeserializeObject<FileMetadata>(reader.GetString(i));
            Flags = (ConnectorFileFlags)reader.GetInt32(reader.GetOrdinal("Flags"));
        }

        public WebDriveFileInfo Clone()
        {
            // MemberwiseClone copies each field one by one, so any field that refers to an object
            // still points at that same object in both copies.
            return (WebDriveFileInfo)MemberwiseClone();
        }
    }
}
