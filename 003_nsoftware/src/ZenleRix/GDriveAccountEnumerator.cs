/*
 * Turns an untyped enumerator into a typed enumerator of GDriveAccount, leaving MoveNext and Reset
 * to the inner enumerator and wrapping only when Current is read. A null element comes back as
 * null without calling the delegate; with the delegate GDriveAccountList supplies, each read makes
 * a new account object.
 */
using System.Collections;
using System.Collections.Generic;


using nsoftware.core;


namespace nsoftware.ZenleRix {
  public class GDriveAccountEnumerator : IEnumerator<GDriveAccount> {

    private IEnumerator m_Enumerator;
    private WrapDelegate Wrap;

    internal GDriveAccountEnumerator(IEnumerator enumerator, WrapDelegate wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    protected object WrapHelper(object o) {
      if (o != null)
        return Wrap.Invoke(o);
      return null;
    }


    public GDriveAccount Current { get { return (GDriveAccount)WrapHelper(m_Enumerator.Current); } }

    #region IEnumerator Members

    object IEnumerator.Current {
      get { return WrapHelper(m_Enumerator.Current); }
    }

    public bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    #endregion

    public void Dispose() {
        m_Enumerator = null;
    }

  }
}
