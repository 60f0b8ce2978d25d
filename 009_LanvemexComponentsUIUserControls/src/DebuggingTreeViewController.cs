/*
 * Builds a debugging tree view control and its view model from supplied shape data, links them
 * through the control's DataContext, and exposes the control for hosting.
 */
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.UserControls
{
    public class DebuggingTreeViewController : BindingBase, IDebuggingTreeViewController, ICleanup
    {
        #region Private Members

        DebuggingTreeViewControl view;
        DebuggingTreeViewControlViewModel viewModel;

        #endregion
        #region Public Methods

        /// <summary>
        /// Call this before View or Cleanup: until then View returns null and Cleanup has no view
        /// model to call.
        /// </summary>
        public void Init(IShapeDataViewModel shapeDataViewModel)
        {
            this.viewModel = new DebuggingTreeViewControlViewModel(shapeDataViewModel);
            this.view = new DebuggingTreeViewControl();
            this.view.DataContext = this.viewModel;
        }

        #endregion
        #region Public Properties

        public FrameworkElement View
        {
            get
            {
                return this.view;
            }
        }

        public void Cleanup()
        {
            this.viewModel.Cleanup();
        }

        #endregion
    }
}
