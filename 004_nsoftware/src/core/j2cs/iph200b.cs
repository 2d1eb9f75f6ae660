/*
 * Java-style helpers: a() gives milliseconds since the Unix epoch (ticks are 100 ns, hence
 * /10000), and the copy skips lengths of zero or less.
 */
namespace nsoftware.core.j2cs {
  using System;
internal class iph200b 
{
  internal static long a() {
    return (DateTime.UtcNow.Ticks-621355968000000000L)/10000L;
  }
  internal static void a(Array source,int sourceIndex,Array destination,int destinationIndex,int length) {
    if (length<=0) return;
    Array.Copy(source,sourceIndex,destination,destinationIndex,length);
  }
}
}
