using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	///<summary>Metadata type for templates managed via the Box component.</summary>
	/*
	 * ZenleRix Box Metadata Type
	 *
	 * This class represents a custom type defined by this component.
	 * It is used by various properties across this and other components.
	 */
	public class BoxMetadata : ICloneable, IDisposable, ISelfDescriptor {
		
		private ics200m2 obj;
		
		public BoxMetadata()
		{
			obj = new ics200m2();
		}
		
		internal BoxMetadata(ics200m2 obj)
		{
			this.obj = obj;
		}

		internal ics200m2 Unwrap()
		{
			return obj;
		}

		///<summary>The container for templates.</summary>
		[DefaultValue("")]
		public string ContainerSchema {
			get {
				try {
					return obj.c();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			// The setter uses the string overload b(string). The getter of ContainerScope calls
			// the no-argument b(), so the two are different members.
			set {
				try {
					obj.b(value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The type of the metadata to save or retrieve.</summary>
		[DefaultValue("")]
		public string ContainerScope {
			get {
				try {
					return obj.b();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					// This string overload of a is a different accessor from the int overload that
					// ModOp uses.
					obj.a(value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The action to perform during a SetFileMetadata operation.</summary>
		[DefaultValue(BoxMetadataModOps.opNone)]
		public BoxMetadataModOps ModOp {
			get {
				try {
					return (BoxMetadataModOps)obj.d();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					// The cast to int is what selects the int overload. Without it, the call would
					// no longer bind to the intended setter.
					obj.a((int)value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The name of the metadata field for the current template.</summary>
		[DefaultValue("")]
		public string Name {
			get {
				try {
					return obj.e();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					obj.c(value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The id of the file to get or set the metadata of.</summary>
		[DefaultValue("")]
		public string ResourceId {
			get {
				try {
					return obj.f();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					obj.d(value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The name or id of the folder which the metadata template was applied to.</summary>
		[DefaultValue("")]
		public string SourceName {
			get {
				try {
					return obj.g();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					obj.e(value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The new value for the metadata field.</summary>
		[DefaultValue("")]
		public string Value {
			get {
				try {
					return obj.h();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					obj.f(value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>The value type.</summary>
		[DefaultValue(BoxMetadataTypes.mtString)]
		public BoxMetadataTypes ValueType {
			get {
				try {
					return (BoxMetadataTypes)obj.i();
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
			set {
				try {
					// The int cast selects b(int), which is not the string setter that
					// ContainerSchema uses.
					obj.b((int)value);
				}
				catch(ics200ee ex) {
					throw new ZenleRixException(ex);
				}
			}
		}

		///<summary>Disposes of this instance.</summary>
		/// <include file='doc/Type.xml' path='nodes/type[@name="BoxMetadata"]/method[@name="Dispose"]/*' />
		public void Dispose()
		{
			// The field is cleared even when the record is not disposable, so later property
			// access is not valid.
			if(obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}

		///<summary>Creates a new object that is a copy of the current instance.</summary>
		///<remarks>Created object is a deep copy, i.e., all member variables are themselves cloned.</remarks>
		public object Clone()
		{
			// Clone copies the record, so changes made through the clone do not affect this
			// instance.
			return new BoxMetadata((ics200m2)obj.Clone());
		}
		

		/// <include file='doc/Functions.xml' path='nodes/type[@name="Cloud_GetDescriptiveProps"]/method[@name="GetDescriptiveProps"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps()
		{
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new string[0];
		}

		/// <include file='doc/Functions.xml' path='nodes/type[@name="Cloud_GetShouldSerialize"]/method[@name="GetShouldSerialize"]/*'/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool GetShouldSerialize()
		{
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetShouldSerialize();
			return false;
		}

	}
}
