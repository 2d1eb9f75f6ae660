/*
 * Presents the untyped IList given to the constructor, which holds ics200m2 objects, as a list of
 * BoxMetadata. Values written or searched for go through UnwrapHelper, so only inner objects are
 * stored or compared. Values read go through WrapHelper, which builds a BoxMetadata around the
 * stored item. Enumerators receive the static Wrap as an ics200d2 delegate, so iteration converts
 * items the same way. A readOnly flag fixed at construction guards every mutating member, while
 * reads and searches ignore it.
 */
using System;

namespace nsoftware.ZenleRix 
{
    using nsoftware.core;

    public sealed class BoxMetadataList : ICloneable, System.Collections.IList, System.Collections.Generic.IList<BoxMetadata>
    {

      /// <summary>
      /// This is the list object the constructor received, not a copy, so its creator sees every
      /// change made here.
      /// </summary>
      private System.Collections.IList m_List;
      /// <summary>
      /// Nothing in this class changes the flag after construction.
      /// </summary>
      private bool readOnly;

      internal BoxMetadataList(System.Collections.IList list, bool readOnly)
      {
        m_List = list;
        this.readOnly = readOnly;
      }

      #region IList<BoxMetadata> Members

      public void Add(BoxMetadata value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// The search compares unwrapped values, so two different BoxMetadata wrappers around one
      /// stored object both match it.
      /// </summary>
      public bool Contains(BoxMetadata value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(BoxMetadata value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, BoxMetadata value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        m_List.Insert(index, UnwrapHelper(value));
      }

      public bool Remove(BoxMetadata value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        // Contains runs first because the non-generic Remove reports nothing. For an absent item
        // the result is false and the list is left unchanged.
        bool temp = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return temp;
      }

      /// <summary>
      /// The loop ends when either the items or the array run out. For example, copying 5 items
      /// into a 4-slot array from index 2 fills slots 2 and 3 and drops the other three without
      /// throwing.
      /// </summary>
      public void CopyTo(BoxMetadata[] array, int index)
      {
        System.Collections.IEnumerator e = this.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
        {
          array.SetValue(WrapHelper(e.Current), index++);
        }
      }

      #endregion

      #region IEnumerable<BoxMetadata> Members
      
      public System.Collections.Generic.IEnumerator<BoxMetadata> GetEnumerator()
      {
        return new BoxMetadataEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
      }

      #endregion
      
      #region IList Members
      
      /// <summary>
      /// A value that is neither a BoxMetadata nor an ics200m2 fails the cast in Unwrap and throws
      /// InvalidCastException before anything is added.
      /// </summary>
      public int Add(object value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        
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
      /// A BoxMetadata is returned as it is, which lets CopyTo accept items the enumerator has
      /// already wrapped. Anything else is cast to ics200m2 and given a new wrapper, so every read
      /// yields a fresh BoxMetadata instance.
      /// </summary>
      private static System.Object Wrap(System.Object o)
      {
        if (o is BoxMetadata)
        {
          return o;
        }
        return new BoxMetadata((ics200m2)o);
      }
      
      private static System.Object Unwrap(System.Object o)
      {
        if (o is ics200m2)
        {
          return o;
        }
        return ((BoxMetadata)o).Unwrap();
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
      /// Null passes through both helpers unconverted, so a null can be stored and is read back as
      /// null.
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
      /// Each source item's Clone is added rather than the item itself. On a read-only list the
      /// first Add throws, while an empty source adds nothing and returns normally.
      /// </summary>
      public void AddRange(BoxMetadataList coll) {
        foreach (BoxMetadata item in coll) {
          this.Add((BoxMetadata)item.Clone());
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
      /// This reports the wrapper's own flag, not m_List's read-only state.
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
      
      public BoxMetadata this[int index]
      {
        get {
          return (BoxMetadata)this.WrapHelper(m_List[index]);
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
      /// Builds a new ics200c and fills it with the unwrapped clone of each item in index order.
      /// The readOnly flag is carried over, so a clone of a read-only list is read-only too.
      /// </summary>
      public object Clone () {
        nsoftware.core.j2cs.ics200c newList = new nsoftware.core.j2cs.ics200c();
        for (int i = 0; i < this.Count; i++) {
          newList.Add(UnwrapHelper(this[i].Clone()));
        }
        return new BoxMetadataList(newList, readOnly);
      }
      #endregion
    }
}
