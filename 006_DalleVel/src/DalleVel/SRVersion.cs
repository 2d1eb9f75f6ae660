using System;

namespace DalleVel
{
   public static class SRVersion
   {
      /// <summary>
      /// The entry assembly, not this library, supplies the version. It can be null when called
      /// from unmanaged hosts.
      /// </summary>
      public static int AppMajorVersion => System.Reflection.Assembly.GetEntryAssembly().GetName().Version.Major;

      /// <summary>
      /// Returns the App's Version as major.minor.build.revision e.g. 12.1.2.0
      /// </summary>
      public static string AppVersion => System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
   }
}
