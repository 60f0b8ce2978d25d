/*
 * Code-behind for the properties view: it loads its XAML in the constructor, and its cleanup
 * override does nothing.
 */
namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    ///     Interaction logic for PatternElementPropertiesView.xaml
    /// </summary>
    public partial class PatternElementPropertiesView : UserControlBase
    {
        public PatternElementPropertiesView()
        {
            this.InitializeComponent();
        }

        public override void Cleanup()
        {
        }
    }
}
