using System;
using nsoftware.core;
using System.ComponentModel;
namespace nsoftware.ZenleRix {
    ///<summary>Encapsulates a notification configured for a vault.  </summary>
    public class GlacierNotification : ICloneable, IDisposable, ISelfDescriptor {
        /// <summary>
        /// Every property reads and writes through this inner object, and Dispose sets it to null,
        /// so no member may be used after disposal.
        /// </summary>
        private ics200oc obj = null;

        public GlacierNotification() {
            
              obj = new ics200oc();
            
        }
        
        /// <summary>
        /// The event type is passed on as a plain int, so the numeric values of
        /// GlacierNotifyEventTypes must stay in step with what the inner object expects.
        /// </summary>
        public GlacierNotification(int eventType, string SNSTopic)  {
            
              obj = new ics200oc(eventType, SNSTopic);
            
        }
        
        /// <summary>
        /// The wrapper takes the given object without copying it, so changes made through this
        /// instance are seen by whoever else holds it, such as a list.
        /// </summary>
        internal GlacierNotification(ics200oc obj)  {
            
          this.obj = obj;
          
        }
        
        /// <summary>
        /// Lists hand this inner object to their backing store, so a wrapper and the matching list
        /// entry share one state.
        /// </summary>
        internal ics200oc Unwrap() { return obj; }

        
            /**
             * The types of events that trigger notifications.
             * 
             * This property specifies the type of events you want the SDK to send notifications for. Possible values are:
             * 
             *   * etArchiveRetrieval (0): Only the ArchiveRetrieval job completion event triggers notifications.
             *   * etInventoryRetrieval (1): Only the InventoryRetrieval job completion event triggers notifications.
             *   * etBoth (2): Both ArchiveRetrieval job completion and InventoryRetrieval job completion events trigger notifications.
             * 
             * 
             * The default value is etBoth (2).
            */
            [DefaultValue(GlacierNotifyEventTypes.etBoth)]
                
            
            public GlacierNotifyEventTypes EventType {
                get {
                  try{
                // The cast does not check the range, so an int outside the enum's defined values
                // comes back as an undefined GlacierNotifyEventTypes value.
                return (GlacierNotifyEventTypes) obj.c();
                  }catch(ics200ee ex){
                    // Library errors are rethrown as ZenleRixException with the inner error
                    // kept, so callers only need to catch one public type.
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.a((int)value);
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
            }

            /**
             * The SNS topic where the SDK will send notifications.
             * 
             * Enter the SNS topic you set up earlier for notifications. For more information on setting up an SNS topic, Amazon SNS documentation. 
             * 
            */
            [DefaultValue("")]
                
            
            public string SNSTopic {
                get {
                  try{
                return (string) obj.b();
                  }catch(ics200ee ex){
                    throw new ZenleRixException(ex);
                  }
                
                }
                set {  
                  try{
                obj.a(value);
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
              this.obj = null;
            }
            /// <summary>
            /// Clone copies the inner object, so changes made to the copy never reach this
            /// instance.
            /// </summary>
            public object Clone() {
              return new GlacierNotification((ics200oc) obj.Clone());
            }
            
            [EditorBrowsable(EditorBrowsableState.Never)]
            public string[] GetDescriptiveProps() {
              if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
              return new string[0];
            }

            [EditorBrowsable(EditorBrowsableState.Never)]
            public bool GetShouldSerialize() {
              // Returns false when the inner object has no ISelfDescriptor, the same fallback
              // GetDescriptiveProps uses when it returns an empty array.
              return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
            }

    #endregion
    }
}
