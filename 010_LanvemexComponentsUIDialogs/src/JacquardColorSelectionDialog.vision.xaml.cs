using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// A dialog for Jacquard color selection.
    /// </summary>
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.DialogBase" />
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.IJacquardColorSelectionDialog" />
    public partial class JacquardColorSelectionDialog : DialogBase, IJacquardColorSelectionDialog
    {
        /// <summary>
        /// The viewmodel for this dialog
        /// </summary>
        private JacquardColorSelectionDialogViewModel viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="JacquardColorSelectionDialog"/> class.
        /// </summary>
        public JacquardColorSelectionDialog()
        {
            // The view model is set as the DataContext before InitializeComponent, so the XAML
            // bindings resolve against it from the start.
            this.viewModel = new JacquardColorSelectionDialogViewModel();
            this.DataContext = this.viewModel;

            // init UI components
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the dialog with the specified table item.
        /// </summary>
        /// <param name="tables">table data</param>
        /// <param name="currentItem">The table item.</param>
        /// <param name="isColor">Determines if design is for a color pattern</param>
        public void Init(ITableData tables, IJacquardItemViewModel currentItem, bool isColor)
        {
            // This must run before the dialog is shown; until it does, the view model has no
            // jacquard item and OK stays disabled.
            this.viewModel.Init(tables, currentItem, isColor);
        }
    }
}
