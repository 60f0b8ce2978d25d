using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using Lanvemex.Components.Utility;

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

        /// <summary>
        /// Runs a query in the open transaction and reads its rows. Each column is stored under
        /// every type its callers read it as: as text, and a whole number also as an integer, a flag
        /// (non-zero) and a number; a null column is flagged and stored as null text.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>The rows read.</returns>
        public IEnumerable<DatabaseRecord> Execute(string query)
        {
            var records = new List<DatabaseRecord>();
            using (var command = this.connection.CreateCommand())
            {
                command.CommandText = query;
                command.Transaction = DbExec.Transaction(this.connection);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var record = new DatabaseRecord();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string name = reader.GetName(i);
                            object value = reader.GetValue(i);
                            record.IsNull(name, value == DBNull.Value);
                            if (value == DBNull.Value)
                            {
                                record.Add(name, null);
                                continue;
                            }
                            record.Add(name, Convert.ToString(value, CultureInfo.InvariantCulture));
                            if (value is bool)
                            {
                                record.Add(name, (bool)value);
                                record.Add(name, (bool)value ? 1 : 0);
                            }
                            else if (value is long || value is int || value is short || value is byte)
                            {
                                long number = Convert.ToInt64(value);
                                record.Add(name, (int)number);
                                record.Add(name, number != 0);
                                record.Add(name, number);
                            }
                            else if (value is double || value is float || value is decimal)
                            {
                                record.Add(name, Convert.ToDouble(value, CultureInfo.InvariantCulture));
                            }
                        }
                        records.Add(record);
                    }
                }
            }
            return records;
        }

        /// <summary>
        /// Reads the rows of one table: the query names the table and the condition that selects
        /// its rows ("TABLE WHERE ...").
        /// </summary>
        public IEnumerable<DatabaseRecord> QuerySingleTable(string tableAndCondition)
        {
            return this.Execute("SELECT * FROM " + tableAndCondition);
        }

        /// <summary>
        /// Reads the rows of the machine models that meet the condition (Lang.Machine's filters):
        /// the machine models table, one row per model.
        /// </summary>
        public IEnumerable<DatabaseRecord> GetMachinesWhere(string condition)
        {
            return this.QuerySingleTable("Machines WHERE " + condition);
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
