using System;
using System.ComponentModel;
using nsoftware.core;
using nsoftware.core.j2cs;


/************************ QueryParam.cs ***************************/
namespace nsoftware.ZenleRix {
	/// <summary>
	/// Public wrapper over a query-parameter record. Both Name and Value can be read and set, and
	/// errors from the entity surface as ZenleRixException.
	/// </summary>
	public class QueryParam : System.ICloneable, System.IDisposable, ISelfDescriptor {

		private nsoftware.core.QueryParamEntity obj;

		//
		// public constructors
		//

		public QueryParam() {
			obj = new nsoftware.core.QueryParamEntity();
		}

		public QueryParam(String name, String value) {
			obj = new nsoftware.core.QueryParamEntity(name, value);
		}

		//
		// internal constructors
		//
		internal QueryParam(nsoftware.core.QueryParamEntity obj) {
			this.obj = obj;
		}

		// resolve wrapped _obj no matter what
		internal nsoftware.core.QueryParamEntity Unwrap() {
			return obj;
		}

		//
		// properties
		//

		[DefaultValue("")]
		public String Name {
			get	{
				try {
					return obj.GetName();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
			set	{
				try {
					// The entity may reject a value with InternalException, which is rethrown here
					// as ZenleRixException.
					obj.SetName(value);

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
		}

		[DefaultValue("")]
		public String Value {
			get	{
				try {
					return obj.GetValue();

				}
				 catch (nsoftware.core.InternalException _e) {
					throw new ZenleRixException(_e);
				}
			}
			set	{
				try {
					obj.SetValue(value);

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
			// The entity is disposed only when it implements IDisposable. The field is always set
			// to null.
			if (obj != null && obj is System.IDisposable) ((System.IDisposable)obj).Dispose();
			obj = null;
		}

		public object Clone() {
			// The clone gets its own entity, so later changes to one do not affect the other.
			return new QueryParam((nsoftware.core.QueryParamEntity) obj.Clone());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] GetDescriptiveProps() {
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			return new String[0];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public Boolean GetShouldSerialize() {
			if (obj is ISelfDescriptor)
				return ((ISelfDescriptor)obj).GetShouldSerialize();
			return false;
		}


	}

}
