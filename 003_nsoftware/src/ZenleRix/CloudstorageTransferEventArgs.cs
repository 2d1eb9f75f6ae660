/*
 * Event data for one transferred chunk: direction, running byte count, percent done and the
 * chunk's raw bytes. A text view of those bytes is also given.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageTransferEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal int _Direction;
      public int Direction {
         get { return _Direction; }
      }

      internal long _BytesTransferred;
      public long BytesTransferred {
         get { return _BytesTransferred; }
      }

      internal int _PercentDone;
      public int PercentDone {
         get { return _PercentDone; }
      }

      internal byte[] _TextB;
      public byte[] TextB {
         get { return _TextB; }
      }

      /// <summary>
      /// Decodes TextB with the stored Charset on each read. Callers who need the exact bytes, or
      /// data that is not text, should read TextB instead.
      /// </summary>
      public string Text {
         get { return nsoftware.core.j2cs.CharsetConverter.BytesToString(TextB, Charset); }
      }

      #endregion
      #region Constructors

      public CloudstorageTransferEventArgs() {}
      #endregion
   }
}
