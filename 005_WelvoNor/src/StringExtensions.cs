using System;
using System.Collections.Generic;

namespace WelvoNor
{
    public static class StringExtensions
    {
        /// <summary>
        /// Splits where controller returns true for a character (that character is dropped); the
        /// characters are visited in order, so the controller may keep state.
        /// </summary>
        public static IEnumerable<string> Split(this string str, Func<char, bool> controller)
        {
            int start = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (controller(str[i]))
                {
                    yield return str.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return str.Substring(start);
        }

        /// <summary>
        /// Removes one pair of enclosing quotes: "\"a b\"" gives "a b".
        /// </summary>
        public static string TrimMatchingQuotes(this string input, char quote)
        {
            if (input.Length >= 2 && input[0] == quote && input[input.Length - 1] == quote)
                return input.Substring(1, input.Length - 2);
            return input;
        }
    }
}
