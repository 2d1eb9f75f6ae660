/*
 * Presents one engine file-share resource record through read-only properties, translating engine
 * errors to ZenleRixException on each read. Unlike the container wrapper, it has a public
 * constructor that creates its own engine object. It offers the same dispose, clone and
 * self-describing members, where Dispose nulls the engine reference so later reads throw
 * NullReferenceException.
 */
using System;
using System.ComponentModel;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix {
	public class AzureFileResource : ICloneable, IDisposable, ISelfDescriptor {
		private IcsAzureFileResource obj;
		/// <summary>
		/// Creates a new engine record owned by this wrapper; there are no setters, so its values
		/// are whatever the engine object holds.
		/// </summary>
		public AzureFileResource() {
			obj = new IcsAzureFileResource();
		}
		internal AzureFileResource(IcsAzureFileResource obj) { this.obj = obj; }
		internal IcsAzureFileResource Unwrap() { return obj; }
		[ DefaultValue( "" ) ] 
		public string ContentMD5{
			get {
				try {
					return obj.ContentMD5Get();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string ContentType{
			get {
				try {
					return obj.ContentTypeGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string ETag{
			get {
				try {
					return obj.EtagGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string ModifiedTime{
			get {
				try {
					return obj.ModifiedTimeGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string Name{
			get {
				try {
					return obj.NameGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string Path{
			get {
				try {
					return obj.PathGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( "" ) ] 
		public string Share{
			get {
				try {
					return obj.ShareGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( 0 ) ] 
		public long Size{
			get {
				try {
					return obj.SizeGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		[ DefaultValue( AzureFileResourceTypes.afrtFile ) ] 
		public AzureFileResourceTypes Type{
			get {
				try {
					// The engine value is cast to the enum without checking that it is a defined
					// member.
					return (AzureFileResourceTypes) obj.TypeGet();
				}
				catch(IcsError e) {
					throw(new ZenleRixException(e));
				}
			}
		}
		/// <summary>
		/// Idempotent: a second call finds obj null and does nothing. GetDescriptiveProps and
		/// GetShouldSerialize still work afterwards, returning an empty array and false.
		/// </summary>
		public void Dispose() {
			if (obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			obj = null;
		}
		public object Clone() { return new AzureFileResource((IcsAzureFileResource) obj.Clone()); }
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public string[] GetDescriptiveProps()
		{
			if (obj is ISelfDescriptor) {
				return ((ISelfDescriptor)obj).GetDescriptiveProps();
			} else {
				return new string[]{ };
			}
		}
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool GetShouldSerialize()
		{
			return ((obj is ISelfDescriptor) && (((ISelfDescriptor)obj).GetShouldSerialize()));
		}
	}

}
