/*
 * Exposes an internal ics200mv object as a read-only B2Bucket and keeps collections of them in
 * B2BucketList. Each B2Bucket getter forwards to one accessor of the inner object and rethrows its
 * ics200ee errors as ZenleRixException. B2BucketList stores the raw ics200mv objects and converts
 * at its edges: values passed in are unwrapped through B2Bucket.Unwrap, values read out are
 * wrapped in new B2Bucket instances, and null passes through both ways. A readOnly flag given at
 * construction blocks every mutating list call with NotSupportedException, and B2BucketEnumerator
 * wraps items only as they are read.
 */
namespace nsoftware.ZenleRix {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;

  
  /// <summary>
  /// A B2 bucket.
  ///
  /// This type represents information about a B2 bucket.
  /// <i>This type is used by the B2BucketList type defined below</i>
  /// </summary>
  public class B2Bucket: ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
    /// <summary>
    /// Read by every property; Dispose sets it to null, after which a property read throws
    /// NullReferenceException, which the catch blocks leave as is because they only catch ics200ee.
    /// </summary>
    private nsoftware.core.ics200mv obj;

    internal B2Bucket(nsoftware.core.ics200mv obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Hands out the same inner reference this wrapper reads from, which lets B2BucketList store
    /// and compare raw objects; changes made to it show through this wrapper.
    /// </summary>
    internal nsoftware.core.ics200mv Unwrap() {
      return obj;
    }

    
    /// <summary>
    /// This is the bucket ID. 
    /// </summary>
    [DefaultValue("")]
    public string Id {
      // Internal ics200ee errors are rethrown as ZenleRixException so that callers only ever
      // see the library's own exception type.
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
    /// The kind of the object.
    /// </summary>
    [DefaultValue("")]
    public string Kind {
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
    /// This is the name of the bucket. The name must be unique within the domain of B2 bucket names.
    /// </summary>
    [DefaultValue("")]
    public string Name {
      get {
        try {
          return this.obj.d();
        }
        catch (nsoftware.core.ics200ee e) {
			throw new ZenleRixException(e);
        }
      }
    }

    
    /// <summary>
    /// A positive number to indicate the version of the bucket.
    /// </summary>
    [DefaultValue(-1)]
    public long Revision {
      // Returns the inner value unchanged; the -1 in DefaultValue is only the designer default and
      // is not produced by this getter.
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
    /// Disposes the inner object only when it implements IDisposable, then clears the reference so
    /// a second Dispose does nothing further.
    /// </summary>
    public void Dispose() {
      if (obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();
      obj = null;
    }

    /// <summary>
    /// The copy wraps whatever ics200mv.Clone returns, so how deep it goes is decided there;
    /// calling it after Dispose throws because obj is null.
    /// </summary>
    public object Clone() {
      return new B2Bucket((nsoftware.core.ics200mv)obj.Clone());
    }
    
    /// <summary>
    /// Hidden from editor completion lists; when the inner object does not describe itself an empty
    /// array is returned, so this path never yields null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      if (obj is nsoftware.core.ISelfDescriptor)
        return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // Short-circuits to false when the inner object lacks ISelfDescriptor, so the cast is only
      // reached when it succeeds.
      return obj is nsoftware.core.ISelfDescriptor &&
             ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
    }

  }

  /// <summary>
  /// A list of B2Buckets.
  /// </summary>
  public sealed class B2BucketList: ICloneable,
      IList<B2Bucket>, ICollection<B2Bucket>, IEnumerable<B2Bucket>,
      IList, ICollection, IEnumerable
  {

    /// <summary>
    /// Holds raw ics200mv objects; the internal constructor shares this list by reference instead
    /// of copying it.
    /// </summary>
    private IList m_List;
    private bool readOnly;

    internal B2BucketList(IList list, bool readOnly) {
      m_List = list;
      this.readOnly = readOnly;
    }

    //Generic IList methods

    public void Add(B2Bucket value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Add(UnwrapHelper(value));
    }

    public bool Contains(B2Bucket value) {
        return m_List.Contains(UnwrapHelper(value));
    }

    public int IndexOf(B2Bucket value) {
        return m_List.IndexOf(UnwrapHelper(value));
    }

    public void Insert(int index, B2Bucket value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        m_List.Insert(index, UnwrapHelper(value));
    }

    public bool Remove(B2Bucket value) {
        if (readOnly)
            throw new NotSupportedException("Operation prohibited: list is read-only.");
        // Existence is tested before removing because IList.Remove reports nothing; a missing
        // bucket yields false and no change.
        bool removed = m_List.Contains(UnwrapHelper(value));
        m_List.Remove(UnwrapHelper(value));
        return removed;
    }

    /// <summary>
    /// Stops at the array end instead of throwing: 3 buckets copied to a length-2 array at index 1
    /// fill only slot 1 with the first bucket. Items from GetEnumerator are already B2Bucket, so
    /// Wrap returns them as they are.
    /// </summary>
    public void CopyTo(B2Bucket[] array, int index) {
        IEnumerator e = GetEnumerator();
        while (e.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(e.Current), index++);
    }

    public IEnumerator<B2Bucket> GetEnumerator() {
        return new B2BucketEnumerator(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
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
    /// Reads the raw enumerator, so WrapHelper does the conversion here; SetValue throws when the
    /// array's element type cannot hold a B2Bucket.
    /// </summary>
    public void CopyTo(Array array, int index) {
        IEnumerator e = m_List.GetEnumerator();
        while (e.MoveNext() && index < array.Length)
          array.SetValue(WrapHelper(e.Current), index++);
    }

    /// <summary>
    /// A new B2Bucket is built around each raw item on every read, so two reads of one index give
    /// different wrappers over the same inner object.
    /// </summary>
    private static object Wrap(object o) {
        if (o is B2Bucket) return o;
        return new B2Bucket((nsoftware.core.ics200mv)o);
    }

    /// <summary>
    /// Raw ics200mv values pass through; a value of any other type fails the B2Bucket cast with
    /// InvalidCastException.
    /// </summary>
    private static object Unwrap(object o) {
        if (o is nsoftware.core.ics200mv) return o;
        return ((B2Bucket)o).Unwrap();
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
    /// Cloned buckets are added one by one through Add, so the read-only check applies and the
    /// source list keeps its own objects.
    /// </summary>
    public void AddRange(B2BucketList coll) {
      foreach (B2Bucket o in coll)
        this.Add((B2Bucket)o.Clone());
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

    public B2Bucket this[int index] {
      get {
        return (B2Bucket)WrapHelper(m_List[index]);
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
    /// Each bucket is cloned and unwrapped into a fresh ics200c list; the result keeps the readOnly
    /// flag of this list.
    /// </summary>
    public object Clone() {
      nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();
      for (int i = 0; i < Count; i++)
        list.Add(UnwrapHelper(this[i].Clone()));
      return new B2BucketList(list, readOnly);
    }
  }

  /// <summary>
  /// Enumerator for B2BucketList.
  /// </summary>
  public class B2BucketEnumerator : IEnumerator<B2Bucket>, IEnumerator, IDisposable {

    private IEnumerator m_Enumerator;
    private nsoftware.core.ics200d2 Wrap;

    internal B2BucketEnumerator(IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
      m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o == null)
        return null;
      return Wrap(o);
    }

    public B2Bucket Current {
      get {
		  return (B2Bucket)WrapHelper(m_Enumerator.Current);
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
    /// Only nulls the inner enumerator; MoveNext, Reset and Current then fail on the null field, so
    /// the enumerator is not reusable after disposal.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion

  }

}
