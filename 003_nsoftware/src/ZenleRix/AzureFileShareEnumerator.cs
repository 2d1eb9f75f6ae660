/*
 * Turns an untyped enumerator of inner records into a typed enumerator of AzureFileShare by
 * running each non-null element through a delegate from the owning list. Movement and reset go
 * straight to the inner enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
  public class AzureFileShareEnumerator : IEnumerator<AzureFileShare> {
    IEnumerator m_Enumerator;

    ics200d2 Wrap;

    internal AzureFileShareEnumerator(IEnumerator enumerator, ics200d2 wrap) {
      this.m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected Object WrapHelper(Object o) {
      if(o != null) return Wrap(o);
      else return null;
    }
    #region IEnumerator

    /// <summary>
    /// The conversion runs on each read of Current, not once per MoveNext.
    /// </summary>
    public AzureFileShare Current {
      get {
        return (AzureFileShare) WrapHelper(m_Enumerator.Current);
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
    /// Clears the inner enumerator, so any later call on this object throws NullReferenceException.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion
  }
}
