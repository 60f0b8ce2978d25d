using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using Lanvemex.Components.Data.IO.KnittingElements;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class KnittingElementStoreTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "kedb-" + Guid.NewGuid().ToString("N"));

        public KnittingElementStoreTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        // The store's connection (internal to the library), as the allocation table opens it.
        private static object NewConnection()
        {
            Type type = typeof(IoConstants).Assembly.GetType("Lanvemex.Components.Data.IO.KnittingElements.KedbConnection", true);
            return Activator.CreateInstance(type, new object());
        }

        private static DbConnection Open(object connection, string file)
        {
            connection.GetType().GetProperty("KeDbPath").SetValue(connection, file);
            return (DbConnection)connection.GetType().GetProperty("KeDbConn").GetValue(connection);
        }

        private static void Close(object connection)
        {
            connection.GetType().GetMethod("Dispose").Invoke(connection, null);
        }

        // A SQL Compact store is opened and checked through its command table; a .db2 store is a SQLite file,
        // opened writable.
        [Fact]
        public void TheStoreOpensItsDatabaseFile()
        {
            string sdf = Path.Combine(folder, "Custom.sdf");
            using (var engine = new SqlCeEngine("Data Source=" + sdf))
                engine.CreateDatabase();
            using (var setup = new SqlCeConnection("Data Source=" + sdf))
            {
                setup.Open();
                var command = setup.CreateCommand();
                command.CommandText = "create table [Commands] (id integer)";
                command.ExecuteNonQuery();
            }

            var connection = NewConnection();
            Assert.Equal(ConnectionState.Open, Open(connection, sdf).State);
            DbConnection db2 = Open(connection, Path.Combine(folder, "Custom.db2"));
            Assert.Equal(ConnectionState.Open, db2.State);
            var create = db2.CreateCommand();
            create.CommandText = "create table fat (id integer)";
            create.ExecuteNonQuery();
            Close(connection);
            Assert.Equal(ConnectionState.Closed, db2.State);
        }

        // The store's storage schema loads from the library: the tag context its elements write in, and the
        // filter level under which the table loads the tree on request.
        [Fact]
        public void TheStoreLoadsItsStorageSchema()
        {
            var assembly = typeof(IoConstants).Assembly;
            var schema = (IFatStorageSchema)Activator.CreateInstance(assembly.GetType("Lanvemex.Components.Data.IO.KnittingElements.FatStorageSchema", true));
            Func<string, string, Enum> key = (type, name) => (Enum)Enum.Parse(assembly.GetType("Lanvemex.Components.Data.IO.KnittingElements." + type, true), name);

            Assert.True(schema.LoadLatestSchema());
            Assert.Equal("1.0", schema.SchemaVersion);
            Assert.Equal(1, schema.GetVersion(key("VersionTypes", "FatFormat")));
            Assert.Equal(Convert.ToInt32(key("FilterLevel", "OnRequest")), schema.GetVersion(key("FatParamCode", "FilterLevel")));
        }

        // A store whose file doesn't open leaves no connection behind.
        [Fact]
        public void AStoreThatDoesNotOpenLeavesNoConnection()
        {
            var connection = NewConnection();
            Assert.Null(Open(connection, Path.Combine(folder, "Missing.sdf")));
        }
    }
}
