namespace WelvoNor.CacheSystem
{

    /// <summary>
    /// Int constants rather than an enum so they can be stored directly as integer column values.
    /// </summary>
    public static class CacheState
    {
        public const int Valid = 1;
        public const int Stale = 2;
        /// <summary>Neither valid nor stale.</summary>
        public const int Invalid = 0;
        /// <summary>Set while a directory listing is being downloaded.</summary>
        public const int Downloading = 4;
    }

}
