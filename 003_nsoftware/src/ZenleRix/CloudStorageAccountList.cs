/*
 * Wraps an untyped IList holding ics200nx objects so that callers see CloudStorageAccount items.
 * Every value passing in is reduced to its inner object by UnwrapHelper. Every value passing out
 * is rebuilt as a CloudStorageAccount by WrapHelper, and enumerators get the same static Wrap as
 * an ics200d2 delegate. Mutators check the readOnly flag given to the constructor first; searches,
 * reads and copying ignore it. AddRange and Clone store clones rather than the source items.
 */
using System;

namespace nsoftware.ZenleRix 
{
    using nsoftware.core;

    public sealed class CloudStorageAccountList : ICloneable, System.Collections.IList, System.Collections.Generic.IList<CloudStorageAccount>
    {

      /// <summary>
      /// This list is shared with whoever created this object. Writes made through this class only
      /// put ics200nx objects or null into it.
      /// </summary>
      private System.Collections.IList m_List;
      /// <summary>
      /// Every member that changes the list checks this flag, and nothing in this class changes it
      /// after construction.
      /// </summary>
      private bool readOnly;

      internal CloudStorageAccountList(System.Collections.IList list, bool readOnly)
      {
        m_List = list;
        this.readOnly = readOnly;
      }

      #region IList<CloudStorageAccount> Members

      public void Add(CloudStorageAccount value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// Lookups compare inner objects, so an account obtained from this list's indexer is found
      /// even though it is a freshly built wrapper.
      /// </summary>
      public bool Contains(CloudStorageAccount value)
      {
        return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(CloudStorageAccount value)
      {
        return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, CloudStorageAccount value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        m_List.Insert(index, UnwrapHelper(value));
      }

      public bool Remove(CloudStorageAccount value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }

        // Checked before removal so that a bool can be returned. False means the account was
        // absent and the list is unchanged.
        bool temp = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return temp;
      }

      public void CopyTo(CloudStorageAccount[] array, int index)
      {
        // Copying stops at the array's end without throwing: 4 accounts copied from index 0 into a
        // 2-element array write 2 and skip 2. Wrap returns a CloudStorageAccount unchanged and
        // wraps a raw ics200nx, so either kind of enumerator item is accepted.
        System.Collections.IEnumerator e = this.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
        {
          array.SetValue(WrapHelper(e.Current), index++);
        }
      }

      #endregion

      #region IEnumerable<CloudStorageAccount> Members
      
      public System.Collections.Generic.IEnumerator<CloudStorageAccount> GetEnumerator()
      {
        return new CloudStorageAccountEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
      }

      #endregion
      
      #region IList Members
      
      public int Add(object value)
      {
        if (readOnly)
        {
          throw new System.NotSupportedException("Operation prohibited: list is read-only.");
        }
        
        // The position returned is whatever m_List.Add reports for the unwrapped value. A string
        // or other foreign type throws InvalidCastException in Unwrap before that call.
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
      /// A new account wrapper is built on every read, but it keeps the stored ics200nx reference.
      /// Assigning list[0].Password therefore alters the stored account.
      /// </summary>
      private static System.Object Wrap(System.Object o)
      {
        if (o is CloudStorageAccount)
        {
          return o;
        }
        return new CloudStorageAccount((ics200nx)o);
      }
      
      private static System.Object Unwrap(System.Object o)
      {
        if (o is ics200nx)
        {
          return o;
        }
        return ((CloudStorageAccount)o).Unwrap();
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
      /// Null stays null in both directions, so null entries survive a round trip.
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
      /// Each source account is cloned through CloudStorageAccount.Clone, which clones the inner
      /// ics200nx, before Add stores it. The read-only check fires on the first item, so an empty
      /// source never throws.
      /// </summary>
      public void AddRange(CloudStorageAccountList coll) {
        foreach (CloudStorageAccount item in coll) {
          this.Add((CloudStorageAccount)item.Clone());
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
      /// Reflects the readOnly argument, independent of m_List.IsReadOnly.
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
      
      public CloudStorageAccount this[int index]
      {
        get {
          // Reads never check readOnly, and an out-of-range index fails inside m_List before any
          // wrapping.
          return (CloudStorageAccount)this.WrapHelper(m_List[index]);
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
        // Non-generic enumeration builds an ics200d3 from the same raw enumerator and Wrap
        // delegate as the typed path.
        return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
      }
      #endregion
      #region ICloneable Members
      /// <summary>
      /// Fills a fresh ics200c with unwrapped clones in index order and keeps readOnly, so cloning
      /// a read-only list yields a read-only copy.
      /// </summary>
      public object Clone () {
        nsoftware.core.j2cs.ics200c newList = new nsoftware.core.j2cs.ics200c();
        for (int i = 0; i < this.Count; i++) {
          newList.Add(UnwrapHelper(this[i].Clone()));
        }
        return new CloudStorageAccountList(newList, readOnly);
      }
      #endregion
    }
}
