/*
 * Keeps at most one background image offset editor open at a time. Show closes any previous
 * editor, creates a new window near the mouse pointer and attaches a new view model for the given
 * image. Close cleans up the view model before closing the window, so its table item subscription
 * is released.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.BackgroundImageOffsetEditor
{
    using System.Windows;
    using System.Windows.Input;
    using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

    /// <summary>
    /// The backgroundimage view settings editor controller.
    /// </summary>
    public static class BackgroundImageOffsetEditorController
    {
        /// <summary>
        /// This holds the last window shown. It is shared by Show and Close, and by the window and
        /// view model, which call Close.
        /// </summary>
        private static BackgroundImageOffsetEditorWindow backgroundImageEditorWindow;

        /// <summary>
        /// Shows the specified background image view model.
        /// </summary>
        /// <param name="backgroundImageViewModel">The background image view model.</param>
        /// <param name="owner">The owner.</param>
        public static void Show(BackgroundImageViewModel backgroundImageViewModel, Window owner = null)
        {
            Close();
            // The mouse position is converted to screen coordinates relative to the main window.
            // Without a main window the position is null and the window keeps its default
            // placement.
            backgroundImageEditorWindow = new BackgroundImageOffsetEditorWindow(Application.Current.MainWindow?.PointToScreen(Mouse.GetPosition(Application.Current.MainWindow)))
                                          {
                                              // When no owner is passed, the main window becomes
                                              // the owner.
                                              Owner = owner ?? Application.Current.MainWindow,
                                          };
            var backgroundImageOffsetEditorViewModel = new BackgroundImageOffsetEditorViewModel(backgroundImageViewModel);
            backgroundImageEditorWindow.DataContext = backgroundImageOffsetEditorViewModel;
            backgroundImageEditorWindow.Show();
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public static void Close()
        {
            if (backgroundImageEditorWindow == null)
            {
                return;
            }

            (backgroundImageEditorWindow.DataContext as BackgroundImageOffsetEditorViewModel)?.Cleanup();
            backgroundImageEditorWindow.Close();
        }
    }
}
