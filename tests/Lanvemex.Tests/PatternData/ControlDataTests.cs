/*
 * Round-trips the internal control data kinds through XML and checks their error paths. Each test
 * gets its type by reflection from the assembly holding FileReport, fills an instance through
 * Parse, a property or a constructor, saves it into an XElement under the latest storage schema,
 * and loads a fresh instance from that node, expecting Load to succeed and the two to compare
 * equal. The schema has to be loaded with LoadLatestSchema before any Save. Tests that read
 * FileReport clear its shared error record with Init before and after, so errors raised elsewhere
 * neither show up here nor leak out.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class ControlDataTests
    {
        // The control data classes are internal; the region info kind is the one built that stores no value of its own.
        private static readonly Type RegionInfo = typeof(FileReport).Assembly.GetType("A.ControlDataRegionInfo", true);

        /// <summary>
        /// GetMethod looks up the overload taking exactly an int and an XElement, so args must be
        /// the version and then the node; a failure inside the call comes back wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object data, string method, params object[] args)
        {
            return RegionInfo.GetMethod(method, new[] { typeof(int), typeof(XElement) }).Invoke(data, args);
        }

        [Fact]
        public void TheEmptyFlagIsSavedWithATemplateVersionAndLoadedBack()
        {
            object saved = Activator.CreateInstance(RegionInfo);
            // The property is set through reflection because the type can't be named here.
            RegionInfo.GetProperty("IsEmpty").SetValue(saved, true);
            XElement node = new XElement("cd");

            // Under version 0 nothing is written, not even the flag.
            Call(saved, "SaveTemplateAttributes", 0, node);
            Assert.False(node.HasAttributes);

            // Under version 2 the same node gains both attributes, with the flag in lowercase.
            Call(saved, "SaveTemplateAttributes", 2, node);
            Assert.Equal("2", (string)node.Attribute("SchemaType"));
            Assert.Equal("true", (string)node.Attribute("IsEmpty"));

            object loaded = Activator.CreateInstance(RegionInfo);
            Call(loaded, "LoadTemplateAttributes", 2, node);
            Assert.True((bool)RegionInfo.GetProperty("IsEmpty").GetValue(loaded));
        }

        [Fact]
        public void AMissingOrMalformedEmptyFlagIsReportedAndLeavesTheDataNonEmpty()
        {
            // Init empties the report, so the check below sees only the two errors raised by these
            // loads.
            FileReport.Init();
            object loaded = Activator.CreateInstance(RegionInfo);
            // The flag starts as true, so reading false afterwards proves the malformed value
            // resets it rather than leaving it alone.
            RegionInfo.GetProperty("IsEmpty").SetValue(loaded, true);

            // The text yes is not a boolean text, which is the XML_AttributeNotBool case.
            Call(loaded, "LoadTemplateAttributes", 1, new XElement("cd", new XAttribute("IsEmpty", "yes")));
            Assert.False((bool)RegionInfo.GetProperty("IsEmpty").GetValue(loaded));
            // A node with no IsEmpty attribute at all is the missing case.
            Call(loaded, "LoadTemplateAttributes", 1, new XElement("cd"));

            // With errors recorded, CreateErrorReport returns false and lists their names in
            // report.
            Assert.False(FileReport.CreateErrorReport(out string report));
            Assert.Contains("XML_AttributeNotBool", report);
            Assert.Contains("XML_AttributeMissing", report);
            FileReport.Init();
        }

        [Fact]
        public void ACombIsParsedSavedUnderTheStateVersionAndLoadedBackEqual()
        {
            Type comb = typeof(FileReport).Assembly.GetType("Lanvemex.Vision.ControlDataComb", true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IControlDataBaseRw parsed = (IControlDataBaseRw)Activator.CreateInstance(comb);
            // The text holds a value and a comb name separated by a comma; after Save, the -3
            // shows up as the D attribute.
            Assert.True(parsed.Parse("-3,Open"));

            XElement node = parsed.Save(schema, new XElement("Comb"));
            // SchemaType carries the version that the loaded schema gives this kind, which is 1
            // here.
            Assert.Equal("1", (string)node.Attribute("SchemaType"));
            Assert.Equal("-3", (string)node.Attribute("D"));

            IControlDataBaseRw loaded = (IControlDataBaseRw)Activator.CreateInstance(comb);
            Assert.True(loaded.Load(node));
            Assert.Equal(parsed, loaded);
            // an int compares with the comb alone
            Assert.True(loaded.Equals((int)IControlDataEnums.Comb.Open));
            // a node without a version is not loaded
            Assert.False(loaded.Load(new XElement("Comb", new XAttribute("D", "1"))));
        }

        [Fact]
        public void AKnittingWayLayerIsSavedUnderItsSchemaVersionAndLoadedBackEqual()
        {
            Type kwLayer = typeof(FileReport).Assembly.GetType("Lanvemex.Vision.CommandData.ControlDataKwLayer", true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IControlDataKwLayerRw saved = (IControlDataKwLayerRw)Activator.CreateInstance(kwLayer);
            // A new layer defaults to Rear, so setting L0L1 makes the round trip carry a value
            // other than the default.
            Assert.Equal(IControlDataEnums.KwLayer.Rear, saved.KwLayer);
            saved.KwLayer = IControlDataEnums.KwLayer.L0L1;

            XElement node = saved.Save(schema, new XElement("KwLayer"));
            // This kind is stored under version 5, unlike the comb's 1.
            Assert.Equal("5", (string)node.Attribute("SchemaType"));

            IControlDataKwLayerRw loaded = (IControlDataKwLayerRw)Activator.CreateInstance(kwLayer);
            Assert.True(loaded.Load(node));
            Assert.Equal(saved, loaded);
            // a knitting system loads back too: a row stops loading at a control data whose Load fails
            Type knittingSystem = typeof(FileReport).Assembly.GetType("Lanvemex.Vision.CommandData.ControlDataKnittingSystem", true);
            IControlDataBaseRw system = (IControlDataBaseRw)Activator.CreateInstance(knittingSystem);
            Assert.True(system.Parse("S1"));
            // Save and Load are chained in one expression; Load on a fresh instance must return
            // true.
            Assert.True(((IControlDataBaseRw)Activator.CreateInstance(knittingSystem)).Load(system.Save(schema, new XElement("KnittingSystem"))));
            // an empty layer writes nothing
            IControlDataBaseRw empty = (IControlDataBaseRw)Activator.CreateInstance(kwLayer);
            empty.IsEmpty = true;
            // When the data is empty, Save returns null rather than the element it was handed.
            Assert.Null(empty.Save(schema, new XElement("KwLayer")));
        }
            // The knitting out, knitting in racking and MA kinds of Vision's CommandData: parsed from text, saved under
        // their schema version and loaded back equal; a value that doesn't parse is reported.
        [Theory]
        [InlineData("ControlDataKnittingOut", "true", "vjav")]
        [InlineData("ControlDataKnittingInRacking", "true", "vjav")]
        [InlineData("ControlDataMa", "7|NarrowWithTransfer", "key")]
        public void TheCommandDataKindsAreParsedSavedAndLoadedBackEqual(string name, string text, string attribute)
        {
            // The name is appended to the Vision CommandData namespace; the third argument names
            // the attribute that is corrupted below.
            Type kind = typeof(FileReport).Assembly.GetType("Lanvemex.Vision.CommandData." + name, true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IControlDataBaseRw saved = (IControlDataBaseRw)Activator.CreateInstance(kind);
            Assert.True(saved.Parse(text));
            // Every kind refuses the text x.
            Assert.False(((IControlDataBaseRw)Activator.CreateInstance(kind)).Parse("x"));

            XElement node = saved.Save(schema, new XElement(name));
            IControlDataBaseRw loaded = (IControlDataBaseRw)Activator.CreateInstance(kind);
            Assert.True(loaded.Load(node));
            Assert.Equal(saved, loaded);

            FileReport.Init();
            // Overwriting the named attribute with x makes Load record InvalidValue; its return
            // value is not checked.
            node.SetAttributeValue(attribute, "x");
            ((IControlDataBaseRw)Activator.CreateInstance(kind)).Load(node);
            Assert.False(FileReport.CreateErrorReport(out string report));
            Assert.Contains("InvalidValue", report);
            FileReport.Init();
        }

        // A key other than 0 sets the MA instruction to the one that carries a key; another instruction drops the key.
        [Fact]
        public void AnMaKeyAndItsInstructionStayConsistent()
        {
            var ma = (IControlDataMaRw)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("Lanvemex.Vision.CommandData.ControlDataMa", true));
            ma.MaInstruction = IControlDataEnums.MA.NarrowAfterTransfer;
            // Key 9 is not 0, so assigning it switches NarrowAfterTransfer to MA.
            ma.Key = new Lanvemex.Components.Data.FKey16(9);
            Assert.Equal(IControlDataEnums.MA.MA, ma.MaInstruction);
            // NarrowBeforeTransfer is not MA, so the key 9 set above goes back to 0.
            ma.MaInstruction = IControlDataEnums.MA.NarrowBeforeTransfer;
            Assert.Equal(0, ma.Key.Key);
        }
    

        // The row state's racking, swing stroke and take-down kinds, and Vision's Yc combine and transfer surrounding
        // kinds: set from their text, saved under their schema version and loaded back equal (the racking kinds read
        // their values after the template attributes);
        // a text that doesn't parse is refused. The kinds that hold a Key16 (racking correction, reclaiming,
        // auxiliary take-down) don't load under Mono.
        [Theory]
        [InlineData("ControlDataRackingAdditionalRightValue", "-3")]
        [InlineData("ControlDataRackingRearType", "Half")]
        [InlineData("ControlDataRackingRearValue", "-5 RMax Relative")]
        [InlineData("ControlDataSwingStroke", "true")]
        [InlineData("ControlDataTakeDownFabricSensor", "On")]
        [InlineData("ControlDataTakeDownMain", "120 W0")]
        [InlineData("ControlDataTakeDownMainOpen", "OpenAndClose 3")]
        [InlineData("Vision.Data.YcCombineInstructionControl", "SecureYarnInsert")]
        [InlineData("Vision.Data.TransactionSurroundingBytesControl", "12,ToRear")]
        public void TheRowStateKindsAreSetSavedAndLoadedBackEqual(string name, string text)
        {
            // A name containing a dot is used as it stands; a plain one, such as
            // ControlDataSwingStroke, gets the State namespace put in front of it.
            Type kind = typeof(FileReport).Assembly.GetType(name.Contains(".") ? name : "Lanvemex.Components.Data.PatternData.State." + name, true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IControlDataBaseRw saved = (IControlDataBaseRw)Activator.CreateInstance(kind);
            Assert.True(saved.Parse(text));
            Assert.False(((IControlDataBaseRw)Activator.CreateInstance(kind)).Parse("x"));

            IControlDataBaseRw loaded = (IControlDataBaseRw)Activator.CreateInstance(kind);
            // The XML element is named after the case's name, dots included, which XML names
            // allow.
            Assert.True(loaded.Load(saved.Save(schema, new XElement(name))));
            Assert.Equal(saved, loaded);
        }

        // A's lock-rearrange-row and machine stop kinds: a set value saved under the state version loads back as a
        // success and equal; so does an empty one. (The machine slow kind reads its version's name from the pool.)
        [Theory]
        [InlineData("ControlDataLockRearrangeRow", "true")]
        [InlineData("ControlDataMachineStop", "30")]
        public void TheLockRearrangeRowAndMachineStopKindsLoadBackAsASuccess(string name, string text)
        {
            // These kinds live under the A namespace.
            Type kind = typeof(FileReport).Assembly.GetType("A." + name, true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IControlDataBaseRw saved = (IControlDataBaseRw)Activator.CreateInstance(kind);
            Assert.True(saved.Parse(text));

            IControlDataBaseRw loaded = (IControlDataBaseRw)Activator.CreateInstance(kind);
            Assert.True(loaded.Load(saved.Save(schema, new XElement(name))));
            Assert.Equal(saved, loaded);

            // The flag is set on the instance that was already parsed, so whatever Save writes for
            // an empty value must still load as a success.
            saved.IsEmpty = true;
            Assert.True(((IControlDataBaseRw)Activator.CreateInstance(kind)).Load(saved.Save(schema, new XElement(name))));
        }

        [Fact]
        public void ADesignRowIdIsSavedUnderTheStateVersionAndLoadedBackEqual()
        {
            Type kind = typeof(FileReport).Assembly.GetType("Lanvemex.Vision.Data.Types.Control.ControlDataRowUid", true);
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            // The constructor takes the id as a Key32; 70000 is above 65535, beyond what 16 bits
            // hold.
            var saved = (IControlDataBaseRw)Activator.CreateInstance(kind, new Lanvemex.Components.Data.Key32(70000));
            // A default-constructed row id saves no node at all.
            Assert.Null(((IControlDataBaseRw)Activator.CreateInstance(kind)).Save(schema, new XElement("uid")));

            XElement node = saved.Save(schema, new XElement("uid"));
            var loaded = (IControlDataBaseRw)Activator.CreateInstance(kind);
            Assert.True(loaded.Load(node));
            // Loading a stored id marks the data as non-empty.
            Assert.False(loaded.IsEmpty);
            Assert.Equal(saved, loaded);
        }

        [Fact]
        public void AControlDataTypeWithoutAKindIsRefusedAndNotTakenForRegionInfo()
        {
            // GetControlDataKind is a static generic method, so it is closed over an interface
            // with MakeGenericMethod and invoked without a target.
            var method = typeof(FileReport).Assembly.GetType("Dalranix.Cps.Vision.ControlData", true).GetMethod("GetControlDataKind");
            // The region info interface maps to its kind.
            Assert.Equal(ControlDataKind.RegionInfo, method.MakeGenericMethod(typeof(IControlDataRegionInfo)).Invoke(null, null));

            // The base interface has no kind of its own. The NotSupportedException it causes
            // arrives wrapped by reflection, so the test checks the inner exception, and
            // RegionInfo is not returned in its place.
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => method.MakeGenericMethod(typeof(IControlDataBase)).Invoke(null, null));
            Assert.IsType<NotSupportedException>(error.InnerException);
        }
}
}
