/*
 * Manages two database connections, one for a pending file and one for a fixed file, each created
 * when its path property is set. Connect picks the provider from the file name, and
 * TryOpenConnection opens the connection already stored in the field, logging and releasing it on
 * failure. A path must be set before KeDbConn or KeDbDalranixConn is read, and either getter can
 * return null.
 */
using Ionic.Zip;
using System;
using System.Data.Common;
using System.IO;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    /// <summary>
    /// Holds the pending and the fixed database connection. Dispose locks the sync object that is
    /// passed in, so other code using that same object is serialized with it.
    /// </summary>
    internal sealed class KedbConnection
    {
        /// <summary>
        /// KeDbConn 
        /// </summary>
        private DbConnection pending_connection;
        private DbConnection hdd_connection;
        private object sync_object;
        private string pending_file;
        private string fixed_file;

        /// <summary>
        /// Static, so it is shared by every instance: only the first open failure in the process is
        /// logged, and later failures return false without logging.
        /// </summary>
        static bool printed = false;

        #region Initialization

        public KedbConnection(object sync)
        {
            this.sync_object = sync;
        }

        public void Dispose()
        {
            // Each connection is closed, disposed and set to null, so a second Dispose call finds
            // nothing left to close.
            lock (this.sync_object)
            {
                if (this.pending_connection != null)
                {
                    this.pending_connection.Close();
                    this.pending_connection.Dispose();
                    this.pending_connection = null;
                }

                if (this.hdd_connection != null)
                {
                    this.hdd_connection.Close();
                    this.hdd_connection.Dispose();
                    this.hdd_connection = null;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the pending database file and opens its connection.
        /// </summary>
        public string KeDbPath
        {
            // If opening fails, the file name becomes empty and KeDbConn becomes null, so
            // callers have to check for null.
            set
            {
                this.pending_file = value;
                // The connection must be stored before TryOpenConnection runs, because that method
                // reads it back through KeDbConn.
                this.pending_connection = this.Connect(false);
                if (!this.TryOpenConnection(false))
                {
                    this.pending_file = string.Empty;
                    this.pending_connection = null;
                }
            }
        }

        public string KeDbDalranixPath
        {
            set
            {
                // The given path is tried up to twice. If both opens fail, the fixed file switches
                // to FatDbSqlPathAufHdd, which Connect turns into a read-only SQLite connection
                // that this setter does not open.
                this.fixed_file = value;
                this.hdd_connection = Connect(true);
                if (!this.TryOpenConnection(true))
                {
                    this.fixed_file = value;
                    this.hdd_connection = Connect(true);
                    if (!this.TryOpenConnection(true))
                    {
                        this.fixed_file = FileConstants.FatDbSqlPathAufHdd;
                        this.hdd_connection = Connect(true);
                    }
                }
            }
        }

        public DbConnection KeDbConn
        {
            get { return this.pending_connection; }
        }

        public DbConnection KeDbDalranixConn
        {
            get { return this.hdd_connection; }
        }

        private DbConnection Connect(bool useFixedConnection = false)
        {
            string filename = useFixedConnection ? this.fixed_file : this.pending_file;

            // This path is checked before the extension, so it always gets a read-only SQLite
            // connection.
            if(string.Equals(filename, FileConstants.FatDbSqlPathAufHdd, StringComparison.OrdinalIgnoreCase))
            {
                return SQLiteFactory.Connect(StrA.Concat(@"Data Source=", filename, @";Read Only=True;"));
            }

            // Example: "a.DB2" matches case-insensitively and gets a writable SQLite connection,
            // while any other extension, such as ".sdf", falls through to SqlCe.
            if (string.Equals(Path.GetExtension(filename), ".db2", StringComparison.OrdinalIgnoreCase))
            {
                return SQLiteFactory.Connect(StrA.Concat(@"Data Source=", filename, @";Read Only=False;"));
            }
            return SqlCeFactory.Connect(StrA.Concat(@"Data Source=", filename, @";Persist Security Info=False"));
        }

        private bool TryOpenConnection(bool useFixedConnection = false)
        {
            DbConnection connection = useFixedConnection ? this.KeDbDalranixConn : this.KeDbConn;
            string filename = useFixedConnection ? this.fixed_file : this.pending_file;

            try
            {
                // SqlCe connections are opened through this same call as SQLite ones.
                SQLiteFactory.OpenConnection(connection);
            }
            catch (Exception e)
            {
                if (!printed)
                {
                    printed = true;
                    DebugAY.LogExceptionOnce(StrA.Concat("OPEN DATA FAILED", Environment.NewLine, connection.ConnectionString, Environment.NewLine, e.ToDiagnosticString(), StrA.s_337));
                }
                // The connection is released and false is returned, but the field still holds the
                // released connection until the caller replaces it.
                DbFactory.Release(connection);
                return false;
            }

            // Only SqlCe files reach the COUNT(*) on the Commands table, so a file that opens but
            // lacks that table throws from here instead of returning false.
            if (!string.Equals(filename, FileConstants.FatDbSqlPathAufHdd, StringComparison.OrdinalIgnoreCase))
            {
                if (!string.Equals(Path.GetExtension(filename), ".db2", StringComparison.OrdinalIgnoreCase))
                {
                    using (var command = SqlCeFactory.CreateCommand(connection))
                    {
                        SqlCeFactory.AssignCommandText(command, "SELECT COUNT(*) FROM [Commands]");
                        int number = SqlCeFactory.ExecuteScalar<int>(command);
                    }
                }
            }

            return true;
        }
        #endregion
    }
}
