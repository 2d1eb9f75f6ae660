using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Carries one job per event; the fields are only read here, and dates and hashes come through
	/// as unchanged strings.
	/// </summary>
	public class AmazonglacierJobListEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal int _JobType;

		internal string _ArchiveId;

		/// <summary>
		/// Size in bytes as a long, so archives over 2 GB fit.
		/// </summary>
		internal long _ArchiveSize;

		internal string _ArchiveSHA256TreeHash;

		/// <summary>
		/// Completed and StatusCode are filled separately, so nothing here ties one to the other.
		/// </summary>
		internal bool _Completed;

		internal string _CompletionDate;

		internal string _CreationDate;

		internal string _Description;

		internal string _JobId;

		internal string _SNSTopic;

		internal string _SHA256TreeHash;

		internal int _StatusCode;

		internal string _StatusMessage;

		internal string _VaultArn;

		/// <summary>
		/// Inventory size is kept apart from ArchiveSize, and either can stay 0 when it does not
		/// apply to the job type.
		/// </summary>
		internal long _InventorySize;
		#endregion

		#region Public Properties
		/// <summary>
		///The job type.
		/// </summary>
		public int JobType
		{
			get
			{
				return _JobType;
			}
		}

		/// <summary>
		///The ID of the archive.
		/// </summary>
		public string ArchiveId
		{
			get
			{
				return _ArchiveId;
			}
		}

		/// <summary>
		///The size, in bytes, of the archive.
		/// </summary>
		public long ArchiveSize
		{
			get
			{
				return _ArchiveSize;
			}
		}

		/// <summary>
		///The SHA256 tree hash of the archive.
		/// </summary>
		public string ArchiveSHA256TreeHash
		{
			get
			{
				return _ArchiveSHA256TreeHash;
			}
		}

		/// <summary>
		///Whether the job completed.
		/// </summary>
		public bool Completed
		{
			get
			{
				return _Completed;
			}
		}

		/// <summary>
		///The completion date.
		/// </summary>
		public string CompletionDate
		{
			get
			{
				return _CompletionDate;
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
		///The job description.
		/// </summary>
		public string Description
		{
			get
			{
				return _Description;
			}
		}

		/// <summary>
		///The job ID.
		/// </summary>
		public string JobId
		{
			get
			{
				return _JobId;
			}
		}

		/// <summary>
		///The SNS topic.
		/// </summary>
		public string SNSTopic
		{
			get
			{
				return _SNSTopic;
			}
		}

		/// <summary>
		///The SHA256 tree hash.
		/// </summary>
		public string SHA256TreeHash
		{
			get
			{
				return _SHA256TreeHash;
			}
		}

		/// <summary>
		///The job status code.
		/// </summary>
		public int StatusCode
		{
			get
			{
				return _StatusCode;
			}
		}

		/// <summary>
		///A message providing further details about the job status.
		/// </summary>
		public string StatusMessage
		{
			get
			{
				return _StatusMessage;
			}
		}

		/// <summary>
		///The vault ARN.
		/// </summary>
		public string VaultArn
		{
			get
			{
				return _VaultArn;
			}
		}

		/// <summary>
		///The size, in bytes, of the vault inventory.
		/// </summary>
		public long InventorySize
		{
			get
			{
				return _InventorySize;
			}
		}
		#endregion
	}
}
