/*
 * Connector callbacks and enums: one callback for remote file actions and one preprocess callback
 * that can replace a file's checkout info through its ref parameter. The enums list action kinds,
 * per-item flags and change sources.
 */
using System.Collections.Concurrent;

namespace WelvoNor.Connectors
{
    public delegate void OnRemoteFileActionHandler(ConnectorAction action);

    public delegate void OnRemoteFilePreprocessHandler(string fileSpec, ref FileCheckoutInfo checkoutInfo);

    public enum ConnectorActionType
    {
        FileRenamed = 0,
        FileUploaded = 1,
        FileDeleted = 2,
        FileDownloaded = 3,
        FileAttributesChanged = 4,
        DirectoryCreated = 5,
        DirectoryDeleted = 6,
        FileCheckedOut = 7,
        FileCheckedIn = 8
    }


    /// <summary>
    /// Each flag is a separate bit, so the flags combine with OR; for example, a shared Google
    /// document is 0x08 | 0x02 = 0x0A.
    /// </summary>
    public enum ConnectorFileFlags
    {
        IsSubSite           = 0x01,
        IsSharedWithMe      = 0x02,
        IsOneDriveDrive     = 0x04,
        IsGoogleDoc         = 0x08,
        IsSharedDrive       = 0x10
    }

    public enum ChangeSourceType
    {
        ctUser = 0,
        ctSharedWithMe = 1,
        ctSharePointOnline = 2
    }
}
