/*
 * Lets callers treat an untyped IList of ics200m3 objects as an IList<BoxResource>. Items are
 * stored bare: UnwrapHelper strips the BoxResource from every value written or searched for.
 * WrapHelper puts a new BoxResource around each value read, and that wrapper refers to the stored
 * object. Enumerators receive the static Wrap through an ics200d2 delegate, so iteration converts
 * items the same way. A readOnly flag fixed by the constructor blocks every change, and Clone and
 * AddRange duplicate items through BoxResource.Clone instead of sharing them.
 */
using System;

namespace nsoftware.ZenleRix 
{
    using nsoftware.core;

    public sealed class BoxResourceList : ICloneable, System.Collections.IList, System.Collections.Generic.IList<BoxResource>
    {

      /// <summary>
      /// This is the same list object the constructor received, so the code that created it sees
      /// all edits made here.
      /// </summary>
      private System.Collections.IList m_List;
      private bool readOnly;

      internal BoxResourceList(System.Collections.IList list, bool readOnly)
      {
        m_List = list;
        this.readOnly = readOnly;
      }

      #region IList<BoxResource> Members

      public void Add(BoxResource value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// The search compares unwrapped ics200m3 values, so a BoxResource read earlier from this
      /// list is found even though it is a different wrapper instance.
      /// </summary>
      public bool Contains(BoxResource value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(BoxResource value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, BoxResource value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        m_List.Insert(index, UnwrapHelper(value));
      }

      public bool Remove(BoxResource value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        // Presence is tested first because the non-generic Remove returns nothing. Removing an
        // item that isn't there yields false and changes nothing.
        bool temp = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return temp;
      }

      public void CopyTo(BoxResource[] array, int index)
      {
        // Items from the typed enumerator are already BoxResource, and Wrap returns them
        // unchanged. Copying 3 items into a 10-slot array from index 8 fills slots 8 and 9 and
        // silently drops the third.
        System.Collections.IEnumerator e = this.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
        {
          array.SetValue(WrapHelper(e.Current), index++);
        }
      }

      #endregion

      #region IEnumerable<BoxResource> Members
      
      public System.Collections.Generic.IEnumerator<BoxResource> GetEnumerator()
      {
        return new BoxResourceEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
      }

      #endregion
      
      #region IList Members
      
      public int Add(object value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        
        // Any value that is neither BoxResource nor ics200m3 throws InvalidCastException from the
        // cast in Unwrap before m_List is touched.
        return m_List.Add(UnwrapHelper(value));
      }
      
      public bool Contains(object value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }
      
      public int IndexOf(object value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }
      
      public void Insert(int index, object value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        
        m_List.Insert(index, UnwrapHelper(value));
      }
      
      object System.Collections.IList.this[int index]
      {
        get
        {
          return WrapHelper(m_List[index]);
        }
        set
        {
          if (readOnly)
          {
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          
          m_List[index] = UnwrapHelper(value);
        }
      }
      
      public void Remove(object value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        
        m_List.Remove(UnwrapHelper(value));
      }
      
      public void CopyTo(System.Array array, int index)
      {
        System.Collections.IEnumerator e = m_List.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
        {
          array.SetValue(WrapHelper(e.Current), index++);
        }
      }
      
      #endregion
      
      #region Helper Methods
      /// <summary>
      /// Every call makes a new BoxResource, so list[0] returns a different instance each time.
      /// Setting list[0].Name still changes the stored item, because the wrapper keeps the stored
      /// reference.
      /// </summary>
      private static System.Object Wrap(System.Object o)
      {
        if (o is BoxResource)
        {
          return o;
        }
        return new BoxResource((ics200m3)o);
      }
      
      private static System.Object Unwrap(System.Object o)
      {
        if (o is ics200m3)
        {
          return o;
        }
        return ((BoxResource)o).Unwrap();
      }

      private System.Object WrapHelper(object o)
      {
        if (o != null)
        {
          return Wrap(o);
        }
        return null;
      }
      
      /// <summary>
      /// Null is passed through rather than unwrapped, so nulls can be stored, searched for and
      /// read back.
      /// </summary>
      private System.Object UnwrapHelper(System.Object o)
      {
        if (o != null)
        {
          return Unwrap(o);
        }
        return null;
      }
      #endregion
      
      #region ICollection Members
      public int Count
      {
        get
        {
          return m_List.Count;
        }
      }
      
      
      #region Universal ICollection<T> codebase
      public bool IsSynchronized
      {
          get {return m_List.IsSynchronized;}
      }
      public object SyncRoot
      {
          get {return m_List.SyncRoot;}
      }
      
      /// <summary>
      /// Each source item's Clone is added, not the item itself. On a read-only target the first
      /// Add throws, while an empty source returns without error.
      /// </summary>
      public void AddRange(BoxResourceList coll) {
        foreach (BoxResource item in coll) {
          this.Add((BoxResource)item.Clone());
        }
      }
        
      public void Clear()
      {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      
        m_List.Clear();
      }

      #endregion
      #endregion
           
     #region IList Members
      public bool IsFixedSize
      {
          get {return m_List.IsFixedSize;}
      }
      
      /// <summary>
      /// Returns this list's flag only; m_List may itself still be writable.
      /// </summary>
      public bool IsReadOnly
      {
          get {return readOnly;}
      }
      
      public void RemoveAt(int index)
      {
        if (readOnly)
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
      
        m_List.RemoveAt(index);
      }
      
      public BoxResource this[int index]
      {
        get {
          return (BoxResource)this.WrapHelper(m_List[index]);
        }
        set {
          if (readOnly)
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          
          m_List[index] = UnwrapHelper(value);
        }
      }
      #endregion
      
      #region IEnumerable Members
      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
      }
      #endregion
      #region ICloneable Members
      /// <summary>
      /// Copies item by item into a new ics200c, storing the unwrapped result of each
      /// BoxResource.Clone, and carries readOnly over to the copy.
      /// </summary>
      public object Clone () {
        nsoftware.core.j2cs.ics200c newList = new nsoftware.core.j2cs.ics200c();
        for (int i = 0; i < this.Count; i++) {
          newList.Add(UnwrapHelper(this[i].Clone()));
        }
        return new BoxResourceList(newList, readOnly);
      }
      #endregion
    }
}
