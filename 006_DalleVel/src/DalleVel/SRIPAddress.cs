using System.Net;
using System.Net.Sockets;

namespace DalleVel
{
   public static class SRIPAddress
   {
      /// <summary>
      /// Returns the first non-loopback IPv4 Address found for network cards on the machine
      /// </summary>
      public static string GetMyIPAddress()
      {
         string ipAddress = string.Empty;

         // The addresses are checked in the order DNS returns them. An empty string is returned
         // when only loopback or IPv6 addresses exist.
         foreach (var ip in System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()))
         {
            if (System.Net.IPAddress.IsLoopback(ip))
            {
               continue;
            }

            // Only IPv6 is skipped, so any non-IPv6 family that is not loopback is returned.
            if (ip.AddressFamily == AddressFamily.InterNetworkV6)
            {
               continue;
            }

            ipAddress = ip.ToString();
            break;
         }

         return ipAddress;
      }
   }
}
