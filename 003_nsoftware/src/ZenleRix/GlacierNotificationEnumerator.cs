/*
 * Adapts an untyped enumerator over inner notification objects into a typed GlacierNotification
 * enumerator. MoveNext and Reset pass straight through, and only Current converts items, using the
 * wrap delegate supplied by the creating list.
 */
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Represents a strongly typed GlacierNotification collection
	/// </summary>

	public class GlacierNotificationEnumerator : IEnumerator<GlacierNotification> {
        private IEnumerator m_Enumerator;
        private ics200d2 Wrap;

		internal GlacierNotificationEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap) {
          this.m_Enumerator = enumerator;
          this.Wrap = wrap;
		}
        protected object WrapHelper(object o) {
            // A null item comes back as null without calling the delegate; every other read of
            // Current calls the delegate again.
            return (o == null? null : Wrap(o));
        }
        public GlacierNotification Current {
          get { return (GlacierNotification) WrapHelper(this.m_Enumerator.Current); }
        }
        
        object IEnumerator.Current {
          get { return WrapHelper(this.m_Enumerator.Current); }
        }
        
        public bool MoveNext() { return m_Enumerator.MoveNext(); } 
        public void Reset() { m_Enumerator.Reset(); }
        public void Dispose() { m_Enumerator = null; }
    }
}
