using Lanvemex.Components.Business;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Interaction logic for CurveCalculationParametersDialog
    /// </summary>
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.DialogBase" />
    /// <seealso cref="Lanvemex.Components.UI.Dialogs.ICurveCalculationParametersDialog" />
    public partial class CurveCalculationParametersDialog : DialogBase, ICurveCalculationParametersDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CurveCalculationParametersDialog" /> class.
        /// </summary>
        public CurveCalculationParametersDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>
        /// The view model.
        /// </value>
        public CurveCalculationParametersDialogViewModel ViewModel
        {
            // This is null until Init has set the DataContext.
            get { return base.ViewModel as CurveCalculationParametersDialogViewModel; }
        }

        /// <summary>
        /// Initializes the specified is TELROZO.
        /// </summary>
        /// <param name="isTelrozo">if set to <c>true</c> [is TELROZO].</param>
        /// <param name="tableItemShapeLineViewModel">shape line view model</param>
        /// <param name="singleShapeViewModel">single shape view model</param>
        public void Init(bool isTelrozo, ITableItemShapeLineViewModel tableItemShapeLineViewModel, ISingleShapeViewModel singleShapeViewModel)
        {
            // Init must be called before ViewModel is used; the parameters are passed in a
            // different order from the gore dialog, with the shape line before the single shape.
            this.DataContext = new CurveCalculationParametersDialogViewModel(isTelrozo, tableItemShapeLineViewModel, singleShapeViewModel);

            this.InitViewModel();
        }
    }
}
