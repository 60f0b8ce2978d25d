/*
 * Manages a single drawing-tool info popup through static fields. Show closes any previous popup
 * and opens a new one owned by the main window, with the caller's view model as DataContext. It
 * then places the popup beside the mouse, and SetWindowPosition can move it afterwards. The
 * DrawingToolInfoViewModel created in Show is kept only so that Close can call its Cleanup.
 */
using System.Windows;
using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DrawingToolInfo
{
    public static class DrawingToolInfoController
    {
        static DrawingToolInfoWindow drawingToolInfoWindow;
        static DrawingToolInfoViewModel drawingToolInfoViewModel;

        public static void Show(ViewModelBase viewModelBase)
        {
            Close();

            Point mousePosition = Application.Current.MainWindow.PointToScreen(Mouse.GetPosition(Application.Current.MainWindow));

            drawingToolInfoViewModel = new DrawingToolInfoViewModel();

            drawingToolInfoWindow = new DrawingToolInfoWindow
            {
                Owner = Application.Current.MainWindow,
                DataContext = viewModelBase,
            };

            SetWindowPosition(mousePosition);

            drawingToolInfoWindow.Show();
        }

        public static bool IsOpen
        {
            get
            {
                // Close collapses the window before closing it, so IsOpen turns false even though
                // the field still refers to the window.
                return drawingToolInfoWindow != null && drawingToolInfoWindow.Visibility == Visibility.Visible;
            }
        }

        public static void Close()
        {
            // Check if window is already closed
            if (drawingToolInfoWindow == null)
            {
                return;
            }

            drawingToolInfoWindow.Visibility = Visibility.Collapsed;
            drawingToolInfoViewModel?.Cleanup();
            drawingToolInfoWindow.Close();
        }

        public static void SetWindowPosition(Point mousePosition)
        {
            // Check if window is already closed
            if (drawingToolInfoWindow == null)
            {
                return;
            }

            // Example: a mouse point of (500, 300) gives Top 270 and Left 530, just above and
            // right of the pointer.
            drawingToolInfoWindow.Top = mousePosition.Y - 30;
            drawingToolInfoWindow.Left = mousePosition.X + 30;
        }
    }
}
