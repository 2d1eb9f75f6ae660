/*
 * Tree node for a navigable document. Each node links to its parent, its previous and next
 * siblings and its first and last child, and keeps a child count. ChildList is a lazily built
 * indexed view of the children that every structural edit resets to null. Name, prefix, URI and
 * text live in a NodeInfo that nodes may share. A node owns its NodeInfo only when it made it, and
 * EnsureInfo copies a shared one before any setter writes. Select and EvaluatePath walk simple
 * slash paths made of names, ".", "..", "prefix:name" and one bracketed predicate per step.
 */
using System;
using CmsAsn1;
using ipw200__1m;
namespace CmsAsn1 {
internal class NavNode : NodeBase
	 {
private NavNode _parent;
		private NavNode _previousSibling;
		private NavNode _nextSibling;
		private NavNode _firstChild;
		private NavNode _lastChild;
		internal NodeCollection Namespaces;
		internal NodeCollection Attributes;
		/// <summary>
		/// Cache filled by GetChildList; InsertAfter, InsertFirst, RemoveNode, RemoveAt and Clear
		/// reset it to null so it is rebuilt from the links.
		/// </summary>
		internal NodeCollection ChildList;
		internal string UserData;
		internal int Position;
		internal int Depth;
		internal int Offset;
		internal int EndPosition;
		/// <summary>
		/// Kept in step with the sibling links by InsertAfter, RemoveNode and Clear, and used as
		/// the upper bound for numeric predicates.
		/// </summary>
		private int _childCount;
		/// <summary>
		/// False while _info may be shared with another node, set by the internal constructor and
		/// by Clone.
		/// </summary>
		private bool _ownsInfo;
		private NodeInfo _info;
public NavNode ()
		{
			Namespaces = new NodeCollection();
			Attributes = new NodeCollection();
			_info = new NodeInfo();
			_ownsInfo = true;
			UserData = "";
		}

		public NavNode(NavNode parent, string first, string second, string third, string fourth, NodeCollection attributes, NodeCollection
			namespaces, int position, int offset)
		{
			_parent = parent;
			_info = new NodeInfo(third, fourth, first, second);
			_ownsInfo = true;
			Attributes = attributes;
			Namespaces = namespaces;
			Position = position;
			Offset = offset;
			UserData = "";
		}

		/// <summary>
		/// Reuses the caller's NodeInfo without owning it, so the first setter call copies it
		/// through EnsureInfo.
		/// </summary>
		internal NavNode(NavNode parent, NodeInfo info, NodeCollection attributes, NodeCollection namespaces, int position, int offset)
		{
			_parent = parent;
			_info = info;
			_ownsInfo = false;
			Attributes = attributes;
			Namespaces = namespaces;
			Position = position;
			Offset = offset;
			UserData = "";
		}

		public int GetPosition()
		{
			return Position;
		}

		public void SetPosition(int value)
		{
			Position = value;
		}

		public int GetDepth()
		{
			return Depth;
		}

		public void SetDepth(int value)
		{
			Depth = value;
		}

		public void SetEndPosition(int value)
		{
			EndPosition = value;
		}

		public int GetEndPosition()
		{
			return EndPosition;
		}

		public void SetOffset(int value)
		{
			Offset = value;
		}

		public int GetOffset()
		{
			return Offset;
		}

		public NodeCollection GetNamespaces()
		{
			return Namespaces;
		}

		public NodeCollection GetAttributes()
		{
			return Attributes;
		}

		/// <summary>
		/// Returns the value of the first attribute whose name matches, or "" when none does, so a
		/// missing attribute and an empty value look the same.
		/// </summary>
		public string GetAttributeValue(string name)
		{
			for (int i = 0; i < Attributes._GLb(); i++)
			{
				AttributeNode attribute = (AttributeNode)Attributes._M7A(i);
				if (attribute._FY().Equals(name))
				{
					return attribute._oIb();
				}
			}
			return "";
		}

		public string GetPrefix()
		{
			return _info._nkB;
		}

		public string GetLocalName()
		{
			return _info._7n;
		}

		public void SetLocalName(string value)
		{
			EnsureInfo()._7n = value;
		}

		public string GetNamespaceUri()
		{
			return _info._kV;
		}

		public void SetNamespaceUri(string value)
		{
			EnsureInfo()._wWC(value);
		}

		public string GetQualifiedName()
		{
			return _info._lKC();
		}

		public string GetText()
		{
			return _info._09;
		}

		public void SetText(string value)
		{
			EnsureInfo()._SXb(value);
		}

		/// <summary>
		/// Builds the path by recursing up to the root; a root "a" with a child "b" gives "/a/b"
		/// for the child.
		/// </summary>
		public string GetPath()
		{
			string path = "";
			if (_parent != null)
			{
				path = _parent.GetPath();
			}
			return path + "/" + GetLocalName();
		}

		public int GetChildCount()
		{
			return _childCount;
		}

		public NavNode GetFirstChild()
		{
			return _firstChild;
		}

		public NavNode GetLastChild()
		{
			return _lastChild;
		}

		public NavNode GetNextSibling()
		{
			return _nextSibling;
		}

		public NavNode GetPrevSibling()
		{
			return _previousSibling;
		}

		public NavNode GetParent()
		{
			return _parent;
		}

		/// <summary>
		/// Copy-on-write step: a shared NodeInfo is replaced by a private copy, so a change here
		/// does not show up in nodes that share it.
		/// </summary>
		internal NodeInfo EnsureInfo()
		{
			if (_info == null || !_ownsInfo)
			{
				_info = new NodeInfo(_info);
				_ownsInfo = true;
			}
			return _info;
		}

		public void ResetInfo(string first, string second, string third)
		{
			_info = new NodeInfo(first, second, third);
			_ownsInfo = true;
		}

		public int GetChildNodeCount()
		{
			return _childCount;
		}

		/// <summary>
		/// Builds the list from the sibling links only when the cache is null; later edits null it
		/// again.
		/// </summary>
		public NodeCollection GetChildList()
		{
			if (ChildList == null)
			{
				ChildList = new NodeCollection(_childCount);
				for (NavNode child = _firstChild; child != null; child = child._nextSibling)
				{
					ChildList.Add(child);
				}
			}
			return ChildList;
		}

		/// <summary>
		/// Counts the parent's children rather than this node's, and returns 0 at the root.
		/// </summary>
		public int GetParentChildCount(string name)
		{
			if (_parent != null)
			{
				return _parent._childCount;
			}
			return 0;
		}

		/// <summary>
		/// Matches by prefix or by URI, searching this node's declarations first and then each
		/// ancestor in turn; the result is "" when the root is reached without a match.
		/// </summary>
		public string ResolvePrefix(string prefix)
		{
			for (int i = 0; i < Namespaces._GLb(); i++)
			{
				NamespaceNode ns = (NamespaceNode)Namespaces._4pb(i);
				if (ns.GetPrefix().Equals(prefix) || ns.GetUri().Equals(prefix))
				{
					return ns.GetUri();
				}
			}
			if (_parent == null)
			{
				return "";
			}
			return _parent.ResolvePrefix(prefix);
		}

		/// <summary>
		/// Evaluates against this node's children, since SelectNode passes matchSelf false.
		/// </summary>
		public NavNode Select(string path)
		{
			return SelectNode(new PathSegment(path, "/"));
		}

		public NavNode SelectNode(PathSegment segment)
		{
			return EvaluatePath(segment, false);
		}

		/// <summary>
		/// With matchSelf true the step tests this node itself and returns it or null; with false
		/// it picks a child. When segment._l9c() reports true, the same segment is evaluated again
		/// from the chosen node.
		/// </summary>
		public NavNode EvaluatePath(PathSegment segment, bool matchSelf)
		{
			NavNode result = null;
			string name = segment._qoC();
			if (name.Equals("."))
			{
				result = this;
			}
			else if (name.Equals(".."))
			{
				result = _parent;
			}
			else
			{
				int index = 0;
				int end = 0;
				string predicate = "";
				// For "item[2]", the text inside the brackets becomes the predicate and the text
				// before "[" becomes the name.
				if ((index = name.IndexOf("[", System.StringComparison.Ordinal)) > -1)
				{
					end = name.IndexOf("]", index, System.StringComparison.Ordinal);
					predicate = StringUtil._mH(name, index + 1, end)
						.Trim();
					name = StringUtil._mH(name, 0, index).Trim();
				}
				// A prefixed name is rewritten to URI plus local name: "p:item" with p bound to
				// "urn:x" becomes "urn:x/item". An unbound prefix ends the search with null.
				if ((index = name.IndexOf(":", System.StringComparison.Ordinal)) != -1)
				{
					string uri = ResolvePrefix(StringUtil._mH(name, 0, index).Trim());
					if (uri.Length == 0)
					{
						return null;
					}
					if (!uri.EndsWith("/", System.StringComparison.Ordinal))
					{
						uri += "/";
					}
					name = uri + StringUtil._LgB(name, index + 1).Trim();
				}
				if (matchSelf && name.Length > 0 && !MatchesName(name))
				{
					return null;
				}
				// The | binds tighter than &&, so a predicate is applied when the node has
				// children or when matchSelf is set.
				if (predicate.Length > 0 && _firstChild != null | matchSelf)
				{
					// Numeric predicates are 1-based and count only matching children. For
					// "item[2]" with children item, other, item, index goes from 2 to 1 at the
					// first item, stays 1 at other and reaches 0 at the second item, which is
					// returned. With too few matches the loop ends with null.
					if (IsNumeric(predicate))
					{
						index = ParseNumber(predicate);
						// A childless node tested against itself accepts only position 1.
						if (_firstChild == null & matchSelf)
						{
							if (index != 1)
							{
								return null;
							}
						}
						else
						{
							if (index < 1 || index > _childCount)
							{
								return null;
							}
							if (!matchSelf)
							{
								if (name.Length == 0)
								{
									// With no name, for example "[3]", the position counts all
									// children through the cached list.
									result = (NavNode)GetChildList()._4pb(index - 1);
								}
								else
								{
									result = _firstChild;
									for (; result != null; result = result._nextSibling)
                                    {
										if (result.MatchesName(name))
										{
											index--;
										}
										if (index == 0)
										{
											break;
										}
									}
								}
							}
							else if (index != 1)
							{
								return null;
							}
						}
					}
					else if (predicate.StartsWith("@", System.StringComparison.Ordinal))
					{
						string attributeName = "";
						string attributeValue = "";
						// For "@id='5'" the attribute name is "id". The value starts after "=",
						// loses any leading and trailing runs of the closing quote character and
						// becomes "5". Without "=" the value stays "", so only an attribute with
						// an empty value matches.
						if ((index = predicate.IndexOf("=", 1, System.StringComparison.Ordinal)) >
							1)
						{
							attributeName = StringUtil._mH(predicate, 1, index).Trim();
							index++;
							end = predicate.Length - 1;
							char quote = predicate[end];
							if (quote == '"' || quote == '\'')
							{
								while (index < end && predicate[index] == quote)
								{
									index++;
								}
							}
							quote = predicate[end];
							if (quote == '"' || quote == '\'')
							{
								while (end >= index && predicate[end] == quote)
								{
									end--;
								}
							}
							attributeValue = StringUtil._mH(predicate, index, end + 1).Trim();
						}
						else
						{
							attributeName = StringUtil._LgB(predicate, 1).Trim();
						}
						if (!matchSelf)
                        {
							result = _firstChild;
							for (; result != null; result = result
								._nextSibling)
							{
								if (result.MatchesName(name) && result.HasAttribute
									(attributeName, attributeValue))
								{
									break;
								}
							}
						}
						else if (!HasAttribute(attributeName, attributeValue))
						{
							return null;
						}
					}
					else if (predicate.StartsWith("last()", System.StringComparison.Ordinal))
					{
						end = 0;
						if ((index = predicate.IndexOf("-", System.StringComparison.Ordinal)) > -1)
						{
							string offsetText = StringUtil.
								_LgB(predicate, index + 1).Trim();
							if (IsNumeric(offsetText))
							{
								end = ParseNumber(offsetText);
							}
							else
							{
								return null;
							}
						}
						result = _lastChild;
						for (; result != null; result = result._previousSibling)
						{
							if (result.MatchesName(name))
							{
								if (end == 0)
								{
									break;
								}
								end--;
							}
						}
					}
					else
					{
						// Any other predicate form is not supported and yields null.
						return null;
					}
				}
				else if (!matchSelf)
                {
					result = _firstChild;
					for (; result != null; result = result
						._nextSibling)
					{
						if (result.MatchesName(name))
						{
							break;
						}
					}
				}
			}
			// After a successful self test the result is always this node, whatever the branches
			// above chose.
			if (matchSelf)
			{
				result = this;
			}
			if (segment._l9c() && result != null)
			{
				return result.EvaluatePath(segment, false);
			}
			return result;
		}

		/// <summary>
		/// An empty name or "*" matches any node; other names are compared by the node's NodeInfo.
		/// </summary>
		public bool MatchesName(string name)
		{
			if (name.Length == 0 || name.Equals("*"))
			{
				return true;
			}
			return _info._Dq(name);
		}

		private static bool IsNumeric(string text)
		{
			for (int i = 0; i < text.Length; i++)
			{
				if (!Char.IsDigit(text[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Expects digits only, as checked by IsNumeric; "12" gives 1*10+2.
		/// </summary>
		private static int ParseNumber(string text)
		{
			int value = 0;
			for (int i = 0; i < text.Length; i++)
			{
				value = value * 10 + (text[i]
					 - '0');
			}
			return value;
		}

		/// <summary>
		/// A "pfx:name" argument also requires the attribute's prefix to equal "pfx"; the name and
		/// value must both match exactly.
		/// </summary>
		public bool HasAttribute(string name, string value)
		{
			string prefix = "";
			int colon = name.IndexOf(":", System.StringComparison.Ordinal);
			if (colon >= 0)
			{
				prefix = StringUtil._mH(name, 0, colon);
				name = StringUtil._LgB(name, colon + 1);
			}
			for (int i = 0; i < Attributes._GLb(); i++)
            {
				AttributeNode attribute = (AttributeNode)Attributes._M7A(i);
				if (prefix.Length <= 0 || attribute
					._GQ().Equals(prefix))
				{
					if (attribute._FY().Equals(name) && attribute._oIb().Equals(value))
					{
						return true;
					}
				}
			}
			return false;
		}

		public void AppendChild(NavNode child)
		{
			child._parent = this;
			// The parent link is set here before linking; InsertAfter itself does not set it.
			InsertAfter(_lastChild, child);
		}

		private void InsertAfter(NavNode previous, NavNode child)
		{
			// The count goes up before either branch, so it also covers an insert at the front.
			_childCount++;
			// With no previous node, or an empty list, the child goes to the front.
			if (_firstChild == null || _lastChild == null || previous == null)
			{
				InsertFirst(child);
				return;
			}
			NavNode next = previous._nextSibling;
			previous._nextSibling = child;
			child._previousSibling = previous;
			child._nextSibling = next;
			if (next == null)
			{
				_lastChild = child;
			}
			else
			{
				next._previousSibling = child;
			}
			ChildList = null;
		}

		private void InsertFirst(NavNode child)
		{
			if (_firstChild == null)
			{
				_firstChild = _lastChild = child;
				child._previousSibling = null;
				child._nextSibling = null;
			}
			else
			{
				child._nextSibling = _firstChild;
				_firstChild._previousSibling = child;
				_firstChild = child;
			}
			ChildList = null;
		}

		public void RemoveByPath(string path)
		{
			NavNode node = Select(path);
			if (node != null)
			{
				RemoveNode(node);
			}
		}

		public void RemoveNode(NavNode node)
		{
			// A node that belongs to another parent is ignored, which keeps the count and links
			// consistent.
			if ((object)node._parent != (object)this)
			{
				return;
			}
			_childCount--;
			NavNode previous = node._previousSibling;
			NavNode next = node._nextSibling;
			if (previous == null)
			{
				_firstChild = next;
			}
			else
			{
				previous._nextSibling = next;
			}
			if (next == null)
			{
				_lastChild = previous;
			}
			else
			{
				next._previousSibling = previous;
			}
			ChildList = null;
		}

		public void RemoveAt(int index)
		{
			NavNode node = GetChildAt(index);
			if (node != null)
			{
				RemoveNode(node);
			}
			ChildList = null;
		}

		public NavNode FindChild(string name)
		{
			for (NavNode child = _firstChild; child != null; child = child
				._nextSibling)
			{
				if (child.MatchesName(name))
				{
					return child;
				}
			}
			return null;
		}

		/// <summary>
		/// Zero-based. An index past the end gives null, and zero or a negative index gives the
		/// first child.
		/// </summary>
		public NavNode GetChildAt(int index)
		{
			NavNode node = _firstChild;
			while (index-- > 0 && node != null)
			{
				node = node._nextSibling;
			}
			return node;
		}

		/// <summary>
		/// The child goes after the node at index, not in its place. With children a and b, index 0
		/// gives a, c, b, and index 5 gives c, a, b.
		/// </summary>
		public void InsertAt(NavNode child, int index)
		{
			NavNode previous = GetChildAt(index);
			InsertAfter(previous, child);
		}

		public void InsertNodeAt(NavNode child, int index)
		{
			InsertAt(child, index);
		}

		public void Clear()
		{
			// The children's parent links are cleared, but their sibling links stay as they were.
			for (NavNode child = _firstChild; child != null; child = child
				._nextSibling)
			{
				child._parent = null;
			}
			_firstChild = null;
			_lastChild = null;
			ChildList = null;
			_childCount = 0;
		}

		public string GetUserData()
		{
			return UserData.ToString();
		}

		public void SetUserData(string value)
		{
			UserData = value;
		}

		/// <summary>
		/// Shallow copy: the clone shares the child links, collections and NodeInfo with this node,
		/// and neither node owns the shared NodeInfo afterwards, so each copies it before a change.
		/// </summary>
		public override object Clone()
		{
			NavNode clone = (NavNode)this.MemberwiseClone();
			clone._ownsInfo = false;
			_ownsInfo = false;
			return clone;
		}
    }
}
