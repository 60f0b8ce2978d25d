/*
 * Keeps at most one dimension editor popup, held in a static field. Show first closes any earlier
 * editor. It then opens a new window owned by the main window, placed at the current mouse
 * position in screen coordinates. The window's DataContext is a DimensionEditorViewModel built
 * around the given grading dimension.
 */
using System.Windows.Input;
using Lanvemex.Components.UI.TelrozoViews.Common.ViewModels.SingleShapeParts;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.DimensionEditor
{
    public static class DimensionEditorController
    {
        static DimensionEditorWindow dimensionEditorWindow;

        public static void Show(GradingDimensionViewModel gradingDimensionViewModel)
        {
            // Closing first runs Cleanup on the previous view model, so its event handlers are
            // removed before the new editor subscribes its own.
            Close();

            System.Windows.Point mousePosition = System.Windows.Application.Current.MainWindow.PointToScreen(Mouse.GetPosition(System.Windows.Application.Current.MainWindow));

            DimensionEditorViewModel dimensionEditorViewModel = new DimensionEditorViewModel(gradingDimensionViewModel);

            dimensionEditorWindow = new DimensionEditorWindow(mousePosition, gradingDimensionViewModel.TelrozoSingleShapeViewModel.SingleShapeViewModel.ShapeDataViewModel)
            {
                Owner = System.Windows.Application.Current.MainWindow,
                DataContext = dimensionEditorViewModel,
            };

            dimensionEditorWindow.Show();
        }

        public static void Close()
        {
            // Check if window is already closed
            if (dimensionEditorWindow != null)
            {
                (dimensionEditorWindow.DataContext as DimensionEditorViewModel)?.Cleanup();
                dimensionEditorWindow.Close();
            }
        }
    }
}
