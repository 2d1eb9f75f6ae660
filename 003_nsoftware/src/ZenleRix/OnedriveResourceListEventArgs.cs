/*
 * Describes one listed resource to handlers: identifier, name and path, numeric type, timestamps,
 * size, entity tag and a deleted flag. Every field is written inside the assembly, and the public
 * properties only return them.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveResourceListEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Id;

		public string Id { get { 
			return this._Id;
		 } }

		internal string _Name;

		public string Name { get { 
			return this._Name;
		 } }

		internal string _Path;

		public string Path { get { 
			return this._Path;
		 } }

		internal string _Description;

		public string Description { get { 
			return this._Description;
		 } }

		internal int _ResourceType;

		public int ResourceType { get { 
			return this._ResourceType;
		 } }

		/// <summary>
		/// Times are kept as strings exactly as stored. This class does no parsing or time zone
		/// handling.
		/// </summary>
		internal string _CreatedTime;

		public string CreatedTime { get { 
			return this._CreatedTime;
		 } }

		internal string _ModifiedTime;

		public string ModifiedTime { get { 
			return this._ModifiedTime;
		 } }

		/// <summary>
		/// Size is a long, so values past the int range fit.
		/// </summary>
		internal long _Size;

		public long Size { get { 
			return this._Size;
		 } }

		internal string _ETag;

		public string ETag { get { 
			return this._ETag;
		 } }

		internal bool _Deleted;

		public bool Deleted { get { 
			return this._Deleted;
		 } }

		public OnedriveResourceListEventArgs() : base()
		{
		}
	}

}
