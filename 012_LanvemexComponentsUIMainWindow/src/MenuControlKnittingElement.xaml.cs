/*
 * Ribbon menu for knitting elements that loads its markup-defined controls, then hides the
 * show-file-report button.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

using System.Windows;



namespace Lanvemex.Components.UI.MainWindow
{
    public partial class MenuControlKnittingElement: Menu
    {
        public MenuControlKnittingElement()
        {
            InitializeComponent();

            ribbonButtonShowFileReport.Visibility = Visibility.Collapsed;
        }
    }
}
