using Lanvemex.Components.ViewModelFactory;

using System.Windows;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for MultiStepNarrowingDistancesDialog.xaml
    /// </summary>
    public partial class MultiStepNarrowingDistancesDialog : DialogBase, IMultiStepNarrowingDistancesDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiStepNarrowingDistancesDialog"/> class.
        /// </summary>
        public MultiStepNarrowingDistancesDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the <see cref="MultiStepNarrowingDistancesDialogViewModel"/> object to be used as <see cref="FrameworkElement.DataContext"/>.
        /// </summary>
        public MultiStepNarrowingDistancesDialogViewModel ViewModel
        {
            get
            {
                // Null when the DataContext is not of this type, and Init and Update would then
                // throw.
                return this.DataContext as MultiStepNarrowingDistancesDialogViewModel;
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
