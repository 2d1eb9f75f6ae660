/*
 * Presents an inner list of core S3PartEntity objects as a typed list of S3Part wrappers for both
 * the generic and the non-generic IList interfaces, sharing the list it was given. Inputs are
 * unwrapped to entities, or left as null, before reaching the inner list. Outputs are wrapped
 * again on each read, so two reads of one index give distinct wrappers over the same entity. The
 * constructor's readOnly flag blocks every mutating member with NotSupportedException, while
 * searches, indexing, enumeration and copying still work. Clone and AddRange copy elements so that
 * no entities are shared.
 */
using System;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;


/**************** S3PartList.cs ******************/
namespace nsoftware.ZenleRix {
	public sealed class S3PartList : System.ICloneable, System.Collections.Generic.IList<S3Part>, System.Collections.IList {
		/// <summary>
		/// Held by reference, so the list owner and this wrapper see the same contents.
		/// </summary>
		private System.Collections.IList m_List;
		/// <summary>
		/// Read by each mutator; it cannot change after construction.
		/// </summary>
		private bool readOnly;

		internal S3PartList(System.Collections.IList list, bool readOnly) {
			m_List = list;
			this.readOnly = readOnly;
		}

		#region Implementation of IList<S3Part>
			public void Add(S3Part value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Add(UnwrapHelper(value));
			}

			public bool Contains(S3Part value) {
				// Contains compares unwrapped entities using the inner list's own comparison.
				return m_List.Contains(UnwrapHelper(value));
			}

			public int IndexOf(S3Part value) {
				return m_List.IndexOf(UnwrapHelper(value));
			}

			public void Insert(int index, S3Part value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.Insert(index, UnwrapHelper(value));
			}

			public bool Remove(S3Part value) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				// Checked before removal so the result reports whether an element was present,
				// which the inner Remove does not return.
				bool rtn = m_List.Contains(UnwrapHelper(value));
				m_List.Remove(UnwrapHelper(value));
				return rtn;
			}

			public void CopyTo(S3Part[] array, int index) {
				IEnumerator<S3Part> ie = (IEnumerator<S3Part>) GetEnumerator();
				// When the array fills up, the loop ends without an exception and drops the
				// remaining elements. Copying 3 parts into a 2-slot array at index 0 keeps the
				// first two.
				while (ie.MoveNext() && (index < array.Length)) {
					// Wrap leaves existing wrappers as they are, so ie.Current is not wrapped a
					// second time.
					array.SetValue(WrapHelper(ie.Current), index++);
				}
			}

			public IEnumerator<S3Part> GetEnumerator() {
				return new S3PartEnumerator(m_List.GetEnumerator(), new nsoftware.core.WrapDelegate(Wrap));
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
				// The non-generic indexer returns wrappers too, matching the typed one.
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
				if (o is S3Part) {
					return o;
				}
				else {
					// Anything that is not already a wrapper is cast to S3PartEntity, so an
					// unrelated type throws InvalidCastException.
					return new S3Part((nsoftware.core.S3PartEntity) o);
				}
			}

			private static Object Unwrap(Object o) {
				// Entities pass through unchanged, so object-typed callers may supply either an
				// entity or a wrapper.
				if (o is nsoftware.core.S3PartEntity) {
					return o;
				}
				else {
					return ((S3Part) o).Unwrap();
				}
			}
		#endregion



		#region Helper Methods
			private Object WrapHelper(Object o) {
				// Null stays null rather than being wrapped.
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
			public void AddRange(S3PartList coll) {
				foreach (S3Part item in coll) {
					// Cloning each item keeps source and target entities separate. If this list is
					// read-only, the first Add throws and nothing is added.
					Add((S3Part) item.Clone());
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
			/// Reports the constructor flag, not the inner list's own read-only state.
			/// </summary>
			public bool IsReadOnly { get { return readOnly; } }
			public void RemoveAt(int index) {
				if (readOnly) {
					throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List.RemoveAt(index);
			}


			public S3Part this[int index] {
				get { return (S3Part) WrapHelper(m_List[index]); }
				set {
					if (readOnly) {
						throw new System.NotSupportedException("Operation prohibited: list is read-only.");
					}
					m_List[index] = UnwrapHelper(value);
				}
			}
			/// <summary>
			/// Non-generic enumeration also yields wrappers, through the core WrappingEnumerator.
			/// </summary>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return new nsoftware.core.WrappingEnumerator(m_List.GetEnumerator(), new nsoftware.core.WrapDelegate(Wrap)); }
			public Object Clone() {
				nsoftware.core.j2cs.ObjectVector newList = new nsoftware.core.j2cs.ObjectVector();
				for (int i = 0; i < Count; i++) {
					// Cloning then unwrapping stores new entities in a new ObjectVector, so the
					// copy is independent of this list.
					newList.Add(UnwrapHelper(this[i].Clone()));
				}
				// The copy inherits this list's read-only flag.
				return new S3PartList(newList, readOnly);
			}


		#endregion // Odds & Ends



	}

	/// <summary>
	/// Wraps an untyped enumerator of part entities and converts each element to S3Part when
	/// Current is read.
	/// </summary>
	public class S3PartEnumerator : IEnumerator<S3Part> {
		private System.Collections.IEnumerator m_Enumerator;
		private nsoftware.core.WrapDelegate Wrap;

		internal S3PartEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.WrapDelegate wrap) {
			m_Enumerator = enumerator;
			Wrap = wrap;
		}

		protected object WrapHelper(object o) {
			return (o != null) ? Wrap(o) : null;
		}

		// IEnumerator Members
		public S3Part Current { get { return (S3Part) WrapHelper(m_Enumerator.Current); } }
		object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }

		public bool MoveNext() { return m_Enumerator.MoveNext(); }
		public void Reset() { m_Enumerator.Reset(); }
		/// <summary>
		/// Drops the inner enumerator reference without disposing it.
		/// </summary>
		public void Dispose() { m_Enumerator = null; }
	}

}
