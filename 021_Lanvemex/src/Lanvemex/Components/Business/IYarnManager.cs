using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The yarn manager of the shaping hub (IShaping.YarnManager), the print job's yarn table
    /// (PrintingManager.PrintableTableYarnItems): "Yarn assignments are refreshed before reading, so
    /// the table reflects the current model." Its one implementer is YarnManager.
    /// </summary>
    public interface IYarnManager
    {
        void UpdateYarnAssignments(IShapeDataViewModel shapeDataViewModel);
    }
}
