using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.DependencyInjection
{
    public class DependencyInjectionFactoryTests
    {
        // The card loader's window resolves its loader through the binding data; the interface is a
        // singleton, so every caller shares the one loader that stands for the card reader.
        [Fact]
        public void TheCardLoaderResolvesToOneSharedSmartcardLoader()
        {
            ICardLoader loader = DependencyInjectionFactory.GetInstance<ICardLoader>();
            Assert.Equal("SmartcardLoader", loader.GetType().Name);
            Assert.Same(loader, DependencyInjectionFactory.GetInstance<ICardLoader>());
        }

        // The control data view models' find and replace lists (018 GetEditAbleItems) take one new
        // control data per value from the factory and set it: each call must give its own item.
        [Fact]
        public void AControlDataKindResolvesToANewItemEachTime()
        {
            IControlDataCombRw open = DependencyInjectionFactory.GetInstance<IControlDataCombRw>();
            IControlDataCombRw top = DependencyInjectionFactory.GetInstance<IControlDataCombRw>();
            open.CombInstruction = IControlDataEnums.Comb.Open;
            top.CombInstruction = IControlDataEnums.Comb.Top;
            Assert.Equal(IControlDataEnums.Comb.Open, open.CombInstruction);
            Assert.Equal(IControlDataEnums.Comb.Top, top.CombInstruction);
        }

        [Fact]
        public void AnInterfaceWithoutGuidOrBindingGivesNothing()
        {
            Assert.Null(DependencyInjectionFactory.GetInstance<ICleanup>());
            Assert.Null(DependencyInjectionFactory.GetInstance<ISelectionBoundingBox>());
        }
    }
}
