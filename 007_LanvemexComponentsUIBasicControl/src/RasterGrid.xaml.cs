/*
 * User control with no code of its own beyond loading its component layout.
 */
using System.Windows.Controls;


namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public partial class RasterGrid : UserControl
    {
        public RasterGrid()
        {
            InitializeComponent();
        }
    }
}
