/*
 * Bridges TCP connections accepted by the base class to channels on one shared SSH client, and
 * forwards each connection to forwardHost and forwardPort. When ik reports a connection with code
 * 0, it connects the client if needed and opens a channel. It then records the pair in
 * connectionChannels and channelConnections. Data flows toward the channel through j5 and back to
 * the connection through a(String,byte[]). When either side closes, one map entry is removed
 * first, then the code loops on eg() until the other side's entry is gone, so the two maps must be
 * kept in step.
 */
namespace nsoftware.core {
  using System;
  using System.Collections;
internal class iph200l3 : iph200f6 
{
  /// <summary>
  /// Events are kept only when the parent implements ISshtunnelEvents; otherwise every Fire call
  /// below is skipped.
  /// </summary>
  public iph200l3(Object parent,Object eventSink) : base (parent,eventSink) {
    if (parent is ISshtunnelEvents) {
      this.events=(ISshtunnelEvents)parent;
    }
    this.Reset();
  }
  /// <summary>
  /// Clears both maps and builds a new SSH client, so channel ids from before no longer match
  /// anything; used by the constructor and by h5.
  /// </summary>
  private void Reset() {
    this.forwardHost="";
    this.forwardPort=0;
    this.connectionChannels=new System.Collections.Hashtable();
    this.channelConnections=new System.Collections.Hashtable();
    this.shutdownOnEOF=false;
    this.closingChannel=false;
    this.sshClient=new iph200l4(this,((iph200kl)this).s);
    this.h(iph200kl.akz);
  }
  /// <summary>
  /// The client gets the value only when its c2() is true, and its iph200kq failures are swallowed
  /// so the base call still stands.
  /// </summary>
  internal override void df(int i) {
    base.df(i);
    if (this.sshClient!=null && this.sshClient.c2()) {
      try {
        this.sshClient.df(i);
      }
      catch (iph200kq) {
      }
    }
  }
  /// <summary>
  /// Waits while il is closing a channel (closingChannel) before running base.j2 and calling
  /// a(false,false) on the client.
  /// </summary>
  public override void j2() {
    while (this.closingChannel) this.eg();
    base.j2();
    ((iph200f7)this.sshClient).a(false,false);
  }
  /// <summary>
  /// The getter/setter pairs down to l() pass straight to the SSH client, except forwardHost and
  /// forwardPort, which are stored here.
  /// </summary>
  public void a(String s) {
    this.sshClient.y(s);
  }
  public String b() {
    return this.sshClient.a0();
  }
  public void a(int i) {
    this.sshClient.j(i);
  }
  public int c() {
    return this.sshClient.a1();
  }
  /// <summary>
  /// Read in ik for each new connection, so a change affects only connections forwarded afterwards.
  /// </summary>
  public void b(String s) {
    this.forwardHost=s;
  }
  public String d() {
    return this.forwardHost;
  }
  public void b(int i) {
    this.forwardPort=i;
  }
  public int e() {
    return this.forwardPort;
  }
  public void a(iph200fd value) {
    this.sshClient.a(value);
  }
  public iph200fd f() {
    return this.sshClient.am();
  }
  public void c(int i) {
    this.sshClient.f(i);
  }
  public int g() {
    return this.sshClient.aq();
  }
  public void b(iph200fd value) {
    this.sshClient.b(value);
  }
  public iph200fd h() {
    return this.sshClient.ba();
  }
  public void c(String s) {
    this.sshClient.z(s);
  }
  public String i() {
    return this.sshClient.a3();
  }
  public void d(String s) {
    this.sshClient.aa(s);
  }
  public String j() {
    return this.sshClient.a4();
  }
  public void e(String s) {
    this.sshClient.s(s);
  }
  public String k() {
    return this.sshClient.ao();
  }
  public void f(String s) {
    this.sshClient.t(s);
  }
  public String l() {
    return this.sshClient.ap();
  }
  public override iph200f5 j3() {
    return this.sshClient.j3();
  }
  public override void j4(iph200f5 cx) {
    this.sshClient.j4(cx);
  }
  /// <summary>
  /// Does nothing when an() already equals enable; enabling connects the client only if c2() is
  /// false, while disabling always calls ir(false).
  /// </summary>
  public override void h4(bool enable) {
    if (this.an()==enable) return;
    if (enable) {
        if (!this.sshClient.c2()) this.sshClient.ir(true);
    }
    else this.sshClient.ir(false);
    base.h4(enable);
  }
  public override void h5() {
    base.h5();
    this.Reset();
  }
  /// <summary>
  /// Listed SSH keys return the client's answer. Both EOF keys share shutdownOnEOF: t.c() true
  /// reads it, otherwise it is set from t.g() and "" is returned. LogLevel goes to both, but the
  /// base's answer is returned.
  /// </summary>
  protected internal override String h6(iph200km t) {
    if (((( ((t.a("AuthModeList"))||(t.a("AcceptAnyServerCert")))||(t.a(
        "SSHAcceptAnyServerHostKey")))||(t.a("SSHAcceptServerHostKeyFingerPrint")))
        ||(t.a("KerberosRealm"))||(t.a( "KerberosDelegation"))||(t.a(
        "KerberosSPN"))||(t.a( "KeyRenegotiationThreshold"))||(t.a(
        "SSHKeyExchangeAlgorithms"))||(t.a( "LogSSHPackets"))||(t.a(
        "ClientSSHVersionString"))||(t.a( "SignedSSHCert"))||(t.a(
        "SSHAcceptServerCAKey"))||(t.a( "SSHMacAlgorithms"))||(t.a(
        "SSHKeepAliveCountMax"))||(t.a( "SSHKeepAliveInterval"))||(t.a(
        "SSHKeyRenegotiate"))||(t.a( "MaxPacketSize"))||(t.a(
        "MaxWindowSize"))||(t.a( "PreferredDHGroupBits"))||(t.a(
        "LogDebug"))||(t.a( "ConnectionTimeout"))||(t.a(
        "SSHPubKeyAuthSigAlgorithms")))) return this.sshClient.h6(t);
    else if ( ( t.a("ShutdownChannelOutputOnEOF")
        )||(t.a("ShutdownChannelOnEOF"))) {
      if (t.c()) return this.shutdownOnEOF.ToString();
      else this.shutdownOnEOF=t.g();
    }
    else {
      if (t.a("LogLevel")) this.sshClient.h6(t);
      return base.h6(t);
    }
    return "";
  }
  public byte[] a(byte[] data,String s) {
    return this.sshClient.b(data,s);
  }
  public String b(byte[] data,String s) {
    return this.sshClient.c(data,s);
  }
  public byte[] a(byte[] data,String s,String s1) {
    return this.sshClient.a(data,s,s1);
  }
  public String a(byte[] data) {
    return this.sshClient.d(data);
  }
  public byte[] g(String s) {
    return this.sshClient.ag(s);
  }
  /// <summary>
  /// Connected fires for every code, but only code 0 is forwarded. If the SSH connect fails, the
  /// error carries a blank connection id and both the client and this connection are closed.
  /// </summary>
  protected internal override void ik(String s,int i,String s1) {
    if (this.events!=null) this.events.FireConnected(s,i,s1);
    if ((i==0)) {
      iph200f7 connection=base.b((object)s);
      try {
        if (!this.sshClient.c2()) this.sshClient.ir(true);
      }
      catch (iph200kq f) {
        this.h9("",f.a(),"Error connecting to SSH server: "+iph200kq.d(
            f));
        this.sshClient.ir(false);
        connection.a(false,false);
        return;
      }
      try {
        if (!this.sshClient.c2()) this.sshClient.ir(true);
        // Both maps are filled before the forwarding call, so callbacks that look up
        // channelConnections can already resolve this connection.
        iph200lh channel=this.sshClient.b0();
        iph200kr.a((IDictionary) this.connectionChannels,(Object)s,(Object)channel.au());
        iph200kr.a((IDictionary) this.channelConnections,(Object)channel.au(),(Object)s);
        this.sshClient.a(channel,this.forwardHost,this.forwardPort,connection.cx(),connection.c0());
      }
      catch (Exception r) {
        this.gu(1201,"Error forwarding connection: "+iph200kq.d(r));
        connection.a(false,false);
      }
    }
  }
  protected internal override void h8(String s,int i,bool[] accept) {
    if (this.events!=null) this.events.FireConnectionRequest(s,i,accept);
  }
  /// <summary>
  /// DataIn fires even for connections with no channel entry, which are not forwarded; on eof the
  /// data is sent first, then a(s1,c4()) is called.
  /// </summary>
  protected internal override void j5(String s,byte[] data,bool eof) {
    if (this.events!=null) this.events.FireDataIn(s,data,eof);
    if (this.connectionChannels.ContainsKey(s)) {
      String s1=(String)iph200kr.a((IDictionary) this.connectionChannels,(Object)s);
      try {
        ((iph200lf)this.sshClient).a(s1,data);
        if (eof) ((iph200lf)this.sshClient).a(s1,this.c4());
      }
      catch (Exception e) {
        iph200kq t=new iph200kq(e);
        this.h9(s1,t.a(),"Error forwarding plaintext connection data: "+t.b());
      }
    }
  }
  /// <summary>
  /// Removing the connection entry first is what lets i(String)'s wait loop end. Setting
  /// closingChannel makes j2 wait while eg() runs until the channel side is removed. The flag is
  /// cleared even on error, and Disconnected fires last in every case.
  /// </summary>
  protected internal override void il(String s,int i,String s1) {
    if (this.connectionChannels.ContainsKey(s)) {
      String s2=(String)iph200kr.a((IDictionary) this.connectionChannels,(Object)s);
      this.connectionChannels.Remove(s);
      try {
        this.sshClient.af(s2);
        this.closingChannel=true;
        while (this.channelConnections.ContainsKey(s2)) this.eg();
      }
      catch (Exception e) {
        this.gu(1200,"Error closing channel: "+iph200kq.d(e));
      }
      this.closingChannel=false;
    }
    if (this.events!=null) this.events.FireDisconnected(s,i,s1);
  }
  protected internal override void h9(String s,int i,String s1) {
    if (this.events!=null) this.events.FireError(s,i,s1);
  }
  public void h(String s) {
    if (this.events!=null) this.events.FireSSHStatus(s);
  }
  public override void jc(int i,String s,String s1) {
    if (this.events!=null) this.events.FireLog(i,s,s1);
  }
  /// <summary>
  /// Reached when the SSH connection drops. The "-1" id matches no map entry, so il only fires
  /// Disconnected. Then, for each connection from aj(), the channel entry is removed, the
  /// connection is closed, and the loop waits until il has removed that connection's entry.
  /// </summary>
  public void a(int i,String s) {
    this.il("-1",i,s);
    this.jc(1,"Connection to SSH server closed. All clients will be disconnected.",
        "Info");
    IEnumerator connections=iph200kr.b((IDictionary)this.aj());
    while (connections.MoveNext()) {
      String s1=(String)connections.Current;
      String s2=(String)iph200kr.a((IDictionary) this.connectionChannels,(Object)s1);
      this.channelConnections.Remove(s2);
      base.b((object)s1).a(false,true);
      while (this.connectionChannels.ContainsKey(s1)) this.eg();
    }
  }
  public virtual void a(byte[] hostKey,String s,String s1,String s2,String s3,String s4,bool[] accept) {
    if (this.events!=null) this.events.FireSSHServerAuthentication(hostKey,s,s1,s2,s3,s4,accept);
  }
  public void a(String s,String s1,String s2,String[] response,bool echo) {
    if (this.events!=null) this.events.FireSSHKeyboardInteractive(s,s1,s2,response,echo);
  }
  public void a(String[] packet) {
    if (this.events!=null) this.events.FireSSHCustomAuth(packet);
  }
  /// <summary>
  /// Channel data goes to the mapped connection, and DataIn fires with eof always false. A write
  /// failure reports 1202 and closes that connection.
  /// </summary>
  public void a(String s,byte[] data) {
    if (this.channelConnections.ContainsKey(s)) {
      String s1=(String)iph200kr.a((IDictionary) this.channelConnections,(Object)s);
      if (this.events!=null) this.events.FireDataIn(s1,data,false);
      iph200f7 connection=base.b((object)s1);
      try {
        connection.c(data,1);
      }
      catch (Exception e) {
        this.gu(1202,"Error forwarding SSH channel data: "+iph200kq.d(e));
        connection.a(false,false);
      }
    }
  }
  /// <summary>
  /// The channel entry is removed before closing the connection, so il's wait on channelConnections
  /// ends at once; then this waits for il to drop the connection entry.
  /// </summary>
  public void i(String s) {
    if (this.channelConnections.ContainsKey(s)) {
      String s1=(String)iph200kr.a((IDictionary) this.channelConnections,(Object)s);
      this.channelConnections.Remove(s);
      base.b((object)s1).a(false,true);
      while (this.connectionChannels.ContainsKey(s1)) this.eg();
    }
  }
  /// <summary>
  /// Only channels known here get d(ak(s)), and only when a ShutdownChannel*OnEOF setting is true.
  /// </summary>
  public void j(String s) {
    if (this.channelConnections.ContainsKey(s)&&this.shutdownOnEOF) this.sshClient.d(this.sshClient.ak(s));
  }
  private iph200l4 sshClient;
  private ISshtunnelEvents events=null;
  private String forwardHost="";
  private int forwardPort=0;
  /// <summary>
  /// Maps connection id to channel id; channelConnections holds the reverse pairs.
  /// </summary>
  private Hashtable connectionChannels=new System.Collections.Hashtable();
  private Hashtable channelConnections=new System.Collections.Hashtable();
  private bool shutdownOnEOF=false;
  /// <summary>
  /// Set only while il waits for a channel to close.
  /// </summary>
  private bool closingChannel=false;
}
}
