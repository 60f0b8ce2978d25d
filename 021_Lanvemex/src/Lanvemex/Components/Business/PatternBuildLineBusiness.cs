using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The build line of a piece's pattern: the points of its shapes' lines and the positions its
    /// grading points take from each other, in every size. One instance serves all pieces.
    /// </summary>
    internal sealed class PatternBuildLineBusiness
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        internal static PatternBuildLineBusiness Current { get; } = new PatternBuildLineBusiness();

        /// <summary>
        /// Removes the points of the shape's lines, which are built again from its grading points.
        /// </summary>
        internal void RemoveShapeLinePointsData(ISingleShapeViewModel singleShapeViewModel)
        {
            singleShapeViewModel.SingleShape.Elements.Clear();
        }

        /// <summary>
        /// Puts the point, in every size of its piece, where its target places it; the key of a
        /// point that moved is added to the changed keys. Returns whether it moved in a size.
        /// </summary>
        internal bool ApplyGradingpointPosition(ITableItemGradingPointViewModel gradingPoint, ref HashSet<Key16> gradingPointsChanged)
        {
            bool applied = false;
            foreach (ISingleShapeViewModel singleShapeViewModel in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                ITableItemRefPositionInfoBaseViewModel position = gradingPoint.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
                if (position == null || position.AbsolutePositionInCm == position.TargetPositionInCm)
                {
                    continue;
                }
                position.AbsolutePositionInCm = position.TargetPositionInCm;
                applied = true;
            }
            if (applied)
            {
                gradingPointsChanged.Add(gradingPoint.Key);
            }
            return applied;
        }

        /// <summary>
        /// Puts the point, in every size of its piece, on the reference point's horizontal and/or
        /// vertical coordinate.
        /// </summary>
        internal void ApplyGradingpointPosition(ITableItemGradingPointViewModel gradingPoint, ITableItemGradingPointViewModel referenceGradingPoint, bool horizontal, bool vertical)
        {
            foreach (ISingleShapeViewModel singleShapeViewModel in gradingPoint.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                ITableItemRefPositionInfoBaseViewModel position = gradingPoint.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
                ITableItemRefPositionInfoBaseViewModel reference = referenceGradingPoint.GetRefPositionInfoBaseVm(singleShapeViewModel.ShapeSizeItemViewModel);
                if (position == null || reference == null)
                {
                    continue;
                }
                Point point = position.AbsolutePositionInCm;
                position.AbsolutePositionInCm = new Point(horizontal ? reference.AbsolutePositionInCm.X : point.X, vertical ? reference.AbsolutePositionInCm.Y : point.Y);
            }
        }
    }
}
