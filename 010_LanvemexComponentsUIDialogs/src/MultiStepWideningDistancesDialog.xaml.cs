using Lanvemex.Components.UI;
using Lanvemex.Components.UI.Dialogs;
using Lanvemex.Components.ViewModelFactory;

using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for MultiStepWideningDistancesDialog.xaml
    /// </summary>
    public partial class MultiStepWideningDistancesDialog : DialogBase, IMultiStepWideningDistancesDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiStepWideningDistancesDialog"/> class.
        /// </summary>
        public MultiStepWideningDistancesDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the <see cref="MultiStepWideningDistancesDialogViewModel"/> object to be used as <see cref="FrameworkElement.DataContext"/>.
        /// </summary>
        public MultiStepWideningDistancesDialogViewModel ViewModel
        {
            get
            {
                // Null when the DataContext is not of this type, and Init and Update would then
                // throw.
                return this.DataContext as MultiStepWideningDistancesDialogViewModel;
            }
        }

        public void Init(ISingleShapeViewModel singleShapeViewModel, ITableItemShapeLineViewModel shapeLineTableItemViewModel)
        {
            // The caller must set the DataContext before Init or Update are called.
            this.ViewModel.Init(singleShapeViewModel, shapeLineTableItemViewModel);
        }

        public void Update(ITableItemShapeLineViewModel shapeLineTableItemViewModel)
        {
            this.ViewModel.Update(shapeLineTableItemViewModel);
        }
    }
}
