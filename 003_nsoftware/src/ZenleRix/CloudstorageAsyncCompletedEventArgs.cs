/*
 * Event data for a finished asynchronous operation. It carries an error code and a description,
 * filled through internal fields and read-only to handlers.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageAsyncCompletedEventArgs : EventArgs {
      #region Properties

      internal int _ErrorCode;
      public int ErrorCode {
         get { return _ErrorCode; }
      }

      internal string _Description;
      public string Description {
         get { return _Description; }
      }

      #endregion
      #region Constructors

      public CloudstorageAsyncCompletedEventArgs() {}
      #endregion
   }
}
