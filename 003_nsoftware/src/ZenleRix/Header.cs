/*
 * Wraps one inner library object holding a header name and value, and exposes both as read/write
 * properties. Every accessor forwards to the inner object and converts the library's ics200ee
 * exception into ZenleRixException. A Header built by HeaderList shares its inner object with that
 * list's entry, so setting Field or Value on it changes the entry.
 */
using System;
using nsoftware.core;
using System.ComponentModel;
namespace nsoftware.ZenleRix {
    ///<summary>Encapsulates a parsed Header.  </summary>
    public class Header : ICloneable, IDisposable, ISelfDescriptor {
        /// <summary>
        /// Dispose sets this to null; after that, every accessor and Clone throws
        /// NullReferenceException, which the catch blocks do not convert.
        /// </summary>
        private ics200en obj = null;

        public Header() {
            
              obj = new ics200en();
            
        }
        
        public Header(string field, string value)  {
            
              obj = new ics200en(field, value);
            
        }
        
        internal Header(ics200en obj)  {
            
          this.obj = obj;
          
        }
        
        internal ics200en Unwrap() { return obj; }

        
            /**
             * The name for this header.
            */
            [DefaultValue("")]
                
            
            public string Field {
                get {
                  try{
                return (string) obj.a();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                // No null or empty check is done here. The inner object decides what to accept,
                // and only an ics200ee it throws is converted.
                obj.a(value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The value of the header.
            */
            [DefaultValue("")]
                
            
            public string Value {
                get {
                  try{
                return (string) obj.b();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.b(value);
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
              // Once obj is null, the null check above makes a repeated Dispose do nothing.
              this.obj = null;
            }
            public object Clone() {
              return new Header((ics200en) obj.Clone());
            }
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string[] GetDescriptiveProps() {
              if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
              // Returns an empty array, not null, when the inner object does not implement
              // ISelfDescriptor.
              return new string[0];
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public bool GetShouldSerialize() {
              return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
            }

    #endregion
    }
}
