/*
 * Turns an untyped enumerator over inner upload-part objects into a typed GlacierPart enumerator.
 * Moving and resetting go straight to the underlying enumerator, and Current converts each item
 * through the wrap delegate that the list supplies.
 */
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Represents a strongly typed GlacierPart collection
	/// </summary>

	public class GlacierPartEnumerator : IEnumerator<GlacierPart> {
        private IEnumerator m_Enumerator;
        private ics200d2 Wrap;

		internal GlacierPartEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap) {
          this.m_Enumerator = enumerator;
          this.Wrap = wrap;
		}
        protected object WrapHelper(object o) {
            // A null item stays null, and every other access to Current calls the delegate again.
            return (o == null? null : Wrap(o));
        }
        public GlacierPart Current {
          get { return (GlacierPart) WrapHelper(this.m_Enumerator.Current); }
        }
        
        object IEnumerator.Current {
          get { return WrapHelper(this.m_Enumerator.Current); }
        }
        
        public bool MoveNext() { return m_Enumerator.MoveNext(); } 
        public void Reset() { m_Enumerator.Reset(); }
        public void Dispose() { m_Enumerator = null; }
    }
}
