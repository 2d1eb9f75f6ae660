/*
 * Holds a namespace URI, its prefix and a declared flag, and turns them into xmlns attribute text.
 * _H0B matches a string against the URI and falls back to the base comparison for any other
 * object, and Clone copies every field.
 */
using ipw200__1m;
namespace CmsAsn1 {
internal class NamespaceNode : NodeBase
	 {
        private string _uri;
		private string _prefix;
		private bool _declared;

		public NamespaceNode() : this("", "")
		{
		}

		public NamespaceNode(string uri, string prefix)
		{
			_uri = uri;
			_prefix = prefix;
		}

		public string GetUri()
		{
			return _uri;
		}

		public string GetPrefix()
		{
			return _prefix;
		}

		public bool IsDeclared()
		{
			return _declared;
		}

		public void SetUri(string value)
		{
			_uri = value;
		}

		public void SetPrefix(string value)
		{
			_prefix = value;
		}

		public void SetDeclared(bool value)
		{
			_declared = value;
		}

		public override bool _H0B(object other)
		{
			if (other is string)
			{
				string text = (string)other;
				// A colon after the first character puts the same prefix before both sides, so the
				// result is the same as comparing text with _uri directly.
				if (text.IndexOf(":", System.StringComparison.Ordinal) > 0)
                {
					return (_prefix + ":" + text).Equals(_prefix + ":" + _uri);
				}
				return text.Equals(_uri);
			}
			return base._H0B(other);
		}

		public override int _1jB()
		{
			return base._1jB();
		}

		public override string _jxb()
		{
			MarkupBuilder builder = new MarkupBuilder();
			builder._Kpb("xmlns");
			// A prefix of "xmlns" gives pieces "xmlns" and ="u"; prefix "a" adds ":a" between
			// them, and an empty prefix adds a bare ":".
			if (!_prefix.Equals("xmlns"))
			{
				builder._Kpb(string.Concat(":", _prefix));
			}
			builder._Kpb(string.Concat("=\"", _uri, "\""));
			return builder._IBC();
		}

		public override object Clone()
		{
			return this.MemberwiseClone();
		}

		public bool MatchesUri(string uri)
		{
			return StringUtil._5u(_uri, uri);
		}
    }
}
