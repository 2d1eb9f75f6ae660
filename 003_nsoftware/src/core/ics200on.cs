/*
 * Serves as the base of ics200nu and mirrors ics200om, with its own event interface and 9 passed
 * to ics200or. Each factory call returns a new ics200os, ics200ou or ics200ov, and each collection
 * is one ics200c kept for the object's lifetime. The collection returned by hm is the one
 * ics200nu.e walks after each bp pass.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
  internal class ics200on : ics200or<ics200os, ics200ou, ics200ov>
  {
    private ILinodeEvents mEvents;

    private ics200c mBuckets = new ics200c();

    private ics200c mObjects = new ics200c();

    private ics200c mParts = new ics200c();

    public ics200on(object ctrl, object owner)
      : base(ctrl, owner, 9)
    {
      // A ctrl without the event interface leaves mEvents null, so FireFragmentComplete and hp
      // become no-ops.
      if (ctrl is ILinodeEvents)
      {
        mEvents = (ILinodeEvents)ctrl;
      }
    }

    protected internal override ics200os hi()
    {
      return new ics200os();
    }

    protected internal override ics200ou hj()
    {
      return new ics200ou();
    }

    protected internal override ics200ov hk()
    {
      return new ics200ov();
    }

    protected internal override ics200c hl()
    {
      return mBuckets;
    }

    protected internal override ics200c hm()
    {
      return mObjects;
    }

    protected internal override ics200c hn()
    {
      return mParts;
    }

    protected internal override string ho(ics200ea setting)
    {
      // The five listed names get error 202 as if unknown; all other settings are handled by
      // base.ho.
      if (setting.a("EnableTransferAcceleration") || (setting.a("UseTransferAcceleration") || (setting.a("ProductToken") || (setting.a("UserToken") || setting.a("UseServerSideEncryption")))))
      {
        throw new ics200ee(202, "Unknown config property name \"" + setting.d() + "\".");
      }
      return base.ho(setting);
    }

    public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
    {
      if (mEvents != null)
      {
        // interrupt is passed as the same array, so values the handler writes into it are visible
        // to the caller.
        mEvents.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
      }
    }

    public override void hp(int number, string first, string second, long length, string third, string fourth, string fifth)
    {
      // All seven arguments are forwarded unchanged and in the same order.
      if (mEvents != null)
      {
        mEvents.FirePartList(number, first, second, length, third, fourth, fifth);
      }
    }
  }
}
