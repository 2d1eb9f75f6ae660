/*
 * Wraps one inner library object that describes a multipart upload in progress and exposes its
 * fields as get-only properties. Each getter forwards to the inner object and turns the library's
 * ics200ee exception into ZenleRixException. Values come either from the seven-argument
 * constructor or from the inner object the wrapper is built around, since no property has a
 * setter. Clone wraps a clone of the inner object, and Dispose releases the inner object and
 * leaves the wrapper unusable.
 */
using System;
using nsoftware.core;
using System.ComponentModel;
namespace nsoftware.ZenleRix {
    ///<summary>A structure holding information about multipart uploads in progress.  </summary>
    public class GlacierPart : ICloneable, IDisposable, ISelfDescriptor {
        /// <summary>
        /// Each constructor assigns this field, and only Dispose clears it. After that, every
        /// property and Clone throws NullReferenceException, which the catch blocks do not convert.
        /// </summary>
        private ics200od obj = null;

        public GlacierPart() {
            
              obj = new ics200od();
            
        }
        
        public GlacierPart(string archiveDescription, string creationDate, string uploadId, long startPosition, long size, string SHA256TreeHash, string vaultArn)  {
            
              // The arguments are passed through in this order. startPosition and size are both
              // long, so swapping them still compiles.
              obj = new ics200od(archiveDescription, creationDate, uploadId, startPosition, size, SHA256TreeHash, vaultArn);
            
        }
        
        internal GlacierPart(ics200od obj)  {
            
          // Keeps the given object itself, so a wrapper made by GlacierPartList shares its state
          // with the list entry.
          this.obj = obj;
          
        }
        
        /// <summary>
        /// Lists use this to store and compare the inner object; the caller gets the live object,
        /// not a copy.
        /// </summary>
        internal ics200od Unwrap() { return obj; }

        
            /**
             * The description of the archive.
            */
            [DefaultValue("")]
                
            
            public string ArchiveDescription {
                get {
                  try{
                return (string) obj.b();
                  }catch(ics200ee ex){
                    // Only ics200ee is caught and handed to the ZenleRixException constructor; any
                    // other exception type passes through unchanged.
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The multipart upload date.
            */
            [DefaultValue("")]
                
            
            public string CreationDate {
                get {
                  try{
                return (string) obj.c();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The SHA256 tree hash value of the assembled archive.
            */
            [DefaultValue("")]
                
            
            public string SHA256TreeHash {
                get {
                  try{
                return (string) obj.e();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The part size in bytes.
            */
            [DefaultValue(0)]
                
            
            public long Size {
                get {
                  try{
                // Size and StartPosition are long, so values above int.MaxValue (2,147,483,647)
                // can be represented.
                return (long) obj.h();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The position of the uploaded part in the archive.
            */
            [DefaultValue(0)]
                
            
            public long StartPosition {
                get {
                  try{
                return (long) obj.g();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The ID of the multipart upload.
            */
            [DefaultValue("")]
                
            
            public string UploadId {
                get {
                  try{
                return (string) obj.d();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The Amazon Resource Name (ARN) of the vault containing the archive.
            */
            [DefaultValue("")]
                
            
            public string VaultArn {
                get {
                  try{
                return (string) obj.f();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

    #region Methods

            public void Dispose() {
              if (obj != null && obj is IDisposable) {
                ((IDisposable)obj).Dispose();
              }
              // Once obj is null, the null check makes a second Dispose do nothing.
              this.obj = null;
            }
            public object Clone() {
              // The new GlacierPart is built around whatever the inner object's Clone returns,
              // cast back to the inner type.
              return new GlacierPart((ics200od) obj.Clone());
            }
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string[] GetDescriptiveProps() {
              if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
              // Returns an empty array rather than null when the inner object does not describe
              // itself.
              return new string[0];
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public bool GetShouldSerialize() {
              // Short-circuit evaluation returns false without calling into the inner object when
              // it is not an ISelfDescriptor.
              return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
            }

    #endregion
    }
}
