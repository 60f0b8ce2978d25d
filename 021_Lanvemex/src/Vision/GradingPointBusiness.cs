/*
 * Creates grading points and wires them into the shape lines or shape marks of every single shape
 * of a fabric piece. The first overload splits a chosen shape line in each child shape and inserts
 * a new main line that carries one shared grading point. When asked, it also adds a mirrored
 * partner on the opposite half. It then sets line locations, adjusts dependencies, offsets
 * positions, joins contour parents and refreshes every shape. The other two line overloads insert
 * a main line per child next to a line found by linked line ID or by an existing grading point
 * key, and create the grading point only on the first successful insert. The mark overload creates
 * one or two grading points and adds a shape mark per child, and like the first overload it stores
 * its working shape in m_SingleShape, which the rest of its body reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;
using Vision;

namespace A
{
    internal sealed partial class SingleShapeBusiness
    {    
        #region Constructors

        /// <summary>
        /// Stores the presenter, which the contour join step of the first overload uses through its
        /// grading point business; the same reference is also assigned to aub.
        /// </summary>
        public SingleShapeBusiness(
            PatternBusiness presenter)
            : base()
        {            
            aub = m_Presenter = presenter;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Inserts a grading point on destShapeLine in every child shape of the fabric piece and
        /// returns the point created with gradingPointKey. It returns null when the text-size
        /// factor lookup yields null, and also when no child has a line with destShapeLine's key,
        /// because the point is never created then. All children share one grading point view
        /// model; with insertMirrored a second point is created once and placed on the opposite
        /// half. A gradingPointKey supplied by the caller must not already exist in the grading
        /// point table.
        /// </summary>
        public ITableItemGradingPointViewModel CreateGradingPointForShapeLine(  
            ITableItemShapeLineViewModel destShapeLine, 
            double offsetLinearX,
            double offsetLinearY, 
            bool insertMirrored,
            Guid shapeTypeControlId = default(Guid),
            Key16 gradingPointKey = default(Key16),
            Key16 mirroredGradingPointKey = default(Key16))
        {
            // Kept in the field because the contour dependency steps and the final refresh loop
            // read m_SingleShape rather than destShapeLine.
            m_SingleShape = destShapeLine.SingleShapeViewModel;

            IShapeDataViewModel shapeData = m_SingleShape.ShapeDataViewModel;
            // X is kept as given only for left-half lines; on any other location it is negated, so
            // an offset of 3 becomes -3 before any further use.
            if (destShapeLine.LineLocationForMainLine != LineLocation.LeftHalf)
            {
                offsetLinearX = -offsetLinearX;
            }

            // A null factor ends the method here, before any key is generated or any line is
            // split, so no table is changed in that case.
            Tuple<double, double> factorTextSizeToMm = this.GetFactorTextSizeToMm(destShapeLine, offsetLinearX, offsetLinearY);
            if (factorTextSizeToMm == null)
            {
                return null;
            }

            double factorTextSizeToMmX = factorTextSizeToMm.Item1;
            double factorTextSizeToMmY = factorTextSizeToMm.Item2;
            
            // The grading point already on the target line and the one on the line before it are
            // the neighbours used later to decide contour handling and which dependencies to
            // adjust.
            ITableItemGradingPointViewModel lastGradingPointViewModel = destShapeLine.TableItemGradingPointViewModel;
            ITableItemGradingPointViewModel firstGradingPointViewModel = null;
            ITableItemGradingPointViewModel mirroredGradingPointViewModel = null;
            ITableItemGradingPointViewModel insertedGradingPoint = null;

            // Key of the line preceding destShapeLine in the parent shape; when this is
            // Key16.Empty there is no predecessor and firstGradingPointViewModel stays null.
            Key16 keyDependentGradingPoint = this.m_ShapeLines.GetPreviousLine(destShapeLine.SingleShapeViewModel.TableShapeLineViewModel.DataTable, destShapeLine.ShapeElementViewModel.ShapeElement, destShapeLine.Key, destShapeLine.IsMainLine);
            if (keyDependentGradingPoint != Key16.Empty)
            {
                ITableItemRefShapeLine dependent = destShapeLine.SingleShapeViewModel.TableShapeLineViewModel.DataTable.FirstOrDefaultRef(keyDependentGradingPoint);
                firstGradingPointViewModel = destShapeLine.SingleShapeViewModel.GetShapeLineItemViewModel(dependent).TableItemGradingPointViewModel;
            }

            //Grading point key is used for all child shape lines.
            bool isGradingPointKeyEmpty = gradingPointKey == Key16.Empty;
            // A caller-supplied key that already exists throws ArgumentOutOfRangeException before
            // any line is split; an empty key is replaced by a newly generated unique key instead.
            if (!isGradingPointKeyEmpty)
            {
                if (shapeData.GradingDataViewModel.TableGradingPointViewModel.DataTable.ContainsKey(gradingPointKey))
                    throw new ArgumentOutOfRangeException();
            }

            gradingPointKey = isGradingPointKeyEmpty ? this.GetUniqueGradingPointKey(shapeData.GradingDataViewModel.TableGradingPointViewModel.DataTable) : gradingPointKey;

            // Makes sure the first child with a matching line creates the shared grading point and
            // every later child reuses it.
            bool isInsertRootMirroredPoint = false;

            // Both keys are overwritten for each child and keep the last child's values after the
            // loop; the final refresh loop looks up addedGradingPointKey in every shape of the
            // piece.
            Key16 addedGradingPointKey = Key16.Empty;

            Key16 addedMirroredGradingPointKey = Key16.Empty;

            //Insert a point for every child shape.
            foreach (ISingleShapeViewModel childShape in destShapeLine.SingleShapeViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Mirrored children later take the raw linear offsets, while the others get the
                // target line's size scaled by the text-size factors.
                bool isMirrored = (childShape.BaseShapeElementViewModel.MirrorType != ShapeMirrorType.NotMirrored);

                ITableRefShapeLine childShapeLineTable = childShape.TableShapeLineViewModel.DataTable;
                ITableItemRefShapeLine childShapeLine = childShapeLineTable.FirstOrDefaultRef(destShapeLine.Key);
                if (childShapeLine == null)
                {
                    //Child shape does not have a matching shape line ref.
                    continue;
                }

                ITableItemShapeLineViewModel childShapeLineViewModel = childShape.GetShapeLineItemViewModel(childShapeLine);
                IShapeElement childShapeElement = childShapeLineViewModel.ShapeElementViewModel.ShapeElement;

                if (insertMirrored && childShapeElement.MirrorType == ShapeMirrorType.NotMirrored)
                {
                    //Left-shaped child's grading point settings are mirrored within associated shape elements;
                    childShapeElement.MirrorType = ShapeMirrorType.LinesAndElementMirrored;
                }

                // Item1 is the line the new main line is inserted relative to, and Item2 is passed
                // as the same InsertMainLine argument for both the normal and the mirrored insert.
                Tuple<ITableItemShapeLineViewModel, bool> splitResult = this.SplitShapeLine(childShapeLineViewModel, insertMirrored, false);

                // The returned key identifies the newly inserted line, which becomes the split-off
                // line that carries the grading point.
                addedGradingPointKey = this.m_ShapeLines.InsertMainLine(
                    childShapeElement, childShapeLineTable, splitResult.Item1.Key, splitResult.Item2, childShapeLine.LineLocationForMainLine, false);

                ITableItemRefShapeLine splitChildShapeLine = childShapeLineTable.FirstOrDefaultRef(addedGradingPointKey);
                ITableItemShapeLineViewModel splitChildShapeLineViewModel = childShape.GetShapeLineItemViewModel(splitChildShapeLine);

                //Insert a point only once
                if (!isInsertRootMirroredPoint)
                {
                    // Created in the child's fabric piece with the key chosen above; despite the
                    // variable's name it holds the non-mirrored point that the method returns.
                    mirroredGradingPointViewModel = this.CreateGradingPoint(childShape.FabricPieceViewModel, gradingPointKey, shapeTypeControlId);
                    isInsertRootMirroredPoint = true;
                }

                // Every child's new line points at this same grading point key.
                splitChildShapeLine.GradingPointKey = mirroredGradingPointViewModel.Key;

                if (insertMirrored)
                {
                    // The mirrored line goes on the opposite half: a left-half line maps to the
                    // right half, and any other location maps to the left half.
                    ITableItemShapeLineViewModel mirroredChildShapeLineViewModel = CreateMirroredClone(splitResult.Item1);
                    LineLocation locationMirrored = childShapeLine.LineLocationForMainLine == LineLocation.LeftHalf ? LineLocation.RightHalf : LineLocation.LeftHalf;
                    addedMirroredGradingPointKey = this.m_ShapeLines.InsertMainLine(
                        childShapeElement, childShapeLineTable, mirroredChildShapeLineViewModel.Key, splitResult.Item2, locationMirrored, false);

                    ITableItemRefShapeLine dependendGradingPointShapeLineMirrored = childShapeLineTable.FirstOrDefaultRef(addedMirroredGradingPointKey);
                    ITableItemShapeLineViewModel dependendGradingPointShapeLineMirroredViewModel = childShape.GetShapeLineItemViewModel(dependendGradingPointShapeLineMirrored);
                    if (insertedGradingPoint == null)
                    {
                        //Insert a mirrored point only once - use provided MirroredGradingPointKey or assign predefined mirrored key.
                        if (mirroredGradingPointKey == Key16.Empty || shapeData.GradingDataViewModel.TableGradingPointViewModel.DataTable.ContainsKey(mirroredGradingPointKey))
                        {
                            //Specific grading point must be inserted; assign predefined mirrored key or assign predefined key +/-1 depending on GradingPoint key type(even/odd).
                            mirroredGradingPointKey = isGradingPointKeyEmpty ? this.GetUniqueGradingPointKey(shapeData.GradingDataViewModel.TableGradingPointViewModel.DataTable) :  (gradingPointKey.Key % 2 == 0 ? (Key16)(gradingPointKey.Key - 1) : (Key16)(gradingPointKey.Key + 1));
                        }
                        // Example of the derivation above: a given key of 10 yields a mirrored key
                        // of 9, and 7 yields 8; a caller-supplied mirroredGradingPointKey that is
                        // not yet in the table is used unchanged.
                        insertedGradingPoint = this.CreateGradingPoint(childShape.FabricPieceViewModel, mirroredGradingPointKey, shapeTypeControlId);

                        // When either neighbour lies on a contour, the dependencies of the shape's
                        // first left-half grading point are adjusted to the new pair of points.
                        if (IsContour(lastGradingPointViewModel) || IsContour(firstGradingPointViewModel))
                        {
                            ITableItemGradingPointViewModel tableItemGradingPointViewModel = m_SingleShape.GetShapeLineItemViewModel(this.m_ShapeLines.GetFirstLine(m_SingleShape.BaseShapeElementViewModel.ShapeElement, m_SingleShape.TableShapeLineViewModel.DataTable, LineLocation.LeftHalf)).TableItemGradingPointViewModel;
                            //adjust dependent grading points
                            this.DependentGradingPoints(tableItemGradingPointViewModel, mirroredGradingPointViewModel, insertedGradingPoint, true);
                        }

                        // Each grading point found from the two neighbours is then adjusted the
                        // same way, passing along its dependency orientation.
                        foreach (Tuple<ITableItemGradingPointViewModel, GradingPointDependencyOrientation> lastGradingPoint in this.FindLastGradingPoints(firstGradingPointViewModel, lastGradingPointViewModel))
                        {
                            ITableItemGradingPointViewModel tableItemGradingPointViewModel = m_SingleShape.GetShapeLineItemViewModel(this.m_ShapeLines.GetFirstLine(m_SingleShape.BaseShapeElementViewModel.ShapeElement, m_SingleShape.TableShapeLineViewModel.DataTable, LineLocation.LeftHalf)).TableItemGradingPointViewModel;
                            //adjust dependent grading points
                            this.DependentGradingPoints(tableItemGradingPointViewModel, mirroredGradingPointViewModel, insertedGradingPoint, true, lastGradingPoint.Item2, lastGradingPoint.Item1);
                        }
                    }

                    // The mirrored line gets the mirrored point's key and loses its link, so it no
                    // longer follows the line it was inserted from.
                    dependendGradingPointShapeLineMirrored.GradingPointKey = insertedGradingPoint.Key;

                    dependendGradingPointShapeLineMirrored.LinkedLineID = Key16.Empty;

                    // The mirrored clone and the new mirrored line get Location.Mixed, while the
                    // original and split line below get Location.Right.
                    this.SetShapeLineLocation(mirroredChildShapeLineViewModel, dependendGradingPointShapeLineMirroredViewModel, Location.Mixed);
                }

                this.SetShapeLineLocation(childShapeLineViewModel, splitChildShapeLineViewModel, Location.Right);

                // Contour splits also need the mirrored segment's location, so
                // addedMirroredGradingPointKey must already be set by the mirrored branch. It is
                // Key16.Empty when nothing was mirrored.
                if (this.IsContour(splitChildShapeLineViewModel))
                {
                    ITableItemRefShapeLine splitChildShapeLineMirrored = childShapeLineTable.FirstOrDefaultRef(addedMirroredGradingPointKey);
                    ITableItemShapeLineViewModel dependendGradingPointShapeLineMirroredViewModel = childShape.GetShapeLineItemViewModel(splitChildShapeLineMirrored);
                    this.SetShapeLineLocation(splitChildShapeLineViewModel, dependendGradingPointShapeLineMirroredViewModel, Location.Left);
                }

                // If the original line has positive height it is marked as the start of the main
                // line; otherwise the split line is marked as not the start. Either flag is set
                // only when the line has a data item.
                if (childShapeLineViewModel.LineSizeYInCm > 0)
                {
                    if (childShapeLineViewModel.DataItem != null)
                        childShapeLineViewModel.IsStartForMainLine = true;
                }
                else if (splitChildShapeLineViewModel.DataItem != null)
                {
                    splitChildShapeLineViewModel.IsStartForMainLine = false;
                }

                // For a contour line the location is also set against a fresh mirrored clone of
                // the original line.
                if (this.IsContour(childShapeLineViewModel))
                {
                    ITableItemShapeLineViewModel point2Clone = CreateMirroredClone(childShapeLineViewModel);
                    this.SetShapeLineLocation(childShapeLineViewModel, point2Clone, Location.Right);
                }

                // The preceding line's key is looked up in each child too, so a contour
                // predecessor gets the same clone-and-locate treatment.
                if (keyDependentGradingPoint != Key16.Empty)
                {
                    ITableItemRefShapeLine dependendGradingPointShapeLine = childShape.TableShapeLineViewModel.DataTable.FirstOrDefaultRef(keyDependentGradingPoint);
                    ITableItemShapeLineViewModel dependendGradingPointShapeLineViewModel = childShape.GetShapeLineItemViewModel(dependendGradingPointShapeLine);
                    if (this.IsContour(dependendGradingPointShapeLineViewModel))
                    {
                        ITableItemShapeLineViewModel point2Clone = CreateMirroredClone(dependendGradingPointShapeLineViewModel);
                        this.SetShapeLineLocation(dependendGradingPointShapeLineViewModel, point2Clone, Location.Right);
                    }
                }

                // The split line is read again by key after the location and clone steps above,
                // then unlinked like the mirrored line.
                splitChildShapeLine = childShapeLineTable.FirstOrDefaultRef(addedGradingPointKey);
                splitChildShapeLine.LinkedLineID = Key16.Empty;

                double x;
                double y;

                // Example with offsetLinearX 3 and offsetLinearY 4 at this point: a mirrored child
                // on a left-half line uses x = -3, y = 4. A non-mirrored child with a 2 × 5 cm
                // target line and factors (10, 10) uses x = 20, y = 50.
                if (isMirrored)
                {
                    x = splitChildShapeLine.LineLocationForMainLine == LineLocation.LeftHalf ? -offsetLinearX : offsetLinearX;
                    y = offsetLinearY;
                }
                else
                {
                    x = destShapeLine.LineSizeXInCm * factorTextSizeToMmX;
                    y = destShapeLine.LineSizeYInCm * factorTextSizeToMmY;
                }

                //Apply offset & update position.
                Key16 referenceGradingPointKey = this.m_ShapeLines.GetPreviousLine(childShapeLineTable, childShapeElement, splitChildShapeLine.Key, true);
                if (referenceGradingPointKey == addedMirroredGradingPointKey)
                {
                    referenceGradingPointKey = this.m_ShapeLines.GetPreviousLine(childShapeLineTable, childShapeElement, referenceGradingPointKey, true);
                }

                double referenceX = 0;
                double referenceY = 0;

                // Without a predecessor, the first line on the same half serves as reference, but
                // only for elements with an orientation; otherwise the reference stays at (0, 0).
                if (referenceGradingPointKey != Key16.Empty)
                {
                    Position<double> referenceGradingPointPosition = childShapeLineTable.FirstOrDefaultRef(referenceGradingPointKey).TargetPositionInCm;
                    referenceX = referenceGradingPointPosition.X;
                    referenceY = referenceGradingPointPosition.Y;
                }
                else
                {
                    if (childShapeElement.OrientationType != OrientationType.None)
                    {
                        ITableItemRefShapeLine curGradingPointSrcShapeLine = this.m_ShapeLines.GetFirstLine(childShapeElement, childShapeLineTable, splitChildShapeLine.LineLocationForMainLine, true);
                        if (curGradingPointSrcShapeLine != null)
                        {
                            Position<double> referenceGradingPointPosition = curGradingPointSrcShapeLine.TargetPositionInCm;
                            referenceX = referenceGradingPointPosition.X;
                            referenceY = referenceGradingPointPosition.Y;
                        }
                    }
                }

                // The offset becomes target coordinates relative to the reference, with X also
                // depending on inversion and half; the same values are stored as the absolute
                // position.
                double fracX = this.GetFracX(referenceX, x, childShapeElement.IsInverted, splitChildShapeLine.LineLocationForMainLine);
                double fracY = this.GetFracY(referenceY, y);
                //Set transformed shape line position.
                splitChildShapeLine.SetAndMoveTargetX(fracX, true, false);
                splitChildShapeLine.SetAndMoveTargetY(fracY, true, false);
                splitChildShapeLine.AbsolutePositionInCm = new Position<double>(fracX, fracY);
            }

            // After all children, a contour target line joins the new point to the contour parent
            // of the existing point. This happens only when there is no preceding point or both
            // share that parent, and only when the presenter lists the new point among those that
            // may depend on that parent.
            if (IsContour(lastGradingPointViewModel))
            {
                if (firstGradingPointViewModel != null && GetContourParent(firstGradingPointViewModel) == GetContourParent(lastGradingPointViewModel) || firstGradingPointViewModel == null)
                {
                    IList<ITableItemGradingPointViewModel> dependentGradingPoint = new List<ITableItemGradingPointViewModel>();
                    dependentGradingPoint.Add(mirroredGradingPointViewModel);
                    if (dependentGradingPoint.All(g => m_Presenter.GradingPointBusiness.GetPossibleGradingPointsToSetGradingPointPositionDependency(GetContourParent(lastGradingPointViewModel), true).Contains(g)))
                    {
                        m_Presenter.GradingPointBusiness.JoinGradingPoints(GetContourParent(lastGradingPointViewModel), dependentGradingPoint[0], true);
                    }
                }
            }           

            // Runs after every insert so each shape of the piece updates the grading point
            // position of its new line and refreshes its shape lines against the final state.
            foreach (ISingleShapeViewModel singleShape in m_SingleShape.FabricPieceViewModel.GetSingleShapeViewModels())
            {        
                ITableItemRefShapeLine childShapeLine = singleShape.TableShapeLineViewModel.DataTable.FirstOrDefaultRef(addedGradingPointKey);
                ITableItemShapeLineViewModel childShapeLineViewModel = singleShape.GetShapeLineItemViewModel(childShapeLine);
                this.UpdateGradingPointPosition(childShapeLineViewModel);
                ((ISingleShapeBusiness)(object)this).UpdateShapeLine(singleShape, false, false, false, null);
            }

            // The shared non-mirrored point, or null if no child had a matching line.
            return mirroredGradingPointViewModel;
        }

        /// <summary>
        /// Inserts a shape line between two shape lines by selecting one child.
        /// This method should only be called when inserting new shape lines, due to the updated location and dependency handling for grading point creation.
        /// </summary>
        public ITableItemGradingPointViewModel CreateGradingPointForShapeLine(ITableItemFabricPieceViewModel fabricPiece, ITableItemShapeLineViewModel childShapeLineViewModel, Key16 gradingPointKey, LineLocation childShapeLineViewModelLocation,  Dictionary<Guid, Point> locations, bool isInFront = false)
        {
            // A unique key is generated up front, but the grading point is created only when a
            // child yields a new line and has a line with gradingPointKey; otherwise the method
            // returns null.
            IShapeDataViewModel parentShapeData = childShapeLineViewModel.SingleShapeViewModel.ShapeDataViewModel;
            Key16 refGradingPointKey = this.GetUniqueGradingPointKey(parentShapeData.GradingDataViewModel.TableGradingPointViewModel.DataTable);

            ITableItemGradingPointViewModel insertedGradingPoint = null;
            bool isInsert = true;

            // Children are taken from the fabric piece of the line's grading point, while the new
            // grading point itself is created in fabricPiece.
            foreach (ISingleShapeViewModel childShape in childShapeLineViewModel.TableItemGradingPointViewModel.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                ISingleShapeViewModel currentSingleShape = childShape;
                ITableShapeLineViewModel currentShapeLines = currentSingleShape.TableShapeLineViewModel;
                IShapeElement childShapeElement = currentSingleShape.BaseShapeElementViewModel.ShapeElement;
                ITableRefShapeLine currentTableShapeLineRef = currentShapeLines.DataTable;
                // The matching line in each child is found by bar group. With no match, Key16.Empty
                // is passed and the split helper decides what that means.
                ITableItemRefShapeLine matchingRef = currentTableShapeLineRef.FirstOrDefault(i => i.LinkedLineID == childShapeLineViewModel.DataItem.LinkedLineID);
                Key16 insertedGradingPointKey = this.m_ShapeLines.InsertMainLine(childShapeElement, currentTableShapeLineRef, matchingRef != null ? matchingRef.Key : Key16.Empty, false, childShapeLineViewModelLocation, false);

                // An empty key from InsertMainLine means nothing was inserted for this child, so
                // the child is skipped.
                if (insertedGradingPointKey != Key16.Empty)
                {
                    ITableItemRefShapeLine insertedGradingPointRef = currentTableShapeLineRef.FirstOrDefaultRef(insertedGradingPointKey);
                    // The source is the child's line that already carries gradingPointKey; it
                    // supplies the position and the markers for the new line.
                    ITableItemShapeLineViewModel sourceShapeLine = childShape.TableShapeLineViewModel.Items.FirstOrDefault(i => i.GradingPointKey == gradingPointKey);

                    if (sourceShapeLine != null)
                    {
                        ITableItemShapeLineViewModel insertedShapeLine = currentSingleShape.GetShapeLineItemViewModel(insertedGradingPointRef);

                        if (isInsert)
                        {
                            insertedGradingPoint = this.CreateGradingPoint(fabricPiece, refGradingPointKey, Guid.Empty);
                            isInsert = false;
                        }

                        insertedGradingPointRef.GradingPointKey = insertedGradingPoint.Key;
                        this.SetShapeLineLocation(sourceShapeLine, insertedShapeLine, Location.Right);
                        insertedGradingPointRef.LinkedLineID = Key16.Empty;

                        // locations must hold an entry for each child's size item id that reaches
                        // this point, or the dictionary indexer throws KeyNotFoundException.
                        Point location = locations[childShape.ShapeSizeItemViewModel.Id];
                        double locationX = location.X;
                        double locationY = location.Y;

                        // On the opposite half the position comes from the source end plus the
                        // source size times 2 on each axis. On the same half the source target
                        // position is copied. The per-shape location offset is added in both
                        // cases.
                        if (childShapeLineViewModel.LineLocationForMainLine != childShapeLineViewModelLocation)
                        {
                            Position<double> endPosition = sourceShapeLine.DataItem.TargetPositionInCm;
                            double fracX = this.GetFracX(endPosition.X, sourceShapeLine.LineSizeXInCm * GradingPointOffsetX, false, childShapeLineViewModel.LineLocationForMainLine);
                            double fracY = this.GetFracY(sourceShapeLine.TargetPositionInCm.Y, sourceShapeLine.LineSizeYInCm * GradingPointOffsetY);
                            insertedGradingPointRef.SetAndMoveTargetX(fracX + locationX, false, false);
                            insertedGradingPointRef.SetAndMoveTargetY(fracY + locationY, false, false);
                        }
                        else
                        {
                            insertedGradingPointRef.SetAndMoveTargetX(sourceShapeLine.TargetPositionInCm.X + locationX, false, false);
                            insertedGradingPointRef.SetAndMoveTargetY(sourceShapeLine.TargetPositionInCm.Y + locationY, false, false);
                        }

                        // Mark keys come from the selected line, and markers from the source line
                        // are then copied onto the new line.
                        insertedGradingPointRef.ShapeMarkKeys = childShapeLineViewModel.DataItem.ShapeMarkKeys;
                        this.CopyMarkers(sourceShapeLine, insertedShapeLine);

                        // On the opposite half each referenced mark's X offset is negated and Left
                        // and Right are swapped, while other positions stay; for example an offset
                        // of (5, 2) at Left becomes (-5, 2) at Right. Keys with no matching mark
                        // are ignored.
                        if (childShapeLineViewModel.LineLocationForMainLine != childShapeLineViewModelLocation)
                        {
                            Key16[] shapeMarkKeys = insertedGradingPointRef.ShapeMarkKeys;
                            for (int index = 0; index < shapeMarkKeys.Length; index++)
                            {
                                Key16 shapeMarkKey = shapeMarkKeys[index];
                                ITableItemShapeMarkViewModel shapeMark = currentSingleShape.TableShapeMarkViewModel.Items.FirstOrDefault(i => i.Key == shapeMarkKey);
                                if (shapeMark != null)
                                {
                                    shapeMark.OffsetInUnitAtShapeLine = new Point(shapeMark.OffsetXInUnitAtShapeLine * -1, shapeMark.OffsetYInUnitAtShapeLine);
                                    if (shapeMark.PositionAtShapeLine == ShapeMarkLinePos.Left)
                                    {
                                        shapeMark.PositionAtShapeLine = ShapeMarkLinePos.Right;
                                    }
                                    else if (shapeMark.PositionAtShapeLine == ShapeMarkLinePos.Right)
                                    {
                                        shapeMark.PositionAtShapeLine = ShapeMarkLinePos.Left;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Null when no child produced a line with a source match.
            return insertedGradingPoint;
        }

        /// <summary>
        /// Inserts a new main line next to the line carrying lastGradingPointViewModel in each
        /// child, sharing one grading point created on the first success. X is copied from the
        /// reference line's absolute position. Y is its target Y minus GradingPointOffset; since
        /// that constant is -2, a Y of 10 becomes 12.
        /// </summary>
        public ITableItemGradingPointViewModel CreateGradingPointForShapeLine(ITableItemFabricPieceViewModel fabricPiece, ITableItemGradingPointViewModel lastGradingPointViewModel, LineLocation shapeLineLocation, bool isInFront = false)
        {
            IShapeDataViewModel parentShapeData = fabricPiece.ShapeDataViewModel;

            Key16 refGradingPointKey = this.GetUniqueGradingPointKey(parentShapeData.GradingDataViewModel.TableGradingPointViewModel.DataTable);

            ITableItemGradingPointViewModel insertedGradingPoint = null;
            bool isInsert = true;

            //Insert a point for every child shape.
            foreach (ISingleShapeViewModel childShape in fabricPiece.GetSingleShapeViewModels())
            {                
                ITableShapeLineViewModel childShapeLineTable = childShape.TableShapeLineViewModel;
                IShapeElement childShapeElement = childShape.BaseShapeElementViewModel.ShapeElement;
                ITableItemRefShapeLine shapeLineGradingPoint = childShapeLineTable.DataTable.FirstOrDefault(i => i.GradingPointKey == lastGradingPointViewModel.Key);
                Key16 refKey = shapeLineGradingPoint != null ? shapeLineGradingPoint.Key : Key16.Empty;
                // An empty refKey is passed when the child has no line with that grading point;
                // such a child then gets no grading point assigned below.
                Key16 insertedGradingPointKey = this.m_ShapeLines.InsertMainLine(childShapeElement, childShapeLineTable.DataTable, refKey, false, shapeLineLocation, false);

                // Only children where a line was inserted and a reference line exists get the
                // grading point and a position.
                if (insertedGradingPointKey != Key16.Empty && shapeLineGradingPoint != null)
                {
                    ITableItemRefShapeLine insertedGradingPointRef = childShapeLineTable.DataTable.FirstOrDefaultRef(insertedGradingPointKey);

                    if (isInsert)
                    {
                        insertedGradingPoint = this.CreateGradingPoint(fabricPiece, refGradingPointKey, Guid.Empty);
                        isInsert = false;
                    }
                    insertedGradingPointRef.GradingPointKey = insertedGradingPoint.Key;
                    Position<double> referenceEndPosition = shapeLineGradingPoint.AbsolutePositionInCm;
                    insertedGradingPointRef.SetAndMoveTargetX(referenceEndPosition.X, false, false);
                    Position<double> referenceGradingPointPosition = shapeLineGradingPoint.TargetPositionInCm;
                    insertedGradingPointRef.SetAndMoveTargetY(referenceGradingPointPosition.Y - GradingPointOffset, false, false);
                }
            }

            return insertedGradingPoint;
        }

        /// <summary>
        /// Creates a grading point, and with insertMirrored a second one, then adds a shape mark
        /// referencing it in each child shape. All marks created share one MarkPositionSharedRef
        /// value. The return value is the non-mirrored point.
        /// </summary>
        public ITableItemGradingPointViewModel CreateGradingPointForShapeMark(ISingleShapeViewModel singleShape, double offsetLinearX, double offsetLinearY, bool insertMirrored, MarkContentKind markContentKind)
        {
            m_SingleShape = singleShape;

            // Computed once, so every mark created below, mirrored or not, carries the same shared
            // ref.
            int markPositionSharedRef = this.GetSharedRef(singleShape.FabricPieceViewModel);

            ITableItemGradingPointViewModel insertedGradingPoint = this.CreateGradingPoint(singleShape.FabricPieceViewModel);
            ITableItemGradingPointViewModel mirroredGradingPointViewModel = null;

            if (insertMirrored)
            {
                mirroredGradingPointViewModel = this.CreateGradingPoint(singleShape.FabricPieceViewModel);

                // Both new points are passed, with the piece's origin grading point, to the
                // dependency adjustment before any mark exists.
                this.DependentGradingPoints(m_SingleShape.FabricPieceViewModel.OriginGradingPointViewModel, insertedGradingPoint, mirroredGradingPointViewModel, true);
            }

            foreach (ISingleShapeViewModel childShape in singleShape.FabricPieceViewModel.GetSingleShapeViewModels())
            {
                // Without reference position info for the current size both factors are 0, so
                // non-mirrored offsets collapse to (0, 0) below.
                double factorTextSizeToMmX = (insertedGradingPoint.GetRefPositionInfoBaseVm(m_SingleShape.ShapeSizeItemViewModel) == null) ? 0 : this.GetFactorTextSizeToMm(m_SingleShape, childShape).Item1;
                double factorTextSizeToMmY = (insertedGradingPoint.GetRefPositionInfoBaseVm(m_SingleShape.ShapeSizeItemViewModel) == null) ? 0 : this.GetFactorTextSizeToMm(m_SingleShape, childShape).Item2;

                ITableItemRefShapeMark newShapeMarkRef = childShape.TableShapeMarkViewModel.CreateItem();
                newShapeMarkRef.GradingPointKey = insertedGradingPoint.Key;
                newShapeMarkRef.MarkContentKind = markContentKind;

                // Mirrored children take the offsets as given, while the others have them scaled;
                // for example offsets (3, 4) with factors (10, 10) give (30, 40).
                if((childShape.BaseShapeElementViewModel.MirrorType != ShapeMirrorType.NotMirrored))
                {
                    newShapeMarkRef.SetAndMoveTargetPoint(new Position<double>(offsetLinearX, offsetLinearY), true, false);
                }
                else
                {
                    newShapeMarkRef.SetAndMoveTargetPoint(new Position<double>(offsetLinearX * factorTextSizeToMmX, offsetLinearY * factorTextSizeToMmY), true, false);
                }

                // Without reference position info the mark is fixed at its current target;
                // otherwise its position is computed from the child shape.
                if ((insertedGradingPoint.GetRefPositionInfoBaseVm(m_SingleShape.ShapeSizeItemViewModel) == null))
                {
                    //Set fixed position for new Table item ref = center of shape.
                    newShapeMarkRef.SetAndMoveTargetPoint(newShapeMarkRef.TargetPositionInCm, true);                    
                }
                else
                {
                    this.SetShapeMarkPosition(newShapeMarkRef, childShape, null);
                }

                newShapeMarkRef.RefSide = Lanvemex.Components.Data.PatternData.Shape.ShapeSide.None;
                newShapeMarkRef.PositionAtShapeLine = ShapeMarkLinePos.MiddleOfText;
                // The group ref of 0 is set only on the main mark; the mirrored mark below leaves
                // it unchanged.
                newShapeMarkRef.ShapeMarkGroupRef = 0;
                newShapeMarkRef.MarkPositionSharedRef = markPositionSharedRef;

                ITableItemShapeMarkViewModel createdShapeMark = childShape.TableShapeMarkViewModel.AddItem(newShapeMarkRef);

                if (insertMirrored)
                {
                    // The mirrored mark uses the negated X offset, and it always goes through
                    // SetShapeMarkPosition, unlike the main mark.
                    ITableItemRefShapeMark mirroredShapeMark = childShape.TableShapeMarkViewModel.CreateItem();
                    if (mirroredGradingPointViewModel != null)
                    {
                        mirroredShapeMark.GradingPointKey = mirroredGradingPointViewModel.Key;
                    }

                    if ((childShape.BaseShapeElementViewModel.MirrorType != ShapeMirrorType.NotMirrored))
                    {
                        mirroredShapeMark.SetAndMoveTargetPoint(new Position<double>(-offsetLinearX, offsetLinearY), true, false);
                    }
                    else
                    {
                        mirroredShapeMark.SetAndMoveTargetPoint(new Position<double>(-offsetLinearX * factorTextSizeToMmX, offsetLinearY * factorTextSizeToMmY), true, false);
                    }

                    this.SetShapeMarkPosition(mirroredShapeMark, childShape, null);

                    mirroredShapeMark.RefSide = Lanvemex.Components.Data.PatternData.Shape.ShapeSide.None;
                    mirroredShapeMark.PositionAtShapeLine = ShapeMarkLinePos.MiddleOfText;
                    mirroredShapeMark.MarkPositionSharedRef = markPositionSharedRef;
                    ITableItemShapeMarkViewModel mirroredCreatedShapeMark = childShape.TableShapeMarkViewModel.AddItem(mirroredShapeMark);
                }
            }

            // Shape lines are refreshed only when the new point has reference position info for
            // the current size.
            if (!(insertedGradingPoint.GetRefPositionInfoBaseVm(m_SingleShape.ShapeSizeItemViewModel) == null))
            {
                foreach (ISingleShapeViewModel childShape in m_SingleShape.FabricPieceViewModel.GetSingleShapeViewModels())
                    ((ISingleShapeBusiness)(object)this).UpdateShapeLine(childShape, false, true, false, null);
            }

            return insertedGradingPoint;
        }

        #endregion

        #region Fields

        private readonly PatternBusiness m_Presenter;
        /// <summary>
        /// Resolved from the dependency injection factory when the instance is created; every line
        /// lookup and main-line insert above goes through it.
        /// </summary>
        private readonly IShapeLines m_ShapeLines = DependencyInjectionFactory.GetInstance<IShapeLines>();
        private int m_CountUp;
        /// <summary>
        /// Subtracted from Y in the third overload, so its negative value raises Y by 2.
        /// </summary>
        private const double GradingPointOffset = -2;
        /// <summary>
        /// Multiplied by the source line width in the second overload for opposite-half inserts;
        /// GradingPointOffsetY does the same for the height.
        /// </summary>
        private const double GradingPointOffsetX = 2;
        private const double GradingPointOffsetY = 2;
        private const double GradingPointPositionY = -2;
        private const double GradingPointPositionX = 1;
        private readonly Dictionary<Key16, double> gradingPointsDistanceX = new Dictionary<Key16, double>();
        private List<Tuple<ITableItemGradingPointViewModel, bool>> isFirstPointPositioned;
        /// <summary>
        /// Set at the start of the first overload and the mark overload, and read later in those
        /// same methods.
        /// </summary>
        private ISingleShapeViewModel m_SingleShape;

        #endregion
    }
}
