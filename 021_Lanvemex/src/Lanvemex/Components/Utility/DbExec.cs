using System.Runtime.CompilerServices;

namespace Lanvemex.Components.Utility
{
    /// <summary>
    /// Runs the transactions of a database connection: one open transaction per connection, which the
    /// commands on that connection join.
    /// </summary>
    public static class DbExec
    {
        private static readonly ConditionalWeakTable<System.Data.Common.DbConnection, System.Data.Common.DbTransaction> transactions =
            new ConditionalWeakTable<System.Data.Common.DbConnection, System.Data.Common.DbTransaction>();

        /// <summary>
        /// Begins the connection's transaction.
        /// </summary>
        public static void BeginTransaction(System.Data.Common.DbConnection connection)
        {
            transactions.Remove(connection);
            transactions.Add(connection, connection.BeginTransaction());
        }

        /// <summary>
        /// Commits the connection's open transaction, if it has one.
        /// </summary>
        public static void CommitTransaction(System.Data.Common.DbConnection connection)
        {
            System.Data.Common.DbTransaction transaction;
            if (transactions.TryGetValue(connection, out transaction))
            {
                transactions.Remove(connection);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets the connection's open transaction, or null.
        /// </summary>
        public static System.Data.Common.DbTransaction Transaction(System.Data.Common.DbConnection connection)
        {
            System.Data.Common.DbTransaction transaction;
            return transactions.TryGetValue(connection, out transaction) ? transaction : null;
        }
    }
}
