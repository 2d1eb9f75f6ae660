/*
 * Splits text on a delimiter, one piece per a() call: each piece runs from just after the previous
 * match to the next match or the end, and "" is returned once the text is used up. b() returns
 * everything after the current piece.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200k1
	{

		private String text, delimiter;
		private int start;
		private int end = -1;


		internal ipw200k1(String text, String delimiter)
		{

			this.text = text != null ? text : "";
			this.delimiter = delimiter != null ? delimiter : "";

		}



		internal String a()
		{

			start = end + 1;
			if (start < text.Length)
			{
				end = text.IndexOf(delimiter, start);
				if (end == -1)
				{
					end = text.Length;
				}
				return ipw200pz.a(text, start, end);
			}
			return "";
		}

		internal String b()
		{

			if (end + 1 < text.Length)
			{
				return ipw200pz.a(text, end + 1);
			}
			return "";
		}

	}
}
