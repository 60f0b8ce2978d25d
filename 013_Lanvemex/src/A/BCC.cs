using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// The print job that a yarn table engine is made for (PrintingYarnTableEngine's Printing):
    /// its pages list the yarn consumption of the job's printed shape size. Declared nowhere; the
    /// readable PrintingManager (out of the build) is that job, making the same engine under the
    /// name YarnTablePrintManager with itself as owner, and holds the printed shape size as
    /// PrintingShapeSize, the one member the engine reads (TGC).
    /// </summary>
    internal sealed class BCC
    {
        public IShapeSizeItemViewModel PrintingShapeSize { get; set; }
    }
}
