/*
 * Builds a small machine database in a temporary folder for each test, reads internal machine
 * attribute classes from it by reflection, and checks what they read and what they refuse. It also
 * checks how changes are saved, loaded back and undone. The constructor loads the latest storage
 * schema before switching the current folder to the temporary one, where the database file is
 * created by a relative name. Dispose closes any open database, clears pooled connections,
 * restores the folder and deletes it. SavedAndLoaded saves an attribute to XML, reparses the text
 * and loads it into a freshly read attribute, so only values that survive serialisation count.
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

namespace Lanvemex.Tests.Data
{
    // Vision's machine attributes (internal) read a machine's rows from the machine database, and save only what the
    // client changed; a saved change is loaded back into attributes read from the same rows.
    public class MachineAttributesTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test instance's folder apart from any other run.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mcattrib-" + Guid.NewGuid().ToString("N"));
        private readonly string previousFolder = Environment.CurrentDirectory;
        /// <summary>
        /// Loaded once per instance and passed to every attribute's Save.
        /// </summary>
        private readonly IStorageSchema schema;
        /// <summary>
        /// Set by CreateDatabase and left open for the whole test; it stays null in a test that
        /// never builds a database, which is why Dispose uses ?. before Close.
        /// </summary>
        private MachineDataBase db;

        public MachineAttributesTests()
        {
            Directory.CreateDirectory(folder);
            schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            // The schema is resolved and loaded while the current folder is still the program's
            // own, before it moves to the empty temporary folder.
            Assert.True(schema.LoadLatestSchema());
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            db?.Close();
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Creates LanvemexConfig.sdf in the current (temporary) folder and runs the statements one
        /// by one in the given order on one command, so each create table must come before its
        /// inserts. It then opens the MachineDataBase that the attributes read from.
        /// </summary>
        private void CreateDatabase(params string[] statements)
        {
            const string file = "Data Source=LanvemexConfig.sdf";
            using (var engine = new SqlCeEngine(file))
                engine.CreateDatabase();
            using (var connection = new SqlCeConnection(file))
            {
                connection.Open();
                var command = connection.CreateCommand();
                foreach (var statement in statements)
                {
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
            db = new MachineDataBase();
            db.Open();
        }

        /// <summary>
        /// Looks up an internal type by its full name in the assembly that holds FileReport; with
        /// throwOnError true, a wrong name fails at once instead of giving null. Exceptions thrown
        /// by the constructor arrive wrapped in TargetInvocationException.
        /// </summary>
        private static object Create(string name, params object[] arguments)
        {
            return Activator.CreateInstance(typeof(FileReport).Assembly.GetType("Lanvemex.Vision." + name, true), arguments);
        }

        /// <summary>
        /// Passing the reparsed text instead of the node means the loaded attribute shares nothing
        /// with the saved one. The fresh attribute is read from the database first, so the load
        /// applies on top of the database values. A null node means nothing was saved and fails the
        /// test.
        /// </summary>
        private T SavedAndLoaded<T>(T changed, Func<T> fresh, string name) where T : IDataContract
        {
            XElement node = changed.Save(schema, new XElement(name));
            Assert.NotNull(node);
            T loaded = fresh();
            Assert.True(loaded.Load(XElement.Parse(node.ToString())));
            return loaded;
        }

        /// <summary>
        /// Tandem ident 3 is active with minimum system distance 12.5; its two ZS rows give
        /// couplings 60 and 80 with needle bed areas 50.5 and 70.5.
        /// </summary>
        private static readonly string[] Tandem =
        {
            "create table MACH_BAS_Attribut_Tandem (Ident_Attribut_Tandem integer, Aktiv integer, Turbo_Moeglich integer, Mindestsystemabstand real, ZS_Turbo integer)",
            "insert into MACH_BAS_Attribut_Tandem values (3, 1, 0, 12.5, 40)",
            "create table MACH_BAS_Attribut_Tandem_ZS (Ident_Attribut_Tandem integer, Ident_Attribut_Tandem_ZS integer, ZS real, Nadelbettflaeche real)",
            "insert into MACH_BAS_Attribut_Tandem_ZS values (3, 1, 60, 50.5)",
            "insert into MACH_BAS_Attribut_Tandem_ZS values (3, 2, 80, 70.5)"
        };

        /// <summary>
        /// One stagger row for group setting 6 with feeder number 16. For each track i from 0 to 4,
        /// the row holds carrier values i and 10+i, clamp values 20+i and 30+i, and knock-over
        /// values 40+i and 50+i. For example, track 3 has knock-over 43 and 53, and track 1 has
        /// carrier 1 and 11.
        /// </summary>
        private static readonly string[] Stagger =
        {
            "create table YcStagger (YarnCarrierGroupSetting integer, FeederNo integer"
            + string.Concat(Enumerable.Range(0, 5).Select(i => $", CarrierLeft{i} integer, CarrierRight{i} integer, ClampLeft{i} integer, ClampRight{i} integer, KnockOverLeft{i} integer, KnockOverRight{i} integer")) + ")",
            "insert into YcStagger values (6, 16" + string.Concat(Enumerable.Range(0, 5).Select(i => $", {i}, {10 + i}, {20 + i}, {30 + i}, {40 + i}, {50 + i}")) + ")"
        };

        /// <summary>
        /// QueryData is internal, so GaugePer10cm is set to 2 by reflection before the query goes
        /// to the tandem constructor with ident 3.
        /// </summary>
        private IMcAttribTandem ReadTandem()
        {
            var query = Create("QueryData");
            query.GetType().GetProperty("GaugePer10cm").SetValue(query, 2);
            return (IMcAttribTandem)Create("McAttribTandem", db, 3, query);
        }

        // A change made in a transaction is undone through the attribute's own undo records: the tandem's coupling, the
        // stagger's feeder number (recorded as a whole number).
        [Fact]
        public void AChangedTandemAndStaggerAreUndone()
        {
            // Both row sets are needed because this test changes a tandem and a stagger in the
            // same step.
            CreateDatabase(Tandem.Concat(Stagger).ToArray());
            var manager = DependencyInjectionFactory.GetInstance<ITransactionManager>();
            // Reset clears steps that other tests left in the transaction manager, so Undo only
            // sees this test's steps.
            manager.Reset();
            IMcAttribTandem tandem = ReadTandem();
            var stagger = (IMcAttribYcStagger)Create("Machine.YcStagger", db, 6);
            // The first step sets the feeder number to 17; the second changes the coupling and the
            // feeder number together. One Undo reverts the whole second step, giving coupling 60
            // from the database and feeder number 17 from the first step.
            using (new TransactionUnit(TransactionId.Table_ItemAdd)) stagger.YDF = 17;
            using (new TransactionUnit(TransactionId.Table_ItemChanged))
            {
                tandem.CouplingWidth = 80;
                stagger.YDF = 20;
            }

            manager.Undo();
            Assert.Equal(60, tandem.CouplingWidth);
            Assert.Equal(17, stagger.YDF);
        }

        [Fact]
        public void TheTandemCouplingIsReadAndAChosenCouplingIsSavedAndLoadedBack()
        {
            CreateDatabase(Tandem);
            Func<IMcAttribTandem> read = ReadTandem;

            IMcAttribTandem tandem = read();
            // Right after reading, the tandem is expected to be available and enabled, with
            // coupling 60 (the first ZS row) as the initial choice.
            Assert.True(tandem.IsAvailable && tandem.IsEnabled);
            Assert.Equal(12.5, tandem.SysDistance);
            Assert.Equal(new[] { 60, 80 }, tandem.PossibleTandemList.Select(t => t.CouplingWidth));
            Assert.Equal(60, tandem.CouplingWidth);
            Assert.Equal(100, tandem.NeedleCount);
            // An attribute still at its database values saves nothing: Save returns null.
            Assert.Null(tandem.Save(schema, new XElement("Tandem")));
            // Setting the asynchronous coupling to 10 is expected to leave it at 40.
            tandem.AsynchronCouplingWidth = 10;
            Assert.Equal(40, tandem.AsynchronCouplingWidth);
            // Ident 4 has no tandem row, so the constructor throws ArgumentException, which
            // reflection wraps.
            Assert.IsType<ArgumentException>(Assert.Throws<System.Reflection.TargetInvocationException>(() => Create("McAttribTandem", db, 4, Create("QueryData"))).InnerException);

            tandem.CouplingWidth = 80;
            // After coupling 80 is chosen, the reloaded attribute also reports needle bed width
            // 70.5 from the matching ZS row.
            IMcAttribTandem loaded = SavedAndLoaded(tandem, read, "Tandem");
            Assert.Equal(80, loaded.CouplingWidth);
            Assert.Equal(70.5, loaded.NeedleBedWidth);
        }

        [Fact]
        public void TheGaugesAreReadAndAChosenGaugeIsSavedAndLoadedBack()
        {
            // Machine 5 has two calibrated gauges: 3 (E7, 400 needles, needle hook row 21) and 4
            // (E12, 500 needles, needle hook row 22). The gauge names and densities come from
            // AGTYPEN, and MASCHINENDATEN gives the resolution 0.25.
            CreateDatabase(
                "create table KALIBRIERTE_AGTYPEN (KALIBRIERTE_AGTYPEN_ID integer, AGTYPEN_ID integer, NEEDLES_QTY integer, NEEDLES_AB_LEFT integer, DALRANIX_MACHINE_ID integer)",
                "insert into KALIBRIERTE_AGTYPEN values (7, 3, 400, 2, 5)",
                "insert into KALIBRIERTE_AGTYPEN values (8, 4, 500, 1, 5)",
                "create table KALIBRIERTE_PLATINENAGTYPEN (KALIBRIERTE_PLATINENAGTYPEN_ID integer, KALIBRIERTE_AGTYPEN_ID integer, AGTYPEN_ID integer, STICHLÄNGE text)",
                "insert into KALIBRIERTE_PLATINENAGTYPEN values (21, 7, 3, '10')",
                "insert into KALIBRIERTE_PLATINENAGTYPEN values (22, 8, 4, '12')",
                "create table AGTYPEN (AGTYPEN_ID integer, AGTYPEN text, NADELDICHTE_ge real, SORT integer)",
                "insert into AGTYPEN values (3, 'E7', 2.75, 1)",
                "insert into AGTYPEN values (4, 'E12', 4.7, 2)",
                "create table MASCHINENDATEN (DALRANIX_MACHINE_ID integer, NPposX real, NPposY real, NPwidth real, NPheight real, NPresolution real)",
                "insert into MASCHINENDATEN values (5, 0, 0, 0, 0, 0.25)");
            Func<IMcAttribGauges> read = () => (IMcAttribGauges)Create("Gauges.McAttribGauges", db, 5);

            IMcAttribGauges gauges = read();
            // Gauge 3 with its needle hook row 21 is expected as the initial choice, and Save
            // returns null while it is unchanged.
            Assert.Equal(3, gauges.GaugeId);
            Assert.Equal(21, gauges.NeedleHookGaugeId);
            Assert.Equal("E7", gauges.Gauge);
            Assert.Equal(400, gauges.NeedleCount);
            Assert.Equal(0.25, gauges.NPResolution);
            Assert.Equal(5, gauges.GaugesList.First().DalranixMachineId);
            Assert.Null(gauges.Save(schema, new XElement("Gauges")));

            // Both ids change before saving. The reloaded attribute resolves the name E12 and
            // density 4.7 for gauge 4, and offers only 22 as a possible needle hook id.
            gauges.GaugeId = 4;
            gauges.NeedleHookGaugeId = 22;
            IMcAttribGauges loaded = SavedAndLoaded(gauges, read, "Gauges");
            Assert.Equal("E12", loaded.Gauge);
            Assert.Equal(4.7, loaded.Density);
            Assert.Equal(new[] { 22 }, loaded.PossibleNeedleHookGaugeIds);
        }

        [Fact]
        public void TheYarnCarrierSettingsMeasuringAndCompatibilityOfAMachineTypeAreRead()
        {
            // Machine type 256 has a Normal and a KaW level position row and a yarn measuring row;
            // type 512 appears only in McType.
            CreateDatabase(
                "create table McType (McTypeId integer, McMinDistMissingFeeder integer, McMinDistMissingContractAct integer, McMinDistMissingAux integer, IsStixxFeederFixed integer, McNoDefPlateObsolete integer)",
                "insert into McType values (256, 0, 0, 0, 1, 0)",
                "insert into McType values (512, 0, 0, 0, 0, 0)",
                "create table McTypeLevelPosStxNKC (Id integer, Spool text, McTypeId integer, LevelPos integer, YcTypeId integer, PlysMin integer, ClampingRange integer)",
                "insert into McTypeLevelPosStxNKC values (1, 'Normal', 256, 2, 1, 3, 4)",
                "insert into McTypeLevelPosStxNKC values (2, 'KaW', 256, 5, 0, 1, 0)",
                "create table McTypeYarnMeasuring (McTypeId integer, StixxOption integer, StixxTypeId integer, FournisseurTypeId integer)",
                "insert into McTypeYarnMeasuring values (256, 1, 2, 3)",
                "create table YCTypeCompatibility (YcType1Id integer, YcType2Id integer, Compatible integer)",
                "insert into YCTypeCompatibility values (300, 600, 1)");

            var settings = (IMcAttribYcSettings)Create("Intern.Machine.McAttribYcSettings", db, 256);
            // Each flag pair gives a different list: (false, false) gives one Normal setting,
            // (false, true) gives one Automatic setting, and (true, false) gives none.
            var normal = Assert.Single(settings.PossibleDalranixYcSettings(false, false));
            Assert.Equal(YcType.Normal, normal.YcType);
            Assert.Equal(YcType.Automatic, Assert.Single(settings.PossibleDalranixYcSettings(false, true)).YcType);
            Assert.Empty(settings.PossibleDalranixYcSettings(true, false));

            // The mapping is indexed twice by ids; the pair 512 and 256 is expected to be fully
            // compatible, while 256 with itself is expected not to be.
            var compatible = ((IMcAttribYcCompatible)Create("Intern.Machine.McAttribYcCompatible", db)).YcCompatibleTypeMapping;
            Assert.Equal(YcCompatibility.FullCompatible, compatible[512][256]);
            Assert.Equal(YcCompatibility.NotCompatible, compatible[256][256]);

            Func<IMcAttribYarnMeasuring> read = () => (IMcAttribYarnMeasuring)Create("Intern.Machine.McAttribYarnMeasuring", db, 256);
            IMcAttribYarnMeasuring measuring = read();
            // The stored values 1, 2 and 3 are expected back as the option on, McSTIXXRight and
            // Storage.
            Assert.True(measuring.StixxOption);
            Assert.Equal(StixxExtensionType.McSTIXXRight, measuring.StixxTypeId);
            Assert.Equal(FournisseurType.Storage, measuring.FournisseurTypeId);
            // The mounting type has no column in the table, so a chosen one can only come back
            // through save and load.
            measuring.YarnMeasuringMountingTypeId = YarnMeasuringMountingType.Right;
            Assert.Equal(YarnMeasuringMountingType.Right, SavedAndLoaded(measuring, read, "YarnMeasuring").YarnMeasuringMountingTypeId);
        }

        [Fact]
        public void TheStaggerOfEachTrackIsReadAndAChangedTrackIsLoadedBack()
        {
            CreateDatabase(Stagger);
            Func<IMcAttribYcStagger> read = () => (IMcAttribYcStagger)Create("Machine.YcStagger", db, 6);

            IMcAttribYcStagger stagger = read();
            // The feeder number 16 comes from the row; GetStaggerKaw on track 3 reads the
            // knock-over pair 43 and 53.
            Assert.Equal(16, stagger.YDF);
            stagger.GetStaggerKaw(3, out int left, out int right);
            Assert.Equal((43, 53), (left, right));
            // Group setting 7 has no row, so construction is refused with ArgumentException.
            Assert.IsType<ArgumentException>(Assert.Throws<System.Reflection.TargetInvocationException>(() => Create("Machine.YcStagger", db, 7)).InnerException);

            // SetStagger is not part of the interface, so it is called by reflection to set track
            // 2 to -5 and 9. The reloaded attribute keeps these for track 2, while track 1 keeps
            // its database values 1 and 11.
            stagger.GetType().GetMethod("SetStagger").Invoke(stagger, new object[] { 2, -5, 9 });
            IMcAttribYcStagger loaded = SavedAndLoaded(stagger, read, "YcStagger");
            loaded.GetStagger(2, out left, out right);
            Assert.Equal((-5, 9), (left, right));
            loaded.GetStagger(1, out left, out right);
            Assert.Equal((1, 11), (left, right));
        }

        [Fact]
        public void TheCombIsReadAndADisabledCombIsLoadedBackDisabled()
        {
            // The Check column is quoted because CHECK is a reserved word in SQL.
            CreateDatabase("create table CombConfig (Number integer, IsAvailable integer, TypeId integer, \"Check\" integer)",
                           "insert into CombConfig values (2, 1, 3, 1)");
            Func<IMcAttribComb> read = () => (IMcAttribComb)Create("AdapterClasses.V2.McAttribCombAdapter", db, 2);

            IMcAttribComb comb = read();
            // Comb number 2 is read as available, enabled and checked, with type 3 as
            // CombTopClass.
            Assert.True(comb.IsAvailable && comb.IsEnabled && comb.Check);
            Assert.Equal(CombType.CombTopClass, comb.TypeId);

            // Disabling must survive save and load even though the database row still says
            // available.
            comb.IsEnabled = false;
            Assert.False(SavedAndLoaded(comb, read, "Comb").IsEnabled);
        }
            [Fact]
        public void TheClampConfigurationsAreReadAndAChosenOneIsSavedAndLoadedBack()
        {
            // Both clamp rows use type 5. Row 1 has clamp delay on and stroke type 1; row 2 has no
            // delay and stroke type 2.
            const string columns = "(Number integer, ClampTypeId integer, PossibleConfigs integer, IsClampDelay integer, ClampLengthSide real, "
                                   + "ClampLengthLower real, ClampLengthUpper real, ClampFlagLength real, ClampYposMin real, ClampYposMax real, "
                                   + "StrokeClampType integer, WithFlag integer, ClampY0 real, XPos1Landscape real, XPos2Landscape real, "
                                   + "XPos3Landscape real, OriginalNumber integer)";
            CreateDatabase("create table ClampConfig " + columns,
                           "insert into ClampConfig values (1, 5, 5, 1, 10.5, 2, 3, 4, 5, 6, 1, 1, 7, 8, 9, 10, 1)",
                           "insert into ClampConfig values (2, 5, 5, 0, 12.5, 2, 3, 4, 5, 6, 2, 0, 7, 8, 9, 10, 2)");
            Func<IMcAttribClamp> read = () => (IMcAttribClamp)Create("AdapterClasses.V2.McAttribClampAdapter", db, 1);

            IMcAttribClamp clamp = read();
            Assert.Equal(new[] { 1, 2 }, clamp.PossibleConfigurations.Select(c => c.ConfigID));
            Assert.Equal(StrokeClampType.ClampAdditionalStroke, clamp.UsedConfig.StrokeClampSettingsID);
            Assert.True(clamp.IsClampDelay && clamp.IsClampPossible);
            // 7 is not among the configurations, so the choice is expected to stay 1, and Save
            // still returns null because nothing changed.
            clamp.UsedConfigId = 7;
            Assert.Equal(1, clamp.UsedConfigId);
            Assert.Null(clamp.Save(schema, new XElement("Clamp")));

            // Choosing 2 is saved, and the reloaded attribute uses row 2's stroke type,
            // ClampKnitStroke.
            clamp.UsedConfigId = 2;
            IMcAttribClamp loaded = SavedAndLoaded(clamp, read, "Clamp");
            Assert.Equal(2, loaded.UsedConfigId);
            Assert.Equal(StrokeClampType.ClampKnitStroke, loaded.UsedConfig.StrokeClampSettingsID);
        }
    }
}
