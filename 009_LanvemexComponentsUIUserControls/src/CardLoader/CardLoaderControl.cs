/*
 * Builds the card loader view with a new view model as its data context. It exposes both the view
 * and that view model's paste command, so a host can place the view and bind the command.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    /// <summary>
    /// Komponentenklasse für das CardLoader-Control
    /// </summary>
    public class CardLoaderControl : ICardLoaderControl
    {
        public CardLoaderControl()
        {
            this.CardLoaderControlView = new CardLoaderControlView()
            {
                DataContext = new CardLoaderControlViewModel()
            };
        }


        public FrameworkElement CardLoaderControlView { get; set; }

        public ActionRibbonCommand PasteCommand
        {
            // Gives null when the view's data context is not a CardLoaderControlViewModel.
            get { return (this.CardLoaderControlView.DataContext as CardLoaderControlViewModel)?.PasteCodeCommand; }
        }
    }
}
