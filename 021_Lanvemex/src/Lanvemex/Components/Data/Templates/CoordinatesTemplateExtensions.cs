using System;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the coordinates template (setter 84) writes its tables and its shape: the
    /// shape's tables are the grading's and the single shape's, a table's
    /// <c>Create...TableItemRef()</c> creates an item, a size's series id is its id, a shape's
    /// inventory kind, mark offset and a shape made of a kind go to the property bag, a shape seen as
    /// a polygon is its base element (created where it has none), whose corner points, reset string
    /// ids and first point ids are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>).
    /// </summary>
    internal static class CoordinatesTemplateExtensions
    {
        internal static ITableRefMeasurement GetMeasurementsTable(this IShapeData shapeData) => shapeData.Grading.TableMeasurement;

        internal static ITableRefFormula GetFormulasTable(this IShapeData shapeData) => shapeData.Grading.TableFormula;

        internal static ITableRefDimensioning GetDimensioningsTable(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GetGradingPointsTable(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static ITableRefFabricPiece GetFabricPiecesTable(this IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        internal static ITableItemRefMeasurement CreateMeasurementsTableItemRef(this ITableRefMeasurement table) => table.CreateItem();

        internal static ITableItemRefFormula CreateFormulaTableItemRef(this ITableRefFormula table) => table.CreateItem();

        internal static ITableItemRefDimensioning CreateDimensioningTableItemRef(this ITableRefDimensioning table) => table.CreateItem();

        internal static ITableItemRefGradingPoint CreateGradingPointTableItemRef(this ITableRefGradingPoint table) => table.CreateItem();

        internal static ITableItemRefFabricPiece CreateFabricPieceTableItemRef(this ITableRefFabricPiece table) => table.CreateItem();

        internal static ITableItemRefShapeLine CreateShapeLinesTableItemRef(this ITableRefShapeLine table) => table.CreateItem();

        internal static ITableItemRefShapeMark CreateShapeMarksTableItemRef(this ITableRefShapeMark table) => table.CreateItem();

        internal static IProtectionRowsRef CreateProtectionRowsRef(this ITableItemRefFabricPiece item) => item.ProtectionRowsRef;

        internal static Guid GetSizeSeriesUserId(this IShapeSize size) => size.Id;

        internal static void SetSizeSeriesUserId(this IShapeSize size, Guid id) => size.Id = id;

        internal static ShapeInventoryKind GetShapeInventoryKind(this ISingleShape shape) =>
            TemplatePropertyBag.Get(shape, "ShapeInventoryKind") as ShapeInventoryKind? ?? ShapeInventoryKind.None;

        /// <summary>
        /// A single shape of the kind on the size.
        /// </summary>
        internal static ISingleShape CreateShape(this IShapeData shapeData, IShapeSize size, ShapeInventoryKind kind)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.SetS("ShapeInventoryKind", kind);
            return shape;
        }

        internal static void SetMarkIdentifierPositionOffset(this ISingleShape shape, Measurement offset, int layoutKind) =>
            shape.SetS("MarkIdentifierPositionOffset", Tuple.Create(offset, layoutKind));

        internal static IShapeElement AsShapePolygon(this ISingleShape shape) => shape.BaseShapeElement ?? shape.CreateBaseShapeElement();

        internal static void SetCornerPointUserId(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static ITableRefShapeLine GetShapeLinesTable(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableRefShapeMark GetShapeMarksTable(this ISingleShape shape) => shape.TableShapeMark;

        internal static ITableRefShapeLine GetShapeLinesTable(this IShapeElement element) => element.SingleShape.TableShapeLine;

        internal static void ResetShapeLinesTableItemRefStringId(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static void SetShapeLinesTableItemRefPointUserId1(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);
    }

    /// <summary>
    /// A measured value of the template 84: its two components, as given; one given in
    /// millimetres has the second 0.
    /// </summary>
    public sealed class Measurement
    {
        public Measurement(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }

        public float Y { get; }

        public static Measurement FromMillimeter(float value) => new Measurement(value, 0f);
    }

    /// <summary>
    /// The measurement table kinds the template 84 gives.
    /// </summary>
    public enum MeasurementsTableKind
    {
        PatternPieceLayoutConstructionMeasurements
    }

    /// <summary>
    /// The measurement base kinds the template 84 gives.
    /// </summary>
    public enum MeasurementBaseKind
    {
        AnyMeasured
    }

    /// <summary>
    /// The kinds of a single shape the template 84 finds and makes: none, the one it reads where
    /// no kind was set, and its coordinates shape.
    /// </summary>
    public enum ShapeInventoryKind
    {
        None,
        Coordinates
    }

    /// <summary>
    /// The print types of a shape line the template 84 gives.
    /// </summary>
    public enum LinePrintType
    {
        Solid,
        CircleDashLong
    }

    /// <summary>
    /// The mark layout the template 84 offsets its mark identifier for (the first kind).
    /// </summary>
    internal static class MarkLayoutConstants
    {
        public const int CommonToPatternPieceLayoutKind = 0;
    }
}
