/*
 * Exposes one access-policy record as a public object by holding a single core entity and
 * forwarding every property read and write to it. The internal constructor and Unwrap pass that
 * same entity in and out without rewrapping it, so the list or component that owns it and this
 * wrapper see one shared state. Clone builds a second wrapper around the entity's Copy result.
 * Dispose drops the entity, after which the wrapper is not usable.
 */
using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;


/************************ AzureAccessPolicy.cs ***************************/
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Public wrapper over a container access-policy record. Id, Permissions, StartTime and
	/// ExpiryTime are strings passed straight to the entity, and entity errors become
	/// ZenleRixException.
	/// </summary>
	public class AzureAccessPolicy : System.ICloneable, System.IDisposable, ISelfDescriptor {

		/// <summary>
		/// The only state of the wrapper: every property and method goes through this entity, and
		/// it is null once Dispose has run.
		/// </summary>
		private nsoftware.core.AzureAccessPolicyEntity obj;

		//
		// public constructors
		//

		public AzureAccessPolicy() {
			obj = new nsoftware.core.AzureAccessPolicyEntity();
		}

		public AzureAccessPolicy(String id, String permissions, String startTime, String expiryTime) {
			obj = new nsoftware.core.AzureAccessPolicyEntity(id, permissions, startTime, expiryTime);
		}

		//
		// internal constructors
		//
		internal AzureAccessPolicy(nsoftware.core.AzureAccessPolicyEntity obj) {
			// Keeps the caller's entity by reference, so edits made through this wrapper also
			// change the caller's entity.
			this.obj = obj;
		}

		// resolve wrapped _obj no matter what
		internal nsoftware.core.AzureAccessPolicyEntity Unwrap() {
			return obj;
		}

		//
		// properties
		//

		[DefaultValue("")]
		public String ExpiryTime {
			get	{
				try {
					return obj.GetExpiryTime();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
			set	{
				try {
					// Any check on the value is done by the entity. An InternalException it throws
					// is surfaced as ZenleRixException.
					obj.SetExpiryTime(value);

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String Id {
			get	{
				try {
					return obj.GetId();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
			set	{
				try {
					obj.SetId(value);

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String Permissions {
			get	{
				try {
					return obj.GetPermissions();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
			set	{
				try {
					obj.SetPermissions(value);

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String StartTime {
			get	{
				try {
					return obj.GetStartTime();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
			set	{
				try {
					obj.SetStartTime(value);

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
			// The entity is disposed only when it implements IDisposable. The field is cleared in
			// every case, so property access afterwards hits a null reference.
			if (obj != null && obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
			obj = null;
		}

		public object Clone() {
			// The new wrapper holds whatever the entity's Copy returns, cast to
			// AzureAccessPolicyEntity, rather than this wrapper's own entity.
			return new AzureAccessPolicy((nsoftware.core.AzureAccessPolicyEntity) obj.Copy());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] GetDescriptiveProps() {
			// Descriptive properties come from the entity when it implements ISelfDescriptor.
			// Otherwise an empty array is returned, never null.
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new String[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Boolean GetShouldSerialize() {
			// Falls back to false when the entity does not describe itself.
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetShouldSerialize();
			return false;
		}


	}

}
