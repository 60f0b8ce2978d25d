using System;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// The closure of SingleShapeBusiness.GradingPointMoves.cs's search for another shared grading point on an element's lines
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
        /// whose methods the pieces hand to Where and Select. SingleShapeBusiness.DirectionAndLineErrors.cs's start check: the start
        /// lines are the main lines the user flags as the start (IsStartForMainLine), paired left
        /// and right; the start's offset in the grading view is the widest start geometry line of
        /// the left half, else of the right half; the start geometry (IsStartGeometry) is cleared
        /// and set again below the highest end of the start lines.
        /// </summary>
        private sealed partial class bu
        {
            public static readonly bu etq = new bu();

            /// <summary>The start lines (SingleShapeBusiness.DirectionAndLineErrors.cs's first selection).</summary>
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

            /// <summary>SingleShapeBusiness.ShapeUpdate.cs's cached filter of a point's dependencies (HH).</summary>
            public static Func<IGradingPointDependencyViewModel, bool> ewt;

            /// <summary>SingleShapeBusiness.ShapeUpdate.cs's cached filter of the lines whose placements are refreshed (DC).</summary>
            public static Func<ITableItemShapeLineViewModel, bool> ewu;

            /// <summary>SingleShapeBusiness.ShapeUpdate.cs's cached filter of the lines of the update passes (JC).</summary>
            public static Func<ITableItemShapeLineViewModel, bool> ewv;

            /// <summary>SingleShapeBusiness.cs's cached filter of the lines whose points a removed element frees (RH).</summary>
            public static Func<ITableItemShapeLineViewModel, bool> eui;

            /// <summary>SingleShapeBusiness.cs's cached filter of a copied element's lines whose mirror key is remapped (WH).</summary>
            public static Func<ITableItemRefShapeLine, bool> euj;

            /// <summary>
            /// A distribution dependency, the one kind SingleShapeBusiness.ShapeUpdate.cs applies after the dimensionings of a
            /// point with a position dependency (MXS), as SingleShapeBusiness.DependentGradingPoints.cs picks it.
            /// </summary>
            internal bool HH(IGradingPointDependencyViewModel dependency)
            {
                return dependency.Kind == GradingPointDependendyKind.Position;
            }

            /// <summary>A line that carries knitting range placements (SingleShapeBusiness.ShapeUpdate.cs refreshes them).</summary>
            internal bool DC(ITableItemShapeLineViewModel line)
            {
                return VFE.J(line).Any();
            }

            /// <summary>The main lines, which the update passes of SingleShapeBusiness.ShapeUpdate.cs work on (their sub lines follow them).</summary>
            internal bool JC(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine;
            }

            /// <summary>
            /// The line kept on the vertical axis through the origin: the mirror axis of a
            /// horizontal flip (SingleShapeBusiness.cs).
            /// </summary>
            internal bool VH(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine && line.IsVerticalAlwaysToOriginForMainLine;
            }

            /// <summary>
            /// The line kept on the horizontal axis through the origin: the mirror axis of a
            /// vertical flip (SingleShapeBusiness.cs).
            /// </summary>
            internal bool AH(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine && line.IsHorizontalAlwaysToOriginForMainLine;
            }

            /// <summary>A reference line placed by a grading point, whose position bounds a flip's axis (SingleShapeBusiness.cs).</summary>
            internal bool J(ITableItemRefShapeLine line)
            {
                return line.GradingPointKey.Key != Key16.Empty.Key;
            }

            /// <summary>The main lines that a flip moves; their sub lines are scaled with them (SingleShapeBusiness.cs).</summary>
            internal bool DH(ITableItemShapeLineViewModel line)
            {
                return line.IsMainLine;
            }

            /// <summary>The flipped lines whose points a flipped dimensioning must join (SingleShapeBusiness.cs).</summary>
            internal bool JH(ITableItemShapeLineViewModel line)
            {
                return DH(line);
            }

            /// <summary>A line's grading point (SingleShapeBusiness.cs).</summary>
            internal ITableItemGradingPointViewModel adas(ITableItemShapeLineViewModel line)
            {
                return ZHX.J(line);
            }

            /// <summary>The lines of the element placed by a grading point, for its control dimensionings (SingleShapeBusiness.cs).</summary>
            internal bool YH(ITableItemShapeLineViewModel line)
            {
                return ZHX.J(line) != null;
            }

            /// <summary>A line's grading point (SingleShapeBusiness.cs).</summary>
            internal ITableItemGradingPointViewModel adaw(ITableItemShapeLineViewModel line)
            {
                return ZHX.J(line);
            }

            /// <summary>The lines placed by a grading point, whose points a removed element frees (SingleShapeBusiness.cs).</summary>
            internal bool RH(ITableItemShapeLineViewModel line)
            {
                return ZHX.J(line) != null;
            }

            /// <summary>A copied line that names a mirrored line, whose key the copy remaps (SingleShapeBusiness.cs).</summary>
            internal bool WH(ITableItemRefShapeLine line)
            {
                return BGE.J(line).Key != RPT.J().Key;
            }

            /// <summary>A reference line placed by a grading point, which moves with its element (SingleShapeBusiness.cs).</summary>
            internal bool HH(ITableItemRefShapeLine line)
            {
                return line.GradingPointKey.Key != Key16.Empty.Key;
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.DirectionAndLineErrors.cs's start geometry pass: a line belongs to the start where its end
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
        /// <summary>
        /// The closure of SingleShapeBusiness.cs's flip of a shape element (LZV): the element flipped; its
        /// dimensionings and control dimensionings are those of the element's fabric piece.
        /// </summary>
        private sealed class LZV
        {
            public IShapeElementViewModel sourceShapeElementViewModel;
            public Func<ITableItemDimensioningViewModel, bool> eyh;
            public Func<ITableItemControlDimensioningViewModel, bool> eyi;

            public bool J(ITableItemDimensioningViewModel dimensioning)
            {
                return dimensioning.FabricPieceViewModel == OBT.J(SWX.J(sourceShapeElementViewModel));
            }

            public bool J(ITableItemControlDimensioningViewModel dimensioning)
            {
                ITableItemGradingPointViewModel start = RRE.J(dimensioning);
                return start != null && SCF.J(start) == OBT.J(SWX.J(sourceShapeElementViewModel));
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.cs's copy of a shape element (IZV): the copy's element view model is
        /// the one over the copied element.
        /// </summary>
        private sealed class IZV
        {
            public IShapeElement copiedShapeElement;

            public bool J(IShapeElementViewModel shapeElement)
            {
                return SRE.J(shapeElement) == copiedShapeElement;
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.cs's element move (QZV): a line's grading point is the point its
        /// reference line names.
        /// </summary>
        private sealed class QZV
        {
            public ITableItemRefShapeLine shapeLine;

            public bool J(ITableItemGradingPointViewModel point)
            {
                return NRE.J(point).Key == shapeLine.GradingPointKey.Key;
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.ShapeUpdate.cs's dimensioning pass of a point (FEV): the size-specific entries
        /// of the size worked on.
        /// </summary>
        private sealed class FEV
        {
            public IShapeSizeItemViewModel shapeSizeViewModel;
            public Func<ISizeSpecificDimensioningViewModel, bool> ezb;
            public Func<ISizeSpecificMeasurementOrFormulaViewModel, bool> ezc;
            public Func<ISizeSpecificMeasurementOrFormulaViewModel, bool> ezd;

            public bool J(ISizeSpecificDimensioningViewModel entry)
            {
                return entry.ShapeSizeId == shapeSizeViewModel.Id;
            }

            public bool J(ISizeSpecificMeasurementOrFormulaViewModel entry)
            {
                return entry.ShapeSizeId == shapeSizeViewModel.Id;
            }

            public bool WH(ISizeSpecificMeasurementOrFormulaViewModel entry)
            {
                return entry.ShapeSizeId == shapeSizeViewModel.Id;
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.ShapeUpdate.cs's line geometry update (SEV): the mirrored line is the line of
        /// the mirror key.
        /// </summary>
        private sealed class SEV
        {
            public Key16 mirroredKey;

            public bool J(ITableItemShapeLineViewModel line)
            {
                return NRE.J(line).Key == mirroredKey.Key;
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.ShapeUpdate.cs's position pass (LEV): the origin mark of the single shape, whose
        /// grading point is the point it places.
        /// </summary>
        private sealed class LEV
        {
            public ITableItemShapeMarkViewModel originShapeMarkPointViewModel;

            public bool J(ITableItemGradingPointViewModel point)
            {
                return ZHX.J(originShapeMarkPointViewModel) == point;
            }
        }

        /// <summary>
        /// The closure of SingleShapeBusiness.ShapeUpdate.cs's position pass per line location (IEV): the main lines at that
        /// location.
        /// </summary>
        private sealed class IEV
        {
            public LineLocation lineLocation;
            public Func<ITableItemShapeLineViewModel, bool> eze;

            public bool J(ITableItemShapeLineViewModel line)
            {
                return line.LineLocationForMainLine == lineLocation;
            }
        }
    }
}
