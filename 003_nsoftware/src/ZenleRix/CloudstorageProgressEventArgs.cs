/*
 * Event data for transfer progress: direction, bytes transferred, total bytes and percent done.
 * All are filled internally and exposed through read-only getters.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageProgressEventArgs : EventArgs {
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

      internal long _TotalBytes;
      public long TotalBytes {
         get { return _TotalBytes; }
      }

      /// <summary>
      /// The percentage is stored as given rather than computed from BytesTransferred and
      /// TotalBytes, so this class does not check that the three agree.
      /// </summary>
      internal int _PercentDone;
      public int PercentDone {
         get { return _PercentDone; }
      }

      #endregion
      #region Constructors

      public CloudstorageProgressEventArgs() {}
      #endregion
   }
}
