namespace WelvoNor
{
    /// <summary>
    /// One command sent to a mounted volume over its pipe, as JSON (see PipeServer for the wire
    /// format). Volume.ProcessCommand reads it: "dismount" (Wait, FailIfOpenFiles), "openfiles",
    /// "flushcache" (FlushFiles, FlushFolders), "offline" (Offline.Option) and "fileinfo"
    /// (FileSpec).
    /// </summary>
    public class PipeCommand
    {
        public string Command { get; set; }
        public bool Wait { get; set; }
        public bool FailIfOpenFiles { get; set; }
        public bool FlushFiles { get; set; }
        public bool FlushFolders { get; set; }
        public PipeOfflineCommand Offline { get; set; } = new PipeOfflineCommand();
        public string FileSpec { get; set; }
    }

    /// <summary>
    /// Options of the "offline" command; "refresh" reloads the offline list and caches its files.
    /// </summary>
    public class PipeOfflineCommand
    {
        public string Option { get; set; }
    }
}
