/*
 * Supplies the ics200or base, constructed with 7, with element factories, three collections and
 * config filtering. It forwards two callbacks to ctrl's event interface when ctrl implements it.
 * hl, hm and hn return the same field on every call, so entries persist across operations, while
 * hi, hj and hk build a fresh object per call.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
  internal partial class ics200om : ics200or<ics200os, ics200ou, ics200ov>
  {
    private IIbmstorageEvents mEvents;

    private ics200c mBuckets = new ics200c();

    private ics200c mObjects = new ics200c();

    private ics200c mParts = new ics200c();

    public ics200om(object ctrl, object owner)
      : base(ctrl, owner, 7)
    {
      // When ctrl lacks the interface, mEvents stays null and both forwarders drop their callbacks
      // silently.
      if (ctrl is IIbmstorageEvents)
      {
        mEvents = (IIbmstorageEvents)ctrl;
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
      // These five names are rejected with error 202, worded like an unknown property, before
      // base.ho sees them; every other name goes on to the base.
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
        mEvents.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
      }
    }

    public override void hp(int number, string first, string second, long length, string third, string fourth, string fifth)
    {
      if (mEvents != null)
      {
        mEvents.FirePartList(number, first, second, length, third, fourth, fifth);
      }
    }
  }
}
