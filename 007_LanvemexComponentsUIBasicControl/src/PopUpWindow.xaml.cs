using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Borderless, transparent window that sizes itself to its content and is placed by the caller.
    /// </summary>
    public class PopUpWindow : Window
    {
        internal static readonly DependencyProperty CloseCommandProperty =
            DependencyProperty.Register(nameof(CloseCommand), typeof(ICommand), typeof(PopUpWindow), new PropertyMetadata(null));

        public PopUpWindow()
        {
            // With WindowStyle None the grip is the only visible way to resize.
            ResizeMode = ResizeMode.CanResizeWithGrip;
            // Transparency must be set before the window is shown, and WPF requires WindowStyle
            // None when transparency is on.
            AllowsTransparency = true;
            WindowStyle = WindowStyle.None;
            Background = Brushes.Transparent;
            SizeToContent = SizeToContent.WidthAndHeight;
            // Manual placement means the caller sets Left and Top, otherwise the window opens at
            // the default position.
            WindowStartupLocation = WindowStartupLocation.Manual;

            // Each instance gets its own close command that tears down the window.
            CloseCommand = new ActionCommand(OnCloseWindowCommandExecute);
        }
    
        public ICommand CloseCommand
        {
            get { return (ICommand)GetValue(CloseCommandProperty); }
            set { SetValue(CloseCommandProperty, value); }
        }

        public Brush CloseIcon
        {
            // Loaded again on every read.
            get { return ImageLibrary.LoadVectorGraphic("SymbolViewCloseIcon14", false); }
        }

        public Brush MouseOverCloseIcon
        {
            get { return ImageLibrary.LoadVectorGraphic("SymbolViewCloseIcon14_MouseOver", false); }
        }

        private void OnCloseWindowCommandExecute()
        {
            // Clear the bound CloseCommand property
            // in order to remove bidirectional bindings, and make sure the destructor is called.
            // In other words, avoid memory leaks.
            CloseCommand = null;

            // Remove the Content control as well.
            Content = null;

            // Close the window and raise the Closed event.
            Close();
        }
    }
}
