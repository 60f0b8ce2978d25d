/*
 * Ribbon menu for patterns that loads its markup, hides the show-file-report button, then runs
 * Init to apply a security check.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

using Lanvemex.Components.Infrastructure;

using System.Windows;



namespace Lanvemex.Components.UI.MainWindow
{
    public partial class MenuControlPattern : Menu
    {
        public MenuControlPattern()
        {
            InitializeComponent();
            ribbonButtonShowFileReport.Visibility = Visibility.Collapsed;

            // Init
            Init();
        }


        private void Init()
        {
            // The right is checked only once, at construction, so a later grant does not show the
            // visualizer again.
            if (!AccessSecurity.IsRightGranted(SecurityRights.VisualizerGlobalStatus))
            {
                globalStatusVisualizer.Visibility = Visibility.Collapsed;
            }
        }
    }
}
