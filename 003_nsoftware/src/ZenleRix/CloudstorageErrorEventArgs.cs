/*
 * Event data for an error report: an error code and a description. The assembly fills both, and
 * handlers can only read them.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageErrorEventArgs : EventArgs {
      #region Properties

      internal string Charset;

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

      public CloudstorageErrorEventArgs() {}
      #endregion
   }
}
