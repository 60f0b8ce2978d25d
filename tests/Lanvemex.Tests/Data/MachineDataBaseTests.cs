using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class MachineDataBaseTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "machinedb-" + Guid.NewGuid().ToString("N"));
        private readonly string previousFolder = Environment.CurrentDirectory;

        public MachineDataBaseTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The connections are pooled by their connection string, which names the file relative to
            // the current folder.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        private static void CreateMachines(params string[] rows)
        {
            const string file = "Data Source=LanvemexConfig.sdf";
            using (var engine = new SqlCeEngine(file))
                engine.CreateDatabase();
            using (var connection = new SqlCeConnection(file))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "create table machine_database (id integer, dk_nr integer, type_name text, cpu text, sys_count integer, "
                                      + "sys_distance real, nb_width real, machine_tandem integer, setup_typ_1 integer, setup_typ_2 integer)";
                command.ExecuteNonQuery();
                foreach (var row in rows)
                {
                    command.CommandText = "insert into machine_database values (" + row + ")";
                    command.ExecuteNonQuery();
                }
            }
        }

        // The machine list reads the overedgers of the machine database, named with their DK number.
        [Fact]
        public void TheMachineListReadsTheOveredgersOfTheDatabase()
        {
            CreateMachines("4, 12, 'Overedger 7', 'C6', 2, 25.4, 101.5, 1, 0, 1",
                           "5, 7, 'Overedger 9', 'C7', 1, 0, 80, 0, 0, 0",
                           "6, 3, 'Flatbed 3', 'C6', 4, 30, 200, 0, 1, 1");

            var db = new MachineDataBase();
            db.Open();
            var list = new McDbMcList(db);
            db.Close();

            var machines = list.PossibleDalranixMachines;
            Assert.Equal(new[] { "Overedger 7 - DK 12", "Overedger 9 - DK 7" }, machines.Select(m => m.TypeName).ToArray());
            var first = (McDbMcListItem)machines[0];
            Assert.Equal(4, first.DalranixMachineID);
            Assert.Equal(25.4, first.SysDistance);
            Assert.True(first.Tandem);
            Assert.False(first.SetupTyp1);
        }

        // Without an overedger the list refuses, and without the database file opening fails.
        [Fact]
        public void TheMachineListRefusesWithoutOveredgersOrDatabase()
        {
            var db = new MachineDataBase();
            Assert.Throws<SqlCeException>(() => db.Open());

            CreateMachines("6, 3, 'Flatbed 3', 'C6', 4, 30, 200, 0, 1, 1");
            db.Open();
            Assert.Throws<ArgumentException>(() => new McDbMcList(db));
            db.Close();
        }
    }
}
