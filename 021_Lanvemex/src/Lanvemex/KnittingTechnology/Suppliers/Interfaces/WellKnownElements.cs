namespace Lanvemex.KnittingTechnology.Suppliers.Interfaces
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    [Guid("9E1FA0F1-A66D-4A1E-880E-FB2F4A8429A2")]
    public interface IColorLibrarySupplier { }

    [Guid("3EFF34FD-8701-4D04-A034-4425225884DF")]
    public interface IKnittingToolsSupplier { }

    [Guid("189CD2C1-26B4-4002-A17A-FBBB05171CD8")]
    public interface IModelTypeLibrariesSupplier { }

    [Guid("E626946A-F667-4B63-A30A-123F42FBEA97")]
    public interface ImageDataHolderSupplier { }

    [Guid("652075EA-96B4-4F8B-8CEF-BCE0A8344953")]
    public interface ITensionModelsSupplier { }
}
