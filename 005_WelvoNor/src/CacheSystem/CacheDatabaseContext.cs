/*
 * Borrows one SQLite connection from an object pool for the lifetime of a using block, opening it
 * when constructed and closing it and returning it to the pool on Dispose. A caller may attach a
 * transaction for other code that shares the context.
 */
using System;
using Microsoft.Data.Sqlite;
using BRADETO.Shared;

namespace WelvoNor.CacheSystem
{
    public class CacheDatabaseContext : IDisposable
    {
        public SqliteConnection Connection { get;}
        public SqliteTransaction Transaction { get; set; }
        private ObjectPool<SqliteConnection> _pool = null;
        public CacheDatabaseContext(ObjectPool<SqliteConnection> pool)
        {
            _pool = pool;
            if (pool == null) return;
            Connection = _pool.GetObject();
            Connection.Open();		// Should already be open (by the pool) but ok to ensure
        }
        public void Dispose()
        {
            Connection.Close();
            _pool.PutObject(Connection);
        }
    }
}
