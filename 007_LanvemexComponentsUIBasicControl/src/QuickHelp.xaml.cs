/*
 * User control that offers two info icons, one for ordinary and one for dark backgrounds.
 * ImageLibrary.LoadVectorGraphic is called each time either property is read.
 */
using System.Windows.Controls;
using System.Windows.Media;


namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public partial class QuickHelp : UserControl
    {
        public QuickHelp()
        {
            InitializeComponent();
        }

        public DrawingBrush QuickHelpImage
        {
            get { return ImageLibrary.LoadVectorGraphic("Info16", false); }
        }

        public DrawingBrush DarkBackgroundQuickHelpImage
        {
            get
            {
                return ImageLibrary.LoadVectorGraphic("Info16_White", false);
            }
        }
    }
}
