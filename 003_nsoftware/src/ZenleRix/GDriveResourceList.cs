/*
 * Turns a non-generic IList of inner ics200n8 objects, handed in by library code, into a typed
 * list of GDriveResource. Values are unwrapped on the way in and wrapped afresh on each read. The
 * readOnly flag chosen at construction stops Add, Insert, Remove, RemoveAt, Clear and indexer
 * writes with NotSupportedException. Lookups, Count and property edits through a returned wrapper
 * still work on a read-only list. GDriveResourceEnumerator applies the same Wrap delegate while
 * enumerating.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	public sealed class GDriveResourceList : 
		ICloneable, System.Collections.Generic.IList<GDriveResource>, System.Collections.IList
		{
        System.Collections.IList m_List;
        /// <summary>
        /// Set only by the internal constructor and never changed afterwards; IsReadOnly reports
        /// it.
        /// </summary>
        bool readOnly;

        internal GDriveResourceList(System.Collections.IList list, bool readOnly) {
            m_List = list;
            this.readOnly = readOnly;
        }
    
        public void Add(GDriveResource value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Add(UnwrapHelper(value));
        }

        /// <summary>
        /// Unwraps first so the lookup matches the stored inner object; passing null looks for a
        /// null entry.
        /// </summary>
        public bool Contains(GDriveResource value) {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(GDriveResource value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, GDriveResource value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// The result comes from Contains taken before the removal, since IList.Remove reports
        /// nothing; only the first match is removed.
        /// </summary>
        public bool Remove(GDriveResource value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            
            bool found = m_List.Contains(UnwrapHelper(value));
            m_List.Remove(UnwrapHelper(value));
            return found;
        }

        /// <summary>
        /// Copies until the list or the array ends, with no exception. For example, 4 elements, an
        /// array of length 6 and index 4 fill slots 4 and 5 and leave out the last two elements.
        /// </summary>
        public void CopyTo(GDriveResource[] array, int index) {
            System.Collections.IEnumerator en = this.GetEnumerator();
            while (en.MoveNext() && index < array.Length)
                array.SetValue(WrapHelper(en.Current), index++);  
        }

        public System.Collections.Generic.IEnumerator<GDriveResource> GetEnumerator() {
            return new GDriveResourceEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
        }

        public int Add(object value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            return m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(object value) {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(object value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, object value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Insert(index, UnwrapHelper(value));
        }

        object System.Collections.IList.this[int index] {
            get {
                return WrapHelper(m_List[index]);
            }
            set {
                if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
                m_List[index] = UnwrapHelper(value);
            }
        }

        public void Remove(object value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Remove(UnwrapHelper(value));
        }

        /// <summary>
        /// Wraps each inner object read straight from the backing list. If the array's element type
        /// cannot hold a GDriveResource, SetValue throws.
        /// </summary>
        public void CopyTo(Array array, int index) {
            System.Collections.IEnumerator en = this.m_List.GetEnumerator();
            while (en.MoveNext() && index < array.Length)
                array.SetValue(WrapHelper(en.Current), index++);  
        }
        
        /// <summary>
        /// The pass-through branch returns values that are already wrappers, such as those
        /// CopyTo(GDriveResource[], int) takes from GetEnumerator, without adding a second wrapper.
        /// </summary>
        private static object Wrap(object o) {
            if (o is GDriveResource) return o;
            return new GDriveResource((ics200n8)o);
        }

        private static object Unwrap(object o) {
            if (o is ics200n8) return o;
            return ((GDriveResource)o).Unwrap();
        }

        private object WrapHelper(object o) {
            if (o != null) return Wrap(o);
            return null;
        }

        private object UnwrapHelper(object o) {
            if (o != null) return Unwrap(o);
            return null;
        }

        public int Count { get { return m_List.Count; } }
                
        public bool IsSynchronized { get { return m_List.IsSynchronized; } }

        public object SyncRoot { get { return m_List.SyncRoot; } }

        /// <summary>
        /// Clones each item before adding it, so the new entries are not the wrappers held by coll;
        /// a read-only target throws at the first Add.
        /// </summary>
        public void AddRange(GDriveResourceList coll) {
            foreach (GDriveResource item in coll) 
                this.Add((GDriveResource)item.Clone());
        }

        public void Clear() {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Clear();
        }
    
        public bool IsFixedSize { get  { return m_List.IsFixedSize; } }

        public bool IsReadOnly { get  { return readOnly; } }

        public void RemoveAt(int index) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.RemoveAt(index);
        }

        /// <summary>
        /// Each get builds a new wrapper, so list[0] read twice gives two objects that are not
        /// reference-equal but change the same stored element.
        /// </summary>
        public GDriveResource this[int index] {
            set {
                if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
                m_List[index] = UnwrapHelper(value);
            }
            get {
                return (GDriveResource)WrapHelper(m_List[index]);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
        }

        /// <summary>
        /// The copy keeps the readOnly flag, so cloning a read-only list gives another read-only
        /// list.
        /// </summary>
        public object Clone() {
            ics200c newList = new ics200c();
            for (int i=0; i<this.Count; i++) {
                newList.Add(UnwrapHelper(((GDriveResource)this[i]).Clone()));
            }
            return new GDriveResourceList(newList, readOnly);
        }
    }

    /// <summary>
    /// Every read of Current runs the Wrap delegate given at construction, so repeated reads make
    /// new wrappers for the same element.
    /// </summary>
    public class GDriveResourceEnumerator : 
        System.Collections.Generic.IEnumerator<GDriveResource>, System.Collections.IEnumerator
        {
        private System.Collections.IEnumerator m_Enumerator;
        private ics200d2 Wrap;

        internal GDriveResourceEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap) {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o != null) return Wrap(o);
            return null;
        }

        public GDriveResource Current {
            get { return (GDriveResource)WrapHelper(m_Enumerator.Current); }
        }

        object System.Collections.IEnumerator.Current { get { 
            return WrapHelper(m_Enumerator.Current); 
        } }

        public bool MoveNext() { return m_Enumerator.MoveNext(); }

        public void Reset() { m_Enumerator.Reset(); }
        
        /// <summary>
        /// Clears the field only; later MoveNext, Reset or Current calls throw
        /// NullReferenceException.
        /// </summary>
        public void Dispose() { m_Enumerator = null; }
    }
}
