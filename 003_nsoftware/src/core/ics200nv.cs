/*
 * Wraps ics200oo calls so that each one first sets m(name). b and c look up an ics200oq through
 * the four-argument a, and both b overloads make that record the only entry of am() before calling
 * ar or a0.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
  internal class ics200nv : ics200oo
  {
    private ics200nw mContext;

    public ics200nv(object ctrl, object owner, ics200nw context)
      : base(ctrl, owner)
    {
      mContext = context;
    }

    public void a(string name)
    {
      m(name);
      aq();
    }

    public void b(string name)
    {
      ics200oq info = new ics200oq();
      a("", name, "", info);
      am().Clear();
      am().Add(info);
      m(name);
      ar();
    }

    public bool c(string name)
    {
      ics200oq info = new ics200oq();
      // Any ics200ee from the lookup yields false instead of propagating.
      try
      {
        a("", name, "", info);
        return true;
      }
      catch (ics200ee)
      {
      }
      return false;
    }

    public void d(string name)
    {
      m(name);
      // ax runs at least once and repeats while b1(al()) is positive.
      do
      {
        ax();
      } while (b1(al()) > 0);
    }

    public void a(string name, string value)
    {
      m(name);
      q(value);
    }

    public void e(string name)
    {
      a(name);
    }

    public void b(string name, string value)
    {
      ics200oq info = new ics200oq();
      a("", name, "", info);
      info.k(value);
      am().Clear();
      am().Add(info);
      m(name);
      a0();
    }

    public void c(string name, string value)
    {
      m(name);
      j(true);
      t(value);
    }
  }
}
