/*
 * Runs one remote command over the channel and feeds its standard input. hi sends an "exec"
 * request carrying r(). a() is a state machine in e. State 1 sends bytes from bwd, then opens the
 * file named by g. State 2 streams that file in 16384-byte chunks, logging the running count bwa
 * through f.am. State 3 finishes the run, and if ba().eb() is positive, b() waits until jo marks
 * the channel finished. When bob is false a() loops until done and rethrows errors; when bob is
 * true each call makes one pass.
 */
using System;

namespace nsoftware.core
{
  internal class iph200lt : iph200lr
  {
    public iph200lt(string name) : base(name)
    {
    }

    public override void jm()
    {
      base.jm();

    }

    public override void hi(iph200lp session)
    {
      base.hi(session);

      // r() already ends with eol when it was set through e(string).
      session.a((iph200lh)this, "exec", r());
      c(false);
      ((iph200lq)this).e = 0;
    }

    public override void jn(iph200lq source)
    {
      base.jn(source);
    }

    public override void hh()
    {
      // Advances a() only when bob is set and a run is in progress, meaning the state is not 0.
      if (bob && (((iph200lq)this).e != 0))
      {
        this.a();
      }
    }

    public string a()
    {
      do
      {
        try
        {
          // An error stored by an earlier pass is rethrown, so it goes through the catch below and
          // ends the run.
          if (((iph200lq)this).e != 0 && ((iph200lq)this).h != null)
          {
            throw ((iph200lq)this).h;
          }
          switch (((iph200lq)this).e)
          {
            case 0:
              ((iph200lq)this).h = null;

              if (bob)
              {
                ((iph200lq)this).d = f.g0();
              }

              ((iph200lq)this).e = 1;
              break;

            case 1:
              // Each pass sends at most one 16384-byte chunk from bwd and stays in state 1. Only
              // when bwd yields nothing does the file stage begin.
              if (bwd != null)
              {
                try
                {
                  int nin = 0;

                  byte[] inbuf = new byte[16384];

                  if ((nin = bwd.ea(inbuf, 0, inbuf.Length)) > 0)
                  {
                    c(inbuf, 0, nin);
                    break;
                  }
                }
                catch (System.IO.IOException iex)
                {
                  throw new iph200kq(305, "Could not send std in to executing command: " + iph200kq.d(iex));
                }
              }
              if (!(iph200ko.a(t())))
              {
                try
                {
                  stdInFileStream = new nsoftware.core.j2cs.iph200s(t());
                  f.am("[StdInFile] Start sending \"" + g + "\".");
                  // bwa counts the file bytes sent and restarts at 0 for each file.
                  bwa = 0;
                }
                catch (System.Exception sex)
                {
                  throw new iph200kq(305, "An I/O exception has occurred: " + iph200kq.d(sex));
                }
              }

              ((iph200lq)this).e = 2;
              // Falls straight into state 2, so the first file chunk goes out in the same pass.
              goto case 2;

            case 2:
              if (stdInFileStream != null)
              {
                try
                {
                  int nin = 0;

                  byte[] inbuf = new byte[16384];

                  if ((nin = stdInFileStream.ea(inbuf, 0, inbuf.Length)) > 0)
                  {
                    c(inbuf, 0, nin);
                    bwa += nin;
                    f.am("[StdInFile] " + bwa + " bytes sent for \"" + g + "\".");
                    break;
                  }
                  else
                  {
                    f.am("[StdInFile] Finish sending \"" + g + "\".");
                  }
                }
                catch (System.IO.IOException iex)
                {
                  throw new iph200kq(305, "An I/O exception has occurred: " + iph200kq.d(iex));
                }
                // A failure on close is ignored. The stream is dropped so that state 2 never reads
                // it again.
                try
                {
                  stdInFileStream.d6();
                }
                catch (System.Exception)
                {
                  ;
                }
                stdInFileStream = null;
              }
              // Clearing g keeps a later run from reopening the same file.
              g = "";
              ((iph200lq)this).e = 3;
              break;

            case 3:
              break;
          }
        }
        catch (System.Exception x)
        {
          try
          {
            // The close attempt may fail, for example when no file was open; that failure is
            // swallowed so the error below is still recorded.
            stdInFileStream.d6();
          }
          catch (System.Exception)
          {
            ;
          }
          stdInFileStream = null;
          if (x is iph200kq)
          {
            ((iph200lq)this).h = (iph200kq)x;
          }
          else
          {
            ((iph200lq)this).h = new iph200kq(x);
          }

          f.a(((iph200lq)this).d, ((iph200lq)this).h.a(), ((iph200lq)this).h.b());
          ((iph200lq)this).e = 3;
        }

        if (((iph200lq)this).e == 3)	// done
        {
          a8();
          // b() waits for the process end only when ba().eb() is positive; otherwise the run ends
          // without waiting.
          if (ba().eb() > 0)
          {
            b();
          }

          ((iph200lq)this).e = 0;

          break;
        }
      } while (!(bob));

      if (!(bob))
      {
        if (((iph200lq)this).h != null)
        {
          throw ((iph200lq)this).h;
        }
      }

      return ((iph200lq)this).d;
    }

    /// <summary>
    /// Pumps f.eg() until p() turns true, which jo does. p() is checked before c2(), so a close
    /// that arrives on the last pump is not treated as a disconnect. An error from a7 is reported
    /// through f.a, not thrown.
    /// </summary>
    public void b()
    {
      while (!p())
      {
        f.eg();
        if (p())
        {
          break;
        }
        if (!f.c2())
        {
          throw new iph200kq(1001, "Command execution failed: server disconnected before the process exited.");
        }
      }

      try
      {
        a7();
      }
      catch (iph200kq kex)
      {
        f.a(((iph200lq)this).d, kex.a(), kex.b());
      }
    }

    public override void jo()
    {
      // The flag is set first, so the wait loop in b() ends. When bob is set, completion is
      // reported with the error code and message, or 0 and "" when there is none, along with the
      // exit status.
      c(true);

      if (bob)
      {
        int code = (((iph200lq)this).h == null) ? 0 : ((iph200lq)this).h.a();
        string msg = (((iph200lq)this).h == null) ? "" : ((iph200lq)this).h.b();
        f.a(((iph200lq)this).d, code, msg, q());
      }

      iph200kr.a(((iph200lq)this).g);

      am();
    }

    private nsoftware.core.j2cs.iph200s stdInFileStream = null;
  }
}
