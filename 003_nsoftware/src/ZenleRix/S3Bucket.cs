/*
 * Exposes an inner ics200os object as S3Bucket, a read-only view of a name, a creation date and
 * two owner strings, and keeps collections of these in S3BucketList. The list stores inner
 * ics200os objects in the IList it was built with. Values coming in pass through UnwrapHelper;
 * values going out pass through WrapHelper, which builds a new S3Bucket around the stored object
 * unless it already is one. S3BucketEnumerator applies the same conversion while iterating, using
 * the static Wrap the list hands it as an ics200d2. The read-only flag is fixed when the list is
 * built and blocks only the methods that change the list.
 */
namespace nsoftware.ZenleRix {
   using  System;
   using  System.Collections;
   using  System.Collections.Generic;
   using  System.ComponentModel;
   using  nsoftware.core;
   using  nsoftware.core.j2cs;

   /// <summary>
   ///   The S3Bucket type.
   /// </summary>
   public class S3Bucket : ICloneable, IDisposable, ISelfDescriptor  {
    /// <summary>
    /// Every property, Clone and both descriptor methods delegate to this object; each constructor
    /// sets it and only Dispose clears it.
    /// </summary>
    private ics200os obj;

    public S3Bucket() {
      obj = new ics200os();
    }

    public S3Bucket(string name, string creationDate, string ownerId, string ownerDisplayName) {
      obj = new ics200os(name, creationDate, ownerId, ownerDisplayName);
    }

    /// <summary>
    /// Keeps the given object without copying it, so this wrapper and the caller (for example
    /// S3BucketList's Wrap) share one instance.
    /// </summary>
    internal S3Bucket(ics200os obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the same reference, not a copy; S3BucketList stores exactly what this returns.
    /// </summary>
    internal ics200os Unwrap() {
      return obj;
    }

    /// <summary>
    /// Every getter converts the inner exception type into ZenleRixException, so callers see
    /// only the library's own exception.
    /// </summary>
    [DefaultValue("")]
    public string CreationDate { 
      get {
       try {
        return obj.b();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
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
    }
    [DefaultValue("")]
    public string OwnerDisplayName { 
      get {
       try {
        return obj.d();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string OwnerId { 
      get {
       try {
        return obj.c();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }

    /// <summary>
    /// After Dispose the inner object is null, so any later property read or Clone call throws a
    /// NullReferenceException rather than ZenleRixException.
    /// </summary>
    public void Dispose() {
      // The null check turns a second Dispose into a no-op, and the inner object is disposed only
      // when it implements IDisposable.
      if(obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();

      obj = null;
    }

    public object Clone() {
      return new S3Bucket((ics200os)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // After Dispose obj is null, so the is test fails and an empty array comes back rather than
      // an exception.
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
	/// Only the internal constructor exists, so the library builds these lists; m_List holds
	/// ics200os objects, never S3Bucket wrappers, as long as additions go through these members.
	/// </summary>
	public sealed class S3BucketList :  ICloneable, IList<S3Bucket>, IList {
      private IList m_List;
      /// <summary>
      /// Checked only by mutating members; Contains, IndexOf, index reads and enumeration work
      /// whatever its value.
      /// </summary>
      private bool readOnly;

		internal S3BucketList(IList list, bool readOnly) {
			m_List = list;
         this.readOnly = readOnly;
		}
		
      public void Add(S3Bucket value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			m_List.Add(this.UnwrapHelper(value));
		}

      public bool Contains(S3Bucket value) {
			// Compares inner objects, so a fresh wrapper around an object the list already holds
			// is found even though it is a different S3Bucket instance.
			return m_List.Contains(this.UnwrapHelper(value));
		}

	   public int IndexOf(S3Bucket value) {
	      return m_List.IndexOf(this.UnwrapHelper(value));
	   }

	   public void Insert(int index, S3Bucket value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
	      m_List.Insert(index, this.UnwrapHelper(value));
	   }
	
      public bool Remove(S3Bucket value) {
			if (readOnly) {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
			}
			// Membership is tested first because IList.Remove reports nothing; removing a bucket
			// that is not in the list leaves the list as it was and returns false.
			bool originalContains = m_List.Contains(this.UnwrapHelper(value));
			m_List.Remove(this.UnwrapHelper(value));
	      return originalContains;
		}
		
      public void CopyTo(S3Bucket[] array, int index) {
			// Items from the typed enumerator are already S3Bucket, so Wrap hands each back
			// unchanged. Copying stops when either the list or the array runs out: 3 items, an
			// array of length 4 and index 2 copy items 0 and 1 into slots 2 and 3.
			IEnumerator enumerator = this.GetEnumerator();
			while(enumerator.MoveNext() && index < array.Length)
				array.SetValue(WrapHelper(enumerator.Current), index++);
		}

		public IEnumerator<S3Bucket> GetEnumerator() {
			return new S3BucketEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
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
				// Each read builds a new wrapper, so two reads of one index give different
				// S3Bucket instances that share one inner object.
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
		/// An S3Bucket passes through; anything else is cast to ics200os, so a value of another
		/// type throws InvalidCastException.
		/// </summary>
		static private object Wrap(object o) {
         if (o is S3Bucket) return o;
         return new S3Bucket((ics200os)o);
		}
		/// <summary>
		/// Add((object)"x") fails here with InvalidCastException before the inner list changes.
		/// </summary>
		static private object Unwrap(object o) {
         if (o is ics200os) return o;
         return ((S3Bucket)o).Unwrap();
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

		public void AddRange(S3BucketList coll) {
			// Adds a clone of each element, not the element itself; on a read-only target the
			// first Add throws.
			foreach (S3Bucket o in coll)
			   this.Add((S3Bucket)o.Clone());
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

      public S3Bucket this[int index] {
			get {
				return (S3Bucket)WrapHelper(m_List[index]);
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
			// Builds a new inner list of cloned elements and keeps the read-only flag. A null
			// entry makes this[i].Clone() throw NullReferenceException.
			ics200c tempList = new ics200c();
			for (int i = 0; i < this.Count; i++)
				tempList.Add(UnwrapHelper(this[i].Clone()));

			return new S3BucketList(tempList, readOnly);
		}

   }

	/// <summary>
	/// Turns an untyped enumerator over ics200os objects into IEnumerator&lt;S3Bucket&gt;,
	/// converting each item through the delegate the list supplies.
	/// </summary>
	public class S3BucketEnumerator :  IEnumerator<S3Bucket> {
	   private IEnumerator m_Enumerator;
	   private ics200d2 Wrap;

	   internal S3BucketEnumerator(IEnumerator enumerator, ics200d2 wrap) {
			m_Enumerator = enumerator;
			this.Wrap = wrap;
		}

		protected object WrapHelper(object o) {
			return (o == null) ? null : Wrap((o));
		}

		public S3Bucket Current {
			get {
				return (S3Bucket)WrapHelper(m_Enumerator.Current);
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
			// Drops the reference without disposing the inner enumerator; a later MoveNext, Reset
			// or Current read throws NullReferenceException.
			m_Enumerator = null;
		}

	}

}
