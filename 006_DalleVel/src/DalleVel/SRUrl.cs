using System;

namespace DalleVel
{
   public static class SRUrl
   {
      public static string GetPathFromUrl(string url)
      {
         string path = "/";
         int pathIndex;

         // Find the location of the path
         pathIndex = url.IndexOf("://");

         if (pathIndex != -1)
         {
            // The search starts after "://" so that the slashes of the scheme are not taken as the
            // path start.
            pathIndex = url.IndexOf('/', pathIndex + 3);
         }
         else
         {
            // Without a scheme, the first slash begins the path, so "host/x" gives "/x".
            pathIndex = url.IndexOf('/');
         }

         if (pathIndex == -1)
         {
            return path;
         }

         // Extract the path
         path = url.Substring(pathIndex);

         // Drop any final path separator (provided we have more than just one separator)
         if (path.Length > 1 && path.EndsWith('/'))
         {
            // A bare "/" is kept, so a URL with only a root path still compares as "/".
            path = path.TrimEnd('/');
         }

         return path;
      }

      public static bool UrlsMatch(string url1, string url2)
      {
         string path1 = GetPathFromUrl(url1);
         string path2 = GetPathFromUrl(url2);
         return path1.Equals(path2, StringComparison.OrdinalIgnoreCase);
      }
   }
}
