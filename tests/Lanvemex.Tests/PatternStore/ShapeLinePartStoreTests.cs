/*
 * Creates the narrowing and stepping preset parts by reflection from the assembly that holds
 * INarrowingRef. Each part is saved under the latest storage schema into a new element, and the
 * node is loaded into a second fresh instance. The narrowing check also shows that properties
 * never assigned come back null rather than with a default. The preset check shows that a node
 * with version 2 makes Load return false.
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
    /// The narrowing and stepping preset parts of a shape line, saved in the form the latest storage
    /// schema names and loaded back.
    /// </summary>
    public class ShapeLinePartStoreTests
    {
        /// <summary>
        /// The type is looked up by name in namespace A, and the true argument makes GetType throw
        /// if it is absent; the single null fills the one-parameter constructor that both types
        /// need.
        /// </summary>
        private static T New<T>(string name)
        {
            Type type = typeof(INarrowingRef).Assembly.GetType("A." + name, true);
            return (T)Activator.CreateInstance(type, new object[] { null });
        }

        [Fact]
        public void ANarrowingIsSavedAndLoadedBackAndWhatIsNotSetStaysUnset()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            INarrowingRef narrowing = New<INarrowingRef>("NarrowingRef");
            narrowing.ShapeNarrowingLook = ShapeNarrowingLook.Underlying;
            narrowing.Width = 3;

            XElement node = narrowing.Save(schema, new XElement("Narrowing"));
            INarrowingRef loaded = New<INarrowingRef>("NarrowingRef");

            Assert.True(loaded.Load(node));
            Assert.Equal(ShapeNarrowingLook.Underlying, loaded.ShapeNarrowingLook);
            // Width reads back as a ushort, so the expected 3 is cast to make xUnit compare values
            // of the same type.
            Assert.Equal((ushort)3, loaded.Width);
            Assert.Null(loaded.Increase);
            Assert.Null(loaded.FillingUnionKeyOrId);
        }

        [Fact]
        public void ASteppingPresetIsSavedAndLoadedBackAndAnotherVersionIsRefused()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            ISteppingPresetRef preset = New<ISteppingPresetRef>("SteppingPresetRef");
            preset.StepWidthNarrowing = 2;
            preset.StepHeightWidening = 5;

            XElement node = preset.Save(schema, new XElement("SteppingPreset"));
            ISteppingPresetRef loaded = New<ISteppingPresetRef>("SteppingPresetRef");

            Assert.True(loaded.Load(node));
            Assert.Equal(2, loaded.StepWidthNarrowing);
            Assert.Equal(5, loaded.StepHeightWidening);
            // A bare node holding only "v" of 2 is refused outright instead of being read as an
            // empty preset.
            Assert.False(New<ISteppingPresetRef>("SteppingPresetRef").Load(new XElement("SteppingPreset", new XAttribute("v", 2))));
        }
    }
}
