/*
 * Maps the calls a piece content template makes onto the shape data model. Each extension method
 * either forwards to a real member of a shape, table, table item or dimensioning data, or, where
 * the model has no such member, hands its arguments to SetS under a fixed string key. Values
 * stored this way are read back with TemplatePropertyBag.Get, as GetSizeRange and
 * ProtectionRowContent.Of do, so the key used to write must match the key used to read. Protection
 * rows are collected in a ProtectionRowContent cached on the shape for each row kind, and each row
 * is a ProtectionRow that records its values in a dictionary. Meta data lookups return a
 * ServiceResult whose status says whether anything was found.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 76 writes its tables and pieces: the shape's measurement,
    /// special point and fabric piece tables are the grading's, a table's
    /// <c>CreateAndAddReference</c>/<c>AddItemReference</c> <c>CreateItem</c>/<c>Add</c>, a
    /// dimensioning's size entry its own, a size entry's size range its size id, a grading point's
    /// new reference a dependency it creates (its marking orientation the dependency's); a size
    /// made under a name is a new size, a piece's key its shape's key, its new shape element its
    /// outline, its content and mark text content its line and mark tables, its protection rows
    /// <see cref="ProtectionRowContent{T}"/> kept beside it; an element's point keys its key list;
    /// a mark's side, kind, line type and line position its own; the meta data read and written
    /// under a tag the shape's custom meta data. The other values go to the property bag.
    /// </summary>
    internal static class PieceContentTemplateExtensions
    {
        /// <summary>
        /// Packs the params arguments into a single stored value. No argument stores true, one
        /// argument stores that argument, and two or more store the whole array. For example,
        /// SetIsArc() stores true, SetLabel("A") stores "A", and SetMinMax(1, 2) stores an object[]
        /// holding 1 and 2. A lone null argument binds as the params array itself, so values is
        /// null and reading Length throws a NullReferenceException.
        /// </summary>
        private static void Keep(IDataContractRef item, string key, object[] values) =>
            item.SetS(key, values.Length == 0 ? true : values.Length == 1 ? values[0] : values);

        /// <summary>
        /// Every params setter from here down goes through Keep with its own key. Methods on
        /// different interfaces may share a key string, such as "Formula" or "IsFromFormula", but
        /// each one writes only to the item it is called on.
        /// </summary>
        internal static void SetIsArc(this IConcreteDimensioningData item, params object[] values) => Keep(item, "IsArc", values);

        internal static void SetMovement(this IConcreteDimensioningData item, params object[] values) => Keep(item, "Movement", values);

        internal static void SetPosition(this IConcreteDimensioningData item, params object[] values) => Keep(item, "Position", values);

        internal static void SetRotation(this IConcreteDimensioningData item, params object[] values) => Keep(item, "Rotation", values);

        internal static void SetShapeSidePosition(this IConcreteDimensioningData item, params object[] values) => Keep(item, "ShapeSidePosition", values);

        internal static void SetFormula(this IGradingPointDependencyRef item, params object[] values) => Keep(item, "Formula", values);

        internal static void SetLinePosition(this IGradingPointDependencyRef item, params object[] values) => Keep(item, "LinePosition", values);

        /// <summary>
        /// The dependency's Reference is kept as raw arguments. Its Orientation, by contrast, is a
        /// real property and is set through SetMarkingOrientation.
        /// </summary>
        internal static void SetReference(this IGradingPointDependencyRef item, params object[] values) => Keep(item, "Reference", values);

        internal static void SetCancelled(this IProtectionRowsRef item, params object[] values) => Keep(item, "Cancelled", values);

        /// <summary>
        /// Unlike SetPointKeys, which passes each key to SetShapeElementInternalDataAdd, this
        /// method only hands its arguments to Keep under "AddPointTagKeys".
        /// </summary>
        internal static void AddPointTagKeys(this IShapeElement item, params object[] values) => Keep(item, "AddPointTagKeys", values);

        internal static void SetIsUserMeasurement(this IShapeSize item, params object[] values) => Keep(item, "IsUserMeasurement", values);

        internal static void SetDependingOn(this ISingleShape item, params object[] values) => Keep(item, "DependingOn", values);

        internal static void SetNotches(this ISingleShape item, params object[] values) => Keep(item, "Notches", values);

        internal static void SetShapeElementKey(this ISingleShape item, params object[] values) => Keep(item, "ShapeElementKey", values);

        internal static void SetMeasurementOrFormulaString(this ISizeSpecificMeasurementOrFormulaData item, params object[] values) => Keep(item, "MeasurementOrFormulaString", values);

        internal static void SetArrowType(this ITableItemRefDimensioning item, params object[] values) => Keep(item, "ArrowType", values);

        internal static void SetIn10thmm(this ITableItemRefDimensioning item, params object[] values) => Keep(item, "In10thmm", values);

        internal static void SetIsFromFormula(this ITableItemRefDimensioning item, params object[] values) => Keep(item, "IsFromFormula", values);

        internal static void SetIsUserMeasurement(this ITableItemRefDimensioning item, params object[] values) => Keep(item, "IsUserMeasurement", values);

        internal static void SetLabel(this ITableItemRefDimensioning item, params object[] values) => Keep(item, "Label", values);

        internal static void SetMeasurementKey(this ITableItemRefDimensioning item, params object[] values) => Keep(item, "MeasurementKey", values);

        internal static void SetCrossReference(this ITableItemRefFabricPiece item, params object[] values) => Keep(item, "CrossReference", values);

        internal static void SetFormula(this ITableItemRefFabricPiece item, params object[] values) => Keep(item, "Formula", values);

        internal static void SetIsFromFormula(this ITableItemRefFabricPiece item, params object[] values) => Keep(item, "IsFromFormula", values);

        internal static void SetNotes(this ITableItemRefFabricPiece item, params object[] values) => Keep(item, "Notes", values);

        internal static void SetShapeSheetReference(this ITableItemRefFabricPiece item, params object[] values) => Keep(item, "ShapeSheetReference", values);

        internal static void SetShapeSize(this ITableItemRefFabricPiece item, params object[] values) => Keep(item, "ShapeSize", values);

        /// <summary>
        /// Measurement and formula items keep IsFromFormula, IsUserMeasurement and Formula as raw
        /// arguments, while their comment goes to the typed Comment property through SetComment.
        /// </summary>
        internal static void SetIsFromFormula(this ITableItemRefMeasurementOrFormulaBase item, params object[] values) => Keep(item, "IsFromFormula", values);

        internal static void SetIsUserMeasurement(this ITableItemRefMeasurementOrFormulaBase item, params object[] values) => Keep(item, "IsUserMeasurement", values);

        internal static void SetCalculatedDirection(this ITableItemRefGradingPoint item, params object[] values) => Keep(item, "CalculatedDirection", values);

        internal static void SetCalculatedPosition(this ITableItemRefGradingPoint item, params object[] values) => Keep(item, "CalculatedPosition", values);

        internal static void SetFormula(this ITableItemRefGradingPoint item, params object[] values) => Keep(item, "Formula", values);

        internal static void SetIsFromFormula(this ITableItemRefGradingPoint item, params object[] values) => Keep(item, "IsFromFormula", values);

        internal static void SetIsUserMeasurement(this ITableItemRefGradingPoint item, params object[] values) => Keep(item, "IsUserMeasurement", values);

        internal static void SetFormula(this ITableItemRefMeasurementOrFormulaBase item, params object[] values) => Keep(item, "Formula", values);

        internal static void SetCurveHidden(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "CurveHidden", values);

        internal static void SetCurveShowArticleRef(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "CurveShowArticleRef", values);

        internal static void SetFormulaReference(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "FormulaReference", values);

        internal static void SetFromPointKey(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "FromPointKey", values);

        internal static void SetGradingRuleState(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "GradingRuleState", values);

        internal static void SetLinePosition(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "LinePosition", values);

        internal static void SetMinMax(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "MinMax", values);

        internal static void SetToPointKey(this ITableItemRefShapeLine item, params object[] values) => Keep(item, "ToPointKey", values);

        /// <summary>
        /// EditSegment and GeneratePiece only record their arguments under their own names. Nothing
        /// on the mark is edited or generated by these calls.
        /// </summary>
        internal static void EditSegment(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "EditSegment", values);

        internal static void GeneratePiece(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "GeneratePiece", values);

        internal static void SetDefaultMarkSegmentSecond(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "DefaultMarkSegmentSecond", values);

        internal static void SetDefaultMarkSegmentThird(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "DefaultMarkSegmentThird", values);

        internal static void SetHorizontalAlignment(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "HorizontalAlignment", values);

        internal static void SetMarkContent(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "MarkContent", values);

        internal static void SetMarkLineBlanks(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "MarkLineBlanks", values);

        internal static void SetMarkLineSpacing(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "MarkLineSpacing", values);

        internal static void SetMirrorType(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "MirrorType", values);

        internal static void SetPointKey(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "PointKey", values);

        internal static void SetPositionForFigure(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "PositionForFigure", values);

        internal static void SetShapeSheetReference(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "ShapeSheetReference", values);

        internal static void SetTextSize(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "TextSize", values);

        internal static void SetVerticalAlignment(this ITableItemRefShapeMark item, params object[] values) => Keep(item, "VerticalAlignment", values);

        /// <summary>
        /// Takes one string rather than params, so the name skips Keep's packing. A null name is
        /// passed straight to SetS instead of failing on an array length.
        /// </summary>
        internal static void SetName(this ITableItemRefFabricPiece item, string name) => item.SetS("Name", name);

        /// <summary>
        /// Value1 and Value2 are kept on the rows item itself. They are separate from the values
        /// recorded on individual ProtectionRow instances.
        /// </summary>
        internal static void SetValue1(this IProtectionRowsRef rows, params object[] values) => Keep(rows, "Value1", values);

        internal static void SetValue2(this IProtectionRowsRef rows, params object[] values) => Keep(rows, "Value2", values);

        /// <summary>
        /// Returns whatever the table's CreateItem gives. AddItemReference is the method here that
        /// passes an item to AddItem, and it returns AddItem's bool result unchanged.
        /// </summary>
        internal static T CreateAndAddReference<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static bool AddItemReference<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.AddItem(item);

        /// <summary>
        /// All three table getters read through shapeData.Grading on every call. Measurements,
        /// special points and fabric pieces therefore always come from the shape's current grading
        /// object.
        /// </summary>
        internal static ITableRefMeasurement GetBasicAndAdditionalMeasurements(this IShapeData shapeData) => shapeData.Grading.TableMeasurement;

        internal static ITableRefGradingPoint GetSpecialPoints(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static ITableRefFabricPiece GetFabricPieces(this IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        /// <summary>
        /// Returns the dependency that CreateDependency makes for the given kind. Its orientation
        /// can then be set with SetMarkingOrientation.
        /// </summary>
        internal static IGradingPointDependencyRef CreateRefGradingPoint(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void SetMarkingOrientation(this IGradingPointDependencyRef dependency, GradingPointDependencyOrientation orientation) =>
            dependency.Orientation = orientation;

        /// <summary>
        /// Returns new data from CreateSizeSpecificDimensioningData.
        /// SetSizeSpecificMeasurementOrFormulaData is the method here that passes such data on to
        /// AddSizeSpecificDimensioningData.
        /// </summary>
        internal static ISizeSpecificDimensioningData CreateSizeSpecificMeasurementOrFormulaData(this ITableItemRefDimensioning item) =>
            item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeSpecificMeasurementOrFormulaData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) =>
            item.AddSizeSpecificDimensioningData(data);

        /// <summary>
        /// The two data overloads write ShapeSizeId directly. The IShapeSize overload below has no
        /// such member, so it stores the Guid under "SizeRange" instead.
        /// </summary>
        internal static void SetSizeRange(this ISizeSpecificMeasurementOrFormulaData data, Guid range) => data.ShapeSizeId = range;

        internal static void SetSizeRange(this ISizeSpecificDimensioningData data, Guid range) => data.ShapeSizeId = range;

        internal static void SetSizeRange(this IShapeSize size, Guid range) => size.SetS("SizeRange", range);

        /// <summary>
        /// Reads back what SetSizeRange stored. A stored Guid g unboxes through Guid? to g; a
        /// missing or non-Guid value yields null, which falls back to Guid.Empty. A size that was
        /// never given a range therefore reports Guid.Empty.
        /// </summary>
        internal static Guid GetSizeRange(this IShapeSize size) => TemplatePropertyBag.Get(size, "SizeRange") as Guid? ?? Guid.Empty;

        internal static void SetComment(this ITableItemRefMeasurementOrFormulaBase item, string comment) => item.Comment = comment;

        /// <summary>
        /// The name goes straight to CreateShapeSize, and the returned size is the one callers then
        /// give a size range.
        /// </summary>
        internal static IShapeSize CreateAndAddSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        /// <summary>
        /// A piece is identified by its shape's meta data key, read fresh on each call.
        /// </summary>
        internal static Key16 GetSingleShapeKey(this ISingleShape shape) => shape.MetaData.Key;

        /// <summary>
        /// Returns the shape's existing Outline. No element is constructed here, so every call
        /// returns whatever Outline currently holds.
        /// </summary>
        internal static IShapeElement SetNewShapeElement(this ISingleShape shape) => shape.Outline;

        internal static ITableRefShapeLine GetContentReference(this ISingleShape shape) => shape.TableShapeLine;

        /// <summary>
        /// GetContent and GetMarkTextContent both return TableShapeMark, so items written through
        /// either one land in the same mark table. Line content goes to TableShapeLine through
        /// GetContentReference.
        /// </summary>
        internal static ITableRefShapeMark GetContent(this ISingleShape shape) => shape.TableShapeMark;

        internal static ITableRefShapeMark GetMarkTextContent(this ISingleShape shape) => shape.TableShapeMark;

        /// <summary>
        /// Each row kind uses its own bag key, so ProtectionRow1 and ProtectionRow2 rows are
        /// collected in separate lists on the same shape.
        /// </summary>
        internal static ProtectionRowContent<ITableItemProtectionRow1> GetContentProtectionRow1(this ISingleShape shape) =>
            ProtectionRowContent<ITableItemProtectionRow1>.Of(shape, "ProtectionRow1");

        internal static ProtectionRowContent<ITableItemProtectionRow2> GetContentProtectionRow2(this ISingleShape shape) =>
            ProtectionRowContent<ITableItemProtectionRow2>.Of(shape, "ProtectionRow2");

        /// <summary>
        /// Adds the keys in the order given, with one SetShapeElementInternalDataAdd call per key.
        /// An empty call adds nothing, and a key listed twice is passed twice.
        /// </summary>
        internal static void SetPointKeys(this IShapeElement element, params Key16[] keys)
        {
            foreach (var key in keys)
            {
                element.SetShapeElementInternalDataAdd(key);
            }
        }

        internal static IEnumerable<Key16> GetPointCollinearityKeyForPoint(this IShapeElement element, Key16 point) => element.GetShapeElementInternalData();

        internal static void SetPointCollinearityKeyForPoint(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        /// <summary>
        /// These four setters write the mark's typed properties directly, unlike the Keep-based
        /// mark setters above, which store untyped arguments.
        /// </summary>
        internal static void SetShapeSide(this ITableItemRefShapeMark mark, ShapeSide side) => mark.SideName = side;

        internal static void SetMarkKind(this ITableItemRefShapeMark mark, ShapeMarkKind kind) => mark.MarkType = kind;

        internal static void SetLineType(this ITableItemRefShapeMark mark, MarkContentKind kind) => mark.MarkContentKind = kind;

        internal static void SetMarkLinePosition(this ITableItemRefShapeMark mark, ShapeMarkLinePos position) => mark.MarkLinePosition = position;

        /// <summary>
        /// The meta data stored under the tag (the id is not part of the key): undefined where
        /// none is stored.
        /// </summary>
        internal static Common.ServiceResult ReadMetaData(this IShapeData shapeData, Guid id, string tag)
        {
            // Only the tag selects the entry.
            var metaData = shapeData.MetaData.GetCustomMetaData(tag);
            // A null lookup yields Undefined with a null ResultingObject; any stored object yields
            // Done with that object. This method never produces ServiceIsNotReady, so callers only
            // need to tell Undefined from Done before using ResultingObject.
            return new Common.ServiceResult(metaData == null ? Common.ServiceResultStatus.Undefined : Common.ServiceResultStatus.Done, metaData);
        }

        /// <summary>
        /// Writes under the same tag that ReadMetaData looks up, on the same shape's MetaData. Data
        /// written here for a tag is therefore what a later read for that tag finds.
        /// </summary>
        internal static void WriteMetaData(this IShapeData shapeData, Guid id, string tag, CustomMetaData metaData) => shapeData.MetaData.SetCustomMetaData(tag, metaData);
    }

    /// <summary>
    /// The protection rows of a piece (the template 76's): the rows created and added, kept
    /// beside the piece.
    /// </summary>
    internal sealed class ProtectionRowContent<T> where T : class
    {
        /// <summary>
        /// Holds the rows added through AddTableItem in insertion order. The list is created with
        /// the instance and never replaced, so it grows across every call that obtains this content
        /// from the same shape.
        /// </summary>
        private readonly List<T> rows = new List<T>();

        internal static ProtectionRowContent<T> Of(ISingleShape shape, string key)
        {
            // Get-or-create: if the bag holds no ProtectionRowContent<T> under the key, whether
            // nothing, null or another type is stored there, a new empty content is made.
            if (!(TemplatePropertyBag.Get(shape, key) is ProtectionRowContent<T> content))
            {
                content = new ProtectionRowContent<T>();
                // Storing the new content before returning is what lets later calls for the same
                // shape and key find this instance instead of starting a fresh, empty list.
                shape.SetS(key, content);
            }

            return content;
        }

        /// <summary>
        /// The row is created but not added; callers must pass it to AddTableItem. ProtectionRow
        /// implements both row interfaces, so for ITableItemProtectionRow1 or
        /// ITableItemProtectionRow2 the cast succeeds. For any T that ProtectionRow does not
        /// implement, the as-cast yields null.
        /// </summary>
        internal T CreateTableItem() => new ProtectionRow() as T;

        /// <summary>
        /// Accepts duplicates and null alike. The same row added twice appears twice in the list.
        /// </summary>
        internal void AddTableItem(T row) => rows.Add(row);
    }

    /// <summary>
    /// A piece's protection row (the template 76's): the values set on it.
    /// </summary>
    internal interface IProtectionRowValues
    {
        /// <summary>
        /// These setters are common to both row kinds; only the type setter differs between
        /// ITableItemProtectionRow1 and ITableItemProtectionRow2.
        /// </summary>
        void SetShieldType(ShapeProtectionLineShield shield);

        void SetConstructionLine(bool constructionLine);

        void SetOrdinalNumber(byte number);

        void SetInseamPoint(ShapeInseamInfo inseamPoint);

        void SetIsFromFormula(bool fromFormula);

        void SetFormula(string formula);

        void SetPositionX(decimal x);

        void SetPositionY(decimal y);

        void SetMirrorType(ShapeMirrorType mirrorType);
    }

    internal interface ITableItemProtectionRow1 : IProtectionRowValues
    {
        /// <summary>
        /// Since ProtectionRow implements both row interfaces, a single instance can carry both a
        /// Type1 and a Type2 value.
        /// </summary>
        void SetType1(NotchesPropertiesType1 type);
    }

    internal interface ITableItemProtectionRow2 : IProtectionRowValues
    {
        void SetType2(NotchesPropertiesType2 type);
    }

    /// <summary>
    /// A protection row keeping each value set on it under its name.
    /// </summary>
    internal sealed class ProtectionRow : ITableItemProtectionRow1, ITableItemProtectionRow2
    {
        /// <summary>
        /// Keyed by value name. Indexer assignment overwrites, so setting the same value twice
        /// keeps only the last one, and a value that was never set has no entry at all.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetType1(NotchesPropertiesType1 type) => values["Type1"] = type;

        public void SetType2(NotchesPropertiesType2 type) => values["Type2"] = type;

        public void SetShieldType(ShapeProtectionLineShield shield) => values["ShieldType"] = shield;

        public void SetConstructionLine(bool constructionLine) => values["ConstructionLine"] = constructionLine;

        /// <summary>
        /// The ordinal is a byte, so it can only hold 0 to 255.
        /// </summary>
        public void SetOrdinalNumber(byte number) => values["OrdinalNumber"] = number;

        public void SetInseamPoint(ShapeInseamInfo inseamPoint) => values["InseamPoint"] = inseamPoint;

        public void SetIsFromFormula(bool fromFormula) => values["IsFromFormula"] = fromFormula;

        public void SetFormula(string formula) => values["Formula"] = formula;

        /// <summary>
        /// Positions are stored as the decimals passed in; no unit conversion or rounding happens
        /// here.
        /// </summary>
        public void SetPositionX(decimal x) => values["PositionX"] = x;

        public void SetPositionY(decimal y) => values["PositionY"] = y;

        public void SetMirrorType(ShapeMirrorType mirrorType) => values["MirrorType"] = mirrorType;
    }

    /// <summary>
    /// The kinds the template 76 gives its rows, marks, points and lines: the members it names.
    /// </summary>
    internal enum NotchesPropertiesType1
    {
        /// <summary>
        /// Without explicit values, enum members number from 0 in declaration order, so Ease is 0
        /// and default(NotchesPropertiesType1) is Ease.
        /// </summary>
        Ease
    }

    internal enum NotchesPropertiesType2
    {
        /// <summary>
        /// SewnWithStaple is 0 and NonSewn is 1, so a default-initialized value reads as
        /// SewnWithStaple.
        /// </summary>
        SewnWithStaple,
        NonSewn
    }

    internal enum ShapeInseamInfo
    {
        /// <summary>
        /// Unknown is the only member and therefore also the default value.
        /// </summary>
        Unknown
    }

    internal enum ShapeProtectionLineShield
    {
        /// <summary>
        /// NoShield is 0, so an unset shield reads as NoShield.
        /// </summary>
        NoShield,
        ShieldForNeedle
    }

    internal enum HorizontalTextAlignment
    {
        Center
    }

    internal enum VerticalTextAlignment
    {
        Center
    }

    internal enum FrontAndBackShapeMarkKind
    {
        /// <summary>
        /// Arrow1 is 0 and Arrow2 is 1.
        /// </summary>
        Arrow1,
        Arrow2
    }

    internal enum Direction
    {
        /// <summary>
        /// X is 0 and Y is 1, so a default Direction is X.
        /// </summary>
        X,
        Y
    }

    internal enum MinMaxBehavior
    {
        /// <summary>
        /// FormulaWillBeGenerated is the only member and therefore the default.
        /// </summary>
        FormulaWillBeGenerated
    }
}

namespace Lanvemex.Components.Data.Common
{
    /// <summary>
    /// The status of a service's answer (the template 76's): the two it tests and, for an
    /// answer that holds its object, done.
    /// </summary>
    internal enum ServiceResultStatus
    {
        /// <summary>
        /// Undefined is 0, so an uninitialized status reads as Undefined rather than Done.
        /// </summary>
        Undefined,
        ServiceIsNotReady,
        Done
    }

    /// <summary>
    /// A service's answer: its status and the object it hands back.
    /// </summary>
    internal sealed class ServiceResult
    {
        /// <summary>
        /// Both values are fixed at construction, and the properties are get-only, so a result
        /// never changes after it is made.
        /// </summary>
        internal ServiceResult(ServiceResultStatus status, object resultingObject)
        {
            Status = status;
            ResultingObject = resultingObject;
        }

        internal ServiceResultStatus Status { get; }

        /// <summary>
        /// Typed as object, so callers cast it; for ReadMetaData it holds CustomMetaData when
        /// Status is Done and null when Status is Undefined.
        /// </summary>
        internal object ResultingObject { get; }
    }
}
