/*
 * Exposes an internal ics200mw object as a read-only B2File and keeps collections of them in
 * B2FileList. Each B2File getter forwards to one accessor of the inner object and rethrows
 * ics200ee errors as ZenleRixException. B2FileList keeps raw ics200mw objects in a shared backing
 * IList, unwrapping values passed in and wrapping values read out, with null passed through
 * unchanged. Mutating list members check a readOnly flag fixed at construction and throw
 * NotSupportedException when it is set, and B2FileEnumerator converts items lazily through a Wrap
 * delegate.
 */
namespace nsoftware.ZenleRix {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;

  
  /// <summary>
  /// A B2 file.
  /// </summary>
  public class B2File: ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
    /// <summary>
    /// Every getter reads through this reference; after Dispose it is null and getters throw
    /// NullReferenceException, which the ics200ee catch blocks do not convert.
    /// </summary>
    private nsoftware.core.ics200mw obj;

    internal B2File(nsoftware.core.ics200mw obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the same object the getters read, which lets B2FileList store raw items and compare
    /// them by inner object.
    /// </summary>
    internal nsoftware.core.ics200mw Unwrap() {
      return obj;
    }

    
    /// <summary>
    /// The B2 bucketId for the bucket that contains this file.
    /// </summary>
    [DefaultValue("")]
    public string BucketId {
      get {
        try {
          return this.obj.b();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the MIME type of the file.
    /// </summary>
    [DefaultValue("")]
    public string ContentType {
      get {
        try {
          return this.obj.c();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the date the file was created in milliseconds since the Unix epoch.
    /// </summary>
    [DefaultValue(-1)]
    public long CreatedTime {
      get {
        try {
          // Milliseconds, not seconds, since the Unix epoch: a value of 1500 is 1.5 seconds after
          // it, and DateTimeOffset.FromUnixTimeMilliseconds converts it.
          return this.obj.d();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the file ID.
    /// </summary>
    [DefaultValue("")]
    public string Id {
      get {
        try {
          return this.obj.e();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// The kind of the object.
    /// </summary>
    [DefaultValue("")]
    public string Kind {
      get {
        try {
          return this.obj.f();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the MD5 'hash' of the file data.
    /// </summary>
    [DefaultValue("")]
    public string MD5Hash {
      get {
        try {
          return this.obj.g();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the date the file was last modified in milliseconds since the Unix epoch.
    /// </summary>
    [DefaultValue(-1)]
    public long ModifiedTime {
      get {
        try {
          // Same unit as CreatedTime; the -1 in DefaultValue is only the designer default, not a
          // value this getter makes.
          return this.obj.h();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the name of the file.
    /// </summary>
    [DefaultValue("")]
    public string Name {
      get {
        try {
          return this.obj.i();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the SHA1 'hash' of the file data.
    /// </summary>
    [DefaultValue("")]
    public string SHA1Hash {
      get {
        try {
          return this.obj.j();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// This is the total number of bytes in the file.
    /// </summary>
    [DefaultValue(0)]
    public long Size {
      get {
        try {
          // Byte count passed through from the inner object; unlike the two time getters its
          // designer default is 0 rather than -1.
          return this.obj.k();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    /// <summary>
    /// Inner objects are disposed only when they implement IDisposable; clearing the field
    /// afterwards makes a repeated Dispose a no-op.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    public object Clone() {
      // Copy depth is set by ics200mw.Clone; the new B2File wraps its result, and calling this
      // after Dispose throws because obj is null.
      return new B2File((nsoftware.core.ics200mw)obj.Clone());
    }
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // Returns an empty array rather than null when the inner object is not an ISelfDescriptor.
      if (obj is nsoftware.core.ISelfDescriptor)
        return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // False unless the inner object is an ISelfDescriptor that itself reports true.
      return obj is nsoftware.core.ISelfDescriptor &&
             ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
    }

  }

  /// <summary>
  /// A list of B2Files.
  /// </summary>
  public sealed class B2FileList: ICloneable,
      IList<B2File>, ICollection<B2File>, IEnumerable<B2File>,
      IList, ICollection, IEnumerable
  {

    /// <summary>
    /// Raw ics200mw storage shared by reference with whoever built the list through the internal
    /// constructor.
    /// </summary>
    private IList m_List;
    private bool readOnly;

    internal B2FileList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    //Generic IList methods

    public void Add(B2File value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(B2File value) {
        return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(B2File value) {
        return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, B2File value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(B2File value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        // Contains runs before Remove because IList.Remove returns nothing; a file not in the list
        // gives false and no change.
        bool removed = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return removed;
    }

    /// <summary>
    /// Copies until the list or the array runs out, so a short array truncates silently: 4 files,
    /// array length 3, index 0 copies the first 3. Enumerated items are already B2File, and Wrap
    /// returns them unchanged.
    /// </summary>
    public void CopyTo(B2File[] array, int index) {
        IEnumerator e = GetEnumerator();
        while (e.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(e.Current), index++);
    }

    public IEnumerator<B2File> GetEnumerator() {
        return new B2FileEnumerator(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
    }


    //non-generic IList methods

    public int Add(object value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        return m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(object value) {
        return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(object value) {
        return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, object value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    object IList.this[int index] {
        get { return WrapHelper(m_List[index]); }

        set {
            if (readOnly)
                throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value);
        }
    }

    public void Remove(object value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Remove(UnwrapHelper(value));
    }

    /// <summary>
    /// Uses the raw enumerator, so each item is converted here by WrapHelper.
    /// </summary>
    public void CopyTo(Array array, int index) {
        IEnumerator e = m_List.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(e.Current), index++);
    }

    /// <summary>
    /// Each raw item read gets a new B2File, so reading an index twice yields two wrappers over one
    /// inner object.
    /// </summary>
    private static object Wrap(object o) {
        if (o is B2File) return o;
        return new B2File((nsoftware.core.ics200mw)o);
    }

    /// <summary>
    /// Matches are made on inner objects, so IndexOf finds a file by the object it wraps, not by
    /// wrapper identity; other types fail the B2File cast.
    /// </summary>
    private static object Unwrap(object o) {
        if (o is nsoftware.core.ics200mw) return o;
        return ((B2File)o).Unwrap();
    }

    private object WrapHelper(object o) {
      if (o == null)
        return null;
      return Wrap(o);
    }

    private object UnwrapHelper(object o) {
      if (o == null)
        return null;
      return Unwrap(o);
    }

    public int Count {
      get { return m_List.Count; }
    }

    public bool IsSynchronized {
      get { return m_List.IsSynchronized; }
    }

    public object SyncRoot {
      get { return m_List.SyncRoot; }
    }

    /// <summary>
    /// Every file from coll is cloned and passes through Add, which enforces readOnly and keeps the
    /// two lists from sharing wrappers.
    /// </summary>
    public void AddRange(B2FileList coll) {
      foreach (B2File o in coll)
        this.Add((B2File)o.Clone());
    }

    public void Clear() {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Clear();
    }

    public bool IsFixedSize {
      get { return m_List.IsFixedSize; }
    }

    public bool IsReadOnly {
      get { return readOnly; }
    }

    public void RemoveAt(int index) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.RemoveAt(index);
    }

    public B2File this[int index] {
      get {
        return (B2File)WrapHelper(m_List[index]);
      }

      set {
          if (readOnly)
              throw new NotSupportedException("Operation prohibited: list is read-only.");
          m_List[index] = UnwrapHelper(value);
      }
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
    }

    /// <summary>
    /// Each file is cloned and its inner object stored directly through Unwrap into a fresh ics200c
    /// list; the copy inherits readOnly.
    /// </summary>
    public object Clone() {
      nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();
      for (int i = 0; i < Count; i++)
        list.Add(((B2File)this[i].Clone()).Unwrap());
      return new B2FileList(list, readOnly);
    }
  }

  /// <summary>
  /// Enumerator for B2FileList.
  /// </summary>
  public class B2FileEnumerator : IEnumerator<B2File>, IEnumerator, IDisposable {

    private IEnumerator m_Enumerator;
    private nsoftware.core.ics200d2 Wrap;

    internal B2FileEnumerator(IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
      m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o == null)
        return null;
      return Wrap(o);
    }

    public B2File Current {
      get {
		  return (B2File)WrapHelper(m_Enumerator.Current);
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

    #region IDisposable Members

    /// <summary>
    /// Drops the inner enumerator without disposing it; any later MoveNext, Reset or Current call
    /// hits the null field.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion

  }

}
