using System.Windows.Controls;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// Description for ShapeGradingDescriptionView.
    /// </summary>
    public partial class ShapeGradingDescriptionView : UserControlBase
    {
        #region Constructor...
        /// <summary>
        /// Initializes a new instance of the ShapeGradingDescriptionView class.
        /// </summary>
        public ShapeGradingDescriptionView()
        {
            InitializeComponent();
        }
        #endregion

        #region DescriptionViewModel...
        /// <summary>
        /// Null whenever the DataContext is not a ShapeGradingDescriptionViewModel, including
        /// before one is assigned.
        /// </summary>
        public ShapeGradingDescriptionViewModel ViewModel
        {
            get { return DataContext as ShapeGradingDescriptionViewModel; }
        }
        #endregion
    }
}
