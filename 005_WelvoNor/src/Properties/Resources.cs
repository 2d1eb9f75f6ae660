/*
 * Holds fixed English message texts as public static fields; since they are not readonly or const,
 * any code can replace a text at run time.
 */
namespace WelvoNor.Properties
{
    /// <summary>
    /// User-facing strings of the application.
    /// </summary>
    public static class Resources
    {
        public static string SharedWithMe = "Shared with me";
        public static string ServerConnectFailed = "Unable to connect to the server";
        public static string DriverInitializationFailed = "The drive could not be initialized";
        public static string FilesAreOpen = "Files are open on the drive";
    }
}
