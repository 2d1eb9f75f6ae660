/*
 * Turns an untyped enumerator into a typed enumerator of DropboxResource. MoveNext and Reset pass
 * straight to the inner enumerator, and each read of Current runs the element through the wrap
 * delegate given at construction.
 */
using System.Collections;
using System.Collections.Generic;


using nsoftware.core;


namespace nsoftware.ZenleRix {
  public class DropboxResourceEnumerator : IEnumerator<DropboxResource> {

    private IEnumerator m_Enumerator;
    private WrapDelegate Wrap;

    internal DropboxResourceEnumerator(IEnumerator enumerator, WrapDelegate wrap) {
      m_Enumerator = enumerator;
      Wrap = wrap;
    }

    /// <summary>
    /// A null element comes back as null without calling the delegate.
    /// </summary>
    protected object WrapHelper(object o) {
      if (o != null)
        return Wrap.Invoke(o);
      return null;
    }


    public DropboxResource Current { get { return (DropboxResource)WrapHelper(m_Enumerator.Current); } }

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

    /// <summary>
    /// Only drops the reference; the inner enumerator is not disposed here.
    /// </summary>
    public void Dispose() {
        m_Enumerator = null;
    }

  }
}
