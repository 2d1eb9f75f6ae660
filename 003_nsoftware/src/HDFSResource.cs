using System;using nsoftware.core;using nsoftware.core.j2cs;using System.Collections;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Reflection;using System.Text;using System.Runtime.InteropServices;using System.Diagnostics;using System.IO;using System.Net;namespace nsoftware.ZenleRix{/** <summary>The class represents an HDFS resource on a HDFS server.</summary> */public class HDFSResource : ICloneable, IDisposable, ISelfDescriptor {private CoreHDFSResource obj;internal CoreHDFSResource Unwrap(){
    // This returns the live core object and does not copy it, so lists that store it share its
    // state with this wrapper.
    return obj;
}/**
 * <summary>Gets the time the resource was last accessed.</summary>
 */[DefaultValue(0)]public long AccessTime {get{try{return obj.GetAccessTime();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the block size of the resource.</summary>
 */[DefaultValue(0)]public long BlockSize {get{try{return obj.GetBlockSize();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the child count.</summary>
 */[DefaultValue(0)]public long ChildCount {get{try{return obj.GetChildCount();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Contains the name of the group which owns the resource.</summary>
 * <remarks><para>
contains the name of the group which owns the resource.
</para></remarks>
 */[DefaultValue("")]public string Group {get{try{return obj.GetGroup();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the time the resource was last modified.</summary>
 */[DefaultValue(0)]public long ModifiedTime {get{try{return obj.GetModifiedTime();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the name of the resource.</summary>
 * <remarks><para>
gets the name of the resource.
</para></remarks>
 */[DefaultValue("")]public string Name {get{try{return obj.GetName();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the owner of the resource.</summary>
 * <remarks><para>
gets the owner of the resource.
</para></remarks>
 */[DefaultValue("")]public string Owner {get{try{return obj.GetOwner();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the path of the resource.</summary>
 * <remarks><para>
gets the path of the resource.
</para></remarks>
 */[DefaultValue("")]public string Path {get{try{return obj.GetPath();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the permissions mode assigned to the resource.</summary>
 * <remarks><para>
gets the permissions mode assigned to the resource.
</para></remarks>
 */[DefaultValue("")]public string Permission {get{try{return obj.GetPermission();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the resource's number of block copies.</summary>
 * <remarks><para>
gets the number of copies of blocks in the resource.
</para></remarks>
 */[DefaultValue(0)]public int Replication {get{try{return obj.GetReplication();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the resource's size.</summary>
 */[DefaultValue(0)]public long Size {get{try{return obj.GetSize();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>The resource to which the symlink is linked.</summary>
 * <remarks><para>
The resource to which the symlink is linked.
</para></remarks>
 */[DefaultValue("")]public string SymlinkTarget {get{try{return obj.GetSymlinkTarget();
 }catch(CoreException e){throw new ZenleRixException(e);}}}/**
 * <summary>Gets the resource's type.</summary>
 */[DefaultValue(HDFSResourceTypes.hrtFile)]public HDFSResourceTypes Type {get{try{return (HDFSResourceTypes)(obj.GetResourceType());
 }catch(CoreException e){throw new ZenleRixException(e);}}}/** <summary>Creates a new HDFSResource instance with all fields set to their default values.</summary> */public HDFSResource(){ 
    // The public constructor makes a new core object. The internal constructor below adopts an
    // existing one, which is how list elements are wrapped without copying.
    obj = new CoreHDFSResource(); } internal HDFSResource(CoreHDFSResource obj) { 
    // After Dispose the core object is null, so any later property access or Clone call throws
    // NullReferenceException instead of ZenleRixException.
    this.obj = obj; }public void Dispose(){ if (obj != null && (object)obj is IDisposable) ((IDisposable)(object)obj).Dispose(); obj = null; }public object Clone() { return new HDFSResource((CoreHDFSResource)obj.Clone()); }[EditorBrowsable(EditorBrowsableState.Never)]public string[] GetDescriptiveProps() {if ((object)obj is ISelfDescriptor) return ((ISelfDescriptor)(object)obj).GetDescriptiveProps();else return new string[0];}[EditorBrowsable(EditorBrowsableState.Never)]public bool GetShouldSerialize() { return ((object)obj is ISelfDescriptor) && ((ISelfDescriptor)(object)obj).GetShouldSerialize(); }}public sealed class HDFSResourceList : ICloneable,IList<HDFSResource>,IList{private IList m_List;private bool readOnly;internal HDFSResourceList(IList list, bool readOnly){
    m_List = list;
    this.readOnly = readOnly;
}public void Add(HDFSResource value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Add(UnwrapHelper(value));
}public bool Contains(HDFSResource value){
    return m_List.Contains(UnwrapHelper(value));
}public int IndexOf(HDFSResource value){
    return m_List.IndexOf(UnwrapHelper(value));
}public void Insert(int index, HDFSResource value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    m_List.Insert(index, UnwrapHelper(value));
}public bool Remove(HDFSResource value){
    if (readOnly)
        throw new NotSupportedException("Operation prohibited: list is read-only.");
    // Membership is checked before removing because IList.Remove returns nothing, and this method
    // has to report whether an item was actually there.
    bool result = m_List.Contains(UnwrapHelper(value));
    m_List.Remove(UnwrapHelper(value));
    return result;
}public void CopyTo(HDFSResource[] array, int index){
    IEnumerator e = GetEnumerator();
    // Copying stops quietly when the array is full, so a short array receives only the leading
    // items and no exception is thrown.
    while (e.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(e.Current), index++);
}public IEnumerator<HDFSResource> GetEnumerator(){
    return new HDFSResourceEnumerator(m_List.GetEnumerator(),new WrapDelegate(Wrap));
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
    // This overload enumerates the inner list directly and wraps each element here, whereas the
    // typed overload goes through the wrapping enumerator.
    IEnumerator e = m_List.GetEnumerator();
    while (e.MoveNext() && index < array.Length)
        array.SetValue(WrapHelper(e.Current), index++);
}static private object Wrap(object o){
    // Wrap is skipped for an element that is already a public wrapper, so an inner list may hold
    // either kind of object.
    if (o is HDFSResource)
        return o;
    // Every read makes a new wrapper around the same core object, so reference equality between
    // two reads of one index does not hold.
    return new HDFSResource((CoreHDFSResource)o);
}static private object Unwrap(object o){
    // Unwrap leaves a core object unchanged, so lookups compare core objects no matter which kind
    // of object the caller passes in.
    if (o is CoreHDFSResource)
        return o;
    return ((HDFSResource)o).Unwrap();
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
        }}public void AddRange(HDFSResourceList coll){
    // Each item is cloned before it is added, so the two lists never share core objects. The
    // read-only check in Add still applies.
    foreach(HDFSResource item in coll)
        Add((HDFSResource)item.Clone());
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
}public HDFSResource this[int index] {get{
            return (HDFSResource)WrapHelper(m_List[index]);
        }set{
            if (readOnly)
                throw new NotSupportedException("Operation prohibited: list is read-only.");
            m_List[index] = UnwrapHelper(value);
        }}IEnumerator IEnumerable.GetEnumerator(){
    return new WrappingEnumerator(m_List.GetEnumerator(),new WrapDelegate(Wrap));
}public object Clone(){
    // The clone is a deep copy into a new backing list that keeps the same read-only flag.
    JArrayList retval = new JArrayList();
    for (int i = 0; i < Count; i++)
        retval.Add(UnwrapHelper(this[i].Clone()));
    return new HDFSResourceList(retval, readOnly);
}}public class HDFSResourceEnumerator : IEnumerator<HDFSResource>{
private IEnumerator m_Enumerator;private WrapDelegate Wrap;internal HDFSResourceEnumerator(IEnumerator enumerator, WrapDelegate wrap){
    m_Enumerator = enumerator;
    Wrap = wrap;
}protected object WrapHelper(object o){
    if (o != null)
        return Wrap.Invoke(o);
    return null;
}public HDFSResource Current {get{
            return (HDFSResource)WrapHelper(m_Enumerator.Current);
        }}object IEnumerator.Current {get{
            return WrapHelper(m_Enumerator.Current);
        }}public bool MoveNext(){
    return m_Enumerator.MoveNext();
}public void Reset(){
    m_Enumerator.Reset();
}public void Dispose(){
    // Disposing only drops the reference. Any later MoveNext or Current call then fails with a
    // NullReferenceException.
    m_Enumerator = null;
}}}
