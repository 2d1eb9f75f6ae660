/*
 * Exposes an untyped enumerator over inner records as a typed B2Account enumerator, converting
 * each non-null element with a delegate passed in by the list. MoveNext and Reset are forwarded as
 * they are.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
  public class B2AccountEnumerator : IEnumerator<B2Account> {
    IEnumerator m_Enumerator;

    /// <summary>
    /// Supplied by the list, which passes its static Wrap.
    /// </summary>
    ics200d2 Wrap;

    internal B2AccountEnumerator(IEnumerator enumerator, ics200d2 wrap) {
      this.m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected Object WrapHelper(Object o) {
      if(o != null) return Wrap(o);
      else return null;
    }
    #region IEnumerator

    /// <summary>
    /// Converts on every access, so repeated reads of one position may yield separate wrappers.
    /// </summary>
    public B2Account Current {
      get {
        return (B2Account) WrapHelper(m_Enumerator.Current);
      }
    }
    object IEnumerator.Current {
      get {
        return (object) WrapHelper(m_Enumerator.Current);
      }
    }

    public  bool MoveNext() {
      return m_Enumerator.MoveNext();
    }

    public void Reset() {
      m_Enumerator.Reset();
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Only nulls the inner enumerator; further use throws NullReferenceException.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion
  }
}
