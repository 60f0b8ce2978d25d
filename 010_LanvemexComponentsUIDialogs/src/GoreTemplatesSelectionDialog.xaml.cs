using Lanvemex.Components.ViewModelFactory;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Defines the <see cref="GoreTemplatesSelectionDialog" />
    /// </summary>
    public partial class GoreTemplatesSelectionDialog : DialogBase, IGoreTemplatesSelectionDialog
    {
        /// <summary>
        /// Stays null until Init runs; reading SelectedItem before that throws.
        /// </summary>
        private GoreTemplatesSelectionDialogViewModel goreTemplateViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoreTemplatesSelectionDialog"/> class.
        /// </summary>
        public GoreTemplatesSelectionDialog()
        {
            // The data context is set in Init, not here, because the view model needs the shape
            // arguments.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the SelectedItem
        /// </summary>
        public UserControls.GoreTemplateItem SelectedItem => goreTemplateViewModel.SelectedItem;

        /// <summary>
        /// The Init
        /// </summary>
        /// <param name="isTelrozo">The isTelrozo<see cref="bool"/></param>
        /// <param name="singleShape">The singleShape<see cref="ISingleShapeViewModel"/></param>
        /// <param name="shapeLine">The shapeLine<see cref="ITableItemShapeLineViewModel"/></param>
        /// <param name="withNeck">The withNeck<see cref="bool"/></param>
        public void Init(bool isTelrozo, ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine, bool withNeck)
        {
            // A new view model is built on each Init call, so calling Init again drops any earlier
            // selection.
            goreTemplateViewModel = new GoreTemplatesSelectionDialogViewModel(isTelrozo, singleShape, shapeLine, withNeck);
            DataContext = goreTemplateViewModel;
            // Must follow the DataContext assignment so the base dialog wires up the current view
            // model.
            InitViewModel();
        }

        /// <summary>
        /// A double click on a template confirms it, as OK does.
        /// </summary>
        private void OnTemplateDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            goreTemplateViewModel.OnTemplateDoubleClick();
        }
    }
}
