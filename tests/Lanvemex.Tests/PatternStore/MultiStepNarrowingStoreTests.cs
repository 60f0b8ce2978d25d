/*
 * Saves a multi-step narrowing with spike type, spike distance and pleat number set, using the
 * latest schema, and loads it back. It then removes v from the saved node and checks that a fresh
 * instance refuses it. FileReport is reset around that refused load because the load may record
 * errors.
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
    /// A multi-step narrowing's spike and pleat settings, saved under its storage schema entry and loaded back.
    /// </summary>
    public class MultiStepNarrowingStoreTests
    {
        private static IMultiStepNarrowingRef NewNarrowing()
        {
            Type type = typeof(IMultiStepNarrowingRef).Assembly.GetType("Lanvemex.Vision.DataModel.MultiStepNarrowingRef", true);
            // The single constructor argument is passed as null.
            return (IMultiStepNarrowingRef)Activator.CreateInstance(type, new object[] { null });
        }

        [Fact]
        public void ANarrowingIsSavedAndLoadedBackAndOneWithoutVersionIsRefused()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            IMultiStepNarrowingRef narrowing = NewNarrowing();
            narrowing.SpikeType = ShapeMultiStepSpikeType.SpikeRight;
            narrowing.SpikeDistance = 7;
            narrowing.PleatNumber = 3;

            XElement node = narrowing.Save(schema, new XElement("Narrowing"));
            IMultiStepNarrowingRef loaded = NewNarrowing();
            Assert.True(loaded.Load(node));
            Assert.Equal(ShapeMultiStepSpikeType.SpikeRight, loaded.SpikeType);
            Assert.Equal(7, loaded.SpikeDistance);
            Assert.Equal(3, loaded.PleatNumber);
            // PleatOverlap was never set, so it loads back as 0.
            Assert.Equal(0, loaded.PleatOverlap);

            FileReport.Init();
            // Only v is removed; the node still carries everything else that was saved.
            node.Attribute("v").Remove();
            // Without v, Load returns false.
            Assert.False(NewNarrowing().Load(node));
            FileReport.Init();
        }
    }
}
