/*
 * Exposes inner nsoftware.core objects through public wrapper types (CSDirEntry, DropboxAccount,
 * DropboxResource), plus typed lists and enumerators over collections of those inner objects. Each
 * list keeps raw inner objects in the IList it was given. On the way in, UnwrapHelper takes a
 * wrapper's inner object; on the way out, WrapHelper builds a new wrapper around it. Enumerators
 * get the underlying enumerator and a Wrap delegate, and apply that delegate to each Current.
 * Every mutating list member checks a read-only flag fixed at construction, and every wrapper
 * property getter rethrows ics200ee as ZenleRixException.
 */
namespace nsoftware.ZenleRix {
   using System;
   using System.Collections;

   /// <summary>
   /// Adapts a non-generic enumerator to IEnumerator&lt;CloudStorageAccount&gt;. Movement passes
   /// straight through, and each read of Current runs the stored Wrap delegate, so what callers
   /// receive is whatever that delegate builds from the raw item.
   /// </summary>
   public class CloudStorageAccountEnumerator : System.Collections.Generic.IEnumerator<CloudStorageAccount> {
      /// <summary>
      /// Source enumerator. Dispose sets it to null, after which MoveNext, Reset and Current throw
      /// NullReferenceException.
      /// </summary>
      private System.Collections.IEnumerator m_Enumerator;
      /// <summary>
      /// Wrap is invoked like a method, so ics200d2 is a delegate type. It takes the raw item and
      /// returns the object handed to callers.
      /// </summary>
      private nsoftware.core.ics200d2 Wrap;

      internal CloudStorageAccountEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
         m_Enumerator = enumerator;
         Wrap = wrap;
      }

      /// <summary>
      /// Null items skip the delegate and stay null, so the delegate never needs its own null
      /// check.
      /// </summary>
      protected object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      /// <summary>
      /// The delegate runs again on every read, so reading Current twice at one position may give
      /// two distinct objects. The cast throws InvalidCastException if the delegate returns
      /// anything other than a CloudStorageAccount.
      /// </summary>
      public CloudStorageAccount Current { get { return (CloudStorageAccount)WrapHelper(m_Enumerator.Current); } }
      /// <summary>
      /// The non-generic view skips the cast and returns the delegate's result as is.
      /// </summary>
      object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
 
      public bool MoveNext() {
         return m_Enumerator.MoveNext();
      }

      public void Reset() {
         m_Enumerator.Reset();
      }
      
      /// <summary>
      /// Only drops the reference: the source enumerator is not disposed, and a second call just
      /// assigns null again.
      /// </summary>
      public void Dispose() {
         m_Enumerator = null;
      }
   }

   /// <summary>
   /// Read-only view of one inner ics200nz object. Each getter reads from that object, and the
   /// exception mapping noted on FileName applies to every property below.
   /// </summary>
   public class CSDirEntry : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
      private nsoftware.core.ics200nz obj;

      /// <summary>
      /// A caller-made entry starts from a newly constructed inner object rather than one taken
      /// from a list.
      /// </summary>
      public CSDirEntry() {
         obj = new nsoftware.core.ics200nz();
      }

      /// <summary>
      /// Used by CSDirEntryList.Wrap to expose an inner object the list already holds. The wrapper
      /// shares that object; it does not copy it.
      /// </summary>
      internal CSDirEntry(nsoftware.core.ics200nz obj) {
         this.obj = obj;
      }

      /// <summary>
      /// Returns the same inner object, not a copy. Lists store this value, so any change to it
      /// shows through every wrapper built around it.
      /// </summary>
      internal nsoftware.core.ics200nz Unwrap() {
         return obj;
      }

      /// <summary>
      /// DefaultValue is metadata for designers and serializers; the getter returns whatever the
      /// inner object reports, not this value.
      /// </summary>
      [System.ComponentModel.DefaultValue("")]
      public string FileName {
         get {
            // Library errors are rethrown as ZenleRixException, so callers only need to catch
            // that one type.
            try {
               return obj.a();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(0)]
      public long FileSize {
         get {
            try {
               return obj.c();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string FileTime {
         get {
            try {
               return obj.b();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(false)]
      public bool IsDir {
         get {
            try {
               return obj.d();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      /// <summary>
      /// After Dispose the inner object is null, so any getter or Clone called later throws a
      /// NullReferenceException and not ZenleRixException.
      /// </summary>
      public void Dispose() {
         // Lists hand out wrappers around the inner objects they store, so disposing an entry read
         // from a list disposes an object that list still holds. The inner object is disposed only
         // if it implements IDisposable, and a repeat call finds obj null and does nothing more.
         if (obj != null && obj is IDisposable)
            ((IDisposable)obj).Dispose();
         obj = null;
      }

      /// <summary>
      /// The copy comes from the inner object's own Clone and is wrapped in a new CSDirEntry. How
      /// deep the copy goes depends on ics200nz.
      /// </summary>
      public object Clone() {
         return new CSDirEntry((nsoftware.core.ics200nz)obj.Clone());
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public string[] GetDescriptiveProps() {
         if (obj is nsoftware.core.ISelfDescriptor)
            return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
         return new String[]{};
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public bool GetShouldSerialize() {
         // The && short-circuits, so a null or non-descriptor inner object yields false without
         // any call.
         return (obj is nsoftware.core.ISelfDescriptor) &&
            ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
      }

   }

   /// <summary>
   /// Typed list over an IList of raw ics200nz objects. Values are unwrapped on the way in and come
   /// out as new CSDirEntry wrappers, and readOnly gates every change.
   /// </summary>
   public sealed class  CSDirEntryList : ICloneable, System.Collections.Generic.IList<CSDirEntry>, IList {
      /// <summary>
      /// Holds inner objects, not wrappers. It is the list passed to the constructor, used in place
      /// rather than copied.
      /// </summary>
      private System.Collections.IList m_List;
      /// <summary>
      /// Fixed for the life of the list. IsReadOnly reports it, and when it is true each mutator
      /// throws NotSupportedException, whether or not m_List itself would allow the change.
      /// </summary>
      bool readOnly;

      internal CSDirEntryList(System.Collections.IList list, bool readOnly) {
        m_List = list;
        this.readOnly = readOnly;
      }

      public void Add(CSDirEntry value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Add(UnwrapHelper(value));
      }

      /// <summary>
      /// m_List matches on the unwrapped inner object, so a wrapper around a stored inner object is
      /// found even if that wrapper instance was never added.
      /// </summary>
      public bool Contains(CSDirEntry value) {
         return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(CSDirEntry value) {
         return m_List.IndexOf(UnwrapHelper(value));
      }

      /// <summary>
      /// Index range checks are left to m_List.
      /// </summary>
      public void Insert(int index, CSDirEntry value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Insert(index, UnwrapHelper(value));
      }

      public bool Remove(CSDirEntry value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         // Presence is checked before removal so the result says whether anything matched.
         // IList.Remove returns nothing and leaves the list unchanged when no item matches.
         bool contains = m_List.Contains(UnwrapHelper(value));
         m_List.Remove(UnwrapHelper(value));
         return contains;
      }

      public void CopyTo(CSDirEntry[] array, int index) {
         // Copies in enumeration order and stops quietly at the array end instead of throwing.
         // With Count 5, array length 4 and index 1, items 0 to 2 land in slots 1 to 3, and items
         // 3 and 4 are skipped. Items from this enumerator are already wrappers, so Wrap returns
         // them unchanged.
         System.Collections.IEnumerator enumerator = this.GetEnumerator();
         while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      public System.Collections.Generic.IEnumerator<CSDirEntry> GetEnumerator() {
         // Each call builds a fresh enumerator over m_List, with the static Wrap as the delegate.
         // How changes to m_List during enumeration are handled is up to m_List's own enumerator.
         return new CSDirEntryEnumerator(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
      }

      /// <summary>
      /// value may be a CSDirEntry or a raw ics200nz, because Unwrap passes the raw type through.
      /// Any other non-null type throws InvalidCastException. The returned index is the one m_List
      /// reports.
      /// </summary>
      public int Add(object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         return m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(object value) {
         // As in every object overload here, a value of an unrelated type throws
         // InvalidCastException from Unwrap rather than returning false.
         return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(object value) {
         return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Insert(index, UnwrapHelper(value));
      }

      object IList.this[int index] { 
        // Returns a new wrapper on each read. Setting accepts a wrapper, a raw inner object or
        // null.
        get { return WrapHelper(m_List[index]); }
        set { 
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List[index] = UnwrapHelper(value); }
      }

      public void Remove(object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Remove(UnwrapHelper(value));
      }

      public void CopyTo(System.Array array, int index) {
         // Enumerates m_List directly and wraps each raw item. The target array must accept
         // CSDirEntry values, and copying stops at the array end, as in the typed overload.
         System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
         while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      /// <summary>
      /// Already-wrapped items pass through, which lets CopyTo feed enumerator output back through
      /// WrapHelper without wrapping twice. Any item that is neither type fails the cast.
      /// </summary>
      private static object Wrap(object o) {
         if (o is CSDirEntry)
            return o;
         return new CSDirEntry((nsoftware.core.ics200nz)o);
      }

      /// <summary>
      /// Mirror of Wrap: raw inner objects pass through, so the object overloads accept either
      /// form.
      /// </summary>
      private static object Unwrap(object o) {
         if (o is nsoftware.core.ics200nz)
            return o;
         return ((CSDirEntry)o).Unwrap();
      }

      /// <summary>
      /// Null stays null in both directions, so m_List may hold null entries, and reading them
      /// gives null.
      /// </summary>
      private object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      private object UnwrapHelper(object o) {
         if(o != null)
            return Unwrap(o);
         return null;
      }

      /// <summary>
      /// Count and the synchronization members pass straight through, so locking on SyncRoot locks
      /// the underlying list.
      /// </summary>
      public int Count { get { return m_List.Count; } }
      public bool IsSynchronized { get { return m_List.IsSynchronized; } }
      public object SyncRoot { get { return m_List.SyncRoot; } }
      public void AddRange(CSDirEntryList coll) {
         // Adds a clone of each entry through Add, so the new items share no inner object with
         // coll. The call throws NotSupportedException on the first item when this list is
         // read-only, and each entry of coll must be non-null because Clone is called on it.
         foreach(CSDirEntry s in coll)
            Add((CSDirEntry)s.Clone());
      }
      public void Clear() {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Clear(); 
      }
      /// <summary>
      /// Reflects m_List only; a read-only wrapper list may still report false here.
      /// </summary>
      public bool IsFixedSize { get { return m_List.IsFixedSize; } }
      public bool IsReadOnly { get { return readOnly; } }
      public void RemoveAt(int index) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.RemoveAt(index); 
      }

      public CSDirEntry this[int index] {
        // Each read wraps the stored inner object in a new CSDirEntry, so two reads of one index
        // give different objects. Both share one inner object, so a change to it is seen through
        // both.
        get { return (CSDirEntry)WrapHelper(m_List[index]); }
        set {  
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List[index] = UnwrapHelper(value); }
      }

      System.Collections.IEnumerator IEnumerable.GetEnumerator() {
         // The non-generic path uses ics200d3 rather than CSDirEntryEnumerator, with the same
         // underlying enumerator and Wrap delegate.
         return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
      }

      public object Clone(){
         // Deep copy: each element is cloned through its wrapper, unwrapped, and stored in a new
         // ics200c. The copy keeps this list's read-only flag, so cloning a read-only list gives
         // another read-only list. Every element must be non-null, since Clone is called on each.
         nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();
         for (int i = 0; i < this.Count; i++) list.Add(UnwrapHelper(this[i].Clone()));
         return new CSDirEntryList(list, this.readOnly);
      }

   }

   /// <summary>
   /// Same pattern as the CloudStorageAccount enumerator, with Current cast to CSDirEntry.
   /// CSDirEntryList passes its static Wrap, so each Current is a new CSDirEntry around the stored
   /// inner object.
   /// </summary>
   public class CSDirEntryEnumerator : System.Collections.Generic.IEnumerator<CSDirEntry> {
      private System.Collections.IEnumerator m_Enumerator;
      private nsoftware.core.ics200d2 Wrap;

      internal CSDirEntryEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
         m_Enumerator = enumerator;
         Wrap = wrap;
      }

      protected object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      /// <summary>
      /// Wrap returns CSDirEntry instances unchanged and wraps ics200nz items, so any other raw
      /// type fails before this cast is reached.
      /// </summary>
      public CSDirEntry Current { get { return (CSDirEntry)WrapHelper(m_Enumerator.Current); } }
      object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
 
      public bool MoveNext() {
         return m_Enumerator.MoveNext();
      }

      public void Reset() {
         m_Enumerator.Reset();
      }
      
      public void Dispose() {
         // Leaves the source enumerator undisposed. Any later MoveNext, Reset or Current throws
         // NullReferenceException.
         m_Enumerator = null;
      }
   }

   /// <summary>
   /// Read-only wrapper over one ics200n2 object, built like CSDirEntry. Getters read the inner
   /// object and rethrow ics200ee as ZenleRixException.
   /// </summary>
   public class DropboxAccount : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
      private nsoftware.core.ics200n2 obj;

      public DropboxAccount() {
         obj = new nsoftware.core.ics200n2();
      }

      /// <summary>
      /// Used by DropboxAccountList.Wrap. It shares the given inner object rather than copying it,
      /// so Unwrap later returns that same instance.
      /// </summary>
      internal DropboxAccount(nsoftware.core.ics200n2 obj) {
         this.obj = obj;
      }

      internal nsoftware.core.ics200n2 Unwrap() {
         return obj;
      }

      [System.ComponentModel.DefaultValue("")]
      public string Country {
         get {
            try {
               return obj.b();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string DisplayName {
         get {
            try {
               return obj.c();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Email {
         get {
            try {
               return obj.d();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string FirstName {
         get {
            try {
               return obj.e();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Id {
         get {
            try {
               return obj.h();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string LastName {
         get {
            try {
               return obj.i();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string TeamId {
         get {
            try {
               return obj.k();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string TeamMemberId {
         get {
            try {
               return obj.l();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string TeamName {
         get {
            try {
               return obj.m();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      /// <summary>
      /// The -1 given to DefaultValue on the space properties is metadata only; it does not change
      /// what these getters return.
      /// </summary>
      [System.ComponentModel.DefaultValue(-1)]
      public long TeamTotalSpace {
         get {
            try {
               return obj.n();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(-1)]
      public long TeamUsedSpace {
         get {
            try {
               return obj.o();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(-1)]
      public long TotalSpace {
         get {
            try {
               return obj.p();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(DropboxAccountTypes.atBasic)]
      public DropboxAccountTypes Type {
         get {
            try {
               // A C# enum cast does not check that the value is a defined member, so an undefined
               // value passes through unchanged.
               return (DropboxAccountTypes)obj.q();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(-1)]
      public long UsedSpace {
         get {
            try {
               return obj.r();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      public void Dispose() {
         // After this, every property getter and Clone throw NullReferenceException, while
         // GetDescriptiveProps returns an empty array and GetShouldSerialize returns false.
         // Disposing an account read from a list disposes the inner object the list still holds.
         if (obj != null && obj is IDisposable)
            ((IDisposable)obj).Dispose();
         obj = null;
      }

      public object Clone() {
         // Wraps a copy made by the inner object's Clone. The cast requires that Clone to return
         // an ics200n2.
         return new DropboxAccount((nsoftware.core.ics200n2)obj.Clone());
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public string[] GetDescriptiveProps() {
         if (obj is nsoftware.core.ISelfDescriptor)
            return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
         return new String[]{};
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public bool GetShouldSerialize() {
         return (obj is nsoftware.core.ISelfDescriptor) &&
            ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
      }

   }

   /// <summary>
   /// Same typed-list design as CSDirEntryList, storing raw ics200n2 objects. Reads build new
   /// DropboxAccount wrappers, and writes store the wrapper's inner object.
   /// </summary>
   public sealed class  DropboxAccountList : ICloneable, System.Collections.Generic.IList<DropboxAccount>, IList {
      private System.Collections.IList m_List;
      bool readOnly;

      internal DropboxAccountList(System.Collections.IList list, bool readOnly) {
        m_List = list;
        this.readOnly = readOnly;
      }

      public void Add(DropboxAccount value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(DropboxAccount value) {
         return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(DropboxAccount value) {
         return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, DropboxAccount value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Insert(index, UnwrapHelper(value));
      }

      public bool Remove(DropboxAccount value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         // Contains runs first so the result reports presence. Remove then drops the first match
         // m_List finds.
         bool contains = m_List.Contains(UnwrapHelper(value));
         m_List.Remove(UnwrapHelper(value));
         return contains;
      }

      public void CopyTo(DropboxAccount[] array, int index) {
         // Stops at the array end: with Count 2, array length 5 and index 4, only item 0 is
         // copied, to slot 4, before index reaches the length.
         System.Collections.IEnumerator enumerator = this.GetEnumerator();
         while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      public System.Collections.Generic.IEnumerator<DropboxAccount> GetEnumerator() {
         return new DropboxAccountEnumerator(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
      }

      public int Add(object value) {
         // Accepts a DropboxAccount or a raw ics200n2; any other non-null type fails the cast in
         // Unwrap.
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         return m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(object value) {
         return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(object value) {
         return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Insert(index, UnwrapHelper(value));
      }

      object IList.this[int index] { 
        get { return WrapHelper(m_List[index]); }
        set { 
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List[index] = UnwrapHelper(value); }
      }

      public void Remove(object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Remove(UnwrapHelper(value));
      }

      public void CopyTo(System.Array array, int index) {
         System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
         while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      /// <summary>
      /// Already-wrapped values pass through unchanged; raw ics200n2 items get a new wrapper that
      /// shares them.
      /// </summary>
      private static object Wrap(object o) {
         if (o is DropboxAccount)
            return o;
         return new DropboxAccount((nsoftware.core.ics200n2)o);
      }

      private static object Unwrap(object o) {
         if (o is nsoftware.core.ics200n2)
            return o;
         return ((DropboxAccount)o).Unwrap();
      }

      private object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      private object UnwrapHelper(object o) {
         if(o != null)
            return Unwrap(o);
         return null;
      }

      public int Count { get { return m_List.Count; } }
      public bool IsSynchronized { get { return m_List.IsSynchronized; } }
      public object SyncRoot { get { return m_List.SyncRoot; } }
      /// <summary>
      /// Stores clones, so later changes to coll's inner objects do not reach this list. Goes
      /// through Add and so respects this list's read-only flag.
      /// </summary>
      public void AddRange(DropboxAccountList coll) {
         foreach(DropboxAccount s in coll)
            Add((DropboxAccount)s.Clone());
      }
      public void Clear() {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Clear(); 
      }
      public bool IsFixedSize { get { return m_List.IsFixedSize; } }
      public bool IsReadOnly { get { return readOnly; } }
      public void RemoveAt(int index) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.RemoveAt(index); 
      }

      public DropboxAccount this[int index] {
        // Each read returns a new DropboxAccount around the stored inner object; reference
        // comparison between two reads of one index is false.
        get { return (DropboxAccount)WrapHelper(m_List[index]); }
        set {  
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List[index] = UnwrapHelper(value); }
      }

      System.Collections.IEnumerator IEnumerable.GetEnumerator() {
         return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
      }

      public object Clone(){
         // Copies each account through its own Clone and keeps the read-only flag. A null element
         // throws NullReferenceException at this[i].Clone().
         nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();
         for (int i = 0; i < this.Count; i++) list.Add(UnwrapHelper(this[i].Clone()));
         return new DropboxAccountList(list, this.readOnly);
      }

   }

   /// <summary>
   /// Non-generic enumerator adapted to IEnumerator&lt;DropboxAccount&gt;. Each Current runs the
   /// stored delegate, which DropboxAccountList sets to its static Wrap.
   /// </summary>
   public class DropboxAccountEnumerator : System.Collections.Generic.IEnumerator<DropboxAccount> {
      private System.Collections.IEnumerator m_Enumerator;
      private nsoftware.core.ics200d2 Wrap;

      internal DropboxAccountEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
         m_Enumerator = enumerator;
         Wrap = wrap;
      }

      protected object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      public DropboxAccount Current { get { return (DropboxAccount)WrapHelper(m_Enumerator.Current); } }
      object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
 
      public bool MoveNext() {
         return m_Enumerator.MoveNext();
      }

      public void Reset() {
         m_Enumerator.Reset();
      }
      
      public void Dispose() {
         // Does not dispose the source enumerator; later calls on this object throw
         // NullReferenceException.
         m_Enumerator = null;
      }
   }

   /// <summary>
   /// Read-only wrapper over one ics200n3 object. Construction, cloning, disposal and exception
   /// mapping work as in the other entry types.
   /// </summary>
   public class DropboxResource : ICloneable, IDisposable, nsoftware.core.ISelfDescriptor {
      private nsoftware.core.ics200n3 obj;

      public DropboxResource() {
         obj = new nsoftware.core.ics200n3();
      }

      /// <summary>
      /// Used by DropboxResourceList.Wrap. It keeps the given inner object itself, so changes to it
      /// are seen by the list too.
      /// </summary>
      internal DropboxResource(nsoftware.core.ics200n3 obj) {
         this.obj = obj;
      }

      internal nsoftware.core.ics200n3 Unwrap() {
         return obj;
      }

      [System.ComponentModel.DefaultValue(DropboxResourceAccessTypes.atUnrestricted)]
      public DropboxResourceAccessTypes AccessType {
         get {
            try {
               // The enum cast does not validate the value, so a number outside
               // DropboxResourceAccessTypes comes back as an undefined member.
               return (DropboxResourceAccessTypes)obj.b();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string ClientModifiedTime {
         get {
            try {
               return obj.c();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(false)]
      public bool Deleted {
         get {
            try {
               return obj.d();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string ExportExtension {
         get {
            try {
               return obj.e();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Hash {
         get {
            try {
               return obj.f();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Id {
         get {
            try {
               return obj.g();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string ModifiedTime {
         get {
            try {
               return obj.h();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Name {
         get {
            try {
               return obj.i();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string ParentShareId {
         get {
            try {
               return obj.j();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Path {
         get {
            try {
               return obj.k();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string Revision {
         get {
            try {
               return obj.l();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue("")]
      public string ShareId {
         get {
            try {
               return obj.m();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(-1)]
      public long Size {
         get {
            try {
               return obj.n();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      [System.ComponentModel.DefaultValue(DropboxResourceTypes.drtFile)]
      public DropboxResourceTypes Type {
         get {
            try {
               // Like AccessType, the cast passes through values that are not defined
               // DropboxResourceTypes members.
               return (DropboxResourceTypes)obj.o();
            } catch(nsoftware.core.ics200ee e) {
               throw new ZenleRixException(e);
            }
         }
      }

      public void Dispose() {
         // Disposes the inner object when it is IDisposable, even if a DropboxResourceList still
         // stores it. A second call only reassigns null.
         if (obj != null && obj is IDisposable)
            ((IDisposable)obj).Dispose();
         obj = null;
      }

      public object Clone() {
         // The cast requires the inner object's Clone to return an ics200n3. After Dispose, obj is
         // null and this throws NullReferenceException.
         return new DropboxResource((nsoftware.core.ics200n3)obj.Clone());
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public string[] GetDescriptiveProps() {
         // A null or non-descriptor inner object gives an empty array, including after Dispose.
         if (obj is nsoftware.core.ISelfDescriptor)
            return ((nsoftware.core.ISelfDescriptor)obj).GetDescriptiveProps();
         return new String[]{};
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public bool GetShouldSerialize() {
         return (obj is nsoftware.core.ISelfDescriptor) &&
            ((nsoftware.core.ISelfDescriptor)obj).GetShouldSerialize();
      }

   }

   /// <summary>
   /// Same typed-list design as the other two lists, over raw ics200n3 objects. Every write unwraps
   /// and every read wraps anew.
   /// </summary>
   public sealed class  DropboxResourceList : ICloneable, System.Collections.Generic.IList<DropboxResource>, IList {
      private System.Collections.IList m_List;
      bool readOnly;

      internal DropboxResourceList(System.Collections.IList list, bool readOnly) {
        m_List = list;
        this.readOnly = readOnly;
      }

      public void Add(DropboxResource value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(DropboxResource value) {
         return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(DropboxResource value) {
         return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, DropboxResource value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Insert(index, UnwrapHelper(value));
      }

      public bool Remove(DropboxResource value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         // Unwraps twice, once for the presence check and once for the removal. The result
         // reflects the check made before the removal.
         bool contains = m_List.Contains(UnwrapHelper(value));
         m_List.Remove(UnwrapHelper(value));
         return contains;
      }

      public void CopyTo(DropboxResource[] array, int index) {
         // Enumerates through this list's own enumerator, so items arrive already wrapped. Copying
         // ends quietly at the array end.
         System.Collections.IEnumerator enumerator = this.GetEnumerator();
         while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      public System.Collections.Generic.IEnumerator<DropboxResource> GetEnumerator() {
         return new DropboxResourceEnumerator(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
      }

      public int Add(object value) {
         // Takes a DropboxResource, a raw ics200n3 or null. Other types throw InvalidCastException
         // before m_List is touched.
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         return m_List.Add(UnwrapHelper(value));
      }

      public bool Contains(object value) {
         return m_List.Contains(UnwrapHelper(value));
      }

      public int IndexOf(object value) {
         return m_List.IndexOf(UnwrapHelper(value));
      }

      public void Insert(int index, object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Insert(index, UnwrapHelper(value));
      }

      object IList.this[int index] { 
        get { return WrapHelper(m_List[index]); }
        set { 
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List[index] = UnwrapHelper(value); }
      }

      public void Remove(object value) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Remove(UnwrapHelper(value));
      }

      public void CopyTo(System.Array array, int index) {
         System.Collections.IEnumerator enumerator = m_List.GetEnumerator();
         while (enumerator.MoveNext() && index < array.Length)
            array.SetValue(WrapHelper(enumerator.Current), index++);
      }

      /// <summary>
      /// Returns DropboxResource values as they are, and wraps raw ics200n3 items in a new wrapper
      /// that shares them.
      /// </summary>
      private static object Wrap(object o) {
         if (o is DropboxResource)
            return o;
         return new DropboxResource((nsoftware.core.ics200n3)o);
      }

      /// <summary>
      /// Raw ics200n3 values pass through, so the object overloads accept either form.
      /// </summary>
      private static object Unwrap(object o) {
         if (o is nsoftware.core.ics200n3)
            return o;
         return ((DropboxResource)o).Unwrap();
      }

      private object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      private object UnwrapHelper(object o) {
         if(o != null)
            return Unwrap(o);
         return null;
      }

      public int Count { get { return m_List.Count; } }
      public bool IsSynchronized { get { return m_List.IsSynchronized; } }
      public object SyncRoot { get { return m_List.SyncRoot; } }
      public void AddRange(DropboxResourceList coll) {
         // Appends clones, not the originals, and throws NotSupportedException on the first item
         // when this list is read-only.
         foreach(DropboxResource s in coll)
            Add((DropboxResource)s.Clone());
      }
      public void Clear() {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.Clear(); 
      }
      public bool IsFixedSize { get { return m_List.IsFixedSize; } }
      public bool IsReadOnly { get { return readOnly; } }
      public void RemoveAt(int index) {
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List.RemoveAt(index); 
      }

      public DropboxResource this[int index] {
        // A new DropboxResource wraps the stored inner object on each read. Disposing it disposes
        // the inner object this list still holds.
        get { return (DropboxResource)WrapHelper(m_List[index]); }
        set {  
         if (readOnly) throw new System.NotSupportedException("Operation prohibited: list is read-only.");
         m_List[index] = UnwrapHelper(value); }
      }

      System.Collections.IEnumerator IEnumerable.GetEnumerator() {
         // Uses ics200d3 for the non-generic path, with the same Wrap delegate as the typed
         // enumerator.
         return new nsoftware.core.ics200d3(m_List.GetEnumerator(), new nsoftware.core.ics200d2(Wrap));
      }

      public object Clone(){
         // Deep copy into a new ics200c that keeps the read-only flag. Each element must be
         // non-null because its Clone is called.
         nsoftware.core.j2cs.ics200c list = new nsoftware.core.j2cs.ics200c();
         for (int i = 0; i < this.Count; i++) list.Add(UnwrapHelper(this[i].Clone()));
         return new DropboxResourceList(list, this.readOnly);
      }

   }

   /// <summary>
   /// Typed enumerator for DropboxResourceList. Movement is forwarded, and Current is run through
   /// the list's Wrap delegate on every read.
   /// </summary>
   public class DropboxResourceEnumerator : System.Collections.Generic.IEnumerator<DropboxResource> {
      private System.Collections.IEnumerator m_Enumerator;
      private nsoftware.core.ics200d2 Wrap;

      internal DropboxResourceEnumerator(System.Collections.IEnumerator enumerator, nsoftware.core.ics200d2 wrap) {
         m_Enumerator = enumerator;
         Wrap = wrap;
      }

      protected object WrapHelper(object o) {
         if(o != null)
            return Wrap(o);
         return null;
      }

      /// <summary>
      /// A repeat read of Current at one position builds another wrapper around the same inner
      /// object.
      /// </summary>
      public DropboxResource Current { get { return (DropboxResource)WrapHelper(m_Enumerator.Current); } }
      object System.Collections.IEnumerator.Current { get { return WrapHelper(m_Enumerator.Current); } }
 
      public bool MoveNext() {
         return m_Enumerator.MoveNext();
      }

      public void Reset() {
         m_Enumerator.Reset();
      }
      
      public void Dispose() {
         // Releases only the reference to the source enumerator; later calls throw
         // NullReferenceException.
         m_Enumerator = null;
      }
   }

}
