using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Views.SteppingInfoControls
{
    /// <summary>
    /// Shows the free shape marks of a fabric piece's active size; the grading view controller sets its view model as DataContext.
    /// </summary>
    public partial class SteppingInfoFreeShapeMarksControl : UserControl
    {
        public SteppingInfoFreeShapeMarksControl()
        {
            InitializeComponent();
        }
    }
}
