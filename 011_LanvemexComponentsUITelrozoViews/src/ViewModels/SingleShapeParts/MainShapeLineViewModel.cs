using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts
{
    using Lanvemex.Components.Data.PatternData.Shape;
    using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels;

    /// <summary>
    /// ViewModel of the main shape lines.
    /// </summary>
    public class MainShapeLineViewModel : MainShapeLineViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainShapeLineViewModel"/> class.
        /// </summary>
        /// <param name="telrozoSingleShapeViewModel">The TELROZO single shape view model.</param>
        /// <param name="tableItemShapeLineViewModel">The ViewModel for TableItemShapeLine.</param>
        public MainShapeLineViewModel(TelrozoSingleShapeViewModel telrozoSingleShapeViewModel, ITableItemShapeLineViewModel tableItemShapeLineViewModel) : base(telrozoSingleShapeViewModel, tableItemShapeLineViewModel)
        {
        }
    }
}
