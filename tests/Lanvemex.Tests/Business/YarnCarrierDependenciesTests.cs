using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Xunit;

namespace Lanvemex.Tests.Business
{
    /// <summary>
    /// The yarn carrier dependencies that the new pattern, replace start and yarn carrier dialogs
    /// resolve. Their carrier table work stays out of reach under Mono: every table item holds a
    /// Key16, whose type needs PresentationCore.
    /// </summary>
    public class YarnCarrierDependenciesTests
    {
        // The dialogs resolve the dependencies through the binding data and hand them the pattern's
        // tables and machine data; machine data of no pattern leaves the tables as they are.
        [Fact]
        public void TheDialogsResolveTheDependenciesAndMachineDataOfNoPatternChangesNothing()
        {
            IYarnCarrierDependencies dependencies = DependencyInjectionFactory.GetInstance<IYarnCarrierDependencies>();
            IMachineData machineData = DependencyInjectionFactory.GetInstance<IMachineData>();

            Assert.Equal("YarnCarrierDependencies", dependencies.GetType().Name);
            dependencies.UpdateYcTableMachineDependentData(null, machineData, FabricType.Kw, false);
            Assert.False(machineData.IsFixedKnittingPosSet(true));
        }
    }
}
