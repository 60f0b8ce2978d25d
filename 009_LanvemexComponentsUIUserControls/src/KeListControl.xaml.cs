/*
 * Hosts the knitting element list. The constructor creates the view model and gives it a
 * back-reference to this control. Two handlers close the favorites popup through the view model's
 * IsKeFavoritesOpen flag: one on Escape, the other when the pointer leaves the popup border.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using Lanvemex.Components.UI.BasicControls;
    using ActiproSoftware.Windows.Controls.Ribbon.Controls;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.IO.KnittingElements;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.UI.CommonResources;
    using System.Runtime.CompilerServices;
	using System.Windows.Controls;
	using Lanvemex.Components.UI.BasicControls.Controls;
	using Point = System.Windows.Point;
	using Visibility = System.Windows.Visibility;

    /// <summary>
    /// Interaction logic for KeListControl.xaml
    /// </summary>
    public partial class KeListControl : UserControlBase, IKnittingElementListControl
    {
        public KeListControl()
        {
	        this.InitializeComponent();
            this.DataContext = new KeListControlViewModel();
            // The view model reads this control's ActualHeight to size the favorites popup;
            // without this reference it falls back to a height of 200.
            this.ViewModel.KeListControl = this;
        }

        public KeListControlViewModel ViewModel => (KeListControlViewModel)DataContext;

        private void PopupKeFavorites_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.ViewModel.IsKeFavoritesOpen = false;
            }
        }

        private void Popup_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only a position outside the border's bounds closes the popup, and edges count as
            // outside: with ActualWidth 300, X = 300 or X = 0 closes it, while X = 150, Y = 10
            // keeps it open.
            Point inPopup = e.GetPosition(this.popupBorder);

            if (inPopup.X >= this.popupBorder.ActualWidth || inPopup.X <= 0 || inPopup.Y >= this.popupBorder.ActualHeight || inPopup.Y <= 0)
            {
                this.ViewModel.IsKeFavoritesOpen = false;
            }
        }
    }
}
