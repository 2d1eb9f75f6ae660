/*
 * Locks files on a remote server through a connector when they are opened for exclusive write, and
 * releases those locks later. OpenFileFilter screens each open by extension and access mode, then
 * calls CheckOutFile. Each successful checkout is stored as a clone in an ObjectCache keyed by
 * file spec. The cache's removal event is wired to OnObjectRemoved, which checks the file back in.
 * Entries are removed when a file is closed, when the remote side uploads or deletes it, or when
 * the cache is flushed. myLock serializes checkout and check-in so their connector sessions never
 * overlap.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using WelvoNor.Connectors;
using WelvoNor.CacheSystem;
using System.IO;
using System.Linq;

namespace WelvoNor
{
	public class FileAutoCheckout
	{
		private LoggerInstance       Log;
		private ObjectCache<CacheInfo> cache;
		private object            myLock = new object();

		private ConnectorManager  connectorManager;
		private SiteParams        siteParams;
		private string[]          extensionsToLock;

		private const uint FILE_WRITE_DATA = 0x0002;
		private const uint FILE_SHARE_WRITE = 0x00000002;
		private const int ERROR_SHARING_VIOLATION = 32;

		public int OpenFileFilter(CacheInfo cacheInfo, uint DesiredAcccess, uint FileAttributes, uint ShareMode)
		{
			int ret = 0;
			// Matching uses exact, case-sensitive comparison against the split entries, including
			// the leading dot that Path.GetExtension returns. So ".docx" matches an entry ".docx",
			// but not " .docx" or ".DOCX".
			if (Array.IndexOf(extensionsToLock, Path.GetExtension(cacheInfo.FileSpec)) >= 0)
			{
				// A checkout is needed only for write access that does not share writing. For
				// example, access 0x2 with share mode 0x1 triggers a checkout, but share mode 0x3
				// does not.
				if ((DesiredAcccess & FILE_WRITE_DATA) != 0 && (ShareMode & FILE_SHARE_WRITE) == 0)
				{
					// On failure, return Win32 error 32 (a sharing violation) to refuse the open.
					// All other cases return 0.
					if (!CheckOutFile(cacheInfo, false))
						return ERROR_SHARING_VIOLATION;
				}
			}

			return ret;
		}

		public void CloseFileFilter(CacheInfo cacheInfo)
		{
			// Dropping the entry leads to check-in through the cache's removal handler.
			cache.Remove(cacheInfo.FileSpec, true);
		}

		public void UpdateFileFilter(String fileSpec, ref FileCheckoutInfo checkoutInfo)
		{
			CacheInfo cacheInfo;
			// If the file is cached, the caller's checkout info is replaced with a clone.
			// Otherwise it is left unchanged.
			bool isLocked = cache.Lookup(fileSpec, out cacheInfo, true);
			if (isLocked)
			{
				Log.Info($"File '{fileSpec}' is currently checked out with token '{cacheInfo.CheckoutInfo.Token}'");
				checkoutInfo = cacheInfo.CheckoutInfo.Clone();
			}
		}

		public void OnRemoteFileAction(ConnectorAction action)
		{
			if (action.Type == ConnectorActionType.FileUploaded || action.Type == ConnectorActionType.FileDeleted)
			{
				Log.Info($"Remote file action {action.Type} occured for '{action.RemoteFileInfo.FileSpec}' check in file");
				// A remote upload or delete ends the local checkout by removing its cache entry.
				cache.Remove(action.RemoteFileInfo.FileSpec, false);
			}
		}

		public void PurgeCheckedOutFiles()
		{
			Log.Info("Checking in any locked files");
			// Flushing removes every entry, so each cached file goes through the check-in handler.
			cache.FlushCache();
		}

		public FileAutoCheckout(Logger logger, ConnectorManager theConnectorManager, SiteParams theSiteParams, CancellationToken token)
		{
			siteParams = theSiteParams;
			connectorManager = theConnectorManager;
			Log = new LoggerInstance(logger, Logger.SubSystem.CacheManager);
			cache = new ObjectCache<CacheInfo>(token, Log);
			cache.CloseToPurgeInterval = 15;
			cache.OnObjectRemoved += OnObjectRemoved;

			extensionsToLock = siteParams.AutoCheckoutFileTypes.Split(',');
		}

		public bool CheckOutFile(CacheInfo cacheInfo, bool lookupOnly = false)
		{
			lock (myLock)
			{
				//check to see if already checked out
				CacheInfo info;
				// A cached entry means a checkout is already held. Its info is copied to the
				// caller, and the server is not contacted.
				bool isLocked = cache.Lookup(cacheInfo.FileSpec, out info, true);
				if (isLocked)
				{
					Log.Debug("CheckOutFile File '" + cacheInfo.FileSpec + "' is already locked, token " + info.CheckoutInfo.Token);
					cacheInfo.CheckoutInfo = info.CheckoutInfo.Clone();
					return true;
				}

				// check to see if we need the connector to attach an ID, and if so, does the file have one yet?
				// if not, we don't care, since it will have to be uploaded first anyways
				if (siteParams.ConnectorUsesFileId && String.IsNullOrEmpty(cacheInfo.FileInfo.ServerFileId))
				{
					Log.Info("Ignoring checkout for not yet uploaded file " + cacheInfo.FileSpec);
					return true;
				}

				using (ConnectorContext context = new ConnectorContext(connectorManager))
				{
					Connectors.Connector connector = context.Connector;

					cacheInfo.SetupConnector(connector);

					//
					// WebDAV full-server lock discovery
					// If the user has locked a file via this protocol via another tool (cadaver, office, a browser, etc)
					// we must then detect it and respect it
					//
					if (siteParams.IsConnectorWebDAV)
					{
						// A lock held by this user is adopted and cached, and a lock held by
						// another user refuses the checkout. Otherwise, execution falls through to
						// a normal checkout.
						if (connector.FileCheckOutInfo())
						{
							if (connector.CheckoutInfo.LockedByMe)
							{
								cacheInfo.CheckoutInfo = connector.CheckoutInfo.Clone();
								cacheInfo.CheckoutInfo.ServerFileId = connector.RemoteFileInfo.ServerFileId;

								// cache it so we don't have to do this again
								cache.Add(cacheInfo.FileSpec, cacheInfo.Clone());
								return true;
							}
							else if (connector.CheckoutInfo.LockedByAnotherUser)
							{
								return false;
							}
						}
					}

					//
					// no checking out
					//
					if (lookupOnly)
						return true;

					// The owner is set before the second SetupConnector call so that the connector
					// receives it for FileCheckOut.
					cacheInfo.CheckoutInfo.Owner = siteParams.GetLockOwner();
					cacheInfo.SetupConnector(connector);

					if (connector.FileCheckOut())
					{
						cacheInfo.CheckoutInfo = connector.CheckoutInfo.Clone();
						cacheInfo.CheckoutInfo.ServerFileId = connector.RemoteFileInfo.ServerFileId;

						// cache it so we don't have to do this again
						cache.Add(cacheInfo.FileSpec, cacheInfo.Clone());

						if (OnCheckOut != null)
						{
							CheckInEventArgs args = new CheckInEventArgs();
							args.FileSpec = cacheInfo.FileSpec;
							args.ServerFileId = cacheInfo.FileInfo.ServerFileId;
							args.LockToken = cacheInfo.CheckoutInfo.Token;
							args.TimeOfCheckIn = Utility.GetCurrentTime();
							OnCheckOut(args);
						}

						return true;
					}
				}
			}

			// Reached only when FileCheckOut fails.
			return false;
		}

		public event OnCheckInHandler OnCheckIn;
		public event OnCheckOutHandler OnCheckOut;

		/// <summary>
		/// Always reports true to the cache, even if check-in fails. OnCheckIn is raised only after
		/// a successful check-in.
		/// </summary>
		public bool OnObjectRemoved(CacheInfo info)
		{
			bool retVal = false;
			lock (myLock)
			{
				using (ConnectorContext context = new ConnectorContext(connectorManager))
				{
					Connectors.Connector connector = context.Connector;

					info.SetupConnector(connector);
					retVal = connector.FileCheckIn();
				}

				if (OnCheckIn != null && retVal)
				{
					CheckInEventArgs args = new CheckInEventArgs();
					args.FileSpec = info.FileSpec;
					args.ServerFileId = info.FileInfo.ServerFileId;
					args.LockToken = info.CheckoutInfo.Token;
					args.TimeOfCheckIn = Utility.GetCurrentTime();
					OnCheckIn(args);
				}
			}
			return true;
		}
	}
}
