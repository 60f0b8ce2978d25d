/*
 * Checks a step of a multi-step widening three ways. A step with distance, overlap, index and side
 * set must load back with all four. A step left at its defaults must save only v. A node without v
 * must be refused.
 */
using System;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternStore
{
    /// <summary>
    /// A step of a multi-step widening, saved in the form the latest storage schema names and loaded back.
    /// </summary>
    public class MultiStepWideningStoreTests
    {
        private static IMultiStepWideningItemRef NewItem()
        {
            Type type = typeof(IMultiStepWideningItemRef).Assembly.GetType("Lanvemex.Vision.Data.PatternData.Tables.MultiStepWideningItemRef", true);
            return (IMultiStepWideningItemRef)Activator.CreateInstance(type, new object[] { null });
        }

        /// <summary>
        /// Each call asks the factory for the schema and loads the latest version, failing the test
        /// if that does not succeed.
        /// </summary>
        private static IStorageSchema LatestSchema()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            return schema;
        }

        [Fact]
        public void AStepIsSavedAndLoadedBack()
        {
            IMultiStepWideningItemRef item = NewItem();
            // The negative distance -4 checks that signed values survive the round trip.
            item.Distance = -4;
            item.ShapeOverlapWidthWidening = ShapeOverlapWidthWidening.Two;
            item.Index = 2;
            item.Side = MultiStepSide.Right;

            XElement node = item.Save(LatestSchema(), new XElement("Widening"));
            IMultiStepWideningItemRef loaded = NewItem();

            Assert.True(loaded.Load(node));
            Assert.Equal(-4, loaded.Distance);
            Assert.Equal(ShapeOverlapWidthWidening.Two, loaded.ShapeOverlapWidthWidening);
            Assert.Equal(2, loaded.Index);
            Assert.Equal(MultiStepSide.Right, loaded.Side);
        }

        [Fact]
        public void AStepAtItsDefaultsWritesOnlyTheVersion()
        {
            // Nothing is set on the step, so every field is at its default.
            XElement node = NewItem().Save(LatestSchema(), new XElement("Widening"));

            // The attribute names are collected in document order: the only one written is v.
            Assert.Equal(new[] { "v" }, Array.ConvertAll(System.Linq.Enumerable.ToArray(node.Attributes()), a => a.Name.LocalName));
        }

        [Fact]
        public void AStepWithoutAVersionIsNotLoaded()
        {
            // The element sits as the root of an XDocument and carries s0 with the value 3 but no
            // v.
            XDocument document = new XDocument(new XElement("Widening", new XAttribute("s0", 3)));
            IMultiStepWideningItemRef loaded = NewItem();

            Assert.False(loaded.Load(document.Root));
            // Load returns false and Distance stays 0, even though s0 carries a value.
            Assert.Equal(0, loaded.Distance);
        }
    }
}
