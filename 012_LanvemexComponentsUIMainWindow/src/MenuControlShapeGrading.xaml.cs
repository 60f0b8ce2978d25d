/*
 * Ribbon menu for shape grading that loads its markup, then runs Init to hide controls the current
 * user lacks rights for.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

using Lanvemex.Components.Infrastructure;

using System.Windows;



namespace Lanvemex.Components.UI.MainWindow
{
    public partial class MenuControlShapeGrading: Menu
    {
        public MenuControlShapeGrading()
        {
            InitializeComponent();

            // Init
            Init();
        }


        private void Init()
        {
            // Without the global status right, the visualizer is collapsed and takes up no layout
            // space.
            if (!AccessSecurity.IsRightGranted(SecurityRights.VisualizerGlobalStatus))
            {
                globalStatusVisualizer.Visibility = Visibility.Collapsed;
            }
        }
    }
}
