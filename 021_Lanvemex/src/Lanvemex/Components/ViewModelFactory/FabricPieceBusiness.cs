/*
 * Manages fabric pieces in the grading data and keeps the single shapes of each shape size in step
 * with them. Creating a piece copies its row and its grading points into the grading tables, saves
 * one template shape to XML and loads a fresh copy of it into every shape size, then pushes every
 * piece property down to those shapes. Later property changes are mapped to
 * FabricPieceRelationDataChangeKind flags, and
 * UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints applies them to each single shape; shape
 * lines and knitting range placements are refreshed where the geometry moves. Duplication adds a
 * new data-table row with a duplication point and mirrored grading point pairs. Shape geometry
 * work is handed to arx.SingleShapeBusiness.
 */
#nullable disable
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Start;
using Lanvemex.Components.Data.PatternData.Tables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business
{
    internal sealed partial class FabricPieceBusiness : IFabricPieceBusiness
    {
        /// <summary>
        /// Adds a copy of the given fabric piece and its grading points to the grading tables of
        /// shapeDataViewModel, gives every shape size its own copy of the shape, and returns the
        /// view model of the new table row. The caller's tableItemFabricPiece is only read: its
        /// data item is copied into a fresh item from the target table.
        /// </summary>
        internal ITableItemFabricPieceViewModel CreateTableItemFabricPiece(IShapeDataViewModel shapeDataViewModel, ITableItemFabricPieceViewModel tableItemFabricPiece, ISingleShape shape)
        {
            // A key that is already in the table is rejected before anything is added, so this
            // error leaves the tables unchanged.
            if (shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Any(
                tableItemFP => tableItemFP.Key == tableItemFabricPiece.Key))
            {
                throw new ArgumentException(string.Format(Strings.FabricPieceKeyMustNotExistingInTable, tableItemFabricPiece.Key));
            }
            ITableItemRefFabricPiece tableItemRefFabricPiece = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.CreateItem();
            // The copy goes into an item created by the target table, which is then added, so the
            // row belongs to that table rather than to the source view model.
            tableItemFabricPiece.DataItem.CopyTo(tableItemRefFabricPiece, true);
            ITableItemFabricPieceViewModel newFabricPieceTableItemViewModel = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.AddItem(tableItemRefFabricPiece);
            // create new grading points for the fabric piece
            foreach (var tableItemGradingPointViewModel in tableItemFabricPiece.GetGradingPoints())
            {
                // This check runs after the fabric piece row was added above and after earlier
                // points in this loop were added, so a duplicate key found here throws with those
                // rows already in the tables.
                if (shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.Items.Any(gradingPoint =>
                    gradingPoint.Key == tableItemGradingPointViewModel.Key))
                {
                    throw new ArgumentException(string.Format(Strings.GradingPointKeyMustNotExistingInTable, tableItemGradingPointViewModel.Key));
                }
                ITableItemRefGradingPoint tableItemGradingPoint = shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.CreateItem();
                tableItemGradingPointViewModel.DataItem.CopyTo(tableItemGradingPoint, true);
                ITableItemGradingPointViewModel tableItemGradingPointVm = shapeDataViewModel.GradingDataViewModel.TableGradingPointViewModel.AddItem(tableItemGradingPoint);
            }
            IStorageSchema storageSchema = DependencyInjectionFactory.GetInstance<IStorageSchema>();
            bool isArchiveContext = storageSchema.IsArchiveContext;
            // The shape is saved once to an XElement, and each size below loads from that same
            // element, so every size gets its own ISingleShape instance instead of sharing one
            // object.
            XElement shapeAsXElement = shape.Save(storageSchema, new XElement(nameof(ISingleShape)));
            // Both density keys are set before the shapes are created, so the density push at the
            // end of this method has final keys to copy.
            newFabricPieceTableItemViewModel.StitchDensityPatternKey = GetStitchDensityKey(newFabricPieceTableItemViewModel, false);
            newFabricPieceTableItemViewModel.SymmetricalStitchDensityKey = GetStitchDensityKey(newFabricPieceTableItemViewModel, true);
            foreach (var shapeSizeItemViewModel in shapeDataViewModel.Items)
            {
                ISingleShape singleShape = shapeDataViewModel.ShapeData.CreateSingleShape();
                bool isLoaded = singleShape.Load(shapeAsXElement);
                // The loaded metadata would keep the source shape's union key, so it is replaced
                // with the one from the target shape data.
                singleShape.MetaData.UnionKeyOrId = shapeDataViewModel.ShapeData.UnionKeyOrId;
                shapeSizeItemViewModel.ShapeSize.AddSingleShape(singleShape);
                // The pattern match skips sizes for which the new piece has no single shape view
                // model; the shape is still added to that size.
                if (newFabricPieceTableItemViewModel.GetSingleShapeViewModel(shapeSizeItemViewModel) is ISingleShapeViewModel singleShapeViewModel)
                {
                    arx.SingleShapeBusiness.InsertSingleShape(singleShapeViewModel, true, false);
                }
            }
            // All is passed so that name, type, density, start data, position, symmetry and the
            // other piece values are pushed into the newly loaded shapes in one pass.
            UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(newFabricPieceTableItemViewModel, FabricPieceRelationDataChangeKind.All);
            // Gives the new shapes the layout's stroke thickness along with every other shape in
            // every size.
            UpdateShapeElementOffsetValues(shapeDataViewModel);
            return newFabricPieceTableItemViewModel;
        }

        /// <summary>
        /// Chooses a default stitch density key from the shape kind, with one key set for the
        /// symmetrical case and another for the plain case, and uses the first key in the stitch
        /// density table when the chosen key is not in it. For example, a Sleeve asks for 65524
        /// when isSymmetrical is false; if no row has that key, the first row's key is returned
        /// instead.
        /// </summary>
        private Key16 GetStitchDensityKey(ITableItemFabricPieceViewModel viewModel, bool isSymmetrical)
        {
            Key16 densityKey;
            if (isSymmetrical)
            {
                switch (viewModel.ShapeKind)
                {
                    case SingleShapeKind.Sleeve:
                        densityKey = new Key16(65522);
                        break;
                    case SingleShapeKind.Collar:
                        densityKey = new Key16(65520);
                        break;
                    default:
                        densityKey = new Key16(65523);
                        break;
                }
            }
            else
            {
                // In the non-symmetrical case only Sleeve has its own key; every other kind,
                // Collar included, gets the same fallback key.
                densityKey = viewModel.ShapeKind == SingleShapeKind.Sleeve ? new Key16(65524) : new Key16(65526);
            }
            IShapeDataViewModel shapeDataViewModel = viewModel.ShapeDataViewModel;
            // All returns true for an empty table, and First then throws
            // InvalidOperationException, so the stitch density table must hold at least one row.
            if (shapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items.All(stitchDensity => stitchDensity.Key != densityKey))
            {
                densityKey = shapeDataViewModel.GradingDataViewModel.TableStitchDensityViewModel.Items.First().Key;
            }
            return densityKey;
        }


        /// <summary>
        /// Maps a changed fabric piece property to the updates it needs on the piece's single
        /// shapes. Properties that move geometry or change the kind also call
        /// arx.UpdateKnittingRangePlacements on the whole shape data, not just this piece.
        /// </summary>
        public void UpdateFabricPieceProperty(ITableItemFabricPieceViewModel fabricPieceViewModel, TableItemRefFabricPieceProperties changedValue)
        {
            switch (changedValue)
            {
                case TableItemRefFabricPieceProperties.Description:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.Name);
                    break;
                case TableItemRefFabricPieceProperties.ShapeLines:
                    UpdateFabricPieceShapeLine(fabricPieceViewModel);
                    break;
                case TableItemRefFabricPieceProperties.StitchDensityPatternKey:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.Density);
                    break;
                case TableItemRefFabricPieceProperties.ShapeKind:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.ShapeKind);
                    arx.UpdateKnittingRangePlacements(fabricPieceViewModel.ShapeDataViewModel);
                    break;
                // PosX and PosY both send Position, which copies the whole Position of the piece,
                // so a change to either axis writes both coordinates to the shapes.
                case TableItemRefFabricPieceProperties.PosX:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.Position);
                    arx.UpdateKnittingRangePlacements(fabricPieceViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefFabricPieceProperties.PosY:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.Position);
                    arx.UpdateKnittingRangePlacements(fabricPieceViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefFabricPieceProperties.IsSingleShapeSymmetrical:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.Symmetry);
                    break;
                case TableItemRefFabricPieceProperties.DefaultShapeLineValue:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.DefaultShapeLineValue);
                    break;
                case TableItemRefFabricPieceProperties.Comment:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.Comment);
                    break;
                case TableItemRefFabricPieceProperties.GradingPoints:
                    // Changed grading points only need the shape lines rebuilt and then the
                    // knitting ranges placed again; no piece value is copied into the shapes.
                    foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
                    {
                        arx.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, true, false, false, null);
                    }
                    arx.UpdateKnittingRangePlacements(fabricPieceViewModel.ShapeDataViewModel);
                    break;
                case TableItemRefFabricPieceProperties.ProtectionRows:
                    // The three protection row values are pushed as three separate calls, each
                    // walking every single shape, and the shape lines are rebuilt only after all
                    // three values are in place.
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.WithCombKnittingElementOrNeedleAction);
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.WithoutCombKnittingElementOrNeedleAction);
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.IsUsed);
                    foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
                    {
                        arx.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, true, false, false, null);
                    }
                    break;
                case TableItemRefFabricPieceProperties.Key:
                    // Keys identify the row that the view models, grading points and duplication
                    // points refer to, so any attempt to change one is refused with an exception.
                    throw new NotSupportedException("The key of a fabric piece can not be changed.");
                // These properties, and any value not named in this switch since there is no
                // default, cause no update here; rotation has its own method,
                // UpdateFabricPieceRotationAngle.
                case TableItemRefFabricPieceProperties.RotationAngle:
                case TableItemRefFabricPieceProperties.IsFoldingPieceSymmetrical:
                case TableItemRefFabricPieceProperties.IsFoldingPieceSymAxisVert:
                case TableItemRefFabricPieceProperties.Elements:
                case TableItemRefFabricPieceProperties.TableItemSymmetryPartner:
                case TableItemRefFabricPieceProperties.StartData:
                case TableItemRefFabricPieceProperties.ID:
                    break;
            }
        }

        /// <summary>
        /// Sends the default shape line values of every perimeter element to the layout's
        /// DefaultShapeLineValues collection, then gives each perimeter shape line that
        /// collection's Current value and rebuilds the lines of every shape of the piece.
        /// </summary>
        private void UpdateFabricPieceShapeLine(ITableItemFabricPieceViewModel viewModel)
        {
            foreach (ISingleShapeViewModel shapeViewModel in viewModel.GetSingleShapeViewModels())
            {
                foreach (var shapeElement in shapeViewModel.SingleShape.PerimeterShapeElements)
                {
                    IDefaultShapeLineValues defaultLineValue = shapeElement.DefaultShapeLineValues;
                    viewModel.ShapeDataViewModel.Table.Layout.DefaultShapeLineValues.Add(defaultLineValue);
                    if (viewModel.ShapeKind == SingleShapeKind.Armhole)
                    {
                        // For Armhole pieces ContextKey is set on the local value after the Add
                        // call; every other shape kind leaves it as it is.
                        defaultLineValue.ContextKey = ushort.MaxValue;
                    }
                }

                foreach (var tableItemShapeLineVM in shapeViewModel.TableShapeLineViewModel.PerimeterShapeLines)
                {
                    // Every perimeter line of this shape gets the collection's Current value, not
                    // the value of its own element.
                    tableItemShapeLineVM.DataItem.DefaultLineValues = viewModel.ShapeDataViewModel.Table.Layout.DefaultShapeLineValues.Current;
                }
                arx.SingleShapeBusiness.UpdateShapeLine(shapeViewModel, true, false, false, null);
            }
        }

        /// <summary>
        /// Stores the new angle and then turns each shape's grading-point-related data; the old
        /// angle is read before the assignment because RotateGradingPointRelated is given the
        /// previous angle, not the new one.
        /// </summary>
        public void UpdateFabricPieceRotationAngle(ITableItemFabricPieceViewModel fabricPieceViewModel, int newRotationAngle)
        {
            var oldRotationAngle = fabricPieceViewModel.RotationAngle;
            fabricPieceViewModel.RotationAngle = newRotationAngle;
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                arx.SingleShapeBusiness.RotateGradingPointRelated(singleShapeViewModel, oldRotationAngle);
                // The shape line is rebuilt after the rotation so that it follows the moved
                // grading point data.
                arx.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, true, false, false, null);
            }
        }

        /// <summary>
        /// Copies the piece's start data into every single shape and rebuilds their shape lines;
        /// see the StartData block of UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints.
        /// </summary>
        public void UpdateFabricPieceStartData(ITableItemFabricPieceViewModel fabricPieceViewModel)
        {
            UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.StartData);
        }



        /// <summary>
        /// Pushes one changed protection row value to the single shapes without rebuilding shape
        /// lines, unlike the ProtectionRows case of the other overload; values not named here do
        /// nothing.
        /// </summary>
        public void UpdateFabricPieceProperty(ITableItemFabricPieceViewModel fabricPieceViewModel, ProtectionRowsRefProperties changedValue)
        {
            switch (changedValue)
            {
                case ProtectionRowsRefProperties.WithCombKnittingElementOrNeedleAction:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.WithCombKnittingElementOrNeedleAction);
                    break;
                case ProtectionRowsRefProperties.WithoutCombKnittingElementOrNeedleAction:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.WithoutCombKnittingElementOrNeedleAction);
                    break;
                case ProtectionRowsRefProperties.IsUsed:
                    UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(fabricPieceViewModel, FabricPieceRelationDataChangeKind.IsUsed);
                    break;
            }
        }

        /// <summary>
        /// Whether one of the dimensioning's concrete dimensionings runs between the two grading
        /// points, in either direction.
        /// </summary>
        private static bool IncludeBothGradingPoints(ITableItemDimensioningViewModel dimensioning, ITableItemGradingPointViewModel gradingPoint1, ITableItemGradingPointViewModel gradingPoint2)
        {
            // The operands have interface types, so == is reference equality: a concrete
            // dimensioning matches only when it holds these exact view model instances at its two
            // ends, in either order.
            return dimensioning.ConcreteDimensioningCollection.Any(concrete =>
                (concrete.StartGradingPointViewModel == gradingPoint1 && concrete.EndGradingPointViewModel == gradingPoint2) ||
                (concrete.StartGradingPointViewModel == gradingPoint2 && concrete.EndGradingPointViewModel == gradingPoint1));
        }

        /// <summary>
        /// Returns true when a dimensioning of gradingPoint1 whose orientation matches isHorizontal
        /// runs between both points and has at least one concrete dimensioning that is not a
        /// backup. An empty dimensioning list, or one with only backup entries, gives false.
        /// </summary>
        internal bool IsFoldingPiece(ITableItemGradingPointViewModel gradingPoint1, ITableItemGradingPointViewModel gradingPoint2, bool isHorizontal)
        {
            IList<ITableItemDimensioningViewModel> concreteDimensiongs = arx.GradingPointBusiness.GetDimensionings(gradingPoint1);
            // In both branches the filter keeps dimensionings whose IsHorizontal equals
            // isHorizontal and that join the two points.
            foreach ( var dimensiong in concreteDimensiongs.Where(dimensiong => isHorizontal ? dimensiong.IsHorizontal == isHorizontal && IncludeBothGradingPoints(dimensiong, gradingPoint1, gradingPoint2) : !dimensiong.IsHorizontal == !isHorizontal && IncludeBothGradingPoints(dimensiong, gradingPoint1, gradingPoint2)))
            {
                if (dimensiong.ConcreteDimensioningCollection.Any(dim => !dim.IsBackup))
                {
                    return true;
                }
            }
            return false;
        }

        


         /// <summary>
         /// Builds a new fabric piece row directly in the grading data table and returns its view
         /// model, or null when the view model table has no row with the new key after the add.
         /// Grading points are only created once that view model is found.
         /// </summary>
         internal ITableItemFabricPieceViewModel DuplicateFabricPiece(IShapeDataViewModel shapeDataViewModel, bool isHorizontal, Position<double> duplicateRotationPointen)
        {
            ITableRefFabricPiece externTable = shapeDataViewModel.GradingDataViewModel.GradingData.TableFabricPiece;
            ITableItemRefFabricPiece newFabricPieceTableItem = externTable.CreateItem();
        
            // A GUID makes SlaveDesignNo unique before the count suffix is added below.
            newFabricPieceTableItem.Key = externTable.GetNextFreeMainKey();
            newFabricPieceTableItem.SlaveDesignNo = Guid.NewGuid().ToString();
            IEnumerable<ITableItemFabricPieceViewModel> tableItems = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.Where(tableItemFabricPiece => tableItemFabricPiece.ShapeKind.Equals(newFabricPieceTableItem.ShapeKind));
            // The suffix is the number of existing pieces with the new row's ShapeKind plus one;
            // with two such pieces the value becomes the GUID followed by "FTI3". The count is
            // taken before the new row is added to the table.
            newFabricPieceTableItem.SlaveDesignNo = newFabricPieceTableItem.SlaveDesignNo + "FTI" + (tableItems.Count() + 1);
            newFabricPieceTableItem.ActiveGradingTable = GradingPointTable.ZeroSeam;
            newFabricPieceTableItem.PassiveGradingTable = GradingPointTable.Seam;
            newFabricPieceTableItem.FabricGroupId = shapeDataViewModel.ShapeData.Garment.GeneralInfo.FabricGroupId;
            UnionKeyOrId unionKeyOrId = newFabricPieceTableItem.UnionKeyOrId;
            // BasicShapePartner is set only when the new row already carries a non-empty union
            // key.
            if (!unionKeyOrId.IsEmpty)
            {
                newFabricPieceTableItem.BasicShapePartner = GradingPointTable.ZeroDefault;
            }
            IStartDataRef startData = newFabricPieceTableItem.StartDataRef;
            // The new piece starts with a copy of the body start data from the grading
            // configuration.
            shapeDataViewModel.GradingDataViewModel.GradingData.GradingConfiguration.StartDataBodyRef.CopyTo(startData);
            bool isInserted = externTable.Add(newFabricPieceTableItem);

            // The new view model is found by key in the view model table, so this step relies on
            // the view model table showing the data row added above.
            ITableItemFabricPieceViewModel newFabricPieceTableItemVM = shapeDataViewModel.GradingDataViewModel.TableFabricPieceViewModel.Items.FirstOrDefault(tableItem => tableItem.Key == newFabricPieceTableItem.Key);
            if (newFabricPieceTableItemVM == null)
            {
                return null;
            }

            CreateDuplicationGradingPoints(newFabricPieceTableItemVM, isHorizontal);
            // Marks the new row's relations for updating after the duplicate has been created.
            newFabricPieceTableItemVM.DataItem.UpdateRelationAfterDuplicate = new Key16(ushort.MaxValue);
            return newFabricPieceTableItemVM;

        }

        /// <summary>
        /// Creates the geometry of a newly added shape element with the rotation angle of the
        /// fabric piece that owns it.
        /// </summary>
        internal void CreateFabricPieceShape(IShapeElementViewModel newElementViewModel, bool isSymmetrical)
        {
            int patternRotation = newElementViewModel.SingleShapeViewModel.FabricPieceViewModel.RotationAngle;
            arx.SingleShapeBusiness.CreateShapeElement(newElementViewModel, isSymmetrical, patternRotation);
        }

        /// <summary>
        /// Sets the layout's stroke thickness on every single shape view model of every shape size,
        /// not only on the shapes of one piece.
        /// </summary>
        internal static void UpdateShapeElementOffsetValues(IShapeDataViewModel shapeDataViewModel)
        {
            double strokeThickness = shapeDataViewModel.Table.Layout.StrokeThickness;
            var singleShapeViewModels = shapeDataViewModel.Items.SelectMany(shapeSize => shapeSize.SingleShapeCollection);
            foreach (var singleShapeViewModel in singleShapeViewModels)
            {
                singleShapeViewModel.StrokeThickness = strokeThickness;
            }

        }

        /// <summary>
        /// Copies the fabric piece values selected by the changedValue flags into each of its
        /// single shapes. Each flag is tested on its own with HasFlag, so a combined value such as
        /// All runs every block it contains, in the order below, and a shape can have its line
        /// rebuilt more than once in one call.
        /// </summary>
        internal void UpdateValuesOfSameRGPDependingOnNeighboursGradingPoints(ITableItemFabricPieceViewModel fabricPieceViewModel, FabricPieceRelationDataChangeKind changedValue)
        {
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels())
            {
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.Name))
                {
                    // Name is only written when it differs from the description; the stored value
                    // is the description's ToString result.
                    if (singleShapeViewModel.SingleShape.MetaData.Name != fabricPieceViewModel.Description)
                    {
                        singleShapeViewModel.SingleShape.MetaData.Name = fabricPieceViewModel.Description.ToString();
                    }
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.ShapeKind))
                {
                    if (singleShapeViewModel.SingleShape.Type != fabricPieceViewModel.ShapeKind)
                    {
                        singleShapeViewModel.SingleShape.Type = fabricPieceViewModel.ShapeKind;
                    }
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.Density))
                {
                    Key16 shapeDensityKey = singleShapeViewModel.SingleShape.StitchDensityKey;
                    Key16 fabricPieceDensityKey = fabricPieceViewModel.StitchDensityPatternKey;
                    // Only the numeric Key part is compared; the whole Key16 is assigned when they
                    // differ.
                    if (shapeDensityKey.Key != fabricPieceDensityKey.Key)
                    {
                        singleShapeViewModel.SingleShape.StitchDensityKey = fabricPieceViewModel.StitchDensityPatternKey;
                    }
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.StartData))
                {
                    IStartDataRef startData = singleShapeViewModel.SingleShape.StartDataRef;
                    // The start data is copied into the shape's own start data object, and
                    // UseStart is then turned on exactly when the copied start element key is not
                    // empty.
                    fabricPieceViewModel.StartDataRef.CopyTo(startData);
                    UnionKeyOrId startDataKey = startData.StartElementKeyOrId;
                    singleShapeViewModel.SingleShape.UseStart = !startDataKey.IsEmpty;
                    arx.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, true, false, false, null);
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.Position))
                {
                    // The offset lines are updated after the new position is set and before the
                    // shape line is rebuilt, so the rebuilt line sees the moved offsets.
                    singleShapeViewModel.SingleShape.MetaData.GradingViewPosition = fabricPieceViewModel.Position;
                    arx.SingleShapeBusiness.UpdateAllShapeElementOffsetLines(singleShapeViewModel);
                    arx.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, true, false, false, null);
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.Symmetry))
                {
                    singleShapeViewModel.SingleShape.Mirror = fabricPieceViewModel.IsSingleShapeSymmetrical;
                    arx.SingleShapeBusiness.UpdateShapeLine(singleShapeViewModel, true, false, false, null);
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.DefaultShapeLineValue))
                {
                    singleShapeViewModel.SingleShape.DefaultShapeLineValue = fabricPieceViewModel.DefaultShapeLineValue;
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.Comment))
                {
                    singleShapeViewModel.SingleShape.MetaData.Description = fabricPieceViewModel.Comment;
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.WithCombKnittingElementOrNeedleAction))
                {
                    singleShapeViewModel.ProtectionRows.WithCombKnittingElementOrNeedleAction = fabricPieceViewModel.ProtectionRowsRef.WithCombKnittingElementOrNeedleAction;
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.WithoutCombKnittingElementOrNeedleAction))
                {
                    singleShapeViewModel.ProtectionRows.WithoutCombKnittingElementOrNeedleAction = fabricPieceViewModel.ProtectionRowsRef.WithoutCombKnittingElementOrNeedleAction;
                }
                if (changedValue.HasFlag(FabricPieceRelationDataChangeKind.IsUsed))
                {
                    singleShapeViewModel.ProtectionRows.IsUsed = fabricPieceViewModel.ProtectionRowsRef.IsUsed;
                }
            }
        }

        /// <summary>
        /// Adds one duplication point for the piece and then mirrored pairs of grading points: one
        /// pair when isHorizontal is true, two pairs otherwise.
        /// </summary>
        private void CreateDuplicationGradingPoints(ITableItemFabricPieceViewModel fabricPieceViewModel, bool isHorizontal)
        {
            ITableRefGradingPoint gradingPointTable = fabricPieceViewModel.ShapeDataViewModel.GradingDataViewModel.GradingData.TableGradingPoint;
            ITableItemRefGradingPoint duplicationPoint = gradingPointTable.CreateItem();
            Key16 fabricPieceKey = fabricPieceViewModel.Key;
            // The duplication point key counts down from the top of the key range, so fabric piece
            // key 5 gives key 65530; the subtraction cannot go below zero because the fabric piece
            // key is itself a ushort.
            duplicationPoint.Key = new Key16((ushort)(ushort.MaxValue - fabricPieceKey.Key));
            duplicationPoint.FabricPieceKey = fabricPieceViewModel.Key;
            duplicationPoint.IsDuplicationPoint = true;
            duplicationPoint.ShapeTypeControlId = Guid.Empty;
            gradingPointTable.Add(duplicationPoint);
            int pairCount = isHorizontal ? 1 : 2;
            for (int index = 0; index < pairCount; index++)
            {
                ITableItemRefGradingPoint firstGradingPoint = gradingPointTable.CreateItem();
                firstGradingPoint.Key = gradingPointTable.GetNextFreeMainKey();
                firstGradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
                // Each point is added before the next key is requested, so the second
                // GetNextFreeMainKey call sees the first point in the table.
                gradingPointTable.Add(firstGradingPoint);
                ITableItemRefGradingPoint secondGradingPoint = gradingPointTable.CreateItem();
                secondGradingPoint.Key = gradingPointTable.GetNextFreeMainKey();
                secondGradingPoint.FabricPieceKey = fabricPieceViewModel.Key;
                gradingPointTable.Add(secondGradingPoint);
                // The dependencies are created only after both points have keys, because each one
                // points at the other; the first point mirrors with Positive orientation and its
                // partner with Negative.
                IGradingPointDependencyRef firstDependency = firstGradingPoint.CreateDependency(GradingPointDependendyKind.Mirror);
                firstDependency.KindMirrorGradingPointMirrored = new Key16?(secondGradingPoint.Key);
                firstDependency.Orientation = GradingPointDependencyOrientation.Positive;
                firstGradingPoint.AddDependency(firstDependency);
                IGradingPointDependencyRef secondDependency = secondGradingPoint.CreateDependency(GradingPointDependendyKind.Mirror);
                secondDependency.KindMirrorGradingPointMirrored = new Key16?(firstGradingPoint.Key);
                secondDependency.Orientation = GradingPointDependencyOrientation.Negative;
                secondGradingPoint.AddDependency(secondDependency);
            }
        }

        /// <summary>
        /// Adds an element of the type at the position to each shape of the fabric piece and sets
        /// it up with the piece's rotation and symmetry.
        /// </summary>
        private void CreateShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, Position<double> elementPosition, ShapeElementType shapeElementType, bool isSymmetrical)
        {
            // The shape view models are copied into a list before the loop, so the loop walks a
            // fixed snapshot while it creates elements.
            foreach (ISingleShapeViewModel singleShapeViewModel in fabricPieceViewModel.GetSingleShapeViewModels().ToList())
            {
                IShapeElement shapeElement = singleShapeViewModel.SingleShape.CreateAdditionalShapeElement(shapeElementType);
                shapeElement.ElementAnchorRef.PositionElement = elementPosition;
                // The view model is matched by reference to the new element; shapes whose
                // collection has no view model for it get the element but no geometry set up.
                IShapeElementViewModel newElementViewModel = singleShapeViewModel.ShapeElementViewModelCollection.FirstOrDefault(element => element.ShapeElement == shapeElement);
                if (newElementViewModel != null)
                {
                    CreateFabricPieceShape(newElementViewModel, isSymmetrical);
                }
            }
        }

        /// <summary>
        /// Adds a non-symmetrical element, a Gore unless another type is given, at the same
        /// position in every shape of the piece.
        /// </summary>
        public void CreateAsymmetricalShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, Position<double> elementPosition, ShapeElementType shapeElementType = ShapeElementType.Gore)
        {
            CreateShapeElement(fabricPieceViewModel, elementPosition, shapeElementType, false);
        }

        /// <summary>
        /// Adds a symmetrical element, a Gore unless another type is given, at the same position in
        /// every shape of the piece.
        /// </summary>
        public void CreateSymmetricalShapeElement(ITableItemFabricPieceViewModel fabricPieceViewModel, Position<double> elementPosition, ShapeElementType shapeElementType = ShapeElementType.Gore)
        {
            CreateShapeElement(fabricPieceViewModel, elementPosition, shapeElementType, true);
        }
    }
}
