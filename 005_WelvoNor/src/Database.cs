/*
 * Thin ADO.NET helpers. ConnectionHelper and ParameterHelper turn a DbConnetionType into
 * Microsoft.Data.Sqlite objects; they handle only Sqlite and return null for any other type. The
 * extension methods run one-shot SQL text on a DbConnection that the caller has already opened,
 * and read columns that may be NULL, with fallback values.
 */
using System.Dynamic;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace WelvoNor
{
    public class ConnectionHelper
    {
        /// <summary>
        /// Callers must check for null, which any type other than Sqlite yields. The connection is
        /// returned unopened.
        /// </summary>
        public DbConnection GetDbConnection(string connectionString, DbConnetionType type)
        {
            switch (type)
            {
                case DbConnetionType.Sqlite:
                    return new SqliteConnection(connectionString);
            }

            return null;
        }
    }

    public static class DbConnectionExtensions
    {
        public static int ExecuteNonQuery(this DbConnection connection, string commandText, int timeout = 30)
        {
            var cmd = connection.CreateCommand();
            // CommandTimeout is in seconds, so the default of 30 waits half a minute.
            cmd.CommandTimeout = timeout;
            cmd.CommandText = commandText;
            return cmd.ExecuteNonQuery();
        }

        public static T ExecuteScalar<T>(this DbConnection connection, string commandText, int timeout = 30)
        {
            // This is a plain cast. For a value type T the boxed result must be exactly T, so a
            // boxed long cannot be read as int, and a NULL or empty result cannot be cast to a
            // value type.
            return (T)connection.ExecuteScalar(commandText, timeout);
        }

        static object ExecuteScalar(this DbConnection connection, string commandText, int timeout)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandTimeout = timeout;
            cmd.CommandText = commandText;
            return cmd.ExecuteScalar();
        }

        public static string SafeGetString(this DbDataReader reader, int colIndex)
        {
            if (!reader.IsDBNull(colIndex))
                return reader.GetString(colIndex);
            else
                return string.Empty;
        }

        public static int SafeGetInt32(this DbDataReader reader, int colIndex)
        {
            // A NULL column reads as 0, the same as a stored zero.
            if (!reader.IsDBNull(colIndex))
                return reader.GetInt32(colIndex);
            else
                return 0;
        }

        /// <summary>
        /// No timeout is set here, and the returned reader is left for the caller to dispose.
        /// </summary>
        public static DbDataReader ExecuteReader(this DbConnection connection, string commandText)
        {
            var cmd = connection.CreateCommand();
            cmd.CommandText = commandText;
            return cmd.ExecuteReader();
        }
    }

    public class ParameterHelper
    {
        public DbParameter GetParameter(string parameterName, object value, DbConnetionType databaseType)
        {
            switch (databaseType)
            {
                case DbConnetionType.Sqlite:
                    var parameter = new SqliteParameter
                    {
                        ParameterName = parameterName,
                        Value = value
                    };
                    return parameter;
            }

            return null;
        }
    }
}
