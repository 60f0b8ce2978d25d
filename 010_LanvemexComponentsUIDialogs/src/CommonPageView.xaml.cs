using System.Windows.Controls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// A page of the options dialog; its controller sets the page's view model as data context.
    /// </summary>
    public partial class CommonPageView : UserControl
    {
        public CommonPageView()
        {
            InitializeComponent();
        }
    }
}
