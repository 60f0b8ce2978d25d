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

        [Fact]
        public void AnInterfaceWithoutGuidOrBindingGivesNothing()
        {
            Assert.Null(DependencyInjectionFactory.GetInstance<ICleanup>());
            Assert.Null(DependencyInjectionFactory.GetInstance<IStorageSchema>());
        }
    }
}
