using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace WelvoNor
{
    /// <summary>
    /// Shared helpers: the app-data folders and the site and user profiles kept there, path and
    /// time helpers, and small file and string utilities. Paths treat '\' and '/' alike.
    /// </summary>
    public static partial class Utility
    {
        static readonly char[] Separators = { '\\', '/' };

        #region folders and profiles
        public static bool IsWindows() { return RuntimeInformation.IsOSPlatform(OSPlatform.Windows); }

        public static string GetApplicationName() { return typeof(Utility).Assembly.GetName().Name; }

        public static string GetAppVersion() { return typeof(Utility).Assembly.GetName().Version.ToString(); }

        public static string GetInstallLocation() { return AppContext.BaseDirectory; }

        /// <summary>
        /// The user's folder for profiles, cache and logs: ApplicationData\&lt;application&gt;.
        /// </summary>
        public static string GetAppDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), GetApplicationName());
        }

        /// <summary>
        /// The all-users folder: CommonApplicationData\&lt;application&gt;.
        /// </summary>
        public static string GetCommonAppDataFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolderOption.DoNotVerify), GetApplicationName());
        }

        #endregion

        #region paths
        /// <summary>
        /// Joins two parts with one separator: '/' when unixStyle, else the platform's. An empty
        /// part gives the other, e.g. ("\", "a") gives "\a" on Windows.
        /// </summary>
        public static string Combine(string path1, string path2, bool unixStyle = false)
        {
            if (string.IsNullOrEmpty(path1)) return path2 ?? string.Empty;
            if (string.IsNullOrEmpty(path2)) return path1;
            char sep = unixStyle ? '/' : Path.DirectorySeparatorChar;
            return path1.TrimEnd(Separators) + sep + path2.TrimStart(Separators);
        }

        public static string Combine(string path1, string path2, string path3)
        {
            return Combine(Combine(path1, path2, false), path3, false);
        }

        public static bool IsRootFolder(string fileSpec)
        {
            return string.IsNullOrEmpty(fileSpec) || fileSpec.Trim(Separators).Length == 0;
        }

        /// <summary>
        /// "\a\b" gives "\a", "\a" gives "\", a bare name gives "".
        /// </summary>
        public static string GetParentDirectory(string fileSpec)
        {
            if (string.IsNullOrEmpty(fileSpec)) return string.Empty;
            string spec = fileSpec.Length > 1 ? fileSpec.TrimEnd(Separators) : fileSpec;
            int i = spec.LastIndexOfAny(Separators);
            if (i < 0) return string.Empty;
            if (i == 0) return spec.Substring(0, 1);
            return spec.Substring(0, i);
        }

        public static string GetFileName(string fileSpec)
        {
            if (string.IsNullOrEmpty(fileSpec)) return string.Empty;
            return fileSpec.Substring(fileSpec.LastIndexOfAny(Separators) + 1);
        }

        /// <summary>
        /// The first element of a path: "/bucket/a/b" gives "bucket".
        /// </summary>
        public static string GetRootFolder(string fileSpec)
        {
            return (fileSpec ?? string.Empty).Split(Separators, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
        }

        public static string UnixStylePath(string path) { return path?.Replace('\\', '/'); }

        /// <summary>
        /// Uses the platform's separator throughout.
        /// </summary>
        public static string NormalizePath(string path)
        {
            return path?.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// "C:\a\b" gives "\a\b" and "\\server\share\a" gives "\a"; other paths are returned as given.
        /// </summary>
        public static string StripDriveLetterOrUNC(string fileSpec)
        {
            if (string.IsNullOrEmpty(fileSpec)) return fileSpec;
            if (fileSpec.Length >= 2 && fileSpec[1] == ':' && char.IsLetter(fileSpec[0])) return fileSpec.Substring(2);
            if (fileSpec.StartsWith(@"\\") || fileSpec.StartsWith("//"))
            {
                int server = fileSpec.IndexOfAny(Separators, 2);
                int share = server < 0 ? -1 : fileSpec.IndexOfAny(Separators, server + 1);
                return share < 0 ? string.Empty : fileSpec.Substring(share);
            }
            return fileSpec;
        }

        /// <summary>
        /// The part of fileSpec below rootSpec, ignoring case: ("C:\a\b\c", "C:\a") gives "\b\c".
        /// </summary>
        public static string StripPath(string fileSpec, string rootSpec)
        {
            if (string.IsNullOrEmpty(rootSpec) || !fileSpec.StartsWith(rootSpec, StringComparison.OrdinalIgnoreCase)) return fileSpec;
            string rest = fileSpec.Substring(rootSpec.TrimEnd(Separators).Length);
            return rest.Length == 0 ? Path.DirectorySeparatorChar.ToString() : rest;
        }

        /// <summary>
        /// True when fileSpec lies below folderSpec (not when they are equal), ignoring case.
        /// </summary>
        public static bool FileInPath(string fileSpec, string folderSpec)
        {
            string folder = folderSpec.TrimEnd(Separators);
            return fileSpec.Length > folder.Length + 1 && fileSpec.StartsWith(folder, StringComparison.OrdinalIgnoreCase)
                && Separators.Contains(fileSpec[folder.Length]);
        }

        public static bool FileIsDots(string fileName) { return fileName == "." || fileName == ".."; }

        public static string UpperCaseFileSpec(string fileSpec) { return fileSpec?.ToUpperInvariant(); }

        public static bool IsOfficeFile(string fileSpec)
        {
            string ext = Path.GetExtension(fileSpec ?? string.Empty).ToLowerInvariant();
            return new[] { ".doc", ".docx", ".docm", ".xls", ".xlsx", ".xlsm", ".ppt", ".pptx", ".pptm", ".rtf", ".vsd", ".vsdx" }.Contains(ext);
        }
        #endregion

        #region drives
        public static bool DriveExists(string driveLetter)
        {
            return DriveInfo.GetDrives().Any(d => string.Equals(d.Name, driveLetter, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The highest unused drive letter, e.g. "Z:", or null when every letter is taken.
        /// </summary>
        public static string GetFreeDriveLetter()
        {
            for (char c = 'Z'; c >= 'D'; c--)
                if (!DriveExists(c + @":\")) return c + ":";
            return null;
        }
        #endregion

        #region files
        public static bool GetFileLength(string fileSpec, out long length)
        {
            length = 0;
            try
            {
                var info = new FileInfo(fileSpec);
                if (!info.Exists) return false;
                length = info.Length;
                return true;
            }
            catch (Exception) { return false; }
        }

        public static bool FileDelete(string fileSpec)
        {
            try { File.Delete(fileSpec); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Moves a file over any existing destination.
        /// </summary>
        public static bool FileRename(string fromFileSpec, string toFileSpec)
        {
            try { File.Move(fromFileSpec, toFileSpec, true); return true; }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Copies a folder tree; existing files are replaced when overwrite is set.
        /// </summary>
        public static void DirectoryCopy(string sourceFolder, string destinationFolder, bool overwrite)
        {
            Directory.CreateDirectory(destinationFolder);
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                string dest = Path.Combine(destinationFolder, Path.GetFileName(file));
                if (overwrite || !File.Exists(dest)) File.Copy(file, dest, true);
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
                DirectoryCopy(folder, Path.Combine(destinationFolder, Path.GetFileName(folder)), overwrite);
        }

        /// <summary>
        /// Space reported when the server gives no quota: 1 TB.
        /// </summary>
        public static long GetDefaultSpaceAvailable() { return ConvertGigaBytesToBytes(1024); }

        public static long ConvertMegaBytesToBytes(long megaBytes) { return megaBytes * 1024L * 1024L; }

        public static long ConvertGigaBytesToBytes(long gigaBytes) { return gigaBytes * 1024L * 1024L * 1024L; }
        #endregion

        #region times
        public static DateTime GetCurrentTime() { return DateTime.UtcNow; }

        public static bool TimeIsInvalid(DateTime time) { return time == DateTime.MinValue || time == DateTime.MaxValue; }

        /// <summary>
        /// True when the two times, taken to UTC, differ by no more than the given seconds.
        /// </summary>
        public static bool TimesAreEqual(DateTime time1, DateTime time2, int allowableDifferenceInSeconds)
        {
            return Math.Abs((time1.ToUniversalTime() - time2.ToUniversalTime()).TotalSeconds) <= allowableDifferenceInSeconds;
        }

        /// <summary>
        /// Local time for display, e.g. "2024-01-05 09:30:12"; an unset time gives "".
        /// </summary>
        public static string FormatDateTime(DateTime time)
        {
            if (time == DateTime.MinValue) return string.Empty;
            return time.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "2024-01-05T09:30:12Z" when toUniversal, else the time as given with its offset.
        /// </summary>
        public static string FormatDateTimeISO8601(DateTime time, bool toUniversal = true)
        {
            if (toUniversal) return time.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            return time.ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses an ISO 8601 time to UTC (local when toLocal); empty or bad text gives MinValue.
        /// A time without an offset is taken as UTC, or as local time when toLocal (SFTP listings).
        /// </summary>
        public static DateTime ParseTimeISO8601(string text, bool toLocal = false)
        {
            if (string.IsNullOrEmpty(text)) return DateTime.MinValue;
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, (toLocal ? DateTimeStyles.AssumeLocal : DateTimeStyles.AssumeUniversal) | DateTimeStyles.AdjustToUniversal, out DateTime time))
                return DateTime.MinValue;
            return toLocal ? time.ToLocalTime() : time;
        }

        /// <summary>
        /// Milliseconds since 1970 UTC, as the SFTP file attributes carry times.
        /// </summary>
        public static DateTime UnixTimeToDateTime(long milliseconds) { return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).UtcDateTime; }

        /// <summary>
        /// Milliseconds since 1970; a time that is not UTC is converted first when convertToUtc.
        /// </summary>
        public static long DateTimeToUnixTime(DateTime time, bool convertToUtc)
        {
            if (convertToUtc && time.Kind != DateTimeKind.Utc) time = time.ToUniversalTime();
            return (long)(DateTime.SpecifyKind(time, DateTimeKind.Utc) - DateTime.UnixEpoch).TotalMilliseconds;
        }
        #endregion

        #region strings and numbers
        /// <summary>
        /// "1.5 MB" style sizes.
        /// </summary>
        public static string FormatBytes(long bytes)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int unit = 0;
            while (Math.Abs(size) >= 1024 && unit < units.Length - 1) { size /= 1024; unit++; }
            return unit == 0 ? $"{bytes:n0} bytes" : $"{size:0.##} {units[unit]}";
        }

        public static string FormatWithCommas(long value) { return value.ToString("n0"); }

        public static string GuidCreate() { return Guid.NewGuid().ToString(); }

        /// <summary>
        /// A new unique token marking a change.
        /// </summary>
        public static string GetChangeToken() { return Guid.NewGuid().ToString("N"); }

        public static string LimitStringToLength(string text, int maxLength)
        {
            if (text == null || text.Length <= maxLength) return text;
            return text.Substring(0, maxLength);
        }

        public static int CharCount(string text, char c) { return text?.Count(x => x == c) ?? 0; }

        public static bool IsDigitsOnly(string text) { return !string.IsNullOrEmpty(text) && text.All(char.IsDigit); }

        public static bool IsFlagSet(int value, int flag) { return (value & flag) == flag; }
        #endregion

        /// <summary>
        /// Runs action after startDelay and then every interval until the token is cancelled; the
        /// task then ends normally.
        /// </summary>
        public static async Task RunPeriodicAsync(Action action, TimeSpan startDelay, TimeSpan interval, CancellationToken token)
        {
            try
            {
                await Task.Delay(startDelay, token);
                while (!token.IsCancellationRequested)
                {
                    action();
                    await Task.Delay(interval, token);
                }
            }
            catch (OperationCanceledException) { }
        }
    }
}
