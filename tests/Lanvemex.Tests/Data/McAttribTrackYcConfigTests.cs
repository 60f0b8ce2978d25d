/*
 * Builds a temp machine database with a track yarn carrier configuration, a list of two
 * configuration ids, their per-track systems and availability rows, and reads it through the
 * internal McAttribTrackYcConfig type. The reader is created by reflection for id 5. One test
 * traces the lookups from the configuration row down to the track lists. The other checks that
 * Save writes nothing until a configuration is chosen, and that a chosen id survives a save and a
 * load into a second reader.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;

namespace Lanvemex.Tests.Data
{
    // The machine's track yarn carrier configuration (internal) read from the machine database; the client's choice of
    // configuration saved and loaded back.
    public class McAttribTrackYcConfigTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own instance and so its own folder and database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "trackyc-" + Guid.NewGuid().ToString("N"));
        private readonly string previousFolder = Environment.CurrentDirectory;
        private readonly MachineDataBase db;
        private readonly IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();

        public McAttribTrackYcConfigTests()
        {
            Directory.CreateDirectory(folder);
            // The relative Data Source below resolves against this folder.
            Environment.CurrentDirectory = folder;
            const string file = "Data Source=LanvemexConfig.sdf";
            using (var engine = new SqlCeEngine(file))
                engine.CreateDatabase();
            using (var connection = new SqlCeConnection(file))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Configuration 5 points at list 30, which names configs 101 and 102; the YcTypes
                // columns of a system row hold ids into MachTrackYcSystemAvailability, where id 7
                // gives track 1 and id 8 gives tracks 2 and 3.
                foreach (var statement in new[]
                {
                    "create table MachTrackYcConfig (Id integer, MachCountTracks integer, MachCountYcSystem integer, MachCountYcTracks integer, MachCountYcTrackInMps integer, MachCountYcTrackInClampDirection integer, MachTrackYcConfigListId integer)",
                    "insert into MachTrackYcConfig values (5, 4, 16, 8, 2, 1, 30)",
                    "create table MachTrackYcConfigList (MachTrackYcConfigListTableId integer, TrackYcConfigId integer)",
                    "insert into MachTrackYcConfigList values (30, 101)",
                    "insert into MachTrackYcConfigList values (30, 102)",
                    "create table MachTrackYcConfigSystem (MachTrackYcConfigTableId integer, Track integer, YcCount integer, YcTypesLeftLeftCount integer, YcTypesLeftCount integer, YcTypesRightCount integer, YcTypesRightRightCount integer)",
                    "insert into MachTrackYcConfigSystem values (101, 1, 4, 7, 8, 8, 7)",
                    "insert into MachTrackYcConfigSystem values (102, 2, 2, 7, 7, 7, 7)",
                    "create table MachTrackYcSystemAvailability (MachTrackYcSystemTableId integer, Track integer)",
                    "insert into MachTrackYcSystemAvailability values (7, 1)",
                    "insert into MachTrackYcSystemAvailability values (8, 2)",
                    "insert into MachTrackYcSystemAvailability values (8, 3)",
                })
                {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
            db = new MachineDataBase();
            db.Open();
        }

        /// <summary>
        /// The database is closed and pools cleared before the folder is deleted, since open files
        /// block Directory.Delete.
        /// </summary>
        public void Dispose()
        {
            db.Close();
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        private IMcAttribTrackYcConfig Read()
        {
            Type type = typeof(FileReport).Assembly.GetType("Lanvemex.Components.Native.Vision.McAttribTrackYcConfig", true);
            // The second constructor argument is the id of the MachTrackYcConfig row to read, 5
            // here.
            return (IMcAttribTrackYcConfig)Activator.CreateInstance(type, db, 5);
        }

        [Fact]
        public void TheConfigurationsAndTheTracksOfTheirSystemsAreRead()
        {
            IMcAttribTrackYcConfig config = Read();

            Assert.Equal(4, config.TrackCount);
            Assert.Equal(16, config.YcCountPerSystem);
            Assert.Equal(new[] { 101, 102 }, config.ConfigIds);
            // With no choice made, the used id is the first listed one, 101.
            Assert.Equal(101, config.UsedConfigId);
            IMcAttribTrackYcConfigItem item = config.GetTrackYcConfig(101).Single();
            // Config 101 stores 8 as its left value and 7 as its left-left value; following them
            // through the availability table gives tracks 2 and 3, and track 1.
            Assert.Equal(new[] { 2, 3 }, item.YcTypesL);
            Assert.Equal(new[] { 1 }, item.YcTypesLL);
        }

        [Fact]
        public void OnlyAChosenConfigurationIsSavedAndItIsLoadedBack()
        {
            // Only this test saves, so only it needs the schema loaded.
            Assert.True(schema.LoadLatestSchema());
            IMcAttribTrackYcConfig config = Read();
            // Null means nothing is written while the configuration in use is still the one read
            // from the database.
            Assert.Null(config.Save(schema, new XElement("TrackYcConfig")));

            config.UsedConfigId = 102;
            XElement node = config.Save(schema, new XElement("TrackYcConfig"));

            IMcAttribTrackYcConfig loaded = Read();
            Assert.True(loaded.Load(XElement.Parse(node.ToString())));
            Assert.Equal(102, loaded.UsedConfigId);
        }
    }
}
