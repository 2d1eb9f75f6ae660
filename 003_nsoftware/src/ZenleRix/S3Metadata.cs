/*
 * Exposes an inner ics200ot object as S3Metadata, a name and value pair that can be read and
 * written, and keeps collections of these in S3MetadataList. The list holds ics200ot objects and
 * wraps or unwraps at every boundary, building a new S3Metadata on each read. Every wrapper read
 * from the list shares its inner object with the list, so a property write on that wrapper changes
 * the stored element itself. S3MetadataEnumerator does the same wrapping while iterating. The
 * read-only flag guards the list's structure only: adding, inserting, removing, clearing and index
 * assignment.
 */
namespace nsoftware.ZenleRix {
   using  System;
   using  System.Collections;
   using  System.Collections.Generic;
   using  System.ComponentModel;
   using  nsoftware.core;
   using  nsoftware.core.j2cs;

   /// <summary>
   ///   The S3Metadata type.
   /// </summary>
   public class S3Metadata : ICloneable, IDisposable, ISelfDescriptor  {
    /// <summary>
    /// This object may be shared with an S3MetadataList that handed out this wrapper, so setter
    /// writes reach the element the list stores.
    /// </summary>
    private ics200ot obj;

    public S3Metadata() {
      obj = new ics200ot();
    }

    public S3Metadata(string name, string value) {
      obj = new ics200ot(name, value);
    }

    /// <summary>
    /// Stores the given object without copying it; S3MetadataList's Wrap uses this constructor.
    /// </summary>
    internal S3Metadata(ics200ot obj) {
      this.obj = obj;
    }

    internal ics200ot Unwrap() {
      return obj;
    }

    /// <summary>
    /// Setters forward the value unchanged; any failure in the inner object surfaces as
    /// ZenleRixException.
    /// </summary>
    [DefaultValue("")]
    public string Name { 
      get {
       try {
        return obj.a();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
      set {
       try {
        // The value goes to the shared inner object, so list[0].Name = "k" changes the stored
        // element even though list[0] returns a new wrapper on each read.
        obj.a(value);
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string Value { 
      get {
       try {
        return obj.b();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
      set {
       try {
        obj.b(value);
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }

    public void Dispose() {
      // On a wrapper read from a list, this disposes the inner object the list still holds, when
      // that object implements IDisposable. A second call does nothing.
      if(obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();

      obj = null;
    }

    public object Clone() {
      return new S3Metadata((ics200ot)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // Returns an empty array after Dispose, because null fails the is test.
      if(obj is ISelfDescriptor)
        return ((ISelfDescriptor)obj).GetDescriptiveProps();

      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
    }
   }

	/// <summary>
	/// Built only through the internal constructor; m_List holds ics200ot objects, and Wrap and
	/// Unwrap convert in both directions.
	/// </summary>
	public sealed class S3MetadataList :  ICloneable, IList<S3Metadata>, IList {
      private IList m_List;
      /// <summary>
      /// Blocks structural changes only: list[0].Value = "v" still succeeds on a read-only list,
      /// because the write goes through the S3Metadata wrapper.
      /// </summary>
      private bool readOnly;

		internal S3MetadataList(IList list, bool readOnly) {
			m_List = list;
         this.readOnly = readOnly;
		}
		
      public void Add(S3Metadata value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(this.UnwrapHelper(value));
		}

      public bool Contains(S3Metadata value) {
			return m_List.Contains(this.UnwrapHelper(value));
		}

	   public int IndexOf(S3Metadata value) {
	      return m_List.IndexOf(this.UnwrapHelper(value));
	   }

	   public void Insert(int index, S3Metadata value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
	      m_List.Insert(index, this.UnwrapHelper(value));
	   }
	
      public bool Remove(S3Metadata value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Returns whether the item was present before removal; a missing item leaves the list
			// unchanged and gives false.
			bool originalContains = m_List.Contains(this.UnwrapHelper(value));
			m_List.Remove(this.UnwrapHelper(value));
	      return originalContains;
		}
		
      public void CopyTo(S3Metadata[] array, int index) {
			// Stops when either the list or the array runs out. Already-wrapped items pass through
			// Wrap unchanged.
			IEnumerator enumerator = this.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		public IEnumerator<S3Metadata> GetEnumerator() {
			// The static Wrap is handed over as an ics200d2, so each read of Current produces an
			// S3Metadata.
			return new S3MetadataEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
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
			IEnumerator enumerator = m_List.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		/// <summary>
		/// A value that is neither S3Metadata nor ics200ot throws InvalidCastException here.
		/// </summary>
		static private object Wrap(object o) {
         if (o is S3Metadata) return o;
         return new S3Metadata((ics200ot)o);
		}
		static private object Unwrap(object o) {
         if (o is ics200ot) return o;
         return ((S3Metadata)o).Unwrap();
		}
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

		public void AddRange(S3MetadataList coll) {
			// Clones each element, so later setter writes on one list do not go through wrappers
			// the other list handed out.
			foreach (S3Metadata o in coll)
			   this.Add((S3Metadata)o.Clone());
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
				return readOnly;
			}
		}

      public void RemoveAt(int index) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.RemoveAt(index);
		}

      public S3Metadata this[int index] {
			get {
				// A new wrapper is built on every read, but it wraps the same stored object.
				return (S3Metadata)WrapHelper(m_List[index]);
			}
			set {
				if (readOnly) {
               throw new System.NotSupportedException("Operation prohibited: list is read-only.");
				}
				m_List[index] = UnwrapHelper(value);
			}
		}

	   IEnumerator IEnumerable.GetEnumerator() {
			return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
	   }

		public object Clone() {
			// Takes the read-only flag over into the copy. A null entry throws
			// NullReferenceException at this[i].Clone().
			ics200c tempList = new ics200c();
			for (int i = 0; i < this.Count; i++)
				tempList.Add(UnwrapHelper(this[i].Clone()));

			return new S3MetadataList(tempList, readOnly);
		}

   }

	/// <summary>
	/// Wraps each inner item through the list's delegate on every Current read.
	/// </summary>
	public class S3MetadataEnumerator :  IEnumerator<S3Metadata> {
	   private IEnumerator m_Enumerator;
	   private ics200d2 Wrap;

	   internal S3MetadataEnumerator(IEnumerator enumerator, ics200d2 wrap) {
			m_Enumerator = enumerator;
			this.Wrap = wrap;
		}

		protected object WrapHelper(object o) {
			return (o == null) ? null : Wrap((o));
		}

		public S3Metadata Current {
			get {
				return (S3Metadata)WrapHelper(m_Enumerator.Current);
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
			// Drops the reference without disposing it; later calls throw NullReferenceException.
			m_Enumerator = null;
		}

	}

}
