using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// One event per vault; dates stay as the strings received.
	/// </summary>
	public class AmazonglacierVaultListEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal string _CreationDate;

		internal string _LastInventoryDate;

		internal string _VaultArn;

		internal string _VaultName;

		/// <summary>
		/// The archive count is an int while Size is a long, since byte totals can grow far larger.
		/// </summary>
		internal int _ArchiveCount;

		internal long _Size;
		#endregion

		#region Public Properties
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
		///The date of the last inventory request.
		/// </summary>
		public string LastInventoryDate
		{
			get
			{
				return _LastInventoryDate;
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
		///The vault name.
		/// </summary>
		public string VaultName
		{
			get
			{
				return _VaultName;
			}
		}

		/// <summary>
		///The total number of archives in the vault.
		/// </summary>
		public int ArchiveCount
		{
			get
			{
				return _ArchiveCount;
			}
		}

		/// <summary>
		///The total size, in bytes, of the vault.
		/// </summary>
		public long Size
		{
			get
			{
				return _Size;
			}
		}

		#endregion
	}
}
