/*
 * Declares empty interfaces that have no members and serve only as types, each with a fixed GUID.
 * The GuidAttribute makes Type.GUID of each interface return the given value instead of one the
 * runtime generates, so anything that identifies these types by GUID depends on these exact
 * strings. The InteropServices using sits inside the namespace and applies only here.
 */
namespace Lanvemex.Components.Services.Interfaces
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    /// <summary>
    /// Changing a GUID changes the identity Type.GUID reports for that interface, while renaming
    /// the interface leaves it as it is.
    /// </summary>
    [Guid("BBB63651-6E39-41A2-8470-B06AC24EA47E")]
    public interface IConnectionService { }

    [Guid("BFCF7A0B-AAB3-443B-A964-2161D8848B25")]
    public interface IKnittingSequenceFactory { }

    [Guid("404D4D54-1D88-4919-BD74-0ACD6B29E6C1")]
    public interface IKnittingSequenceSequenceGeneratorService { }

    [Guid("A9542332-8606-4009-BAA9-622B63516B71")]
    public interface IConstruction { }

    [Guid("1C42A832-19E0-4C1D-8B04-CB81A6DFEC78")]
    public interface IFabricElement { }

    [Guid("F081A531-C547-48E9-B023-98F3EC126262")]
    public interface IFabricElementContext { }

    [Guid("4CEA22D2-9D56-430D-83C5-E01C949E1ECC")]
    public interface IFabricElementFactory { }

    [Guid("7A3BF192-C219-4A07-8164-AF2BD68DBFE6")]
    public interface IHandwiever { }

    [Guid("0C66311C-5AB8-4BBD-A898-73F1EF32284F")]
    public interface IHandwieverStitch { }

    [Guid("7442D760-5F73-4A28-8220-9AFAC65DE3EE")]
    public interface IIConstructionFabricElementManager { }

    [Guid("37BCBE8B-4F1B-46DF-BBC5-28400392BB5D")]
    public interface IKnittingSequenceGeneratorService { }

    [Guid("7551CE24-4775-4A98-820C-3EC07E8CB79F")]
    public interface IModelTypeTension { }

    [Guid("7D85FFFD-B2D9-475B-81B3-1B0AEF185329")]
    public interface IRangeUsageService { }

    /// <summary>
    /// This IServiceProvider has the same simple name as System.IServiceProvider. Code in this
    /// namespace that names IServiceProvider gets this empty interface, so the framework's
    /// interface must be written in full.
    /// </summary>
    [Guid("5D59B945-AB82-416E-9A8D-418A97A77055")]
    public interface IServiceProvider { }

    [Guid("A01A9B80-674E-4488-BFA5-9801C9201564")]
    public interface ISettingsService { }

    [Guid("98678A99-1161-4B11-AF22-AA727B26974E")]
    public interface ISv1Represenatation { }

    [Guid("8E051B5B-DC8F-4DDC-BB14-9A460ACF5ADB")]
    public interface ITemporaryProblemSolving { }

    [Guid("FAA0EDDF-B4F4-480D-905E-B026609FBD70")]
    public interface ITwoColorAlgorithm { }
}
