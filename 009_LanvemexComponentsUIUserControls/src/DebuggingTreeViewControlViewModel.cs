/*
 * Wraps a shape data view model so the debugging tree view can bind to it; the value is fixed at
 * construction and exposed read-only.
 */
using System.Windows.Controls;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    public class DebuggingTreeViewControlViewModel : ViewModelBase
    {
        #region Public Constructors

        public DebuggingTreeViewControlViewModel(IShapeDataViewModel shapeDataViewModel)
        {
            this.ShapeDataViewModel = shapeDataViewModel;
        }

        #endregion
        #region Public Properties

        public IShapeDataViewModel ShapeDataViewModel { get; }

        #endregion
    }
}
