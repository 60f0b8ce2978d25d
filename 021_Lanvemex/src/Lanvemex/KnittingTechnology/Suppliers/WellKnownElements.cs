namespace Lanvemex.KnittingTechnology.Suppliers
{
    // Declares the types that the well-known table of DependencyInjectionFactory names and the tree
    // doesn't hold: they belong to the larger program. Only what the table uses is written, so that
    // the table builds.

    public class ColorLibrarySupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.IColorLibrarySupplier { }

    public class KnittingToolsSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.IKnittingToolsSupplier { }

    public class ModelTypeLibrariesSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.IModelTypeLibrariesSupplier { }

    public class ImageDataHolderSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.ImageDataHolderSupplier { }

    public class TensionModelsSupplier : Lanvemex.KnittingTechnology.Suppliers.Interfaces.ITensionModelsSupplier { }
}
