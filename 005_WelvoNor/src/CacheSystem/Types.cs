/*
 * Property bags used as event arguments for validation, file updates and per-file open and close
 * details; RemovedFromDatabase starts as true unless set otherwise.
 */
namespace WelvoNor.CacheSystem
{
    public class ValidateEventArgs
    {
        public string FileSpec { get; set; }
    }

    public class FileUpdateEventArgs
    {
        public string FileSpec { get; set; }
    }

    public class FileInfoEventArgs
    {
        public string FileName { get; set; }
        public long FileId { get; set; }
        public bool IsFile { get; set; }
        public long FileLengthWhenOpened { get; set; }
        public long FileLengthWhenClosed { get; set; }

        public bool FlushPending { get; set; }
        public bool RemovedFromDatabase { get; set; } = true;
    }
}
