/*
 * Event data for one directory listing entry: its name, whether it is a directory, its size and
 * its time. Internal fields are filled, and public getters only read them.
 */
namespace nsoftware.ZenleRix {
   using System;

   public class CloudstorageDirListEventArgs : EventArgs {
      #region Properties

      internal string Charset;

      internal string _FileName;
      public string FileName {
         get { return _FileName; }
      }

      internal bool _IsDir;
      public bool IsDir {
         get { return _IsDir; }
      }

      internal long _FileSize;
      public long FileSize {
         get { return _FileSize; }
      }

      /// <summary>
      /// The time is kept as a string, unparsed, so any format handling is up to the reader.
      /// </summary>
      internal string _FileTime;
      public string FileTime {
         get { return _FileTime; }
      }

      #endregion
      #region Constructors

      public CloudstorageDirListEventArgs() {}
      #endregion
   }
}
