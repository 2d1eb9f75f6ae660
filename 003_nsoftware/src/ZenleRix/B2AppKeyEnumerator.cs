/*
 * Wraps an untyped enumerator of inner records as a typed B2AppKey enumerator, converting each
 * non-null element through a delegate from the list. Position changes are passed straight through.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
  public class B2AppKeyEnumerator : IEnumerator<B2AppKey> {
    IEnumerator m_Enumerator;

    ics200d2 Wrap;

    internal B2AppKeyEnumerator(IEnumerator enumerator, ics200d2 wrap) {
      this.m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected Object WrapHelper(Object o) {
      if(o != null) return Wrap(o);
      else return null;
    }
    #region IEnumerator

    /// <summary>
    /// The conversion runs on each read, not once per step.
    /// </summary>
    public B2AppKey Current {
      get {
        return (B2AppKey) WrapHelper(m_Enumerator.Current);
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
    /// Drops the inner enumerator; calling MoveNext, Reset or Current afterwards throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion
  }
}
