/*
 * Converts Unix seconds to a UTC DateTime; negative values fall before the epoch.
 */
using System;

namespace DalleVel
{
   public static class SRTime
   {
      public static DateTime FromUnixTimeSeconds(long unixTime)
      {
         var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
         return epoch.AddSeconds(unixTime);
      }
   }
}
