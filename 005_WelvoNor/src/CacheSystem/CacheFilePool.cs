/*
 * Keeps a reference-counted pool of open cache files and folders, keyed by file spec. Each open
 * call (Open, OpenOrCreate, OpenById, OpenByServerFileId) and GetOpenCacheFiles adds a reference
 * under myLock, and each reference must be given back through Close. When the last reference goes,
 * Close runs the file's final close, closes the parent folder once, and removes the entry. A count
 * of open files (folders excluded) drives a manual-reset event that WaitUntilAllFilesClosed waits
 * on.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using Newtonsoft.Json;
using System.IO;
using ZalneTec;

namespace WelvoNor.CacheSystem
{
  public class CacheFilePool : IDisposable
  {
    public CacheManager CacheManager { get; set; }

    /// <summary>
    /// Every read and change of this dictionary in this class runs under myLock, so steps made of
    /// two calls (lookup then add, remove then re-add) cannot interleave with another thread's.
    /// </summary>
    private ConcurrentDictionary<string, CacheFile> cacheDict = new ConcurrentDictionary<string, CacheFile>();
    private LoggerInstance Log;
    private Object myLock = new Object();
    /// <summary>
    /// Starts signalled because the pool starts with no files; FileAdded resets it when the count
    /// goes from 0 to 1, and FileRemoved sets it when the count returns to 0.
    /// </summary>
    private ManualResetEvent _eventFilesOpen = new ManualResetEvent(true);
    /// <summary>
    /// Counts only entries whose IsFile is true and is changed only under myLock.
    /// </summary>
    private int _numOpenFiles = 0;

    public CacheFilePool(CacheManager cacheManager, LoggerInstance logger)
    {
      Log = logger;
      CacheManager = cacheManager;
    }

    public void Dispose()
    {
      Log.Debug(string.Format(  "CacheFilePool:Dispose count={0}", cacheDict.Count));
    }

    /// <summary>
    /// Each returned entry gets an extra reference, so the caller must Close every file in the
    /// list. An entry that is neither IsDirectory nor IsFile is never returned.
    /// </summary>
    public List<CacheFile> GetOpenCacheFiles(bool includeFolders, bool includeFiles)
    {
      List<CacheFile> list = new List<CacheFile>();
      lock ( myLock )
      {
        foreach (var entry in cacheDict)
        {
          CacheFile file = entry.Value;
          bool add = false;

          if (file.IsDirectory && includeFolders)
            add = true;
          if (file.IsFile && includeFiles)
            add = true;
          if ( add )
          {
            file.AddRef();
            list.Add(file);
          }
        }
      }
      return list; 
    }

    /// <summary>
    /// Builds the whole snapshot and serializes it inside the lock, so the counts and the list
    /// agree. Any entry that is not a directory is counted and labelled as a file.
    /// </summary>
    public void GetOpenFileState(out string fileState)
    {
      CacheOpenFileState state = new CacheOpenFileState();
      
      lock (myLock)
      {
        foreach (var entry in cacheDict)
        {
          CacheFile file = entry.Value;
          CacheOpenFileInfo info = new CacheOpenFileInfo();
          info.FileName = file.CacheInfo.FileSpec;
          info.RefCounter = file.RefCounter();

          if (file.IsDirectory)
          {
            state.OpenFolderCount++;
            info.Type = "Folder";
          }
          else
          {
            state.OpenFileCount++;
            info.Type = "File";
          }
          if (file.GetParentDirectory() != null)
            info.ParentFolder = file.GetParentDirectory().CacheInfo.FileSpec;
          state.OpenFileList.Add(info);
        }
        fileState = JsonConvert.SerializeObject(state, Formatting.Indented);
      }
    }

    /// <summary>
    /// A hit takes the Open path and adds a reference; a miss builds a new CacheFile and adds it.
    /// Because the lookup and the add share one lock, the add cannot find the key already taken,
    /// and created is true whenever the lookup missed.
    /// </summary>
    public bool OpenOrCreate(string FileSpec, bool addedToCache, CacheInfo Info, CacheManager.OpenOptions openOptions, out CacheFile file, out bool created)
    {
      bool success = false;
      file = null;
      created = false;
      lock (myLock)
      {
        success = Open(FileSpec, out file);
        if (success == false)
        {
          file = new CacheFile(CacheManager, addedToCache, Info, openOptions, CacheManager.SiteParams);
          success = cacheDict.TryAdd(FileSpec, file);
          if (success)
            FileAdded(file);

          // Opening the parent adds a reference to it, which that child's final Close gives back.
          // A root folder, or a parent not in the pool, leaves the file with no parent link.
          if (success && Utility.IsRootFolder(FileSpec) == false)
          {
            // Find parent folder and set it here 
            if (Open(Utility.GetParentDirectory(FileSpec), out CacheFile parentFolder))
            {
              file.SetParentDirectory(parentFolder);
            }
          }

          created = true;
          file.UpdateLastUsedTime(true);
          Log.Debug(string.Format(" CacheFilePool.Open('{0}') CREATED ID='{1}' refCount({2})", FileSpec, Info.FileId, file.RefCounter()));
        }
      }
      return success;
    }

    public bool Open(string FileSpec, out CacheFile file)
    {
      bool success = false;
      file = null;
      lock (myLock)
      {
        success = cacheDict.TryGetValue(FileSpec, out file);
        if (success)
        {
          file.AddRef();
          file.UpdateLastUsedTime(true);
          Log.Debug(string.Format("CacheFilePool.Open('{0}') RefCount={1}", FileSpec, file.RefCounter()));
        }
      }
      return success;
    }

    /// <summary>
    /// Scans every entry without stopping at the first match, so entries sharing an id each gain a
    /// reference and file ends as the last one found. Unlike Open, this does not update the
    /// last-used time.
    /// </summary>
    public bool OpenById(long fileId, out CacheFile file)
    {
      bool success = false;
      file = null;

      lock (myLock)
      {
        foreach (var entry in cacheDict)
        {
          CacheFile f2 = entry.Value;
          if (f2.CacheInfo.FileId == fileId)
          {
            file = f2;
            file.AddRef();
            success = true;
            Log.Debug(string.Format("CacheFilePool.OpenById('{0}-{1}') RefCount={2}", fileId, file.CacheInfo.FileSpec, file.RefCounter()));
          }
        }
      }
      return success;
    }

    public bool OpenByServerFileId(string serverFileId, out CacheFile file)
    {
      bool success = false;
      file = null;

      lock (myLock)
      {
        foreach (var entry in cacheDict)
        {
          CacheFile f2 = entry.Value;
          if (f2.CacheInfo.FileInfo.ServerFileId == serverFileId)
          {
            file = f2;
            file.AddRef();
            success = true;
            Log.Debug(string.Format("CacheFilePool.OpenByServerFileId('{0}-{1}') RefCount={2}", serverFileId, file.CacheInfo.FileSpec, file.RefCounter()));
          }
        }
      }
      return success;
    }

    /// <summary>
    /// Moves the same CacheFile object, with its reference count, from key From to key To.
    /// FileRemoved then FileAdded leave the open-file count unchanged. If To is already present,
    /// the file is left out of the dictionary, the count stays decremented, and false is returned.
    /// </summary>
    public bool Rename(string From, string To)
    {
      lock (myLock)
      {
        Log.Debug(string.Format("CacheFilePool.Rename('{0}') to '{1}'", From, To));
        if (cacheDict.TryRemove(From, out CacheFile file))
        {
          FileRemoved(file);
          bool success = cacheDict.TryAdd(To, file);
          if (success)
            FileAdded(file);
          return success;
        }
      }
      return false;
    }

    private void OnFinalCloseComplete(CacheFile file)
    {
      Close(file);
    }

    /// <summary>
    /// Returns true only when this call did the final close. A non-final call just releases one
    /// reference. A final call whose CanProceedWithFinalClose returns false releases nothing and
    /// leaves the entry in place.
    /// </summary>
    public bool Close(CacheFile file)
    {
      bool closed = false;

      lock (myLock)
      {
        Log.Debug(string.Format("=> CacheFilePool.Close('{0}') refCount({1})", file.CacheInfo.FileSpec, file.RefCounter()));
        if (file.IsFinalInstance())
        {
          // If there are outstanding writes, cancel the pending write 
          // and flush any pending writes.
          if (file.CanProceedWithFinalClose())
          {
            // The parent is closed after the child's final close and before the entry is removed.
            // This recursive Close can cascade up the folder tree, and it can re-enter myLock
            // because the lock is reentrant.
            file.DoFinalClose();

            // Close parent directory next
            if (file.GetParentDirectory() != null)
              Close(file.GetParentDirectory());

            file.Release();
            bool removed = RemoveEntry(file);
            closed = true;
            if (removed)
              FileRemoved(file);
          }
        }
        else
        {
          file.Release();
        }
        Log.Debug(string.Format("<= CacheFilePool.Close('{0}') refCount({1}) totalOpenFiles({2}) removed={3}", file.CacheInfo.FileSpec, file.RefCounter(), _numOpenFiles, closed ));
      }
      return closed;
    }

    /// <summary>
    /// Finds the entry by value rather than by key, because Rename can move an object to a new key.
    /// The collection's Remove deletes the pair only if both key and value match. The caller must
    /// hold myLock.
    /// </summary>
    private bool RemoveEntry(CacheFile file)
    {
      foreach (var entry in cacheDict)
        if (entry.Value == file)
          return ((ICollection<KeyValuePair<string, CacheFile>>)cacheDict).Remove(entry);
      return false;
    }

    private void FileRemoved(CacheFile f)
    {
      if (f.IsFile)
      {
        _numOpenFiles--;
        if (_numOpenFiles == 0)
          _eventFilesOpen.Set();
      }
    }

    private void FileAdded(CacheFile f)
    {
      if (f.IsFile)
      {
        if (_numOpenFiles == 0)
          _eventFilesOpen.Reset();
        _numOpenFiles++;
      }
    }

    /*
     * This method can be used to block until all open files have been closed by CloudApi
     * Used mostly for debugging and testing
     */
    public void WaitUntilAllFilesClosed()
    {
      Log.Info("Waiting for all files to close ...");
      // Returns at once when no files are open, because the event starts signalled and is set each
      // time the count reaches zero.
      _eventFilesOpen.WaitOne();
      Log.Info("All files have been closed");
    }
  }
}
