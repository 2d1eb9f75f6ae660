/*
 * Gives a public view of one Drive permission entry whose values all live in the inner ics200n7
 * held in obj, with nothing cached here. The public constructor starts from a new inner object.
 * Library code can instead wrap an existing inner object through the internal constructor and take
 * it back with Unwrap, which is how GDrivePermissionList stores its entries.
 */
using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>
	/// Wraps an ics200n7 and delegates every property to it, turning an ics200ee into an
	/// ZenleRixException.
	/// </summary>
	public class GDrivePermission : 
		ICloneable, IDisposable
		, ISelfDescriptor
		{
        /// <summary>
        /// Holds the only state. After Dispose it is null, so property getters, setters and Clone
        /// then throw NullReferenceException.
        /// </summary>
        private ics200n7 obj;

        public GDrivePermission() {
        	obj = new ics200n7();
        }

        /// <summary>
        /// Keeps the given reference without copying it, so this wrapper and every other holder of
        /// the same inner object see each other's changes.
        /// </summary>
        internal GDrivePermission(ics200n7 obj){
            this.obj = obj;
        }

        internal ics200n7 Unwrap(){
	        return obj;
        }

        
        /// <summary>
        /// DefaultValue only reports the default to designers and serializers; the actual starting
        /// value comes from the inner object.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool AllowFileDiscovery {
            get {
                try {
				return obj.b();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	// The setter is chosen by the argument type: a(bool) here, a(string) for Domain
            	// and a(int) for ModOp, so the int casts in the enum setters decide which member
            	// gets the value.
            	obj.a(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue("")]
        public string Domain {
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
        public string Email {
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
        
        [System.ComponentModel.DefaultValue("")]
        public string Id {
            get {
                try {
				return obj.e();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.c(value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(GDrivePermissionModOps.moNone)]
        public GDrivePermissionModOps ModOp {
            get {
                try {
				return (GDrivePermissionModOps)obj.f();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.a((int)value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(GDrivePermissionRoles.prReader)]
        public GDrivePermissionRoles Role {
            get {
                try {
				return (GDrivePermissionRoles)obj.g();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.b((int)value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }
        
        [System.ComponentModel.DefaultValue(GDrivePermissionTypes.ptUser)]
        public GDrivePermissionTypes Type {
            get {
                try {
				return (GDrivePermissionTypes)obj.h();
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
            set {
                try {
            	obj.c((int)value);
				} catch(ics200ee ex) { throw new ZenleRixException(ex); }
            }
        }

        public void Dispose() {
            // Disposes the inner object only when it implements IDisposable, but clears the field
            // every time, so a second call finds null and does nothing.
            if (obj != null && obj is IDisposable) ((IDisposable)obj).Dispose();
            obj = null;
        }

        public object Clone() {
            // Wraps whatever obj.Clone returns; that Clone decides how much is copied.
            return new GDrivePermission((ics200n7)obj.Clone());
        }

        /// <summary>
        /// Answers from the inner object when it implements ISelfDescriptor, and otherwise,
        /// including after Dispose, gives an empty array.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string[] GetDescriptiveProps() {
            if (obj is ISelfDescriptor)
                return ((ISelfDescriptor)obj).GetDescriptiveProps();
            return new string[] { };
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool GetShouldSerialize() {
            // The && short-circuits, so a null obj or one without ISelfDescriptor gives false
            // without calling it.
            return obj is ISelfDescriptor && ((ISelfDescriptor)obj).GetShouldSerialize();
        }
	}

}
