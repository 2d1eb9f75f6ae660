/*
 * Shows a backing list of inner header objects as a typed list of Header, with an optional
 * read-only flag. Headers are unwrapped on the way in and wrapped on the way out, and each read
 * creates a new Header around the stored object, so two reads of one index are different Header
 * objects over the same inner object. All mutators check the flag first and throw
 * NotSupportedException when it is set. Lookups, enumeration and copying are not restricted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Represents a strongly typed HeaderList
	/// </summary>
	public sealed class HeaderList : ICloneable, IList<Header>, IList {
		/// <summary>
		/// This is the constructor's list itself, so the caller that created this wrapper sees
		/// every change.
		/// </summary>
		private IList m_List;
        /// <summary>
        /// Only this wrapper's mutators look at the flag; Clone keeps it, and IsReadOnly reports
        /// it.
        /// </summary>
        private bool readOnly;

        internal HeaderList(IList list, bool readOnly) {
          this.m_List = list;
          this.readOnly = readOnly;
        }
        public void Add(Header value) {
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Add(UnwrapHelper(value));
        }
        public bool Contains(Header value) {
          return m_List.Contains(UnwrapHelper(value));
        }
        public int IndexOf(Header value) {
          return m_List.IndexOf(UnwrapHelper(value));
        }
        public void Insert(int index, Header value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Insert(index, UnwrapHelper(value));
        }
        public bool Remove(Header value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          // The answer comes from Contains before removal, because IList.Remove has no return
          // value.
          bool result = m_List.Contains(UnwrapHelper(value));
          m_List.Remove(UnwrapHelper(value));
          return result;
        }
        public void CopyTo(Header[] array, int index){
          System.Collections.IEnumerator e = this.GetEnumerator();
          // The copy stops when the array is full, without an error. For example, 4 headers copied
          // into an array of length 2 from index 0 copy only the first 2.
          while (e.MoveNext() && index < array.Length){ 
            // The enumerator already gives Header objects, and Wrap returns them as they are.
            array.SetValue(WrapHelper(e.Current), index++);
          }
        }
        public IEnumerator<Header> GetEnumerator(){
          return new HeaderEnumerator(m_List.GetEnumerator(), new ics200d2(HeaderList.Wrap));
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
        /// A Header is returned as is; any other object is cast to the inner type, which throws
        /// InvalidCastException for an unrelated type.
        /// </summary>
        private static object Wrap(object o) {
          if (o is Header) {
            return o;
          }
          return new Header((ics200en) o);
        }
        /// <summary>
        /// An inner object passes through unchanged; anything else must be a Header, or the cast
        /// throws.
        /// </summary>
        private static object Unwrap(object o) {
          if (o is ics200en) {
            return o;
          }
          return ((Header) o).Unwrap();
        }
        
        private object WrapHelper(object o) {
            return (o == null? null : HeaderList.Wrap(o));
        }
        private object UnwrapHelper(object o) {
            return (o == null? null : HeaderList.Unwrap(o));
        }
        public int Count { get { return m_List.Count; } }
        public bool IsSynchronized { get { return m_List.IsSynchronized; } }
        public object SyncRoot { get { return m_List.SyncRoot; } }
        public void AddRange(HeaderList coll) {
          // Each header is cloned so the two lists keep separate inner objects. Add enforces the
          // read-only flag, so a read-only target throws on the first element, and an empty source
          // adds nothing.
          foreach (Header el in coll) { this.Add((Header)el.Clone()); }
        }
        public void Clear(){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Clear();
        }
        public bool IsFixedSize { get { return m_List.IsFixedSize; } }
        /// <summary>
        /// This is this wrapper's flag, not the backing list's own IsReadOnly.
        /// </summary>
        public bool IsReadOnly { get { return readOnly; } }
        public void RemoveAt(int index){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.RemoveAt(index);
        }
        public Header this[int index] {
          get { return (Header) WrapHelper(m_List[index]); }
          set {
            if (readOnly){
              throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List[index] = UnwrapHelper(value);
          }
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
          // The non-generic path uses a separate enumerator type built with the same Wrap
          // delegate, so it also yields Header objects.
          return new ics200d3(m_List.GetEnumerator(), new ics200d2(HeaderList.Wrap));
        }
        
        public object Clone() {
          ics200c newList = new ics200c();
          for(int i = 0; i < this.Count; i++) { 
            // Each entry is wrapped, cloned and unwrapped again, so the new list holds copied
            // inner objects and keeps the same read-only flag.
            newList.Add(UnwrapHelper(this[i].Clone()));
          }
          return new HeaderList(newList, this.readOnly);
        }
	}
}
