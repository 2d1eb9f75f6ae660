/*
 * Exposes a backing list of inner upload-part objects as a typed GlacierPart list that can be
 * marked read-only. Incoming wrappers are unwrapped before they are stored, and stored objects are
 * wrapped again on every read, so a read returns a fresh GlacierPart over the same inner object
 * each time. Every member that changes the list tests the read-only flag first and throws
 * NotSupportedException, while lookups, enumeration and copying are always allowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Represents a strongly typed GlacierPartList
	/// </summary>
	public sealed class GlacierPartList : ICloneable, IList<GlacierPart>, IList {
		/// <summary>
		/// Holds the constructor's list by reference, so changes go to that same list.
		/// </summary>
		private IList m_List;
        /// <summary>
        /// Only this wrapper's mutators consult the flag; Clone copies it, and IsReadOnly returns
        /// it.
        /// </summary>
        private bool readOnly;

        internal GlacierPartList(IList list, bool readOnly) {
          this.m_List = list;
          this.readOnly = readOnly;
        }
        public void Add(GlacierPart value) {
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Add(UnwrapHelper(value));
        }
        public bool Contains(GlacierPart value) {
          return m_List.Contains(UnwrapHelper(value));
        }
        public int IndexOf(GlacierPart value) {
          return m_List.IndexOf(UnwrapHelper(value));
        }
        public void Insert(int index, GlacierPart value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Insert(index, UnwrapHelper(value));
        }
        public bool Remove(GlacierPart value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          // Contains is asked first because IList.Remove gives no result; the return value is that
          // earlier answer.
          bool result = m_List.Contains(UnwrapHelper(value));
          m_List.Remove(UnwrapHelper(value));
          return result;
        }
        public void CopyTo(GlacierPart[] array, int index){
          System.Collections.IEnumerator e = this.GetEnumerator();
          // The loop ends when the array runs out rather than throwing. For example, 5 items
          // copied into an array of length 3 from index 1 fill only indexes 1 and 2.
          while (e.MoveNext() && index < array.Length){ 
            // The items are already wrappers from GetEnumerator, and Wrap returns them unchanged.
            array.SetValue(WrapHelper(e.Current), index++);
          }
        }
        public IEnumerator<GlacierPart> GetEnumerator(){
          return new GlacierPartEnumerator(m_List.GetEnumerator(), new ics200d2(GlacierPartList.Wrap));
        }
        
        public int Add(object value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          return m_List.Add(UnwrapHelper(value));
        }
        public bool Contains(object value){
          return m_List.Contains(UnwrapHelper(value));
        }
        public int IndexOf(object value){
          return m_List.IndexOf(UnwrapHelper(value));
        }
        public void Insert(int index, object value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Insert(index, UnwrapHelper(value));
        }
        object IList.this[int index] {
          get { return WrapHelper(m_List[index]); }
          set { 
            if (readOnly){
              throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List[index] = UnwrapHelper(value);
          }
        }
        public void Remove(object value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Remove(UnwrapHelper(value));
        }
        public void CopyTo(Array array, int index){
          IEnumerator e = m_List.GetEnumerator();
          while (e.MoveNext() && index < array.Length){ 
            array.SetValue(WrapHelper(e.Current), index++);
          }
        }

        /// <summary>
        /// A GlacierPart is returned unchanged; any other object is cast to the inner type, and an
        /// unrelated type throws InvalidCastException.
        /// </summary>
        private static object Wrap(object o) {
          if (o is GlacierPart) {
            return o;
          }
          return new GlacierPart((ics200od) o);
        }
        /// <summary>
        /// An inner object passes through; anything else is cast to GlacierPart before its inner
        /// object is taken.
        /// </summary>
        private static object Unwrap(object o) {
          if (o is ics200od) {
            return o;
          }
          return ((GlacierPart) o).Unwrap();
        }
        
        private object WrapHelper(object o) {
            return (o == null? null : GlacierPartList.Wrap(o));
        }
        private object UnwrapHelper(object o) {
            return (o == null? null : GlacierPartList.Unwrap(o));
        }
        public int Count { get { return m_List.Count; } }
        public bool IsSynchronized { get { return m_List.IsSynchronized; } }
        public object SyncRoot { get { return m_List.SyncRoot; } }
        public void AddRange(GlacierPartList coll) {
          // Cloning each element keeps the lists from sharing inner objects. Going through Add
          // means a read-only target throws on the first element, while an empty source changes
          // nothing.
          foreach (GlacierPart el in coll) { this.Add((GlacierPart)el.Clone()); }
        }
        public void Clear(){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Clear();
        }
        /// <summary>
        /// This passes through from the backing list; IsReadOnly below reflects only this wrapper's
        /// flag.
        /// </summary>
        public bool IsFixedSize { get { return m_List.IsFixedSize; } }
        public bool IsReadOnly { get { return readOnly; } }
        public void RemoveAt(int index){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.RemoveAt(index);
        }
        public GlacierPart this[int index] {
          get { return (GlacierPart) WrapHelper(m_List[index]); }
          set {
            if (readOnly){
              throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List[index] = UnwrapHelper(value);
          }
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
          return new ics200d3(m_List.GetEnumerator(), new ics200d2(GlacierPartList.Wrap));
        }
        
        public object Clone() {
          ics200c newList = new ics200c();
          for(int i = 0; i < this.Count; i++) { 
            // this[i] wraps the entry, Clone copies its inner object, and UnwrapHelper takes the
            // copy's inner object for the new backing list.
            newList.Add(UnwrapHelper(this[i].Clone()));
          }
          return new GlacierPartList(newList, this.readOnly);
        }
	}
}
