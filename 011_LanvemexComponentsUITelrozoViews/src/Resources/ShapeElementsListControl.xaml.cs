/*
 * Code-behind for a user control that forwards key presses, seen in the tunnelling preview phase,
 * to whichever shape element wrapper the data-context view model currently has selected.
 */
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Resources
{
    public partial class ShapeElementsListControl : UserControl
    {
        #region Construct

        public ShapeElementsListControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        private void ShapeElementsListControl_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (this.DataContext is TelrozoViewViewModelBase vm)
            {
                // The ?. skips the call when nothing is selected; a DataContext of any other type
                // is ignored as well.
                vm.CurrentSelectedShapeElementDataWrapperViewModel?.HandleHotKey(e);
            }
        }

        #endregion
    }
}
