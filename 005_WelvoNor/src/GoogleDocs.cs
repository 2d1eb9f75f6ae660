/*
 * Builds the text of an Internet shortcut file that points at a Google document URL, adding an
 * icon for the document type on Windows.
 */
namespace WelvoNor
{
    public static class GoogleDocs
    {
        public static string GetShortcutFileData(string url, string mimeType)
        {
            // windows Formatting
            string shortcut;

            // Only the Windows form carries an IconFile entry. Its path joins the install
            // location, an "extra" folder and the icon chosen by mime type.
            if (Utility.IsWindows())
            {
                string iconFile = Utility.Combine(Utility.GetInstallLocation(), "extra", GetIconFile(mimeType));

                shortcut = "[InternetShortcut]\r\n" +
                "URL=" + url + "\r\n" +
                "IconIndex=0\r\n" +
                "HotKey=0\r\n" +
                "IDList=\r\n" +
                "IconFile=" + iconFile + "\r\n";

            }
            else
            {
                shortcut = "[InternetShortcut]\r\n" +
                "URL=" + url + "\r\n";
            }
            return shortcut;
        }

        /// <summary>
        /// Spreadsheet and presentation mime types get their own icons; null, empty or any other
        /// type falls back to the document icon.
        /// </summary>
        public static string GetIconFile(string mimeType)
        {
            string icon = "google_doc.ico";
            if (!string.IsNullOrEmpty(mimeType))
            {
                if (mimeType == "application/vnd.google-apps.spreadsheet")
                    icon = "google_sheet.ico";
                else if (mimeType == "application/vnd.google-apps.presentation")
                    icon = "google_slide.ico";
            }
            return icon;
        }
    }
}
