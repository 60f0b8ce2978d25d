/*
 * Fills the display state of an ITelrozoGradingPoint from its table item view model and the
 * shaping business layer. InitGradingPoint is the entry point. It first runs AnalyzeDependencies,
 * which turns the item's dependency list into mirror, orientation and symmetry flags, and then
 * asks IShaping for direction, location and removability facts in the current size. The group's
 * fixed direction comes from the grouping's X and Y move locks. SetVerticalReferencePosition is
 * separate: it marks an item as the fabric piece's vertical reference point inside a transaction.
 */
namespace Lanvemex.Components.UI.TelrozoViews.Common.Helpers
{
    using System.Linq;
    using Lanvemex.Components.Business;
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.UI.TelrozoViews.Common.Interfaces;
    using Lanvemex.Components.ViewModelFactory;

    public static class GradingPointHelper
    {
        public static void AnalyzeDependencies(ITelrozoGradingPoint gradingPoint, ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            // The collection is copied once so that the following Any queries all read the same
            // snapshot.
            var dependenciesCollection = tableItemGradingPointViewModel.GradingPointDependenciesCollection.ToList();

            // These three flags are read from the grading point's own
            // TableItemGradingPointViewModel, not from the parameter. They are set before the
            // early return so they are also set when there are no dependencies.
            gradingPoint.HasPositionDependency = gradingPoint.TableItemGradingPointViewModel.HasPositionDependency;
            gradingPoint.HasMirroringDependency = gradingPoint.TableItemGradingPointViewModel.HasMirroringDependency;
            gradingPoint.HasAxisDependency = gradingPoint.TableItemGradingPointViewModel.HasAxisDependency;

            // With no dependencies the method returns here, and the mirror, orientation and
            // symmetry flags keep whatever values they already had.
            if (dependenciesCollection.Any() == false)
            {
                return;
            }

            // xSymmetry
            gradingPoint.IsMirroredOnVerticalOriginAxis = dependenciesCollection.Any(c => c.IsMirroredOnVerticalOriginAxis);

            // ySymmetry
            gradingPoint.IsMirroredOnOptionalAxis = dependenciesCollection.Any(c => c.Kind == GradingPointDependendyKind.Mirror && c.IsMirroredOnVerticalOriginAxis == false);

            // Orientation horizontal
            gradingPoint.HasHorizontalOrientationDependency = dependenciesCollection.Any(c => c.Kind == GradingPointDependendyKind.Orientation && c.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis);

            // Orientation vertical
            gradingPoint.HasVerticalOrientationDependency = dependenciesCollection.Any(c => c.Kind == GradingPointDependendyKind.Orientation && c.Orientation == GradingPointDependencyOrientation.OnVerticalAxis);

            // has xSymmetry
            gradingPoint.HasVerticalSymmetryAxis = dependenciesCollection.Any(c => c.Kind == GradingPointDependendyKind.Axis && (c.Orientation.Equals(GradingPointDependencyOrientation.OnVerticalAxis) || c.Orientation.Equals(GradingPointDependencyOrientation.OnBothAxis)));

            // has ySymmetry
            gradingPoint.HasHorizontalSymmetryAxis = dependenciesCollection.Any(c => c.Kind == GradingPointDependendyKind.Axis && (c.Orientation.Equals(GradingPointDependencyOrientation.OnHorizontalAxis) || c.Orientation.Equals(GradingPointDependencyOrientation.OnBothAxis)));

            gradingPoint.HasPositionDependency = gradingPoint.TableItemGradingPointViewModel.HasPositionDependency;
            gradingPoint.HasMirroringDependency = gradingPoint.TableItemGradingPointViewModel.HasMirroringDependency;
            gradingPoint.HasAxisDependency = gradingPoint.TableItemGradingPointViewModel.HasAxisDependency;
        }


        public static void SetVerticalReferencePosition(ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            // The key assignment is wrapped in a transaction unit under the fabric-piece reference
            // id. The unit ends when the using block disposes it.
            using (new TransactionUnit(TransactionId.Table_FabricPiece_SetVerticalReferenceGradingPoint, true))
            {
                tableItemGradingPointViewModel.FabricPieceViewModel.VerticalReferenceGradingPointKey = tableItemGradingPointViewModel.Key;
            }
        }

        /// <summary>
        /// Inits the grading point.
        /// </summary>
        /// <param name="gradingPoint">The grading point.</param>
        /// <param name="tableItemGradingPointViewModel">The table item grading point view model.</param>
        public static void InitGradingPoint(ITelrozoGradingPoint gradingPoint, ITableItemGradingPointViewModel tableItemGradingPointViewModel)
        {
            // The business layer is resolved from the dependency injection factory on every call.
            var bl = Lanvemex.DependencyInjectionFactory.GetInstance<IShaping>();

            AnalyzeDependencies(gradingPoint, tableItemGradingPointViewModel);
            gradingPoint.FixedDirectionTypeOfPoint = bl.GradingPointBusiness.GetFixedDirectionInCurrentSize(tableItemGradingPointViewModel);
            gradingPoint.FixedDirectionTypeOfRelativeMovingInsideGroup = bl.GradingPointBusiness.GetFixedDirectionForRelativeMovingInsideGroupInCurrentSize(tableItemGradingPointViewModel);
            // The group's direction comes from its move locks instead of from the business layer.
            // A point without a group gets None.
            gradingPoint.FixedDirectionTypeOfGroup = GetMovingFixedDirectionTypeOfGradingPointGroup(tableItemGradingPointViewModel.GradingPointGroupingViewModel);
            gradingPoint.IsLocationLeftHalf = bl.GradingPointBusiness.IsLocationLeftHalf(tableItemGradingPointViewModel);
            gradingPoint.IsRemovable = bl.GradingPointBusiness.IsRemovable(tableItemGradingPointViewModel);
            gradingPoint.IsLastGradingPoint = bl.GradingPointBusiness.IsLastGradingPoint(tableItemGradingPointViewModel);
        }

        public static FixedDirectionType GetMovingFixedDirectionTypeOfGradingPointGroup(ITableItemGradingPointGroupingViewModel tableItemGradingPointGroupingViewModel)
        {
            if (tableItemGradingPointGroupingViewModel == null)
            {
                return FixedDirectionType.None;
            }

            // A locked X position maps to Horizontal and a locked Y position maps to Vertical.
            // Both locked gives Both, and neither gives None.
            var isPositionXFixed = tableItemGradingPointGroupingViewModel.IsAbsolutePositionXFixedForMove;
            var isPositionYFixed = tableItemGradingPointGroupingViewModel.IsAbsolutePositionYFixedForMove;

            if (isPositionXFixed && isPositionYFixed)
            {
                return FixedDirectionType.Both;
            }

            if (isPositionXFixed)
            {
                return FixedDirectionType.Horizontal;
            }

            if (isPositionYFixed)
            {
                return FixedDirectionType.Vertical;
            }

            return FixedDirectionType.None;
        }
    }
}
