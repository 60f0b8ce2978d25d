using Lanvemex.Components.Data.PatternData.Grading;

namespace Lanvemex.Components.UI.UserControls
{
    public partial class ShapeGradingPropertiesView
    {
        /// <summary>
        /// Creates a new instance of the ShapeGradingPropertiesView.
        /// </summary>
        public ShapeGradingPropertiesView()
        {
            InitializeComponent();
            // The monitoring radio buttons show the view model's monitoring; a checked one sets it.
            WatchStitchRadioBttn.Checked += (sender, e) => ViewModel.DeviationMeasuringUnitMonitoring = DeviationMeasuringUnitMonitoring.Stitches;
            WatchCmInchRadioBttn.Checked += (sender, e) => ViewModel.DeviationMeasuringUnitMonitoring = DeviationMeasuringUnitMonitoring.Linear;
        }

        /// <summary>
        /// Gets the view model that holds the
        /// data and logic that is used within the view.
        /// </summary>
        public ShapeGradingPropertiesViewModel ViewModel
        {
            get
            {
                // Returns null when the DataContext is not a ShapeGradingPropertiesViewModel, so
                // callers have to check the result before using it.
                return DataContext as ShapeGradingPropertiesViewModel;
            }
        }
    }
}
