using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The segment data of a shape line that the template manager (VisionLogic) reads and sets on
    /// a neck's lines after a template load: its size, whether it closes the segment, its draft
    /// stepping height, whether it may be shifted, its fill column zone and its row range.
    /// </summary>
    public sealed class ShapeLineData
    {
        /// <summary>
        /// Gets or sets the size of the segment; 0 for a line without one.
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// Gets or sets whether the line closes its segment.
        /// </summary>
        public bool CloseTo { get; set; }

        /// <summary>
        /// Gets or sets the stepping height of the draft.
        /// </summary>
        public SteppingHeight SteppingHeightDraft { get; set; }

        /// <summary>
        /// Gets or sets whether the segment may be shifted.
        /// </summary>
        public bool ShiftingPossible { get; set; }

        /// <summary>
        /// Gets or sets the number of the zone-to-fill column; 0 for none.
        /// </summary>
        public int ZonesToFillColumnNo { get; set; }

        /// <summary>
        /// Gets or sets the first row of the segment.
        /// </summary>
        public int RowStart { get; set; }

        /// <summary>
        /// Gets or sets the last row of the segment.
        /// </summary>
        public int RowEnd { get; set; }
    }
}
