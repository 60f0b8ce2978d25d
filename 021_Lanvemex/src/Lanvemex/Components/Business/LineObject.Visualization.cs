using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The line object's display mode and the display sizes it gives a shape line (the shape line
    /// business's endure line helpers).
    /// </summary>
    public partial class LineObject
    {
        /// <summary>
        /// The coordinates the sizes are shown in (Cartesian: width and height; polar: length and
        /// angle); kept as set.
        /// </summary>
        public CoordinateType VisualizationMode { get; set; }

        /// <summary>
        /// The line whose direction a polar angle is measured from; null for none.
        /// </summary>
        public LineObject VisualizationReference { get; set; }

        /// <summary>
        /// Sets the display mode and the reference line.
        /// </summary>
        public void VisMode(CoordinateType coordinateType, LineObject reference = null)
        {
            VisualizationMode = coordinateType;
            VisualizationReference = reference;
        }

        /// <summary>
        /// Writes the line object's sizes to the shape line's display sizes: width, height,
        /// stitches and rows, and in polar mode also the length and the angle (in degrees, from
        /// the reference line's). Without a mode the one set by <see cref="VisMode"/> is taken.
        /// </summary>
        public void AutomatedSizeCalculation(ITableItemRefShapeLine shapeLine, CoordinateType? coordinateType = null)
        {
            shapeLine.VisualizationWidth = (int)Math.Round(LineX);
            shapeLine.VisualizationHeight = (int)Math.Round(LineY);
            shapeLine.VisualizationStitches = StitchX;
            shapeLine.VisualizationRows = StitchY;
            if ((coordinateType ?? VisualizationMode) == CoordinateType.PolarCoordinates)
            {
                shapeLine.VisualizationLength = (int)Math.Round(Math.Sqrt((double)StitchX * StitchX + (double)StitchY * StitchY));
                double referenceAngle = VisualizationReference == null ? 0 : Math.Atan2(VisualizationReference.StitchY, VisualizationReference.StitchX);
                shapeLine.VisualizationAngel = (int)Math.Round((Math.Atan2(StitchY, StitchX) - referenceAngle) * 180 / Math.PI);
            }
        }
    }
}
