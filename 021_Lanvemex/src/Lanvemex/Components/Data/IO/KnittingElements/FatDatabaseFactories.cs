// The database helpers the knitting element store's connection (KedbConnection) calls. SQLite connections
// are Microsoft.Data.Sqlite's, SQL Server Compact connections the SqlServerCe ones.
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using Lanvemex.Components.Infrastructure;
using Microsoft.Data.Sqlite;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// File names of the knitting element store.
    /// </summary>
    internal static class FileConstants
    {
        /// <summary>
        /// The Dalranix knitting element database on the hard disk, beside the program, opened read-only
        /// when no other Dalranix database opens.
        /// </summary>
        public static readonly string FatDbSqlPathAufHdd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dalranix.db");
    }

    /// <summary>
    /// SQLite connections, from connection strings of the form "Data Source=file;Read Only=True|False;".
    /// </summary>
    internal static class SQLiteFactory
    {
        public static DbConnection Connect(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            bool readOnly = builder.ContainsKey("Read Only") && string.Equals(builder["Read Only"] as string, "True", StringComparison.OrdinalIgnoreCase);

            return new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = (string)builder["Data Source"],
                Mode = readOnly ? SqliteOpenMode.ReadOnly : SqliteOpenMode.ReadWriteCreate,
            }.ToString());
        }

        public static void OpenConnection(DbConnection connection)
        {
            connection.Open();
        }
    }

    /// <summary>
    /// SQL Server Compact connections and commands.
    /// </summary>
    internal static class SqlCeFactory
    {
        public static DbConnection Connect(string connectionString)
        {
            return new SqlCeConnection(connectionString);
        }

        public static DbCommand CreateCommand(DbConnection connection)
        {
            return connection.CreateCommand();
        }

        public static void AssignCommandText(DbCommand command, string text)
        {
            command.CommandText = text;
        }

        public static T ExecuteScalar<T>(DbCommand command)
        {
            return (T)Convert.ChangeType(command.ExecuteScalar(), typeof(T));
        }
    }

    /// <summary>
    /// Releases a connection that is given up.
    /// </summary>
    internal static class DbFactory
    {
        public static void Release(DbConnection connection)
        {
            if (connection != null)
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }

    /// <summary>
    /// String helpers. <c>s_337</c> is an entry of an obfuscated string table that gives no text
    /// here, so it stays null (nothing in a concatenation).
    /// </summary>
    internal static class StrA
    {
        public static readonly string s_337 = null;

        public static string Concat(params string[] values)
        {
            return string.Concat(values);
        }
    }

    /// <summary>
    /// Constants. <c>const_48</c> is an entry of an obfuscated string table (a hidden string) that
    /// gives no text here, so it stays null.
    /// </summary>
    internal static class insv
    {
        public static readonly string const_48 = null;
    }

    /// <summary>
    /// Debug output.
    /// </summary>
    internal static class DebugAY
    {
        public static void LogExceptionOnce(string text)
        {
            Log.Debug(text);
        }
    }

    internal static class ExceptionDiagnosticExtensions
    {
        /// <summary>
        /// The exception's type, message and stack, with its inner exceptions.
        /// </summary>
        public static string ToDiagnosticString(this Exception exception)
        {
            return exception.ToString();
        }
    }
}
