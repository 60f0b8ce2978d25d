/*
 * Declares a user control whose constructor loads its XAML, plus an internal holder that pairs an
 * absolute point with a shape-line view model.
 */
using System.Windows;
using System.Windows.Controls;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Views
{
  internal class ShapeLineAbsolutePositionInfo
  {
    internal Point AbsPosition { get; set; }
    internal ITableItemShapeLineViewModel TableItemShapeLineViewModel { get; set; }
	}

	/// <summary>
	/// Interaction logic for ShapeLineDetailsView.xaml
	/// </summary>
	public partial class ShapeLineDetailsView : UserControl
	{
		public ShapeLineDetailsView()
		{
			this.InitializeComponent();
		}
	}
}
