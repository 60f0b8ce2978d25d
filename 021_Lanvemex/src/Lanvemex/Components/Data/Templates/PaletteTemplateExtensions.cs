/*
 * Maps the palette template's setter-style calls onto the pattern data's shape and table API, so
 * template code can build formulas, dimensionings, grading points, fabric pieces, sizes, single
 * shapes, lines and marks through one vocabulary. Table methods come in pairs: a create step
 * returns an item that is not yet in its table, and a separate add step hands that item to the
 * table, so an item belongs to its table only once the add call has been made. Settings with no
 * matching member are written through SetS under their own names. The one shared state is
 * layerOwners, which ties each layer data made by CreateDimensioningLayerData to its dimensioning
 * item, so that SetConcreteDimensioning can later reach that item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The builder forms in which the palette template (setter 110) writes its tables and shape: a
    /// table's <c>Get...Of()</c>/<c>Get...Builder()</c>/<c>Create...()</c> creates an item and its
    /// <c>Add...</c>/<c>Set...Builder(item)</c> adds it; a dimensioning layer is a dimensioning item,
    /// its layer data a size entry (added by <c>SetDimensioningLayerData</c>), whose concrete
    /// dimensionings are the concrete entries of the item it was made for; a grading point builder
    /// is a grading point item, a fabric piece builder a fabric piece item, a protection rows builder
    /// a fabric piece's protection rows; a size's child is a single shape of it, a shape's union keys
    /// its element's ordered key list. A name (<c>SetNameA</c>) is an item's description, a line's
    /// name or a mark's name, a formula id the formula's identifier, a key in the shape an item's
    /// key; the settings no member holds go to the property bag under their own names.
    /// </summary>
    internal static class PaletteTemplateExtensions
    {
        /// <summary>
        /// Maps each layer data to the dimensioning item that created it. ConditionalWeakTable
        /// holds its keys weakly and compares them by reference, so an entry goes away once its
        /// layer data is no longer reachable, and two distinct layer-data objects never share an
        /// entry even if they compare equal. The table is static and shared by all callers, and its
        /// operations are thread-safe.
        /// </summary>
        private static readonly ConditionalWeakTable<ISizeSpecificDimensioningData, ITableItemRefDimensioning> layerOwners =
            new ConditionalWeakTable<ISizeSpecificDimensioningData, ITableItemRefDimensioning>();

        /// <summary>
        /// The four table getters read shapeData.Grading on every call, so they always return the
        /// grading's current tables; a null Grading throws NullReferenceException here.
        /// </summary>
        internal static ITableRefFormula GetFormula(this IShapeData shapeData) => shapeData.Grading.TableFormula;

        internal static ITableRefDimensioning GetDimensioning(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GetGradingPoint(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static ITableRefFabricPiece GetFabricPiece(this IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        /// <summary>
        /// Creates a formula item without putting it into the table. The item becomes part of the
        /// table only after AddTableItemRefFormulaOf, and the bool that call returns is table.Add's
        /// result, passed through unchanged.
        /// </summary>
        internal static ITableItemRefFormula GetTableItemRefFormulaOf(this ITableRefFormula table) => table.CreateItem();

        internal static bool AddTableItemRefFormulaOf(this ITableRefFormula table, ITableItemRefFormula item) => table.Add(item);

        internal static void SetFormulaId(this ITableItemRefFormula item, string id) => item.Identifier = id;

        /// <summary>
        /// SetNameA has four overloads, chosen at compile time from the receiver's declared type: a
        /// measurement or formula item and a grading point item get Description, a line gets
        /// LineName and a mark gets Name.
        /// </summary>
        internal static void SetNameA(this ITableItemRefMeasurementOrFormulaBase item, string name) => item.Description = name;

        internal static void SetNameA(this ITableItemRefGradingPoint item, string name) => item.Description = name;

        internal static void SetNameA(this ITableItemRefShapeLine line, string name) => line.LineName = name;

        internal static void SetNameA(this ITableItemRefShapeMark mark, string name) => mark.Name = name;

        internal static void SetNameB(this IDataContractRef item, string name) => item.SetS("NameB", name);

        /// <summary>
        /// The string form parses the text with new Guid(string), which throws FormatException for
        /// text that is not a Guid and ArgumentNullException for null, so a bad id fails here
        /// before anything is written to the bag.
        /// </summary>
        internal static void SetNameBGuid(this IDataContractRef item, string id) => item.SetS("NameBGuid", new Guid(id));

        internal static void SetWithNotes(this IDataContractRef item, bool value) => item.SetS("WithNotes", value);

        internal static void SetTextGenTitleGuid(this IDataContractRef item, string id) => item.SetS("TextGenTitleGuid", new Guid(id));

        /// <summary>
        /// Both overloads write under TextGenTitleGuid with the value typed as Guid, so a reader
        /// sees the same type whichever overload was used.
        /// </summary>
        internal static void SetTextGenTitleGuid(this IDataContractRef item, Guid id) => item.SetS("TextGenTitleGuid", id);

        internal static void SetPreComma(this IDataContractRef item, int value) => item.SetS("PreComma", value);

        internal static void SetFormulaGuid(this IDataContractRef item, Guid id) => item.SetS("FormulaGuid", id);

        /// <summary>
        /// The property-bag setters store the value boxed as the parameter's type. SortNo, for
        /// example, is stored as a long even when the caller passes an int, so a reader unboxing it
        /// must use long.
        /// </summary>
        internal static void SetSortNo(this IDataContractRef item, long value) => item.SetS("SortNo", value);

        /// <summary>
        /// The horizontal-arrows pair follows the same create-then-add split: Get... makes a
        /// dimensioning item outside the table, and Set... adds it and returns table.Add's bool.
        /// </summary>
        internal static ITableItemRefDimensioning GetDimensioningHorizontalArrowsLayerData(this ITableRefDimensioning table) => table.CreateItem();

        internal static bool SetDimensioningHorizontalArrowsLayerData(this ITableRefDimensioning table, ITableItemRefDimensioning item) => table.Add(item);

        internal static ISizeSpecificDimensioningData CreateDimensioningLayerData(this ITableItemRefDimensioning item)
        {
            // The item creates the layer data but does not attach it; SetDimensioningLayerData
            // attaches it separately.
            var data = item.CreateSizeSpecificDimensioningData();
            // Add alone would throw ArgumentException if this object were already a key, so Remove
            // runs first; the call then always succeeds, and the item passed now is recorded as
            // the owner.
            layerOwners.Remove(data);
            layerOwners.Add(data, item);
            return data;
        }

        /// <summary>
        /// Attaching the layer data leaves layerOwners unchanged, so concrete dimensionings set
        /// through it still go to the item recorded at creation.
        /// </summary>
        internal static void SetDimensioningLayerData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        /// <summary>
        /// Creates a concrete dimensioning from the item without adding it anywhere;
        /// SetConcreteDimensioning later adds it through a layer data.
        /// </summary>
        internal static IConcreteDimensioningData CreateConcreteDimensioning(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        /// <summary>
        /// Adds the concrete dimensioning to the dimensioning item the layer data was made for.
        /// </summary>
        internal static void SetConcreteDimensioning(this ISizeSpecificDimensioningData data, IConcreteDimensioningData value)
        {
            ITableItemRefDimensioning item;
            // Layer data is registered only by CreateDimensioningLayerData. Data made any other
            // way has no owner, and the call throws before anything is added.
            if (!layerOwners.TryGetValue(data, out item))
            {
                throw new InvalidOperationException();
            }

            // The concrete dimensioning goes to the owning item, not to the layer data itself. For
            // example, two layer-data objects created by the same item both add into that one
            // item's concrete entries.
            item.AddConcreteDimensioningData(value);
        }

        internal static void SetTextScaleInPtPerMm(this IDataContractRef item, double value) => item.SetS("TextScaleInPtPerMm", value);

        internal static void SetTextUnitKind(this IDataContractRef item, DimensioningUnitKind value) => item.SetS("TextUnitKind", value);

        internal static void SetAlignSideFlag(this IDataContractRef item, bool value) => item.SetS("AlignSideFlag", value);

        internal static void SetTextLeftBoolFlag(this IDataContractRef item, bool value) => item.SetS("TextLeftBoolFlag", value);

        internal static void SetAlignSideMeasurementsDataRecXKeyInShape(this IDataContractRef item, int key) => item.SetS("AlignSideMeasurementsDataRecXKeyInShape", key);

        internal static void SetAlignSideFormulaDataRecXKeyInShape(this IDataContractRef item, int key) => item.SetS("AlignSideFormulaDataRecXKeyInShape", key);

        internal static void SetLayoutPositionNumber(this IDataContractRef item, int value) => item.SetS("LayoutPositionNumber", value);

        internal static void SetUnionKeySideInShape(this IDataContractRef item, Key16 key) => item.SetS("UnionKeySideInShape", key);

        internal static void SetTextERelKey(this IDataContractRef item, Key16 key) => item.SetS("TextERelKey", key);

        internal static void SetStartPos(this IDataContractRef item, Position<int> value) => item.SetS("StartPos", value);

        internal static void SetEndPos(this IDataContractRef item, Position<int> value) => item.SetS("EndPos", value);

        internal static void SetTextPos(this IDataContractRef item, Position<int> value) => item.SetS("TextPos", value);

        internal static void SetConcreteDimensioningsCount(this IDataContractRef item, int value) => item.SetS("ConcreteDimensioningsCount", value);

        /// <summary>
        /// Copies X and then Y from the position into the concrete data's own fields as ints, so
        /// later changes to the position do not reach the data.
        /// </summary>
        internal static void SetHitPos(this IConcreteDimensioningData data, Position<int> value)
        {
            data.X = value.X;
            data.Y = value.Y;
        }

        internal static void SetTextString1(this IConcreteDimensioningData data, string text) => data.LabelText = text;

        internal static void SetTextString2(this IDataContractRef item, string text) => item.SetS("TextString2", text);

        internal static void SetDimensioningId(this IDataContractRef item, int id) => item.SetS("DimensioningId", id);

        /// <summary>
        /// The angle in degrees goes to Angle unchanged, with no normalisation: 450 stays 450.
        /// </summary>
        internal static void SetAlignmentAngleDegree(this IConcreteDimensioningData data, double degree) => data.Angle = degree;

        internal static ITableItemRefGradingPoint GetGradingPointBuilder(this ITableRefGradingPoint table) => table.CreateItem();

        internal static bool SetGradingPointBuilder(this ITableRefGradingPoint table, ITableItemRefGradingPoint item) => table.Add(item);

        /// <summary>
        /// Creates a dependency of the given kind and sets its orientation, but does not put it
        /// into the grading point's list; SetGradingPointDependendy adds it.
        /// </summary>
        internal static IGradingPointDependencyRef CreateGradingPointDependencyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            return dependency;
        }

        internal static void SetGradingPointDependendy(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static void SetPointAGradingPointIdInShape(this IGradingPointDependencyRef dependency, int id) => dependency.MainGradingPointKey = new Key16(id);

        internal static ITableItemRefFabricPiece GetFabricPieceBuilder(this ITableRefFabricPiece table) => table.CreateItem();

        internal static void SetSingleShapeKind(this ITableItemRefFabricPiece item, SingleShapeKind kind) => item.SingleShapeKind = kind;

        internal static void SetLinkingRowPositionKind(this ITableItemRefFabricPiece item, LinkingRowPositionKind kind) => item.LinkingRowPositionKind = kind;

        /// <summary>
        /// The rows object is created new and unattached. It reaches a fabric piece only when it is
        /// passed to SetProtectionRow1 or SetProtectionRow2, which store it in the piece's property
        /// bag.
        /// </summary>
        internal static FabricPieceProtectionRows CreateProtectionRowsRefBuilder(this ITableItemRefFabricPiece item) => new FabricPieceProtectionRows();

        internal static void SetIsShown(this FabricPieceProtectionRows rows, bool value) => rows.Visible = value;

        internal static void SetProtectionRowsBuilderGuid(this FabricPieceProtectionRows rows, Guid id) => rows.Id = id;

        internal static void SetProtectionRow1(this ITableItemRefFabricPiece item, FabricPieceProtectionRows rows) => item.SetS("ProtectionRow1", rows);

        internal static void SetProtectionRow2(this ITableItemRefFabricPiece item, FabricPieceProtectionRows rows) => item.SetS("ProtectionRow2", rows);

        internal static void SetDivisionSizeMeasurementDataRecGuid(this IDataContractRef item, Guid id) => item.SetS("DivisionSizeMeasurementDataRecGuid", id);

        /// <summary>
        /// The degree value is written to RotationAngle as given, with no range applied, so -90 and
        /// 270 are stored as different values.
        /// </summary>
        internal static void SetOrientationRelativeDegree(this ITableItemRefFabricPiece item, int degree) => item.RotationAngle = degree;

        internal static Guid GetSizeGuid(this IShapeSize size) => size.Id;

        internal static void SetSizeGuid(this IShapeSize size, Guid id) => size.Id = id;

        internal static void SetIsDefault(this IShapeSize size, bool value) => size.IsBase = value;

        /// <summary>
        /// A new size of the shape; the id it is made from goes to the property bag.
        /// </summary>
        internal static IShapeSize AddChild(this IShapeData shapeData, string typeId)
        {
            // The size is made by the shape data first, and the type id text is parsed into a Guid
            // afterwards, so a malformed id throws FormatException after CreateShapeSize has
            // already run.
            var size = shapeData.CreateShapeSize();
            size.SetS("ChildTypeId", new Guid(typeId));
            return size;
        }

        /// <summary>
        /// A new single shape of the size; the id it is made from goes to the property bag.
        /// </summary>
        internal static ISingleShape AddChild(this IShapeData shapeData, IShapeSize size, string typeId)
        {
            // A single shape in the given size follows the same pattern: CreateSingleShape runs
            // first and the Guid parse follows, so a parse failure comes after creation.
            var shape = shapeData.CreateSingleShape(size);
            shape.SetS("ChildTypeId", new Guid(typeId));
            return shape;
        }

        internal static IEnumerable<ISingleShape> GetChildren(this IShapeSize size) => size.SingleShapes;

        /// <summary>
        /// The range is kept as a Tuple&lt;int, int&gt; under FromTo, with from first. Nothing
        /// orders the two numbers, so AddFromTo(5, 2) stores (5, 2).
        /// </summary>
        internal static void AddFromTo(this ISingleShape shape, int from, int to) => shape.SetS("FromTo", Tuple.Create(from, to));

        internal static ITableRefShapeLine GetTableRefShapeLine(this ISingleShape shape) => shape.TableShapeLine;

        internal static ITableRefShapeMark GetTableRefShapeMark(this ISingleShape shape) => shape.TableShapeMark;

        internal static void SetSymetricalType(this IShapeElement element, ShapeMirrorType mirrorType) => element.MirrorType = mirrorType;

        /// <summary>
        /// The key goes into the element's internal data through SetShapeElementInternalDataAdd.
        /// This is the same list that AddPlot writes and GetPlots reads.
        /// </summary>
        internal static void AddUnionKeyOrIdOf(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static ITableItemRefShapeLine CreateTableItemRefShapeLine(this ITableRefShapeLine table) => table.CreateItem();

        internal static bool AddTableItemRefShapeLine(this ITableRefShapeLine table, ITableItemRefShapeLine line) => table.Add(line);

        /// <summary>
        /// Works on any item typed as ITableItemRefBase; the int is wrapped as new Key16(key)
        /// before it is assigned.
        /// </summary>
        internal static void SetKeyInShape(this ITableItemRefBase item, int key) => item.Key = new Key16(key);

        /// <summary>
        /// The line's text placement, whose settings the line keeps.
        /// </summary>
        internal static ITableItemRefShapeLine GetLineTextTransformationData(this ITableItemRefShapeLine line) => line;

        /// <summary>
        /// The DeltaRel and PosDeltaRel setters store plain ints or doubles. Suffixes such as
        /// In100Percent, InMm or InDegree only name the unit, and nothing is converted, so the
        /// caller must already pass the value in that unit.
        /// </summary>
        internal static void SetDeltaRelXIn100Percent(this IDataContractRef item, int value) => item.SetS("DeltaRelXIn100Percent", value);

        internal static void SetDeltaRelYIn100Percent(this IDataContractRef item, int value) => item.SetS("DeltaRelYIn100Percent", value);

        internal static void SetDeltaRelXInMm(this IDataContractRef item, int value) => item.SetS("DeltaRelXInMm", value);

        internal static void SetDeltaRelYInMm(this IDataContractRef item, int value) => item.SetS("DeltaRelYInMm", value);

        internal static void SetDeltaRelAbsXInMm(this IDataContractRef item, int value) => item.SetS("DeltaRelAbsXInMm", value);

        internal static void SetDeltaRelAbsYInMm(this IDataContractRef item, int value) => item.SetS("DeltaRelAbsYInMm", value);

        internal static void SetDeltaRelAngleInDegree(this IDataContractRef item, int value) => item.SetS("DeltaRelAngleInDegree", value);

        internal static void SetDeltaRelAbsAngleFromBaseKeyInShape(this IDataContractRef item, int key) => item.SetS("DeltaRelAbsAngleFromBaseKeyInShape", key);

        /// <summary>
        /// The double-valued parts are stored boxed as double, apart from the int-valued ones
        /// above, so reading one back requires unboxing to double.
        /// </summary>
        internal static void SetDeltaRelDoublePart(this IDataContractRef item, double value) => item.SetS("DeltaRelDoublePart", value);

        internal static void SetDeltaRelDoubleAbsPart(this IDataContractRef item, double value) => item.SetS("DeltaRelDoubleAbsPart", value);

        internal static void SetDeltaRelDoubleAbsPart2(this IDataContractRef item, double value) => item.SetS("DeltaRelDoubleAbsPart2", value);

        internal static void SetPointRelKey(this IDataContractRef item, Key16 key) => item.SetS("PointRelKey", key);

        /// <summary>
        /// UnionKeyInShape is stored as the raw int, whereas SetUnionKeySideInShape stores a Key16,
        /// so the two names hold values of different types.
        /// </summary>
        internal static void SetUnionKeyInShape(this IDataContractRef item, int key) => item.SetS("UnionKeyInShape", key);

        internal static void SetIsFilled(this IDataContractRef item, bool value) => item.SetS("IsFilled", value);

        internal static void SetRelativeToLine(this IDataContractRef item, bool value) => item.SetS("RelativeToLine", value);

        internal static void SetCurveLinePositionIn100Percent(this IDataContractRef item, int value) => item.SetS("CurveLinePositionIn100Percent", value);

        internal static void SetGenTitleGuidInLine(this IDataContractRef item, Guid id) => item.SetS("GenTitleGuidInLine", id);

        internal static void SetLineInputType(this IDataContractRef item, LineInputType value) => item.SetS("LineInputType", value);

        internal static void SetHasFilterArrow(this IDataContractRef item, bool value) => item.SetS("HasFilterArrow", value);

        internal static void SetPosDeltaRelXIn100Percent(this IDataContractRef item, int value) => item.SetS("PosDeltaRelXIn100Percent", value);

        internal static void SetPosDeltaRelYIn100Percent(this IDataContractRef item, int value) => item.SetS("PosDeltaRelYIn100Percent", value);

        internal static void SetRotateDeltaRelAngleInDegree(this IDataContractRef item, int value) => item.SetS("RotateDeltaRelAngleInDegree", value);

        internal static ITableItemRefShapeMark CreateTableItemRefShapeMark(this ITableRefShapeMark table) => table.CreateItem();

        internal static bool AddTableItemRefShapeMark(this ITableRefShapeMark table, ITableItemRefShapeMark mark) => table.Add(mark);

        /// <summary>
        /// Position and content kind are real members of the mark, unlike the bag settings below
        /// such as SideKindInShape and ContentDefinitionString.
        /// </summary>
        internal static void SetMarkLinePos(this ITableItemRefShapeMark mark, ShapeMarkLinePos position) => mark.PositionAtShapeLine = position;

        internal static void SetMarkContentKind(this ITableItemRefShapeMark mark, MarkContentKind kind) => mark.MarkContentKind = kind;

        internal static void SetSideKindInShape(this IDataContractRef item, Key16 key) => item.SetS("SideKindInShape", key);

        internal static void SetContentDefinitionString(this IDataContractRef item, string text) => item.SetS("ContentDefinitionString", text);

        /// <summary>
        /// Unlike the int-based positions, this layout position keeps double millimetre coordinates
        /// as a Position&lt;double&gt;.
        /// </summary>
        internal static void SetLayoutPositionInDoubleMm(this IDataContractRef item, Position<double> value) => item.SetS("LayoutPositionInDoubleMm", value);

        internal static void SetRotateXAxisDegreeAngle(this IDataContractRef item, int value) => item.SetS("RotateXAxisDegreeAngle", value);

        /// <summary>
        /// Like the other text-id setters, the separator id is parsed with new Guid(string), so
        /// malformed text throws FormatException and nothing is stored.
        /// </summary>
        internal static void SetFreeCommentSeperator(this IDataContractRef item, string id) => item.SetS("FreeCommentSeperator", new Guid(id));
    }

    /// <summary>
    /// The unit kind of a dimensioning layer's text, which the template (setter 110) gives by
    /// number.
    /// </summary>
    public enum DimensioningUnitKind
    {
    }

    /// <summary>
    /// The input kind of a shape line, which the template (setter 110) gives by number.
    /// </summary>
    public enum LineInputType
    {
    }
}
