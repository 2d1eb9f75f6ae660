/*
 * Keeps GlacierVault values in GlacierVaultList, whose backing IList holds ics200oe objects rather
 * than GlacierVault instances. Incoming values are unwrapped through GlacierVault.Unwrap. Outgoing
 * values are wrapped by constructing a GlacierVault around the stored object, or passed through if
 * they already are one, so every read yields a new wrapper over a shared inner object.
 * GlacierVaultEnumerator applies the same conversion during typed iteration, using the static Wrap
 * the list hands it. A read-only flag fixed at construction blocks every member that changes the
 * list.
 */
namespace nsoftware.ZenleRix {
	using System;
   using System.Collections;
   using System.Collections.Generic;
   using nsoftware.core;
   using nsoftware.core.j2cs;

	/// <summary>
	/// Only the internal constructor exists, so instances come from the library; the inner list it
	/// receives is used directly, not copied.
	/// </summary>
	public sealed class GlacierVaultList :  ICloneable, IList<GlacierVault>, IList {
      private IList m_List;
      /// <summary>
      /// Checked only by mutating members; lookups, reads and enumeration ignore it.
      /// </summary>
      private bool readOnly;

		internal GlacierVaultList(IList list, bool readOnly) {
			m_List = list;
         this.readOnly = readOnly;
		}
		
      public void Add(GlacierVault value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(this.UnwrapHelper(value));
		}

      public bool Contains(GlacierVault value) {
			// Compares unwrapped objects, so a different GlacierVault wrapping a stored ics200oe
			// still matches.
			return m_List.Contains(this.UnwrapHelper(value));
		}

	   public int IndexOf(GlacierVault value) {
	      return m_List.IndexOf(this.UnwrapHelper(value));
	   }

	   public void Insert(int index, GlacierVault value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
	      m_List.Insert(index, this.UnwrapHelper(value));
	   }
	
      public bool Remove(GlacierVault value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Returns membership as it was before removal; removing a vault the list lacks leaves
			// it unchanged and returns false.
			bool originalContains = m_List.Contains(this.UnwrapHelper(value));
			m_List.Remove(this.UnwrapHelper(value));
	      return originalContains;
		}
		
      public void CopyTo(GlacierVault[] array, int index) {
			// Copies until either the list or the array runs out. With 2 items, an array of length
			// 5 and index 1, slots 1 and 2 are filled and the rest are left as they were.
			IEnumerator enumerator = this.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		public IEnumerator<GlacierVault> GetEnumerator() {
			// Hands the static Wrap over as an ics200d2 so the enumerator yields GlacierVault
			// values.
			return new GlacierVaultEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
		}

	   public int Add(object value) {
			if (readOnly) {
	         throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
	      return m_List.Add(this.UnwrapHelper(value));
	   }

	   public bool Contains(object value) {
	      return m_List.Contains(this.UnwrapHelper(value));
	   }

	   public int IndexOf(object value) {
	      return m_List.IndexOf(this.UnwrapHelper(value));
	   }
	   public void Insert(int index, object value) {
			if (readOnly) {
	         throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
	      m_List.Insert(index, this.UnwrapHelper(value));
	   }

		object IList.this[int index] {
	      get {
				// Each read constructs a new GlacierVault around the stored object, so repeated
				// reads return distinct wrappers over one inner object.
				return WrapHelper(m_List[index]);
	      }
	      set {
				if (readOnly) {
	            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
	         m_List[index] = this.UnwrapHelper(value);
	      }
		}

	   public void Remove(object value) {
			if (readOnly) {
	         throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
	      m_List.Remove(this.UnwrapHelper(value));
	   }

		public void CopyTo(Array array, int index) {
			// Enumerates the inner list directly and wraps each item, whereas the typed overload
			// goes through GlacierVaultEnumerator.
			IEnumerator enumerator = m_List.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		/// <summary>
		/// Any object that is neither GlacierVault nor ics200oe makes this cast throw
		/// InvalidCastException.
		/// </summary>
		static private object Wrap(object o) {
         if (o is GlacierVault) return o;
         return new GlacierVault((ics200oe)o);
		}
		/// <summary>
		/// Inner objects pass through unchanged; a GlacierVault is replaced by the object its
		/// Unwrap returns.
		/// </summary>
		static private object Unwrap(object o) {
         if (o is ics200oe) return o;
         return ((GlacierVault)o).Unwrap();
		}
		/// <summary>
		/// Null skips conversion in both helpers, so null entries are stored and read back as null.
		/// </summary>
		private object WrapHelper(object o) {
			return (o == null) ? null : Wrap(o);
		}
		private object UnwrapHelper(object o) {
			return (o == null) ? null : Unwrap(o);
		}

	   public int Count {
	      get {
				return m_List.Count;
	      }
	   }

	   public bool IsSynchronized {
         get {
				return m_List.IsSynchronized;
	      }
	   }

	   public object SyncRoot {
	      get {
				return m_List.SyncRoot;
	      }
	   }

		public void AddRange(GlacierVaultList coll) {
			// Adds clones rather than the given elements; a read-only target throws on the first
			// Add.
			foreach (GlacierVault o in coll)
			   this.Add((GlacierVault)o.Clone());
		}

		public void Clear() {
			if (readOnly) {
	         throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Clear();
		}

	   public bool IsFixedSize {
	      get {
				return m_List.IsFixedSize;
	      }
	   }

		public bool IsReadOnly {
			get {
				// Reports the flag given at construction, not the backing list's own IsReadOnly.
				return readOnly;
			}
		}

      public void RemoveAt(int index) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.RemoveAt(index);
		}

      public GlacierVault this[int index] {
			get {
				return (GlacierVault)WrapHelper(m_List[index]);
			}
			set {
				if (readOnly) {
               throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List[index] = UnwrapHelper(value);
			}
		}

	   IEnumerator IEnumerable.GetEnumerator() {
			// The non-generic path wraps through ics200d3 with the same Wrap delegate.
			return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
	   }

		public object Clone() {
			// Fills a new ics200c with unwrapped clones of each element and keeps the read-only
			// flag. A null entry makes this[i].Clone() throw NullReferenceException.
			ics200c tempList = new ics200c();
			for (int i = 0; i < this.Count; i++)
				tempList.Add(this.UnwrapHelper(this[i].Clone()));

			return new GlacierVaultList(tempList, readOnly);
		}

   }


	/// <summary>
	/// Adapts an untyped enumerator over ics200oe objects to IEnumerator&lt;GlacierVault&gt;,
	/// converting through the delegate the list supplies.
	/// </summary>
	public class GlacierVaultEnumerator :  IEnumerator<GlacierVault> {
	   private IEnumerator m_Enumerator;
	   private ics200d2 Wrap;

	   internal GlacierVaultEnumerator(IEnumerator enumerator, ics200d2 wrap) {
			m_Enumerator = enumerator;
			this.Wrap = wrap;
		}

		protected object WrapHelper(object o) {
			return (o == null) ? null : Wrap((o));
		}

		public GlacierVault Current {
			get {
				// Builds a fresh wrapper on every read, even at the same position.
				return (GlacierVault)WrapHelper(m_Enumerator.Current);
			}
		}

		object IEnumerator.Current {
			get {
				return WrapHelper(m_Enumerator.Current);
			}
		}
		
		public bool MoveNext() {
			return m_Enumerator.MoveNext();
		}
		
		public void Reset() {
			m_Enumerator.Reset();
		}

		public void Dispose() {
			// Clears the reference without disposing the inner enumerator; later MoveNext, Reset
			// or Current calls throw NullReferenceException.
			m_Enumerator = null;
		}

	}

}
