using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for GoreKnittingOptionsDialog
    /// </summary>
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.DialogBase" />
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.IGoreKnittingOptionsDialog" />
    public partial class GoreKnittingOptionsDialog : DialogBase, IGoreKnittingOptionsDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GoreKnittingOptionsDialog" /> class.
        /// </summary>
        public GoreKnittingOptionsDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public GoreKnittingOptionsDialogViewModel ViewModel
        {
            // This is null until Init has set the DataContext.
            get { return base.ViewModel as GoreKnittingOptionsDialogViewModel; }
        }

        /// <summary>
        /// Initializes the specified is TELROZO.
        /// </summary>
        /// <param name="isTelrozo">if set to <c>true</c> [is TELROZO].</param>
        /// <param name="singleShape">The single shape.</param>
        /// <param name="shapeLine">The shape line.</param>
        public void Init(bool isTelrozo, ISingleShapeViewModel singleShape, ITableItemShapeLineViewModel shapeLine)
        {
            // A new view model is created on every Init and replaces any previous DataContext.
            this.DataContext = new GoreKnittingOptionsDialogViewModel(isTelrozo, singleShape, shapeLine);

            this.InitViewModel();
        }
    }
}
