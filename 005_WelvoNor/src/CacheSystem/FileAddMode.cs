/*
 * Selects how a file record is written: insert, insert-or-update, or update only.
 */
using System.Buffers;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using WelvoNor;
using WelvoNor.Connectors;

namespace WelvoNor.CacheSystem
{
    public enum FileAddMode
    {
        Insert = 0x00,
        Upsert = 0x01,
        Update = 0x02
    }
}
