/*
 * Ribbon menu control whose layout comes from its XAML markup; the constructor only loads that
 * markup through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.MainWindow
{
    /// <summary>
    /// Interaction logic for CustomMenuControl.xaml
    /// </summary>
    public partial class CustomMenuControl : ActiproSoftware.Windows.Controls.Ribbon.Controls.Menu
    {
        public CustomMenuControl()
        {
            InitializeComponent();
        }
    }
}
