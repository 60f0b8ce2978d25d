/*
 * Code-behind for a TabControl subclass whose content comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// ShapeLineAttributeControl interaction logic
    /// </summary>
    public partial class ShapeLineAttributeControl : TabControl
    {
        public ShapeLineAttributeControl()
        {
            // Loads the tabs declared in XAML; without this call the control stays empty.
            InitializeComponent();
        }
    }
}
