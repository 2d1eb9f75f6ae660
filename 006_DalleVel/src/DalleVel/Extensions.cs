/*
 * Turns a stream's whole content into Base64 after rewinding it, and builds a Guid from a prefix
 * string plus a zero-padded index.
 */
using System;
using System.IO;

namespace DalleVel
{
   public static class Extensions
   {
      public static string ConvertToBase64(this System.IO.Stream stream)
      {
         byte[] bytes;
         using (var memoryStream = new System.IO.MemoryStream())
         {
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.CopyTo(memoryStream);
            bytes = memoryStream.ToArray();
         }

         return System.Convert.ToBase64String(bytes);
      }

        public static System.Guid FromBaseGuid(string baseGuid, int index)
        {
            // Index 7 becomes "000000000007" and fills the last twelve hex digits; a negative
            // index adds a minus sign, so Guid.Parse throws.
            string indexString = index.ToString().PadLeft(12, '0');
            return System.Guid.Parse(baseGuid + indexString);
        }
   }
}
