/*
 * Converts an untyped enumerator over inner header objects into a typed Header enumerator.
 * MoveNext and Reset pass straight through, and Current wraps each item with the delegate handed
 * in by the list.
 */
using System.Collections;
using System.Collections.Generic;
using nsoftware.core;
namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Represents a strongly typed Header collection
	/// </summary>

	public class HeaderEnumerator : IEnumerator<Header> {
        private IEnumerator m_Enumerator;
        private ics200d2 Wrap;

		internal HeaderEnumerator(System.Collections.IEnumerator enumerator, ics200d2 wrap) {
          this.m_Enumerator = enumerator;
          this.Wrap = wrap;
		}
        protected object WrapHelper(object o) {
            // Null items are returned as null; every other item goes through the delegate on each
            // read.
            return (o == null? null : Wrap(o));
        }
        public Header Current {
          get { return (Header) WrapHelper(this.m_Enumerator.Current); }
        }
        
        object IEnumerator.Current {
          get { return WrapHelper(this.m_Enumerator.Current); }
        }
        
        public bool MoveNext() { return m_Enumerator.MoveNext(); } 
        public void Reset() { m_Enumerator.Reset(); }
        public void Dispose() { m_Enumerator = null; }
    }
}
