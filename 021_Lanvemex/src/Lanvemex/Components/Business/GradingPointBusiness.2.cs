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
        /// Returns the source of the first symmetric ShapeLineAxis dependency. Returns null for a
        /// null or invalid point, or when no such dependency exists.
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
        /// Both parameters other than the shape are unused. Every grading point of every fabric
        /// piece in the pattern is returned.
        /// </summary>
        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleSourceGradingPointsToSetMirrorGradingPoint(IShapeDataViewModel shapeDataViewModel, bool isMirroringOnHorizontalAxis)
        {
            var allGradingPoints = shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items;
            return allGradingPoints;
        }

        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleSourceGradingPointsToJoinGradingPoint(IShapeDataViewModel shapeDataViewModel)
        {
            var allGradingPoints = shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items;
            return allGradingPoints;
        }

        /// <summary>
        /// Yields shape-line points that lie on the mirror axis, skipping relative key points,
        /// grading refs, and the start point itself. The comparison with 0 is exact, so a point
        /// slightly off the axis is excluded.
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
        /// Lazy sequence. Skips points that are already a grading start point, invalid points, and
        /// points that fail CanSetGradingLeftStartPoint.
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

        public IEnumerable<ITableItemGradingPointViewModel> GetPossibleGradingPointsForCombineAsRightStartPoint(ITableItemGradingPointViewModel leftStartGradingPoint)
        {
            if (leftStartGradingPoint == null) { return Enumerable.Empty<ITableItemGradingPointViewModel>(); }

            if (leftStartGradingPoint.IsDeleted)
            {
                return Enumerable.Empty<ITableItemGradingPointViewModel>();
            }
            // The right start must come from the left-start candidates whose container grading
            // point equals the chosen left start.
            var allGradingPoints = this.GetPossibleGradingPointsForCombineAsLeftStartPoint(leftStartGradingPoint.ShapeDataViewModel).Where(item =>
            {
                var gp = GetMirroredGradingPoint(item);
                return gp == leftStartGradingPoint;
            });
            return allGradingPoints;
        }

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
        /// Returns the X coordinate after undoing the given number of quarter turns. Order 0
        /// returns X unchanged, with no trigonometry involved.
        /// </summary>
        public static double GetGradingAxisPositionWith(Lanvemex.Components.Data.Position<double> position, int rotationOrderFromZero)
        {
            if (rotationOrderFromZero == 0) return position.X;

            // The negated order reverses a rotation made by GetGradingRotationTo. Example: (0, 1)
            // with rotationOrderFromZero 1 is rotated by -1 to roughly (1, 0), so about 1 is
            // returned.
            var rotatedPosition = GetGradingRotationTo(position, -rotationOrderFromZero);
            return rotatedPosition.X;
        }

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
        /// True only for a valid point whose zero-position row is a shape line of Vertical type.
        /// Free points return false.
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

            if (zeroPosInfo.IsShapeMark)
            {
                return false;
            }

            return ((ITableItemShapeLineViewModel)zeroPosInfo).LineSizeXInCm == 0D;
        }

        /// <summary>
        /// After moving the mark, relative points on every connected shape are re-graded with
        /// updated graded positions.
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
        /// Rotates a position counter-clockwise by rotationOrder quarter turns (90° each). Negative
        /// orders rotate clockwise. Example: (1, 0) with order 1 gives roughly (0, 1), and with
        /// order 2 gives roughly (-1, 0).
        /// </summary>
        public static Lanvemex.Components.Data.Position<double> GetGradingRotationTo(Lanvemex.Components.Data.Position<double> position, int rotationOrder)
        {
            // Order 0 returns the input as is. Any other order goes through Cos and Sin, which
            // leave tiny residues such as 6e-17 in place of exact zeros.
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
        /// A free point matches when its X, rounded to the piece precision, is positive. A
        /// shape-line point matches when it is Vertical.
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
        /// Links sourceGp to a mirror grading point, reusing an existing one or creating one, then
        /// adds the mirrored shape-line rows on every connected shape. Returns false if the source
        /// is disposed, if no mirror point can be found, or if any connected shape has no row for
        /// the source. In that last case, shapes handled earlier keep their changes.
        /// </summary>
        internal bool SetMirrorGradingPoint(bool applyGradingToConnectedShapes, ITableItemGradingPointViewModel sourceGp, ITableItemGradingPointViewModel mirroredGradingPoint = null)
        {
            if (sourceGp.IsDisposed == true)
            {
                return false;
            }

            //鏡映先が指定されていない場合は、プロパティの値から求める
            if (mirroredGradingPoint == null)
            {
                if (this.CanSetMirrorGradingPointAsSelectedValue(sourceGp))
                {
                    mirroredGradingPoint = sourceGp.ParentFabricPiece.GradingPoints.FirstOrDefault(item => item.NativeDataSource.CanSetMirrorGradingPointAsSelectedValue(this, sourceGp));
                }
                else if (this.CanSetMirrorGradingPointAsSourceGradingPoint(sourceGp))
                {
                    mirroredGradingPoint = sourceGp.ParentFabricPiece.GradingPoints.FirstOrDefault(item => item.NativeDataSource.CanSetMirrorGradingPointAsSourceGradingPoint(this, sourceGp));
                }

                if (mirroredGradingPoint == null)
                {
                    ITableItemRefGradingPoint addedGradingPoint = sourceGp.ParentFabricPiece.ParentShapeData.ParentFaceData.PatternData.CreateGradingPointRefItem();

                    // The new point takes the source's layer and the pattern's default grading
                    // direction, so it shows and grades like the source.
                    addedGradingPoint.Layer = sourceGp.GetLayer();
                    addedGradingPoint.GradingDirectionType = sourceGp.ParentShapeData.ParentFaceData.PatternData.GradingSetting.DefaultGradingDirectionType;

                    mirroredGradingPoint = sourceGp.ParentFabricPiece.ParentShapeData.ParentFaceData.PatternData.CreateRefGradingPointItem(addedGradingPoint);
                }
            }

            if (mirroredGradingPoint == null)
            {
                return false;
            }

            // The dependency is registered before the shape lines are touched. The per-shape steps
            // below look the mirror point up by its ItemsKey.
            this.SetMirroringDependency(sourceGp, mirroredGradingPoint, true, GradingPointDependencyOrientation.OnHorizontalAxis, null);

            foreach (var item in sourceGp.ParentFabricPiece.ConnectedShapes)
            {
                var tableShapeLine = item.TableShapeLine;
                var connection = tableShapeLine.NativeDataSource.FirstOrDefault(row => row.GradingPointKey == sourceGp.ItemsKey);
                if (connection == null)
                {
                    return false;
                }

                var sourceShapeElement = item.GetConnectedModel(connection).NativeDataSource.ShapeElement;
                // Only start and end connections get a mirrored row, placed at the opposite end of
                // the line. Connections at any other location are left unchanged.
                if (connection.LineLocation == LineLocation.Start || connection.LineLocation == LineLocation.End)
                {
                    var lineLoc = connection.LineLocation == LineLocation.Start ? LineLocation.End : LineLocation.Start;
                    // If a row already refers to the mirror point, it is reused. This keeps
                    // repeated calls from adding a second symmetric row.
                    var addedTableItemShapelineRef = item.TableShapeLine.NativeDataSource.FirstOrDefault(row => row.GradingPointKey == mirroredGradingPoint.ItemsKey);
                    ITableItemShapeLineViewModel targetBaseMarkToAlign;
                    if (addedTableItemShapelineRef != null)
                    {
                        targetBaseMarkToAlign = item.GetConnectedModel(addedTableItemShapelineRef);
                    }
                    else
                    {
                        var dependencyLineViewModel = this.asi.GradingBusiness.CreateSymmetryPoint(item, item.GetConnectedModel(connection), true, false).ShapeLine;
                        var additionalLine = this.asi.GradingBusiness.AddSymmetryPoint(dependencyLineViewModel);

                        var align = Key16.Invalid;
                        if (additionalLine != null)
                        {
                            align = additionalLine.ItemsKey;
                        }

                        var addedRow = this.ash.SetSymmetryAligmentAndAdditionalItem(sourceShapeElement, tableShapeLine.NativeDataSource, align, true, lineLoc, false);
                        // If the aligned row could not be added, the rest of the work for this
                        // shape is skipped. The remaining connected shapes are still processed.
                        if (addedRow.Key == Key16.Invalid.Key)
                        {
                            continue;
                        }

                        var addedTableItemShapeLine = tableShapeLine.NativeDataSource.FindBy(addedRow);
                        targetBaseMarkToAlign = item.GetConnectedModel(addedTableItemShapeLine);
                        targetBaseMarkToAlign.NativeDataSource.GradingPointKey = mirroredGradingPoint.ItemsKey;
                    }

                    var lineViewModel = item.GetConnectedModel(connection);
                    // Grading on the source line is reset before linking, so the mirror link
                    // starts from ungraded values.
                    this.asi.GradingBusiness.ResetGrading(lineViewModel);

                    var newRowKey = this.asi.GradingBusiness.GetRelativeKeyPointKey(item, targetBaseMarkToAlign.ItemsKey);
                    if (newRowKey.Key != Key16.Invalid.Key)
                    {
                        // Link and relative-point grading are applied only when a relative key
                        // point exists for the aligned row.
                        this.asi.GradingBusiness.LinkShapeLines(item.GetConnectedModel(connection), targetBaseMarkToAlign, GradingBusiness.LinkType.Mirror);
                        var TmpModel = tableShapeLine.NativeDataSource.FindBy(newRowKey);
                        if (TmpModel.IsRelativeKeyPoint)
                        {
                            this.asi.GradingBusiness.ApplyGradingToRelativePoint(item.GetConnectedModel(TmpModel), false);
                        }
                    }

                    // A second symmetry pair may come from the source element's dependency. It is
                    // linked and graded the same way when both of its rows resolve.
                    var SymmetryKey = this.ash.SetSymmetryKeyToAlignedShape(tableShapeLine.NativeDataSource, sourceShapeElement, connection.DependencyElementIndexKey, true);
                    if (SymmetryKey.Key != Key16.Invalid.Key)
                    {
                        var tableItemRefShapeLine2 = tableShapeLine.NativeDataSource.FindBy(SymmetryKey);
                        var relativeKey = this.asi.GradingBusiness.GetRelativeKeyPointKey(item, SymmetryKey);
                        if (relativeKey.Key != Key16.Invalid.Key && tableItemRefShapeLine2 != null)
                        {
                            var relativeRow = tableShapeLine.NativeDataSource.FindBy(relativeKey);
                            if (relativeRow != null)
                            {
                                this.asi.GradingBusiness.LinkShapeLines(item.GetConnectedModel(tableItemRefShapeLine2), item.GetConnectedModel(relativeRow), GradingBusiness.LinkType.Mirror);
                                if (tableItemRefShapeLine2.IsRelativeKeyPoint)
                                {
                                    this.asi.GradingBusiness.ApplyGradingToRelativePoint(item.GetConnectedModel(tableItemRefShapeLine2), false);
                                }
                            }
                        }
                    }

                    if (applyGradingToConnectedShapes)
                    {
                        this.asi.GradingBusiness.SetGradingToRelativePoint(
                            item,
                            skipBaseMarkSetting: true,
                            updateGradedPosition: false,
                            isVerticalMirrorDrag: false,
                            workingRotationTargetGradingPoint: null);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true for left (negative X), false for right, and null when X rounds to 0 at the
        /// piece precision, meaning the point is on the axis.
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

        /// <summary>
        /// Removes symmetric content from gp and from the non-symmetric related points that share
        /// its tile and shape element. IgnoreMode is set to All for the removal and restored on
        /// every return path.
        /// </summary>
        internal bool RemoveSymmetryContent(ITableItemGradingPointViewModel gp, bool committed)
        {
            var tmpBusinessStatus = this.asi.IgnoreMode;
            this.asi.IgnoreMode = Ignore.All;
            var relatedGp = new List<ITableItemGradingPointViewModel>();

            foreach (var dependency in gp.Dependencies.Where(item => item.IsSymetric == false))
            {
                // Related points on a different tile, or on a different shape element of the same
                // shape, are not removed along with gp.
                if (this.GetRelationshipTile(gp) == this.GetRelationshipTile(dependency.SourceGradingPoint))
                {
                    if (dependency.SourceGradingPoint != null)
                    {
                        var tableShapeLine = gp.ParentFabricPiece.GetShape(gp.ParentShapeData.ParentFaceData.ShapeSizeItemViewModel).TableShapeLine;
                        var sourceLine = tableShapeLine.Items.FirstOrDefault(line => line.NativeDataSource.GradingPointKey == gp.ItemsKey);
                        var dependencyLine = tableShapeLine.Items.FirstOrDefault(line => line.NativeDataSource.GradingPointKey == dependency.SourceGradingPoint.ItemsKey);
                        if (sourceLine != null && dependencyLine != null)
                        {
                            if (sourceLine.NativeDataSource.ShapeElementIndexKey.Key != dependencyLine.NativeDataSource.ShapeElementIndexKey.Key)
                            {
                                continue;
                            }
                        }

                        if (!relatedGp.Contains(dependency.SourceGradingPoint))
                        {
                            relatedGp.Add(dependency.SourceGradingPoint);
                        }
                    }
                }
            }

            var shapeSizeItem = gp.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSizeViewModel;
            var positionInfo = this.GetZeroPositionInfoItem(gp, shapeSizeItem);

            // An uncommitted removal on the axis must leave at least one symmetric line on the
            // axis element that is not linked to a related point. Otherwise nothing is removed and
            // the method returns false.
            if (positionInfo.IsOnAxis && !committed)
            {
                var axisElement = positionInfo.ParentShape.ShapeElements.First(element => element.ShapeLines.Any(line => line.NativeDataSource.GradingPointKey == gp.ItemsKey));
                var linkedCount = 0;
                foreach (var related in relatedGp)
                {
                    if (axisElement.ShapeLines.Any(line => line.NativeDataSource.GradingPointKey == related.ItemsKey))
                    {
                        linkedCount += 1;
                    }
                }

                if (axisElement.ShapeLines.Count(line => line.NativeDataSource.IsSymetric) - linkedCount < 1)
                {
                    this.asi.IgnoreMode = tmpBusinessStatus;
                    return false;
                }
            }

            this.RemoveMirrorDependencies(gp);
            this.RemoveLocalMirror(gp);
            var removedKeys = new HashSet<Key16>();
            var isFreePoint = positionInfo.IsShapeMark;
            // A related point is processed only when it is of the same kind as gp, either both
            // free or both on the axis. When that happens, its result overwrites the result for
            // gp.
            var result = isFreePoint ? this.RemoveFreePointMirroring(gp, ref removedKeys) : this.RemoveAxisPointMirroring(gp, committed, false);
            foreach (var related in relatedGp)
            {
                var relatedIsFreePoint = related.GetPositionInfo(shapeSizeItem).IsFreePoint;
                if (relatedIsFreePoint == isFreePoint)
                {
                    result = relatedIsFreePoint ? this.RemoveFreePointMirroring(related, ref removedKeys) : this.RemoveAxisPointMirroring(related, committed, true);
                }
            }

            // Free-point rows are collected in removedKeys and deleted in one batch once all the
            // points are processed.
            if (removedKeys.Any())
            {
                this.asi.TableFactory.RemoveShapeLineRows(gp.ParentFabricPiece.ParentShapeData, removedKeys);
            }

            this.asi.IgnoreMode = tmpBusinessStatus;

            // Re-grading runs only when the restored mode is None. For free points, relative-point
            // handling is suppressed during the re-grade and then set back to None.
            if (result)
            {
                if (this.asi.IgnoreMode == Ignore.None)
                {
                    if (isFreePoint)
                    {
                        this.asi.IgnoreMode = Ignore.RelativePoint;
                    }

                    foreach (var cjCsConnection in gp.ParentFabricPiece.ConnectedShapes)
                    {
                        this.asi.GradingBusiness.SetGradingToRelativePoint(cjCsConnection, skipBaseMarkSetting: true, updateGradedPosition: false, isVerticalMirrorDrag: false, workingRotationTargetGradingPoint: null);
                    }

                    if (isFreePoint)
                    {
                        this.asi.IgnoreMode = Ignore.None;
                    }
                }
            }

            // If the piece has no axis line key, the first symmetric row of the first connected
            // shape's reference line becomes the axis.
            var axisKey = gp.ParentFabricPiece.AxisShapeLineKey;
            if (axisKey.Key == Key16.Invalid.Key)
            {
                if (gp.ParentFabricPiece.ConnectedShapes.Any())
                {
                    if (gp.ParentFabricPiece.ConnectedShapes.First().ShapeConnection.RefShapeLine != null)
                    {
                        foreach (var row in gp.ParentFabricPiece.ConnectedShapes.First().ShapeConnection.RefShapeLine.Rows.Where(x => x.IsSymetric))
                        {
                            gp.ParentFabricPiece.SetAxisShapeLineKey(row.ItemsKey);
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
