/*
 * Defines the exception type and the event-argument classes for a file-transfer component in this
 * namespace. The file holds only data types and no transfer logic. Each args class keeps its
 * values in internal fields that code in the same assembly fills. It exposes them through public
 * getters, so subscribers in other assemblies can read the values but not change them. Interrupt
 * and Accept are the only members with public setters, which lets a handler pass a decision back
 * through the args object it received. Most classes also carry an internal Charset, which the
 * string views of byte-array members depend on.
 */
using System;
using System.IO;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
    /// <summary>
    /// Adds no members of its own, and every constructor forwards straight to ZenleRixException, so
    /// a handler that catches the base type also catches this one.
    /// </summary>
    public class ZenleRixAzurefileException : ZenleRixException {

        public ZenleRixAzurefileException():base() {
        }

        public ZenleRixAzurefileException(String msg):base(msg) {
        }
        
        public ZenleRixAzurefileException(String msg, Exception e):base(msg, e) {
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can wrap an ics200ee into this exception;
        /// callers outside use the string-based constructors.
        /// </summary>
        internal ZenleRixAzurefileException(ics200ee e) : base(e) {
        }
    }
    
    public class AzurefileEndTransferEventArgs : EventArgs {
        /// <summary>
        /// Internal and assigned within the assembly, so public code cannot read it here. The
        /// string views in other args classes, CertEncoded and Text, are derived using this same
        /// field.
        /// </summary>
        internal String Charset;
        
        internal int _Direction;
        /// <summary>
        /// Read-only to subscribers; the int is passed through unchanged, and this class maps it to
        /// no named values.
        /// </summary>
        public int Direction { 
            get{
                return _Direction;
            }
        }
        
        /// <summary>
        /// Leaves every field at its default, a null Charset and a zero Direction, until assembly
        /// code assigns them.
        /// </summary>
        public AzurefileEndTransferEventArgs() {
        }
    }

    public class AzurefileErrorEventArgs : EventArgs {
        internal String Charset;
        
        internal int _ErrorCode;
        public int ErrorCode { 
            get{
                return _ErrorCode;
            }
        }
        
        internal String _Description;
        public String Description { 
            get{
                return _Description;
            }
        }
        
        public AzurefileErrorEventArgs() {
        }
    }

    public class AzurefileFragmentCompleteEventArgs : EventArgs {
        internal String Charset;
        
        internal int _FragmentNumber;
        public int FragmentNumber { 
            get{
                return _FragmentNumber;
            }
        }
        
        internal int _FragmentCount;
        public int FragmentCount { 
            get{
                return _FragmentCount;
            }
        }
        
        /// <summary>
        /// Writable by the handler. Whatever value is in the field after the handler returns is
        /// what the raising code reads back through this same instance.
        /// </summary>
        internal bool _Interrupt;
        public bool Interrupt { 
            get{
                return _Interrupt;
            }
            set{
                _Interrupt = value;
            }
        }
        
        public AzurefileFragmentCompleteEventArgs() {
        }
    }

    public class AzurefileHeaderEventArgs : EventArgs {
        internal String Charset;
        
        internal String _Field;
        public String Field { 
            get{
                return _Field;
            }
        }
        
        internal String _Value;
        public String Value { 
            get{
                return _Value;
            }
        }
        
        public AzurefileHeaderEventArgs() {
        }
    }

    public class AzurefileLogEventArgs : EventArgs {
        internal String Charset;
        
        internal int _LogLevel;
        public int LogLevel { 
            get{
                return _LogLevel;
            }
        }
        
        internal String _Message;
        public String Message { 
            get{
                return _Message;
            }
        }
        
        internal String _LogType;
        public string LogType { 
            get{
                return _LogType;
            }
        }
        
        public AzurefileLogEventArgs() {
        }
    }

    public class AzurefileProgressEventArgs : EventArgs {
        internal String Charset;
        
        internal int _Direction;
        public int Direction { 
            get{
                return _Direction;
            }
        }
        
        internal long _BytesTransferred;
        public long BytesTransferred { 
            get{
                return _BytesTransferred;
            }
        }
        
        internal long _TotalBytes;
        public long TotalBytes { 
            get{
                return _TotalBytes;
            }
        }
        
        /// <summary>
        /// Stored separately from BytesTransferred and TotalBytes instead of being computed here,
        /// so all three values stay exactly as the assembly set them.
        /// </summary>
        internal int _PercentDone;
        public int PercentDone { 
            get{
                return _PercentDone;
            }
        }
        
        public AzurefileProgressEventArgs() {
        }
    }

    public class AzurefileResourceListEventArgs : EventArgs {
        internal String Charset;
        
        internal String _Name;
        public String Name { 
            get{
                return _Name;
            }
        }
        
        internal String _Path;
        public String Path { 
            get{
                return _Path;
            }
        }
        
        internal String _Share;
        public String Share { 
            get{
                return _Share;
            }
        }
        
        internal int _ResourceType;
        public int ResourceType { 
            get{
                return _ResourceType;
            }
        }
        
        /// <summary>
        /// Held as raw text; this class does no date parsing, so any conversion is left to the
        /// subscriber.
        /// </summary>
        internal String _ModifiedTime;
        public String ModifiedTime { 
            get{
                return _ModifiedTime;
            }
        }
        
        /// <summary>
        /// Size is a long here, while Quota on the share args is an int.
        /// </summary>
        internal long _Size;
        public long Size { 
            get{
                return _Size;
            }
        }
        
        internal String _ETag;
        public String ETag { 
            get{
                return _ETag;
            }
        }
        
        public AzurefileResourceListEventArgs() {
        }
    }

    public class AzurefileShareListEventArgs : EventArgs {
        internal String Charset;
        
        internal String _Name;
        public String Name { 
            get{
                return _Name;
            }
        }
        
        internal String _ModifiedTime;
        public String ModifiedTime { 
            get{
                return _ModifiedTime;
            }
        }
        
        internal String _ETag;
        public String ETag { 
            get{
                return _ETag;
            }
        }
        
        internal int _Quota;
        public int Quota { 
            get{
                return _Quota;
            }
        }
        
        public AzurefileShareListEventArgs() {
        }
    }

    public class AzurefileSSLServerAuthenticationEventArgs : EventArgs {
        internal String Charset;
        
        /// <summary>
        /// The getter returns the internal array itself, not a copy, so a subscriber that edits it
        /// changes what CertEncoded yields afterwards.
        /// </summary>
        internal byte[] _CertEncodedB;
        public byte[] CertEncodedB { 
            get{
                return _CertEncodedB;
            }
        }
        /// <summary>
        /// Has no backing field. It is rebuilt on every read from CertEncodedB and Charset via
        /// ics200k.a, and nothing is cached here.
        /// </summary>
        public String CertEncoded { 
            get{
                return ics200k.a(CertEncodedB, Charset);
            }
        }
        
        internal String _CertSubject;
        public String CertSubject { 
            get{
                return _CertSubject;
            }
        }
        
        internal String _CertIssuer;
        public String CertIssuer { 
            get{
                return _CertIssuer;
            }
        }
        
        internal String _Status;
        public String Status { 
            get{
                return _Status;
            }
        }
        
        /// <summary>
        /// As a bool field it stays false unless assembly code sets it before raising the event.
        /// The handler's assignment is this class's only channel from subscriber back to the
        /// raiser.
        /// </summary>
        internal bool _Accept;
        public bool Accept { 
            get{
                return _Accept;
            }
            set{
                _Accept = value;
            }
        }
        
        public AzurefileSSLServerAuthenticationEventArgs() {
        }
    }

    public class AzurefileSSLStatusEventArgs : EventArgs {
        internal String Charset;
        
        internal String _Message;
        public String Message { 
            get{
                return _Message;
            }
        }
        
        public AzurefileSSLStatusEventArgs() {
        }
    }

    public class AzurefileStartTransferEventArgs : EventArgs {
        internal String Charset;
        
        internal int _Direction;
        public int Direction { 
            get{
                return _Direction;
            }
        }
        
        public AzurefileStartTransferEventArgs() {
        }
    }

    public class AzurefileTransferEventArgs : EventArgs {
        internal String Charset;
        
        internal int _Direction;
        public int Direction { 
            get{
                return _Direction;
            }
        }
        
        internal long _BytesTransferred;
        public long BytesTransferred { 
            get{
                return _BytesTransferred;
            }
        }
        
        internal int _PercentDone;
        public int PercentDone { 
            get{
                return _PercentDone;
            }
        }
        
        /// <summary>
        /// Same reference behaviour as CertEncodedB: the raw bytes are exposed directly, and Text
        /// is derived from them on each read.
        /// </summary>
        internal byte[] _TextB;
        public byte[] TextB { 
            get{
                return _TextB;
            }
        }
        public String Text { 
            get{
                return ics200k.a(TextB, Charset);
            }
        }
        
        public AzurefileTransferEventArgs() {
        }
    }

    /// <summary>
    /// Unlike the other args classes, it has no Charset field and no byte-array members, so nothing
    /// here is decoded.
    /// </summary>
    public class AzurefileAsyncCompletedEventArgs : EventArgs {
      internal int _ErrorCode;
        public int ErrorCode { 
            get{
                return _ErrorCode;
            }
        }
        
        internal String _Description;
        public String Description { 
            get{
                return _Description;
            }
        }
        
        public AzurefileAsyncCompletedEventArgs() {
        }
    }
}
