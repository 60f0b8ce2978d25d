using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Business
{
    internal sealed partial class GradingPointBusiness : IGradingPointBusiness
    {
        /// <summary>
        /// Grading points on the same fabric piece as the given grading point that may act as its source.
        /// </summary>
        private IEnumerable<ITableItemGradingPointViewModel> GetSiblingGradingPoints(ITableItemGradingPointViewModel gradingPointViewModel)
        {
            // Lazy iterator: the filters run at enumeration time, so changes to the piece's point
            // list between creation and enumeration are seen.
            foreach (var sibling in gradingPointViewModel.FabricPiece.GradingPoints)
            {
                // Reference comparison: the point itself is never its own candidate, even if other
                // siblings compare equal by value.
                if (sibling == gradingPointViewModel)
                {
                    continue;
                }
                // A mirrored or intersecting point never takes a source sibling, so only
                // non-source siblings are offered for it.
                if ((IsMirrored(gradingPointViewModel) || IsIntersecting(gradingPointViewModel)) && sibling.IsSource)
                {
                    continue;
                }
                // The deletion check runs after the others, and all three skip rules are
                // independent, so their order changes nothing in the result.
                if (sibling.IsDeleted)
                {
                    continue;
                }
                yield return sibling;
            }
        }

        /// <summary>
        /// Grading points of the shape that are sources or have a position defined in the selected size.
        /// </summary>
        private static IEnumerable<ITableItemGradingPointViewModel> GetGradingPointsWithDefinedPositions(IShapeDataViewModel shapeDataViewModel)
        {
            // The size is read once, when enumeration starts; a later size change does not affect
            // an enumeration already under way.
            var sizeItem = shapeDataViewModel.GradingData.SelectedSizeItem;
            // Deleted points are not filtered here, unlike the sibling list.
            foreach (var gradingPoint in shapeDataViewModel.GradingData.FabricPieces.Items.SelectMany(fp => fp.GradingPoints))
            {
                // Sources are yielded without a position check; only non-source points need a
                // position in the selected size.
                if (!gradingPoint.IsSource)
                {
                    var positionInfo = gradingPoint.GetRefPositionInfo(sizeItem);
                    if (positionInfo.IsEmpty)
                    {
                        continue;
                    }
                }
                yield return gradingPoint;
            }
        }

        /// <summary>
        /// Grading points of the shape that depend on a source grading point.
        /// </summary>
        private static IEnumerable<ITableItemGradingPointViewModel> GetGradingPointsWithSourceDependencies(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var gradingPoint in shapeDataViewModel.GradingData.FabricPieces.Items.SelectMany(fp => fp.GradingPoints))
            {
                var sourceDependencies = gradingPoint.Dependencies.Where(d => d.DependencyType == GradingPointDependencyType.Source).ToList();
                if (!sourceDependencies.Any())
                {
                    continue;
                }
                yield return gradingPoint;
            }
        }

        /// <summary>
        /// Grading points of the shape that depend on a source or a partner grading point.
        /// </summary>
        private static IEnumerable<ITableItemGradingPointViewModel> GetGradingPointsWithDependencies(IShapeDataViewModel shapeDataViewModel)
        {
            foreach (var gradingPoint in shapeDataViewModel.GradingData.FabricPieces.Items.SelectMany(fp => fp.GradingPoints))
            {
                var sourceDependencies = gradingPoint.Dependencies.Where(d => d.DependencyType == GradingPointDependencyType.Source).ToList();
                var partnerDependencies = gradingPoint.Dependencies.Where(d => d.DependencyType == GradingPointDependencyType.Partner).ToList();
                // A point with several dependencies of one type is still yielded once.
                if (!sourceDependencies.Any() && !partnerDependencies.Any())
                {
                    continue;
                }
                yield return gradingPoint;
            }
        }

        /// <summary>
        /// The grading point the given one is mirrored to (the pieces' special rule).
        /// </summary>
        public ITableItemGradingPointViewModel GetMirroredGradingPoint(ITableItemGradingPointViewModel gradingPoint)
        {
            return SpecialRules.GetMirroredGradingPoint(this, gradingPoint);
        }

        /// <summary>
        /// The grading points of the shape that are mirrored on the vertical origin axis: those whose
        /// mirroring on that axis can be removed.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForRemoveMirrroringOnVerticalOriginAxis(IShapeDataViewModel shapeDataViewModel)
        {
            return shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.Where(gradingPoint => gradingPoint.IsMirroredOnVerticalOriginAxis);
        }

        /// <summary>
        /// The grading points of the shape whose local mirroring can be removed.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForRemoveLocalMirrroring(IShapeDataViewModel shapeDataViewModel)
        {
            return shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.Where(CanLocalMirrorringBeRemoved);
        }
    }
}
