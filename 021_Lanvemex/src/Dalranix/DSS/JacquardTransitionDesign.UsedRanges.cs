namespace Dalranix.DSS {
    using System;
    using Lanvemex.Components.Data.PatternData.State;

    internal sealed partial class JacquardTransitionDesign {
        /// <summary>
        /// Gathers the row ranges that the run works on (usedRanges, which Process, FindDesignRegion
        /// and CreateFoundJacquardRangesForGaps read): with useSelection, each run of adjacent rows
        /// holding a needle the user selected; otherwise all rows of the state as one range.
        /// </summary>
        private void GetIntersections(Boolean useSelection) {
            this.usedRanges.Clear();
            TRange range = null;

            foreach (IRowData row in this.StateData.Rows) {
                if (useSelection && !row.AnyManuallySelectedNeedles()) {
                    range = null;
                    continue;
                }

                if (range == null || range.ToRowIndex != row.RowIndex - 1) {
                    range = new TRange { FromRowIndex = row.RowIndex, ToRowIndex = row.RowIndex };
                    this.usedRanges.Add(range);
                } else {
                    range.ToRowIndex = row.RowIndex;
                }
            }
        }
    }
}
