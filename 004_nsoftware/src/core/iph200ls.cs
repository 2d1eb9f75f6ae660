/*
 * Extends the command channel into an interactive shell. hi optionally requests a pty, then
 * requests "shell", and can block until output shows the shell prompt. jt collects output in
 * outputBuffer, answers login and password prompts, and stores whether the output now matches the
 * shell prompt in the finished flag that p() reads. o() is a state machine in e: state 0 sends the
 * command, state 2 waits for the prompt, and state 3 reports the result and returns to 0. When bob
 * is false o() runs until done and rethrows any stored error; when bob is true each call makes one
 * pass.
 */
using System;

namespace nsoftware.core
{
  internal class iph200ls : iph200lr
  {
    public iph200ls(string name) : base(name)
    {
    }

    public void a(bool value)
    {
      ptyRequested = value;
    }

    public void b(bool value)
    {
      ptyFlag = value;
    }

    public void a(int value)
    {
      terminalWidth = value;
    }

    public void b(int value)
    {
      terminalHeight = value;
    }

    public void b(byte[] value)
    {
      terminalModes = value;
    }

    public void c(byte[] value)
    {
      loginPrompt = value;
    }

    public void d(byte[] value)
    {
      loginResponse = value;
    }

    public void e(byte[] value)
    {
      passwordPrompt = value;
    }

    public void f(byte[] value)
    {
      passwordResponse = value;
    }

    public void g(byte[] value)
    {
      shellPrompt = value;
    }

    public void a(string value)
    {
      terminalType = value;
    }

    public void b(string value)
    {
      shellPromptPattern = value;
    }

    public bool a()
    {
      return ptyRequested;
    }

    public bool b()
    {
      return ptyFlag;
    }

    public int c()
    {
      return terminalWidth;
    }

    public int d()
    {
      return terminalHeight;
    }

    public byte[] e()
    {
      return terminalModes;
    }

    public byte[] f()
    {
      return loginPrompt;
    }

    public byte[] g()
    {
      return loginResponse;
    }

    public byte[] h()
    {
      return passwordPrompt;
    }

    public byte[] i()
    {
      return passwordResponse;
    }

    public byte[] j()
    {
      return shellPrompt;
    }

    public string k()
    {
      return terminalType;
    }

    public string l()
    {
      return shellPromptPattern;
    }

    public iph200ku m()
    {
      return outputBuffer;
    }

    public void a(iph200le value)
    {
      dataFilter = value;
    }

    public iph200le n()
    {
      return dataFilter;
    }

    /// <summary>
    /// Restores the same defaults as the field initializers and empties outputBuffer, then lets the
    /// base reset the fields it owns.
    /// </summary>
    public override void jm()
    {
      ptyRequested = true;
      ptyFlag = false;
      terminalWidth = 80;
      terminalHeight = 24;
      terminalModes = iph200kn.auz;
      loginPrompt = iph200kn.auz;
      loginResponse = iph200kn.auz;
      passwordPrompt = iph200kn.auz;
      passwordResponse = iph200kn.auz;
      shellPrompt = iph200kn.auz;
      terminalType = "vt100";
      shellPromptPattern = "";
      outputBuffer.a();

      base.jm();
    }

    public override void hi(iph200lp session)
    {
      base.hi(session);

      if (ptyRequested)
      {
        // Terminal modes are turned from bytes into a string by iph200ko.f before they go into the
        // pty request.
        session.a((iph200lh)this, terminalType, terminalWidth, terminalHeight, ptyFlag, iph200ko.f(terminalModes));
      }

      session.a((iph200lh)this, "shell", (string)null);

      // With no prompt bytes and no pattern, nothing can be matched, so setup returns right after
      // the shell request.
      if (shellPrompt.Length == 0 && (((shellPromptPattern == null)) || (shellPromptPattern.Length) <= 0))
      {
        ;
      }
      else
      {
        // Blocks setup until output matches the shell prompt; a prompt that never appears keeps
        // this loop running, but a dropped connection raises error 1001.
        while (!(p()))
        {
          base.f.eg();
          if (!(p()) && !base.f.c2())
          {
            throw new iph200kq(1001, "Shell setup failed: server disconnected before the shell prompt appeared.");
          }
        }
      }

      // Within hi, p() only records that the prompt was seen. Clearing it, the buffer and the
      // state lets the first o() call start from state 0.
      c(false);
      m().a();
      ((iph200lq)this).e = 0;
    }

    public override void jn(iph200lq source)
    {
      ptyRequested = ((iph200ls)source).ptyRequested;
      ptyFlag = ((iph200ls)source).ptyFlag;
      terminalWidth = ((iph200ls)source).terminalWidth;
      terminalHeight = ((iph200ls)source).terminalHeight;
      terminalModes = ((iph200ls)source).terminalModes;
      loginPrompt = ((iph200ls)source).loginPrompt;
      loginResponse = ((iph200ls)source).loginResponse;
      passwordPrompt = ((iph200ls)source).passwordPrompt;
      passwordResponse = ((iph200ls)source).passwordResponse;
      shellPrompt = ((iph200ls)source).shellPrompt;
      terminalType = ((iph200ls)source).terminalType;
      shellPromptPattern = ((iph200ls)source).shellPromptPattern;
      // outputBuffer and dataFilter are shared by reference with source, not copied.
      outputBuffer = ((iph200ls)source).outputBuffer;
      dataFilter = ((iph200ls)source).dataFilter;

      base.jn(source);
    }

    public override void hh()
    {
      // Only when bob is set does each hh call advance o() by one pass.
      if (bob)
      {
        o();
      }
    }

    private bool ptyRequested = true;
    private bool ptyFlag = false;
    private int terminalWidth = 80;
    private int terminalHeight = 24;
    private byte[] terminalModes = iph200kn.auz;
    private byte[] loginPrompt = iph200kn.auz;
    private byte[] loginResponse = iph200kn.auz;
    private byte[] passwordPrompt = iph200kn.auz;
    private byte[] passwordResponse = iph200kn.auz;
    private byte[] shellPrompt = iph200kn.auz;
    private string terminalType = "vt100";
    private string shellPromptPattern = "";
    private iph200ku outputBuffer = new iph200ku();
    private iph200le dataFilter = null;

    public string o()
    {
      do
      {
        try
        {
          switch (((iph200lq)this).e)
          {
            case 0:
              // Nothing is sent while r() is empty, and the state then stays 0.
              if (!(iph200ko.a(r())))
              {
                if (bob)
                {
                  ((iph200lq)this).d = base.f.g0();
                }

                // The prompt flag and buffer are cleared before sending, because state 2 waits for
                // p() to turn true again.
                c(false);
                m().a();

                {
                  int m0 = 0;
                  int m1 = 0;
                  byte[] m2;

                  // The command string becomes bytes through iph200ko.f and is passed whole,
                  // offset 0 and full length, to c.
                  m2 = iph200ko.f(r());
                  m1 = 0;
                  m0 = m2.Length;
                  c(m2, m1, m0);
                }

                ((iph200lq)this).e = 2;
              }

              break;

            case 2:
              // Without a prompt or pattern, the end of the output cannot be detected, so the
              // state moves to 3 at once.
              if (shellPrompt.Length != 0 || (((shellPromptPattern != null) && (shellPromptPattern.Length > 0))))
              {
                do
                {
                  base.f.eg();
                } while (!(bob || (p())));
                if (p())
                {
                  ((iph200lq)this).e = 3;
                }
              }
              else
              {
                ((iph200lq)this).e = 3;
              }

              break;

            case 3:
              break;

          }
        }
        catch (System.Exception x)
        {
          if (x is iph200kq)
          {
            ((iph200lq)this).h = (iph200kq)x;
          }
          else
          {
            ((iph200lq)this).h = new iph200kq(x);
          }

          // An error is reported through f.a with its code and message, and the state is forced to
          // 3 so the finish step still runs.
          base.f.a(((iph200lq)this).d, ((iph200lq)this).h.a(), ((iph200lq)this).h.b());
          ((iph200lq)this).e = 3;
        }

        if (((iph200lq)this).e == 3)
        {
          // Only with bob set is completion reported, with the error code and message (0 and ""
          // when there is no error) and the exit status q(). e("") then replaces the stored
          // command.
          if (bob)
          {
            {
              int ex = 0;
              string msg = "";

              ex = (((iph200lq)this).h == null) ? 0 : ((iph200lq)this).h.a();
              msg = (((iph200lq)this).h == null) ? "" : ((iph200lq)this).h.b();
              base.f.a(((iph200lq)this).d, ex, msg, q());
              e("");
            }
          }

          ((iph200lq)this).e = 0;
          break;
        }
      } while (!(bob));

      // Stored errors are thrown only when bob is false; when bob is true they were already
      // reported through f.a.
      if (!(bob))
      {
        if (((iph200lq)this).h != null)
        {
          throw ((iph200lq)this).h;
        }
      }
      return ((iph200lq)this).d;
    }

    public override void js(byte[] data)
    {
      if (base.f != null)
      {
        base.f.a(((iph200lq)this).d, (iph200lh)this, data);
      }
    }

    public override void jt(byte[] data)
    {
      // The base call runs first, so output reaches f.b before any prompt handling.
      base.jt(data);

      if (shellPrompt.Length != 0 || (((shellPromptPattern != null) && (shellPromptPattern.Length > 0))))
      {
        outputBuffer.c(data);
        // The login prompt is checked before the password prompt, and both before the shell
        // prompt. A match sends the stored response, with eol appended, through j.
        if (matchesPrompt(outputBuffer.b(), loginPrompt))
        {
          j(appendEol(loginResponse));
        }
        else if (matchesPrompt(outputBuffer.b(), passwordPrompt))
        {
          j(appendEol(passwordResponse));
        }
        else
        {
          // This runs on each chunk, so the flag drops back to false when later output no longer
          // matches the prompt.
          c((matchesPrompt(outputBuffer.b(), shellPrompt)) || (matchesPattern(outputBuffer.b(), shellPromptPattern)));
        }
        outputBuffer.a(data);
      }
    }

    public override void jp(iph200fy packet)
    {
      byte[] data = packet.p();
      if (dataFilter != null)
      {
        // The filter is applied before delivery here and in jq, so both stdout and stderr bytes
        // pass through it.
        data = dataFilter.a(data);
      }
      jt(data);
    }

    public override void jq(iph200fy packet)
    {
      int type = packet.m();
      if (type == 1)
      {
        byte[] data = packet.p();
        if (dataFilter != null)
        {
          data = dataFilter.a(data);
        }
        js(data);
      }
      else
      {
        base.f.a(((iph200lq)this).d, 304, "Unexpected channel extended data type: " + type + ".");
      }
    }

    /// <summary>
    /// Example: with response "user" and eol "\r\n", the bytes of "user\r\n" are returned; a
    /// response already ending in eol is returned unchanged.
    /// </summary>
    private byte[] appendEol(byte[] value)
    {
      string str = iph200ko.f(value);
      if (!(str.EndsWith(s())))
      {
        str = str + s();
      }
      return iph200ko.f(str);
    }

    /// <summary>
    /// An empty prompt never matches. When the first compare fails, trailing spaces are trimmed and
    /// the compare is tried once more: a buffer ending in "$  " loses both spaces. A buffer with no
    /// trailing spaces, or made only of spaces, gets no retry.
    /// </summary>
    private bool matchesPrompt(byte[] buffer, byte[] prompt)
    {
      if (prompt.Length == 0)
      {
        return false;
      }
      bool equal = iph200ku.c(buffer, prompt);
      if (!equal)
      {
        int len = buffer.Length;
        while ((len > 0) && (buffer[len - 1] == ' '))
        {
          len--;
        }
        if (len > 0 && len < buffer.Length)
        {
          byte[] trimmed = new byte[len];
          Array.Copy(buffer, 0, trimmed, 0, len);
          equal = iph200ku.c(trimmed, prompt);
        }
      }
      return equal;
    }

    private bool matchesPattern(byte[] buffer, string pattern)
    {
      if ((pattern != null) && (pattern.Length > 0))
      {
        // The pattern is compiled again on each call, with option 2. A null or empty pattern never
        // matches.
        iph200ks r = new iph200ks(pattern, 2);

        return r.a(iph200ko.f(buffer));
      }
      return false;
    }
  }
}
