using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace nsoftware.core
{
  internal class ipw200ok : ipw200op
  {
    private byte icmpType;
    private byte icmpCode;
    private bool useIcmpDll;
    private bool useIphlpDll;
    private IntPtr icmpHandle = IntPtr.Zero;
    private bool packetReceived;
    private int multicastTtl;
    private bool useThreads = true;
    private int receiveAllMode = -1;
    private System.Threading.WaitCallback workCallback;
    private ipw200ou owner;

    public ipw200ok(object owner, object sender) : base(sender)
    {
      if (owner is ipw200ou) this.owner = (ipw200ou)owner;
      workCallback = new System.Threading.WaitCallback(RunNativeEcho);
    }

    public override void dz()
    {
      icmpType = (byte)0;
      icmpCode = (byte)0;
      useIcmpDll = false;
      useIphlpDll = false;
      icmpHandle = IntPtr.Zero;
      packetReceived = false;
      multicastTtl = 0;
      useThreads = true;
      receiveAllMode = -1;
    }

    protected bool i()
    {
      return useIcmpDll;
    }

    protected void c(bool value)
    {
      useIcmpDll = value;
      if (useIcmpDll) ej(60);
    }

    protected bool j()
    {
      return useIphlpDll;
    }

    protected void d(bool value)
    {
      useIphlpDll = value;
      if (useIphlpDll) ej(60);
    }
    
    internal int k()
    {
      return receiveAllMode;
    }
    internal void d(int value)
    {
      try
      {
        if (dyu != null)
          if ((value >= 0) && (value <= 3))
            dyu.IOControl(IOControlCode.ReceiveAll, (new byte[] { (byte)value, 0, 0, 0 }), ipw200pw.bie);
        receiveAllMode = value;
      }
      catch (Exception e)
      {
        string msg = "Could not set ReceiveAll: " + ipw200p1.d(e);
        throw new ipw200p1(202, msg);
      }
    }

    protected virtual int kc()
    {
      return e7() * h;
    }

    protected internal override string d4(ipw200px a)
    {
      if (a.a(""))
      {
        if (a.c())
          return i().ToString();
        if (!ipw200pw.a() && a.g()) // requested UseICMPDLL is windows only, signal invalid value
          throw new ipw200p1(702, "UseICMPDLL is not supported on this operating system.");
        c(a.g());
      }
      else if (a.a(""))
      {
        if (a.c())
          return j().ToString();
        if (!ipw200pw.a() && a.g()) // requested UseIPHLPDLL is windows only, signal invalid value
          throw new ipw200p1(702, "UseIPHLPDLL is not supported on this operating system.");
        d(a.g());
      }
      else if (a.a("IcmpDllTimeout") || a.a("IphlpDllTimeout"))
      {
        if (a.c())
          return e7().ToString();
        if (!ipw200pw.a())
          throw new ipw200p1(702, a.d() + " is not supported on this operating system.");
        ej(a.h());
      }
      else if (a.a("MaxMessageSize"))
      {
        if (a.c())
          return m().ToString();
        g(a.h());
      }
      else if (a.a("MulticastTTL"))
      {
        if (a.c())
          return GetMulticastTtl().ToString();
        SetMulticastTtl(a.h());
      }
      else if (a.a("UseThreads"))
      {
        if (a.c())
          return useThreads.ToString();
        useThreads = a.g();
      }
      else if (a.a("ReceiveAllMode"))
      {
        if (a.c())
          return k().ToString();
        d(a.h());
      }
      else if (a.a("UseConnection"))
      {
        if (a.c())
          return ah().ToString();
        base.e(a.g());
      }
      else
        return base.d4(a);
      return "";
    }

    //checksum of the message; a balance of the sum of data words skipping the checksum; checksum is the one's complement of the sum of the data words in the message header, plus the pseudoheader
    //taken from: http://en.wikipedia.org/wiki/ICMP_checksum
    private ushort Checksum(byte[] data, int offset, int length, byte[] pheader)
    {
      //set the targeted data words
      ushort[] words = new ushort[(int)Math.Ceiling((decimal)length / 2)];

      //assume no allocated pheader
      int i = 0;
      int pheaderLen = 0;

      //if there is pheader, take care of it first
      if (pheader != null)
      {
        pheaderLen = pheader.Length; //set the size of the pseudoheader
        words = new ushort[(int)Math.Ceiling((decimal)length / 2) + (pheader.Length / 2)]; //extend the total number of data words

        //cover the entire pheader as data words
        int j = 0;
        for (i = 0; i < pheaderLen / 2; i++)
        {
          words[i] = BitConverter.ToUInt16(pheader, j);
          j += 2;
        }
      }

      //set the ICMP portion of the message
      int k = 0;
      for (; i < (pheaderLen / 2) + (length / 2); i++)
      {
        words[i] = BitConverter.ToUInt16(data, k + offset);
        k += 2;
      }

      //account for a partial data word at the end, half-empty is fine
      if (k < length)
        words[i] = BitConverter.ToUInt16(new byte[] { data[k + offset], 0 }, 0);

      //get the balance of data words
      int checksum = 0;
      for (int w = 0; w < words.Length; w++)
        checksum += Convert.ToInt32(words[w]);

      //manipulate the checksum
      checksum = (checksum >> 16) + (checksum & 0xffff);
      checksum += (checksum >> 16);

      //return one's complement
      return (ushort)~checksum;
    }

    internal void e(int value)
    {
      icmpType = (byte)value;
    }
    internal int l()
    {
      return icmpType;
    }
    internal void f(int value)
    {
      icmpCode = (byte)value;
    }

    protected override SocketType @is()
    {
      return SocketType.Raw;
    }

    protected override ProtocolType it()
    {
      if (this.dyi)
        return ProtocolType.IcmpV6;
      else
        return ProtocolType.Icmp;
    }

    protected override void iu()
    {
      if (dyy == null)
      {
        if (dyx == null)
          throw new ipw200p1(102, "The RemoteHost address is invalid.");
        dyy = new IPEndPoint(dyx, aq());
      }
    }
    
    protected override void iv()
    {
     if ((i()) || (j()))
     {
       if (icmpHandle == IntPtr.Zero)
        {
          if (j())
          {
            icmpHandle = (this.dyi ? ipw200oy.f() : ipw200oy.g());
          }
          else
            icmpHandle = ipw200oy.h();
        }
        if (icmpHandle == IntPtr.Zero)
        {
          string msg = "Can't create ICMP handle: " + ipw200oy.e();
          throw new ipw200p1(0, msg);
        }
      }
     else
        base.iv();
    }

    protected override void iw()
    {
      if ((i()) || (j()))
      {
        if (icmpHandle != IntPtr.Zero)
        {
          if (j())
            ipw200oy.c(icmpHandle);
          else
            ipw200oy.d(icmpHandle);
        }
        icmpHandle = IntPtr.Zero;
      }
      else
        base.iw();
    }

    internal override void ix(byte[] buffer, int offset, int length)
    {
      if ((buffer == null) || (length == 0)) return;

      lock (s)
      {
        packetReceived = false;
        bool aa = ((e7() > 0) && (!i()) && (!j()));

        if (aa)
          fd();

        b(buffer, offset, length);

        while (aa && (hz() && !packetReceived))
          fk();
      }
    }
    internal void b(byte[] buffer, int offset, int length)
    {
      if (buffer == null || length == 0)
        return;

      lock (s)
      {
        // UseICMPDLL or UseIPHLPDLL is set to true.  Bypass Socket-based Send and attempt using native dlls.
        if ((i()) || (j()))
        {
          if (dyi && !j())
            throw new ipw200p1(702, "IPv6 is not supported when the UseICMPDLL configuration is set to true. Please set UseIPHLPDLL instead.");
          this.SendNative(buffer, offset, length);
          return;
        }

        // if not in use, network listening nor connected, the socket will not be created; namely, Active will return false even though the method may have completed successfully
        if (!hz())
          throw new ipw200p1(109, "Control must be Active for this operation.");

        //basic icmp packet header is 8 bytes
        //  1-byte type
        //  1-byte code              <- these two bytes fixed so we can statically build an array to reuse
        //  2-byte checksum
        //  4-byte protocol specific <-
        if (length > this.ai())
          throw new ipw200p1(118, "Message can't be longer than MaxMessageSize.");

        int msgLen = length + 4;
        if (msgLen % 2 == 1)
          msgLen++;

        //build a pseudoheader for ipv6
        //message total byte (2)/UDP total byte(2)/zeroes(3)/next header(1)
        //first 16 bytes are the source address
        //second 16 bytes are the destination address
        byte[] pheader = null;
        if (this.dyi)
        {
          pheader = new byte[40];

          //grab the local address
          byte[] laddr = null;
          if (dyu.LocalEndPoint != null)
            laddr = ((System.Net.IPEndPoint)dyu.LocalEndPoint).Address.GetAddressBytes();
          else
            laddr = dyv.GetAddressBytes();

          //set the local address of pseudoheader
          Array.Copy(laddr, 0, pheader, 0, laddr.Length);

          //set the remote address of the pseudoheader
          laddr = dyx.GetAddressBytes();
          Array.Copy(laddr, 0, pheader, 16, laddr.Length);

          //set length of pseudoheader
          ipw200pz.a(msgLen, pheader, 32);

          //set the next header (icmp4 is type 1, icmp6 is type 58)
          ipw200pz.a(58, pheader, 36);
        }

        byte[] iHtr = new byte[msgLen];

        //1 byte type
        iHtr[0] = this.icmpType;

        //1 byte code
        iHtr[1] = this.icmpCode;

        //2 byte checksum turned into zeroes
        Array.Copy(BitConverter.GetBytes((ushort)0), 0, iHtr, 2, 2);

        //4 bytes id and sequence - copy from packet
        Array.Copy(buffer, offset, iHtr, 4, length);

        //calculate checksum for this packet
        Array.Copy(BitConverter.GetBytes(this.Checksum(iHtr, 0, iHtr.Length, pheader)), 0, iHtr, 2, 2);

        base.ix(iHtr, 0, iHtr.Length);
      }
    }

    private void SendNative(byte[] buffer, int offset, int length)
    {
      EchoState state = new EchoState();
      state.Owner = this;
      if (dyx == null)
        throw new ipw200p1(102, "The RemoteHost address is invalid.");

      if (icmpHandle == IntPtr.Zero)
        throw new ipw200p1(109, "Control must be Active for this operation.");
      if (length > m())
        throw new ipw200p1(118, "Message can't be longer than MaxMessageSize.");

      ipw200ol r = new ipw200ol();
      state.Request = r;

      r.c = ipw200pz.k(buffer, offset, length);
      r.d = default(ipw200oy.wi);
      r.d.a = (iy() > 0 ? (byte)iy() : (byte)255);
      r.d.b = this.icmpType;
      r.d.c = 0;
      r.d.d = 0;
      r.d.e = IntPtr.Zero;
      if (!base.g)
        fd();
      r.f = m();
      r.e = ipw200oy.a(r.f);
      r.a = false;
      if (useThreads)
      {
        lock (s)
        {
          System.Threading.Tasks.Task.Run(new Action(state.Run));
          while (!r.a)
            fk();
          f0();
        }
      }
      else
        RunNativeEcho(r);
      if (r.g != null)
      {
        ipw200oy.a(ref r.e);
        throw r.g;
      }

      long vCurrPos = (long)(System.IntPtr)(r.e);
      long itemSize = ipw200oy.b();
      for (int kCtr = 0; kCtr < r.b; kCtr++)
      {
        int status;
        IntPtr data;
        int datasize;
        IPAddress ipa;
        if (dyi)
        {
          ipw200oy.wn replyv6 = ipw200oy.a((IntPtr)vCurrPos);
          status = (int)replyv6.b;
          data = (IntPtr)(vCurrPos + 36);
          datasize = buffer.Length;
          itemSize = 36 + datasize;
          ipa = new IPAddress(replyv6.a.c);
        }
        else
        {
          ipw200oy.wj replyv4 = ipw200oy.b((IntPtr)vCurrPos);
          status = (int)replyv4.b;
          data = replyv4.f;
          datasize = (int)replyv4.d;
          itemSize = ipw200oy.b();
          ipa = new IPAddress((long)(uint)replyv4.a);
        }
       
        //map native status codes to SourceEcho_* codes
        int echostatus = 0;
        switch (status)
        {
          case 11002: //Destination Net Unreachable
          case 11003: //Destination Host Unreachable
          case 11004: //Destination Protocol Unreachable
          case 11005: //Destination Port Unreachable
            echostatus = 3;
            break;
          case 11010: //Request Timed Out
            ipw200oy.a(ref r.e);
            return;
          case 11013: //Time Exceeded
          case 11014: //Parameter Problem
            echostatus = 11;
            break;
        }

        byte[] returndata = ipw200oy.a(data, datasize);
        this.eu(returndata.Length);

        this.kb(echostatus, 0, returndata, false, ipa.ToString(), r.h);
        vCurrPos += itemSize;
      }
      ipw200oy.a(ref r.e);
    }
    private void RunNativeEcho(object lpParam)
    {
      ipw200ol al = (ipw200ol)lpParam;
      if (al == null)
        return;

      al.a = false;
      al.b = 0;
      al.g = null;

      ipw200oy.d();

      System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
      sw.Start();

      try
      {
        lock (s)
        {
          if (j())
          {
            if (dyi)
            {
              ipw200oy.wl voidparam = (dyv.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 ? new ipw200oy.wl(0, 0, dyv.GetAddressBytes(), 0) : new ipw200oy.wl(0, 0, new byte[16], 0));
              ipw200oy.wl destaddress = new ipw200oy.wl(0, 0, dyx.GetAddressBytes(), 0);
              al.b = ipw200oy.a(icmpHandle, System.IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, ref voidparam, ref destaddress, al.c, (short)al.c.Length, ref al.d, al.e, al.f, kc());
            }
            else
              al.b = ipw200oy.b(icmpHandle, (int)(UInt32)dyx.Address, al.c, (short)al.c.Length, ref al.d, al.e, al.f, kc());
          }
          else
            al.b = ipw200oy.a(icmpHandle, (int)(UInt32)dyx.Address, al.c, (short)al.c.Length, ref al.d, al.e, al.f, kc());
          sw.Stop();
          al.h = sw.ElapsedMilliseconds;
        }
      }
      catch (Exception ex)
      {
        al.g = ex;
      }
      finally
      {
        sw.Stop();
        al.a = true;
        if (al.b == 0)
        {
          if (ipw200oy.c() == 11010) //IP_REQ_TIMED_OUT
          {
            al.g = new ipw200p1(201, "Timeout.");
          }
          else
            al.g = new ipw200p1(700, ipw200oy.e());
        }
      }
    }

    internal void g(int value)
    {
      if (value > 65516)
        value = 65516; // 64k - 20
      l(value + 20);
    }
    internal int m()
    {
      return ai() - 20;
    }

    internal override int iy()
    {
      if (this.dyu != null)
      {
        try
        {
          this.dyl = (int)dyu.GetSocketOption(dyi ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.IpTimeToLive);
        }
        catch { }
      }

      return dyl;
    }

    internal override void iz(int value)
    {
      this.dyl = (value > 0 ? value : 255);
      if (dyu != null && value != 0)
      {
        try
        {
          dyu.SetSocketOption((dyi ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP), SocketOptionName.IpTimeToLive, value);
        }
        catch (Exception e)
        {
          throw new ipw200p1(700, "Could not set TimeToLive [" + e.ToString() + "].");
        }
      }
    }

    private int GetMulticastTtl()
    {
      if (dyu != null)
      {
        try
        {
          multicastTtl = (int)dyu.GetSocketOption(dyi ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive);
        }
        catch { }
      }

      return multicastTtl;
    }

    private void SetMulticastTtl(int value)
    {
      multicastTtl = (value > 0 ? value : 1);
      if (dyu != null && value != 0)
      {
        try
        {
          dyu.SetSocketOption((dyi ? SocketOptionLevel.IPv6 : SocketOptionLevel.IP), SocketOptionName.MulticastTimeToLive, value);
        }
        catch (Exception e)
        {
          throw new ipw200p1(700, "Could not set Multicast TimeToLive [" + e.ToString() + "].");
        }
      }
    }

    protected override void i0() 
    {
      try
      {
        d(receiveAllMode);
        SetMulticastTtl(multicastTtl);
      }
      catch
      {
        multicastTtl = GetMulticastTtl();
      }
      base.i0();
    }

    public override void d3(byte[] buffer, string srcip, int dstport)
    {
      packetReceived = true;

      //fire the packetin event
      if (!dyi)
      {
        //omit the ipv4 header by default
        int icmplen = buffer.Length - 20;
        if (icmplen <= 0)
          return;

        //if there is not enough room to measure checksum
        if (icmplen < 8)
        {
          //not enough to even cover the header
          ipw200p1 error = new ipw200p1(119, "Message too short.");
          this.FireError(error.a(), error.b());
          return;
        }

        //measure the supplied checksum
        ushort suppliedChecksum = BitConverter.ToUInt16(buffer, 22);

        //set the checksum to zeroes for calculation
        Array.Copy(BitConverter.GetBytes((ushort)0), 0, buffer, 22, 2);

        //measure the intended checksum
        ushort calculatedChecksum = Checksum(buffer, 20, icmplen, null);

        //strip the ipv4 header for ping data
        int type = buffer[20];
        int code = buffer[21];
        int headerLen = 4;
        byte[] data = new byte[icmplen - headerLen];
        Array.Copy(buffer, 20 + headerLen, data, 0, data.Length);

        this.kb(type, code, data, suppliedChecksum == calculatedChecksum, srcip, 0);
      }
      else
      {
        //icmp6 does not have ipv6 header
        //there is a pseudoheader for checksum calculation that occurs on the upper layer protocols
        //using ipsrc and ipdst to build checksum
        int type = buffer[0];
        int code = buffer[1];
        int headerLen = 4;

        //omit the ICMPv6 header from the returned data
        byte[] data = new byte[buffer.Length - headerLen];
        Array.Copy(buffer, headerLen, data, 0, data.Length);

        //validate checksum
        ushort suppliedChecksum = BitConverter.ToUInt16(buffer, 2);

        //clear the checksum, no packet header generation on receive with this interface
        Array.Copy(BitConverter.GetBytes((ushort)0), 0, buffer, 2, 2);

        //create the intended pseudoheader
        byte[] pheader = new byte[40];

        //set the remote address of the pseudoheader (received packet comes from the remote address of the class, no luck if its IPv4!
        {
          //get bytes, do not set the remote address on the outbound packets, remote IP does not reflect the packets connected to the machine, the connection does (beyond listening interface), so we need to permit the connection level to specify the remote host for packets received.
          byte[] laddr = System.Net.IPAddress.Parse(srcip).GetAddressBytes();

          //set the parameter to the remote address of the pseudoheader
          Array.Copy(laddr, 0, pheader, 0, laddr.Length);
        }

        //set the local address of pseudoheader
        {
          byte[] laddr = null;
          //if we have a connection established, use the connection level local address for the destination
          if (dyu.LocalEndPoint != null)
            laddr = ((System.Net.IPEndPoint)dyu.LocalEndPoint).Address.GetAddressBytes();
          else//otherwise use the local address in the control level. It is expected the local control has specified an explicit interface to listen on. If it was not specified on the control, the local address on the connection may be different for packets received, and the checksum may be unreliable for this non-connected case
            laddr = dyv.GetAddressBytes();

          //set local address
          Array.Copy(laddr, 0, pheader, 16, laddr.Length);
        }

        //set length of pseudoheader
        ipw200pz.a(buffer.Length, pheader, 32);

        //set the next header
        ipw200pz.a(58, pheader, 36);

        //calculate checksum based specified input
        ushort calculatedChecksum = this.Checksum(buffer, 0, buffer.Length, pheader);

        //packet event
        this.kb(type, code, data, suppliedChecksum == calculatedChecksum, srcip, 0);
      }
    }

    public virtual void kb(int tp, int code, byte[] bytes, bool cs, string ip, long userDelay)
    {
      if (owner != null && p == null)
        owner.a(tp, code, bytes, cs ? 1 : 0, ip);
    }

    public override void FireError(int code, string description)
    {
      if (owner != null)
        owner.a(code, description);
    }
    private sealed class EchoState
    {
      public ipw200ok Owner;
      public ipw200ol Request;
      public void Run()
      {
        Owner.RunNativeEcho(Request);
      }
    }
  }
}
