/*
 * Subclass of the SSH client that hands its callbacks to the owning iph200l3. Status, log,
 * authentication prompts and custom auth packets are re-raised as events. Errors are reported with
 * connection id "-1". Loss of the connection goes to tunnel.a(int,String). Channel data, close and
 * gr callbacks are passed by the channel id u.au(), which the tunnel looks up in
 * channelConnections.
 */
namespace nsoftware.core {
  using System;
internal class iph200l4 : iph200lj 
{
  /// <summary>
  /// A null parent is passed to the base, so events reach the application only through the tunnel.
  /// </summary>
  internal iph200l4(iph200l3 sshtunnel,Object eventSink) : base (null,eventSink) {
      this.tunnel=sshtunnel;
  }
  protected internal override void jb(String s) {
      this.tunnel.h(s);
  }
  public override void jc(int i,String s,String s1) {
    this.tunnel.jc(i,s,s1);
  }
  public override void gu(int i,String s) {
    this.tunnel.h9("-1",i,s);
  }
  public override void hp(int i,String s) {
    this.tunnel.a(i,s);
  }
  protected internal override void j6(byte[] hostKey,String s,String s1,String s2,String s3,String s4,bool[] accept) {
    this.tunnel.a(hostKey,s,s1,s2,s3,s4,accept);
  }
  protected internal override void j7(String s,String s1,String s2,String[] response,bool echo) {
    this.tunnel.a(s,s1,s2,response,echo);
  }
  protected internal override void hn(iph200lh u,iph200fy t) {
    this.tunnel.a(u.au(),t.p());
  }
  protected internal override void hm(iph200lh u) {
    this.tunnel.i(u.au());
  }
  protected internal override void gr(iph200lh u) {
    this.tunnel.j(u.au());
  }
  protected internal override void j8(String[] packet) {
    this.tunnel.a(packet);
  }
  private iph200l3 tunnel;
}
}
