/*
 * Carries one chunk of transferred data to handlers, along with its direction, a running byte
 * count and a percentage.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveTransferEventArgs : EventArgs
	{
		internal string Charset;

		internal int _Direction;

		public int Direction { get { 
			return this._Direction;
		 } }

		internal long _BytesTransferred;

		public long BytesTransferred { get { 
			return this._BytesTransferred;
		 } }

		internal int _PercentDone;

		public int PercentDone { get { 
			return this._PercentDone;
		 } }

		internal byte[] _TextB;

		public byte[] TextB { get {
			return this._TextB;
		 } }

		/// <summary>
		/// Decodes TextB with the internal Charset each time it is read. The raw bytes and the
		/// string view therefore come from the same stored array.
		/// </summary>
		public string Text { get {
			return TextCodec.Decode(TextB,Charset);
		 } }

		public OnedriveTransferEventArgs() : base()
		{
		}
	}

}
