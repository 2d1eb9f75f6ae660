/*
 * Presents an inner list of core S3Object entities as a typed list of S3Object wrappers,
 * implementing both the generic and the non-generic IList over one list held by reference. Members
 * that take an element unwrap it before passing it on, and members that return elements wrap what
 * the inner list holds, producing a new wrapper on every read. The readOnly flag, fixed at
 * construction, makes each mutating member throw NotSupportedException and leaves reads untouched.
 * Clone and AddRange duplicate elements through S3Object.Clone, so the result does not share
 * entities with the source.
 */
using System;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;


/**************** S3ObjectList.cs ******************/
namespace nsoftware.ZenleRix {
	public sealed class S3ObjectList : System.ICloneable, System.Collections.Generic.IList<S3Object>, System.Collections.IList {
		/// <summary>
		/// Held by reference, not copied: additions and removals made here are seen by whoever
		/// supplied the list.
		/// </summary>
		private System.Collections.IList m_List;
		/// <summary>
		/// Fixed at construction and consulted by each mutating member.
		/// </summary>
		private bool readOnly;

		internal S3ObjectList(System.Collections.IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		#region Implementation of IList<S3Object>
			public void Add(S3Object value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Add(UnwrapHelper(value));
			}

			public bool Contains(S3Object value) {
				// Matching runs on the unwrapped entity, so the inner list's comparison decides
				// the result, not wrapper identity.
				return m_List.Contains(UnwrapHelper(value));
			}

			public int IndexOf(S3Object value) {
				return m_List.IndexOf(UnwrapHelper(value));
			}

			public void Insert(int index, S3Object value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Insert(index, UnwrapHelper(value));
			}

			public bool Remove(S3Object value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				// Membership is tested first because the inner Remove gives no result to return.
				bool rtn = m_List.Contains(UnwrapHelper(value));
				m_List.Remove(UnwrapHelper(value));
				return rtn;
			}

			public void CopyTo(S3Object[] array, int index) {
				IEnumerator<S3Object> ie = (IEnumerator<S3Object>) GetEnumerator();
				// Copying ends silently when the array runs out of slots. Starting at index 2 of a
				// 3-slot array, only the first element is copied.
				while (ie.MoveNext() && (index < array.Length)) {
					array.SetValue(WrapHelper(ie.Current), index++);
				}
			}

			public IEnumerator<S3Object> GetEnumerator() {
				// The enumerator wraps each element only when Current is read.
				return new S3ObjectEnumerator(m_List.GetEnumerator(), new nsoftware.core.WrapDelegate(Wrap));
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
				// The explicit non-generic indexer also returns wrappers, so both indexers behave
				// alike.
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
				if (o is S3Object) {
					return o;
				}
				else {
					return new S3Object((nsoftware.core.ics200ou) o);
				}
			}

			private static Object Unwrap(Object o) {
				// Entities are accepted as they are, so the object-typed members take either form.
				// Anything else is cast to S3Object.
				if (o is nsoftware.core.S3ObjectEntity) {
					return o;
				}
				else {
					return ((S3Object) o).Unwrap();
				}
			}
		#endregion



		#region Helper Methods
			private Object WrapHelper(Object o) {
				// A null slot reads back as null instead of being wrapped.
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
			public void AddRange(S3ObjectList coll) {
				foreach (S3Object item in coll) {
					// Items are cloned before being added, so source and target keep separate
					// entities. A read-only target throws on the first item.
					Add((S3Object) item.Clone());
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
			/// Reflects only the constructor flag, not the state of the inner list.
			/// </summary>
			public bool IsReadOnly { get { return readOnly; } }
			public void RemoveAt(int index) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.RemoveAt(index);
			}


			public S3Object this[int index] {
				get { return (S3Object) WrapHelper(m_List[index]); }
				set {
					if (readOnly) {
						throw new System.NotSupportedException("Operation prohibited: list is read-only.");
					}
					m_List[index] = UnwrapHelper(value);
				}
			}
			/// <summary>
			/// The non-generic enumeration path wraps elements through the same Wrap delegate.
			/// </summary>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new nsoftware.core.WrappingEnumerator(m_List.GetEnumerator(), new nsoftware.core.WrapDelegate(Wrap)); }
			public Object Clone() {
				nsoftware.core.j2cs.ObjectVector newList = new nsoftware.core.j2cs.ObjectVector();
				for (int i = 0; i < Count; i++) {
					// Each element is cloned through its wrapper and unwrapped again, so the new
					// ObjectVector holds fresh entities and is independent of this list.
					newList.Add(UnwrapHelper(this[i].Clone()));
				}
				// The read-only flag carries over to the clone.
				return new S3ObjectList(newList, readOnly);
			}


		#endregion // Odds & Ends



	}

	/// <summary>
	/// Adapts an untyped enumerator, turning each element into S3Object on access through the
	/// delegate.
	/// </summary>
	public class S3ObjectEnumerator : IEnumerator<S3Object> {
		private System.Collections.IEnumerator m_Enumerator;
		private nsoftware.core.WrapDelegate Wrap;

		internal S3ObjectEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.WrapDelegate wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o) {
			return (o != null) ? Wrap(o) : null;
		}

		// IEnumerator Members
		public S3Object Current { get { return (S3Object) WrapHelper(m_Enumerator.Current); } }
		object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }

		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { m_Enumerator.Reset(); }
		/// <summary>
		/// Only releases the reference to the inner enumerator. The inner enumerator is not
		/// disposed.
		/// </summary>
		public void Dispose() { m_Enumerator = null; }
	}

}
