/*
 * Finds, links and unlinks mirrored (symmetric) grading points of a pattern shape, and lists which
 * points may be picked at each step of a mirror or combine operation. The candidate methods read
 * the grading point table of the shape data or the points of its fabric pieces, and judge
 * positions through the reference position info of the selected shape size. SetMirrorGradingPoint
 * pairs a source point with a mirror point, creating one if needed, then links the matching
 * shape-line rows of every single shape of the piece. RemoveSymmetryContent undoes this for a
 * point and its related points. It holds the shared IgnoreMode at CalculationAndRasterize while it
 * works and restores the saved mode before it refreshes the shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    sealed partial class GradingPointBusiness : IGradingPointBusiness
    {

        /// <summary>
        /// Finds the point that mirrors sourceGp over the vertical origin axis. It checks the
        /// mirror dependencies on the vertical axis in collection order and returns the mirrored
        /// view model of the first one flagged as mirrored on that axis. A null source, a deleted
        /// source, or no matching dependency gives null.
        /// </summary>
        public ITableItemGradingPointViewModel GetMirroredGradingPointOfVerticalOriginAxis(ITableItemGradingPointViewModel sourceGp)
        {
            if (sourceGp == null)
            {
                return null;
            }
            if (sourceGp.IsDeleted)
            {
                return null;
            }

            var localMirroringVerticalDependencies = sourceGp.GradingPointDependenciesCollection.Where(item => item.Kind == GradingPointDependendyKind.Mirror && item.Orientation == GradingPointDependencyOrientation.OnVerticalAxis).ToList();
            if (localMirroringVerticalDependencies.Any())
            {
                foreach (var dep in localMirroringVerticalDependencies)
                {
                    if (dep.IsMirroredOnVerticalOriginAxis)
                    {
                        return dep.KindMirrorGradingPointMirroredViewModel;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns every item of the grading point table as it is, without filtering on the flag or
        /// on deleted state.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleSourceGradingPointsToSetMirrorGradingPoint(IShapeDataViewModel shapeDataViewModel, bool isMirroringOnHorizontalAxis)
        {
            var allGradingPoints = shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items;
            return allGradingPoints;
        }

        /// <summary>
        /// Like the mirror source list, this returns the whole grading point table of the shape
        /// data unfiltered.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleSourceGradingPointsToJoinGradingPoint(IShapeDataViewModel shapeDataViewModel)
        {
            var allGradingPoints = shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items;
            return allGradingPoints;
        }

        /// <summary>
        /// Lazy iterator: the null check on startGradingPoint and all position reads run only when
        /// the result is enumerated. Positions are taken for the size selected at that moment. A
        /// point is kept only when it lies on a shape line, has a coordinate of exactly 0 on the
        /// mirror axis, and is not the start point itself.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleAxisGradingPointsToSetMirrorGradingPoint(IShapeDataViewModel shapeDataViewModel, bool isMirroringOnHorizontalAxis, ITableItemGradingPointViewModel startGradingPoint)
        {
            if (startGradingPoint == null)
            {
                yield break;
            }

            var shapeSizeItemViewModel = shapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var point_0 = startGradingPoint.GetRefPositionInfoBaseVm(shapeSizeItemViewModel);

            foreach (var point in shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items)
            {
                // Only points on the shape lines of the size are axis points.
                if (point.GetRefPositionInfoBaseVm(shapeSizeItemViewModel)?.IsShapeLine != true)
                {
                    continue;
                }

                //水平鏡映ならば、Y座標0であるGPまで抽出（直行の場合は、X座標0であるGPまで抽出する）
                if ((isMirroringOnHorizontalAxis == true && point.GetRefPositionInfoBaseVm(shapeSizeItemViewModel).AbsolutePositionInCm.Y != 0D)
                  || (isMirroringOnHorizontalAxis == false && point.GetRefPositionInfoBaseVm(shapeSizeItemViewModel).AbsolutePositionInCm.X != 0D))
                {
                    continue;
                }
                if (point == startGradingPoint)
                {
                    continue;
                }

                yield return point;
            }
        }

        /// <summary>
        /// Lazy iterator over the grading points of every fabric piece in the fabric piece table,
        /// in table and piece order. It keeps points that are not the origin, not deleted, and lie
        /// in the left half of the selected size as judged by IsLocationLeftHalf.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsLeftStartPoint(IShapeDataViewModel shapeDataViewModel)
        {

            foreach (var tableFabricPieceViewModel in new[] { shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel })
            {
                foreach (var item in tableFabricPieceViewModel.Items.SelectMany(piece => piece.GetGradingPoints()))
                {
                    // The start point of a piece's grading is its origin.
                    if (item.IsOrigin)
                    {
                        continue;
                    }

                    if (item.IsDeleted)
                    {
                        continue;
                    }

                    if (IsLocationLeftHalf(item, shapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel) == false)
                    {
                        continue;
                    }

                    yield return item;
                }
            }

        }

        /// <summary>
        /// Right start candidates are taken from the same left-half candidate set, keeping only
        /// those whose mirrored point is the given left start point. Filtering is deferred, so
        /// GetMirroredGradingPoint runs for each candidate only when the result is enumerated.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsRightStartPoint(ITableItemGradingPointViewModel leftStartGradingPoint)
        {
            if (leftStartGradingPoint == null) { return Enumerable.Empty<ITableItemGradingPointViewModel>(); }

            if (leftStartGradingPoint.IsDeleted)
            {
                return Enumerable.Empty<ITableItemGradingPointViewModel>();
            }
            var allGradingPoints = this.GetPossibleGradingPointsForCombineAsLeftStartPoint(leftStartGradingPoint.ShapeDataViewModel).Where(item =>
            {
                var gp = GetMirroredGradingPoint(item);
                return gp == leftStartGradingPoint;
            });
            return allGradingPoints;
        }

        /// <summary>
        /// The left and right end lists share one private search; only the isRightSideCopy flag
        /// differs.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsLeftEndPoint(ITableItemGradingPointViewModel leftStartGradingPoint)
        {
            if (leftStartGradingPoint == null)
            {
                return Enumerable.Empty<ITableItemGradingPointViewModel>();
            }
            if (leftStartGradingPoint.IsDeleted)
            {
                return Enumerable.Empty<ITableItemGradingPointViewModel>();
            }
            return this.PrivateGetPossibleGradingPointsForCombineAsLeftEndPoint(leftStartGradingPoint, isRightSideCopy: false);
        }

        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsRightEndPoint(ITableItemGradingPointViewModel rightStartGradingPoint)
        {
            if (rightStartGradingPoint == null)
            {
                return Enumerable.Empty<ITableItemGradingPointViewModel>();
            }

            if (rightStartGradingPoint.IsDeleted)
            {
                return Enumerable.Empty<ITableItemGradingPointViewModel>();
            }
            return this.PrivateGetPossibleGradingPointsForCombineAsLeftEndPoint(rightStartGradingPoint, isRightSideCopy: true);
        }

        /// <summary>
        /// Returns the X coordinate after undoing rotationOrderFromZero quarter turns. For example,
        /// position (0, 2) with order 1 is rotated by -90°, giving X = -2·sin(-π/2) = 2. Because
        /// the value comes from floating-point sin and cos, it can be off by a tiny amount.
        /// </summary>
        public static double GetGradingAxisPositionWith(Lanvemex.Components.Data.Position<double> position, int rotationOrderFromZero)
        {
            if (rotationOrderFromZero == 0) return position.X;

            var rotatedPosition = GetGradingRotationTo(position, -rotationOrderFromZero);
            return rotatedPosition.X;
        }

        /// <summary>
        /// Gives the reference position info of gp for the given shape size, or null when gp is
        /// null or deleted. The other methods here rely on that null for an absent point.
        /// </summary>
        public ITableItemRefPositionInfoBaseViewModel GetZeroPositionInfoItem(
            ITableItemGradingPointViewModel gp
            , IShapeSizeItemViewModel draggingTargetshape
            )
        {
            if (gp == null) { return null; }
            if (gp.IsDeleted) { return null; }
            return gp.GetRefPositionInfoBaseVm(draggingTargetshape);
        }

        /// <summary>
        /// A point counts as symmetric only when it is a shape-line point whose line X size is
        /// exactly 0 in the selected size. Shape marks, null points and deleted points give false.
        /// </summary>
        public bool GrdingPointIsSymmetric(ITableItemGradingPointViewModel gp)
        {
            if (gp == null)
            {
                return false;
            }

            if (gp.IsDeleted)
            {
                return false;
            }

            var shapeSizeItem = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;

            var zeroPosInfo = this.GetZeroPositionInfoItem(gp, shapeSizeItem);

            // Any position info that is not a shape mark is cast to a shape-line view model below,
            // so that cast assumes the two kinds cover all cases.
            if (zeroPosInfo.IsShapeMark)
            {
                return false;
            }

            return ((ITableItemShapeLineViewModel)zeroPosInfo).LineSizeXInCm == 0D;
        }

        /// <summary>
        /// Sets the on-axis flag first, so each UpdateShapeLine call, which is given the mark,
        /// already sees the new value. Every single shape of the mark's fabric piece is refreshed.
        /// </summary>
        public void SetShapeMarkOnMiddleAxis(ITableItemGradingPointViewModel shapeMarkVM, bool toMiddleAxis)
        {
            shapeMarkVM.IsOnSymmetryAxis = toMiddleAxis;
            foreach (var item in shapeMarkVM.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                this.asi.SingleShapeBusiness.UpdateShapeLine(item, false, true, false, shapeMarkVM);
            }
        }

        /// <summary>
        /// Rotates the point counterclockwise by rotationOrder quarter turns with the standard 2D
        /// rotation matrix. For example, (1, 0) with order 1 uses angle π/2 and gives about (0, 1).
        /// X carries a residue near 1e-16 because cos(π/2) is not exactly zero in floating point.
        /// Order 0 returns the input unchanged.
        /// </summary>
        public static Lanvemex.Components.Data.Position<double> GetGradingRotationTo(Lanvemex.Components.Data.Position<double> position, int rotationOrder)
        {
            if (rotationOrder == 0)
            {
                return position;
            }

            var rotatedPosition = default(Lanvemex.Components.Data.Position<double>);
            double angle = Math.PI * rotationOrder / 2D;
            rotatedPosition.X = position.X * Math.Cos(angle) - position.Y * Math.Sin(angle);
            rotatedPosition.Y = position.Y * Math.Cos(angle) + position.X * Math.Sin(angle);
            return rotatedPosition;
        }

        /// <summary>
        /// gp must be live here: for a null or deleted point GetZeroPositionInfoItem returns null.
        /// A shape mark matches when its X, rounded to gp.Sp decimals, is above 0; for example,
        /// 0.04 with Sp 1 rounds to 0.0 and does not match. A shape line matches when its line X
        /// size is exactly 0.
        /// </summary>
        public bool IsShapeMatch(ITableItemGradingPointViewModel gp, IShapeSizeItemViewModel shapeSizeItem)
        {
            var x = this.GetZeroPositionInfoItem(gp, shapeSizeItem);

            if (x.IsShapeMark)
            {
                return Math.Round(x.AbsolutePositionXInCm, (int)gp.Sp) > 0D;
            }
            else
            {
                return ((ITableItemShapeLineViewModel)x).LineSizeXInCm == 0D;
            }
        }

        /// <summary>
        /// Returns false when the source is deleted, when no mirror point is found or made, or when
        /// a single shape has no row for the source. On that last failure, shapes handled earlier
        /// in the loop keep their changes. Otherwise it returns true.
        /// </summary>
        internal bool SetMirrorGradingPoint(bool applyGradingToConnectedShapes, ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel mirroredGradingPoint = null)
        {
            if (sourceGp.IsDeleted == true)
            {
                return false;
            }

            //鏡映先が指定されていない場合は、プロパティの値から求める
            if (mirroredGradingPoint == null)
            {
                // The single-argument check decides which matching rule to use. The first grading
                // point of the same fabric piece that passes the two-argument form of that rule
                // becomes the mirror point.
                if (this.CanSetMirrorGradingPointAsSelectedValue(sourceGp))
                {
                    mirroredGradingPoint = sourceGp.FabricPieceViewModel.GetGradingPoints().FirstOrDefault(item => this.CanSetMirrorGradingPointAsSelectedValue(item, sourceGp));
                }
                else if (this.CanSetMirrorGradingPointAsSourceGradingPoint(sourceGp))
                {
                    mirroredGradingPoint = sourceGp.FabricPieceViewModel.GetGradingPoints().FirstOrDefault(item => this.CanSetMirrorGradingPointAsSourceGradingPoint(item, sourceGp));
                }

                // When no existing point qualifies, a new row is created and added to the same
                // grading point table. The added view model then serves as the mirror point.
                if (mirroredGradingPoint == null)
                {
                    ITableItemRefGradingPoint addedGradingPoint = sourceGp.TableGradingPointViewModel.CreateItem();

                    // The new point takes the source's piece and grading rule, so it shows and
                    // grades like the source.
                    addedGradingPoint.FabricPieceKey = sourceGp.FabricPieceKey;
                    addedGradingPoint.RuleGuid = sourceGp.DataItem.RuleGuid;

                    mirroredGradingPoint = sourceGp.TableGradingPointViewModel.AddItem(addedGradingPoint);
                }
            }

            if (mirroredGradingPoint == null)
            {
                return false;
            }

            // Records the source and mirror points as a pair dependency, with the flag true and
            // the horizontal axis orientation.
            this.SetPairDependency(sourceGp, mirroredGradingPoint, true, GradingPointDependencyOrientation.OnHorizontalAxis, null);

            foreach (var item in sourceGp.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                var tableShapeLine = item.TableShapeLineViewModel;
                // Each single shape must hold a row for the source point. The first row found
                // stands for the connection in that shape.
                var connection = tableShapeLine.Items.FirstOrDefault(row => row.GradingPointKey == sourceGp.Key);
                if (connection == null)
                {
                    return false;
                }

                var sourceShapeElement = connection.ShapeElementViewModel.ShapeElement;
                // Only rows at the start or end of a main line are linked. In any other shape the
                // row is left as it is, and no update is run for that shape.
                if (connection.LineLocationForMainLine == LineLocation.Start || connection.LineLocationForMainLine == LineLocation.End)
                {
                    // The mirror row goes at the opposite end: a source at Start is paired with a
                    // row at End, and one at End with a row at Start.
                    var lineLoc = connection.LineLocationForMainLine == LineLocation.Start ? LineLocation.End : LineLocation.Start;
                    var addedTableItemShapelineRef = tableShapeLine.Items.FirstOrDefault(row => row.GradingPointKey == mirroredGradingPoint.Key);
                    ITableItemShapeLineViewModel targetBaseMarkToAlign;
                    if (addedTableItemShapelineRef != null)
                    {
                        targetBaseMarkToAlign = addedTableItemShapelineRef;
                    }
                    else
                    {
                        // With no existing row for the mirror point, a main line is inserted on
                        // the source's element. It is aligned to the line mirrored over the origin
                        // when there is one, and to Key16.Invalid otherwise.
                        var additionalLine = this.asi.SingleShapeBusiness.GetMirroredOverOriginShapeLine(connection);

                        var align = Key16.Invalid;
                        if (additionalLine != null)
                        {
                            align = additionalLine.Key;
                        }

                        var addedRow = this._ShapeLines.InsertMainLine(sourceShapeElement, item.SingleShape.TableShapeLine, align, true, lineLoc, false);
                        // An insert that yields the invalid key skips this shape entirely,
                        // including the later grading update.
                        if (addedRow.Key == Key16.Invalid.Key)
                        {
                            continue;
                        }

                        var addedTableItemShapeLine = tableShapeLine.Items.FirstOrDefault(row => row.Key.Equals(addedRow));
                        targetBaseMarkToAlign = addedTableItemShapeLine;
                        // The new row is tied to the mirror point, so later lookups by grading
                        // point key find it.
                        targetBaseMarkToAlign.DataItem.GradingPointKey = mirroredGradingPoint.Key;
                    }

                    var lineViewModel = connection;
                    // The source line's mirror link is reset before linking, so the mirror link
                    // starts afresh.
                    lineViewModel.ShapeLineMirroredKey = Key16.Empty;

                    var newRowKey = targetBaseMarkToAlign.Key;
                    if (newRowKey.Key != Key16.Invalid.Key)
                    {
                        // Link and the copy to the mirrored line are applied only when the aligned
                        // row has a key.
                        connection.ShapeLineMirroredKey = targetBaseMarkToAlign.Key;
                        // The row is looked up again by key so the main-line check and the
                        // attribute copy work on the table's own row.
                        var TmpModel = tableShapeLine.Items.FirstOrDefault(row => row.Key.Equals(newRowKey));
                        if (TmpModel.IsMainLine)
                        {
                            this.asi.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine, TmpModel);
                        }
                    }

                    // Finds the reference row where the symmetry begins for this connection. If
                    // that row already has a mirror link to a row that still exists, the link is
                    // set again and, for a main line, its attributes are copied to the mirrored
                    // side.
                    var SymmetryKey = this._ShapeLines.GetBeginRefShapeLine(item.SingleShape.TableShapeLine, sourceShapeElement, connection.Key, true);
                    if (SymmetryKey.Key != Key16.Invalid.Key)
                    {
                        var tableItemRefShapeLine2 = tableShapeLine.Items.FirstOrDefault(row => row.Key.Equals(SymmetryKey));
                        var relativeKey = tableItemRefShapeLine2?.ShapeLineMirroredKey ?? Key16.Invalid;
                        if (relativeKey.Key != Key16.Invalid.Key && tableItemRefShapeLine2 != null)
                        {
                            var relativeRow = tableShapeLine.Items.FirstOrDefault(row => row.Key.Equals(relativeKey));
                            if (relativeRow != null)
                            {
                                tableItemRefShapeLine2.ShapeLineMirroredKey = relativeRow.Key;
                                if (tableItemRefShapeLine2.IsMainLine)
                                {
                                    this.asi.SingleShapeBusiness.CopyShapeLineDataToMirrorredSideOrToAllSizes(CopyShapeLineDataKind.CopyShapeLineAttributesToMirroredLine, tableItemRefShapeLine2);
                                }
                            }
                        }
                    }

                    // The grading refresh of the shape runs only when the caller asks for
                    // connected shapes to be updated.
                    if (applyGradingToConnectedShapes)
                    {
                        this.asi.SingleShapeBusiness.UpdateShapeLine(
                            item,
                            false,
                            true,
                            false,
                            null);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Rounds the point's X in the shape's size to gp.Sp decimals. Negative means left (true),
        /// positive means right (false), and exactly 0 means on the axis (null). For example, -0.04
        /// with Sp 1 rounds to -0.0, which is not below 0, so the result is null.
        /// </summary>
        internal bool? IsOnLeftSideOfAxis(ISingleShapeViewModel shape, ITableItemGradingPointViewModel gp)
        {
            bool? isLeftSide = null;
            var fabricPiece = shape.FabricPieceViewModel;
            double offset = Math.Round(this.GetZeroPositionInfoItem(gp, shape.ShapeSizeItemViewModel).AbsolutePositionXInCm, (int)gp.Sp);
            if (offset < 0D)
            {
                isLeftSide = true;
            }
            else if (offset > 0D)
            {
                isLeftSide = false;
            }
            return isLeftSide;
        }

        internal bool RemoveSymmetryContent(ITableItemGradingPointViewModel gp, bool committed)
        {
            // The saved mode is put back on both return paths. Calculation and rasterizing stay
            // suppressed while the links are removed.
            var tmpBusinessStatus = this.asi.IgnoreMode;
            this.asi.IgnoreMode = Ignore.CalculationAndRasterize;
            var relatedGp = new List<ITableItemGradingPointViewModel>();

            // Collects the related points once each: position points of non-mirror dependencies
            // that belong to the same fabric piece. If both points have rows in the selected size,
            // they must also lie on the same shape element.
            foreach (var dependency in gp.GradingPointDependenciesCollection.Where(item => item.Kind != GradingPointDependendyKind.Mirror))
            {
                if (gp.FabricPieceKey == dependency.KindPositionGradingPointViewModel?.FabricPieceKey)
                {
                    if (dependency.KindPositionGradingPointViewModel != null)
                    {
                        var tableShapeLine = gp.FabricPieceViewModel.GetSingleShapeViewModel(gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel).TableShapeLineViewModel;
                        var sourceLine = tableShapeLine.Items.FirstOrDefault(line => line.GradingPointKey == gp.Key);
                        var dependencyLine = tableShapeLine.Items.FirstOrDefault(line => line.GradingPointKey == dependency.KindPositionGradingPointViewModel.Key);
                        if (sourceLine != null && dependencyLine != null)
                        {
                            if (sourceLine.ShapeElementViewModel.Key.Key != dependencyLine.ShapeElementViewModel.Key.Key)
                            {
                                continue;
                            }
                        }

                        if (!relatedGp.Contains(dependency.KindPositionGradingPointViewModel))
                        {
                            relatedGp.Add(dependency.KindPositionGradingPointViewModel);
                        }
                    }
                }
            }

            var shapeSizeItem = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var positionInfo = this.GetZeroPositionInfoItem(gp, shapeSizeItem);

            // For an uncommitted point on the symmetry axis, the element holding its row must keep
            // at least one mirrored row besides the related ones. For example, two rows with
            // mirroring dependencies and two related points on that element give 0 and the call
            // refuses. It returns false with nothing removed.
            if (gp.IsOnSymmetryAxis && !committed)
            {
                var axisElement = positionInfo.SingleShapeViewModel.ShapeElementViewModelCollection.First(element => element.TableItemShapeLineCollection.Any(line => line.GradingPointKey == gp.Key));
                var linkedCount = 0;
                foreach (var related in relatedGp)
                {
                    if (axisElement.TableItemShapeLineCollection.Any(line => line.GradingPointKey == related.Key))
                    {
                        linkedCount += 1;
                    }
                }

                if (axisElement.TableItemShapeLineCollection.Count(line => line.TableItemGradingPointViewModel != null && line.TableItemGradingPointViewModel.HasMirroringDependency) - linkedCount < 1)
                {
                    this.asi.IgnoreMode = tmpBusinessStatus;
                    return false;
                }
            }

            this.RemoveAllGradingPointMirrorings(gp);
            this.RemoveGradingPointMirroringLocal(gp);
            var removedKeys = new HashSet<Key16>();
            var isFreePoint = positionInfo.IsShapeMark;
            // Free points (shape marks) collect the keys of rows to drop in removedKeys; axis
            // points are handled by the axis removal. Related points are processed only when they
            // are of the same kind as gp. Each such call overwrites result, so the last call
            // decides the return value.
            var result = isFreePoint ? this.RemoveFreePointMirroring(gp, ref removedKeys) : this.RemoveAxisPointMirroring(gp, committed, false);
            foreach (var related in relatedGp)
            {
                var relatedIsFreePoint = related.GetRefPositionInfoBaseVm(shapeSizeItem).IsShapeMark;
                if (relatedIsFreePoint == isFreePoint)
                {
                    result = relatedIsFreePoint ? this.RemoveFreePointMirroring(related, ref removedKeys) : this.RemoveAxisPointMirroring(related, committed, true);
                }
            }

            // Rows gathered from all the free-point removals are deleted together in one call.
            if (removedKeys.Any())
            {
                this.RemoveShapeLineRows(gp.FabricPieceViewModel, removedKeys);
            }

            this.asi.IgnoreMode = tmpBusinessStatus;

            // Shapes are refreshed only on success and only when the restored mode is None. Free
            // points suppress grading-point handling during the refresh, then set the mode back to
            // None.
            if (result)
            {
                if (this.asi.IgnoreMode == Ignore.None)
                {
                    if (isFreePoint)
                    {
                        this.asi.IgnoreMode = Ignore.GradingPointIgnore;
                    }

                    foreach (var cjCsConnection in gp.FabricPieceViewModel.GetSingleShapeViewModels())
                    {
                        this.asi.SingleShapeBusiness.UpdateShapeLine(cjCsConnection, false, true, false, null);
                    }

                    if (isFreePoint)
                    {
                        this.asi.IgnoreMode = Ignore.None;
                    }
                }
            }

            // If the piece has no axis (vertical reference) point, the point of the first line on
            // the symmetry axis of the first shape becomes the axis.
            var axisKey = gp.FabricPieceViewModel.VerticalReferenceGradingPointKey;
            if (axisKey.Key == Key16.Invalid.Key)
            {
                if (gp.FabricPieceViewModel.GetSingleShapeViewModels().Any())
                {
                    if (gp.FabricPieceViewModel.GetSingleShapeViewModels().First().TableShapeLineViewModel != null)
                    {
                        foreach (var row in gp.FabricPieceViewModel.GetSingleShapeViewModels().First().TableShapeLineViewModel.Items.Where(x => x.TableItemGradingPointViewModel != null && x.TableItemGradingPointViewModel.IsOnSymmetryAxis))
                        {
                            gp.FabricPieceViewModel.VerticalReferenceGradingPointKey = row.GradingPointKey;
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
