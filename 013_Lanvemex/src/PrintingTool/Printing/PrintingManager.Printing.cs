using Lanvemex.Components.ViewModelFactory;

namespace PrintingTool.Printing
{
    /// <summary>
    /// The print job that the yarn table engine is made for (PrintingYarnTableEngine's Printing):
    /// the obfuscated build names it BCC, the readable PrintingManager.cs (out of the build) is the
    /// job itself, which makes the engine with itself as owner. While that file is out, this piece
    /// holds the one member the engine reads (TGC): the printed shape size. It goes when
    /// PrintingManager.cs comes in, which declares the same property.
    /// </summary>
    internal sealed partial class PrintingManager
    {
        public IShapeSizeItemViewModel PrintingShapeSize { get; set; }
    }
}
