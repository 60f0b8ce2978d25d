using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.State;

namespace Cydanor.Vision.Designer
{
    /// <summary>
    /// The piece of the jacquard border that finds the row ranges it works on.
    /// </summary>
    internal sealed partial class AddJacquardBorder
    {
        /// <summary>
        /// With the selection, the runs of consecutive rows that are selected or hold a selected
        /// needle (or, with a selected column, every row); without it, the whole design.
        /// </summary>
        private void SetSelectionRanges(bool selected)
        {
            this.selectionRanges.Clear();
            if (!selected)
            {
                if (this.StateData.NrOfRows > 0)
                {
                    this.selectionRanges.Add(new RowRangeData { FromRowIndex = 0, ToRowIndex = this.StateData.NrOfRows - 1 });
                }

                return;
            }

            bool anyColumnSelected = this.StateData.Columns.Any(column => column.IsSelected);
            List<int> rows = this.StateData.Rows
                .Where(row => anyColumnSelected || row.IsSelected || row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).Any(kind => (kind & SelectionKind.Selection) == SelectionKind.Selection))
                .Select(row => row.RowIndex)
                .OrderBy(index => index)
                .ToList();
            for (int index = 0; index < rows.Count; index++)
            {
                if (index == 0 || rows[index] != rows[index - 1] + 1)
                {
                    this.selectionRanges.Add(new RowRangeData { FromRowIndex = rows[index], ToRowIndex = rows[index] });
                }
                else
                {
                    this.selectionRanges.Last().ToRowIndex = rows[index];
                }
            }
        }
    }
}
