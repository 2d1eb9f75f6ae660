/*
 * Presents a non-generic IList holding inner ics200n7 objects as a typed list of GDrivePermission
 * wrappers. Element writes unwrap their argument before storing it. Reads build a new wrapper each
 * time over the stored inner object, so two reads of one slot give different wrappers that share
 * state. The readOnly flag, fixed at construction, makes every structural change throw
 * NotSupportedException. It does not block lookups, counts or edits made through a returned
 * wrapper's setters. GDrivePermissionEnumerator carries the Wrap delegate, so enumeration also
 * yields wrappers.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	public sealed class GDrivePermissionList : 
		ICloneable, System.Collections.Generic.IList<GDrivePermission>, System.Collections.IList
		{
        /// <summary>
        /// Supplied by library code and not copied. Elements added through this class are stored
        /// unwrapped, and null entries stay null.
        /// </summary>
        System.Collections.IList m_List;
        bool readOnly;

        internal GDrivePermissionList(System.Collections.IList list, bool readOnly) {
            m_List = list;
            this.readOnly = readOnly;
        }
    
        public void Add(GDrivePermission value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Add(UnwrapHelper(value));
        }

        /// <summary>
        /// Matches on the unwrapped inner object, so a different wrapper over the same inner object
        /// is still found; the backing list's equality decides the match.
        /// </summary>
        public bool Contains(GDrivePermission value) {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(GDrivePermission value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, GDrivePermission value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List.Insert(index, UnwrapHelper(value));
        }

        /// <summary>
        /// Takes Contains first because IList.Remove reports nothing: for list [A, B], Remove(C)
        /// returns false and leaves both.
        /// </summary>
        public bool Remove(GDrivePermission value) {
            if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
            
            bool found = m_List.Contains(UnwrapHelper(value));
            m_List.Remove(UnwrapHelper(value));
            return found;
        }

        /// <summary>
        /// Stops at whichever runs out first, the list or the array, without throwing. For example,
        /// 3 elements into a 5-slot array from index 3 fill slots 3 and 4 and leave out the third
        /// element. Values are already wrappers here, and Wrap passes them through.
        /// </summary>
        public void CopyTo(GDrivePermission[] array, int index) {
            System.Collections.IEnumerator en = this.GetEnumerator();
            while (en.MoveNext() && index < array.Length)
                array.SetValue(WrapHelper(en.Current), index++);  
        }

        public System.Collections.Generic.IEnumerator<GDrivePermission> GetEnumerator() {
            // The delegate built from Wrap lets the enumerator turn each inner object into a
            // wrapper as it is read.
            return new GDrivePermissionEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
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

        public void CopyTo(Array array, int index) {
            System.Collections.IEnumerator en = this.m_List.GetEnumerator();
            while (en.MoveNext() && index < array.Length)
                array.SetValue(WrapHelper(en.Current), index++);  
        }
        
        /// <summary>
        /// Passing a GDrivePermission through keeps an already-wrapped value from being wrapped
        /// twice; any other type makes the cast throw InvalidCastException.
        /// </summary>
        private static object Wrap(object o) {
            if (o is GDrivePermission) return o;
            return new GDrivePermission((ics200n7)o);
        }

        /// <summary>
        /// Accepts either form, so the object-typed overloads can take inner objects directly;
        /// anything else throws InvalidCastException.
        /// </summary>
        private static object Unwrap(object o) {
            if (o is ics200n7) return o;
            return ((GDrivePermission)o).Unwrap();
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
        /// Adds each item's Clone result rather than the item itself. Because it goes through Add,
        /// a read-only target throws at the first item. A null entry in coll throws
        /// NullReferenceException at item.Clone().
        /// </summary>
        public void AddRange(GDrivePermissionList coll) {
            foreach (GDrivePermission item in coll) 
                this.Add((GDrivePermission)item.Clone());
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

        public GDrivePermission this[int index] {
            set {
                if (readOnly) throw new NotSupportedException("Operation prohibited: list is read-only.");
                m_List[index] = UnwrapHelper(value);
            }
            get {
                return (GDrivePermission)WrapHelper(m_List[index]);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
        }

        /// <summary>
        /// The copy holds unwrapped clones in a fresh ics200c and keeps the same readOnly flag.
        /// </summary>
        public object Clone() {
            ics200c newList = new ics200c();
            for (int i=0; i<this.Count; i++) {
                newList.Add(UnwrapHelper(((GDrivePermission)this[i]).Clone()));
            }
            return new GDrivePermissionList(newList, readOnly);
        }
    }

    public class GDrivePermissionEnumerator : 
        System.Collections.Generic.IEnumerator<GDrivePermission>, System.Collections.IEnumerator
        {
        private System.Collections.IEnumerator m_Enumerator;
        private ics200d2 Wrap;

        internal GDrivePermissionEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap) {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o != null) return Wrap(o);
            return null;
        }

        public GDrivePermission Current {
            get { return (GDrivePermission)WrapHelper(m_Enumerator.Current); }
        }

        object System.Collections.IEnumerator.Current { get { 
            return WrapHelper(m_Enumerator.Current); 
        } }

        public bool MoveNext() { return m_Enumerator.MoveNext(); }

        public void Reset() { m_Enumerator.Reset(); }
        
        /// <summary>
        /// Clears the field only; a later MoveNext, Reset or Current call throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose() { m_Enumerator = null; }
    }
}
