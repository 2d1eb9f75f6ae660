/*
 * Turns an untyped enumerator into a typed enumerator of DropboxSharedLink, with MoveNext and
 * Reset passed straight to the inner enumerator. Wrapping happens on each read of Current, and
 * with the delegate DropboxSharedLinkList passes, each read builds a new link around the same core
 * object.
 */
using System.Collections;
using System.Collections.Generic;


using nsoftware.core;


namespace nsoftware.ZenleRix {
  public class DropboxSharedLinkEnumerator : IEnumerator<DropboxSharedLink> {

    private IEnumerator m_Enumerator;
    private WrapDelegate Wrap;

    internal DropboxSharedLinkEnumerator(IEnumerator enumerator, WrapDelegate wrap) {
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


    public DropboxSharedLink Current { get { return (DropboxSharedLink)WrapHelper(m_Enumerator.Current); } }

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
