/*
 * Shows a 16-by-16 rectangle whose Fill comes from the column binding, for both display and
 * editing; the two generators differ only in the editing flag passed to ApplyStyle.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
	internal class DataGridIconColumn : DataGridColumnBase
	{
		public DataGridIconColumn()
		{
		}

		protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateImage(cell, true);
		}

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			return this.GenerateImage(cell, false);
		}

		private Rectangle GenerateImage(DataGridCell cell, bool isEditing)
		{
			// A Rectangle already in the cell is reused and re-sized, re-styled and re-bound;
			// otherwise a new one is made.
			Rectangle content = (cell != null ? cell.Content as Rectangle : null) ?? new Rectangle();
			content.Height = 16;
			content.Width = 16;
			base.ApplyStyle(isEditing, true, content);
			base.ApplyBaseBindings(content);
			base.ApplyBinding(content, Shape.FillProperty);
			return content;
		}
	}
}
