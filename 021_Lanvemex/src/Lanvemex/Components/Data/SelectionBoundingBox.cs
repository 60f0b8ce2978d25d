namespace Lanvemex.Components.Data
{
	using System;
	using System.Drawing;
	using System.Linq;
	using Lanvemex.Components.Data.PatternData.State;

	/// <summary>
	/// Calculates the selection bounding box in a <see cref="IStateDataBase"/>
	/// </summary>
	internal sealed class SelectionBoundingBox : ISelectionBoundingBox
	{
		/// <summary>
		/// Gets the actual bouding box of the selected object.
		/// </summary>
		/// <param name="rows">A reference to the rows in the state.</param>
		/// <param name="position">The referenced position.</param>
		/// <param name="maxRacking">The max racking.</param>
		/// <param name="isRackingMode">
		/// A value indicating whether the method is referenced in a state that
		/// has racking.
		/// </param>
		/// <returns>The bounding box of the selected objects.</returns>
		public Rectangle GetBoundingBox(IRowData[] rows, Position<int> position, int maxRacking, bool isRackingMode)
		{
			if (rows.Length < 1)
			{
				return Rectangle.Empty;
			}

			// Row index out of range gives an empty box instead of throwing.
			if (rows.Length <= position.Y || position.Y < 0)
			{
				return Rectangle.Empty;
			}

			// Selection data is indexed without racking, so the position is shifted back by
			// maxRacking first.
			var shiftedX = position.X - maxRacking;
			var row = rows[position.Y];

			if (row == null)
			{
				return Rectangle.Empty;
			}

			var selectionOnXYZ = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetAt(shiftedX, isRackingMode);
			// The box is built only when the clicked cell belongs to the last selected object.
			if (!selectionOnXYZ.HasFlag(SelectionKind.LastObject))
			{
				return Rectangle.Empty;
			}

			// The box covers every row that holds the last object, not only the clicked row.
			return this.GetBoundsFromStates(rows);
		}

		/// <summary>
		/// Gets the bouding box from the given states.
		/// </summary>
		/// <param name="rows">A reference to the rows in the state.</param>
		/// <returns>The bounding box of the selected objects.</returns>
		private Rectangle GetBoundsFromStates(IRowData[] rows)
		{
			// A row is counted only when it has a LastObject cell, and the clicked row always has
			// one, so the sentinels are always replaced.
			int minSelectionXIndex = int.MaxValue, maxSelectionXIndex = int.MinValue, minSelectionYIndex = int.MaxValue, maxSelectionYIndex = int.MinValue;

			foreach (var row in rows.Where(r => r != null))
			{
				var selectionOnXYZ = row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
				if (selectionOnXYZ.Contains(SelectionKind.LastObject))
				{
					minSelectionYIndex = Math.Min(row.RowIndex, minSelectionYIndex);
					maxSelectionYIndex = Math.Max(row.RowIndex, maxSelectionYIndex);
					minSelectionXIndex = Math.Min(selectionOnXYZ.IndexOf(kind => kind.HasFlag(SelectionKind.LastObject)), minSelectionXIndex);
					maxSelectionXIndex = Math.Max(selectionOnXYZ.LastIndexOf(kind => kind.HasFlag(SelectionKind.LastObject)), maxSelectionXIndex);
				}
			}

			// Width and height are inclusive, so +1; needles 4 to 6 give width 3.
			return new Rectangle(
				minSelectionXIndex,
				minSelectionYIndex,
				maxSelectionXIndex - minSelectionXIndex + 1,
				maxSelectionYIndex - minSelectionYIndex + 1);
		}
	}
}
