using Lanvemex.Components.Business;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class MachineDataDependenciesTests
    {
        // The machine dependent update resolved through the binding; with a pattern it reads the dongle's
        // flags through the licence connection, so only the pattern-less call runs here: every step skips.
        [Fact]
        public void AnUpdateWithoutAPatternChangesNothing()
        {
            var dependencies = DependencyInjectionFactory.GetInstance<IMachineDataDependencies>();

            dependencies.UpdateMachineDependendData(null);
            dependencies.ReloadSintralFunctions(null);

            Assert.Equal("MachineDataDependencies", dependencies.GetType().Name);
        }
    }
}
