/*
 * Disposable cursor that yields one file info per ReadItem call.
 */
using System;

namespace WelvoNor.CacheSystem
{
    public interface ICacheEnumerationContext : IDisposable
    {
        WebDriveFileInfo ReadItem();
    }
}
