/*
 * Splits a path expression into tokens and walks them: c loads and rewinds, b reports whether
 * tokens remain, and a returns the next one or null. Dots separate names, a double dot becomes its
 * own .. token, and brackets form tokens, with quotes shielding any dots inside them.
 */
using System;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k4
	{
		public void  c(System.String A_0)
		{
			tokens = Split(A_0);
			position = 0;
		}
		public System.String a()
		{
			if(tokens == null || !b())
				return null;
			return (System.String) tokens.c(position++);
		}
		public bool b()
		{
			return tokens != null && position < tokens.a();
		}
		public static bool b(System.String A_0)
		{
			if(ics200ec.b(A_0))
				return false;
			if(A_0[0] == '$')
				return true;
			if(A_0[0] == '/')
				return false;
			if(A_0.IndexOf("['") >= 0 && A_0.IndexOf("']") > 0)
				return true;
			// A dot counts only past the first character and when not followed by another dot or a
			// slash, so a.b qualifies but .b, a..b and a./b do not.
			int dotIndex = A_0.IndexOf('.');
			if(dotIndex > 0 && A_0.Length > dotIndex + 1 && A_0[dotIndex + 1] != '.' && A_0[dotIndex + 1] != '/')
				return true;
			return false;
		}
		private static ics200c Split(System.String A_0)
		{
			ics200c result = new ics200c();
			int start = 0;
			int length = A_0.Length;
			char current = '\u0000';
			char previous = '0';
			if(length <= 0)
				return result;
			// For a.b['c.d'][2] the tokens are a, b, c.d and [2]. Quoted bracket contents lose
			// their [' and '] wrappers, while unquoted ones keep their brackets.
			for(int index = 0; index < length; index++)
			{
				current = A_0[index];
				switch (current)
				{
					
					case '.':
						if(previous == '.')
							result.Add("..");
						else if(index - start > 0)
							result.Add(ics200ec.a(A_0, start, index));
						start = index + 1;
						break;
					
					case '[':
						if(index - start > 0)
							result.Add(ics200ec.a(A_0, start, index));
						start = index;
						break;
					
					case ']':
						if(previous == '\'')
							result.Add(ics200ec.a(A_0, start + 2, index - 1));
						else
							result.Add(ics200ec.a(A_0, start, index + 1));
						start = index + 1;
						break;
					
					case '\'':
						for(int quoteIndex = index + 1; quoteIndex < length; quoteIndex++)
						{
							if(A_0[quoteIndex] == '\'')
							{
								index = quoteIndex;
								break;
							}
						}
						break;
					
					default:						break;
				}
				previous = current;
			}
			if(start < length)
				result.Add(ics200ec.a(A_0, start));
			return result;
		}
		private ics200c tokens;
		private int position;
	}
}
