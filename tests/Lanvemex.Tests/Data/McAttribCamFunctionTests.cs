/*
 * Tests the internal cam function class against a throwaway SQL Server Compact database created in
 * a temporary working folder, holding two McAttribCamFunction rows for socket 5 (systems 1 and 2)
 * and none for socket 6. Each test reaches the class by reflection, either over the database and a
 * socket or without rows. It reads, changes, saves and loads functions, then checks undo and redo
 * through the transaction manager. The constructor sets up the folder, schema and database before
 * any test runs, and Dispose closes the database and removes the folder.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;
using static Lanvemex.Components.Data.PatternData.State.IControlDataEnums;
using NeedleBed = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed;

namespace Lanvemex.Tests.Data
{
    // The machine's cam functions (A's McAttribCamFunction, internal) read per system, needle bed and carriage direction
    // from the machine database; a client's change undone, and saved and loaded back onto the same rows.
    public class McAttribCamFunctionTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance, so no test sees another test's database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "camfunc-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the working directory back.
        /// </summary>
        private readonly string previousFolder = Environment.CurrentDirectory;
        private readonly MachineDataBase db;
        /// <summary>
        /// Loaded in the constructor and handed to every Save call.
        /// </summary>
        private readonly IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();

        public McAttribCamFunctionTests()
        {
            Directory.CreateDirectory(folder);
            // The data source below is relative, so the file is created in the temporary folder.
            Environment.CurrentDirectory = folder;
            Assert.True(schema.LoadLatestSchema());
            const string file = "Data Source=LanvemexConfig.sdf";
            using (var engine = new SqlCeEngine(file))
                engine.CreateDatabase();
            using (var connection = new SqlCeConnection(file))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // Socket 5 gets rows for systems 1 and 2 only, so system 3 has no cam functions
                // and socket 6 has no rows at all.
                foreach (var statement in new[]
                {
                    "create table McAttribCamFunction (SocketNumber integer, SystemNumber integer, NeedleBed integer, LeftDirValidMask integer, RightDirValidMask integer)",
                    "insert into McAttribCamFunction values (5, 1, 1, 7, 1)",
                    "insert into McAttribCamFunction values (5, 2, 2, 14, 3)",
                })
                {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
            // Opened only after the table is filled and the setup connection is disposed.
            db = new MachineDataBase();
            db.Open();
        }

        public void Dispose()
        {
            db.Close();
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // The working directory is moved back out of the folder before the folder is deleted.
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        private IMcAttribCamFunction Read(int socket)
        {
            // Passing true makes a type name that doesn't resolve fail the test here rather than
            // as a null later.
            Type type = typeof(FileReport).Assembly.GetType("A.McAttribCamFunction", true);
            return (IMcAttribCamFunction)Activator.CreateInstance(type, db, socket, null);
        }

        [Fact]
        public void TheCamFunctionsAreReadAndAChangeIsSavedAndLoadedBack()
        {
            IMcAttribCamFunction camFunctions = Read(5);
            Assert.Equal(new[] { SysFunction.Stitch }, camFunctions.ValidCamFunctions(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.LeftToRight).ToArray());
            Assert.Equal(new[] { SysFunction.Tuck }, camFunctions.PossibleCamFunctions(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.RightToLeft).ToArray());
            Assert.True(camFunctions.HasCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.LeftToRight, SysFunction.LoopSinking));
            // No row exists for system 3.
            Assert.False(camFunctions.HasCamFunctions(KnittingSystem.S3));

            // A stitch function past the stored ones (Stitch4) is never taken.
            camFunctions.SetCamFunction(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.RightToLeft, new[] { SysFunction.ShortStich, SysFunction.Stitch4 });
            camFunctions.RemoveCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.LeftToRight, SysFunction.LoopSinking);

            // The saved node is parsed again from its text, so the load sees only what the XML
            // holds.
            XElement node = camFunctions.Save(schema, new XElement("CamFunction"));
            IMcAttribCamFunction loaded = Read(5);
            Assert.True(loaded.Load(XElement.Parse(node.ToString())));
            Assert.True(loaded.HasCamFunction(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.RightToLeft, SysFunction.ShortStich));
            Assert.False(loaded.HasCamFunction(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.RightToLeft, SysFunction.Stitch4));
            Assert.False(loaded.HasCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.LeftToRight, SysFunction.LoopSinking));
            // A function untouched by the changes still holds after the load, so the load goes
            // onto the same rows.
            Assert.True(loaded.HasCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.RightToLeft, SysFunction.GiveToBackNeedleBed));
        }

        // Undo finds system, bed and direction again from the key the change was recorded under.
        [Fact]
        public void AnAddedCamFunctionIsUndone()
        {
            IMcAttribCamFunction camFunctions = Read(5);
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // Clears any earlier steps, so Undo below acts on this test's last unit only.
            manager.Reset();
            using (new TransactionUnit(TransactionId.Table_ItemAdd))
                camFunctions.SetCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.RightToLeft, SysFunction.ShortTuck);
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
                camFunctions.SetCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.RightToLeft, SysFunction.Tuck);
            Assert.True(camFunctions.HasCamFunction(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.RightToLeft, SysFunction.Tuck));

            // Reverts only the second unit: Tuck is taken back, but ShortTuck from the first unit
            // stays.
            manager.Undo();
            Assert.Equal(new[] { SysFunction.GiveToBackNeedleBed, SysFunction.ShortTuck }, camFunctions.PossibleCamFunctions(KnittingSystem.S2, NeedleBed.Back, CarriageDirection.RightToLeft).ToArray());
        }

        // A cam function set on cam functions without rows, undone and redone, still counts as a change and is saved.
        [Fact]
        public void ARedoneCamFunctionIsSaved()
        {
            // Built without database or socket, so this instance starts with no rows.
            var camFunctions = (IMcAttribCamFunction)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A.McAttribCamFunction", true));
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            manager.Reset();
            using (new TransactionUnit(TransactionId.Table_ItemAdd))
                Read(5).SetCamFunction(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.LeftToRight, SysFunction.Tuck);
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
                camFunctions.SetCamFunction(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.LeftToRight, SysFunction.Tuck);
            manager.Undo();
            // Redo reapplies the second unit to the rowless instance.
            manager.Redo();

            Assert.True(camFunctions.HasCamFunction(KnittingSystem.S1, NeedleBed.Front, CarriageDirection.LeftToRight, SysFunction.Tuck));
            // A non-null node means the redone function counts as a change.
            Assert.NotNull(camFunctions.Save(schema, new XElement("CamFunction")));
        }

        [Fact]
        public void ASocketWithoutRowsIsRefused()
        {
            // Activator wraps a constructor's exception in TargetInvocationException; socket 6 has
            // no rows.
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => Read(6));
            Assert.IsType<ArgumentException>(error.InnerException);
        }
    }
}
