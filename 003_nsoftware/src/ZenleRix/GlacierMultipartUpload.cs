using System;
using nsoftware.core;
namespace nsoftware.ZenleRix {
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using ics200ee=nsoftware.core.ics200ee;
    using ics200ob=nsoftware.core.ics200ob;
    using ics200d2=nsoftware.core.ics200d2;
    using ics200d3=nsoftware.core.ics200d3;
    using nsoftware.core;
    using nsoftware.core.j2cs;
    /// <summary>
    /// The MultipartUpload type is used to configure multipart upload information for the AmazonGlacier component
    /// </summary>
    /// <remarks><p> An instance of this class is configured on the AmazonGlacier component. Use the GetNextMultipartUpload method in order to populate the individual multipart upload information. Then the individual multipart upload information will update in the GlacierMultipartUpload class and do not need to be accessed from the AmazonGlacier class.</p></remarks>
    public class GlacierMultipartUpload : System.ICloneable, System.IDisposable, ISelfDescriptor
    {
        /// <summary>
        /// Read-only view over the inner upload record; no setters are exposed.
        /// </summary>
        ics200ob obj;
        /// <summary>Creates an instance of MultipartUpload with default settings. </summary>
        public GlacierMultipartUpload() {
            obj = new ics200ob();
        }
        /// <summary>Creates and initializes an instance of MultipartUpload</summary>
        public GlacierMultipartUpload(string archiveDescription, string creationDate, string uploadId, string vaultArn, int partSize) {
            // Arguments go to the inner constructor in its own order; keep this in step if either
            // side changes.
            obj = new ics200ob(archiveDescription, creationDate, uploadId, vaultArn, partSize);
        }
        internal GlacierMultipartUpload(ics200ob obj) {
            this.obj = obj;
        }

        /// <summary>
        /// Returns the shared inner object; the list stores it directly.
        /// </summary>
        internal ics200ob Unwrap() {
             return obj; 
        }

        /// <summary>
        /// The archive description that was provided when the multipart upload was started.
        /// </summary>
        [DefaultValue("")]
        public string ArchiveDescription {
            /// <summary>
            /// The archive description that was provided when the multipart upload was started.
            /// </summary>
            get {
                // Inner ics200ee errors are rethrown as ZenleRixException, as in every getter
                // here.
                try { return obj.b(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The creation date of the multipart upload.
        /// </summary>
        [DefaultValue("")]
        public string CreationDate {
            /// <summary>
            /// The creation date of the multipart upload.
            /// </summary>
            get {
                try { return obj.c(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The part size of the multipart upload, in bytes.
        /// </summary>
        [DefaultValue(0)]
        public int PartSize {
            /// <summary>
            /// The part size of the multipart upload, in bytes.
            /// </summary>
            get {
                // PartSize is an int, unlike the long archive sizes in GlacierJob, so it cannot go
                // above int.MaxValue bytes.
                try { return obj.f(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        /// <summary>
        /// The unique identifier for the multipart upload.
        /// </summary>
        [DefaultValue("")]
        public string UploadId {
            /// <summary>
            /// The unique identifier for the multipart upload.
            /// </summary>
            get {
                try { return obj.d(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The unique identifier for the vault.
        /// </summary>
        [DefaultValue("")]
        public string VaultArn {
            /// <summary>
            /// The unique identifier for the vault.
            /// </summary>
            get {
                try { return obj.e(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        #region Standard Methods
        /// <summary>
        /// Clones the inner object so the copy doesn't follow later updates.
        /// </summary>
        public object Clone() { return new GlacierMultipartUpload ((ics200ob) obj.Clone()); }


#region IDisposable Members

  /// <summary>
  /// Releases resources associated with this instance of the component.
  /// </summary>
  /// <remarks>
  /// Releases resources associated with instances of this component.
  /// The component cannot be used afterwards.
  /// </remarks>
  public void Dispose() {
    // The null check lets Dispose run more than once without error.
    if (obj != null && obj is System.IDisposable) {
      ((System.IDisposable) obj).Dispose();
    }
    obj = null;
  }

#endregion

#region ISelfDescriptor Implementation

/// <summary>
/// Allows the debugger to see component properties rather than public properties of java component class.
/// </summary>
/// <remarks>This function is never intended to be used other than to support the debugger.</remarks>
[EditorBrowsable(EditorBrowsableState.Never)]
public string[] GetDescriptiveProps() {
  if (obj is ISelfDescriptor) {
    return ((ISelfDescriptor) obj).GetDescriptiveProps();
  }
  return new string[0];
}

/// <summary>
/// Allows the debugger to determine if properties need to be serialized
/// </summary>
/// <remarks>This function is never intended to be used other than to support the debugger.</remarks>
[EditorBrowsable(EditorBrowsableState.Never)]
public bool GetShouldSerialize() {
  if (obj is ISelfDescriptor) {
    return ((ISelfDescriptor) obj).GetShouldSerialize();
  }
  return false;
}

#endregion

        #endregion
    }

    /// <summary>
    /// Typed list that stores inner objects and wraps them on every read, so reference identity is
    /// not kept between reads.
    /// </summary>
    public sealed class GlacierMultipartUploadList : System.ICloneable, IList<GlacierMultipartUpload>, ICollection<GlacierMultipartUpload>, IEnumerable<GlacierMultipartUpload>, IEnumerable, IList, ICollection {
        IList m_List;
        bool readOnly;
        internal GlacierMultipartUploadList(IList list, bool readOnly) {
            m_List = list;
            this.readOnly = readOnly;
        }

        #region IList/ICollection public methods
        public void Add(GlacierMultipartUpload value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(GlacierMultipartUpload value) {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(GlacierMultipartUpload value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, GlacierMultipartUpload value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Insert(index, UnwrapHelper(value));
        }

        public bool Remove(GlacierMultipartUpload value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            // Presence is tested first because the non-generic Remove returns void.
            bool contains = m_List.Contains(UnwrapHelper(value));
            m_List.Remove(UnwrapHelper(value));
            return contains;
        }

        public void CopyTo(GlacierMultipartUpload[] array, int index) {
            IEnumerator en = GetEnumerator();
            // Extra elements are dropped once the array is full.
            while (en.MoveNext()  && index < array.Length) {
                array.SetValue(WrapHelper(en.Current), index++);
            }
        }

        public System.Collections.Generic.IEnumerator<GlacierMultipartUpload> GetEnumerator() {
            return new GlacierMultipartUploadEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
        }


#endregion

#region IList/ICollection object-typed methods

        #region IList Members
        public int Add(object value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            return m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(object value) {
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(object value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, object value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Insert(index, UnwrapHelper(value));
        }

        object System.Collections.IList.this[int index] {
            get {
                return WrapHelper(m_List[index]);
            }
            set {
                if (readOnly) {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }
                m_List[index] = UnwrapHelper(value);
            }
        }

        public void Remove(object value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Remove(UnwrapHelper(value));
        }
        #endregion

        #region ICollection Members
        public void CopyTo(System.Array array, int index) {
            IEnumerator en = m_List.GetEnumerator();
            while (en.MoveNext() && index < array.Length) {
                array.SetValue(WrapHelper(en.Current), index++);
            }
        }
        #endregion
#endregion

#region Private helper methods
        /// <summary>
        /// Wrapper instances pass through unchanged; anything else must be an inner upload object
        /// or the cast throws.
        /// </summary>
        private static object Wrap(object o) {
            if (o is GlacierMultipartUpload) {
                return o;
            }
            return new GlacierMultipartUpload((ics200ob) o);
        }

        private static object Unwrap(object o) {
            if (o is ics200ob) {
                return o;
            }
            return ((GlacierMultipartUpload) o).Unwrap();
        }

        // Convenience function for wrapping a single element, making sure to preserve null.
        private object WrapHelper(object o) {
            if (o != null) {
                return Wrap(o);
            }
            return null;
        }
        
        // Convenience function for unwrapping a single element, making sure to preserve null.
        private object UnwrapHelper(object o) {
            if (o != null) {
                return Unwrap(o);
            }
            return null;
        }
#endregion
        #region ICollection Members (just call into wrapped list)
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
	/// Clones each element, so the source and target lists stay independent.
	/// </summary>
	public void AddRange(GlacierMultipartUploadList coll) {
            foreach (GlacierMultipartUpload val in coll) {
                Add((GlacierMultipartUpload) val.Clone());
            }
        }


#endregion
#region IList Members (just call into wrapped list)
        public void Clear() {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Clear();
        }

        public bool IsFixedSize {
            get { return m_List.IsFixedSize; }
        }

        public bool IsReadOnly {
            get { return this.readOnly; }
        }

        public void RemoveAt(int index) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.RemoveAt(index);
        }

        public GlacierMultipartUpload this[int index] {
            get {
                return (GlacierMultipartUpload) WrapHelper(m_List[index]);
            }
            set {
                if (readOnly) {
                    throw new System.NotSupportedException("Operation prohibited: list is read-only.");
                }
                m_List[index] = UnwrapHelper(value);
            }
        }

#endregion
        #region IEnumerable Members (enumerator will Wrap/Unwrap on the fly)
        IEnumerator IEnumerable.GetEnumerator() {
            return new ics200d3(m_List.GetEnumerator(), new ics200d2(Wrap));
        }
        #endregion
        #region ICloneable Members
        /// <summary>
        /// Deep copy that keeps the read-only flag.
        /// </summary>
        public object Clone() {
            ics200c copy = new ics200c ();
            for (int i = 0; i < Count; i++) {
                copy.Add (UnwrapHelper(this[i].Clone ()));
            }
            return new GlacierMultipartUploadList(copy, readOnly);
        }
        #endregion    
    }
    
    /// <summary>
    /// Same lazy wrapping as the other enumerators: null stays null.
    /// </summary>
    public class GlacierMultipartUploadEnumerator : IEnumerator<GlacierMultipartUpload> {
        IEnumerator m_Enumerator;
        ics200d2 Wrap;
        internal GlacierMultipartUploadEnumerator(IEnumerator enumerator, ics200d2 wrap) {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o != null) {
                return Wrap(o);
            }
            return null;
        }
#region IEnumerator<GlacierMultipartUpload> Members
        public GlacierMultipartUpload Current {
            get { return (GlacierMultipartUpload) WrapHelper(m_Enumerator.Current); }
        }
#endregion
#region IEnumerator Members
        object IEnumerator.Current {
            get { return WrapHelper(m_Enumerator.Current); }
        }

        public bool MoveNext() {
            return m_Enumerator.MoveNext();
        }

        public void Reset() {
            m_Enumerator.Reset();
        }
#endregion
#region IDisposable Members
        public void Dispose() {
            // Nothing special needs to be disposed here.
            m_Enumerator = null;
        }
#endregion
    }
}
