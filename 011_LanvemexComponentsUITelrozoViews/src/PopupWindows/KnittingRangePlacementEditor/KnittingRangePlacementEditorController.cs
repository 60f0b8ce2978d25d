/*
 * Keeps one placement editor popup tied to the main window: Show closes any editor it opened
 * before, then opens a new window near the mouse with a fresh view model. Close runs the view
 * model's Cleanup before closing the window.
 */
using System.Windows;
using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.KnittingRangePlacementEditor
{
	public static class KnittingRangePlacementEditorController
	{
		private static KnittingRangePlacementEditorWindow knittingRangePlacementEditorWindow;

		public static void Show(ViewModels.SingleShapeParts.KnittingRangePlacementViewModel knittingRangeViewModel)
		{
			Close();

			// The mouse position is taken relative to the main window and converted to screen
			// coordinates, because the window constructor uses it for Top and Left.
			knittingRangePlacementEditorWindow = new KnittingRangePlacementEditorWindow(Application.Current.MainWindow.PointToScreen(Mouse.GetPosition(Application.Current.MainWindow)))
			{
				Owner = Application.Current.MainWindow
			};

			var vm = new KnittingRangePlacementEditorViewModel(knittingRangeViewModel);
			knittingRangePlacementEditorWindow.DataContext = vm;
			knittingRangePlacementEditorWindow.Show();
		}

		public static void Close()
		{
			if (knittingRangePlacementEditorWindow == null)
				return;
			// Cleanup comes first so the view model drops its subscriptions to the shared table
			// and placement data.
			if (knittingRangePlacementEditorWindow.DataContext is KnittingRangePlacementEditorViewModel vm)
				vm.Cleanup();
			knittingRangePlacementEditorWindow.Close();
		}
	}
}
