/*
 * Drives an XML parser over a stream whose outermost element must be "stream" in one fixed
 * namespace, and reports raw text to the owner as it goes. Input is fed one character at a time
 * and also copied into a buffer. The buffered text goes to owner.ak at the root opening tag, to
 * owner.am after each complete child of the root, and to owner.al at the root closing tag. Without
 * an owner there is no buffer and the tag callbacks do nothing.
 */
using System;


namespace nsoftware.core
{
	internal class ipw200lo : ipw200lh
	{

		private ipw200lm owner;

		/// <summary>
		/// Counts open elements: 0 before the root, 1 inside it.
		/// </summary>
		private int depth;

		private nsoftware.core.j2cs.ipw200q text;

		public ipw200lo(ipw200lm streamOwner, Object state): base(null, state)
		{
			l(false);

			owner = streamOwner;
			if (streamOwner != null) text = new nsoftware.core.j2cs.ipw200q();
		}

		#region Overridden methods

		public override void h8(String data)
		{
			if (data == null || data.Length == 0) return;
			// Each single character is followed by f0, which keeps the buffer ending at the
			// character that completed a tag when ia or ib runs.
			for (int i = 0; i < data.Length; i++) {
				char ch = data[i];
				if (text != null) text.a(ch);
				base.h8(ipw200pz.a(data, i, i + 1));
				f0();
			}
		}

		public override void h9()
		{
			// Resets depth and empties the buffer before the base reset, so a new stream is
			// checked for its root tag again.
			depth = 0;
			if (text != null) text.c(0);
			base.h9();
		}

		private String takeBufferedText()
		{
			String s = text.c();
			text.c(0);
			return s;
		}

		public override void ia(String namespaceUri,String localName,String qualifiedName, bool isEmpty)
		{
			if (owner != null) {
				// A wrong root name or namespace is reported through er with code 603, and the
				// buffered text is still handed over afterwards.
				if (depth == 0) {
					if (!ipw200pz.c(localName, "stream") ||
					    !ipw200pz.c(namespaceUri,"http://etherx.jabber.org/streams")) {
						   string errorDesc = "XML data is invalid: expected \"stream\" open tag but found \"" + localName + "\".";
						   er(new ipw200p1(603, errorDesc));
					}
					owner.ak(this.takeBufferedText());
				}
				depth++;
			}
		}

		public override void ib(String namespaceUri,String localName,String qualifiedName, bool isEmpty)
		{
			if (owner != null) {
				// Start tags below the root do not drain the buffer. When depth falls back to 1,
				// the buffer therefore holds the whole child element, from its opening tag to its
				// closing tag.
				depth--;
				if (depth == 0) {
					if (!ipw200pz.c(localName, "stream") ||
					    !ipw200pz.c(namespaceUri,"http://etherx.jabber.org/streams")) {
						string errorDesc = "XML data is invalid: expected \"stream\" close tag but found \"" + localName + "\".";
						er(new ipw200p1(603, errorDesc));
					}
					owner.al(this.takeBufferedText());
				}
				else if (depth == 1) owner.am(this.takeBufferedText());
			}
		}

		#endregion

	}
}
