/*
 * Declares the callback signatures the cache uses to report files added, updated, updated in the
 * background, removed or validated, and to add entries to a listing. Each takes a sender and a
 * typed args object, and only DirListWriteFileInfo returns a bool.
 */
using System.Runtime.InteropServices.ComTypes;
using System.Collections.Concurrent;
using nsoftware.BribeNex;
using WelvoNor;
using WelvoNor.Connectors;

using WelvoNor.CacheSystem;

namespace WelvoNor.CacheSystem
{
    public delegate void OnFileUpdatedInCacheHandler(object sender, FileInfoEventArgs e);
    public delegate void OnFileUpdateInBackgroundHandler(object sender, FileUpdateEventArgs e);
    public delegate void OnFileRemovedFromCacheHandler(object sender, FileInfoEventArgs e);
    public delegate void OnFileAddedToCacheHandler(object sender, FileInfoEventArgs e);
    public delegate void OnFileValidateHandler(object sender, ValidateEventArgs e);
    public delegate void OnAddFilesToListingHandler(object sender, AddFilesToListingEventArgs e);
    public delegate bool DirListWriteFileInfo(object sender, AddFilesToListingEventArgs e);






}
