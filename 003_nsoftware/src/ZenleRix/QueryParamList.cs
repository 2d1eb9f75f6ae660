/*
 * Presents an inner list of core QueryParamEntity objects as a list of QueryParam wrappers,
 * serving both the generic and the non-generic IList contracts over one list that it holds by
 * reference. Values going in pass through UnwrapHelper, so the inner list receives entities or
 * null. Values coming out pass through WrapHelper, which builds a new wrapper around the stored
 * entity on each read. The readOnly flag is fixed at construction and makes each mutating member
 * throw NotSupportedException, while reads, searches and copies still work. Clone and AddRange
 * copy elements through QueryParam.Clone.
 */
using System;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;


/**************** QueryParamList.cs ******************/
namespace nsoftware.ZenleRix {
	public sealed class QueryParamList : System.ICloneable, System.Collections.Generic.IList<QueryParam>, System.Collections.IList {
		/// <summary>
		/// Stored as given, not copied, so changes made here and changes made by the list's creator
		/// show on both sides.
		/// </summary>
		private System.Collections.IList m_List;
		/// <summary>
		/// Checked only by members that change membership. Properties of elements read from a
		/// read-only list are not blocked here.
		/// </summary>
		private bool readOnly;

		internal QueryParamList(System.Collections.IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		#region Implementation of IList<QueryParam>
			public void Add(QueryParam value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Add(UnwrapHelper(value));
			}

			public bool Contains(QueryParam value) {
				// The search runs on the unwrapped entity, so the inner list's comparison of
				// entities decides the match, not the identity of the wrapper passed in.
				return m_List.Contains(UnwrapHelper(value));
			}

			public int IndexOf(QueryParam value) {
				return m_List.IndexOf(UnwrapHelper(value));
			}

			public void Insert(int index, QueryParam value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Insert(index, UnwrapHelper(value));
			}

			public bool Remove(QueryParam value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				// Presence is tested before removal so the result can tell whether anything was
				// removed, because the inner list's Remove returns nothing.
				bool rtn = m_List.Contains(UnwrapHelper(value));
				m_List.Remove(UnwrapHelper(value));
				return rtn;
			}

			public void CopyTo(QueryParam[] array, int index) {
				IEnumerator<QueryParam> ie = (IEnumerator<QueryParam>) GetEnumerator();
				// The copy stops quietly once the array is full, dropping the rest without an
				// exception. For example, 5 elements copied into a 4-slot array at index 1 fill
				// slots 1 to 3 and skip the last two.
				while (ie.MoveNext() && (index < array.Length)) {
					// Current is already a wrapper, and Wrap returns wrappers unchanged, so
					// nothing is wrapped twice.
					array.SetValue(WrapHelper(ie.Current), index++);
				}
			}

			public IEnumerator<QueryParam> GetEnumerator() {
				// Elements are wrapped lazily, only when the enumerator's Current is read, by the
				// static Wrap passed as a delegate.
				return new QueryParamEnumerator(m_List.GetEnumerator(), new nsoftware.core.WrapDelegate(Wrap));
			}
		#endregion


		#region Implementation of IList
			public int Add(Object value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				return m_List.Add(UnwrapHelper(value));
			}

			public bool Contains(Object value) {
				return m_List.Contains(UnwrapHelper(value));
			}

			public int IndexOf(Object value) {
				return m_List.IndexOf(UnwrapHelper(value));
			}

			public void Insert(int index, Object value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Insert(index, UnwrapHelper(value));
			}

			Object System.Collections.IList.this[int index] {
				// Implemented explicitly so that callers see the typed indexer by default. Reads
				// still return wrappers.
				get { return WrapHelper(m_List[index]); }
				set {
					if (readOnly) {
						throw new System.NotSupportedException("Operation prohibited: list is read-only.");
					}
					m_List[index] = UnwrapHelper(value);
				}
			}

			public void Remove(Object value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Remove(UnwrapHelper(value));
			}

			public void CopyTo(System.Array array, int index) {
				System.Collections.IEnumerator ie = m_List.GetEnumerator();
				while (ie.MoveNext() && (index < array.Length)) {
					array.SetValue(WrapHelper(ie.Current), index++);
				}
			}
		#endregion // Implementation of IList

		#region Delegates
			private static Object Wrap(Object o) {
				if (o is QueryParam) {
					return o;
				}
				else {
					// Any object that is not a wrapper is cast to QueryParamEntity, so an object
					// of an unrelated type throws InvalidCastException.
					return new QueryParam((nsoftware.core.QueryParamEntity) o);
				}
			}

			private static Object Unwrap(Object o) {
				if (o is nsoftware.core.QueryParamEntity) {
					return o;
				}
				else {
					// Entities pass through unchanged, so the object-typed members accept either
					// an entity or a wrapper.
					return ((QueryParam) o).Unwrap();
				}
			}
		#endregion



		#region Helper Methods
			private Object WrapHelper(Object o) {
				// Null is passed through rather than wrapped, so a null slot reads back as null.
				if (o != null) return Wrap(o);
				return null;
			}

			private Object UnwrapHelper(Object o) {
				if (o != null) return Unwrap(o);
				return null;
			}

		#endregion

		#region Convenience Properties
			public int Count { get { return (int) m_List.Count; } }
			public bool IsSynchronized { get { return m_List.IsSynchronized; } }
			public Object SyncRoot { get { return m_List.SyncRoot; } }

		#endregion

		#region Odds & Ends
			public void AddRange(QueryParamList coll) {
				foreach (QueryParam item in coll) {
					// Each item is cloned before it is added, so the two lists do not share
					// entities. On a read-only target the first Add throws and nothing is added.
					Add((QueryParam) item.Clone());
				}
			}

			public void Clear() {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Clear();
			}


			public bool IsFixedSize { get { return m_List.IsFixedSize; } }

			/// <summary>
			/// Reports only the flag given at construction, not the inner list's own read-only
			/// state.
			/// </summary>
			public bool IsReadOnly { get { return readOnly; } }
			public void RemoveAt(int index) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.RemoveAt(index);
			}


			public QueryParam this[int index] {
				get { return (QueryParam) WrapHelper(m_List[index]); }
				set {
					if (readOnly) {
						throw new System.NotSupportedException("Operation prohibited: list is read-only.");
					}
					m_List[index] = UnwrapHelper(value);
				}
			}
			/// <summary>
			/// Uses the core WrappingEnumerator with the same Wrap delegate, so both enumeration
			/// paths yield wrappers.
			/// </summary>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new nsoftware.core.WrappingEnumerator(m_List.GetEnumerator(), new nsoftware.core.WrapDelegate(Wrap)); }
			public Object Clone() {
				nsoftware.core.j2cs.ObjectVector newList = new nsoftware.core.j2cs.ObjectVector();
				for (int i = 0; i < Count; i++) {
					// Each element is cloned through its wrapper and then unwrapped, so the new
					// ObjectVector stores new entities rather than wrappers or the originals.
					newList.Add(UnwrapHelper(this[i].Clone()));
				}
				// The clone keeps the source's read-only flag.
				return new QueryParamList(newList, readOnly);
			}


		#endregion // Odds & Ends



	}

	/// <summary>
	/// Adapts an untyped enumerator over entities, converting each element to QueryParam on access
	/// through the supplied delegate.
	/// </summary>
	public class QueryParamEnumerator : IEnumerator<QueryParam> {
		private System.Collections.IEnumerator m_Enumerator;
		private nsoftware.core.WrapDelegate Wrap;

		internal QueryParamEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.WrapDelegate wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o) {
			return (o != null) ? Wrap(o) : null;
		}

		// IEnumerator Members
		public QueryParam Current { get { return (QueryParam) WrapHelper(m_Enumerator.Current); } }
		object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }

		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { m_Enumerator.Reset(); }
		/// <summary>
		/// Only drops the reference to the inner enumerator and does not dispose it.
		/// </summary>
		public void Dispose() { m_Enumerator = null; }
	}

}
