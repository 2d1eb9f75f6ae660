/*
 * A thread-safe FIFO queue that refuses an item already waiting in it. A concurrent dictionary
 * acts as the set of queued items alongside a ConcurrentQueue. Membership is claimed before
 * enqueueing and released after dequeueing, so an item can be queued again once it has been taken.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace WelvoNor
{
	// A special concurrent queue where an item already in the queue CAN'T
	// be added again.

	public class NoDuplicatesConcurrentQueue<T> : IProducerConsumerCollection<T>, IEnumerable<T>, ICollection
	{
		private readonly ConcurrentDictionary<T, bool> existingElements = new ConcurrentDictionary<T, bool>();
		private readonly ConcurrentQueue<T> queue = new ConcurrentQueue<T>();

		public int Count => queue.Count;

		public bool IsSynchronized => ((ICollection)queue).IsSynchronized;

		public object SyncRoot => ((ICollection)queue).SyncRoot;

		public void CopyTo(T[] array, int index)
		{
			queue.CopyTo(array, index);
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)queue).CopyTo(array, index);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return queue.GetEnumerator();
		}

		public T[] ToArray()
		{
			return queue.ToArray();
		}

		public bool TryAdd(T item)
		{
			// TryAdd on the dictionary is atomic, so when two threads add the same item only one
			// of them enqueues it; the stored bool value is never read.
			if (existingElements.TryAdd(item, false))
			{
				queue.Enqueue(item);
				return true;
			}
			else
				return false;
		}

		public bool TryTake(out T item)
		{
			if (queue.TryDequeue(out item))
			{
				bool val;
				existingElements.TryRemove(item, out val);
				return true;
			}
			else
				return false;

		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return queue.GetEnumerator();
		}
	}
}
