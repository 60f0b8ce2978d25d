using System;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Xunit;

namespace Lanvemex.Tests.PatternData
{
    /// <summary>
    /// One size's control dimensioning length (A's SizeSpecificControlDimensioningData), saved under
    /// the schema's version and loaded back, and the control data type factory. (The region, colour
    /// order and colour items hold Key16, whose type does not load under Mono.)
    /// </summary>
    public class ControlDimensioningAndFactoryTests
    {
        private static T New<T>(string name, params object[] args)
        {
            return (T)Activator.CreateInstance(typeof(FileReport).Assembly.GetType("A." + name, true), args);
        }

        private static IStorageSchema Schema()
        {
            IStorageSchema schema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            Assert.True(schema.LoadLatestSchema());
            return schema;
        }

        [Fact]
        public void ASizesControlDimensioningLengthIsSavedAndLoadedBackAndAnotherVersionRefused()
        {
            var saved = New<ISizeSpecificControlDimensioningData>("SizeSpecificControlDimensioningData", new object[] { null });
            Guid sizeId = Guid.NewGuid();
            saved.ShapeSizeId = sizeId;
            saved.LengthInStitches = 25;

            XElement node = saved.Save(Schema(), new XElement("s"));
            var loaded = New<ISizeSpecificControlDimensioningData>("SizeSpecificControlDimensioningData", new object[] { null });
            Assert.True(loaded.Load(node));
            Assert.Equal(sizeId, loaded.ShapeSizeId);
            Assert.Equal(25, loaded.LengthInStitches);

            FileReport.Init();
            node.SetAttributeValue("v", 2);
            Assert.False(loaded.Load(node));
            FileReport.Init();
        }

        // The factory gives a fresh control data of the kind asked for, for Load to fill in; a kind
        // with neither a case nor a binding is refused.
        [Fact]
        public void TheFactoryCreatesTheKindAskedFor()
        {
            Type factory = typeof(FileReport).Assembly.GetType("A.ControlDataTypeFactory", true);
            Func<ControlDataKind, IControlDataBase> create = kind => (IControlDataBase)factory.GetMethod("Create").Invoke(null, new object[] { kind });

            Assert.Equal(ControlDataKind.Barcode, create(ControlDataKind.Barcode).Kind);
            Assert.Equal(ControlDataKind.CheckAreaYcOffset, create(ControlDataKind.CheckAreaYcOffset).Kind);
            var error = Assert.Throws<System.Reflection.TargetInvocationException>(() => create(ControlDataKind.RegionInfo));
            Assert.IsType<ArgumentException>(error.InnerException);
        }

        // A state's default take-down main, a kind the factory has no case for, loads back as the
        // class bound to its read-write interface.
        [Fact]
        public void AStatesDefaultTakeDownMainIsLoadedBack()
        {
            var takeDown = DependencyInjectionFactory.GetInstance<IControlDataTakeDownMainRw>();
            takeDown.Value = 40;
            var saved = DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>();
            saved.Set(takeDown);
            XElement node = saved.Save(Schema(), new XElement("d"));

            var loaded = DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>();
            Assert.True(loaded.Load(node));
            Assert.Equal(40, loaded.Get<IControlDataTakeDownMainRw>(ControlDataKind.TakeDownMain).Value);
        }
    }
}
