using System.Globalization;
using System.Text;

namespace WelvoNor.Utilitiy
{
    /// <summary>
    /// Code page helpers for servers that do not speak UTF-8.
    /// </summary>
    public static class EncodingUtils
    {
        /// <summary>
        /// Makes the legacy (Windows and ISO) code pages available to Encoding.GetEncoding.
        /// </summary>
        public static void RegisterEncoders()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public static int GetCurrentCodePage()
        {
            return CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
        }

        /// <summary>
        /// The charset name of a code page, e.g. 1252 gives "windows-1252"; null when unknown.
        /// </summary>
        public static string GetCodePageName(int codePage)
        {
            try { return Encoding.GetEncoding(codePage).WebName; }
            catch (System.Exception) { return null; }
        }
    }
}
