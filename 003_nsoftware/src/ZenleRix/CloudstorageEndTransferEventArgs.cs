/*
 * Event data marking the end of a transfer, holding only its direction code, which is set
 * internally and read-only outside.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageEndTransferEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal int _Direction;
      public int Direction {
         get { return _Direction; }
      }

      #endregion
      #region Constructors

      public CloudstorageEndTransferEventArgs() {}
      #endregion
   }
}
