/*
 * Gives template 112 one method for each value it writes. Each value goes either to a typed member
 * of the table item, size entry, shape or mark, or to the property bag through SetS. A bag key is
 * the method's name without its Set prefix. Most bag setters take object, so whatever the caller
 * passes is stored unchecked and readers must cast it back. The Add…Row methods all run the same
 * table.Add, and AddVariationLine and AddVariationMeasurement build their lists by
 * read-modify-write. GetSizeId is the only getter and reads back what SetSizeId stored.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 112 writes its tables and shapes: a table's
    /// <c>Add...Row</c> adds the item, an item's <c>NewSpecificData</c>/<c>AddSpecificData</c> create
    /// and add its size entry, whose size type and value are its size id and value; a fabric piece's
    /// type and linking position its shape kind and linking row position, a dependency's orientation
    /// its own; a template shape and size are a single shape and a size, a size's base flag its
    /// <c>IsBase</c>, an element's constraints its key list (one given with another replacing it);
    /// a line's origin and associated line its curve type and location, a mark's origin, graphical
    /// element and mark type its side, mark type and line position; the message references, tags,
    /// display values and the other values no member holds go to the property bag (the
    /// variations added to a list).
    /// </summary>
    internal static class MessageRefTemplateExtensions
    {
        /// <summary>
        /// RedIn15, GreenIn15 and BlueIn15 are three separate bag entries. Nothing here combines
        /// them or checks their range.
        /// </summary>
        internal static void SetBlueIn15(this ITableItemRefShapeLine item, object value) => item.SetS("BlueIn15", value);

        internal static void SetDisplayLineType(this ITableItemRefShapeLine item, object value) => item.SetS("DisplayLineType", value);

        internal static void SetDisplayLineWidth(this ITableItemRefShapeLine item, object value) => item.SetS("DisplayLineWidth", value);

        internal static void SetDisplayPriority(this ITableItemRefShapeLine item, object value) => item.SetS("DisplayPriority", value);

        internal static void SetSizeAntetypeId(this ITableItemRefShapeLine item, object value) => item.SetS("SizeAntetypeId", value);

        /// <summary>
        /// SetTagMessageId has overloads for shape lines, formula and measurement items, marks,
        /// dimensionings, grading points and fabric pieces. The static type picks the overload, and
        /// each writes "TagMessageId" on its own item.
        /// </summary>
        internal static void SetTagMessageId(this ITableItemRefShapeLine item, object value) => item.SetS("TagMessageId", value);

        internal static void AddVariationLine(this ITableItemRefShapeLine item, object value)
        {
            // This is a read-modify-write. If the stored value is not a List<object>, even a
            // List<string>, the as-cast gives null and a fresh list starts holding only this
            // value. Because the list holds object, mixed entries are kept: adding "a" and then 5
            // gives ["a", 5].
            var values = TemplatePropertyBag.Get(item, "VariationLine") as List<object> ?? new List<object>();
            values.Add(value);
            item.SetS("VariationLine", values);
        }

        internal static void SetDisplayColorIndex(this ITableItemRefShapeLine item, object value) => item.SetS("DisplayColorIndex", value);

        internal static void SetRedIn15(this ITableItemRefShapeLine item, object value) => item.SetS("RedIn15", value);

        internal static void SetGreenIn15(this ITableItemRefShapeLine item, object value) => item.SetS("GreenIn15", value);

        internal static void SetNameMessageRef(this ITableItemRefMeasurementOrFormulaBase item, object value) => item.SetS("NameMessageRef", value);

        internal static void SetTagMessageId(this ITableItemRefMeasurementOrFormulaBase item, object value) => item.SetS("TagMessageId", value);

        /// <summary>
        /// Color is its own entry, kept apart from DisplayColorIndex and the In15 components.
        /// </summary>
        internal static void SetColor(this ITableItemRefShapeLine item, object value) => item.SetS("Color", value);

        /// <summary>
        /// The mark's bag entry "MarkType" is separate from the typed MarkType member that
        /// SetGraphicalElement writes. The two are never synchronised.
        /// </summary>
        internal static void SetMarkType(this ITableItemRefShapeMark item, object value) => item.SetS("MarkType", value);

        internal static void SetSizeAntetypeId(this ITableItemRefShapeMark item, object value) => item.SetS("SizeAntetypeId", value);

        internal static void SetTextConstant(this ITableItemRefShapeMark item, object value) => item.SetS("TextConstant", value);

        internal static void SetTagMessageId(this ITableItemRefShapeMark item, object value) => item.SetS("TagMessageId", value);

        internal static void SetIconId(this ITableItemRefShapeMark item, object value) => item.SetS("IconId", value);

        internal static void SetInsertPosition(this ITableItemRefShapeMark item, object value) => item.SetS("InsertPosition", value);

        internal static void SetShapeMarkSize(this ITableItemRefShapeMark item, object value) => item.SetS("ShapeMarkSize", value);

        /// <summary>
        /// The offset is stored as one Position&lt;int&gt; with x first and y second.
        /// </summary>
        internal static void SetInsertPositionOffsetRelativeLeftUpper(this ISingleShape item, int x, int y) => item.SetS("InsertPositionOffsetRelativeLeftUpper", new Position<int>(x, y));

        internal static void SetAntetypeId(this ISingleShape item, object value) => item.SetS("AntetypeId", value);

        /// <summary>
        /// Antetype and AntetypeId are different keys, and dimensionings and grading points use
        /// Antetype while single shapes use AntetypeId.
        /// </summary>
        internal static void SetAntetype(this ITableItemRefDimensioning item, object value) => item.SetS("Antetype", value);

        internal static void SetNameMessageRef(this ITableItemRefDimensioning item, object value) => item.SetS("NameMessageRef", value);

        internal static void SetTagMessageId(this ITableItemRefDimensioning item, object value) => item.SetS("TagMessageId", value);

        internal static void SetTypicalMeasurementId(this ITableItemRefDimensioning item, object value) => item.SetS("TypicalMeasurementId", value);

        /// <summary>
        /// The start and end message keys sit in the concrete range's bag and do not touch its
        /// tolerances.
        /// </summary>
        internal static void SetStartPointMessageKey(this IConcreteDimensioningData item, object value) => item.SetS("StartPointMessageKey", value);

        internal static void SetEndPointMessageKey(this IConcreteDimensioningData item, object value) => item.SetS("EndPointMessageKey", value);

        internal static void SetBuildupValue(this IConcreteDimensioningData item, object value) => item.SetS("BuildupValue", value);

        /// <summary>
        /// This MarkType entry belongs to the concrete dimensioning data, apart from any mark's
        /// MarkType.
        /// </summary>
        internal static void SetMarkType(this IConcreteDimensioningData item, object value) => item.SetS("MarkType", value);

        internal static void SetConvergentBuildup(this ISizeSpecificDimensioningData item, object value) => item.SetS("ConvergentBuildup", value);

        internal static void SetRepetitionNumberWithoutMark(this ISizeSpecificDimensioningData item, object value) => item.SetS("RepetitionNumberWithoutMark", value);

        internal static void SetCanAdjustHeightOnShape(this ITableItemRefDimensioning item, object value) => item.SetS("CanAdjustHeightOnShape", value);

        internal static void SetAntetype(this ITableItemRefGradingPoint item, object value) => item.SetS("Antetype", value);

        /// <summary>
        /// DependedGradingPointID is a bag entry, separate from the ReferencedPointId member that
        /// AddRule in BodyFeatureTemplateExtensions sets.
        /// </summary>
        internal static void SetDependedGradingPointID(this IGradingPointDependencyRef item, object value) => item.SetS("DependedGradingPointID", value);

        internal static void SetNameMessageRef(this ITableItemRefGradingPoint item, object value) => item.SetS("NameMessageRef", value);

        internal static void SetTagMessageId(this ITableItemRefGradingPoint item, object value) => item.SetS("TagMessageId", value);

        /// <summary>
        /// FormulaID is also stored as object in the dependency's bag, with no check that the
        /// formula exists.
        /// </summary>
        internal static void SetFormulaID(this IGradingPointDependencyRef item, object value) => item.SetS("FormulaID", value);

        /// <summary>
        /// Visible takes an object, so a non-bool value is stored as it is.
        /// </summary>
        internal static void SetVisible(this ITableItemRefGradingPoint item, object value) => item.SetS("Visible", value);

        internal static void SetNameMessageRef(this ITableItemRefFabricPiece item, object value) => item.SetS("NameMessageRef", value);

        internal static void AddVariationMeasurement(this ITableItemRefFabricPiece item, object value)
        {
            // Same read-modify-write as AddVariationLine, under "VariationMeasurement" on the
            // fabric piece.
            var values = TemplatePropertyBag.Get(item, "VariationMeasurement") as List<object> ?? new List<object>();
            values.Add(value);
            item.SetS("VariationMeasurement", values);
        }

        internal static void SetVariationShapeId(this ITableItemRefFabricPiece item, object value) => item.SetS("VariationShapeId", value);

        /// <summary>
        /// The protection rows' used flag and row names are bag entries on that rows object.
        /// </summary>
        internal static void SetLeftRowUsed(this IProtectionRowsRef item, object value) => item.SetS("LeftRowUsed", value);

        internal static void SetLeftRowName(this IProtectionRowsRef item, object value) => item.SetS("LeftRowName", value);

        internal static void SetRightRowName(this IProtectionRowsRef item, object value) => item.SetS("RightRowName", value);

        internal static void SetVariationRowName(this ITableItemRefFabricPiece item, object value) => item.SetS("VariationRowName", value);

        internal static void SetTagMessageId(this ITableItemRefFabricPiece item, object value) => item.SetS("TagMessageId", value);

        internal static void SetVariationPriority(this ITableItemRefFabricPiece item, object value) => item.SetS("VariationPriority", value);

        /// <summary>
        /// NumberOfPoints and the pattern phase, on, off and dot values are stored as given and not
        /// checked against each other.
        /// </summary>
        internal static void SetNumberOfPoints(this ITableItemRefShapeLine item, object value) => item.SetS("NumberOfPoints", value);

        internal static void SetPatternPhase(this ITableItemRefShapeLine item, object value) => item.SetS("PatternPhase", value);

        internal static void SetPatternOn(this ITableItemRefShapeLine item, object value) => item.SetS("PatternOn", value);

        internal static void SetPatternOff(this ITableItemRefShapeLine item, object value) => item.SetS("PatternOff", value);

        internal static void SetPatternDot(this ITableItemRefShapeLine item, object value) => item.SetS("PatternDot", value);

        /// <summary>
        /// All seven Add…Row methods are the same generic call returning table.Add's bool. Nothing
        /// checks the table kind, so the name used does not change where the item goes.
        /// </summary>
        internal static bool AddShapeLineRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool AddShapeMarkRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool AddFormulaRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool AddDimensioningRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool AddMeasurementRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool AddGradingPointRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static bool AddFabricPieceRow<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        /// <summary>
        /// NewSpecificData only creates the size entry; AddSpecificData is what attaches it.
        /// </summary>
        internal static ISizeSpecificMeasurementOrFormulaData NewSpecificData(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void AddSpecificData(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data) =>
            item.AddSizeSpecificMeasurementOrFormulaData(data);

        /// <summary>
        /// The dimensioning overloads follow the same create-then-attach pair.
        /// </summary>
        internal static ISizeSpecificDimensioningData NewSpecificData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void AddSpecificData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        /// <summary>
        /// SetSizeTypeId writes ShapeSizeId, the same member that
        /// GradingTemplateExtensions.SetCategoryKey sets on size entries.
        /// </summary>
        internal static void SetSizeTypeId(this ISizeSpecificMeasurementOrFormulaData data, Guid sizeType) => data.ShapeSizeId = sizeType;

        /// <summary>
        /// SetSpecificValue writes LengthInCm, the same member that
        /// GradingTemplateExtensions.SetSize writes.
        /// </summary>
        internal static void SetSpecificValue(this ISizeSpecificMeasurementOrFormulaData data, double value) => data.LengthInCm = value;

        internal static void SetSizeTypeId(this ISizeSpecificDimensioningData data, Guid sizeType) => data.ShapeSizeId = sizeType;

        internal static void SetMeasurementId(this ITableItemRefMeasurementOrFormulaBase item, string id) => item.MeasurementId = id;

        /// <summary>
        /// BaseSize on an item goes only to the bag, while SetIsBaseSize below writes the size's
        /// own IsBase member.
        /// </summary>
        internal static void SetBaseSize(this ITableItemRefMeasurementOrFormulaBase item, bool isBase) => item.SetS("BaseSize", isBase);

        /// <summary>
        /// The fabric piece's type and linking position are typed members and do not go to the bag.
        /// </summary>
        internal static void SetType(this ITableItemRefFabricPiece item, SingleShapeKind kind) => item.ShapeKind = kind;

        internal static void SetLinkingPosition(this ITableItemRefFabricPiece item, LinkingRowPositionKind position) => item.LinkingRowPosition = position;

        internal static void SetGradingPointDependencyOrientation(this IGradingPointDependencyRef dependency, GradingPointDependencyOrientation orientation) =>
            dependency.Orientation = orientation;

        /// <summary>
        /// Both CustomMetaData setters assign members directly.
        /// </summary>
        internal static void SetCustomValue(this CustomMetaData metaData, object value) => metaData.Value = value;

        internal static void SetSignificantSizeAffectsGrading(this CustomMetaData metaData, bool affects) => metaData.SignificantSizeAffectsGrading = affects;

        internal static void SetTemplateId(this IShapeData shapeData, string id) => shapeData.SetS("TemplateId", id);

        /// <summary>
        /// AddSingleShapeToTemplate and AddTemplateShapeSize make the same calls as GetNewShape and
        /// GetNewShapeSize in GradingTemplateExtensions.
        /// </summary>
        internal static ISingleShape AddSingleShapeToTemplate(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static IShapeSize AddTemplateShapeSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static void SetIsBaseSize(this IShapeSize size, bool isBase) => size.IsBase = isBase;

        internal static void SetSizeId(this IShapeSize size, string id) => size.SetS("SizeId", id);

        /// <summary>
        /// Returns null when nothing is stored under "SizeId" or the stored value is not a string.
        /// Since SetSizeId takes only a string, a value it stored comes back unchanged.
        /// </summary>
        internal static string GetSizeId(this IShapeSize size) => TemplatePropertyBag.Get(size, "SizeId") as string;

        /// <summary>
        /// The two AddConstraint overloads call the same add and replace as AddLineStyle and
        /// SetLineStyleValid, passing replaced and addIfMissing through.
        /// </summary>
        internal static void AddConstraint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void AddConstraint(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        /// <summary>
        /// SetOrigin and SetAssociatedLine write the same members as SetCurveType and
        /// SetLineLocation in GradingTemplateExtensions.
        /// </summary>
        internal static void SetOrigin(this ITableItemRefShapeLine line, ShapeCurveType curveType) => line.ShapeCurveTypeForMainLine = curveType;

        internal static void SetAssociatedLine(this ITableItemRefShapeLine line, LineLocation location) => line.LineLocationForMainLine = location;

        /// <summary>
        /// This SetOrigin overload, for marks, writes SideName. Which overload runs depends on the
        /// receiver's static type.
        /// </summary>
        internal static void SetOrigin(this ITableItemRefShapeMark mark, ShapeSide side) => mark.SideName = side;

        internal static void SetGraphicalElement(this ITableItemRefShapeMark mark, ShapeMarkKind kind) => mark.MarkType = kind;

        /// <summary>
        /// The mark's line position is a typed member, apart from the bag entries set on marks
        /// above.
        /// </summary>
        internal static void SetGraphicalMarkType(this ITableItemRefShapeMark mark, ShapeMarkLinePos position) => mark.MarkLinePosition = position;
    }
}
