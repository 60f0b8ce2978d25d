using System.Windows.Controls;

namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// A child panel of the print tool's page, as held with its original and changed print item by
    /// <see cref="PPPanelBase"/> for undo and redo.
    /// </summary>
    internal abstract class PPChildPanelBase : Canvas
    {
    }
}
