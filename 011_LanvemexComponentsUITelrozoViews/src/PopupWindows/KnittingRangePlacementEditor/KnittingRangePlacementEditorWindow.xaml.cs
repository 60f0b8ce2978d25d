/*
 * Positions the placement editor relative to a screen point and closes it through the controller
 * on Return or Escape, so the view model's cleanup runs as well.
 */
using System.Windows;
using System.Windows.Input;

namespace Lanvemex.Components.UI.TelrozoViews.Common.PopupWindows.KnittingRangePlacementEditor
{
	/// <summary>
	/// Interaction logic for KnittingRangePlacementEditorWindow.xaml
	/// </summary>
	public partial class KnittingRangePlacementEditorWindow : Window
	{
		public KnittingRangePlacementEditorWindow()
		{
			InitializeComponent();
		}

		public KnittingRangePlacementEditorWindow(Point startupPosition)
		{
			InitializeComponent();
			// A point of (500, 400) gives Top 270 and Left 510, so the window opens above and to
			// the right of the cursor.
			Top = startupPosition.Y - 130;
			Left = startupPosition.X + 10;
		}

		/// <summary>
		/// PreviewKeyDown reaches the window before its focused controls. Since edits are already
		/// committed, Return and Escape have the same effect.
		/// </summary>
		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);
			switch (e.Key)
			{
				case Key.Return:
				{
					KnittingRangePlacementEditorController.Close();
					break;
				}
				case Key.Escape:
				{
					KnittingRangePlacementEditorController.Close();
					break;
				}
			}
		}
	}
}
