/*
 * Code-behind for a WPF window; its constructor only calls InitializeComponent, which builds the
 * content declared in the matching XAML.
 */
using Lanvemex.Components.UI.Theme;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.MainWindow.Views.MainWindows.ShapeGrading
{
    /// <summary>
    /// Interaction logic for TestGradingViewView.xaml
    /// </summary>
    public partial class TestGradingViewView : System.Windows.Window
    {

        public TestGradingViewView()
        {
            InitializeComponent();
        }

    }
}
