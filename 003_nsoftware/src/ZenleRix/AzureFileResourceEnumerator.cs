/*
 * Adapts an untyped enumerator over inner records into a typed enumerator of AzureFileResource.
 * Each element goes through a conversion delegate supplied by the owning list, and null elements
 * skip it. MoveNext and Reset are forwarded unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
  public class AzureFileResourceEnumerator : IEnumerator<AzureFileResource> {
    IEnumerator m_Enumerator;

    ics200d2 Wrap;

    internal AzureFileResourceEnumerator(IEnumerator enumerator, ics200d2 wrap) {
      this.m_Enumerator = enumerator;
      this.Wrap = wrap;
    }

    protected Object WrapHelper(Object o) {
      if(o != null) return Wrap(o);
      else return null;
    }
    #region IEnumerator

    public AzureFileResource Current {
      get {
        // The delegate runs on every read. With the list's Wrap, two reads of one raw record give
        // two different wrapper objects.
        return (AzureFileResource) WrapHelper(m_Enumerator.Current);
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
    /// Only drops the inner reference, so MoveNext, Reset or Current called afterwards throw
    /// NullReferenceException.
    /// </summary>
    public void Dispose() {
      m_Enumerator = null;
    }

    #endregion
  }
}
