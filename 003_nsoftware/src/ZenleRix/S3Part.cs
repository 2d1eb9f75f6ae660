/*
 * Holds one multipart-upload part record behind a public object whose getters forward to a core
 * S3PartEntity. The values come either from the seven-argument constructor or from an entity
 * handed in by S3PartList through the internal constructor. Unwrap returns that same entity, so a
 * wrapper read from a list shares state with the stored element. Clone wraps the entity's Clone
 * result, and Dispose drops the entity.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;


/************************ S3Part.cs ***************************/
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Public wrapper over a multipart-upload part record. All properties are read-only, and errors
	/// from the entity are rethrown as ZenleRixException.
	/// </summary>
	public class S3Part : System.ICloneable, System.IDisposable, ISelfDescriptor {

		/// <summary>
		/// The single backing entity for all getters; it is null after Dispose.
		/// </summary>
		private nsoftware.core.S3PartEntity obj;

		//
		// public constructors
		//

		public S3Part() {
			obj = new nsoftware.core.S3PartEntity();
		}

		/// <summary>
		/// With no setters on any property, this constructor is the only public way to give a part
		/// non-default values. All seven go to the entity at once.
		/// </summary>
		public S3Part(int partNumber, String objectName, String lastModified, long size, String ETag, String ownerId, String ownerDisplayName) {
			obj = new nsoftware.core.S3PartEntity(partNumber, objectName, lastModified, size, ETag, ownerId, ownerDisplayName);
		}

		//
		// internal constructors
		//
		internal S3Part(nsoftware.core.S3PartEntity obj) {
			// Keeps the given entity by reference, which lets S3PartList hand out wrappers over
			// the entities it stores.
			this.obj = obj;
		}

		// resolve wrapped _obj no matter what
		internal nsoftware.core.S3PartEntity Unwrap() {
			return obj;
		}

		//
		// properties
		//

		[DefaultValue("")]
		public String ETag {
			get	{
				try {
					return obj.GetETag();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String LastModified {
			get	{
				try {
					return obj.GetLastModified();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String ObjectName {
			get	{
				try {
					return obj.GetObjectName();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String OwnerDisplayName {
			get	{
				try {
					return obj.GetOwnerDisplayName();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String OwnerId {
			get	{
				try {
					return obj.GetOwnerId();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		/// <summary>
		/// PartNumber is an int while Size below is a long, so part sizes beyond the int range are
		/// kept intact.
		/// </summary>
		[DefaultValue(0)]
		public int PartNumber {
			get	{
				try {
					return obj.GetPartNumber();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue(0)]
		public long Size {
			get	{
				try {
					return obj.GetSize();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}


		//
		// methods
		//

		public void Dispose() {
			// Only an IDisposable entity is disposed. The field is cleared in any case, so any
			// getter called later fails on a null reference.
			if (obj != null && obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
			obj = null;
		}

		public object Clone() {
			// The clone wraps the result of the entity's own Clone, cast back to S3PartEntity.
			return new S3Part((nsoftware.core.S3PartEntity) obj.Clone());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] GetDescriptiveProps() {
			// Falls back to an empty array, never null, when the entity does not implement
			// ISelfDescriptor.
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new String[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Boolean GetShouldSerialize() {
			// Returns false unless the entity describes itself.
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetShouldSerialize();
			return false;
		}


	}

}
