/*
 * Presents an untyped IList of raw ics200oq objects as a typed list of OneDriveResource wrappers.
 * Writes unwrap their argument and store the raw object. Reads, lookups and enumeration build a
 * new OneDriveResource around the stored object, so setters such as Name or Path on a returned
 * wrapper change the item held in the list. A read-only flag set at construction blocks every
 * mutating member with NotSupportedException but does not stop those setter edits.
 */
namespace nsoftware.ZenleRix {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using nsoftware.core;


/// <summary>
///   Collection class for OneDriveResource.
/// </summary>
public sealed class OneDriveResourceList : ICloneable, IList<OneDriveResource>, IList {

	/// <summary>
	/// The list passed in by the constructor is kept by reference, so it and this wrapper always
	/// see the same entries.
	/// </summary>
	private IList m_List;
	/// <summary>
	/// Set once by the constructor and reported by IsReadOnly; it guards list structure, not the
	/// contents of the items.
	/// </summary>
	private bool readOnly;

    internal OneDriveResourceList(IList list, bool readOnly) {
		m_List = list;
		this.readOnly = readOnly;
	}

  public void Add(OneDriveResource value) {
  	if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
    m_List.Add(UnwrapHelper(value) );
  }

  public bool Contains(OneDriveResource value) {
    // Comparison happens on the raw ics200oq objects, so a fresh wrapper obtained from this list
    // is still found.
    return m_List.Contains(UnwrapHelper(value) );
  }

  public int IndexOf(OneDriveResource value) {
    return m_List.IndexOf(UnwrapHelper(value) );
  }

  public void Insert(int index, OneDriveResource value) {
  	if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
    m_List.Insert(index, UnwrapHelper(value) );
  }

  public bool Remove(OneDriveResource value) {
    if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
	// Presence is tested before removing because IList.Remove is void; the method returns true
	// only when a match was there to remove.
	bool tmp = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value) );
    return tmp;
  }

  public void CopyTo(OneDriveResource[] array, int index) {
    IEnumerator enumerator = this.GetEnumerator();
    // The loop ends at the end of the list or the array, whichever comes first. With 6 resources
    // and a 4-slot array at index 2, slots 2 and 3 are filled and the rest are skipped without
    // error.
    while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(enumerator.Current), index++);
    }
  }

  public IEnumerator<OneDriveResource> GetEnumerator() {
    return new OneDriveResourceEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
  }

	public int Add(object value) {
		if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
	    return m_List.Add(UnwrapHelper(value) );
	}

  public bool Contains(object value) {
    return m_List.Contains(UnwrapHelper(value) );
  }

  public int IndexOf(object value) {
    return m_List.IndexOf(UnwrapHelper(value) );
  }

  public void Insert(int index, object value) {
  	if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
    m_List.Insert(index, UnwrapHelper(value) );
  }

  object IList.this[int index] {
    get {
        return WrapHelper(m_List[index] );
    }
    set {
    	if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		m_List[index] = UnwrapHelper(value);
	}
  }

  public void Remove(object value) {
  	if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
    m_List.Remove(UnwrapHelper(value) );
  }

  public void CopyTo(Array array, int index) {
    IEnumerator enumerator = m_List.GetEnumerator();
    while (enumerator.MoveNext() && index < array.Length) {
        array.SetValue(WrapHelper(enumerator.Current), index++);
    }
  }

  // converts raw type to wrapper object as necessary
  private static object Wrap(object o) {
      // Wrappers pass through as they are; other values are cast to ics200oq and throw
      // InvalidCastException if they are not one.
      if (o is OneDriveResource) {
          return o;
      }
      else {
          return new OneDriveResource((ics200oq)o);
      }
  }

  // converts wrapper type to raw object as necessary
  private static object Unwrap(object o) {
      if (o is ics200oq) {
          return o;
      }
      else {
          return ((OneDriveResource)o).Unwrap();
      }
  }

  private object WrapHelper(object o) {
      if (o != null) {
          return Wrap(o);
      }
      return null;
  }

  private object UnwrapHelper(object o) {
      // Null is passed through untouched, so a list may store null entries without reaching the
      // casts.
      if (o != null) {
          return Unwrap(o);
      }
      return null;
  }

  public int Count{
		get {
			return m_List.Count;
		}
	}

  public bool IsSynchronized{
      get {
          return m_List.IsSynchronized;
      }
  }

  public object SyncRoot{
      get {
          return m_List.SyncRoot;
      }
  }

  public void AddRange(OneDriveResourceList coll) {
	// Each source item is added as a clone whose raw object is a clone too, so later edits to the
	// source do not reach this list.
	foreach (OneDriveResource field in coll) {
		Add((OneDriveResource)field.Clone());
	}
  }

  public void Clear() {
  	if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
    m_List.Clear();
  }

  //IList defines getters for IsFixedSize and IsReadOnly
  public bool IsFixedSize{
      get {
          return m_List.IsFixedSize;
      }
  }

  public bool IsReadOnly{
      get {
          return readOnly;
      }
  }
  //End of properties defined by IList

  //IList defines RemoveAt() as well as this[int] setter and getter
  public void RemoveAt(int index) {
  	if (readOnly) {
		throw new NotSupportedException("Operation prohibited: list is read-only.");
	}
    m_List.RemoveAt(index);
  }

  public OneDriveResource this[int index] {
    get {
        // Each read creates a new wrapper around the stored object. Disposing it disposes that raw
        // object, if it is IDisposable, while the list still holds it.
        return (OneDriveResource)WrapHelper(m_List[index]);
    }
    set {
    	if (readOnly) {
			throw new NotSupportedException("Operation prohibited: list is read-only.");
		}
		m_List[index] = UnwrapHelper(value);
	}
  }
  //End of methods defined by IList

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
  }


  //ICloneable implementation
  public object Clone() {
    nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();

	// The copy gets cloned raw objects in a new ics200c and keeps the same read-only flag.
	for (int i = 0; i < Count; i++) {
		list.Add(UnwrapHelper(this[i].Clone()));
	}

    return new OneDriveResourceList(list, readOnly);
  }

} // class OneDriveResourceList

  /// <summary>
  /// Enumerator class for OneDriveResourceList.
  /// </summary>
  public class OneDriveResourceEnumerator : IEnumerator<OneDriveResource> {
    private IEnumerator m_Enumerator;
    private ics200d2 Wrap;

    internal OneDriveResourceEnumerator(IEnumerator enumerator, ics200d2 wrap) {
        m_Enumerator = enumerator;
        Wrap = wrap;
    }

    protected object WrapHelper(object o) {
        if (o != null) {
            return Wrap(o);
        }
        return null;
    }

    public OneDriveResource Current {
        get {
            return (OneDriveResource)WrapHelper(m_Enumerator.Current);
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

    /// <summary>
    /// Only clears the inner enumerator reference; using the enumerator afterwards throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose(){
		m_Enumerator = null;
	}

  } // class OneDriveResourceEnumerator
}
