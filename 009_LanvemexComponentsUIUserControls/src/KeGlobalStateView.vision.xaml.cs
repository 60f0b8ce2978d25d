using System.Windows.Controls;
using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.UserControls
{
    /// <summary>
    /// View for MoveToGlobalState pop-up
    /// </summary>
    public partial class KeGlobalStateView : UserControlBase
    {
        #region .ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="KeGlobalStateView"/> class.
        /// </summary>
        public KeGlobalStateView()
        {
            InitializeComponent();
            // Sets its own view model, so any DataContext inherited from the parent is replaced.
            DataContext = new KeGlobalStateViewModel();
        }

        #endregion .ctor
    }
}
