/*
 * Event data for an SSL status update, carrying one message string that is set internally and
 * readable by handlers.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageSSLStatusEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal string _Message;
      public string Message {
         get { return _Message; }
      }

      #endregion
      #region Constructors

      public CloudstorageSSLStatusEventArgs() {}
      #endregion
   }
}
