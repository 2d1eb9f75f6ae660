/*
 * Decides whether a cached entry must be fetched again. IsStale runs its checks in a fixed order:
 * caching disabled, Shared With Me expiry, expiry by age, then a live comparison of the server's
 * modification time through the connector. That last check reconfigures the connector it is given
 * and can also refresh the cached length and time.
 */
using System;
using WelvoNor;
using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
    public class CacheValidate
    {
        SiteParams siteParams;
        LoggerInstance Log;

        public CacheValidate(SiteParams theSiteParams , LoggerInstance logInstance)
        {
            siteParams = theSiteParams;
            Log = logInstance;
        }

        /// <summary>
        /// Returns true when the entry must not be served from cache, and the first check that
        /// decides returns. Under ValidationMode.None both the age check and the server check are
        /// skipped, so only disabled caching or Shared With Me expiry can make such an entry stale.
        /// </summary>
        public bool IsStale(CacheInfo cacheInfo , Connector connector , CacheFileParams cacheFileParams)
        {
            if (!cacheFileParams.Enable) return true; // never return any cached files if caching is disabled
                                                      // also, expired 'Shared With Me' files are always considered stale because
                                                      // they don't support validation the normal way, and their modification
                                                      // time doesn't change even when they do.
            if (cacheInfo.FileInfo.IsSharedWithMe)
            {
                // Age is UtcNow minus DownloadedTime.
                TimeSpan x = DateTime.UtcNow.Subtract(cacheInfo.DownloadedTime);
                int expireTime = cacheFileParams.ExpireTimeInSeconds;
                // Example: an ExpireTimeInSeconds of 30 is raised to 120, so an entry cached 150
                // seconds ago is stale and one cached 100 seconds ago is not.
                if (expireTime < 120) expireTime = 120;         // force a mimimum of 2 minutes for any Shared File that was cached
                if (x.TotalSeconds > expireTime)
                {
                    Log.Info($"File '{cacheInfo.FileSpec}' has expired after being in cache for {x.TotalSeconds} seconds");
                    return true;
                }
                // Shared With Me entries never reach the server comparison below, so inside the
                // window they are always served from cache.
                return false;
            }

            // check modification time rules
            if (cacheFileParams.ValidateMode == ValidationMode.Expiration || (cacheFileParams.ValidateMode == ValidationMode.Compare && !connector.CanValidateFile(cacheInfo.FileSpec)))
            {
                // Runs in Expiration mode, or in Compare mode when the connector cannot validate
                // this path, so age is the only test available. An unexpired entry falls through,
                // and because the Compare block is then skipped too, the method returns false.
                TimeSpan x = DateTime.UtcNow.Subtract(cacheInfo.DownloadedTime);
                if (x.TotalSeconds > cacheFileParams.ExpireTime)
                {
                    Log.Info($"File '{cacheInfo.FileSpec}' has expired after being in cache for {x.TotalSeconds} seconds");
                    return true;
                }
            }


            // This is the complement of the fallback above, so in Compare mode exactly one of the
            // two blocks runs for a given answer from CanValidateFile.
            if (cacheFileParams.ValidateMode == ValidationMode.Compare && connector.CanValidateFile(cacheInfo.FileSpec))
            {
                // attemp to compare modificaton times on server with cached file
                cacheInfo.SetupConnector(connector);
                Log.Info($"Validating file '{cacheInfo.FileSpec}' id='{cacheInfo.FileInfo.ServerFileId}' against server copy.");
                // If FileGetInfo returns false, the result falls through to false and the cached
                // copy stays in use.
                if (connector.FileGetInfo())
                {
                    if (!Utility.TimesAreEqual(connector.RemoteFileInfo.LastModifiedTime, cacheInfo.ServerModTimeWhenCached , 1))
                    {
                        Log.Info($"Cached file '{cacheInfo.FileSpec}' Modified='{Utility.FormatDateTime(cacheInfo.ServerModTimeWhenCached.ToLocalTime())}' Size: {Utility.FormatBytes(cacheInfo.FileInfo.FileLength)} is out of date with server copy Modified='{Utility.FormatDateTime(connector.RemoteFileInfo.LastModifiedTime.ToLocalTime())}' Size: {Utility.FormatBytes(connector.RemoteFileInfo.FileLength)}");
                        // The cached FileInfo takes the server's time and length only when updates
                        // run in the foreground and the entry is a file. Otherwise the old values
                        // remain after the method returns true.
                        if (!cacheFileParams.UpdateStaleFilesInBackground && cacheInfo.IsFile)
                        {
                            cacheInfo.FileInfo.LastModifiedTime = connector.RemoteFileInfo.LastModifiedTime;
                            cacheInfo.FileInfo.FileLength = connector.RemoteFileInfo.FileLength;
                        }
                        return true;
                    }
                    Log.Info($"Cached file '{cacheInfo.FileSpec}' is up to date with server copy dated '{Utility.FormatDateTime(connector.RemoteFileInfo.LastModifiedTime)}'");
                }
            }

            // Reached when the entry is fresh by age, matches the server, could not be read from
            // the server, or validation is None.
            return false;
        }


    }
}
