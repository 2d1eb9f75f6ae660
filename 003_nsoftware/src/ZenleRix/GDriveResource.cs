/*
 * Exposes one Drive resource entry whose values all live in the inner ics200n8 held in obj.
 * Nothing is cached here, so each property read or write reaches that object at once. Library code
 * builds wrappers around existing inner objects through the internal constructor and takes them
 * back with Unwrap. The public constructor starts from a new inner object instead. Several
 * properties, such as Size, Owner, ViewLink and Type, have only a getter, so callers can read them
 * but cannot assign them through this class.
 */
using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>
	/// Wraps an internal ics200n8 object. Every property getter and setter delegates to it and
	/// turns an ics200ee into an ZenleRixException, so callers only ever see the library's
	/// public exception type.
	/// </summary>
	public class GDriveResource : 
		ICloneable, IDisposable
		, ISelfDescriptor
		{
        /// <summary>
        /// Holds the only state. After Dispose it is null, and property access or Clone then throws
        /// NullReferenceException.
        /// </summary>
        private ics200n8 obj;

        public GDriveResource() {
        	obj = new ics200n8();
        }

        /// <summary>
        /// Stores the reference as given, so changes made through this wrapper show up for every
        /// other holder of the same inner object, a GDriveResourceList included.
        /// </summary>
        internal GDriveResource(ics200n8 obj){
            this.obj = obj;
        }

        /// <summary>
        /// Returns the same inner object, not a copy; GDriveResourceList stores this rather than
        /// the wrapper.
        /// </summary>
        internal ics200n8 Unwrap(){
	        return obj;
        }

        
        /// <summary>
        /// DefaultValue only tells designers and serializers the default; the starting value comes
        /// from the inner object.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool ContentAccessible {
            get {
                try {
				return obj.b();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	// The overload is picked by argument type: a(bool) here, a(string) for
            	// CreatedTime, and likewise b(string) for Description and b(bool) for Starred.
            	obj.a(value);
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
            set {
                try {
            	obj.a(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Description {
            get {
                try {
				return obj.d();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.b(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        /// <summary>
        /// Getter only, so Extension can be read but not assigned here; the same holds for the
        /// other properties without a set block.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string Extension {
            get {
                try {
				return obj.e();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Id {
            get {
                try {
				// Reading and writing go through different inner members, g to get and e to set,
				// so pair getters and setters by this code and not by letter.
				return obj.g();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.e(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string MD5Checksum {
            get {
                try {
				return obj.h();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string MIMEType {
            get {
                try {
				return obj.i();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.g(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string ModifiedTime {
            get {
                try {
				return obj.j();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.h(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Name {
            get {
                try {
				return obj.k();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.i(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string OriginalName {
            get {
                try {
				return obj.l();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Owner {
            get {
                try {
				return obj.m();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string OwnerEmail {
            get {
                try {
				return obj.n();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string ParentIds {
            get {
                try {
				return obj.o();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.m(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string SharedDriveId {
            get {
                try {
				return obj.r();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(0)]
        public long Size {
            get {
                try {
				return obj.p();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(false)]
        public bool Starred {
            get {
                try {
				return obj.q();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.b(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(false)]
        public bool Trashed {
            get {
                try {
				return obj.s();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.c(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(GDriveResourceTypes.gdrtFile)]
        public GDriveResourceTypes Type {
            get {
                try {
				return (GDriveResourceTypes)obj.t();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(false)]
        public bool Viewed {
            get {
                try {
				return obj.u();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string ViewLink {
            get {
                try {
				return obj.v();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        /// <summary>
        /// Disposes the inner object only if it implements IDisposable. The field is cleared either
        /// way, so a repeated call finds null and does nothing more.
        /// </summary>
        public void Dispose() {
            if (obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
            obj = null;
        }

        public object Clone() {
            // Wraps whatever obj.Clone returns, and that Clone decides how deep the copy goes. If
            // it returns anything other than an ics200n8, the cast throws InvalidCastException.
            return new GDriveResource((ics200n8)obj.Clone());
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
            // Gives an empty array when the inner object lacks ISelfDescriptor, which also covers
            // a null obj after Dispose.
            if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
            return new string[] { };
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
            // Short-circuits to false in those same cases, so the interface method runs only on an
            // ISelfDescriptor.
            return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
        }
	}

}
