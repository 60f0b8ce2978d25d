using System;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// Members that the density correction and line helpers piece (SingleShapeBusiness.DensityCorrection.cs) calls: the shape line
    /// table it adds correction lines to, a line's start, the correction at a density change and
    /// the position arithmetic along a line.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The shape line table of the single shape worked on.
        /// </summary>
        private ITableRefShapeLine Table
        {
            get { return aud.TableShapeLineViewModel.DataTable; }
        }

        /// <summary>
        /// Where a line begins: at the end of the line before it in its element (as
        /// GetOtherGradingPointOfLine reads a line's ends); the first line at its end less its size.
        /// </summary>
        private Point GetLineStartPoint(ITableItemShapeLineViewModel line)
        {
            ITableRefShapeLine table = line.SingleShapeViewModel.TableShapeLineViewModel.DataTable;
            Key16 previousKey = aua.GetPreviousLine(table, line.ShapeElementViewModel.ShapeElement, line.Key, false);
            if (previousKey.Key == Key16.Empty.Key)
            {
                return new Point(line.AbsolutePositionInCm.X - line.LineSizeXInCm, line.AbsolutePositionInCm.Y - line.LineSizeYInCm);
            }
            return line.SingleShapeViewModel.GetShapeLineItemViewModel(table[previousKey]).AbsolutePositionInCm;
        }

        /// <summary>
        /// The correction at a stitch density change: the stitches that the same width gains or
        /// loses in the new density, added to the line as a correction sub line across at the
        /// position reached, in the item's density (true) or the shape's (false); the item is then
        /// the previous line.
        /// </summary>
        private void InsertAdjustment(ref double position, ref ITableItemShapeLineViewModel previous, ITableItemShapeLineViewModel item, int difference, ITableItemShapeLineViewModel line, double previousDensity, double currentDensity, bool atItem)
        {
            double unit = aud.ShapeDataViewModel.GradingDataViewModel.GradingPropertiesDataViewModel.StitchDensityTo;
            double width = (difference * unit) / currentDensity;
            double height = 0.0;
            int stitchesX = 0;
            int stitchesY = 0;
            ITableItemStitchDensityViewModel density = atItem ? item.StitchDensityViewModel : aud.SingleShape.StitchDensityViewModel;
            this.AddCorrectionLine(GetLineStartPoint(line).X, position, line, unit, density, item.SubIndex, ref width, ref height, ref stitchesX, ref stitchesY);
            position += height;
            previous = item;
        }

        /// <summary>
        /// Position arithmetic along a line: a line of the left half (or of an inverted element, not
        /// both) runs towards smaller values.
        /// </summary>
        private static class Geometry
        {
            public static double Move(double value, double distance, bool reversed, LineLocation location)
            {
                return (reversed ^ (location == LineLocation.LeftHalf)) ? value - distance : value + distance;
            }

            public static double Add(double value, double distance)
            {
                return value + distance;
            }

            public static double Offset(double value, double start, LineLocation location)
            {
                return (location == LineLocation.LeftHalf) ? start - value : value - start;
            }

            public static double Difference(double value, double start)
            {
                return value - start;
            }

            /// <summary>
            /// Whether the value lies within the tolerance of the target.
            /// </summary>
            public static bool IsWithin(double value, double target, double tolerance)
            {
                return Math.Abs(value - target) <= tolerance;
            }
        }
    }
}
