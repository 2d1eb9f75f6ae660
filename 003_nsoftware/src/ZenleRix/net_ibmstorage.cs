/*
 * Defines an exception type and a set of event-argument classes named for IBM storage operations.
 * Each argument class keeps its values in internal fields, so only code inside this assembly can
 * fill them in, while subscribers read them through get-only properties. Two classes,
 * FragmentComplete and SSLServerAuthentication, also expose one settable flag that a handler can
 * change. Byte-array payloads are stored raw and become text only when read, by decoding them with
 * the instance's Charset field.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;



namespace nsoftware.ZenleRix
{
    /// <summary>
    /// Each of the four constructors only forwards its arguments to the matching base constructor
    /// and adds no state of its own.
    /// </summary>
    public class ZenleRixIbmstorageException : ZenleRixException
    {
        public ZenleRixIbmstorageException(string msg)
            : base(msg)
        {
        }

        public ZenleRixIbmstorageException() : base()
        {
        }

        public ZenleRixIbmstorageException(string msg, Exception e)
            : base(msg, e)
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can wrap a CoreException in this public
        /// exception type; the wrapping itself happens in the base constructor.
        /// </summary>
        internal ZenleRixIbmstorageException(CoreException e)
            : base(e)
        {
        }
    }

    public class IbmstorageBucketListEventArgs : EventArgs
    {
        internal string Charset;

        internal string _BucketName;
        public string BucketName { get { return _BucketName; } }

        internal string _CreationDate;
        public string CreationDate { get { return _CreationDate; } }

        internal string _OwnerId;
        public string OwnerId { get { return _OwnerId; } }

        internal string _OwnerName;
        public string OwnerName { get { return _OwnerName; } }

    }

    public class IbmstorageEndTransferEventArgs : EventArgs
    {
        internal string Charset;

        internal int _Direction;
        public int Direction { get { return _Direction; } }

    }

    public class IbmstorageErrorEventArgs : EventArgs
    {
        internal string Charset;

        internal int _ErrorCode;
        public int ErrorCode { get { return _ErrorCode; } }

        internal string _Description;
        public string Description { get { return _Description; } }

    }

    public class IbmstorageFragmentCompleteEventArgs : EventArgs
    {
        internal string Charset;

        internal int _FragmentNumber;
        public int FragmentNumber { get { return _FragmentNumber; } }

        internal int _FragmentCount;
        public int FragmentCount { get { return _FragmentCount; } }

        internal bool _Interrupt;
        /// <summary>
        /// Unlike every other property in this class, Interrupt has a setter, so a handler can
        /// change it on the same instance it was given.
        /// </summary>
        public bool Interrupt { get { return _Interrupt; } set { _Interrupt = value; } }

    }

    public class IbmstorageHeaderEventArgs : EventArgs
    {
        internal string Charset;

        internal string _Field;
        public string Field { get { return _Field; } }

        internal string _Value;
        public string Value { get { return _Value; } }

    }

    public class IbmstorageLogEventArgs : EventArgs
    {
        internal string Charset;

        internal int _LogLevel;
        public int LogLevel { get { return _LogLevel; } }

        internal string _Message;
        public string Message { get { return _Message; } }

        internal string _LogType;
        public string LogType { get { return _LogType; } }

    }

    public class IbmstorageMetadataListEventArgs : EventArgs
    {
        internal string Charset;

        internal string _Name;
        public string Name { get { return _Name; } }

        internal string _Value;
        public string Value { get { return _Value; } }

    }

    public class IbmstorageObjectListEventArgs : EventArgs
    {
        internal string Charset;

        internal string _ObjectName;
        public string ObjectName { get { return _ObjectName; } }

        internal string _LastModified;
        public string LastModified { get { return _LastModified; } }

        /// <summary>
        /// Size is a long, so object sizes above the int limit of 2,147,483,647 bytes still fit.
        /// </summary>
        internal long _Size;
        public long Size { get { return _Size; } }

        internal string _ETag;
        public string ETag { get { return _ETag; } }

        internal string _OwnerId;
        public string OwnerId { get { return _OwnerId; } }

        internal string _OwnerName;
        public string OwnerName { get { return _OwnerName; } }

        internal string _UploadId;
        public string UploadId { get { return _UploadId; } }

        internal string _VersionId;
        public string VersionId { get { return _VersionId; } }

        internal bool _LatestVersion;
        public bool LatestVersion { get { return _LatestVersion; } }

        internal bool _Deleted;
        public bool Deleted { get { return _Deleted; } }

    }

    /// <summary>
    /// Shares the owner, size, ETag and LastModified fields of the object listing, adds PartNumber,
    /// and has no version, upload-id or deleted fields.
    /// </summary>
    public class IbmstoragePartListEventArgs : EventArgs
    {
        internal string Charset;

        internal int _PartNumber;
        public int PartNumber { get { return _PartNumber; } }

        internal string _ObjectName;
        public string ObjectName { get { return _ObjectName; } }

        internal string _LastModified;
        public string LastModified { get { return _LastModified; } }

        internal long _Size;
        public long Size { get { return _Size; } }

        internal string _ETag;
        public string ETag { get { return _ETag; } }

        internal string _OwnerId;
        public string OwnerId { get { return _OwnerId; } }

        internal string _OwnerName;
        public string OwnerName { get { return _OwnerName; } }

    }

    public class IbmstoragePrefixListEventArgs : EventArgs
    {
        internal string Charset;

        internal string _Prefix;
        public string Prefix { get { return _Prefix; } }

    }

    public class IbmstorageProgressEventArgs : EventArgs
    {
        internal string Charset;

        internal int _Direction;
        public int Direction { get { return _Direction; } }

        internal long _BytesTransferred;
        public long BytesTransferred { get { return _BytesTransferred; } }

        internal long _TotalBytes;
        public long TotalBytes { get { return _TotalBytes; } }

        /// <summary>
        /// PercentDone is stored as given and is not computed from BytesTransferred and TotalBytes;
        /// for example, 512 of 2048 bytes reads as 25 only if whoever fills the fields sets it to
        /// 25.
        /// </summary>
        internal int _PercentDone;
        public int PercentDone { get { return _PercentDone; } }

    }

    public class IbmstorageSSLServerAuthenticationEventArgs : EventArgs
    {
        /// <summary>
        /// Encoding name that CertEncoded passes to CharsetCodec.Decode; it must describe the bytes
        /// in _CertEncodedB for the string form to match them.
        /// </summary>
        internal string Charset;

        /// <summary>
        /// The getter returns the stored array itself rather than a copy, so a caller who changes
        /// its contents also changes what later reads and CertEncoded see.
        /// </summary>
        internal byte[] _CertEncodedB;
        public byte[] CertEncodedB { get { return _CertEncodedB; } }

        /// <summary>
        /// Decodes again on every read with no caching, so repeated access repeats the conversion
        /// and reflects the current array contents and Charset.
        /// </summary>
        public string CertEncoded { get { return CharsetCodec.Decode(CertEncodedB, Charset); } }

        internal string _CertSubject;
        public string CertSubject { get { return _CertSubject; } }

        internal string _CertIssuer;
        public string CertIssuer { get { return _CertIssuer; } }

        internal string _Status;
        public string Status { get { return _Status; } }

        internal bool _Accept;
        /// <summary>
        /// The only writable property in this class, so a handler can change the value on the
        /// instance it receives.
        /// </summary>
        public bool Accept { get { return _Accept; } set { _Accept = value; } }

    }

    public class IbmstorageSSLStatusEventArgs : EventArgs
    {
        internal string Charset;

        internal string _Message;
        public string Message { get { return _Message; } }

    }

    public class IbmstorageStartTransferEventArgs : EventArgs
    {
        internal string Charset;

        internal int _Direction;
        public int Direction { get { return _Direction; } }

    }

    public class IbmstorageTransferEventArgs : EventArgs
    {
        internal string Charset;

        internal int _Direction;
        public int Direction { get { return _Direction; } }

        internal long _BytesTransferred;
        public long BytesTransferred { get { return _BytesTransferred; } }

        internal int _PercentDone;
        public int PercentDone { get { return _PercentDone; } }

        internal byte[] _TextB;
        /// <summary>
        /// Holds the raw chunk as bytes; Text below is derived from it and is not stored
        /// separately.
        /// </summary>
        public byte[] TextB { get { return _TextB; } }

        /// <summary>
        /// Decodes TextB with Charset on each read, in the same way as CertEncoded, so code that
        /// needs the exact bytes should read TextB instead.
        /// </summary>
        public string Text { get { return CharsetCodec.Decode(TextB, Charset); } }
    }

    /// <summary>
    /// Unlike the other argument classes, this one has no Charset field and carries only an error
    /// code and a description.
    /// </summary>
    public class IbmstorageAsyncCompletedEventArgs : EventArgs
    {
        internal int _ErrorCode;
        public int ErrorCode { get { return _ErrorCode; } }

        internal string _Description;
        public string Description { get { return _Description; } }

    }

}
