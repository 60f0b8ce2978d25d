using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System.Windows;
using Vision;

namespace A
{
    internal sealed partial class CFV
    {    
        #region Constructors

        public CFV(
            PatternBusiness presenter)
            : base()
        {            
            m_Presenter = presenter;
        }

        #endregion

        #region Public methods

        public ITableItemGradingPointViewModel CreateGradingPointForShapeLine(  
            ITableItemShapeLineViewModel destShapeLine, 
            double offsetLinearX,
            double offsetLinearY, 
            bool insertMirrored,
            Guid shapeTypeControlId = default(Guid),
            Key16 gradingPointKey = default(Key16),
            Key16 mirroredGradingPointKey = default(Key16))
        {
            m_SingleShape = destShapeLine.GetSingleShape();

            IShapeDataViewModel shapeData = m_SingleShape.GetSingleShapeData();
            // Offsets arrive in left-side terms, so right or unmirrored shapes flip the X offset
            // before any size factor or child placement uses it.
            if (shapeData.ShapeMirrorType != ShapeMirrorType.Left)
            {
                offsetLinearX = -offsetLinearX;
            }

            // A null factor means the offset cannot be turned into millimetres for this line, and
            // the method returns null before any shape line is split.
            Tuple<double, double> factorTextSizeToMm = this.GetFactorTextSizeToMm(destShapeLine, offsetLinearX, offsetLinearY);
            if (factorTextSizeToMm == null)
            {
                return null;
            }

            double factorTextSizeToMmX = factorTextSizeToMm.Item1;
            double factorTextSizeToMmY = factorTextSizeToMm.Item2;
            
            ITableItemGradingPointViewModel lastGradingPointViewModel = destShapeLine.GetGradingPointViewModel();
            ITableItemGradingPointViewModel firstGradingPointViewModel = null;
            ITableItemGradingPointViewModel mirroredGradingPointViewModel = null;
            ITableItemGradingPointViewModel insertedGradingPoint = null;

            // This finds the grading point the destination line already depends on, if any. Its
            // view model becomes the first point of the dependency chain that is rewired when a
            // mirrored point is inserted.
            Key16 keyDependentGradingPoint = this.m_ShapeLines.SelectFirstGradingPointSource(destShapeLine.GetSingleShape().GetTableOfRef(destShapeLine.GetShapeLine().Kind), shapeData.ShapeSideKind, destShapeLine.GetShapeLine().RefId, destShapeLine.LastTableItem.IsTabular);
            if (keyDependentGradingPoint != Key16.Empty)
            {
                ITableItemRefShapeLine dependent = destShapeLine.GetSingleShape().GetTableOfRef(destShapeLine.GetShapeLine().Kind).FirstOrDefaultRef(keyDependentGradingPoint);
                firstGradingPointViewModel = destShapeLine.GetSingleShape().FindTableItemShapeLine(dependent).GetGradingPointViewModel();
            }

            //Grading point key is used for all child shape lines.
            bool isGradingPointKeyEmpty = gradingPointKey == Key16.Empty;
            // A caller-supplied key must be new to the shape's grading points. A duplicate throws
            // before any child is modified, so a failed call leaves the shapes untouched.
            if (!isGradingPointKeyEmpty)
            {
                if (shapeData.ShapeGradingPoints.ContainsKey(gradingPointKey))
                    throw new ArgumentOutOfRangeException();
            }

            // One key is chosen up front because every child shape line must depend on the same
            // grading point.
            gradingPointKey = isGradingPointKeyEmpty ? this.GetUniqueGradingPointKey(shapeData.ShapeGradingPoints) : gradingPointKey;

            bool isInsertRootMirroredPoint = false;

            Key16 addedGradingPointKey = Key16.Empty;

            Key16 addedMirroredGradingPointKey = Key16.Empty;

            //Insert a point for every child shape.
            foreach (ISingleShapeViewModel childShape in destShapeLine.GetSingleShape().GetChildShapes())
            {
                bool isMirrored = childShape.GetObject().IsMirrored;

                ITableRefShapeLine childShapeLineTable = childShape.GetTableOfRef(destShapeLine.GetShapeLine().Kind);
                ITableItemRefShapeLine childShapeLine = childShapeLineTable.FirstOrDefaultRef(destShapeLine.GetShapeLine().RefId);
                // Child shapes without this line reference are skipped, so they get no split and
                // no dependency.
                if (childShapeLine == null)
                {
                    //Child shape does not have a matching shape line ref.
                    continue;
                }

                ITableItemShapeLineViewModel childShapeLineViewModel = childShape.FindTableItemShapeLine(childShapeLine);
                IShapeElement childShapeElement = childShape.Shape.InfShapeElements.First(i => i.ShapeElementRefId == destShapeLine.GetShapeLine().RefId);

                // Switching the element to Right before splitting makes the split and its mirrored
                // partner follow the mirrored settings, not the left-shaped ones.
                if (insertMirrored && childShapeElement.GetMirrorType() == ShapeMirrorType.Left)
                {
                    //Left-shaped child's grading point settings are mirrored within associated shape elements;
                    childShapeElement.SetMirrorType(ShapeMirrorType.Right);
                }

                // Item1 is the line the split acts on and Item2 is a flag passed on to both
                // SplitLineTowardsGradingPoint calls. The key returned next is the reference of
                // the newly created line segment.
                Tuple<ITableItemShapeLineViewModel, bool> splitResult = this.SplitShapeLine(childShapeLineViewModel, insertMirrored, false);

                addedGradingPointKey = this.m_ShapeLines.SplitLineTowardsGradingPoint(
                    childShapeElement, childShapeLineTable, splitResult.Item1.GetShapeLine().RefId, splitResult.Item2, childShapeLine.Location, destShapeLine.IsFirstShapeLine);

                ITableItemRefShapeLine splitChildShapeLine = childShapeLineTable.FirstOrDefaultRef(addedGradingPointKey);
                ITableItemShapeLineViewModel splitChildShapeLineViewModel = childShape.FindTableItemShapeLine(splitChildShapeLine);

                //Insert a point only once
                if (!isInsertRootMirroredPoint)
                {
                    mirroredGradingPointViewModel = this.CreateGradingPoint(childShape.GetFabricPiece(), gradingPointKey, shapeTypeControlId);
                    isInsertRootMirroredPoint = true;
                }

                splitChildShapeLine.SetDependentPoint(mirroredGradingPointViewModel.GetGradingPoint());

                if (insertMirrored)
                {
                    ITableItemShapeLineViewModel mirroredChildShapeLineViewModel = CreateMirroredClone(splitResult.Item1);
                    // The mirrored split goes on the opposite side of the original line, so Left
                    // becomes Right and any other location becomes Left.
                    LineLocation locationMirrored = childShapeLine.Location == LineLocation.Left ? LineLocation.Right : LineLocation.Left;
                    addedMirroredGradingPointKey = this.m_ShapeLines.SplitLineTowardsGradingPoint(
                        childShapeElement, childShapeLineTable, mirroredChildShapeLineViewModel.GetShapeLine().RefId, splitResult.Item2, locationMirrored, destShapeLine.IsFirstShapeLine);

                    ITableItemRefShapeLine dependendGradingPointShapeLineMirrored = childShapeLineTable.FirstOrDefaultRef(addedMirroredGradingPointKey);
                    ITableItemShapeLineViewModel dependendGradingPointShapeLineMirroredViewModel = childShape.FindTableItemShapeLine(dependendGradingPointShapeLineMirrored);
                    // The mirrored grading point and its dependency rewiring are also created
                    // once, on the first child, and reused by the rest, so the dependency
                    // adjustments below run a single time per call.
                    if (insertedGradingPoint == null)
                    {
                        //Insert a mirrored point only once - use provided MirroredGradingPointKey or assign predefined mirrored key.
                        if (mirroredGradingPointKey == Key16.Empty || shapeData.ShapeGradingPoints.ContainsKey(mirroredGradingPointKey))
                        {
                            //Specific grading point must be inserted; assign predefined mirrored key or assign predefined key +/-1 depending on GradingPoint key type(even/odd).
                            mirroredGradingPointKey = isGradingPointKeyEmpty ? this.GetUniqueGradingPointKey(shapeData.ShapeGradingPoints) :  (gradingPointKey.Key % 2 == 0 ? (Key16)(gradingPointKey.Key - 1) : (Key16)(gradingPointKey.Key + 1));
                        }
                        insertedGradingPoint = this.CreateGradingPoint(childShape.GetFabricPiece(), mirroredGradingPointKey, shapeTypeControlId);

                        // If either end of the original line depends on a contour point, the new
                        // pair is inserted into the chain that starts at the shape's first line.
                        if (IsContour(lastGradingPointViewModel) || IsContour(firstGradingPointViewModel))
                        {
                            ITableItemGradingPointViewModel tableItemGradingPointViewModel = m_SingleShape.GetFirstShapeLine().GetGradingPointViewModel();
                            //adjust dependent grading points
                            this.DependentGradingPoints(tableItemGradingPointViewModel, mirroredGradingPointViewModel, insertedGradingPoint, true);
                        }

                        // Each last grading point found is rewired together with its dependency
                        // orientation, so chains on both sides of the new pair stay connected.
                        foreach (Tuple<ITableItemGradingPointViewModel, GradingPointDependencyOrientation> lastGradingPoint in this.FindLastGradingPoints(firstGradingPointViewModel, lastGradingPointViewModel))
                        {
                            ITableItemGradingPointViewModel tableItemGradingPointViewModel = m_SingleShape.GetFirstShapeLine().GetGradingPointViewModel();
                            //adjust dependent grading points
                            this.DependentGradingPoints(tableItemGradingPointViewModel, mirroredGradingPointViewModel, insertedGradingPoint, true, lastGradingPoint.Item2, lastGradingPoint.Item1);
                        }
                    }

                    dependendGradingPointShapeLineMirrored.SetDependentPoint(insertedGradingPoint.GetGradingPoint());

                    // Clearing the bar group detaches the new segment from the group of the line
                    // it was split from. Otherwise lookups by bar group could match it.
                    dependendGradingPointShapeLineMirrored.SetBarGroupRef(Key16.Empty);

                    this.SetShapeLineLocation(mirroredChildShapeLineViewModel, dependendGradingPointShapeLineMirroredViewModel, Location.Mixed);
                }

                this.SetShapeLineLocation(childShapeLineViewModel, splitChildShapeLineViewModel, Location.Right);

                // Contour splits also need the mirrored segment's location, so
                // addedMirroredGradingPointKey must already be set by the mirrored branch. It is
                // Key16.Empty when nothing was mirrored.
                if (this.IsContour(splitChildShapeLineViewModel))
                {
                    ITableItemRefShapeLine splitChildShapeLineMirrored = childShapeLineTable.FirstOrDefaultRef(addedMirroredGradingPointKey);
                    ITableItemShapeLineViewModel dependendGradingPointShapeLineMirroredViewModel = childShape.FindTableItemShapeLine(splitChildShapeLineMirrored);
                    this.SetShapeLineLocation(splitChildShapeLineViewModel, dependendGradingPointShapeLineMirroredViewModel, Location.Left);
                }

                // A positive Y size marks the original line as the first line of its component.
                // Otherwise the split segment is marked as not first.
                if (childShapeLineViewModel.ShapeSizeY > 0)
                {
                    if (childShapeLineViewModel.LastTableItem.ComponentRef != null)
                        childShapeLineViewModel.LastTableItem.ComponentRef.SetFirstShapeLineRule(true);
                }
                else if (splitChildShapeLineViewModel.LastTableItem.ComponentRef != null)
                {
                    splitChildShapeLineViewModel.LastTableItem.ComponentRef.SetFirstShapeLineRule(false);
                }

                if (this.IsContour(childShapeLineViewModel))
                {
                    ITableItemShapeLineViewModel point2Clone = CreateMirroredClone(childShapeLineViewModel);
                    this.SetShapeLineLocation(childShapeLineViewModel, point2Clone, Location.Right);
                }

                if (keyDependentGradingPoint != Key16.Empty)
                {
                    ITableItemRefShapeLine dependendGradingPointShapeLine = childShape.GetTableOfRef(destShapeLine.GetShapeLine().Kind).FirstOrDefaultRef(keyDependentGradingPoint);
                    ITableItemShapeLineViewModel dependendGradingPointShapeLineViewModel = childShape.FindTableItemShapeLine(dependendGradingPointShapeLine);
                    if (this.IsContour(dependendGradingPointShapeLineViewModel))
                    {
                        ITableItemShapeLineViewModel point2Clone = CreateMirroredClone(dependendGradingPointShapeLineViewModel);
                        this.SetShapeLineLocation(dependendGradingPointShapeLineViewModel, point2Clone, Location.Right);
                    }
                }

                splitChildShapeLine = childShapeLineTable.FirstOrDefaultRef(addedGradingPointKey);
                splitChildShapeLine.SetBarGroupRef(Key16.Empty);

                double x;
                double y;

                // Mirrored children take the raw signed offset, flipped for left-located segments.
                // Unmirrored children scale the destination line's size to millimetres, for
                // example a size of 4 with a factor of 2.5 gives 10.
                if (isMirrored)
                {
                    x = splitChildShapeLine.Location == LineLocation.Left ? -offsetLinearX : offsetLinearX;
                    y = offsetLinearY;
                }
                else
                {
                    x = destShapeLine.ShapeSizeX * factorTextSizeToMmX;
                    y = destShapeLine.ShapeSizeY * factorTextSizeToMmY;
                }

                //Apply offset & update position.
                Key16 referenceGradingPointKey = this.m_ShapeLines.SelectFirstGradingPointSource(childShapeLineTable, childShapeElement, splitChildShapeLine.RefId, true);
                if (referenceGradingPointKey == addedMirroredGradingPointKey)
                {
                    referenceGradingPointKey = this.m_ShapeLines.SelectFirstGradingPointSource(childShapeLineTable, childShapeElement, referenceGradingPointKey, true);
                }

                double referenceX = 0;
                double referenceY = 0;

                if (referenceGradingPointKey != Key16.Empty)
                {
                    Position<double> referenceGradingPointPosition = childShapeLineTable.FirstOrDefaultRef(referenceGradingPointKey).GetPosition();
                    referenceX = referenceGradingPointPosition.X;
                    referenceY = referenceGradingPointPosition.Y;
                }
                else
                {
                    // With no reference point, the element's remembered orientation supplies a
                    // source line. When that is also absent, the reference stays at the origin.
                    if (childShapeElement.OrientationMemoScopeKind != ScopeKind.None)
                    {
                        ITableItemRefShapeLine curGradingPointSrcShapeLine = this.m_ShapeLines.GetGradingPointSourceShapeLine(childShapeElement, childShapeLineTable, splitChildShapeLine.Location, true);
                        if (curGradingPointSrcShapeLine != null)
                        {
                            Position<double> referenceGradingPointPosition = curGradingPointSrcShapeLine.GetPosition();
                            referenceX = referenceGradingPointPosition.X;
                            referenceY = referenceGradingPointPosition.Y;
                        }
                    }
                }

                // Positions are stored as fractions relative to the reference, and X also depends
                // on the arrangement principle and side, so both fractions must be computed before
                // the setters run.
                double fracX = this.GetFracX(referenceX, x, childShapeElement.ArrangementPrincipleType, splitChildShapeLine.Location);
                double fracY = this.GetFracY(referenceY, y);
                //Set transformed shape line position.
                splitChildShapeLine.SetPositionX(fracX, true, false);
                splitChildShapeLine.SetPositionY(fracY, true, false);
                splitChildShapeLine.SetEndPosition(new Position<double>(fracX, fracX));
            }

            if (IsContour(lastGradingPointViewModel))
            {
                // The new point is made dependent on the last point's parent only when the first
                // point shares that parent or no first point exists, and only if the dependency
                // table accepts it.
                if (firstGradingPointViewModel != null && firstGradingPointViewModel.Parent == lastGradingPointViewModel.Parent || firstGradingPointViewModel == null)
                {
                    IList<ITableItemGradingPointViewModel> dependentGradingPoint = new List<ITableItemGradingPointViewModel>();
                    dependentGradingPoint.Add(mirroredGradingPointViewModel);
                    if (m_Presenter.GradingPointDependencies.CanAddDependency(lastGradingPointViewModel.Parent, dependentGradingPoint))
                    {
                        m_Presenter.GradingPointDependencies.AddDependency(lastGradingPointViewModel.Parent, dependentGradingPoint);
                    }
                }
            }           

            // Positions and location flags are refreshed only after every child is split and
            // linked, because they read dependencies that earlier iterations set up.
            foreach (ISingleShapeViewModel singleShape in m_SingleShape.GetChildShapes())
            {        
                ITableItemRefShapeLine childShapeLine = singleShape.GetTableOfRef(destShapeLine.GetShapeLine().Kind).FirstOrDefaultRef(addedGradingPointKey);
                ITableItemShapeLineViewModel childShapeLineViewModel = singleShape.FindTableItemShapeLine(childShapeLine);
                this.UpdateGradingPointPosition(childShapeLineViewModel);
                this.UpdateShapeLineLocationFlags(singleShape, false, false, false);
            }

            // The caller receives the main point. Despite the variable name, this is the one
            // created with gradingPointKey.
            return mirroredGradingPointViewModel;
        }

        /// <summary>
        /// Inserts a shape line between two shape lines by selecting one child.
        /// This method should only be called when inserting new shape lines, due to the updated location and dependency handling for grading point creation.
        /// </summary>
        public ITableItemGradingPointViewModel CreateGradingPointForShapeLine(ITableItemFabricPieceViewModel fabricPiece, ITableItemShapeLineViewModel childShapeLineViewModel, Key16 gradingPointKey, LineLocation childShapeLineViewModelLocation,  Dictionary<Guid, Point> locations, bool isInFront = false)
        {
            IShapeDataViewModel parentShapeData = childShapeLineViewModel.GetSingleShape().GetSingleShapeData();
            // One new key serves all children, and the point itself is created lazily, only once
            // some child actually yields a split.
            Key16 refGradingPointKey = this.GetUniqueGradingPointKey(parentShapeData.ShapeGradingPoints);

            ITableItemGradingPointViewModel insertedGradingPoint = null;
            bool isInsert = true;

            foreach (ISingleShapeViewModel childShape in childShapeLineViewModel.GetGradingPointViewModel().GetFabricPiece().GetChildShapes())
            {
                ISingleShapeViewModel currentSingleShape = fabricPiece.FindSingleShape(childShape.GetObject());
                ITableShapeLineViewModel currentShapeLines = currentSingleShape.GetShapeLines();
                IShapeElement childShapeElement = currentSingleShape.Shape.ShapeElement;
                ITableRefShapeLine currentTableShapeLineRef = currentShapeLines.GetTable();
                // The matching line in each child is found by bar group. With no match, Key16.Empty
                // is passed and the split helper decides what that means.
                ITableItemRefShapeLine matchingRef = currentTableShapeLineRef.FirstOrDefault(i => i.BarGroupRef == childShapeLineViewModel.LastTableItem.BarGroupRef);
                Key16 insertedGradingPointKey = this.m_ShapeLines.SplitLineTowardsGradingPoint(childShapeElement, currentTableShapeLineRef, matchingRef != null ? matchingRef.RefId : Key16.Empty, false, childShapeLineViewModelLocation, isInFront);

                if (insertedGradingPointKey != Key16.Empty)
                {
                    ITableItemRefShapeLine insertedGradingPointRef = currentTableShapeLineRef.FirstOrDefaultRef(insertedGradingPointKey);
                    // Placement is copied from the child's line that carries gradingPointKey.
                    // Children without it get a split but no dependency or position.
                    ITableItemShapeLineViewModel sourceShapeLine = childShape.GetShapeLines().GetViewModels().FirstOrDefault(i => i.GetShapeLine().RefId == gradingPointKey);

                    if (sourceShapeLine != null)
                    {
                        ITableItemShapeLineViewModel insertedShapeLine = currentSingleShape.FindTableItemShapeLine(insertedGradingPointRef);

                        if (isInsert)
                        {
                            insertedGradingPoint = this.CreateGradingPoint(fabricPiece, refGradingPointKey, Guid.Empty);
                            isInsert = false;
                        }

                        insertedGradingPointRef.SetDependentPoint(insertedGradingPoint.GetGradingPoint());
                        this.SetShapeLineLocation(sourceShapeLine, insertedShapeLine, Location.Right);
                        insertedGradingPointRef.SetBarGroupRef(Key16.Empty);

                        // The dictionary must contain an entry for every child shape id that
                        // reaches this point, or the indexer throws.
                        Point location = locations[childShape.GetObject().Id];
                        double locationX = location.X;
                        double locationY = location.Y;

                        // When the requested side differs from the line's own side, the point is
                        // offset from the source line's end by its size times 2 mm. Otherwise it
                        // sits on the source position plus the given location.
                        if (childShapeLineViewModel.Location != childShapeLineViewModelLocation)
                        {
                            Position<double> endPosition = sourceShapeLine.LastTableItem.GetPosition();
                            double fracX = this.GetFracX(endPosition.X, sourceShapeLine.ShapeSizeX * GradingPointOffsetX, false, childShapeLineViewModel.Location);
                            double fracY = this.GetFracY(sourceShapeLine.Position.Y, sourceShapeLine.ShapeSizeY * GradingPointOffsetY);
                            insertedGradingPointRef.SetPositionX(fracX + locationX, false, false);
                            insertedGradingPointRef.SetPositionY(fracY + locationY, false, false);
                        }
                        else
                        {
                            insertedGradingPointRef.SetPositionX(sourceShapeLine.Position.X + locationX, false, false);
                            insertedGradingPointRef.SetPositionY(sourceShapeLine.Position.Y + locationY, false, false);
                        }

                        insertedGradingPointRef.SetShapeMarkRefs(childShapeLineViewModel.GetShapeMarkRefs());
                        this.TransferShapeMarks(sourceShapeLine, insertedShapeLine);

                        // Marks moved to a line on the opposite side are mirrored: X offsets are
                        // negated and left and right line positions are swapped, while other
                        // positions stay as they are.
                        if (childShapeLineViewModel.Location != childShapeLineViewModelLocation)
                        {
                            Key16[] shapeMarkKeys = insertedGradingPointRef.GetShapeMarkRefs();
                            for (int index = 0; index < shapeMarkKeys.Length; index++)
                            {
                                Key16 shapeMarkKey = shapeMarkKeys[index];
                                ITableItemShapeMarkViewModel shapeMark = currentSingleShape.GetTableOfShapeMarks().GetViewModels().FirstOrDefault(i => i.GetShapeMark().RefId == shapeMarkKey);
                                if (shapeMark != null)
                                {
                                    shapeMark.SetOffset(new Point(shapeMark.OffsetX * -1, shapeMark.OffsetY));
                                    if (shapeMark.ShapeMarkLinePos == ShapeMarkLinePos.Left)
                                    {
                                        shapeMark.ShapeMarkLinePos = ShapeMarkLinePos.Right;
                                    }
                                    else if (shapeMark.ShapeMarkLinePos == ShapeMarkLinePos.Right)
                                    {
                                        shapeMark.ShapeMarkLinePos = ShapeMarkLinePos.Left;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return insertedGradingPoint;
        }

        public ITableItemGradingPointViewModel CreateGradingPointForShapeLine(ITableItemFabricPieceViewModel fabricPiece, ITableItemGradingPointViewModel lastGradingPointViewModel, LineLocation shapeLineLocation, bool isInFront = false)
        {
            IShapeDataViewModel parentShapeData = fabricPiece.GetSingleShapeData();

            Key16 refGradingPointKey = this.GetUniqueGradingPointKey(parentShapeData.ShapeGradingPoints);

            ITableItemGradingPointViewModel insertedGradingPoint = null;
            bool isInsert = true;

            //Insert a point for every child shape.
            foreach (ISingleShapeViewModel childShape in fabricPiece.GetChildShapes())
            {                
                ITableShapeLineViewModel childShapeLineTable = childShape.GetShapeLines();
                IShapeElement childShapeElement = childShape.Shape.ShapeElement;
                // A child is only updated when its table holds a line with the last grading
                // point's reference. Without one, the split still runs but nothing is linked.
                ITableItemRefShapeLine shapeLineGradingPoint = childShapeLineTable.GetTable().FirstOrDefault(i => i.RefId == lastGradingPointViewModel.GetGradingPoint().RefId);
                Key16 refKey = shapeLineGradingPoint != null ? shapeLineGradingPoint.RefId : Key16.Empty;
                Key16 insertedGradingPointKey = this.m_ShapeLines.SplitLineTowardsGradingPoint(childShapeElement, childShapeLineTable.GetTable(), refKey, false, shapeLineLocation, isInFront);

                if (insertedGradingPointKey != Key16.Empty && shapeLineGradingPoint != null)
                {
                    ITableItemRefShapeLine insertedGradingPointRef = childShapeLineTable.GetTable().FirstOrDefaultRef(insertedGradingPointKey);

                    if (isInsert)
                    {
                        insertedGradingPoint = this.CreateGradingPoint(fabricPiece, refGradingPointKey, Guid.Empty);
                        isInsert = false;
                    }
                    insertedGradingPointRef.SetDependentPoint(insertedGradingPoint.GetGradingPoint());
                    Position<double> referenceEndPosition = shapeLineGradingPoint.GetEndPosition();
                    insertedGradingPointRef.SetPositionX(referenceEndPosition.X, false, false);
                    Position<double> referenceGradingPointPosition = shapeLineGradingPoint.GetPosition();
                    // The new point takes the reference line's end X and sits at the reference Y
                    // minus GradingPointOffset, for example Y 10 becomes 12.
                    insertedGradingPointRef.SetPositionY(referenceGradingPointPosition.Y - GradingPointOffset, false, false);
                }
            }

            return insertedGradingPoint;
        }

        public ITableItemGradingPointViewModel CreateGradingPointForShapeMark(ISingleShapeViewModel singleShape, double offsetLinearX, double offsetLinearY, bool insertMirrored, MarkContentKind markContentKind)
        {
            m_SingleShape = singleShape;

            int markPositionSharedRef = m_Presenter.ShapeMarks.GetSharedRef(singleShape.GetFabricPiece());

            ITableItemGradingPointViewModel insertedGradingPoint = this.CreateGradingPoint(singleShape.GetFabricPiece());
            ITableItemGradingPointViewModel mirroredGradingPointViewModel = null;

            if (insertMirrored)
            {
                mirroredGradingPointViewModel = this.CreateGradingPoint(singleShape.GetFabricPiece());

                this.DependentGradingPoints(m_SingleShape.GetFabricPiece().GetFirstGradingPointViewModel(), insertedGradingPoint, mirroredGradingPointViewModel, true);
            }

            foreach (ISingleShapeViewModel childShape in singleShape.GetChildShapes())
            {
                // A NaN grading point position means there is no placement yet, so the factor is 0
                // and the scaled offsets collapse to zero.
                double factorTextSizeToMmX = Double.IsNaN(insertedGradingPoint.GetGradingPoint().GetPositionX()) ? 0 : this.GetFactorTextSizeToMm(m_SingleShape, childShape).Item1;
                double factorTextSizeToMmY = Double.IsNaN(insertedGradingPoint.GetGradingPoint().GetPositionY()) ? 0 : this.GetFactorTextSizeToMm(m_SingleShape, childShape).Item2;

                ITableItemRefShapeMark newShapeMarkRef = childShape.GetTableOfShapeMarks().NewTableRef();
                newShapeMarkRef.SetDependentPoint(insertedGradingPoint.GetGradingPoint());
                newShapeMarkRef.MarkContentKind = markContentKind;

                // Mirrored children use the offset as given. Others scale it by the
                // text-size-to-millimetre factors.
                if(childShape.GetObject().IsMirrored)
                {
                    newShapeMarkRef.MoveTableItem(new Position<double>(offsetLinearX, offsetLinearY), true, false);
                }
                else
                {
                    newShapeMarkRef.MoveTableItem(new Position<double>(offsetLinearX * factorTextSizeToMmX, offsetLinearY * factorTextSizeToMmY), true, false);
                }

                // An unplaced grading point fixes the mark at the shape's centre in place of
                // deriving its position.
                if (Double.IsNaN(insertedGradingPoint.GetGradingPoint().GetPositionX()))
                {
                    //Set fixed position for new Table item ref = center of shape.
                    newShapeMarkRef.FixPosition(true);                    
                }
                else
                {
                    this.SetShapeMarkPosition(newShapeMarkRef, childShape, null);
                }

                newShapeMarkRef.ParentShape = ShapeSide.None;
                newShapeMarkRef.ShapeMarkLinePos = ShapeMarkLinePos.MiddleOfText;
                newShapeMarkRef.ShapeMarkGroupRef = 0;
                newShapeMarkRef.MarkPositionSharedRef = markPositionSharedRef;

                ITableItemShapeMarkViewModel createdShapeMark = childShape.GetTableOfShapeMarks().AddRefAndCreateViewModel(newShapeMarkRef);

                // The mirrored mark negates the X offset and shares the same position group, so
                // both marks move together.
                if (insertMirrored)
                {
                    ITableItemRefShapeMark mirroredShapeMark = childShape.GetTableOfShapeMarks().NewTableRef();
                    if (mirroredGradingPointViewModel != null)
                    {
                        mirroredShapeMark.SetDependentPoint(mirroredGradingPointViewModel.GetGradingPoint());
                    }

                    if (childShape.GetObject().IsMirrored)
                    {
                        mirroredShapeMark.MoveTableItem(new Position<double>(-offsetLinearX, offsetLinearY), true, false);
                    }
                    else
                    {
                        mirroredShapeMark.MoveTableItem(new Position<double>(-offsetLinearX * factorTextSizeToMmX, offsetLinearY * factorTextSizeToMmY), true, false);
                    }

                    this.SetShapeMarkPosition(mirroredShapeMark, childShape, null);

                    mirroredShapeMark.ParentShape = ShapeSide.None;
                    mirroredShapeMark.ShapeMarkLinePos = ShapeMarkLinePos.MiddleOfText;
                    mirroredShapeMark.MarkPositionSharedRef = markPositionSharedRef;
                    ITableItemShapeMarkViewModel mirroredCreatedShapeMark = childShape.GetTableOfShapeMarks().AddRefAndCreateViewModel(mirroredShapeMark);
                }
            }

            // Dependencies are recomputed only when the point has a real position, because NaN
            // coordinates would propagate into them.
            if (!Double.IsNaN(insertedGradingPoint.GetGradingPoint().GetPositionX()))
            {
                foreach (ISingleShapeViewModel childShape in m_SingleShape.GetChildShapes())
                    m_Presenter.GradingPoints.AdjustAllGradingPointDependencies(childShape);
            }

            return insertedGradingPoint;
        }

        #endregion

        #region Fields

        private readonly PatternBusiness m_Presenter;
        /// <summary>
        /// Obtained from the dependency-injection factory when the instance is built, not passed in
        /// by the caller.
        /// </summary>
        private readonly IShapeLines m_ShapeLines = DependencyInjectionFactory.GetInstance<IShapeLines>();
        private int m_CountUp;
        private const double GradingPointOffset = -2;
        private const double GradingPointOffsetX = 2;
        private const double GradingPointOffsetY = 2;
        private const double GradingPointPositionY = -2;
        private const double GradingPointPositionX = 1;
        private readonly Dictionary<Key16, double> gradingPointsDistanceX = new Dictionary<Key16, double>();
        private List<Tuple<ITableItemGradingPointViewModel, bool>> isFirstPointPositioned;
        /// <summary>
        /// Set by each public entry point and read by helpers during that call, so calls on one
        /// instance must not overlap.
        /// </summary>
        private ISingleShapeViewModel m_SingleShape;

        #endregion
    }
}
