/*
 * Runs background queues that check cached files and refresh the stale ones. Validation workers
 * take specs, call OnFileValidate, and forward those that need work to a single update worker,
 * which calls OnFileUpdate; QueueFileForUpdate feeds that worker directly. filesActivelyValidating
 * keeps a spec from being queued twice while it is in flight. Initalize must run first to start
 * the workers, which loop until tokenSource is cancelled.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using ZalneTec;

namespace WelvoNor.CacheSystem
{
  public class CacheFileValidator
  {
    LoggerInstance Log;
    SiteParams siteParams;
    /// <summary>
    /// Keys are the specs in flight in either queue; the value is always 1 and is never read.
    /// </summary>
    ConcurrentDictionary<string, int> filesActivelyValidating = new ConcurrentDictionary<string, int>();
    BlockingCollection<string> bcValidate = new BlockingCollection<string>();
    BlockingCollection<string> bcUpdate = new BlockingCollection<string>();
    CancellationTokenSource tokenSource = new CancellationTokenSource();
    Task[] staleFileCheckTasks;
    Task[] updateFileTasks;

    public delegate void EventFileUpdate(string fileSpec);
    public EventFileUpdate OnFileUpdate;

    public delegate bool EventFileValidate(string fileSpec);
    public EventFileValidate OnFileValidate;

    public CacheFileValidator(SiteParams theSiteParams, Logger logger)
    {
      siteParams = theSiteParams;
      Log = new LoggerInstance(logger, Logger.SubSystem.CacheManager);
    }

    public void Initalize()
    {
      // Integer division truncates, then the count is clamped to at least 1: a ConnectionLimit of
      // 10 gives 2 workers, and 3 gives 0, raised to 1.
      int validationWorkers = siteParams.ConnectionLimit / 4;
      if (validationWorkers < 1)
        validationWorkers = 1;

      // Start staleFileCheck workers
      staleFileCheckTasks = new Task[validationWorkers];
      for (var ii = 0; ii < validationWorkers; ii++)
      {
        // Copied so each lambda captures its own id; a for-loop variable is shared by all
        // iterations.
        var workerId = ii;
        var x = new Task(() => validateWorker(workerId));
        staleFileCheckTasks[ii] = x;
        x.Start();
      }

      // Start file update workers
      var updateWorkers = 1;
      updateFileTasks = new Task[updateWorkers];
      for (var ii = 0; ii < updateWorkers; ii++)
      {
        var workerId = ii;
        var x = new Task(() => updateFileWorker(workerId));
        updateFileTasks[ii] = x;
        x.Start();
      }
    }

    public void Shutdown()
    {

    }

    /// <summary>
    /// Returns false, and queues nothing, when the spec is already waiting for validation or
    /// update.
    /// </summary>
    public bool QueueFileForUpdate(string fileSpec)
    {
      bool status = false;
      if (filesActivelyValidating.TryAdd(fileSpec, 1))
      {
        status = true;
        Log.Debug($"Queue file for update '{fileSpec}'");
        bcUpdate.Add(fileSpec);
      }
      return status;
    }

    public bool QueueFileForValidation(string fileSpec)
    {
      bool status = false;
      if (filesActivelyValidating.TryAdd(fileSpec, 1))
      {
        status = true;
        Log.Debug($"Queue file for validation '{fileSpec}'");
        bcValidate.Add(fileSpec);
      }
      return status;
    }

    private void ValidationComplete(string fileSpec)
    {
      filesActivelyValidating.TryRemove(fileSpec, out int tmp);
    }

    private void validateWorker(int workerId)
    {
      Log.Debug($"Worker thread {workerId} for file validation started");
      while (true)
      {
        string fileSpec = null;
        try
        {
          // Blocks until an item arrives; cancelling the token throws OperationCanceledException,
          // which ends this worker.
          fileSpec = bcValidate.Take(tokenSource.Token);
          bool needsUpdate = false;

          if (OnFileValidate != null)
            needsUpdate = OnFileValidate(fileSpec);
          // A spec sent for update stays marked as in flight until the update worker finishes with
          // it. If OnFileValidate is null, needsUpdate stays false and the spec is simply
          // released.
          if (needsUpdate)
            bcUpdate.Add(fileSpec);
          else
            ValidationComplete(fileSpec);
        }
        catch (OperationCanceledException)
        {
          Log.Debug($"Stale file check worker thread {workerId} cancelled");
          return;
        }
        catch (Exception ex)
        {
          Log.Error($"Exception in Stale file worker thread {workerId}", ex);
          // fileSpec is null when Take itself threw, so there is nothing to release.
          if (fileSpec != null)
            ValidationComplete(fileSpec);
        }
      }
    }

    private void updateFileWorker(int workerId)
    {
      Log.Debug($"Worker thread {workerId} for updating file started");
      while (true)
      {
        string fileSpec = null;
        try
        {
          fileSpec = bcUpdate.Take(tokenSource.Token);
          Log.Info($"Updating stale cache file '{fileSpec}'");
          if (OnFileUpdate != null)
            OnFileUpdate(fileSpec);

          // Cleared even when OnFileUpdate is null; if the handler throws, the catch below clears
          // it.
          ValidationComplete(fileSpec);
        }
        catch (OperationCanceledException)
        {
          Log.Debug($"Update file worker thread {workerId} cancelled");
          return;
        }
        catch (Exception ex)
        {
          Log.Error($"Exception in Update file worker thread {workerId}", ex);
          if (fileSpec != null)
            ValidationComplete(fileSpec);
        }
      }
    }
  }
}
