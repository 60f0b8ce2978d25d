using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Infrastructure.Graphics;

namespace A
{
    /// <summary>
    /// Members that the shape graduation piece (BasicShapeGraduationModuleLogic.cs) calls in this
    /// form: the line crossing check's line entries and
    /// line extents, and a grading point's element type in the shape worked on.
    /// </summary>
    internal sealed partial class SingleShapeBusiness
    {
        /// <summary>
        /// A line of the crossing check: its view model (none for the shared main line end), the
        /// end point its extent gives and the segment that leads to it.
        /// </summary>
        private sealed class LineWithViewModel
        {
            public LineWithViewModel(ITableItemShapeLineViewModel shapeLineViewModel, Position<double> distance)
            {
                ShapeLineViewModel = shapeLineViewModel;
                Distance = distance;
            }

            public ITableItemShapeLineViewModel ShapeLineViewModel { get; }

            public Position<double> Distance { get; }

            public TaggedIntLineSegment2d<int> Segment { get; set; }
        }

        /// <summary>
        /// A line's extent in cm, as X and Y (the width and height the line covers).
        /// </summary>
        private static Position<double> GetDistance(ITableItemShapeLineViewModel shapeLine)
        {
            return new Position<double>(shapeLine.LineSizeXInCm, shapeLine.LineSizeYInCm);
        }

        /// <summary>
        /// The element type of the line or mark that places the grading point in the shape worked
        /// on; Unknown where it places none.
        /// </summary>
        private ShapeElementType GetShapeElementType(ITableItemGradingPointViewModel gradingPoint)
        {
            ITableItemRefPositionInfoBaseViewModel reference = gradingPoint.GetRefPositionInfoBaseVm(aud.ShapeSizeItemViewModel);
            ITableItemShapeLineViewModel line = reference as ITableItemShapeLineViewModel ?? (reference as ITableItemShapeMarkViewModel)?.TableItemShapeLineViewModel;
            return line?.ShapeElementViewModel?.ShapeElementType ?? ShapeElementType.Unknown;
        }
    }
}
