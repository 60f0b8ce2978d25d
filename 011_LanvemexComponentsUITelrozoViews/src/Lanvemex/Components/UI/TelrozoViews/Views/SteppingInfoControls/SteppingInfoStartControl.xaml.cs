using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Views.SteppingInfoControls
{
    /// <summary>
    /// Shows the stepping start data of a fabric piece's active size; the grading view controller sets its view model as DataContext.
    /// </summary>
    public partial class SteppingInfoStartControl : UserControl
    {
        public SteppingInfoStartControl()
        {
            InitializeComponent();
        }
    }
}
