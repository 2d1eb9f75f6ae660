/*
 * Adapts an untyped list of CoreHDFSDirSummary objects into a typed list of HDFSDirSummary values.
 * Each argument passes through UnwrapHelper before it reaches the underlying list. Each stored
 * core entry passes through WrapHelper on the way out, which builds a new HDFSDirSummary around
 * it, so two reads of one index give distinct instances. A readOnly flag set at construction makes
 * each mutating member throw NotSupportedException before the underlying list is touched.
 * HDFSDirSummaryEnumerator applies the same static Wrap method to each element as Current is read.
 */
using System;using nsoftware.core;using nsoftware.core.j2cs;using System.Collections;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Reflection;using System.Text;using System.Runtime.InteropServices;using System.Diagnostics;using System.IO;using System.Net;namespace nsoftware.ZenleRix{public sealed class HDFSDirSummaryList : ICloneable,IList<HDFSDirSummary>,IList{private IList m_List;private bool readOnly;internal HDFSDirSummaryList(IList list, bool readOnly){
    // The list is kept by reference, not copied, so whoever still holds it can change the contents
    // even when readOnly is true; the flag only guards calls made through this wrapper.
    m_List = list;
    this.readOnly = readOnly;
}public void Add(HDFSDirSummary value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
}public bool Contains(HDFSDirSummary value){
    return m_List.Contains(UnwrapHelper(value));
}public int IndexOf(HDFSDirSummary value){
    return m_List.IndexOf(UnwrapHelper(value));
}public void Insert(int index, HDFSDirSummary value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
}public bool Remove(HDFSDirSummary value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    // IList.Remove returns nothing, so a Contains check made first supplies the result; false
    // means no matching entry existed.
    bool result = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return result;
}public void CopyTo(HDFSDirSummary[] array, int index){
    // Items arrive already wrapped from the typed enumerator, and Wrap returns an HDFSDirSummary
    // unchanged, so nothing is wrapped twice. Copying stops silently when the array is full: 5
    // entries, array length 4, index 2 fill only slots 2 and 3.
    IEnumerator e = GetEnumerator();
    while (e.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(e.Current), index++);
}public IEnumerator<HDFSDirSummary> GetEnumerator(){
    return new HDFSDirSummaryEnumerator(m_List.GetEnumerator(),new WrapDelegate(Wrap));
}public int Add(object value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    return m_List.Add(UnwrapHelper(value));
}public bool Contains(object value){
    return m_List.Contains(UnwrapHelper(value));
}public int IndexOf(object value){
    return m_List.IndexOf(UnwrapHelper(value));
}public void Insert(int index, object value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
}object IList.this[int index] {get{
            return WrapHelper(m_List[index]);
        }set{
            if (readOnly)
                throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value);
        }}public void Remove(object value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Remove(UnwrapHelper(value));
}public void CopyTo(Array array, int index){
    IEnumerator e = m_List.GetEnumerator();
    while (e.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(e.Current), index++);
}static private object Wrap(object o){
    if (o is HDFSDirSummary)
        return o;
    return new HDFSDirSummary((CoreHDFSDirSummary)o);
}static private object Unwrap(object o){
    // A value that is neither a core object nor an HDFSDirSummary, such as a string given to
    // Add(object), fails the cast below with InvalidCastException.
    if (o is CoreHDFSDirSummary)
        return o;
    return ((HDFSDirSummary)o).Unwrap();
}private object WrapHelper(object o){
    // Null is never wrapped or unwrapped; it goes to the underlying list as null and reads back as
    // null.
    if (o != null)
        return Wrap(o);
    return null;
}private object UnwrapHelper(object o){
    if (o != null)
        return Unwrap(o);
    return null;
}public int Count {get{
            return m_List.Count;
        }}public bool IsSynchronized {get{
            return m_List.IsSynchronized;
        }}public object SyncRoot {get{
            return m_List.SyncRoot;
        }}public void AddRange(HDFSDirSummaryList coll){
    // Adds a clone of each item through Add, so a read-only target throws at the first item, and
    // an empty source adds nothing and never throws.
    foreach(HDFSDirSummary item in coll)
        Add((HDFSDirSummary)item.Clone());
}public void Clear(){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Clear();
}public bool IsFixedSize {get{
            return m_List.IsFixedSize;
        }}public bool IsReadOnly {get{
            return readOnly;
        }}public void RemoveAt(int index){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.RemoveAt(index);
}public HDFSDirSummary this[int index] {get{
            return (HDFSDirSummary)WrapHelper(m_List[index]);
        }set{
            if (readOnly)
                throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value);
        }}IEnumerator IEnumerable.GetEnumerator(){
    return new WrappingEnumerator(m_List.GetEnumerator(),new WrapDelegate(Wrap));
}public object Clone(){
    // Fills a new JArrayList with unwrapped clones and keeps the readOnly flag, so a clone of a
    // read-only list is read-only too.
    JArrayList retval = new JArrayList();
    for (int i = 0; i < Count; i++)
        retval.Add(UnwrapHelper(this[i].Clone()));
    return new HDFSDirSummaryList(retval, readOnly);
}}public class HDFSDirSummaryEnumerator : IEnumerator<HDFSDirSummary>{
private IEnumerator m_Enumerator;private WrapDelegate Wrap;internal HDFSDirSummaryEnumerator(IEnumerator enumerator, WrapDelegate wrap){
    m_Enumerator = enumerator;
    Wrap = wrap;
}protected object WrapHelper(object o){
    if (o != null)
        return Wrap.Invoke(o);
    return null;
}public HDFSDirSummary Current {get{
            return (HDFSDirSummary)WrapHelper(m_Enumerator.Current);
        }}object IEnumerator.Current {get{
            return WrapHelper(m_Enumerator.Current);
        }}public bool MoveNext(){
    return m_Enumerator.MoveNext();
}public void Reset(){
    m_Enumerator.Reset();
}public void Dispose(){
    // Once this is null, MoveNext, Reset and Current throw NullReferenceException.
    m_Enumerator = null;
}}}
