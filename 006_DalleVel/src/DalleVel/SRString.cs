using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DalleVel
{
    public class SRString
    {
        #region Constants

        public const string NewLine = "\n";
        public const string DosSlash = @"\";
        public const string UnixSlash = "/";
        public const string Dash = "-";
        public const string Pipe = "|";
        public const string Space = " ";
        public const string Colon = ":";
        public const string Semicolon = ";";
        public const string Quote = "'";
        public const string DQuote = "\"";

        #endregion

        private static System.Resources.ResourceManager _rm;

        /// <summary>
        /// Returns a string of a reversed string.
        /// </summary>
        public static string Reverse(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        /// <summary>
        /// "x" is true if "x" = "1" or   "x" = "true".  Else not true.
        /// </summary>
        public static bool IsTrue(string x)
        {
            // "1" must match exactly, but "true" is matched in any case, so "TRUE" counts while "
            // 1" does not.
            if (!string.IsNullOrEmpty(x) && (x == "1" || x.ToLower() == "true")) return true;
            return false;
        }

        /// <param name="c">character to remove</param>
        public static string DirSlashRemove(string s, string c)//Removes Last Slash
        {
            // Only the first character of c is used, and every trailing copy of it is removed, so
            // "a//" becomes "a".
            return s.TrimEnd(c[0]);
        }


        /// <param name="c">character to add</param>
        public static string DirSlashAdd(string s, string c)//add Last Slash
        {
            // EndsWith here uses a culture-sensitive comparison.
            if ((s.EndsWith(c)) == false)
            {
                s = s + c;
            }
            return s;
        }

        public static List<string> ParseFilenameList(string stringOfFileNames)
        {
            List<string> listOfFilenames = null;

            try
            {
                // A quoted name may contain spaces and has its quotes stripped; unquoted names
                // split on single spaces. For example, "a.txt \"b c.txt\"" gives "a.txt" and "b
                // c.txt". A null input throws inside the try and gives an empty list.
                listOfFilenames =
                    (from Match m in System.Text.RegularExpressions.Regex.Matches(stringOfFileNames, "[\\\"].+?[\\\"]|[^ ]+")
                     select m.Value.Replace("\"", "")).ToList<string>();
            }
            catch (Exception)
            {
                listOfFilenames = new List<string>();
            }

            return listOfFilenames;
        }

        /// <summary>
        /// Returns the text between the open/closing XML tags of the passed in 'tag'
        /// </summary>
        public static string ExtractString(string s, string tag)
        {
            string startTag = "<" + tag + ">";
            // If the start tag is missing, IndexOf gives -1 and the search then begins at tag
            // length minus one rather than at the start.
            int startTagIndex = s.IndexOf(startTag) + startTag.Length;
            // A missing end tag gives -1, which makes Substring throw.
            int endTagIndex = s.IndexOf("</" + tag + ">", startTagIndex);
            return s.Substring(startTagIndex, endTagIndex - startTagIndex);
        }

        public static string LoadString(string str)
        {
            if (_rm == null)
            {
                // The manager is created lazily and shared, and this first-use check has no lock.
                _rm = new System.Resources.ResourceManager("GarratroServer.Properties.Resources",
                          System.Reflection.Assembly.GetExecutingAssembly());
            }
            if (_rm != null)
            {
                try
                {
                    // The key is replaced by its lookup result. A missing key gives null, which is
                    // then turned into "".
                    str = _rm.GetString(str);
                }
                catch (Exception)
                {
                }
            }
            if (string.IsNullOrEmpty(str))
            {
                str = "";
            }
            return str;
        }

        /// <summary>
        /// Takes two unix paths in the form of "/main/path" and "/file/path" and combines them into one
        /// path, or into a URL in the form of "scheme://host/path/to/file.ext" when a uri scheme is present
        /// </summary>
        public static string BuildUnixPath(string path1, string path2)
        {
            string p1 = "";
            string p2 = "";
            string tmp = "";
            string fullPath = "";

            try
            {
                // If path2 has "://" then assume it is a full path and use it in place of path1
                if (!string.IsNullOrEmpty(path2) && path2.IndexOf("://") != -1)
                {
                    path1 = path2;
                    path2 = "";
                }

                // path1 has a uri scheme
                if (!string.IsNullOrEmpty(path1) && path1.IndexOf("://") != -1)
                {
                    fullPath = path1;
                    if (!string.IsNullOrEmpty(path2))
                    {
                        // path2's leading slashes are trimmed and path1 is given a trailing "/"
                        // when it lacks one, so the two parts are joined by a single separator.
                        fullPath = DirSlashAdd(fullPath, UnixSlash) + path2.TrimStart('/');
                    }
                }
                // path1 has no uri scheme
                else
                {
                    // Insure the paths are valid
                    if (!string.IsNullOrEmpty(path1))
                    {
                        p1 = path1.Replace(UnixSlash, DosSlash);
                    }
                    if (!string.IsNullOrEmpty(path2))
                    {
                        p2 = path2.Replace(UnixSlash, DosSlash);
                    }

                    // A fixed "C:" root lets GetFullPath collapse "." and ".." segments without
                    // touching the real drive, and it stops ".." from climbing above the root. For
                    // example, "/a/b" and "../c" give "/a/c".
                    tmp = System.IO.Path.GetFullPath("C:" + DosSlash + System.IO.Path.Combine(p1, p2.TrimStart('\\', '/')));

                    if (!string.IsNullOrEmpty(tmp))
                    {
                        // The temporary drive prefix is swapped back for a leading slash before
                        // the separators return to Unix form.
                        fullPath = tmp.Replace("C:" + DosSlash, DosSlash).Replace(DosSlash, UnixSlash);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return fullPath;
        }
        public SRString()
        {
        }
    }
}
