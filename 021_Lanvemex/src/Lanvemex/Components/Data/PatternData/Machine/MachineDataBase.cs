using System;
using System.Data.SqlServerCe;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    /// <summary>
    /// Holds the connection to the machine database and its open transaction.
    /// </summary>
    public class MachineDataBase : IDisposable
    {
        private System.Data.Common.DbConnection connection;

        public MachineDataBase()
        {
        }

        /// <summary>
        /// Commits the open transaction before closing, so any change made through the connection
        /// is kept on close.
        /// </summary>
        public void Dispose()
        {
            if (this.connection != null)
            {
                DbExec.CommitTransaction(this.connection);
                DbConnection.Close(this.connection);
            }
            this.connection = null;
        }

        //! \brief Opens the database connection and begins a transaction.
        //!
        //! If the database cannot be opened, it is opened once from the data directory and then opened again.
        //!
        public void Open()
        {
            if (this.connection == null)
            {
                try
                {
                    this.connection = DbConnection.New(string.Concat("data source=", LanvemexDataBase.New.FileLanvemexConfig, LanvemexDataBase.New.Password));
                    DbExec.BeginTransaction(this.connection);
                }
                catch (SqlCeException)
                {
                    this.connection = DbConnection.New(string.Concat("data source=|DataDirectory|", LanvemexDataBase.New.FileLanvemexConfig, LanvemexDataBase.New.Password));
                    DbExec.BeginTransaction(this.connection);
                    DbExec.CommitTransaction(this.connection);

                    this.connection = DbConnection.New(string.Concat("data source=", LanvemexDataBase.New.FileLanvemexConfig, LanvemexDataBase.New.Password));
                    DbExec.BeginTransaction(this.connection);
                }
            }
        }

        //! \brief Closes the database connection.
        //!
        public void Close()
        {
            this.Dispose();
            this.connection = null;
        }
    }
}
