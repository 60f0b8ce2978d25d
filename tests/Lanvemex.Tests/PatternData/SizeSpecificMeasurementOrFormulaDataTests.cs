/*
 * Round-trips one size's measurement or formula data, a size GUID and a length in cm, through the
 * latest schema. It also checks that a node stamped with another version in v is refused, leaves
 * the length at zero and reports WrongSchemaVersion.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    public class SizeSpecificMeasurementOrFormulaDataTests
    {
        // One size's length of a measurement or formula row; the class is internal and made loose (no owner).
        private static ISizeSpecificMeasurementOrFormulaData Create()
        {
            Type type = typeof(FileReport).Assembly.GetType("Lanvemex.Components.SizeSpecificMeasurementOrFormulaData", true);
            // The single constructor argument is passed as null.
            return (ISizeSpecificMeasurementOrFormulaData)Activator.CreateInstance(type, new object[] { null });
        }

        [Fact]
        public void ASizesIdAndLengthAreSavedUnderTheSchemasVersionAndLoadedBack()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            var saved = Create();
            Guid sizeId = Guid.NewGuid();
            saved.ShapeSizeId = sizeId;
            saved.LengthInCm = 12.5;

            XElement node = saved.Save(schema, new XElement("s"));

            // The saved node carries "2" in v.
            Assert.Equal("2", (string)node.Attribute("v"));
            var loaded = Create();
            Assert.True(loaded.Load(node));
            Assert.Equal(sizeId, loaded.ShapeSizeId);
            // The length 12.5 is exact in binary floating point, so comparing it for exact
            // equality after the round trip holds.
            Assert.Equal(12.5, loaded.LengthInCm);
        }

        [Fact]
        public void ANodeOfAnotherVersionIsRefusedAndReported()
        {
            FileReport.Init();
            var loaded = Create();

            // With v set to 1, Load returns false even though the node also carries t1.
            Assert.False(loaded.Load(new XElement("s", new XAttribute("v", 1), new XAttribute("t1", 3))));

            // Nothing is read from the refused node, so the length keeps its default of 0.
            Assert.Equal(0, loaded.LengthInCm);
            // The refusal is recorded in FileReport.Errors as WrongSchemaVersion, which is why
            // Init is called before and after.
            Assert.Contains(FileReport.Errors, e => e.TypeOfError == FileReport.ErrorType.WrongSchemaVersion);
            FileReport.Init();
        }
    }
}
