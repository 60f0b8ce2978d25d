using System.Windows;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///   Interaction logic for ShapeLinePropertiesControl .xaml.
    /// </summary>
    public partial class ShapeLinePropertiesControl : UserControlBase
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="ShapeLinePropertiesControl" /> class.
        /// </summary>
        public ShapeLinePropertiesControl()
        {
            // Builds the visual tree from the XAML; the DataContext is set afterwards by the
            // controller.
            this.InitializeComponent();
        }
    }
}
