/*
 * Declares the operations on groups of grading points: grouping, ungrouping, adding and removing
 * members, moving, and scaling. Most operations come as two overloads, one taking only grading
 * point view models and one also taking shape element view models. Each Can... check returns bool
 * and sits beside the action it tests. The move, scale, add and remove actions also return bool.
 * The geometric methods take the single shape view model the group belongs to, and the grasper
 * positions returned by one method are the input type of the scale method.
 */
namespace Lanvemex.Components.Business
{
   using System;
   using System.Collections.Generic;
   using System.Windows;

   using Lanvemex.Components.Data;
   using Lanvemex.Components.ViewModelFactory;

   public interface IGradingPointGroupingBusiness
   {
      bool CanGradingPointsBeGrouped( IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup );

      bool CanGradingPointsBeGrouped( IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup, IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup );

      ITableItemGradingPointGroupingViewModel GroupGradingPoints( IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup );

      ITableItemGradingPointGroupingViewModel GroupGradingPoints( IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToGroup, IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup );

      /// <summary>
      /// Takes several groupings at once and returns nothing.
      /// </summary>
      void UnGroupGradingPoints( IEnumerable<ITableItemGradingPointGroupingViewModel> gradingPointGroupingViewModelsToUnGroup );

      /// <summary>
      /// Moves several groups by one delta split into separate X and Y values, whose names mark
      /// them in cm. The single-group overload below takes a Point offset instead.
      /// </summary>
      bool MoveGradingPointGroupings( IEnumerable<ITableItemGradingPointGroupingViewModel> gradingPointGroupingViewModelsToMove, ISingleShapeViewModel singleShapeVm, double deltaInCmX, double deltaInCmY );

      bool MoveGradingPointGrouping( ITableItemGradingPointGroupingViewModel gradingPointGroupingViewModelToMove, ISingleShapeViewModel singleShapeVm, Point offset );

      /// <summary>
      /// The result type is what ScaleGradingPointGroup takes as its grasperPositions argument.
      /// </summary>
      GradingPointGroupingGrasperPositions GetGradingPointGroupGrasperPositions( ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group );

      /// <summary>
      /// Scales one group from the given grasper positions by a Point offset, relative to the given
      /// single shape.
      /// </summary>
      bool ScaleGradingPointGroup( ITableItemGradingPointGroupingViewModel group, ISingleShapeViewModel singeShapeVm, GradingPointGroupingGrasperPositions grasperPositions, Point offset );

      bool CanAddGradingPointsToGroup( ITableItemGradingPointGroupingViewModel group, IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup );

      bool CanAddGradingPointsToGroup( ITableItemGradingPointGroupingViewModel group, IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup, IEnumerable<IShapeElementViewModel> shapeElementViewModelsToGroup );

      bool AddGradingPointsToGroup( ITableItemGradingPointGroupingViewModel group, IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup );

      bool AddGradingPointsToGroup( ITableItemGradingPointGroupingViewModel group, IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToAddToGroup, IEnumerable<IShapeElementViewModel> shapeElementViewModelsToAddToGroup );

      bool CanRemoveGradingPointsFromGroup( ITableItemGradingPointGroupingViewModel group, IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup );

      /// <summary>
      /// Takes no group argument, unlike CanRemoveGradingPointsFromGroup, so the points alone
      /// identify what is removed.
      /// </summary>
      bool RemoveGradingPointsFromGroup( IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup );

      bool RemoveGradingPointsFromGroup( IEnumerable<ITableItemGradingPointViewModel> gradingPointViewModelsToRemoveFromGroup, IEnumerable<IShapeElementViewModel> shapeElementViewModelsToRemoveFromGroup );

      /// <summary>
      /// Returns a pair of double positions for the group in the given single shape.
      /// calculateFromTargetpoint defaults to false.
      /// </summary>
      Tuple<Position<double>, Position<double>> GetSurroundingRectangleForSize( ISingleShapeViewModel singeShapeVm, ITableItemGradingPointGroupingViewModel group, bool calculateFromTargetpoint = false );
   }
}
