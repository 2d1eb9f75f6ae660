/*
 * Reads values from a parsed document by path and builds those paths. A lookup asks the parser
 * whether a path exists, moves to it and returns its text. A missing path or a parser error
 * becomes an empty string. Paths with '%' placeholders are filled from lists of values, and a
 * small integer parser reads leading digits.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
    internal class ipw200l1 {
        /// <summary>
        /// The parser moves there with u and reads aw only when parser.s accepts the path; an
        /// ipw200p1 thrown by either becomes "".
        /// </summary>
        public string a(ipw200lh parser, String xpath) {
            String result;
            if (parser.s(xpath)) {
                try {
                    parser.u(xpath);
                    result = parser.aw();
                } catch (ipw200p1) {
                    result = "";
                }
            } else {
                return "";
            }
            return result;
        }

        /// <summary>
        /// The index comes in zero-based and is written one-based, so index 0 fills the placeholder
        /// with "1".
        /// </summary>
        public string a(ipw200lh parser, String pattern, int index) {
            String str = a(pattern, new int[] { index + 1 });
            return a(parser, str);
        }

        /// <summary>
        /// With an empty basePath the parser is moved to "/" and the path becomes "/" followed by
        /// parser.aq(). relativePath is appended with no separator, so it must carry its own.
        /// </summary>
        public string a(ipw200lh parser, String basePath, String relativePath) {
            var path = new ipw200q();
            if (basePath.Length == 0) {
                try {
                    parser.u("/");
                } catch (ipw200p1) {
                    return "";
                }
                path.a("/");
                path.a(parser.aq());
            } else {
                path.a(basePath);
            }
            path.a(relativePath);
            return a(parser, path.c());
        }

        /// <summary>
        /// Each int becomes its decimal text, e.g. {3, 12} gives "3" and "12".
        /// </summary>
        public static string a(string s, int[] array) {
            String[] array2 = new String[array.Length];
            for (int i = 0; i < array.Length; i++) {
                array2[i] = string.Concat(array[i]) ?? "";
            }
            return a(s, array2);
        }

        /// <summary>
        /// Each '%' and the character after it are replaced by the next value, e.g. "/a[%d]/b[%d]"
        /// with {"2","5"} gives "/a[2]/b[5]". Placeholders beyond the number of values are dropped.
        /// </summary>
        public static string a(string s, string[] array) {
            string result = "";
            int num = 0;
            for (int i = 0; i < s.Length; i++) {
                if (s[i] == '%') {
                    if (num < array.Length) {
                        result += array[num];
                    }
                    i++;
                    num++;
                } else {
                    result += s[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Reads an optional leading '-' and then digits, stopping at the first non-digit. "42x"
        /// gives 42 and "-7" gives -7; null, "" and "-" all give 0.
        /// </summary>
        public int a(string s) {
            if (s == null || s.Length == 0) {
                return 0;
            }
            int num = 1;
            int num2 = 0;
            if ('-' == s[0]) {
                num = -1;
                num2++;
            }
            int num3 = 0;
            while (num2 < s.Length) {
                if (s[num2] < '0' || s[num2] > '9') {
                    return num * num3;
                }
                num3 = 10 * num3 + (s[num2] - '0');
                num2++;
            }
            return num * num3;
        }
    }
}
