/*
 * Offers a read-only view of one shared drive entry backed by the inner ics200n9 in obj. Every
 * property has only a getter, and the only constructor is internal, so instances come from library
 * code that already holds an inner object, or from Clone.
 */
using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	public class GDriveSharedDrive : 
		ICloneable, IDisposable
		, ISelfDescriptor
		{
        /// <summary>
        /// Holds the only state. After Dispose it is null, and getters and Clone then throw
        /// NullReferenceException.
        /// </summary>
        private ics200n9 obj;

        internal GDriveSharedDrive(ics200n9 obj){
            this.obj = obj;
        }

        internal ics200n9 Unwrap(){
	        return obj;
        }

        
        /// <summary>
        /// Returned as the plain int from the inner object; this class gives no meaning to its
        /// values.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int Capabilities {
            get {
                try {
				return obj.b();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string CreatedTime {
            get {
                try {
				return obj.c();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(false)]
        public bool Hidden {
            get {
                try {
				return obj.d();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Id {
            get {
                try {
				return obj.e();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Name {
            get {
                try {
				return obj.f();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        public int Restrictions {
            get {
                try {
				return obj.g();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// A second call finds obj null and only clears it again.
        /// </summary>
        public void Dispose() {
            if (obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
            obj = null;
        }

        /// <summary>
        /// Apart from library code, this is the only way to get a new instance: it wraps whatever
        /// obj.Clone returns.
        /// </summary>
        public object Clone() {
            return new GDriveSharedDrive((ics200n9)obj.Clone());
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
            if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
            return new string[] { };
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
            // Gives false when obj is null or lacks ISelfDescriptor, without calling into it.
            return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
        }
	}

}
