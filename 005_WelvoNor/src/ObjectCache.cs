using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace WelvoNor
{
	/// <summary>
	/// Provides a generic object caching solution that even supports lazy object closing.
	/// </summary>
	/// <typeparam name="T">The type of objects stored in this cache.</typeparam>
	public class ObjectCache<T>
	{
		private CancellationToken _cancellationToken = CancellationToken.None;

		private Task taskPurge;
		private ConcurrentDictionary<string, CacheItem> dictCache = new ConcurrentDictionary<string, CacheItem>();
		private object myLock = new object();
		LoggerInstance Log;

		/// <summary>
		/// Construct a new cache object.
		/// </summary>
		public ObjectCache(CancellationToken cancellationToken, LoggerInstance log)
		{
			Log = log;
			_cancellationToken = cancellationToken;
			TimeSpan startDelay = TimeSpan.FromSeconds(1);
			TimeSpan interval = TimeSpan.FromSeconds(1);
			// Purging starts after one second and repeats every second, on the token given here.
			taskPurge = Utility.RunPeriodicAsync(OnPurgeCache, startDelay, interval, _cancellationToken);
		}

		/// <summary>
		/// Blocks until the purge task ends.
		/// </summary>
		public void Stop()
		{
			taskPurge.Wait();
		}

		/// <summary>
		/// Gets and sets the interval in seconds between closing an object and its removal from the cache.
		/// </summary>
		public int CloseToPurgeInterval { get; set; } = 4;

		/// <summary>
		/// Adds the given item to the cache, if the given key is not already present.
		/// Updated if an item with the same key is present.
		/// </summary>
		/// <param name="key">The unique key that identifies the item.</param>
		/// <param name="item">The item that is to be added to the cache.</param>
		/// <returns>Returns true, if the item was added to the cache.</returns>
		public bool Add(string key, T item)
		{
			// Always returns true. A replaced entry gets a new CacheItem with CloseTime at
			// MinValue, so a pending close is dropped and OnObjectRemoved is not called for the
			// old object.
			CacheItem cacheItem = new CacheItem();
			cacheItem.UserObject = item;
			dictCache.AddOrUpdate(key, cacheItem, (k, v) => cacheItem);
			return true;
		}

		/// <summary>
		/// Removes the item with the given key from the cache.  The item is closed lazily to give an object
		/// time for cooldown.
		/// </summary>
		/// <param name="key">The unique key identifying the item that is to be removed.</param>
		/// <returns>Returns true, if an item was found that can be removed.</returns>
		public bool Remove(string key, bool lazyClose = true)
		{
			bool removed = false;
			// The lazy path always returns false even when the key exists. The eager path removes
			// at once without calling OnObjectRemoved.
			if (lazyClose)
			{
				// Only mark the item for close on the next Purge call, don't close it yet.
				CacheItem item;
				if (dictCache.TryGetValue(key, out item))
				{
					// Purge removes it once more than CloseToPurgeInterval seconds have passed.
					item.CloseTime = DateTime.Now;
				}
			}
			else
			{
				CacheItem item;
				removed = dictCache.TryRemove(key, out item);
			}
			return removed;
		}

		/// <summary>
		/// Access an item purely based on its key.
		/// </summary>
		/// <param name="key">The unique key that identifies the item that is to be looked up.</param>
		/// <param name="obj">The object found in the cache.</param>
		/// <returns>Returns true, if an item with that key was found, false otherwise.</returns>
		public bool Lookup(string key, out T obj, bool reopenItem = true)
		{
			bool ret = false;
			obj = default(T);
			CacheItem item;
			lock (myLock)
			{
			if (dictCache.TryGetValue(key, out item))
			{
				// With reopenItem, a lookup resets CloseTime to MinValue, cancelling a pending
				// lazy close.
				obj = item.UserObject;
				// for vold file support
				if (reopenItem)
					item.CloseTime = DateTime.MinValue;   // clear this when found in the cache
				ret = true;
			}
			}
			return ret;
		}

		/// <summary>
		/// Force all items to close on next purge loop.
		/// </summary>
		public void FlushCache()
		{
			// Any elapsed time exceeds -1 seconds, so every closed item goes now. The value is not
			// restored, so later closes purge on the next pass. Items never closed stay.
			CloseToPurgeInterval = -1;  // force all items to be removed now.
			OnPurgeCache();
		}

		/// <summary>
		/// An event that is called when the object is not referenced in the cache anymore (aka when it is
		/// removed from the cache).  The callback is expected to return true to indicate that the object
		/// was removed, which will result in removal of the item from the cache.
		/// 
		/// When not adding any custom code to the event, the callback will have to return true, otherwise, the
		/// object will never be removed from the cache.
		/// </summary>
		/// <param name="userObject">The object that is to be removed from the cache (the object that will be
		/// returned to the GC as soon as possible).</param>
		/// <returns>Returns true if all references to the object are removed, false otherwise.</returns>
		public delegate bool ObjectRemovedEvent(T userObject);
		public ObjectRemovedEvent OnObjectRemoved;

		public class CacheItem
		{
			public T UserObject { get; set; }
			public DateTime CloseTime { get; set; }
		}

		/// <summary>
		/// Called from the purge task and from FlushCache. ConcurrentDictionary allows removal
		/// while it is being enumerated.
		/// </summary>
		private void OnPurgeCache()
		{
			foreach (var item in dictCache)
			{
				CacheItem cacheItem = item.Value;
				bool claimed = false;
				// The check and the removal share myLock with Lookup, so an item a lookup reopens is
				// not closed, and only one pass can take it out; the callback runs outside the lock.
				lock (myLock)
				{
				// MinValue marks an item as open.
				if (cacheItem.CloseTime != DateTime.MinValue)
				{
					TimeSpan interval = DateTime.Now - cacheItem.CloseTime;
					if (interval.TotalSeconds > CloseToPurgeInterval)
					{
						Log.Info(string.Format("PurgeCache remove {0} closed at: {1} closed for: {2}", 
							item.Key, cacheItem.CloseTime.ToString(), interval.ToString()));
						claimed = ((ICollection<KeyValuePair<string, CacheItem>>)dictCache).Remove(item);
					}
				}
				}
				if (claimed)
				{
					bool remove = true;
					// If the callback returns false the item goes back and is retried on every
					// later pass.
					if (OnObjectRemoved != null)
						remove = OnObjectRemoved(cacheItem.UserObject);		// close it
					if (!remove)
						dictCache.TryAdd(item.Key, cacheItem);
				}
			}
		}
	}
}
