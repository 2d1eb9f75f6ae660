/*
 * Base state for an SSH channel that runs a remote command. Incoming channel data goes to f.b, and
 * extended data of type 1 (SSH stderr) goes to f.a. The finished flag, read through p(), is set by
 * jo when the channel ends. Exit-status and exit-signal requests are recorded as they arrive. The
 * command, its line ending eol and the string g are the fields that jn copies between instances.
 */
using System;

namespace nsoftware.core
{
  internal class iph200lr : iph200lq
  {
    private bool finished = false;
    private int exitStatus = 0;
    protected internal long bwa = 0;
    protected internal new string g = "";

    public iph200lr(string name) : base(name)
    {
    }

    public override void jm()
    {
      finished = false;
      exitStatus = 0;
      bwa = 0;
      base.e = 0;
      command = "";
      eol = iph200kn.avc;
      g = "";
      bwd = null;
    }

    /// <summary>
    /// Copies only command, eol and g; finished, exitStatus, bwa and bwd keep their own values, and
    /// a source that is not an iph200lr fails the cast.
    /// </summary>
    public override void jn(iph200lq source)
    {
      command = ((iph200lr)source).command;
      eol = ((iph200lr)source).eol;
      g = ((iph200lr)source).g;
    }

    public void c(bool value)
    {
      finished = value;
    }

    private string command = "";

    /// <summary>
    /// Set eol before calling e(string), because e appends whatever eol holds at that moment.
    /// </summary>
    public void c(string value)
    {
      eol = value;
    }

    private string eol = iph200kn.avc;
    private string exitSignalMessage = "";

    public void d(string value)
    {
      g = value;
    }

    public bool p()
    {
      return finished;
    }

    public int q()
    {
      return exitStatus;
    }

    public string r()
    {
      return command;
    }

    public string s()
    {
      return eol;
    }

    public string t()
    {
      return g;
    }

    /// <summary>
    /// Adds eol only when it is missing: with eol "\n", "ls" becomes "ls\n" while "ls\n" is stored
    /// unchanged.
    /// </summary>
    public void e(string value)
    {
      if (!(iph200ko.a(value)) && !(value.EndsWith(eol)))
      {
        value = value + eol;
      }
      command = value;
    }

    protected internal nsoftware.core.j2cs.iph200p bwd = null;

    public void h(byte[] value)
    {
      if (value == null)
        bwd = null;
      else
        bwd = new nsoftware.core.j2cs.iph200r(value);
    }

    public virtual void js(byte[] data)
    {
      if (base.f != null)
        base.f.a(base.d, (iph200lh)this, data);
    }

    public virtual void jt(byte[] data)
    {
      if (base.f != null)
        base.f.b(base.d, (iph200lh)this, data);
    }

    public override void jo()
    {
      // The flag is set before the cleanup calls, so p() already reads true while they run.
      finished = true;

      iph200kr.a(base.g);

      am();
    }

    public override void jp(iph200fy packet)
    {
      byte[] data = packet.p();
      jt(data);
    }

    public override void jq(iph200fy packet)
    {
      int type = packet.m();
      if (type == 1)
      {
        byte[] data = packet.p();
        js(data);
      }
      else
      {
        // Extended data of any type other than 1 is not delivered; error 304 is reported through
        // f.a instead.
        base.f.a(base.d, 304, "Unexpected channel extended data type: " + type + ".");
      }
    }

    public override void jr(string requestType, iph200fy packet, bool[] handled)
    {
      // Any request type not listed below is still marked handled. Only the keepalive case, when
      // f.bf() is true, leaves handled[0] false.
      if (requestType.Equals("exit-status"))
      {
        exitStatus = packet.m();
      }
      else if (requestType.Equals("exit-signal"))
      {
        // These reads consume the fields in wire order even though only the message is kept.
        packet.o();		// signal name
        packet.i();					// core dump requested
        exitSignalMessage = packet.c("UTF-8");		// error message

        packet.o();					// language code
      }
      else if (base.f.bf() && requestType.Equals("keepalive@openssh.com"))
      {
        handled[0] = false;
        return;
      }
      handled[0] = true;
    }
  }
}
