using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// One event per uploaded part; StartPosition plus Size gives the byte just past the part's
	/// end.
	/// </summary>
	public class AmazonglacierPartListEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal string _ArchiveDescription;

		internal string _CreationDate;

		internal string _UploadId;

		internal long _StartPosition;

		internal long _Size;

		internal string _SHA256TreeHash;

		internal string _VaultArn;
		#endregion

		#region Public Properties
		/// <summary>
		///The archive description.
		/// </summary>
		public string ArchiveDescription
		{
			get
			{
				return _ArchiveDescription;
			}
		}

		/// <summary>
		///The creation date.
		/// </summary>
		public string CreationDate
		{
			get
			{
				return _CreationDate;
			}
		}

		/// <summary>
		///The upload ID.
		/// </summary>
		public string UploadId
		{
			get
			{
				return _UploadId;
			}
		}

		/// <summary>
		///The start position of the part.
		/// </summary>
		public long StartPosition
		{
			get
			{
				return _StartPosition;
			}
		}

		/// <summary>
		///The size of the part.
		/// </summary>
		public long Size
		{
			get
			{
				return _Size;
			}
		}

		/// <summary>
		///The SHA256 tree hash of the part.
		/// </summary>
		public string SHA256TreeHash
		{
			get
			{
				return _SHA256TreeHash;
			}
		}

		/// <summary>
		///The VaultARN.
		/// </summary>
		public string VaultArn
		{
			get
			{
				return _VaultArn;
			}
		}
		#endregion
	}
}
