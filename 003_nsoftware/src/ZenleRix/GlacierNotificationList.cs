/*
 * Presents a list of inner library notification objects as a typed, optionally read-only list of
 * GlacierNotification. Values going in are unwrapped to their inner object, and values coming out
 * are wrapped, so the backing list holds inner objects while callers see wrappers. Each read
 * builds a new wrapper around the stored object, so two reads of one index give different wrapper
 * instances over the same inner object. Every mutating member checks the read-only flag before
 * touching the backing list, while queries, enumeration and copying still work.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Represents a strongly typed GlacierNotificationList
	/// </summary>
	public sealed class GlacierNotificationList : ICloneable, IList<GlacierNotification>, IList {
		/// <summary>
		/// This is the list handed to the constructor, not a copy, so anyone else holding it sees
		/// the same changes.
		/// </summary>
		private IList m_List;
        /// <summary>
        /// Fixed at construction; the mutators check it, IsReadOnly reports it, and Clone passes it
        /// on.
        /// </summary>
        private bool readOnly;

        internal GlacierNotificationList(IList list, bool readOnly) {
          this.m_List = list;
          this.readOnly = readOnly;
        }
        public void Add(GlacierNotification value) {
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Add(UnwrapHelper(value));
        }
        public bool Contains(GlacierNotification value) {
          return m_List.Contains(UnwrapHelper(value));
        }
        public int IndexOf(GlacierNotification value) {
          return m_List.IndexOf(UnwrapHelper(value));
        }
        public void Insert(int index, GlacierNotification value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Insert(index, UnwrapHelper(value));
        }
        public bool Remove(GlacierNotification value){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          // The value is checked for before removal so the method can say whether anything was
          // removed, because IList.Remove returns nothing.
          bool result = m_List.Contains(UnwrapHelper(value));
          m_List.Remove(UnwrapHelper(value));
          return result;
        }
        public void CopyTo(GlacierNotification[] array, int index){
          System.Collections.IEnumerator e = this.GetEnumerator();
          // Copying stops once the array is full instead of throwing. With 3 items, an array of
          // length 4 and a start index of 2, only the first 2 items are copied.
          while (e.MoveNext() && index < array.Length){ 
            // The enumerator already yields wrappers, and Wrap returns a wrapper unchanged, so
            // nothing is wrapped twice.
            array.SetValue(WrapHelper(e.Current), index++);
          }
        }
        public IEnumerator<GlacierNotification> GetEnumerator(){
          return new GlacierNotificationEnumerator(m_List.GetEnumerator(), new ics200d2(GlacierNotificationList.Wrap));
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
        /// A wrapper passes through as is. Anything else is cast to the inner type, so a foreign
        /// object throws InvalidCastException.
        /// </summary>
        private static object Wrap(object o) {
          if (o is GlacierNotification) {
            return o;
          }
          return new GlacierNotification((ics200oc) o);
        }
        /// <summary>
        /// This is the reverse of Wrap: inner objects pass through, and anything else must be a
        /// GlacierNotification or the cast throws.
        /// </summary>
        private static object Unwrap(object o) {
          if (o is ics200oc) {
            return o;
          }
          return ((GlacierNotification) o).Unwrap();
        }
        
        private object WrapHelper(object o) {
            return (o == null? null : GlacierNotificationList.Wrap(o));
        }
        private object UnwrapHelper(object o) {
            return (o == null? null : GlacierNotificationList.Unwrap(o));
        }
        public int Count { get { return m_List.Count; } }
        public bool IsSynchronized { get { return m_List.IsSynchronized; } }
        public object SyncRoot { get { return m_List.SyncRoot; } }
        public void AddRange(GlacierNotificationList coll) {
          // Each element is cloned so the two lists do not share inner objects. Additions go
          // through Add, so a read-only target throws on the first element, and an empty source
          // adds nothing.
          foreach (GlacierNotification el in coll) { this.Add((GlacierNotification)el.Clone()); }
        }
        public void Clear(){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.Clear();
        }
        public bool IsFixedSize { get { return m_List.IsFixedSize; } }
        public bool IsReadOnly { get { return readOnly; } }
        public void RemoveAt(int index){
          if (readOnly){
            throw new System.NotSupportedException("Operation prohibited: list is read-only.");
          }
          m_List.RemoveAt(index);
        }
        public GlacierNotification this[int index] {
          get { return (GlacierNotification) WrapHelper(m_List[index]); }
          set {
            if (readOnly){
              throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List[index] = UnwrapHelper(value);
          }
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator() {
          return new ics200d3(m_List.GetEnumerator(), new ics200d2(GlacierNotificationList.Wrap));
        }
        
        public object Clone() {
          ics200c newList = new ics200c();
          for(int i = 0; i < this.Count; i++) { 
            // Each element is cloned through its wrapper and then unwrapped, so the new list holds
            // the clones' inner objects rather than this list's entries.
            newList.Add(UnwrapHelper(this[i].Clone()));
          }
          return new GlacierNotificationList(newList, this.readOnly);
        }
	}
}
