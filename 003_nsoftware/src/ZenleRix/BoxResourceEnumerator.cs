/*
 * Turns an untyped IEnumerator over stored ics200m3 objects into an IEnumerator<BoxResource>.
 * Movement and Reset go straight to the inner enumerator. Each read of either Current runs the raw
 * item through the list's Wrap delegate again, producing a BoxResource that refers to the stored
 * object.
 */
using System;

namespace nsoftware.ZenleRix 
{
    using nsoftware.core;

    public class BoxResourceEnumerator: System.Collections.Generic.IEnumerator<BoxResource>
    {

      private System.Collections.IEnumerator m_Enumerator;
      /// <summary>
      /// The list decides how raw items become BoxResource. Null items skip the delegate and are
      /// returned as null.
      /// </summary>
      private ics200d2 Wrap;

      internal BoxResourceEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap)
      {
        m_Enumerator = enumerator;
        Wrap = wrap;
      }
      

      protected System.Object WrapHelper(System.Object o)
      {
        if (o != null)
        {
          return Wrap(o);
        }
        return null;
      }

      #region IEnumerator<BoxResource> Members
      
      public BoxResource Current
      {
        get
        {
          return (BoxResource)WrapHelper(m_Enumerator.Current);
        }
      }

      #endregion
      
      #region IEnumerator Members
      
      System.Object System.Collections.IEnumerator.Current
      {
        get
        {
          return WrapHelper(m_Enumerator.Current);
        }
      }
      
      public bool MoveNext()
      {
        return m_Enumerator.MoveNext();
      }
      
      public void Reset()
      {
        m_Enumerator.Reset();
      }
      #endregion
      
      // Reset the Enumerator reference on Dispose, so if the client choses not
      // to release their collection reference, they aren't holding a live reference
      // to the Enumerator.
      public void Dispose()
      {
        // Once this runs, any further MoveNext, Reset or Current call throws
        // NullReferenceException.
        m_Enumerator = null;
      }
    }
}
