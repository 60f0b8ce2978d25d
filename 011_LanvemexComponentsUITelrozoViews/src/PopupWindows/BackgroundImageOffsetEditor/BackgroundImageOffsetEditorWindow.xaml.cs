/*
 * Positions the offset editor window just above and right of a given screen point, and closes it
 * through the controller when Escape or Return is pressed.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.BackgroundImageOffsetEditor
{
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaktionslogik für BackgroundImageOffsetEditorWindow.xaml
    /// </summary>
    public partial class BackgroundImageOffsetEditorWindow : Window
    {
        public BackgroundImageOffsetEditorWindow(Point? startupPosition)
        {
            InitializeComponent();
            if (startupPosition != null)
            {
                // The window opens 130 units above and 10 units to the right of the given point. A
                // null point keeps the default position.
                this.Top = startupPosition.GetValueOrDefault().Y - 130;
                this.Left = startupPosition.GetValueOrDefault().X + 10;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Both keys go through the controller rather than this.Close, so the view model's
            // cleanup also runs.
            switch (e.Key)
            {
                case Key.Escape:
                case Key.Return:
                    BackgroundImageOffsetEditorController.Close();
                    break;
            }
        }
    }
}
