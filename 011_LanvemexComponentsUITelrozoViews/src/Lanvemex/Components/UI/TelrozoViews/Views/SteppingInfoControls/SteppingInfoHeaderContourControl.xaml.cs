/*
 * Code-behind for the contour stepping-info control; it only loads its XAML, and whoever creates
 * it supplies the DataContext.
 */
using System.Windows.Controls;

namespace Lanvemex.Components.UI.TelrozoViews.Views.SteppingInfoControls
{
    /// <summary>
    /// Interaction logic for SteppingInfoContourControl.xaml
    /// </summary>
    public partial class SteppingInfoHeaderContourControl : UserControl
    {
        public SteppingInfoHeaderContourControl()
        {
            InitializeComponent();
        }
    }
}
