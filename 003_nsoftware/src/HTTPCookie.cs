/*
 * Exposes a core cookie object through properties whose accessors call the matching core methods
 * and turn any CoreException into a ZenleRixException. Name and Value can be set, while Domain,
 * Expiration, Path and Secure have only getters. HTTPCookieList presents an untyped list of
 * CoreHTTPCookie objects as a typed list: arguments are unwrapped to their core object before they
 * reach the list, and core entries are wrapped in a new HTTPCookie on each read. A readOnly flag
 * blocks every mutating list call with NotSupportedException, and HTTPCookieEnumerator wraps each
 * element as Current is read.
 */
using System;using nsoftware.core;using nsoftware.core.j2cs;using System.Collections;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Reflection;using System.Text;using System.Runtime.InteropServices;using System.Diagnostics;using System.IO;using System.Net;namespace nsoftware.ZenleRix{/** <summary>A cookie.</summary> */public class HTTPCookie : ICloneable, IDisposable, ISelfDescriptor {private CoreHTTPCookie obj;internal CoreHTTPCookie Unwrap(){
    // Returns the wrapped core object itself, so a list that stores it shares state with this
    // cookie: setting Name or Value later changes the stored entry, and two wrappers read from one
    // index see each other's changes.
    return obj;
}/**
 * <summary>Gets an HTTP cookie's attached domain.</summary>
 * <remarks><para>
contains the HTTP cookie's attached domain (if any is specified).
</para></remarks>
 */[DefaultValue("")]public string Domain {get{try{return obj.GetDomain();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets an HTTP cookie's expiration information.</summary>
 * <remarks><para>
contains the HTTP cookie's expiration date (if any is set).
</para></remarks>
 */[DefaultValue("")]public string Expiration {get{try{return obj.GetExpiration();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Sets or gets the cookie name.</summary>
 * <remarks><para>
Sets or gets the cookie name.
</para></remarks>
 */[DefaultValue("")]public string Name {get{try{return obj.GetName();
 }catch(CoreException e){throw new ZenleRixException(e);}}set{try{obj.SetName(value);}catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the cookie path.</summary>
 * <remarks><para>
Gets the cookie path.
</para></remarks>
 */[DefaultValue("")]public string Path {get{try{return obj.GetPath();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets whether the HTTP cookie is secure.</summary>
 * <remarks><para>
indicates whether the HTTP cookie is secure.
</para></remarks>
 */[DefaultValue(false)]public bool Secure {get{try{return obj.GetSecure();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Sets or gets the cookie value.</summary>
 * <remarks><para>
Sets or gets the cookie value.
</para></remarks>
 */[DefaultValue("")]public string Value {get{try{return obj.GetValue();
 }catch(CoreException e){throw new ZenleRixException(e);}}set{try{obj.SetValue(value);}catch(CoreException e){throw new ZenleRixException(e);}}}/** <summary>Creates a new HTTPCookie instance with all fields set to their default values.</summary> */public HTTPCookie(){ 
    // The public constructors create their own core object, while the internal one below adopts a
    // core object handed in by the list's Wrap method.
    obj = new CoreHTTPCookie(); } /** <summary>Creates a new HTTPCookie instance with the provided name and value.</summary>
 * <param name="name">Sets or gets the cookie name.</param>
 * <param name="value">Sets or gets the cookie value.</param>
 */public HTTPCookie(string name,string value){ 
    // Name and value are passed straight to the core object. Any exception from that constructor
    // is not converted to ZenleRixException.
    obj = new CoreHTTPCookie(name,value); } internal HTTPCookie(CoreHTTPCookie obj) { 
    // Adopts the given core object without copying it. Dispose disposes that shared object when it
    // implements IDisposable, so disposing a cookie read from a list also affects the entry the
    // list still holds. When the core object is not an ISelfDescriptor, GetDescriptiveProps
    // returns an empty array and GetShouldSerialize returns false.
    this.obj = obj; }public void Dispose(){ if (obj != null && (object)obj is IDisposable) ((IDisposable)(object)obj).Dispose(); obj = null; }public object Clone() { return new HTTPCookie((CoreHTTPCookie)obj.Clone()); }[EditorBrowsable(EditorBrowsableState.Never)]public string[] GetDescriptiveProps() {if ((object)obj is ISelfDescriptor) return ((ISelfDescriptor)(object)obj).GetDescriptiveProps();else return new string[0];}[EditorBrowsable(EditorBrowsableState.Never)]public bool GetShouldSerialize() { return ((object)obj is ISelfDescriptor) && ((ISelfDescriptor)(object)obj).GetShouldSerialize(); }}public sealed class HTTPCookieList : ICloneable,IList<HTTPCookie>,IList{private IList m_List;private bool readOnly;internal HTTPCookieList(IList list, bool readOnly){
    // The caller's list is kept by reference; readOnly only blocks changes made through this
    // wrapper.
    m_List = list;
    this.readOnly = readOnly;
}public void Add(HTTPCookie value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
}public bool Contains(HTTPCookie value){
    // The lookup compares core objects, so a different HTTPCookie built around the same core
    // object as a stored entry is still found.
    return m_List.Contains(UnwrapHelper(value));
}public int IndexOf(HTTPCookie value){
    return m_List.IndexOf(UnwrapHelper(value));
}public void Insert(int index, HTTPCookie value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
}public bool Remove(HTTPCookie value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    // The underlying IList.Remove returns void, so the result comes from this earlier Contains
    // check.
    bool result = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return result;
}public void CopyTo(HTTPCookie[] array, int index){
    // Stops without error once the array is full: 3 cookies copied at index 1 into an array of
    // length 3 fill slots 1 and 2 and drop the third.
    IEnumerator e = GetEnumerator();
    while (e.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(e.Current), index++);
}public IEnumerator<HTTPCookie> GetEnumerator(){
    return new HTTPCookieEnumerator(m_List.GetEnumerator(),new WrapDelegate(Wrap));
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
    // Returning an existing HTTPCookie unchanged lets CopyTo pass already-wrapped items through
    // WrapHelper again without nesting wrappers.
    if (o is HTTPCookie)
        return o;
    return new HTTPCookie((CoreHTTPCookie)o);
}static private object Unwrap(object o){
    // Any other argument type, such as a string given to Add(object), fails the cast below with
    // InvalidCastException.
    if (o is CoreHTTPCookie)
        return o;
    return ((HTTPCookie)o).Unwrap();
}private object WrapHelper(object o){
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
        }}public void AddRange(HTTPCookieList coll){
    // Adds clones rather than the source's cookies, going through Add, so a read-only target
    // throws at the first item and an empty source never throws.
    foreach(HTTPCookie item in coll)
        Add((HTTPCookie)item.Clone());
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
}public HTTPCookie this[int index] {get{
            // Each read builds a new HTTPCookie, so comparing list[0] with list[0] by reference
            // gives false.
            return (HTTPCookie)WrapHelper(m_List[index]);
        }set{
            if (readOnly)
                throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value);
        }}IEnumerator IEnumerable.GetEnumerator(){
    return new WrappingEnumerator(m_List.GetEnumerator(),new WrapDelegate(Wrap));
}public object Clone(){
    // Each entry is copied through HTTPCookie.Clone, which clones the core object, and the new
    // list keeps the readOnly flag.
    JArrayList retval = new JArrayList();
    for (int i = 0; i < Count; i++)
        retval.Add(UnwrapHelper(this[i].Clone()));
    return new HTTPCookieList(retval, readOnly);
}}public class HTTPCookieEnumerator : IEnumerator<HTTPCookie>{
private IEnumerator m_Enumerator;private WrapDelegate Wrap;internal HTTPCookieEnumerator(IEnumerator enumerator, WrapDelegate wrap){
    m_Enumerator = enumerator;
    Wrap = wrap;
}protected object WrapHelper(object o){
    if (o != null)
        return Wrap.Invoke(o);
    return null;
}public HTTPCookie Current {get{
            return (HTTPCookie)WrapHelper(m_Enumerator.Current);
        }}object IEnumerator.Current {get{
            return WrapHelper(m_Enumerator.Current);
        }}public bool MoveNext(){
    return m_Enumerator.MoveNext();
}public void Reset(){
    m_Enumerator.Reset();
}public void Dispose(){
    // Nulling the inner enumerator makes any later MoveNext, Reset or Current throw
    // NullReferenceException.
    m_Enumerator = null;
}}}
