using System.Data.SqlServerCe;

namespace Lanvemex.Components.Utility
{
    /// <summary>
    /// Opens and closes the connections to the program's SQL Server Compact databases.
    /// </summary>
    public static class DbConnection
    {
        /// <summary>
        /// Opens a connection to the database the connection string names; a database that can't be
        /// opened throws a <see cref="SqlCeException"/>.
        /// </summary>
        public static System.Data.Common.DbConnection New(string connectionString)
        {
            var connection = new SqlCeConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Closes a connection and releases it.
        /// </summary>
        public static void Close(System.Data.Common.DbConnection connection)
        {
            connection.Close();
            connection.Dispose();
        }
    }
}
