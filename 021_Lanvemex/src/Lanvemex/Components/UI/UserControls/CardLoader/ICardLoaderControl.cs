/*
 * Declares what a card loader control offers callers: a settable WPF view and a read-only paste
 * command for the ribbon.
 */
namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    using Lanvemex.Components.UI;
    using System.Runtime.InteropServices;
    using System.Windows;

    [Guid("32F477E5-BA44-4911-9192-8C15204F4430")]
    public interface ICardLoaderControl
    {
        FrameworkElement CardLoaderControlView { get; set; }

        ActionRibbonCommand PasteCommand { get; }
    }
}
