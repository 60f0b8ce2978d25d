using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Xunit;

namespace Lanvemex.Tests.DependencyInjection
{
    public class DependencyInjectionFactoryTests
    {
        // The programs' licence step resolves IInterProcessData; the binding data the factory starts
        // with links it (to DataManager, which needs WPF to be created).
        [Fact]
        public void TheBindingDataTheFactoryStartsWithLinksInterProcessData()
        {
            Assert.True(DependencyInjectionFactory.IsKnown<IInterProcessData>());
        }

        // The card loader's window resolves its loader through the binding data; the interface is a
        // singleton, so every caller shares the one loader that stands for the card reader.
        [Fact]
        public void TheCardLoaderResolvesToOneSharedSmartcardLoader()
        {
            ICardLoader loader = DependencyInjectionFactory.GetInstance<ICardLoader>();
            Assert.Equal("SmartcardLoader", loader.GetType().Name);
            Assert.Same(loader, DependencyInjectionFactory.GetInstance<ICardLoader>());
        }

        [Fact]
        public void AnInterfaceWithoutGuidOrBindingGivesNothing()
        {
            Assert.Null(DependencyInjectionFactory.GetInstance<ICleanup>());
            Assert.Null(DependencyInjectionFactory.GetInstance<ISelectionBoundingBox>());
        }
    }
}
