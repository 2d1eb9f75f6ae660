/*
 * Gives typed dictionary, collection and enumerator views over untyped collections that store
 * SSHRTChannelCore objects. SSHRTChannelMap and SSHRTChannelList unwrap any SSHRTChannel handed
 * in, so only cores are stored, and build an SSHRTChannel around a core when it is read or
 * enumerated. Null entries pass through both ways unchanged. The map works directly on the
 * dictionary it is constructed with, while the list copies its source into its own ArrayList. The
 * enumerators take a wrap delegate from their owning collection and apply it to each element as
 * Current is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;

namespace nsoftware.BribeNexSSH{
	public sealed class SSHRTChannelMap : ICloneable, IDictionary<object, SSHRTChannel>{
		private IDictionary map;
		public void Add(object key, SSHRTChannel value)
		{
			map.Add(key, UnwrapHelper(value));
		}
		public void Add(KeyValuePair<object, SSHRTChannel> item)
		{
			Add(item.Key, item.Value);
		}
		public bool ContainsKey(object key)
		{
			return map.Contains(key);
		}
		public bool Contains(KeyValuePair<object, SSHRTChannel> item)
		{
			return map.Contains(item.Key);
		}
		public ICollection<object> Keys{
			get{
				return new WrappedKeyCollection(map.Keys, true);
			}
		}
		public bool Remove(object key)
		{
			// Presence is checked first, so the result reports whether the key existed before
			// removal.
			bool r = ContainsKey(key);
			map.Remove(key);
			return r;
		}
		public bool TryGetValue(object key, out SSHRTChannel value)
		{
			bool r = ContainsKey(key);
			// Read even for an absent key; value then receives whatever the dictionary returns for
			// it, wrapped unless null.
			value = this[key];
			return r;
		}
		public void CopyTo(KeyValuePair<object, SSHRTChannel>[] array, int index)
		{
			// Each item comes already wrapped from the generic enumerator; the destination needs
			// Count slots from index on, otherwise SetValue throws.
			foreach (KeyValuePair<object, SSHRTChannel> item in (IEnumerable<KeyValuePair<object, SSHRTChannel>>) this)
			{
				array.SetValue(item, index++);
			}
		}
		public bool Remove(KeyValuePair<object, SSHRTChannel> item)
		{
			bool r = ContainsKey(item.Key);
			map.Remove(item.Key);
			return r;
		}
		IEnumerator<KeyValuePair<object, SSHRTChannel>> IEnumerable<KeyValuePair<object, SSHRTChannel>>.GetEnumerator()
		{
			return new SSHRTChannelMapEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
		}
		public ICollection<SSHRTChannel> Values{
			get{
				// Snapshot and read-only: the list copies map.Values, so later map changes are not
				// seen, and Add, Remove and Clear on it throw NotSupportedException.
				return new SSHRTChannelList(map.Values, true);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new WrappedDictionaryEnumerator(map.GetEnumerator(), new WrapFunc(Wrap));
		}
		/// <summary>
		/// No copy is taken, so every change through this map reaches the dictionary passed in.
		/// </summary>
		internal SSHRTChannelMap(IDictionary map)
		{
			this.map = map;
		}

		/// <summary>
		/// Each wrap of a core creates a new SSHRTChannel, so two reads of one key return distinct
		/// objects that share one core.
		/// </summary>
		static private object Wrap(object o)
		{
			if (o is SSHRTChannel) return o;
			return new SSHRTChannel((SSHRTChannelCore) o);
		}

		static private object Unwrap(object o)
		{
			if (o is SSHRTChannelCore) return o;
			return ((SSHRTChannel) o).Unwrap();
		}

		private object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		private object UnwrapHelper(object o)
		{
			if (o != null) return Unwrap(o);
			return null;
		}

		public void Clear()
		{
			map.Clear();
		}

		public bool IsReadOnly{
			get{
				return map.IsReadOnly;
			}
		}

		public SSHRTChannel this[object key]{
			get{
				return (SSHRTChannel) WrapHelper(map[key]);
			}
			set{
				map[key] = UnwrapHelper(value);
			}
		}

		public int Count{
			get{
				return map.Count;
			}
		}

		public object Clone()
		{
			// Uses a new Hashtable and clones each value, so adds and removes on either map do not
			// affect the other; keys are shared.
			Hashtable clone = new Hashtable();
			IEnumerator e = Keys.GetEnumerator();
			while (e.MoveNext()){
				object key = e.Current;
				clone.Add(key, this[key].Clone());
			}
			return new SSHRTChannelMap(clone);
		}
	}

	public sealed class SSHRTChannelList : ICollection<SSHRTChannel>{
		private IList m_List;
		private bool readOnly;

		internal SSHRTChannelList(ICollection list, bool readOnly)
		{
			// Copying here fixes the contents at construction time.
			m_List = new ArrayList(list);
			this.readOnly = readOnly;
		}

		public void Add(SSHRTChannel value)
		{
			if (readOnly)
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Add(UnwrapHelper(value));
		}

		public bool Contains(SSHRTChannel value)
		{
			return m_List.Contains(UnwrapHelper(value));
		}

		public bool Remove(SSHRTChannel value)
		{
			if (readOnly)
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			bool r = m_List.Contains(value);
			m_List.Remove(UnwrapHelper(value));
			return r;
		}

		public void CopyTo(SSHRTChannel[] array, int index)
		{
			IEnumerator e = GetEnumerator();
			// Stops at the end of the list or of the array, whichever comes first; extra elements
			// are dropped without error.
			while (e.MoveNext() && index < array.Length)
			{
				array.SetValue(WrapHelper(e.Current), index++);
			}
		}

		public IEnumerator<SSHRTChannel> GetEnumerator()
		{
			return new SSHRTChannelEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
		}

		static private object Wrap(object o)
		{
			if (o is SSHRTChannel) return o;
			return new SSHRTChannel((SSHRTChannelCore) o);
		}

		static private object Unwrap(object o)
		{
			if (o is SSHRTChannelCore) return o;
			return ((SSHRTChannel) o).Unwrap();
		}

		private object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		private object UnwrapHelper(object o)
		{
			if (o != null) return Unwrap(o);
			return null;
		}

		public int Count{
			get{
				return m_List.Count;
			}
		}

		public void Clear()
		{
			if (readOnly)
				throw new NotSupportedException("Operation prohibited: list is read-only.");
			m_List.Clear();
		}

		public bool IsReadOnly{
			get{
				return readOnly;
			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new WrappedListEnumerator(m_List.GetEnumerator(), new WrapFunc(Wrap));
		}
	}

	public class SSHRTChannelEnumerator : IEnumerator<SSHRTChannel>{
		private IEnumerator m_Enumerator;
		private WrapFunc Wrap;

		internal SSHRTChannelEnumerator(IEnumerator enumerator, WrapFunc wrap)
		{
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		public SSHRTChannel Current{
			get{
				return (SSHRTChannel) WrapHelper(m_Enumerator.Current);
			}
		}

		object System.Collections.IEnumerator.Current{
			get{
				return WrapHelper(m_Enumerator.Current);
			}
		}

		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}

		public void Reset()
		{
			m_Enumerator.Reset();
		}
		public void Dispose()
		{
			m_Enumerator = null;
		}
	}
	public class SSHRTChannelMapEnumerator : IEnumerator<KeyValuePair<object, SSHRTChannel>>{
		private IEnumerator m_Enumerator;
		private WrapFunc Wrap;

		internal SSHRTChannelMapEnumerator(IEnumerator enumerator, WrapFunc wrap)
		{
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o)
		{
			if (o != null) return Wrap(o);
			return null;
		}

		public KeyValuePair<object, SSHRTChannel> Current{
			get{
				DictionaryEntry entry = (DictionaryEntry) m_Enumerator.Current;
				// The key passes through unchanged; only the value is wrapped.
				return new KeyValuePair<object, SSHRTChannel>(entry.Key, (SSHRTChannel)WrapHelper(entry.Value));
			}
		}

		object System.Collections.IEnumerator.Current{
			get{
				// Returns just the wrapped value, not a pair.
				DictionaryEntry entry = (DictionaryEntry) m_Enumerator.Current;
				return WrapHelper(entry.Value);
			}
		}

		public bool MoveNext()
		{
			return m_Enumerator.MoveNext();
		}

		public void Reset()
		{
			m_Enumerator.Reset();
		}
		public void Dispose()
		{
			// Only releases the reference; the source collection is unaffected.
			m_Enumerator = null;
		}
	}
}
