using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed partial class CFV
    {
        /// <summary>
        /// The closure of CFV.7.cs's search for another shared grading point on an element's lines
        /// (J(element, excludedPoint)): a line matches where its grading point
        /// (ZHX) is the candidate point.
        /// </summary>
        private sealed class EEV
        {
            public ITableItemGradingPointViewModel point;

            public bool J(ITableItemShapeLineViewModel line)
            {
                return ZHX.J(line) == point;
            }
        }

        /// <summary>
        /// The compiler's class of the pieces' lambdas that capture nothing: one instance (etq)
        /// whose methods the pieces hand to Where and Select. CFV.5.cs's start check: the start
        /// lines are the main lines the user flags as the start (IsStartForMainLine), paired left
        /// and right; the start's offset in the grading view is the widest start geometry line of
        /// the left half, else of the right half; the start geometry (IsStartGeometry) is cleared
        /// and set again below the highest end of the start lines.
        /// </summary>
        private sealed class bu
        {
            public static readonly bu etq = new bu();

            /// <summary>The start lines (CFV.5.cs's first selection).</summary>
            internal bool QH(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine && line.IsStartForMainLine;
            }

            /// <summary>The start geometry main lines of the left half.</summary>
            internal bool MH(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine && line.IsStartGeometry && line.LineLocationForMainLine == LineLocation.LeftHalf;
            }

            /// <summary>The start geometry main lines of the right half.</summary>
            internal bool KH(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine && line.IsStartGeometry && line.LineLocationForMainLine == LineLocation.RightHalf;
            }

            /// <summary>MH again, where the offset is taken from the left half.</summary>
            internal bool GH(ITableItemShapeLineViewModel line)
            {
                return MH(line);
            }

            /// <summary>A left start geometry line's width in stitches, outwards.</summary>
            internal int adbu(ITableItemShapeLineViewModel line)
            {
                return RPR.J(line.LineSizeXInStitches);
            }

            /// <summary>KH again, where the offset is taken from the right half.</summary>
            internal bool UH(ITableItemShapeLineViewModel line)
            {
                return KH(line);
            }

            /// <summary>A right start geometry line's width in stitches, outwards.</summary>
            internal int adbv(ITableItemShapeLineViewModel line)
            {
                return RPR.J(line.LineSizeXInStitches);
            }

            /// <summary>The lines whose start geometry flag is reset before the height check.</summary>
            internal bool OH(ITableItemShapeLineViewModel line)
            {
                return line.IsStartGeometry;
            }

            /// <summary>The start lines whose ends give the start height.</summary>
            internal bool BH(ITableItemShapeLineViewModel line)
            {
                return QH(line);
            }

            /// <summary>The height of a start line's end in cm.</summary>
            internal double adbb(ITableItemShapeLineViewModel line)
            {
                return line.AbsolutePositionYInCm;
            }
        }

        /// <summary>
        /// The closure of CFV.5.cs's start geometry pass: a line belongs to the start where its end
        /// lies no higher than the start height.
        /// </summary>
        private sealed class VEV
        {
            public double startHeight;

            public bool J(ITableItemShapeLineViewModel line)
            {
                return line.AbsolutePositionYInCm <= startHeight;
            }
        }
    }
}
