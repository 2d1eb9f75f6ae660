/*
 * Event data marking the start of a transfer, holding only its direction code, which is set
 * internally and read-only outside.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageStartTransferEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal int _Direction;
      public int Direction {
         get { return _Direction; }
      }

      #endregion
      #region Constructors

      public CloudstorageStartTransferEventArgs() {}
      #endregion
   }
}
