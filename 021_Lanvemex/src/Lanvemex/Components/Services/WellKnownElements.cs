/*
 * Declares one concrete class per interface of Lanvemex.Components.Services.Interfaces, each with
 * an empty body, so every listed interface has a class type that implements it. Because no class
 * adds members, each compiles only while its interfaces leave nothing abstract to implement.
 * Adding an abstract member to one of those interfaces breaks the matching class here.
 */
namespace Lanvemex.Components.Services
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public class ConnectionService : Lanvemex.Components.Services.Interfaces.IConnectionService { }

    public class KnittingSequenceFactory : Lanvemex.Components.Services.Interfaces.IKnittingSequenceFactory { }

    /// <summary>
    /// This is the only class here with two interfaces, so one KnittingSequenceGeneratorService
    /// value satisfies both IKnittingSequenceSequenceGeneratorService and
    /// IKnittingSequenceGeneratorService.
    /// </summary>
    public class KnittingSequenceGeneratorService : Lanvemex.Components.Services.Interfaces.IKnittingSequenceSequenceGeneratorService, Lanvemex.Components.Services.Interfaces.IKnittingSequenceGeneratorService { }

    public class Construction : Lanvemex.Components.Services.Interfaces.IConstruction { }

    public class FabricElement : Lanvemex.Components.Services.Interfaces.IFabricElement { }

    public class FabricElementContext : Lanvemex.Components.Services.Interfaces.IFabricElementContext { }

    public class FabricElementFactory : Lanvemex.Components.Services.Interfaces.IFabricElementFactory { }

    public class Handwiever : Lanvemex.Components.Services.Interfaces.IHandwiever { }

    public class HandwieverStitch : Lanvemex.Components.Services.Interfaces.IHandwieverStitch { }

    public class IConstructionFabricElementManager : Lanvemex.Components.Services.Interfaces.IIConstructionFabricElementManager { }

    public class ModelTypeTension : Lanvemex.Components.Services.Interfaces.IModelTypeTension { }

    public class RangeUsageService : Lanvemex.Components.Services.Interfaces.IRangeUsageService { }

    /// <summary>
    /// The interface is written with its full Lanvemex namespace, so this ServiceProvider
    /// implements the Lanvemex interface and not System.IServiceProvider.
    /// </summary>
    public class ServiceProvider : Lanvemex.Components.Services.Interfaces.IServiceProvider { }

    public class SettingsService : Lanvemex.Components.Services.Interfaces.ISettingsService { }

    public class Sv1Represenatation : Lanvemex.Components.Services.Interfaces.ISv1Represenatation { }

    public class TemporaryProblemSolving : Lanvemex.Components.Services.Interfaces.ITemporaryProblemSolving { }

    public class TwoColorAlgorithm : Lanvemex.Components.Services.Interfaces.ITwoColorAlgorithm { }
}
