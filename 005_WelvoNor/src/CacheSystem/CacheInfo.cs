/*
 * Holds the metadata for one cache entry: file info, checkout info, ids, timestamps and a bit-flag
 * CacheState value. Checkout info, timestamps and state are read and written under a per-instance
 * lock; the plain auto-properties are not. IsValid and IsStale test state bits, ChangeState sets
 * or clears bits, and SetState replaces them all. SetupConnector copies this metadata into a
 * connector's RemoteFileInfo before a transfer.
 */
using System;
using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
  [Serializable()]
  public class CacheInfo
  {
    private Object myLock = new object();

    public WebDriveFileInfo FileInfo { get; set; } = new WebDriveFileInfo();
    private DateTime _lastUsedTime;
    private FileCheckoutInfo _checkoutInfo = new FileCheckoutInfo();
    private DateTime _serverModTimeWhenCached;
    private DateTime _downloadedTime;
    private DateTime _lastValidateTime;

    public long FileId { get; set; }
    public bool LoadedFromDatabase { get; set; }
    public bool IsFile { get { return FileInfo.IsFile; } }
    /// <summary>
    /// Anything that is not a file counts as a directory.
    /// </summary>
    public bool IsDirectory { get { return !IsFile; } }
    public long FileLengthWhenOpened { get; set; }
    public long FileLengthWhenClosed { get; set; }
    public FileCheckoutInfo CheckoutInfo
    {
      get
      {
        lock (myLock)
        {
          return _checkoutInfo;
        }
      }
      set
      {
        lock (myLock)
        {
          _checkoutInfo = value;
        }
      }
    }

    public string FileSpec { get; set; }
    public string FileNameOnly 
    { 
      get 
      {
        string name = System.IO.Path.GetFileName(FileSpec);
        // GetFileName returns null only for a null FileSpec, so callers always get a string. A
        // spec ending in a separator gives an empty name.
        if (name == null)
          name = String.Empty;
        return name;
      } 
    }
    public string ParentDir
    {
      get
      {
        string root = System.IO.Path.GetDirectoryName(FileSpec);
        // GetDirectoryName gives null or empty for a root or a bare name; adding the separator
        // char turns that into a single separator.
        if ( String.IsNullOrEmpty(root) )
          root += System.IO.Path.DirectorySeparatorChar;
        return root;
      }
    }

    public DateTime LastUsedTime
    {
      get { lock (myLock) { return _lastUsedTime; } }
      set { lock (myLock) { _lastUsedTime = value; } }
    }

    public DateTime ServerModTimeWhenCached
    {
      get { lock (myLock) { return _serverModTimeWhenCached; } }
      set { lock (myLock) { _serverModTimeWhenCached = value; } }
    }

    public DateTime DownloadedTime
    {
      get { lock (myLock) { return _downloadedTime; } }
      set { lock (myLock) { _downloadedTime = value; } }
    }

    public DateTime LastValidateTime
    {
      get { lock (myLock) { return _lastValidateTime; } }
      set { lock (myLock) { _lastValidateTime = value; } }
    }

    /// <summary>
    /// A never-validated entry still holds DateTime.MinValue and reports Int32.MaxValue, which is
    /// larger than any interval it is compared to. Otherwise the seconds are truncated: 90.7
    /// seconds gives 90.
    /// </summary>
    public int SecondsSinceLastValidation()
    {
      DateTime lastValidateTime = LastValidateTime;
      if (lastValidateTime == DateTime.MinValue)
        return Int32.MaxValue;

      var diff = DateTime.UtcNow.Subtract(lastValidateTime);
      return (int)diff.TotalSeconds;
    }

    /// <summary>
    /// Uses UTC to match the UtcNow subtraction in SecondsSinceLastValidation.
    /// </summary>
    public void UpdateLastValidateTime()
    {
      LastValidateTime = DateTime.UtcNow;
    }

    public long ParentFileId { get; set; }
    #region State
    private volatile int _state = 0;
    public bool IsValid { get { return Utility.IsFlagSet(State, CacheState.Valid); } }
    public bool IsStale { get { return Utility.IsFlagSet(State, CacheState.Stale); } }

    public int State { get { int _localState; lock (myLock) { _localState = _state; } return _localState; } }
    /// <summary>
    /// Reads and writes the state in one locked step, so concurrent flag changes are not lost. For
    /// example, clearing Stale from Valid|Stale leaves Valid, which is returned.
    /// </summary>
    public int ChangeState(int flags, bool setState = true)
    {
      int current;
      int newState;
      lock (myLock)
      {
        current = _state;
        if (setState)
          newState = current | flags;
        else
          newState = current = current & ~flags;
        _state = newState;
      }
      return newState;
    }
    public int SetStateFlags(int flags)
    {
      return ChangeState(flags, true);
    }
    public int ClearStateFlags(int flags)
    {
      return ChangeState(flags, false);
    }
    /// <summary>
    /// Replaces every flag at once instead of combining them; for example, a download result sets
    /// Valid or Invalid as the whole state.
    /// </summary>
    public int SetState(int state)
    {
      lock (myLock)
      { 
        _state = state;
      }
      return state;
    }
    /// <summary>
    /// Clears both flags in one step and keeps any other bits.
    /// </summary>
    public void Invalidate()
    {
      ChangeState(CacheState.Valid | CacheState.Stale, false);
    }
    #endregion State

    #region Offline (new addition)
    public bool SyncNeeded { get; set; }
    public bool IsOffline { get; set; }
    public bool IsOfflineChild { get; set; }
    public bool IsAnyTypeOffline { get { return IsOffline || IsOfflineChild; } }
    #endregion Offline (new addition)

    public CacheInfo Clone()
    {
      // MemberwiseClone copies references, so FileInfo, CheckoutInfo and the lock would otherwise
      // be shared with this instance; the next lines replace each of them.
      CacheInfo info = (CacheInfo)MemberwiseClone();
      info.FileInfo = FileInfo.Clone();
      info.CheckoutInfo = CheckoutInfo.Clone();
      info.myLock = new Object();   // Lock of clone should be separate
      return info;
    }

    public void SetupConnector(Connector connector)
    {
      connector.RemoteFileInfo.FileSpec = FileSpec;
      connector.RemoteFileInfo.FileAttributes = FileInfo.FileAttributes;
      connector.RemoteFileInfo.ServerFileId = FileInfo.ServerFileId;
      connector.RemoteFileInfo.ServerParentFileId = FileInfo.ServerParentFileId;
      connector.RemoteFileInfo.LastModifiedTime = FileInfo.LastModifiedTime;
      connector.RemoteFileInfo.CreationTime = FileInfo.CreationTime;
      connector.RemoteFileInfo.LastAccessTime = FileInfo.LastAccessTime;
      connector.RemoteFileInfo.Flags = FileInfo.Flags;
      connector.RemoteFileInfo.FileLength = FileInfo.FileLength;
      connector.CheckoutInfo = CheckoutInfo;
    }
  }
}
