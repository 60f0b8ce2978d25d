namespace Lanvemex.KnittingTechnology.Suppliers
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.

    public class ColorLibrarySupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.IColorLibrarySupplier { }

    public class KnittingToolsSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.IKnittingToolsSupplier { }

    public class ModelTypeLibrariesSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.IModelTypeLibrariesSupplier { }

    public class ImageDataHolderSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.ImageDataHolderSupplier { }

    public class TensionModelsSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.ITensionModelsSupplier { }
}
