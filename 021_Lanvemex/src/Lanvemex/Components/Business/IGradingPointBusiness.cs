namespace Lanvemex.Components.Business
{
   using System.Collections.Generic;

   using Lanvemex.Components.Infrastructure;
   using Lanvemex.Components.ViewModelFactory;

   /// <summary>
   /// Business rules for grading points of a shape: insertion, mirroring, dimensioning, position
   /// dependencies and removal.
   /// </summary>
   public interface IGradingPointBusiness
   {
      /// <summary>
      /// With insertMirrored set, the mirrored partner needs room for an inserted point as well,
      /// not only this point.
      /// </summary>
      bool CanBeInsertAnotherGradingPointBefore(ITableItemGradingPointViewModel gradingPointViewModel, bool insertMirrored);

      /// <summary>
      /// Determines whether the grading point can be mirrored.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point.</param>
      /// <returns>
      ///   <c>true</c> if the grading point can be mirrored; otherwise, <c>false</c>.
      /// </returns>
      bool CanBeMirrored(ITableItemGradingPointViewModel gradingPointViewModel);
      /// <summary>
      /// Creates a grading point at the given position in mm on the single shape (the DXF
      /// import's), mirrored on a symmetrical piece, its mark of the given content.
      /// </summary>
      ITableItemGradingPointViewModel CreateGradingPoint(ISingleShapeViewModel singleShapeViewModel, double x, double y, bool isSymmetrical, Lanvemex.Components.Data.PatternData.Tables.MarkContentKind markContentKind);

      /// <summary>
      /// Determines whether the local mirroring of the grading point can be removed.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point.</param>
      /// <returns>
      ///   <c>true</c> if the local mirroring can be removed; otherwise, <c>false</c>.
      /// </returns>
      bool CanLocalMirrorringBeRemoved(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// Checks that target can become the mirror of source; call it before MirrorTo, which reports
      /// failure only through its return value.
      /// </summary>
      bool CanBeMirroredTo(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint);

      /// <summary>
      /// The horizontal and vertical directions are checked separately, so one pair of points can
      /// be valid in one direction only.
      /// </summary>
      bool CanSetControlDimensioningTo(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel targetGradingPoint, bool isHorizontal);

      /// <summary>
      /// Resolves the reference position information of a grading point for one given size, since
      /// positions differ per size.
      /// </summary>
      ITableItemRefPositionInfoBaseViewModel GetRefPositionInfoBaseVm(ITableItemGradingPointViewModel gp, IShapeSizeItemViewModel shapeSizeItemViewModel);

      /// <summary>
      /// Gets the grading point mirrored on the vertical origin axis.
      /// </summary>
      /// <param name="tableItemGradingPointViewModel">The grading point.</param>
      ITableItemGradingPointViewModel GetMirroredOnVerticalOriginAxisGradingPoint(ITableItemGradingPointViewModel tableItemGradingPointViewModel);

      /// <summary>
      /// Gets the possible grading points for dimensioning.
      /// </summary>
      /// <param name="sourceGradingPoint">The source gp.</param>
      /// <param name="isHorizontal">if set to <c>true</c> [is horizontal].</param>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForControlDimensioning(
         ITableItemGradingPointViewModel sourceGradingPoint,
         bool isHorizontal);

      /// <summary>
      /// Candidates for creating a symmetry from the source point; the result may be empty.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCreateSymmetry(ITableItemGradingPointViewModel sourceGradingPoint);

      /// <summary>
      /// Candidates differ from those for control dimensioning; use the method that matches the
      /// dimensioning kind.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForDimensioning(
         ITableItemGradingPointViewModel sourceGradingPoint,
         bool isHorizontal);

      /// <summary>
      /// Gets the possible grading points to set mirror grading point.
      /// </summary>
      /// <param name="sourceGradingPoint">The source gp.</param>
      /// <param name="axisGradingPoint">The axis gp.</param>
      /// <param name="isMirroringHorizontalAxis">if set to <c>true</c> [is mirroring horizontal axis].</param>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsToSetMirrorGradingPoint(
         ITableItemGradingPointViewModel sourceGradingPoint,
         ITableItemGradingPointViewModel axisGradingPoint,
         bool isMirroringHorizontalAxis);

      /// <summary>
      /// Candidates for a position dependency with the source in the given direction; an empty
      /// result means none is possible.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsToSetGradingPointPositionDependency(ITableItemGradingPointViewModel sourceGradingPoint, bool isHorizontal);

      /// <summary>
      /// When sizeToModify is null, the size is not limited to one size item.
      /// </summary>
      void InvertToGradingPoint(
         ITableItemGradingPointViewModel sourceGradingPoint,
         ITableItemGradingPointViewModel targetGradingPoint,
         bool horizontal,
         IShapeSizeItemViewModel sizeToModify = null);

      /// <summary>
      /// First and last refer to the order of points along the shape outline, which governs
      /// insertion and removal.
      /// </summary>
      bool IsFirstGradingPoint(ITableItemGradingPointViewModel gp);

      bool IsLastGradingPoint(ITableItemGradingPointViewModel gp);

      /// <summary>
      /// Tells on which side of the vertical origin axis the point lies, which decides the
      /// direction of mirroring.
      /// </summary>
      bool IsLocationLeftHalf(ITableItemGradingPointViewModel gp);

      bool IsRemovable(ITableItemGradingPointViewModel gradingPointViewModel);

      bool IsShapeMark(ITableItemGradingPointViewModel gp);

      /// <summary>
      /// With withUpdate false the dependent views are not refreshed, so the caller must refresh
      /// after a batch.
      /// </summary>
      bool Mirror(ITableItemGradingPointViewModel gradingPointViewModel, bool withUpdate = true);

      /// <summary>
      /// Mirrors the grading point on grading point axis.
      /// </summary>
      /// <param name="gradingPointSource">The grading point source.</param>
      /// <param name="gradingPointToMirror">The grading point to mirror.</param>
      /// <param name="gradingPointAxis">The grading point to axis.</param>
      void MirrorGradingPointOnGradingPointAxis(
         ITableItemGradingPointViewModel gradingPointSource,
         ITableItemGradingPointViewModel gradingPointToMirror,
         ITableItemGradingPointViewModel gradingPointAxis,
         bool isMirroringHorizontal);

      /// <summary>
      /// Unlike InvertToGradingPoint, this mirrors the source across the target rather than
      /// swapping them.
      /// </summary>
      void MirrorOnGradingPoint(
         ITableItemGradingPointViewModel sourceGradingPoint,
         ITableItemGradingPointViewModel targetGradingPoint,
         bool horizontal,
         IShapeSizeItemViewModel sizeToModify = null);

      bool MirrorTo(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel targetGp);

      /// <summary>
      /// Returns false when nothing was unmirrored; withUpdate works as in Mirror.
      /// </summary>
      bool Unmirror(ITableItemGradingPointViewModel gp, bool withUpdate = true);

      /// <summary>
      /// Binds the client point to the source in one direction; withUpdate false defers the refresh
      /// to the caller.
      /// </summary>
      void JoinGradingPoints(ITableItemGradingPointViewModel sourceGradingPoint, ITableItemGradingPointViewModel clientGradingPoint, bool isHorizontal, bool withUpdate = true);

      /// <summary>
      /// Removes the grading point of all mirroring on local axis relation.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point.</param>
      void RemoveGradingPointMirroringOnVerticalOriginAxis(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// removes the grading point of local mirroring relation.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point.</param>
      void RemoveGradingPointMirroringLocal(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// Removes all grading point mirrorings.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point.</param>
      void RemoveAllGradingPointMirrorings(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// Removes the grading point mirroring.
      /// </summary>
      /// <param name="sourceGp">The source gp.</param>
      /// <param name="mirrorGp">The mirror gp.</param>
      /// <param name="withUpdate">if set to <c>true</c> [with update].</param>
      void RemoveGradingPointMirroring(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel mirrorGp, bool withUpdate = true);

      /// <summary>
      /// Removes every position dependency of the source, whereas RemoveGradingPositionDependency
      /// removes only the one with a single partner.
      /// </summary>
      void RemoveAllGradingPositionDependencies(ITableItemGradingPointViewModel sourceGp);

      /// <summary>
      /// Removes the grading position dependency.
      /// </summary>
      /// <param name="sourceGp">The source gp.</param>
      /// <param name="partnerGp">The partner gp.</param>
      void RemoveGradingPositionDependency(ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel partnerGp, bool withUpdate = true);

      /// <summary>
      /// Gets the mirrored grading point of vertical origin axis.
      /// </summary>
      /// <param name="sourceGp">The source gp.</param>
      ITableItemGradingPointViewModel GetMirroredGradingPointOfVerticalOriginAxis(ITableItemGradingPointViewModel sourceGp);

      /// <summary>
      /// Gets the grading point that the given one is mirrored to through its mirroring
      /// dependency (the fabric piece, single shape and measurement businesses call it).
      /// </summary>
      /// <param name="gradingPoint">The mirrored grading point.</param>
      ITableItemGradingPointViewModel GetMirroredGradingPoint(ITableItemGradingPointViewModel gradingPoint);

      /// <summary>
      /// Gets the fixed direction of grading point. Takes size from grading point viewmodel
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point viewmodel.</param>
      FixedDirectionType GetFixedDirectionInCurrentSize(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// Gets the fixed direction for the relative moving of the grading point viewmodel inside a grouping.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point viewmodel.</param>
      FixedDirectionType GetFixedDirectionForRelativeMovingInsideGroupInCurrentSize(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// Retrieving all the dimensionings connected with this grading point.
      /// </summary>
      /// <param name="gradingPointViewModel">The grading point viewmodel.</param>
      IList<ITableItemDimensioningViewModel> GetDimensionings(ITableItemGradingPointViewModel gradingPointViewModel);

      /// <summary>
      /// With forceRemoving set, removal goes ahead even where IsRemovable would refuse; the result
      /// tells whether the point was removed.
      /// </summary>
      bool Remove(ITableItemGradingPointViewModel gp, bool forceRemoving = false);

      /// <summary>
      /// Removes a batch of points; check single points first with IsRemovable.
      /// </summary>
      void Remove(IEnumerable<ITableItemGradingPointViewModel> gradingPointsToRemove);

      /// <summary>
      /// The following candidate queries drive multi-step picking: each step narrows the choice
      /// using the point picked before.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleSourceGradingPointsToSetMirrorGradingPoint(
         IShapeDataViewModel shapeDataViewModel,
         bool isMirroringOnHorizontalAxis);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleSourceGradingPointsToJoinGradingPoint(IShapeDataViewModel shapeDataViewModel);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleAxisGradingPointsToSetMirrorGradingPoint(
         IShapeDataViewModel shapeDataViewModel,
         bool isMirroringOnHorizontalAxis,
         ITableItemGradingPointViewModel startGradingPoint);

      /// <summary>
      /// Combining picks the left start, then the right start, then both end points, each step
      /// filtered by the one before.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsLeftStartPoint(IShapeDataViewModel shapeDataViewModel);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsRightStartPoint(
         ITableItemGradingPointViewModel leftStartGradingPoint);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsLeftEndPoint(
         ITableItemGradingPointViewModel leftStartGradingPoint);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsRightEndPoint(
         ITableItemGradingPointViewModel rightStartGradingPoint);

      /// <summary>
      /// With toMiddleAxis false, the shape mark is taken back off the middle axis.
      /// </summary>
      void SetShapeMarkOnMiddleAxis(ITableItemGradingPointViewModel shapeMarkVM, bool toMiddleAxis);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForRemoveMirrroringOnVerticalOriginAxis(IShapeDataViewModel shapeDataViewModel);

      IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForRemoveLocalMirrroring(IShapeDataViewModel shapeDataViewModel);

      /// <summary>
      /// Check this before calling InvertToGradingPoint on the same pair and direction.
      /// </summary>
      bool CanGradingPointsBeInverted(
         ITableItemGradingPointViewModel gp1,
         ITableItemGradingPointViewModel gp2,
         bool horizontal);

      /// <summary>
      /// Tells whether a dimensioning can flip gpToFlip to the other side of gpFixed in the given
      /// direction.
      /// </summary>
      bool CanFlipDimensioning(
         ITableItemGradingPointViewModel gpFixed,
         ITableItemGradingPointViewModel gpToFlip,
         bool horizontal);

      /// <summary>
      /// Tells whether the grading point places a shape mark.
      /// </summary>
      bool HasMarkerReference(ITableItemGradingPointViewModel gp);

      /// <summary>
      /// Tells whether the shape mark the grading point places keeps its position relative to its
      /// group on at least one axis.
      /// </summary>
      bool CheckIfMarkerReferenceInfoIsSignificant(ITableItemGradingPointViewModel gp);

      /// <summary>
      /// The grading points that depend on the given one, directly or indirectly, on one axis.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetAllDependentItems(ITableItemGradingPointViewModel gp, bool isHorizontal);

      /// <summary>
      /// The grading points linked to the given one, directly or indirectly, on one axis.
      /// </summary>
      IEnumerable<ITableItemGradingPointViewModel> GetAllReferencingItems(ITableItemGradingPointViewModel gp, bool isHorizontal);

      /// <summary>
      /// Whether the grading point is the driving one of its mirrored pair in the shape's size:
      /// a free point right of the axis, a line point of a vertical shape point.
      /// </summary>
      bool IsShapeMatch(ITableItemGradingPointViewModel gp, IShapeSizeItemViewModel shapeSizeItem);
   }
}
