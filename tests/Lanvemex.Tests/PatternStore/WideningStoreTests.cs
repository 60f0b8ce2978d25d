/*
 * Creates a widening by reflection, saves it under the latest storage schema and loads it back
 * into a fresh instance. It then feeds hand-built nodes to Load. In one node, an attribute with an
 * out-of-range value is dropped and logged as a non-fatal error while the rest is still read and
 * Load succeeds. A node of version 2 is refused and logged as fatal. FileReport is reset around
 * the test so the report starts empty and holds only what these loads record.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// A widening of a shape line, saved in the form the latest storage schema names and loaded back.
    /// </summary>
    public class WideningStoreTests
    {
        private static IWideningRef NewWidening()
        {
            // The full type name is looked up in the interface's assembly, and the single null
            // fills its one-argument constructor.
            Type type = typeof(IWideningRef).Assembly.GetType("Lanvemex.Components.Data.PatternData.Tables.WideningRef", true);
            return (IWideningRef)Activator.CreateInstance(type, new object[] { null });
        }

        [Fact]
        public void AWideningIsSavedAndLoadedBackAndWhatIsNotSetStaysUnset()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IWideningRef widening = NewWidening();
            widening.ShapeOverlapWidthWidening = ShapeOverlapWidthWidening.One;
            widening.Width = 3;

            XElement node = widening.Save(schema, new XElement("Widening"));
            IWideningRef loaded = NewWidening();

            Assert.True(loaded.Load(node));
            Assert.Equal(ShapeOverlapWidthWidening.One, loaded.ShapeOverlapWidthWidening);
            Assert.Equal((ushort)3, loaded.Width);
            Assert.Null(loaded.Increase);
            Assert.Null(loaded.FillingUnionKeyOrId);
        }

        // A value out of its range is reported and skipped, the rest is read; a widening of another version is refused.
        [Fact]
        public void ABadValueIsReportedAndSkippedAndAnotherVersionIsRefused()
        {
            FileReport.Init();
            IWideningRef loaded = NewWidening();

            // A t1 of -1 cannot become the ushort Width, so Width stays null; t2 of 4 is still
            // read into Increase, and the load as a whole returns true.
            Assert.True(loaded.Load(new XElement("Widening", new XAttribute("v", 1), new XAttribute("t1", -1), new XAttribute("t2", 4))));
            Assert.Null(loaded.Width);
            Assert.Equal(4, loaded.Increase);
            Assert.False(NewWidening().Load(new XElement("Widening", new XAttribute("v", 2), new XAttribute("t2", 4))));

            // After the two failed reads CreateErrorReport returns false and hands back the
            // recorded errors as text.
            Assert.False(FileReport.CreateErrorReport(out string report));
            // The skipped value is logged as non-fatal, while the refused version below is logged
            // as fatal.
            Assert.Contains("TypeOfError = StorageSchemaValueError, IsFatal = False", report);
            Assert.Contains("TypeOfError = UnexpectedErrorInXmlError, IsFatal = True", report);
            FileReport.Init();
        }
    }
}
