/*
 * Code-behind for the drawing-tool info popup; it only loads its XAML, and its key preview
 * override adds no key handling.
 */
using System.Windows;
using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DrawingToolInfo
{
    /// <summary>
    /// Interaction logic for DrawingToolInfoWindow.xaml
    /// </summary>
    public partial class DrawingToolInfoWindow : Window
    {
        public DrawingToolInfoWindow()
        {
            this.InitializeComponent();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
        }
    }
}
