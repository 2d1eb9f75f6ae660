/*
 * Exposes an inner ics200ou object as S3Object through read-only properties for name, size, dates,
 * owner, storage, upload and version details. Each getter delegates to the inner object, and
 * Dispose, Clone and the descriptor methods work as in the other wrappers.
 */
namespace nsoftware.ZenleRix {
   using  System;
   using  System.ComponentModel;
   using  nsoftware.core;

   /// <summary>
   ///   The S3Object type.
   /// </summary>
   public class S3Object : ICloneable, IDisposable, ISelfDescriptor  {
    /// <summary>
    /// Set by each constructor and cleared only by Dispose; every getter reads through it.
    /// </summary>
    private ics200ou obj;

    public S3Object() {
      obj = new ics200ou();
    }

    /// <summary>
    /// No argument covers Deleted, LatestVersion or VersionId, so those read whatever the new inner
    /// object holds.
    /// </summary>
    public S3Object(string name, string lastModified, long size, string storageClass, string ETag, string ownerId, string ownerDisplayName, string uploadId) {
      obj = new ics200ou(name, lastModified, size, storageClass, ETag, ownerId, ownerDisplayName, uploadId);
    }

    /// <summary>
    /// Wraps the given object without copying it, sharing it with the caller.
    /// </summary>
    internal S3Object(ics200ou obj) {
      this.obj = obj;
    }

    /// <summary>
    /// Returns the same reference, not a copy.
    /// </summary>
    internal ics200ou Unwrap() {
      return obj;
    }

    /// <summary>
    /// Every getter translates the inner exception into ZenleRixException.
    /// </summary>
    [DefaultValue(false)]
    public bool Deleted { 
      get {
       try {
        return obj.b();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string ETag { 
      get {
       try {
        return obj.c();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string LastModified { 
      get {
       try {
        return obj.d();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue(true)]
    public bool LatestVersion { 
      get {
       try {
        return obj.e();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string Name { 
      get {
       try {
        return obj.f();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string OwnerDisplayName { 
      get {
       try {
        return obj.g();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string OwnerId { 
      get {
       try {
        return obj.h();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue(0)]
    public long Size { 
      get {
       try {
        return obj.i();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string StorageClass { 
      get {
       try {
        return obj.j();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string UploadId { 
      get {
       try {
        return obj.k();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }
    [DefaultValue("")]
    public string VersionId { 
      get {
       try {
        return obj.l();
       }
       catch(ics200ee ex) {
        throw new ZenleRixException(ex);
       }
    }
    }

    public void Dispose() {
      // Disposes the inner object only when it implements IDisposable; the null check makes repeat
      // calls harmless.
      if(obj != null && obj is IDisposable)
        ((IDisposable)obj).Dispose();

      obj = null;
    }

    public object Clone() {
      return new S3Object((ics200ou)obj.Clone());
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public string[] GetDescriptiveProps() {
      // After Dispose obj is null, so this returns an empty array instead of throwing.
      if(obj is ISelfDescriptor)
        return ((ISelfDescriptor)obj).GetDescriptiveProps();

      return new string[0];
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool GetShouldSerialize() {
      // False when the inner object lacks ISelfDescriptor, which includes after Dispose.
      return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
    }
   }

}
