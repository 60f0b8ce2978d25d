// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe): the engine that creates a database
// file and the connection to it hand their work on to SQLite (Microsoft.Data.Sqlite). The connection
// string keeps the SQL Compact form ("Data Source=file;Password=..."); only the file is handed on, as
// this SQLite has no encryption. As with SQL Compact, a connection opens only a file that exists.
// Commands hand SQL Compact's binary literals on in SQLite's form.
using System;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>An error the database engine reports.</summary>
	public class SqlCeException : DbException
	{
		public SqlCeException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}

	/// <summary>A connection to a database file.</summary>
	public sealed class SqlCeConnection : SqliteConnection
	{
		public SqlCeConnection(string connectionString)
			: base(ToSqlite(connectionString))
		{
		}

		public override void Open()
		{
			try
			{
				base.Open();
			}
			catch (SqliteException exception)
			{
				throw new SqlCeException(exception.Message, exception);
			}
		}

		public override SqliteCommand CreateCommand()
		{
			return new SqlCeCommand { Connection = this, Transaction = Transaction };
		}

		/// <summary>The SQLite connection string for the file named in a SQL Compact one.</summary>
		internal static string ToSqlite(string connectionString, SqliteOpenMode mode = SqliteOpenMode.ReadWrite)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			return new SqliteConnectionStringBuilder { DataSource = (string)builder["Data Source"], Mode = mode }.ToString();
		}
	}

	/// <summary>A command: SQL Compact's binary literals (0x0A1F) are handed on in SQLite's form (X'0A1F').</summary>
	public sealed class SqlCeCommand : SqliteCommand
	{
		public override string CommandText
		{
			get { return base.CommandText; }
			set { base.CommandText = value == null ? null : Text.RegularExpressions.Regex.Replace(value, @"\b0x([0-9A-Fa-f]*)(?![0-9A-Za-z_])", "X'$1'"); }
		}
	}

	/// <summary>The database engine: creates the database file a connection string names.</summary>
	public sealed class SqlCeEngine : IDisposable
	{
		private readonly string connectionString;

		public SqlCeEngine(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>Creates the database file; fails when the file exists already.</summary>
		public void CreateDatabase()
		{
			var sqlite = new SqliteConnectionStringBuilder(SqlCeConnection.ToSqlite(connectionString, SqliteOpenMode.ReadWriteCreate));
			if (IO.File.Exists(sqlite.DataSource))
			{
				throw new SqlCeException("The database file already exists: " + sqlite.DataSource, null);
			}
			using (var connection = new SqliteConnection(sqlite.ToString()))
			{
				connection.Open();
			}
		}

		public void Dispose()
		{
		}
	}
}
