namespace WelvoNor.CacheSystem
{

    /// <summary>
    /// Int constants rather than an enum so they can be stored directly as integer column values.
    /// </summary>
    public static class CacheState
    {
        public const int Valid = 1;
        public const int Stale = 2;
    }

}
