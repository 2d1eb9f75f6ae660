/*
 * Carries one drive's identifier, name, description, numeric type and owner details to event
 * handlers. Code inside the assembly writes the internal fields before the object is handed over.
 * Each public property is read-only and returns its field unchanged.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveDriveListEventArgs : EventArgs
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

		internal string _Description;

		public string Description { get { 
			return this._Description;
		 } }

		internal int _DriveType;

		public int DriveType { get { 
			return this._DriveType;
		 } }

		internal string _OwnerId;

		public string OwnerId { get { 
			return this._OwnerId;
		 } }

		internal string _OwnerName;

		public string OwnerName { get { 
			return this._OwnerName;
		 } }

		public OnedriveDriveListEventArgs() : base()
		{
		}
	}

}
