using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200k2
	{

		public static void a(ipw200g list, String text, int kind)
		{

			// Walks backward so that removals do not shift the indexes still to be checked.
			for (int index = list.ad() - 1; index >= 0; index--)
			{
				if (((ipw200is)list.e(index)).d() == kind)
				{
					list.c4(index);
				}
			}

			ipw200k2 parser = new ipw200k2(text);
			while (parser.a())
			{
				// Each parsed entry is added with the given kind, replacing the entries of that
				// kind removed above.
				list.Add(new ipw200is(parser.c(), parser.b(), "", kind));
			}

		}



		public static String a(ipw200g list, int kind)
		{

			ipw200q result = new ipw200q();
			for (int index = 0; index < list.ad(); index++)
			{
				ipw200is item = (ipw200is)list.d(index);
				if (item.d() == kind)
				{
					if (result.a() != 0)
					{
						result.a(", ");
					}
					result.a(item.e());
				}
			}

			return result.c();
		}

		private int state;
		private int position;
		private int length;
		private String address = "";
		private char[] chars;
		private String name = "";


		internal ipw200k2(String text)
		{

			chars = text.ToCharArray();
			length = chars.Length;
		}



		/// <summary>
		/// Reads the next "name &lt;address&gt;" entry separated by ',' or ';'; returns false when
		/// nothing is left.
		/// </summary>
		public bool a()
		{

			if (position == length)
			{
				return false;
			}

			/*Reset*/
			name = address = "";

			int start = position, end = position; //Start positions cut-off
			bool inQuotes = false; //Inside a string (between '"'s)?
			while (position < length)
			{

				// Whitespace is skipped, so it never moves end; names lose their trailing spaces.
				char ch = chars[position++];
				if (Char.IsWhiteSpace(ch))
				{
					continue;
				}

				switch (state)
				{

					case 0:
						//Not in attribute.

						/*** one-state parser automation ***/
						switch (ch)
						{
							case ',':
							case ';':
								continue;
						}

						//Parse left side.
						start = position - 1;

						//Update state
						state = 1;
						/********************************/
						goto case 1;

					case 1:
						//Inside attribute, looking for '<'.

						/********* Normal parsing ***********/
						//Parse out the name
						if ((ch == '<') && ((end > start) && (!inQuotes)))
						{

							//Check whether we need to trim the quotes.
							if ((chars[start] == '"'))
							{
								start++;
							}
							if ((chars[end - 1] == '"'))
							{
								end--;
							}
							name = new string (chars, start, end - start);

							//Reset.
							start = position - 1;
							state = 2;

						}
						else if ((!Char.IsWhiteSpace(ch)))
						{

							//Determine whether we are inside quotes.
							if ((ch == '"'))
							{
								inQuotes = !inQuotes;
							}

							/********* Normal parsing ***********/
							//No value.
							if ((!inQuotes) && ((ch == ',') || (ch == ';')))
							{

								//Check whether we need to trim the quotes.
								if ((chars[start] == '<'))
								{
									start++;
								}
								if ((chars[end - 1] == '>'))
								{
									end--;
								}
								address = new string (chars, start, end - start);

								//Reset
								state = 0;

								return true; //We're done. Return it.
							}

							//Check for escaped char.
							if ((ch == '\\') && ((inQuotes) && (position < length)))
							{
								// Skips the byte after a backslash inside quotes, so an escaped
								// quote or comma does not end the name.
								position++;
							}

						}

						//Only assign if it is a non-space.
						end = position;

						continue;

					case 2:
						//Inside attrib value
						/********* Normal parsing ***********/
						//Return attribute and attrib value.
						if ((!Char.IsWhiteSpace(ch)))
						{
							if ((ch == ',') || (ch == ';'))
							{

								//Check whether we need to trim the quotes.
								if ((chars[start] == '<'))
								{
									start++;
								}
								if ((chars[end - 1] == '>'))
								{
									end--;
								}
								address = new string (chars, start, end - start);

								//Reset
								state = 0;

								return true; //We're done. Return it.
							}
						}
						//Only assign if it is a non-space.
						end = position;

						continue;

				}

			}

			// The last entry may lack a trailing separator; whatever is left counts as its
			// address.
			if ((start != end))
			{
				if ((chars[start] == '<'))
				{
					start++;
				}
				if ((chars[end - 1] == '>'))
				{
					end--;
				}
				address = new string (chars, start, end - start);
			}
			return start != end;
		}



		public String b()
		{

			return address;
		}

		public String c()
		{

			return name;
		}

	}
}
