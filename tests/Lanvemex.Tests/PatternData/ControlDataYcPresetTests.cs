/*
 * Checks the Yc preset from the dependency injection factory in two ways. First, its saved
 * attributes and its equality, which ignores the clamp offset row count for actions that take no
 * offset. Second, how Load and Parse behave on values they can't read: they report them or stop,
 * and keep what was already set.
 */
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class ControlDataYcPresetTests
    {
        [Fact]
        public void APresetOfTheRepositoryIsSavedUnderTheStateVersionAndLoadedBackEqual()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            // The factory returns a separate instance on each call, so changing loaded later does
            // not change preset.
            IControlDataYcPresetRw preset = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            preset.IsSwing = false;
            preset.ClampInstruction = IControlDataEnums.Clamp.Down;
            preset.ClampOffsetRows = 2;

            XElement node = preset.Save(schema, new XElement("YcPreset"));
            Assert.Equal("false", (string)node.Attribute("IsSwing"));
            // With the Down clamp action, no ClampOpenAction attribute is written at all.
            Assert.Null(node.Attribute("ClampOpenAction"));

            IControlDataYcPresetRw loaded = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            Assert.True(loaded.Load(node));
            Assert.Equal(preset, loaded);
            Assert.False(loaded.IsSwing);
            loaded.ClampOffsetRows = 3;
            // Offsets of 2 and 3 make the presets unequal while the clamp action is Down.
            Assert.NotEqual(preset, loaded);
            // the clamp offset counts only for the actions that take one
            preset.ClampInstruction = loaded.ClampInstruction = IControlDataEnums.Clamp.ClampOnStartEnd;
            // Under ClampOnStartEnd the same 2 and 3 offsets compare equal.
            Assert.Equal(preset, loaded);
        }

        [Fact]
        public void ALoadReportsWhatItCantReadAndTakesOffAsNoAction()
        {
            FileReport.Init();
            IControlDataYcPresetRw loaded = DependencyInjectionFactory.GetInstance<IControlDataYcPresetRw>();
            loaded.ClampInstruction = IControlDataEnums.Clamp.Clamp;
            // The element says version 1 and not empty. It carries the clamp action "OFF", an
            // offset row of -1 and a Width of 3. Load still returns true despite these values.
            Assert.True(loaded.Load(new XElement("YcPreset", new XAttribute("SchemaType", 1), new XAttribute("IsEmpty", false),
                new XAttribute("ClampAction", "OFF"), new XAttribute("ClampOffsetRow", "-1"), new XAttribute("Width", 3))));
            // "OFF" is turned into Undefined, which replaces the Clamp set before the load.
            Assert.Equal(IControlDataEnums.Clamp.Undefined, loaded.ClampInstruction);

            Assert.False(FileReport.CreateErrorReport(out string report));
            // The values it could not read are reported as a FileFormat error, which makes the
            // report fail.
            Assert.Contains("FileFormat", report);
            FileReport.Init();
            // fields parsed before a failing one stay set
            Assert.False(loaded.Parse("true;Pick;x"));
            Assert.Equal(IControlDataEnums.Clamp.Pick, loaded.ClampInstruction);
        }
    }
}
