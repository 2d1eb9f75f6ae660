/*
 * Event data for a log entry: a numeric level, message text and a log type string. All are set
 * internally and exposed read-only.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageLogEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal int _LogLevel;
      public int LogLevel {
         get { return _LogLevel; }
      }

      internal string _Message;
      public string Message {
         get { return _Message; }
      }

      internal string _LogType;
      public string LogType {
         get { return _LogType; }
      }

      #endregion
      #region Constructors

      public CloudstorageLogEventArgs() {}
      #endregion
   }
}
