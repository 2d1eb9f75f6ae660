/*
 * A thread-safe set: Add returns false for an item already present, and Remove returns false when
 * the item is absent.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace WelvoNor
{
	public class UniqueList<T>
	{
		private ConcurrentDictionary<T, int> dictionary = new ConcurrentDictionary<T, int>();

		public bool Add(T item)
		{
			bool ret = false;
			ret = dictionary.TryAdd(item, 0);
			return ret;
		}

		public bool Remove(T item)
		{
			int value;
			return dictionary.TryRemove(item, out value);
		}
	}
}
