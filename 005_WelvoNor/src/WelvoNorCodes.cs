/*
 * Declares the native interop surface: cdecl delegates that unmanaged code calls for volume,
 * directory, file and logging operations, and the WDCB_CALLBACKS table that carries them. It also
 * declares the sequential structs passed by ref for file, handle, enumeration and volume data.
 * Every callback except cb_Unmount returns an int, and results come back through ref parameters
 * and raw buffers. Alongside these sit the log level, error code and login enums and a
 * row-to-object interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;

namespace WelvoNor
{
    /// <summary>
    /// The calling convention must match how native code invokes these pointers. A delegate handed
    /// to native code must also stay referenced on the managed side while it is registered, or the
    /// garbage collector can reclaim it while native code still holds the pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void cb_Unmount(IntPtr context);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_GetVolumeSize(IntPtr context, ref UInt64 VolumeSize, ref UInt64 VolumeUsed);
    /// <summary>
    /// LPWStr marshals the path as a null-terminated UTF-16 string, and the result is written into
    /// the ref WDCB_FILEINFO.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_ListDirectory(IntPtr context, [MarshalAs(UnmanagedType.LPWStr)] string directory_path, ref WDCB_FILEINFO info);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_LogMessage(IntPtr context, int ErrorLevel, [MarshalAs(UnmanagedType.LPWStr)] string error_message);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_OpenFile(IntPtr context, [MarshalAs(UnmanagedType.LPWStr)] string FileSpec, uint DesiredAccess, uint FileAttributes, uint ShareMode, ref WDCB_FILEINFO FileInfo, ref WDCB_HANDLEINFO HandleInfo);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_CreateFile(IntPtr context, [MarshalAs(UnmanagedType.LPWStr)] string FileSpec, uint DesiredAccess, uint FileAttributes, uint ShareMode, ref WDCB_FILEINFO FileInfo, ref WDCB_HANDLEINFO HandleInfo);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_CloseFile(IntPtr context, ref WDCB_FILEINFO FileInfo, ref WDCB_HANDLEINFO HandleInfo);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_GetFileInfo(IntPtr context, [MarshalAs(UnmanagedType.LPWStr)] string FileSpec, ref WDCB_FILEINFO FileInfo);
    /// <summary>
    /// The answer goes into IsEmpty as an Int32, separate from the return value.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_IsDirectoryEmpty(IntPtr context, ref WDCB_FILEINFO FileInfo, [MarshalAs(UnmanagedType.LPWStr)] string FileSpec, ref Int32 IsEmpty);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_EnumDirectory(IntPtr context, ref WDCB_FILEINFO DirectoryInfo, ref WDCB_HANDLEINFO HandleInfo, ref WDCB_ENUMINFO EnumInfo);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_EnumDirectoryClose(IntPtr context, ref WDCB_FILEINFO DirectoryInfo, ref WDCB_ENUMINFO EnumInfo);
    /// <summary>
    /// The times arrive as UInt64 values, while the structs use FILETIME, which holds the same 64
    /// bits split into low and high 32-bit halves.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_SetFileAttributes(IntPtr context, ref WDCB_FILEINFO FileInfo, ref WDCB_HANDLEINFO HandleInfo, UInt64 CreationTime, UInt64 LastAccessTime, UInt64 LastWriteTime, UInt64 ChangeTime, UInt32 FileAttributes);
    /// <summary>
    /// Buffer is a raw pointer into native memory, so data is copied through Marshal or unsafe
    /// code, and the byte count is reported through BytesRead.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_ReadFile(IntPtr context, ref WDCB_FILEINFO FileInfo, Int64 Position, IntPtr Buffer, Int32 BytesToRead, ref Int32 BytesRead);
    /// <summary>
    /// Buffer points at native memory holding the data to write, and the number of bytes consumed
    /// comes back through BytesWritten.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_WriteFile(IntPtr context, ref WDCB_FILEINFO FileInfo, ref WDCB_HANDLEINFO HandleInfo, Int64 Position, IntPtr Buffer, Int32 BytesToWrite, ref Int32 BytesWritten);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_DeleteFile(IntPtr context, [MarshalAs(UnmanagedType.LPWStr)] string FileSpec);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_CanFileBeDeleted(IntPtr context, ref WDCB_FILEINFO FileInfo, ref WDCB_HANDLEINFO HandleInfo, ref Int32 CanBeDeleted);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_RenameOrMoveFile(IntPtr context, [MarshalAs(UnmanagedType.LPWStr)] string OldFileSpec, [MarshalAs(UnmanagedType.LPWStr)] string NewFileSpec);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int cb_SetEndOfFile(IntPtr context, ref WDCB_FILEINFO FileInfo, Int64 EndOfFile);


    /// <summary>
    /// Field order is the layout native code reads, so reordering or inserting a member shifts
    /// every pointer after it. Each delegate is marshalled as a function pointer.
    /// </summary>
    public struct WDCB_CALLBACKS
    {
        public cb_ListDirectory             ListDirectory;
        public cb_LogMessage                LogMessage;
        public cb_OpenFile                  OnOpenFile;
        public cb_CloseFile                 OnCloseFile;
        public cb_GetFileInfo               OnGetFileInfo;
        public cb_EnumDirectory             OnEnumDirectory;
        public cb_EnumDirectoryClose        OnEnumDirectoryClose;
        public cb_GetVolumeSize             OnGetVolumeSize;
        public cb_ReadFile                  OnReadFile;
        public cb_WriteFile                 OnWriteFile;
        public cb_DeleteFile                OnDeleteFile;
        public cb_CanFileBeDeleted          OnCanFileBeDeleted;
        public cb_RenameOrMoveFile          OnRenameOrMoveFile;
        public cb_IsDirectoryEmpty          OnIsDirectoryEmpty;
        public cb_SetFileAttributes         OnSetFileAttributes;
        public cb_SetEndOfFile              OnSetEndOfFile;
        public cb_CreateFile                OnCreateFile;
        public cb_Unmount                   OnUnmount;
    }

    /// <summary>
    /// Values rise with detail, from 1 for errors to 4 for debug.
    /// </summary>
    public enum LogLevel
    {
        Errors = 1,
        Info = 2,
        Verbose = 3,
        Debug = 4,
    }

    /// <summary>
    /// Success is 0, and the failures are numbered consecutively from 20000 to 20020.
    /// </summary>
    public enum WDErrorCode
    {
        Success = 0,
        FileNotFound = 20000,
        FileOpenFailure = 20001,
        DirectoryNotEmpty = 20002,
        FileAlreadyExists = 20003,
        InvalidPath = 20004, 
        AccessDenied = 20005,
        ServerCreateDirectoryFailed = 20006,
        RenamedFailed = 20007,
        InvalidCredentials = 20008,
        InvalidParameter = 20009,
        InvalidCommand = 20010,
        PipeConnectFailed = 20011,
        ServerConnectFailed = 20012,
        DriverInitializationFailed = 20013,
        InvalidConnectorType = 20014,
        DriveAlreadyExists = 20015,
        CertificateNotAccepted = 20016,
        CerfificateDoesNotMatch = 20017,
        HostKeyDoesNotMatch = 20018,
        AuthenticationFailed = 20019,
        FilesAreOpen = 20020
    };

    public enum StorageLoginMode
    {
       OAuth = 0,
       AccessKey = 1
    }

    /// <summary>
    /// Field order and types must match the native struct, and IsValid and CachedWrite are
    /// four-byte Int32 values.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] //Provide compiler with some hints about the underlying data
    public struct WDCB_HANDLEINFO
    {
        public IntPtr UserContext;
        public int IsValid;
        public int CachedWrite;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] //Provide compiler with some hints about the underlying data
    public struct WDCB_FILEINFO
    {
        /// <summary>
        /// FileName is a raw pointer rather than a marshalled string, so the name is read or
        /// written through it, with MaxFileNameLength carried alongside.
        /// </summary>
        public IntPtr	UserContext;
        public IntPtr   FileName;
        public int MaxFileNameLength;
        public UInt32 FileAttributes;
        /// <summary>
        /// FileSize is a 64-bit unsigned value, so sizes beyond 4 GiB fit. Each FILETIME holds
        /// 100-nanosecond ticks since 1601 UTC, such as DateTime.ToFileTimeUtc produces.
        /// </summary>
        public UInt64 FileSize;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ChangeTime;
    }
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)] //Provide compiler with some hints about the underlying data
    public struct WDCB_ENUMINFO
    {
        /// <summary>
        /// The field order differs from WDCB_FILEINFO, with the times placed before the size and
        /// the attributes last, so the two structs cannot be copied into each other by position.
        /// </summary>
        public IntPtr UserContext;
        public IntPtr Mask;
        public int Restart;
        public int FileFound;
        public int UTF8;
        public IntPtr FileName;
        public int MaxFileNameLength;
        public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ChangeTime;
        public UInt64 FileSize;
        public UInt64 FileId;
        public UInt32 FileAttributes;
    }

    /// <summary>
    /// This struct has no StructLayout attribute, but C# structs default to sequential layout, so
    /// the declared order still holds when it is marshalled.
    /// </summary>
    public struct WDCB_VOLUMEINFO
    {
        public Int32 GlobalDrive;
        public Int32 EnableMapDrive;
        public Int64 TotalSpace;
        public Int64 FreeSpace;
    }

    /// <summary>
    /// Maps the reader's current row to an object. Because R is covariant (out), a reader of a
    /// derived type can be used where one of a base type is expected.
    /// </summary>
    public interface IReaderToObject<out R>
    {
        R ObjectFromRow(System.Data.Common.DbDataReader reader);
    }

}
