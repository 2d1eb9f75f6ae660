/*
 * Translates WDErrorCode values into Win32 error numbers; only DirectoryNotEmpty, FileNotFound and
 * AccessDenied have their own mapping.
 */
namespace WelvoNor
{
    public class WindowsError
    {
        public const int ERROR_SUCCESS = 0;
        public const int ERROR_ACCESS_DENIED = 5;
        public const int ERROR_FILE_NOT_FOUND = 2;
        public const int ERROR_SHARING_VIOLATION = 32;
        public const int ERROR_HANDLE_EOF = 38;
        public const int ERROR_DIR_NOT_EMPTY = 145;

        public static int FromWDError( WDErrorCode err)
        {
            // Every other code, Success included, falls back to ERROR_FILE_NOT_FOUND (2), so
            // ERROR_SUCCESS, sharing-violation and EOF are never returned here.
            var ret = ERROR_FILE_NOT_FOUND;
            switch (err)
            {
                case WDErrorCode.DirectoryNotEmpty:
                    ret = ERROR_DIR_NOT_EMPTY;
                    break;

                case WDErrorCode.FileNotFound:
                    ret = ERROR_FILE_NOT_FOUND;
                    break;

                case WDErrorCode.AccessDenied:
                    ret = ERROR_ACCESS_DENIED;
                    break;
            }

            return ret;
        }
    }
}
