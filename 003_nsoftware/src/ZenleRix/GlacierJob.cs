using System;
using nsoftware.core;
namespace nsoftware.ZenleRix {
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using ics200ee=nsoftware.core.ics200ee;
    using ics200oa=nsoftware.core.ics200oa;
    using ics200d2=nsoftware.core.ics200d2;
    using ics200d3=nsoftware.core.ics200d3;
    using nsoftware.core;
    using nsoftware.core.j2cs;
    /// <summary>
    /// The GlacierJob type is used to configure job information for the AmazonGlacier component.
    /// </summary>
    /// <remarks><p>An instance of this class is configured on the AmazonGlacier component. Use the GetNextJob method in order to populate the individual job information. Then the individual job information will update in the GlacierJob class and do not need to be accessed from the AmazonGlacier class.</p></remarks>
    public class GlacierJob : System.ICloneable, System.IDisposable, ISelfDescriptor
    {
        /// <summary>
        /// Read-only view: every property only reads this inner object, which the component fills
        /// with job details.
        /// </summary>
        ics200oa obj;
        /// <summary>Creates an instance of GlacierJob with default settings. </summary>
        public GlacierJob() {
            obj = new ics200oa();
        }
        /// <summary>Creates and initializes an instance of GlacierJob</summary>
        public GlacierJob(int type, string archiveId, long archiveSize, string archiveSHA256TreeHash, bool completed, string completionDate, string creationDate, string description, string jobId, string SNSTopic, string SHA256TreeHash, int statusCode, string statusMessage, string vaultArn, long inventorySize) {
            // Arguments are passed in the order the inner constructor takes them, which is not the
            // order of the properties below; keep the two in step.
            obj = new ics200oa(type, archiveId, archiveSize, archiveSHA256TreeHash, completed, completionDate, creationDate, description, jobId, SNSTopic, SHA256TreeHash, statusCode, statusMessage, vaultArn, inventorySize);
        }
        /// <summary>
        /// Shares the given inner object instead of copying it, so the wrapper sees later changes
        /// to it.
        /// </summary>
        internal GlacierJob(ics200oa obj) {
            this.obj = obj;
        }

        /// <summary>
        /// Hands out the live inner object; GlacierJobList stores this so the list and wrapper
        /// share state.
        /// </summary>
        internal ics200oa Unwrap() {
             return obj; 
        }

        /// <summary>
        /// The unique identifier for the archive.
        /// </summary>
        [DefaultValue("")]
        public string ArchiveId {
            /// <summary>
            /// The unique identifier for the archive.
            /// </summary>
            get {
                // Inner ics200ee failures come back as ZenleRixException; every getter below
                // does the same.
                try { return obj.b(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The SHA256 tree hash of the archive being uploaded.
        /// </summary>
        [DefaultValue("")]
        public string ArchiveSHA256TreeHash {
            /// <summary>
            /// The SHA256 tree hash of the archive being uploaded.
            /// </summary>
            get {
                try { return obj.c(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        /// <summary>
        /// The size of the archive in bytes.
        /// </summary>
        [DefaultValue(0)]
        public long ArchiveSize {
            /// <summary>
            /// The size of the archive in bytes.
            /// </summary>
            get {
                // Archive sizes are long, so archives larger than 2 GB are reported without
                // overflow.
                try { return obj.p(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// Whether the job has completed.
        /// </summary>
        [DefaultValue(false)]
        public bool Completed {
            /// <summary>
            /// Whether the job has completed.
            /// </summary>
            get {
                try { return obj.n(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The UTC date when the job was completed.
        /// </summary>
        [DefaultValue("")]
        public string CompletionDate {
            /// <summary>
            /// The UTC date when the job was completed.
            /// </summary>
            get {
                try { return obj.d(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The creation date of the job.
        /// </summary>
        [DefaultValue("")]
        public string CreationDate {
            /// <summary>
            /// The creation date of the job.
            /// </summary>
            get {
                try { return obj.e(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The description of the job.
        /// </summary>
        [DefaultValue("")]
        public string Description {
            /// <summary>
            /// The description of the job.
            /// </summary>
            get {
                try { return obj.f(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The size in bytes of the inventory data requested, or the the total size in bytes of the select query results.
        /// </summary>
        [DefaultValue(0)]
        public long InventorySize {
            /// <summary>
            /// The size in bytes of the inventory data requested, or the the total size in bytes of the select query results.
            /// </summary>
            get {
                try { return obj.o(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The job ID of the job.
        /// </summary>
        [DefaultValue("")]
        public string JobId {
            /// <summary>
            /// The job ID of the job.
            /// </summary>
            get {
                try { return obj.g(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        /// <summary>
        /// The SHA256 tree hash of the entire archive represented by the job. This is only included for jobs that were initiated with a type of ArchiveRetrieval.
        /// </summary>
        [DefaultValue("")]
        public string SHA256TreeHash {
            /// <summary>
            /// The SHA256 tree hash of the entire archive represented by the job. This is only included for jobs that were initiated with a type of ArchiveRetrieval.
            /// </summary>
            get {
                try { return obj.i(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        /// <summary>
        /// The ID of the Amazon SNS topic to which Amazon Glacier sent a notification when the job completed.
        /// </summary>
        [DefaultValue("")]
        public string SNSTopic {
            /// <summary>
            /// The ID of the Amazon SNS topic to which Amazon Glacier sent a notification when the job completed.
            /// </summary>
            get {
                try { return obj.h(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The status code of the job.
        /// </summary>
        [DefaultValue(GlacierJobStatusCodes.jsNone)]
        public GlacierJobStatusCodes StatusCode {
            /// <summary>
            /// The status code of the job.
            /// </summary>
            get {
                // Cast with no range check; an unknown code becomes an undefined enum value rather
                // than an error.
                try { return (GlacierJobStatusCodes) obj.l(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        /// <summary>
        /// The status message of the recently initiated job.
        /// </summary>
        [DefaultValue("")]
        public string StatusMessage {
            /// <summary>
            /// The status message of the recently initiated job.
            /// </summary>
            get {
                try { return obj.j(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// The type of job that was initiated from previous Glacier operations.
        /// </summary>
        [DefaultValue(GlacierJobTypes.jtArchiveRetrieval)]
        public GlacierJobTypes Type {
            /// <summary>
            /// The type of job that was initiated from previous Glacier operations.
            /// </summary>
            get {
                // The default shown by the attribute is jtArchiveRetrieval, not a "none" value;
                // the real value comes from the inner object.
                try { return (GlacierJobTypes) obj.m(); } 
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
                try { return obj.k(); } 
                catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        #region Standard Methods
        /// <summary>
        /// Deep copy of the inner object, so the clone is independent of the component's later
        /// updates.
        /// </summary>
        public object Clone() { return new GlacierJob ((ics200oa) obj.Clone()); }


#region IDisposable Members

  /// <summary>
  /// Releases resources associated with this instance of the component.
  /// </summary>
  /// <remarks>
  /// Releases resources associated with instances of this component.
  /// The component cannot be used afterwards.
  /// </remarks>
  public void Dispose() {
    // Safe to call twice: the null check skips the second release.
    if (obj != null && obj is System.IDisposable) {
      ((System.IDisposable) obj).Dispose();
    }
    // After this every getter throws, because the inner reference is gone.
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
  // Debugger support only; returns an empty array, never null, when the inner object doesn't
  // describe itself.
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
    /// Typed view over an untyped list of inner job objects; each read builds a new GlacierJob
    /// around the shared inner object.
    /// </summary>
    public sealed class GlacierJobList : System.ICloneable, IList<GlacierJob>, ICollection<GlacierJob>, IEnumerable<GlacierJob>, IEnumerable, IList, ICollection {
        IList m_List;
        bool readOnly;
        /// <summary>
        /// The list is kept by reference; when readOnly is set, every mutator throws
        /// NotSupportedException.
        /// </summary>
        internal GlacierJobList(IList list, bool readOnly) {
            m_List = list;
            this.readOnly = readOnly;
        }

        #region IList/ICollection public methods
        public void Add(GlacierJob value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Add(UnwrapHelper(value));
        }

        public bool Contains(GlacierJob value) {
            // Equality compares inner objects, so separate wrappers of one job match each other.
            return m_List.Contains(UnwrapHelper(value));
        }

        public int IndexOf(GlacierJob value) {
            return m_List.IndexOf(UnwrapHelper(value));
        }

        public void Insert(int index, GlacierJob value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            m_List.Insert(index, UnwrapHelper(value));
        }

        public bool Remove(GlacierJob value) {
            if (readOnly) {
                throw new System.NotSupportedException("Operation prohibited: list is read-only.");
            }
            // Checked before removing because the non-generic Remove gives no result.
            bool contains = m_List.Contains(UnwrapHelper(value));
            m_List.Remove(UnwrapHelper(value));
            return contains;
        }

        public void CopyTo(GlacierJob[] array, int index) {
            IEnumerator en = GetEnumerator();
            // Stops at the end of the array rather than throwing, so extra elements are dropped
            // without error.
            while (en.MoveNext()  && index < array.Length) {
                array.SetValue(WrapHelper(en.Current), index++);
            }
        }

        public System.Collections.Generic.IEnumerator<GlacierJob> GetEnumerator() {
            return new GlacierJobEnumerator(m_List.GetEnumerator(), new ics200d2(Wrap));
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
        /// Accepts either form, so lists that hold wrappers also work.
        /// </summary>
        private static object Wrap(object o) {
            if (o is GlacierJob) {
                return o;
            }
            return new GlacierJob((ics200oa) o);
        }

        private static object Unwrap(object o) {
            if (o is ics200oa) {
                return o;
            }
            return ((GlacierJob) o).Unwrap();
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
	/// Adds clones one at a time; throws on the first Add if this list is read-only.
	/// </summary>
	public void AddRange(GlacierJobList coll) {
            foreach (GlacierJob val in coll) {
                Add((GlacierJob) val.Clone());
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

        public GlacierJob this[int index] {
            get {
                return (GlacierJob) WrapHelper(m_List[index]);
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
            return new GlacierJobList(copy, readOnly);
        }
        #endregion    
    }
    
    /// <summary>
    /// Wraps elements lazily as Current is read; a null element stays null.
    /// </summary>
    public class GlacierJobEnumerator : IEnumerator<GlacierJob> {
        IEnumerator m_Enumerator;
        ics200d2 Wrap;
        internal GlacierJobEnumerator(IEnumerator enumerator, ics200d2 wrap) {
            m_Enumerator = enumerator;
            this.Wrap = wrap;
        }

        protected object WrapHelper(object o) {
            if (o != null) {
                return Wrap(o);
            }
            return null;
        }
#region IEnumerator<GlacierJob> Members
        public GlacierJob Current {
            get { return (GlacierJob) WrapHelper(m_Enumerator.Current); }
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
        /// <summary>
        /// Afterwards every member throws NullReferenceException.
        /// </summary>
        public void Dispose() {
            // Nothing special needs to be disposed here.
            m_Enumerator = null;
        }
#endregion
    }
}
