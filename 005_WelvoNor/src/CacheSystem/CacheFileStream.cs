using System;
using System.IO;
using ZalneTec;
using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
  /// <summary>
  /// Local copy of one remote file; the first reader or writer downloads it, and all stream access
  /// is serialized on myLock.
  /// </summary>
  public class CacheFileStream
  {
    private LoggerInstance Log;
    private string cacheFileSpec;
    private ConnectorManager connectorManager;
    private CacheInfo cacheInfo;
    private Object myLock = new object();
    private FileStream cacheFileStream = null;
    private System.Threading.ManualResetEvent eventDownloadComplete = new System.Threading.ManualResetEvent(false);
    private const int DOWNLOADINPROGRESS = 1;
    private const int DOWNLOADIDLE = 0;
    /// <summary>
    /// 0 or 1; set by CompareExchange in EnsureFileIsValid, so one thread wins the download, and
    /// set back to 0 when that download ends.
    /// </summary>
    private int _downloadState = DOWNLOADIDLE;
    public string StreamName { get; set; }
    public DateTime ServerModifiedTime { get; set; }
    public FileTransferInterrupt TransferInterrupt { get; set; }

    public delegate void OnFileDownloadedHandler(CacheInfo info);
    public event OnFileDownloadedHandler OnFileDownloaded;

    public CacheFileStream(ConnectorManager theConnectorManager, CacheInfo theCacheInfo, string fileSpec, LoggerInstance loggerInstance )
    {
      Log = loggerInstance;
      connectorManager = theConnectorManager;
      cacheInfo = theCacheInfo;
      cacheFileSpec = fileSpec;
    }

    // This function is called indirectly from cloud server when this file is being downloaded
    public Boolean OnDownloadData(long offset, byte[] array, int length)
    {
      Boolean ret = false;

      ret = WriteToFile(array, offset, length);
      return ret;
    }

    public void AbortDownload(bool wait = true)
    {

    }

    public Boolean DownloadFile()
    {
      Boolean success = false;
      eventDownloadComplete.Reset();

      // This function is usually called by CacheManager.DownloadFiles method.
      try
      {
        using (ConnectorContext context = new ConnectorContext(connectorManager))
        {
          Connector connector = context.Connector;

          // Callback connectors push data through OnDownloadData; others write straight into the
          // local FileStream, which must be open before the download starts.
          if (connector.SupportsTransferCallback)
            connector.OnDownloadData += OnDownloadData;
          else
          {
            // Download into cache file directly as stream
            OpenLocalCacheFile();
            connector.LocalFile = cacheFileSpec;
            connector.LocalFileStream = cacheFileStream;
            cacheFileStream.Seek(0, SeekOrigin.Begin);
          }

          // Setup connector
          cacheInfo.SetupConnector(connector);

          // Use connector to download file from web drive
          success = connector.FileDownload(OnDownloadData);
          if (success)
          {
            // Get the latest file info
            if (connector.FileGetInfo())
            {
              // CacheFile is not yet created; hence we save this info to be used later on
              ServerModifiedTime = connector.RemoteFileInfo.LastModifiedTime;
            }
          }

          // The handle is closed after the download and reopened after a successful one.
          CloseLocalCacheFile();
          if (success)
          {
            OpenLocalCacheFile();
          }
        }

        if (success)
        {
          cacheInfo.DownloadedTime = Utility.GetCurrentTime();
          cacheInfo.ServerModTimeWhenCached = ServerModifiedTime;
          cacheInfo.FileInfo.FileLength = cacheFileStream.Length;
          Log.Info($"File '{cacheInfo.FileSpec}' downloaded into cache. Length: {Utility.FormatBytes(cacheInfo.FileInfo.FileLength)} Server Modified Time: '{Utility.FormatDateTime(ServerModifiedTime)}'");
          OnFileDownloaded?.Invoke(cacheInfo);
        }
        // The whole state is overwritten, so a failed download also clears the stale flag.
        cacheInfo.SetState(success ? CacheState.Valid : CacheState.Invalid);
      }
      finally 
      {
        // Set in finally so threads waiting in EnsureFileIsValid wake even when the download
        // throws.
        eventDownloadComplete.Set();
      }
      return success;
    }


    #region Stream calls
    public FileStream GetStream()
    {
      OpenLocalCacheFile();
      return cacheFileStream;
    }

    public bool OpenLocalCacheFile()
    {
      lock (myLock)
      {
        if (cacheFileStream == null)
        {
          try
          {
            // Sharing lets other handles read, write and delete the cache file while this one
            // stays open.
            cacheFileStream = new FileStream(cacheFileSpec, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read|FileShare.Write|FileShare.Delete );
          }
          catch (Exception e)
          {
            Log.Error($"Unable to open cache file for '{cacheInfo.FileSpec}' - '{cacheFileSpec}'", e);
            return false;
          }
        }
      }
      return true;
    }

    public bool EnsureFileIsValid(bool waitForDownload = false, bool downloadIfNeeded = true)
    {
      bool success = false;

      if ( !OpenLocalCacheFile() )
        return false;

      if ( cacheInfo.IsValid )
        return true;

      // The file is not in cache. So we need to download it from web drive first
      if ( System.Threading.Interlocked.CompareExchange(ref _downloadState, DOWNLOADINPROGRESS, DOWNLOADIDLE) == DOWNLOADIDLE )
        { 
        // We are the first one to realize this file needs to be downloaded. So, we will download it from web drive first. 
        // Any other thread trying to access the cache file will wait until download is over.
        try
        {
          success = DownloadFile();
        }
        finally
        {
          // Back to idle, so a failed download or a later invalidation downloads again.
          _downloadState = DOWNLOADIDLE;
        }
      }
      else
      {
        // Seems this step is being done by someone else. Wait until they are done.
        eventDownloadComplete.WaitOne();
        // Check file is now in cache
        success = cacheInfo.IsValid;
      }
      return success;
    }

    public void CloseLocalCacheFile()
    {
      // Not under myLock, unlike the methods that use the stream.
      if (cacheFileStream != null)
      {
        cacheFileStream.Dispose();
        cacheFileStream = null;
      }
    }

    public void Flush()
    {
      lock (myLock)
      {
        if (cacheFileStream != null)
        {
          cacheFileStream.Flush();
          cacheFileStream.Seek(0, SeekOrigin.Begin);
        }
      }
    }

    public bool Read(byte[] array, long Offset, int BytesToRead, out int BytesRead)
    {
      bool success = false;
      BytesRead = 0;

      if (EnsureFileIsValid() == false)
        return false;

      lock (myLock)
      {
        try
        {
          cacheFileStream.Seek(Offset, SeekOrigin.Begin);
          // Loops because FileStream.Read may return fewer bytes than asked; a zero return means
          // end of file, so a short read past the end still counts as success.
          while (BytesToRead > 0)
          {
            int justRead = cacheFileStream.Read(array, BytesRead, BytesToRead);
            if (justRead == 0)
            {
              break;
            }
            BytesRead += justRead;
            BytesToRead -= justRead;
          }
          success = true;
        }
        catch (Exception e)
        {
          Log.Error($"Stream read error on {cacheFileSpec}", e);
          success = false;
        }
      }

      return success;
    }

    public bool Write(byte[] array, long offset, int length)
    {
      bool success = false;

      if (EnsureFileIsValid(true) == false)
        return false;

      success = WriteToFile(array, offset, length);
      return success;
    }

    public bool WriteToFile(byte[] array, long offset, int length)
    {
      bool success = false;

      lock (myLock)
      {
        try
        {
          cacheFileStream.Seek(offset, SeekOrigin.Begin);
          cacheFileStream.Write(array, 0, length);
          success = true;
        }
        catch (Exception e)
        {
          Log.Error($"Stream write error on cache file for '{cacheInfo.FileSpec}' - '{cacheFileSpec}'", e);
          success = false;
        }
      }
      return success;
    }

    public bool GetFileLength(out long fileLength)
    {
      bool success = false;

      fileLength = 0;
      lock (myLock)
      {
        if (OpenLocalCacheFile() == false)
          return false;

        if (cacheFileStream != null)
        {
          fileLength = cacheFileStream.Length;
          success = true;
        }
      }
      return success;
    }

    /// <summary>
    /// high is computed but not used.
    /// </summary>
    public bool SetEndOfFile(long offset)
    {
      int high = Convert.ToInt32((offset >> 32) & 0xFFFFFFFF);

      // SetEOF will be called with offset=0 for new file. Permit that only, other case we expect the file to be present in cache
      if (offset == 0)
      {
        if (OpenLocalCacheFile() == false)
          return false;
      }
      else
      {
        if (EnsureFileIsValid(true) == false)
          return false;
      }

      lock (myLock)
      { 
        cacheFileStream.Position = offset;
        cacheFileStream.SetLength(offset);
        cacheFileStream.Flush();
      }

      return true;
    }
    #endregion Stream calls 
  }
}
