using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// One event per multipart upload in a listing.
	/// </summary>
	public class AmazonglacierMultipartUploadListEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal string _ArchiveDescription;

		internal string _CreationDate;

		internal string _UploadId;

		internal string _VaultArn;

		/// <summary>
		/// Unlike the long sizes elsewhere, the part size is an int, so a single part is held below
		/// 2 GB.
		/// </summary>
		internal int _PartSize;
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
		///The VaultARN.
		/// </summary>
		public string VaultArn
		{
			get
			{
				return _VaultArn;
			}
		}

		/// <summary>
		///The part size in bytes.
		/// </summary>
		public int PartSize
		{
			get
			{
				return _PartSize;
			}
		}
		#endregion
	}
}
