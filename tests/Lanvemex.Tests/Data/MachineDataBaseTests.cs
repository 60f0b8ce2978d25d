/*
 * Tests that read machine attributes from a SQL Compact file, LanvemexConfig.sdf, which each test
 * builds in its own temporary folder. The constructor resolves the storage schema through the
 * factory and only then makes that folder current; Dispose clears the SQLite pools and restores
 * the previous folder. Each test creates its tables with CreateDatabase, opens a MachineDataBase,
 * builds internal attribute types by reflection from the database and a model or geometry id, and
 * closes the database. Only then does it check values, Save and Load round trips, and undo through
 * the transaction manager.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;

namespace Lanvemex.Tests.Data
{
    /// <summary>
    /// xUnit makes a new instance for every test, so each test gets a fresh empty folder and the
    /// constructor and Dispose run around each test.
    /// </summary>
    public class MachineDataBaseTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives the GUID as plain hex digits, so every instance has its own folder
        /// name and no two tests share a database file.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "machinedb-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when the field is initialised, before the constructor changes the current
        /// folder, so Dispose can put the previous one back.
        /// </summary>
        private readonly string previousFolder = Environment.CurrentDirectory;

        public MachineDataBaseTests()
        {
            // The folder must exist before it is made current; setting
            // Environment.CurrentDirectory to a missing folder throws.
            Directory.CreateDirectory(folder);
            // The factory loads the library that the binding data names from the current folder (the program's own,
            // where it starts), once: it is loaded before the folder changes.
            DependencyInjectionFactory.GetInstance<IStorageSchema>();
            // From here on the relative file name in CreateDatabase resolves inside this folder.
            // MachineDataBase finds the same file there: the refusal test shows Open failing
            // before the file is created and succeeding after.
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // The connections are pooled by their connection string, which names the file relative to
            // the current folder.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            // The previous folder is restored first, so the folder being deleted is no longer the
            // current one.
            Environment.CurrentDirectory = previousFolder;
            // Recursive delete removes the .sdf file and anything else the test left in the
            // folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Creates an empty SQL Compact database in the current folder and runs the statements on
        /// it in order. Each test calls this helper, or CreateMachines, which calls it, once.
        /// </summary>
        private static void CreateDatabase(params string[] statements)
        {
            // The connection string names the file relative to the current folder, which the
            // constructor has set to the test folder.
            const string file = "Data Source=LanvemexConfig.sdf";
            using (var engine = new SqlCeEngine(file))
                engine.CreateDatabase();
            using (var connection = new SqlCeConnection(file))
            {
                connection.Open();
                // One command object is reused for every statement, and the array order is kept,
                // so a table's create statement must come before its inserts.
                var command = connection.CreateCommand();
                foreach (var statement in statements)
                {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Each row is a raw comma-separated value list in column order: id, dk_nr, type_name, cpu,
        /// sys_count, sys_distance, nb_width, machine_tandem, setup_typ_1, setup_typ_2. Text values
        /// need their own quotes.
        /// </summary>
        private static void CreateMachines(params string[] rows)
        {
            // Concat puts the create statement ahead of every insert built from the rows.
            CreateDatabase(new[] { "create table machine_database (id integer, dk_nr integer, type_name text, cpu text, sys_count integer, "
                                   + "sys_distance real, nb_width real, machine_tandem integer, setup_typ_1 integer, setup_typ_2 integer)" }
                .Concat(rows.Select(row => "insert into machine_database values (" + row + ")")).ToArray());
        }

        // The machine list reads the overedgers of the machine database, named with their DK number.
        [Fact]
        public void TheMachineListReadsTheOveredgersOfTheDatabase()
        {
            // Three machines, of which only the two overedgers are expected in the list; the
            // flatbed row must be left out.
            CreateMachines("4, 12, 'Overedger 7', 'C6', 2, 25.4, 101.5, 1, 0, 1",
                           "5, 7, 'Overedger 9', 'C7', 1, 0, 80, 0, 0, 0",
                           "6, 3, 'Flatbed 3', 'C6', 4, 30, 200, 0, 1, 1");

            var db = new MachineDataBase();
            db.Open();
            // The list is built while the database is open but read after Close, so its items must
            // already hold the row values by then.
            var list = new McDbMcList(db);
            db.Close();

            var machines = list.PossibleDalranixMachines;
            // The list shows each name followed by its DK number. For example, type_name
            // 'Overedger 7' with dk_nr 12 becomes "Overedger 7 - DK 12".
            Assert.Equal(new[] { "Overedger 7 - DK 12", "Overedger 9 - DK 7" }, machines.Select(m => m.TypeName).ToArray());
            // The cast to the concrete item exposes the id, distance and flags. machine_tandem 1
            // reads as Tandem true, and setup_typ_1 0 reads as SetupTyp1 false.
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
            // No database file exists yet, so Open throws. The same object opens normally once the
            // file is created below.
            Assert.Throws<SqlCeException>(() => db.Open());

            CreateMachines("6, 3, 'Flatbed 3', 'C6', 4, 30, 200, 0, 1, 1");
            db.Open();
            // A database whose only machine is a flatbed gives the list no overedger, so its
            // constructor throws.
            Assert.Throws<ArgumentException>(() => new McDbMcList(db));
            db.Close();
        }

        // The machine attribute classes are internal (namespace A) and are used through their public interfaces.
        private static T Read<T>(string name, MachineDataBase db, int modelId)
        {
            // Activator picks the constructor that takes the database and the id. An exception
            // thrown inside it reaches the caller wrapped in TargetInvocationException, which the
            // refusal tests below unwrap.
            return (T)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A." + name, true), db, modelId);
        }

        // A machine model's needle bed and servo configuration are read from its row of the machine database.
        [Fact]
        public void TheNeedleBedAndServoOfAMachineModelAreReadFromTheDatabase()
        {
            // Model 4 has a row with different values, so reading model 3 must select by
            // machineModelID. Integer flags 1 and 0 are expected back as true and false.
            CreateDatabase(
                "create table needleBedConfig (machineModelID integer, count integer, width real, isAdditionalBedDivisible integer, "
                + "isHoldingDownSinkerAvailable integer, isHoldingDownSinkerToControl integer, pscType integer, maxRackFront real, maxRackRear real, "
                + "maxRackAdditionalBedFront real, maxRackAdditionalBedRear real, sysMiddleRackingType integer, sysMiddleRackingMinDistance real, "
                + "hasRRTransferRacking integer)",
                "insert into needleBedConfig values (3, 2, 101.5, 1, 0, 1, 4, 2.5, 3.5, 0, 0, 2, 12.25, 1)",
                "insert into needleBedConfig values (4, 4, 80, 0, 1, 0, 1, 1, 1, 1, 1, 0, 0, 0)",
                "create table servoConfig (machineModelID integer, RampLengthStart real, RampLengthStopp real, VRef real, VFactor real, "
                + "DistanceRotationFactor real, rampType integer, type integer, fastTurningBack integer, sWEndSwitchLeft integer, sWEndSwitchRight integer)",
                "insert into servoConfig values (3, 10.5, 11.5, 0.75, 1.25, 3.5, 2, 1, 1, -40, 1300)");

            var db = new MachineDataBase();
            db.Open();
            var needleBed = Read<IMcAttribNeedleBed>("McNeedleBed", db, 3);
            var servo = Read<IMcAttribServo>("McServo", db, 3);
            db.Close();

            // Reading model 3: count 2, width 101.5, isAdditionalBedDivisible 1 as true and
            // isHoldingDownSinkerAvailable 0 as false.
            Assert.Equal(2, needleBed.Count);
            Assert.Equal(101.5, needleBed.Width);
            Assert.True(needleBed.IsAdditionalBedDivisible);
            Assert.False(needleBed.IsHoldingDownSinkerAvailable);
            Assert.Equal(4, needleBed.PscType);
            Assert.Equal(3.5, needleBed.MaxRackRear);
            Assert.Equal(2, needleBed.SysMiddleRackingType);
            Assert.Equal(12.25, needleBed.SysMiddleRackingMinDistance);
            Assert.True(needleBed.HasRRTransferRacking);
            Assert.Equal(10.5, servo.RampLengthStart);
            Assert.Equal(1.25, servo.VFactor);
            Assert.Equal(2, servo.RampType);
            // The left end switch is stored as -40, so signed values must come through unchanged.
            Assert.Equal(-40, servo.SWEndSwitchLeft);
            Assert.Equal(1300, servo.SWEndSwitchRight);
        }

        /// <summary>
        /// Used only by the plush test: a plush row for model 3 with availability 1, plus one row
        /// of the knitting system availability table.
        /// </summary>
        private static readonly string[] Plush =
        {
            "create table plush (machineModelID integer, availability integer, needleBedConditionForStandardSystemFxedPlushIndex integer, "
            + "needleBedConditionForTandemSystemFxedPlushIndex integer)",
            "insert into plush values (3, 1, 1, 2)",
            "create table knittingSystemPlushesAvailability (needleBedConditionDeviceConditionIndex integer, knittingSystemIndex1 integer, "
            + "knittingSystemIndex2 integer)",
            "insert into knittingSystemPlushesAvailability values (1, 1, 2)"
        };

        // Plush switched off on a machine model that has it is saved switched off and loaded back so.
        [Fact]
        public void ADisabledPlushIsLoadedBackDisabled()
        {
            CreateDatabase(Plush);
            // Save needs a loaded schema to write its element, so the latest one is loaded first.
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());

            var db = new MachineDataBase();
            db.Open();
            var plush = Read<IMcAttribPlush>("McPlush", db, 3);
            // A second, independent object for the same model; after Load its state can come only
            // from the saved element.
            var reloaded = Read<IMcAttribPlush>("McPlush", db, 3);
            db.Close();

            plush.IsEnabled = false;
            // Save writes into the given element and returns something that Load accepts. Load
            // returns true, and the flag switched off on the first object arrives switched off on
            // the second.
            Assert.True(reloaded.Load(plush.Save(schema, new XElement("Plush"))));
            Assert.False(reloaded.IsEnabled);
        }

        // A model with no row, or with more than one, is refused.
        [Fact]
        public void AModelWithoutOrWithSeveralRowsIsRefused()
        {
            // Model 5 has two servo rows and model 3 has none, covering both ways a model can fail
            // to have exactly one row.
            CreateDatabase(
                "create table servoConfig (machineModelID integer, RampLengthStart real, RampLengthStopp real, VRef real, VFactor real, "
                + "DistanceRotationFactor real, rampType integer, type integer, fastTurningBack integer, sWEndSwitchLeft integer, sWEndSwitchRight integer)",
                "insert into servoConfig values (5, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0)",
                "insert into servoConfig values (5, 2, 2, 2, 2, 2, 0, 0, 0, 0, 0)");

            var db = new MachineDataBase();
            db.Open();
            // The constructor's ArgumentException arrives wrapped by reflection, so its inner
            // exception is checked below.
            var missing = Assert.Throws<TargetInvocationException>(() => Read<IMcAttribServo>("McServo", db, 3));
            var twice = Assert.Throws<TargetInvocationException>(() => Read<IMcAttribServo>("McServo", db, 5));
            db.Close();

            Assert.IsType<ArgumentException>(missing.InnerException);
            Assert.IsType<ArgumentException>(twice.InnerException);
        }

        // The supported yarn carrier of a machine geometry is read from the machine database and decides the intarsia
        // drive: an autarkic carrier gives the autarkic drive as the database's own (not saved), another one a mechanic
        // drive, which is saved and loaded back; a changed drive is undone.
        [Fact]
        public void TheSupportedYarnCarrierDecidesTheDriveAndOnlyAChosenDriveIsSaved()
        {
            // The column list for SupportedYcType, kept apart so the create statement stays
            // readable.
            const string type = "(_id integer, Width real, MinWidth real, MaxWidth real, OverRunPathStraight real, OverRunPathSwivel real, "
                                + "WidthOffset real, WidthOffsetNegativ real, WidthOffsetLR real, EngagingWidth integer, EngagingWidthMin integer, "
                                + "EngagingWidthMax integer, BoltDropWidth integer, RequiredYcDrive integer, Comment text, SwivelArea real, "
                                + "SwivelAreaOffsetKnit real, SwivelAreaOffsetSplit real, AutarkicMovementsPossible integer)";
            // Geometry 1 maps to carrier 81 and geometry 2 maps to carrier 21. The two carrier
            // rows differ in RequiredYcDrive (1 against 0), in AutarkicMovementsPossible and in
            // Comment. The test expects 81 to read as an autarkic carrier and 21 to offer
            // Intarsia1.
            CreateDatabase(
                "create table McAttribSupportedYc (MachineGeometryID integer, SupportedYc_Id integer)",
                "insert into McAttribSupportedYc values (1, 81)",
                "insert into McAttribSupportedYc values (2, 21)",
                "create table SupportedYcProperties (_id integer)",
                "insert into SupportedYcProperties values (81)",
                "insert into SupportedYcProperties values (21)",
                "create table SupportedYcType " + type,
                "insert into SupportedYcType values (81, 12.5, 10, 15, 1, 2, 0, 0, 0, 4, 2, 6, 3, 1, 'autarkic', 0, 0, 0, 1)",
                "insert into SupportedYcType values (21, 9, 8, 10, 1, 2, 0, 0, 0, 4, 2, 6, 3, 0, 'intarsia', 0, 0, 0, 0)");
            // The type is internal, so it is fetched by its full name. Passing true makes GetType
            // throw if the name is not found, instead of returning null.
            Type supportedYc = typeof(FileReport).Assembly.GetType("Lanvemex.Components.Data.PatternData.Machine.McAttribSupportedYc", true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // Clears what the manager holds, so the Undo at the end reaches only the steps
            // recorded in this test.
            manager.Reset();

            var db = new MachineDataBase();
            db.Open();
            var autarkic = (IMcAttribSupportedYc)Activator.CreateInstance(supportedYc, db, 1);
            var intarsia = (IMcAttribSupportedYc)Activator.CreateInstance(supportedYc, db, 2);
            db.Close();

            var carrier = Assert.Single(autarkic.PossibleYcTypes);
            Assert.Equal(YcType.Autarkic, carrier.YcType);
            Assert.Equal(12.5, carrier.Width);
            Assert.Equal("autarkic", carrier.Comment);
            Assert.True(carrier.AutarkicMovementsPossible);
            Assert.True(autarkic.IsYcTypeAutarc);
            Assert.Equal(IntarsiaYarnCarrierDriveType.AutarcDrive, autarkic.IntarsiaYarnCarrierDriveType);
            // The autarkic geometry keeps the drive that the database gives it, and Save returns
            // null: nothing is written for it.
            Assert.Null(autarkic.Save(schema, new XElement("SupportedYc")));
            Assert.True(intarsia.YcTypeOption(YcType.Intarsia1));
            Assert.Equal(IntarsiaYarnCarrierDriveType.Mechanic, intarsia.IntarsiaYarnCarrierDriveType);
            XElement saved = intarsia.Save(schema, new XElement("SupportedYc"));
            // The chosen drive is stored by its enum name in the attribute "a0".
            Assert.Equal("Mechanic", (string)saved.Attribute("a0"));
            // Built with the parameterless constructor, with no database, so the drive it reports
            // after Load comes from the saved element alone.
            var loaded = (IMcAttribSupportedYc)Activator.CreateInstance(supportedYc);
            Assert.True(loaded.Load(saved));
            Assert.Equal(IntarsiaYarnCarrierDriveType.Mechanic, loaded.IntarsiaYarnCarrierDriveType);

            // choosing the drive it has is a step too (the first: the manager undoes nothing while it holds one)
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
                autarkic.IntarsiaYarnCarrierDriveType = IntarsiaYarnCarrierDriveType.AutarcDrive;
            // The second unit records the switch to the swivel drive; Undo is expected to revert
            // only this one.
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
                autarkic.IntarsiaYarnCarrierDriveType = IntarsiaYarnCarrierDriveType.SwivelAutarcDrive;
            // The drive now differs from the database's own, so Save returns an element carrying
            // the new name.
            Assert.Equal("SwivelAutarcDrive", (string)autarkic.Save(schema, new XElement("SupportedYc")).Attribute("a0"));
            manager.Undo();
            // After one Undo the drive is back at the autarkic drive set in the first unit.
            Assert.Equal(IntarsiaYarnCarrierDriveType.AutarcDrive, autarkic.IntarsiaYarnCarrierDriveType);
        }

        // The system function combinations of a machine geometry are read from the machine database (the KC and AS
        // entries left out): a set of functions is possible when one combination holds them all.
        [Fact]
        public void ASetOfSystemFunctionsIsPossibleWhenOneCombinationOfTheGeometryHoldsIt()
        {
            // Builds a row of combination 5 with the middle column SysFunc1 left 0. Combination 5
            // belongs to geometry 3 through McAttribSysFuncCombination.
            Func<SysFunction, SysFunction, string> row = (first, third) => "insert into McAttribSysFuncComb values (5, " + (int)first + ", 0, " + (int)third + ")";
            CreateDatabase(
                "create table McAttribSysFuncCombination (_id integer, MachineGeometry_Id integer)",
                "insert into McAttribSysFuncCombination values (5, 3)",
                "create table McAttribSysFuncComb (_id integer, SysFunc0 integer, SysFunc1 integer, SysFunc2 integer)",
                row(SysFunction.Tuck, SysFunction.Stitch),
                row(SysFunction.KC, SysFunction.ShortTuck));

            var db = new MachineDataBase();
            db.Open();
            var functions = (IMcAttribSystemFunction)Activator.CreateInstance(
                typeof(FileReport).Assembly.GetType("Lanvemex.Components.Data.PatternData.Machine.McAttribSystemFunction", true), db, 3);
            db.Close();

            // The check takes a read-only collection, so each test set is wrapped with
            // Array.AsReadOnly.
            Func<SysFunction[], bool> possible = set => functions.CheckSysFktKomb(Array.AsReadOnly(set));
            // Both functions sit in the first row, stored as Tuck then Stitch. Asking in the other
            // order still passes, so the order of the set does not matter.
            Assert.True(possible(new[] { SysFunction.Stitch, SysFunction.Tuck }));
            // ShortTuck is in the second row, and the KC beside it there does not stop the row
            // from matching ShortTuck alone.
            Assert.True(possible(new[] { SysFunction.ShortTuck }));
            // Tuck is only in the first row and ShortTuck only in the second; no single row holds
            // both, so the set is refused.
            Assert.False(possible(new[] { SysFunction.Tuck, SysFunction.ShortTuck }));
            // KC is stored in the second row but is still refused.
            Assert.False(possible(new[] { SysFunction.KC }));
        }

        // A function in the middle column of a combination belongs to it as well.
        [Fact]
        public void TheMiddleColumnOfASystemFunctionCombinationIsRead()
        {
            // Only the middle column SysFunc1 holds Stitch, so the check passes only if that
            // column is read.
            CreateDatabase(
                "create table McAttribSysFuncCombination (_id integer, MachineGeometry_Id integer)",
                "insert into McAttribSysFuncCombination values (5, 3)",
                "create table McAttribSysFuncComb (_id integer, SysFunc0 integer, SysFunc1 integer, SysFunc2 integer)",
                "insert into McAttribSysFuncComb values (5, " + (int)SysFunction.Tuck + ", " + (int)SysFunction.Stitch + ", 0)");

            var db = new MachineDataBase();
            db.Open();
            var functions = (IMcAttribSystemFunction)Activator.CreateInstance(
                typeof(FileReport).Assembly.GetType("Lanvemex.Components.Data.PatternData.Machine.McAttribSystemFunction", true), db, 3);
            db.Close();

            Assert.True(functions.CheckSysFktKomb(Array.AsReadOnly(new[] { SysFunction.Tuck, SysFunction.Stitch })));
        }

        private static T ReadMachineAttribute<T>(string name, MachineDataBase db, int modelId)
        {
            // Like Read, but for internal types in the Machine namespace instead of namespace A.
            return (T)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("Lanvemex.Components.Data.PatternData.Machine." + name, true), db, modelId);
        }

        // A machine model's auxiliary and band take-down are read from its row of the machine models: the auxiliary
        // one is enabled where the model has one, the band one where it is available; a switched setting is saved
        // and loaded back, and a model with no row is refused.
        [Fact]
        public void TheTakeDownsOfAMachineModelAreReadFromTheDatabase()
        {
            // Model 3 has aux type 2 with the pressure option and band type 5 marked unavailable.
            // Model 4 has aux type 4 without pressure and an available band take-down of type 1.
            CreateDatabase(
                "create table Machines (MachineModelId integer, AuxTakeDownType integer, AuxTakeDownHasPressureOption integer, "
                + "BandTakeDownType integer, BandTakeDownAvailable integer)",
                "insert into Machines values (3, 2, 1, 5, 0)",
                "insert into Machines values (4, 4, 0, 1, 1)");
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            DependencyInjectionFactory.GetInstance<ITransactionManager>().Reset();

            var db = new MachineDataBase();
            db.Open();
            var aux = ReadMachineAttribute<IMcAttribAuxTakeDown>("McAttribAuxTakeDown", db, 3);
            var band = ReadMachineAttribute<IMcAttribBandTakeDown>("McAttribBandTakeDown", db, 3);
            var noAux = ReadMachineAttribute<IMcAttribAuxTakeDown>("McAttribAuxTakeDown", db, 4);
            var reloaded = ReadMachineAttribute<IMcAttribAuxTakeDown>("McAttribAuxTakeDown", db, 3);
            // No row exists for model 9, so the constructor refuses; its ArgumentException is
            // checked after Close.
            var missing = Assert.Throws<TargetInvocationException>(() => ReadMachineAttribute<IMcAttribAuxTakeDown>("McAttribAuxTakeDown", db, 9));
            db.Close();

            // Aux type 2 in the table comes back as AuxTakeDownType.id2, enabled and with the
            // pressure option.
            Assert.Equal(AuxTakeDownType.id2, aux.TypeId);
            Assert.True(aux.HasTakeDownPressureOption);
            Assert.True(aux.IsEnabled);
            // The band type number is kept as 5 even though BandTakeDownAvailable is 0; that 0
            // also keeps the band take-down disabled.
            Assert.Equal(5, band.TypeId);
            Assert.False(band.IsAvailable);
            Assert.False(band.IsEnabled);
            Assert.False(noAux.IsEnabled);
            // For model 4, setting the aux take-down to enabled has no effect, as the next
            // assertion shows.
            noAux.IsEnabled = true;
            Assert.False(noAux.IsEnabled);
            Assert.IsType<ArgumentException>(missing.InnerException);

            // An aux take-down left as the database set it saves nothing. Only after it is
            // switched off does Save return an element, which the fresh object loads as disabled.
            Assert.Null(aux.Save(schema, new XElement("AuxTakeDown")));
            aux.IsEnabled = false;
            Assert.True(reloaded.Load(aux.Save(schema, new XElement("AuxTakeDown"))));
            Assert.False(reloaded.IsEnabled);
        }
    }
}
