/*
 * Adapts the calls of template 137 to the pattern data API, so the template can fill a shape's
 * measurement, formula, dimensioning, grading point and fabric piece tables, its sizes, single
 * shapes, lines and marks, and its metadata. Most methods forward to one member. The many
 * object-typed setters instead store whatever value they are given through SetS, so nothing checks
 * the type on write. Size entries come from the SelectOrAdd methods, which reuse an item's first
 * entry, and GetLabelInfo keeps one LabelInfo per line in the property bag for later calls to
 * find. The key types at the end turn a text or a key into IdOrKeyRestriction, Key16 and
 * UnionKeyOrId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 137 writes its tables and part-specific shapes: the shape's
    /// shape-specific tables are the grading's, an item's <c>SelectOrAdd...</c> entry its first size
    /// entry (created where it holds none), a size entry's key and direct value its size id and
    /// value, a dimensioning's direct value data its concrete entries, a grading point's dependency
    /// one it creates and adds; a parent shape is a single shape of the size, its shape element its
    /// outline, its part-specific lines and marks its tables, a shape's extension index its key, a
    /// size's generic size the size restriction it carries; an element's plots its key list; the
    /// values no member holds (categories, names, flags, the lines' control points and
    /// prefixes, the marks' layout) go to the property bag.
    /// </summary>
    internal static class PartSpecificTemplateExtensions
    {
        /// <summary>
        /// These setters accept object, so the stored type is whatever the caller passes. Passing 3
        /// stores a boxed int and 3.0 a boxed double, and a reader must unbox to the matching type.
        /// </summary>
        internal static void SetMaxValue(this IConcreteDimensioningData item, object value) => item.SetS("MaxValue", value);

        internal static void SetMinValue(this IConcreteDimensioningData item, object value) => item.SetS("MinValue", value);

        internal static void SetRefPointIndex(this IConcreteDimensioningData item, object value) => item.SetS("RefPointIndex", value);

        internal static void SetSign(this IConcreteDimensioningData item, object value) => item.SetS("Sign", value);

        internal static void SetDependencyToIndex(this IGradingPointDependencyRef item, object value) => item.SetS("DependencyToIndex", value);

        /// <summary>
        /// The protection rows here are IProtectionRowsRef, the piece's own rows object from
        /// SetProtectionRowsRef, not the FabricPieceProtectionRows that the palette template
        /// creates.
        /// </summary>
        internal static void SetBackRestValue(this IProtectionRowsRef item, object value) => item.SetS("BackRestValue", value);

        internal static void SetMaxRows(this IProtectionRowsRef item, object value) => item.SetS("MaxRows", value);

        internal static void SetReferenceShapeSize(this ISingleShape item, object value) => item.SetS("ReferenceShapeSize", value);

        internal static void SetReferencePointIndex(this ISizeSpecificDimensioningData item, object value) => item.SetS("ReferencePointIndex", value);

        internal static void SetCountryCode(this ITableItemRefDimensioning item, object value) => item.SetS("CountryCode", value);

        internal static void SetDistanceClass(this ITableItemRefDimensioning item, object value) => item.SetS("DistanceClass", value);

        /// <summary>
        /// The name is stored exactly as spelled, KeepizeIfMissing, so any reader must use the same
        /// text to find it.
        /// </summary>
        internal static void SetKeepizeIfMissing(this ITableItemRefDimensioning item, object value) => item.SetS("KeepizeIfMissing", value);

        internal static void SetMatchingShapePart(this ITableItemRefDimensioning item, object value) => item.SetS("MatchingShapePart", value);

        internal static void SetCategory(this ITableItemRefFabricPiece item, object value) => item.SetS("Category", value);

        internal static void SetCutPiecesValue(this ITableItemRefFabricPiece item, object value) => item.SetS("CutPiecesValue", value);

        internal static void SetLabel(this ITableItemRefFabricPiece item, object value) => item.SetS("Label", value);

        internal static void SetMatchingGradingPoint(this ITableItemRefFabricPiece item, object value) => item.SetS("MatchingGradingPoint", value);

        internal static void SetPosition(this ITableItemRefFabricPiece item, object value) => item.SetS("Position", value);

        internal static void SetCategory(this ITableItemRefMeasurementOrFormulaBase item, object value) => item.SetS("Category", value);

        internal static void SetCategory(this ITableItemRefGradingPoint item, object value) => item.SetS("Category", value);

        internal static void SetEnable(this ITableItemRefGradingPoint item, object value) => item.SetS("Enable", value);

        internal static void SetOptional(this ITableItemRefGradingPoint item, object value) => item.SetS("Optional", value);

        internal static void SetMainItem(this ITableItemRefMeasurementOrFormulaBase item, object value) => item.SetS("MainItem", value);

        /// <summary>
        /// The line's control points, ends and start data are separate bag entries such as CPstart,
        /// Start, StartP and StartPoint, each under its own name.
        /// </summary>
        internal static void SetCPend(this ITableItemRefShapeLine item, object value) => item.SetS("CPend", value);

        internal static void SetCPstart(this ITableItemRefShapeLine item, object value) => item.SetS("CPstart", value);

        internal static void SetEnd(this ITableItemRefShapeLine item, object value) => item.SetS("End", value);

        internal static void SetEndP(this ITableItemRefShapeLine item, object value) => item.SetS("EndP", value);

        internal static void SetIsOptional(this ITableItemRefShapeLine item, object value) => item.SetS("IsOptional", value);

        internal static void SetLabel(this ITableItemRefShapeLine item, object value) => item.SetS("Label", value);

        internal static void SetNormDistPrefix(this ITableItemRefShapeLine item, object value) => item.SetS("NormDistPrefix", value);

        internal static void SetReferenceLine(this ITableItemRefShapeLine item, object value) => item.SetS("ReferenceLine", value);

        internal static void SetShapeType(this ITableItemRefShapeLine item, object value) => item.SetS("ShapeType", value);

        internal static void SetStart(this ITableItemRefShapeLine item, object value) => item.SetS("Start", value);

        internal static void SetStartAngle(this ITableItemRefShapeLine item, object value) => item.SetS("StartAngle", value);

        internal static void SetStartP(this ITableItemRefShapeLine item, object value) => item.SetS("StartP", value);

        internal static void SetStartPoint(this ITableItemRefShapeLine item, object value) => item.SetS("StartPoint", value);

        /// <summary>
        /// SetContent has two overloads. A MarkContentKind argument binds to the enum overload as
        /// an exact match and sets MarkContentKind on the mark, while any other value, such as a
        /// string, goes to the Content bag entry. A MarkContentKind cast to object would also go to
        /// the bag.
        /// </summary>
        internal static void SetContent(this ITableItemRefShapeMark item, object value) => item.SetS("Content", value);

        internal static void SetContent(this ITableItemRefShapeMark item, MarkContentKind kind) => item.MarkContentKind = kind;

        internal static void SetFontSize(this ITableItemRefShapeMark item, object value) => item.SetS("FontSize", value);

        internal static void SetKindSpecificFlags(this ITableItemRefShapeMark item, object value) => item.SetS("KindSpecificFlags", value);

        internal static void SetLinePosition(this ITableItemRefShapeMark item, object value) => item.SetS("LinePosition", value);

        internal static void SetMainPoint(this ITableItemRefShapeMark item, object value) => item.SetS("MainPoint", value);

        internal static void SetMaxTextLength(this ITableItemRefShapeMark item, object value) => item.SetS("MaxTextLength", value);

        internal static void SetPosition(this ITableItemRefShapeMark item, object value) => item.SetS("Position", value);

        internal static void SetQuadrant(this ITableItemRefShapeMark item, object value) => item.SetS("Quadrant", value);

        internal static void SetTextOffset(this ITableItemRefShapeMark item, object value) => item.SetS("TextOffset", value);

        internal static void SetUsage(this ITableItemRefShapeMark item, object value) => item.SetS("Usage", value);

        /// <summary>
        /// IdOrKeyRestriction is a readonly struct, so storing it boxes a copy; later restriction
        /// values do not change what was stored.
        /// </summary>
        internal static void SetName(this ITableItemRefBase item, PatternData.IdOrKeyRestriction name) => item.SetS("Name", name);

        /// <summary>
        /// A null origin is stored as null, since boxing an empty Key16? gives null; an origin that
        /// has a value is boxed as Key16.
        /// </summary>
        internal static void SetOrigin(this IGradingPointDependencyRef dependency, Key16? origin) => dependency.SetS("Origin", origin);

        internal static void SetTitle(this ITableItemRefMeasurementOrFormulaBase item, string title) => item.Description = title;

        internal static void SetFormula(this ITableItemRefFormula item, UsedMeasurementOrFormulaReference[] references) => item.UsedMeasurementOrFormula = references;

        /// <summary>
        /// Returns the item's first size entry if it has any, otherwise a new entry made by the
        /// item. When an item already has several entries, only the first is ever returned, so
        /// values set through it apply to that entry alone.
        /// </summary>
        internal static ISizeSpecificMeasurementOrFormulaData SelectOrAddSizeSpecificValueOrFormula(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.SizeSpecificMeasurementOrFormulaDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificMeasurementOrFormulaData();

        /// <summary>
        /// The key names the shape size that the entry belongs to; the direct value goes to
        /// LengthInCm unconverted, so 12.5 is stored as 12.5.
        /// </summary>
        internal static void SetSizeSpecificKey(this ISizeSpecificMeasurementOrFormulaData data, Guid key) => data.ShapeSizeId = key;

        internal static void SetDirectValue(this ISizeSpecificMeasurementOrFormulaData data, double value) => data.LengthInCm = value;

        /// <summary>
        /// The same first-or-create rule applies to dimensionings. A newly created entry is not in
        /// the palette template's owner table, so calling SetConcreteDimensioning on it throws
        /// InvalidOperationException.
        /// </summary>
        internal static ISizeSpecificDimensioningData SelectOrAddSizeSpecificValueOrDimensioning(this ITableItemRefDimensioning item) =>
            item.SizeSpecificDimensioningDataCollection.FirstOrDefault() ?? item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeSpecificKey(this ISizeSpecificDimensioningData data, Guid key) => data.ShapeSizeId = key;

        internal static void SetDirectValue(this ISizeSpecificDimensioningData data, double value) => data.Value = value;

        /// <summary>
        /// The two SetDirectValueDimensioningData overloads differ by argument. Without data, the
        /// method creates an unattached concrete entry; with data, it adds that entry to the item.
        /// Call the first, fill the result, then call the second.
        /// </summary>
        internal static IConcreteDimensioningData SetDirectValueDimensioningData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SetDirectValueDimensioningData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        /// <summary>
        /// Only creates the dependency. Unlike the palette's CreateGradingPointDependencyRef, it
        /// sets no orientation: SetDependingOnAxis sets that afterwards, and AddDependencyRef
        /// attaches the dependency.
        /// </summary>
        internal static IGradingPointDependencyRef SetDependencyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void AddDependencyRef(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static void SetDependingOnAxis(this IGradingPointDependencyRef dependency, GradingPointDependencyOrientation orientation) =>
            dependency.Orientation = orientation;

        /// <summary>
        /// This writes the ShapeKind member, while the palette's SetSingleShapeKind writes the
        /// SingleShapeKind member of the same item.
        /// </summary>
        internal static void SetSide(this ITableItemRefFabricPiece item, SingleShapeKind kind) => item.ShapeKind = kind;

        /// <summary>
        /// Writes LinkingRowPosition, a different member from the LinkingRowPositionKind that the
        /// palette's SetLinkingRowPositionKind writes.
        /// </summary>
        internal static void SetOffsetKind(this ITableItemRefFabricPiece item, LinkingRowPositionKind kind) => item.LinkingRowPosition = kind;

        /// <summary>
        /// Returns the piece's existing rows object rather than creating one, so setters on the
        /// result change the piece's rows directly.
        /// </summary>
        internal static IProtectionRowsRef SetProtectionRowsRef(this ITableItemRefFabricPiece item) => item.ProtectionRowsRef;

        internal static void SetEnabled(this IProtectionRowsRef rows, bool enabled) => rows.IsEnabled = enabled;

        internal static IShapeMetaData GetShapeMetaData(this IShapeData shapeData) => shapeData.MetaData;

        internal static CustomMetaData GetShapeMetaDataByKey(this IShapeMetaData metaData, string key) => metaData.GetCustomMetaData(key);

        internal static void SetShapeMetaDataByKey(this IShapeMetaData metaData, string key, CustomMetaData value) => metaData.SetCustomMetaData(key, value);

        internal static void SetIsVisible(this CustomMetaData metaData, bool visible) => metaData.IsVisible = visible;

        /// <summary>
        /// The visible GUI shapes are the metadata's Value, typed object, so a caller of the getter
        /// must cast back to the type that was stored.
        /// </summary>
        internal static void SetVisibleGuiShapes(this CustomMetaData metaData, object shapes) => metaData.Value = shapes;

        internal static object GetVisibleGuiShapes(this CustomMetaData metaData) => metaData.Value;

        /// <summary>
        /// Unlike the palette's AddChild, the size is created from a text key through
        /// CreateShapeSize(key), and nothing is written to the bag.
        /// </summary>
        internal static IShapeSize AddShapeSizeByShapeSizeKey(this IShapeData shapeData, string key) => shapeData.CreateShapeSize(key);

        internal static IEnumerable<ISingleShape> GetSingleShapes(this IShapeSize size) => size.SingleShapes;

        /// <summary>
        /// The extension index is read from the shape's metadata key, so two shapes share an index
        /// exactly when their metadata keys are equal.
        /// </summary>
        internal static Key16 GetExtensionIndex(this ISingleShape shape) => shape.MetaData.Key;

        /// <summary>
        /// Creates a single shape in the given size without writing anything to the bag, unlike the
        /// palette's AddChild.
        /// </summary>
        internal static ISingleShape AddNewParentShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void SetInputType(this ISingleShape shape, ShapeInputType type) => shape.ShapeInputType = type;

        /// <summary>
        /// The single shape's element is its Outline; AddPlot, GetPlots and SetPlotHasRelevantCge
        /// then act on that element.
        /// </summary>
        internal static IShapeElement GetSingleShape(this ISingleShape shape) => shape.Outline;

        internal static ITableRefShapeLine GetPartSpecificLines(this ISingleShape shape) => shape.TableShapeLine;

        internal static void AddPlot(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        /// <summary>
        /// Reads back the key list that AddPlot and the palette's AddUnionKeyOrIdOf both write
        /// into, so keys added through either of them appear here.
        /// </summary>
        internal static IEnumerable<Key16> GetPlots(this IShapeElement element) => element.GetShapeElementInternalData();

        /// <summary>
        /// The bag name joins the prefix with the plot key's text, so plots whose keys give
        /// different text get separate entries. The value pairs the other key with the flag, for
        /// example (other, true).
        /// </summary>
        internal static void SetPlotHasRelevantCge(this IShapeElement element, Key16 plot, Key16 other, bool relevant) =>
            element.SetS("PlotHasRelevantCge" + plot, Tuple.Create(other, relevant));

        /// <summary>
        /// Both GetItem overloads create an item without adding it; the line and mark tables are
        /// filled only through their Add calls.
        /// </summary>
        internal static ITableItemRefShapeLine GetItem(this ITableRefShapeLine table) => table.CreateItem();

        internal static ITableItemRefShapeMark GetItem(this ITableRefShapeMark table) => table.CreateItem();

        internal static void SetStartLocation(this ITableItemRefShapeLine line, LineLocation location) => line.LineLocationForMainLine = location;

        internal static void SetStartPrefix(this ITableItemRefShapeLine line, ShapeMainLineType type) => line.ShapeMainLineType = type;

        /// <summary>
        /// The line's label information, kept beside the line (made at the first read).
        /// </summary>
        internal static LabelInfo GetLabelInfo(this ITableItemRefShapeLine line)
        {
            // The pattern test fails both when nothing is stored and when a value of another type
            // sits under LabelInfo. Either way, a fresh LabelInfo with Key, Position and Distance
            // at 0 is stored and returned.
            if (!(TemplatePropertyBag.Get(line, "LabelInfo") is LabelInfo info))
            {
                info = new LabelInfo();
                line.SetS("LabelInfo", info);
            }

            // On a first call, the returned object is the one just stored, so SetKey, SetPosition
            // and SetDistance on it need no second store.
            return info;
        }

        internal static void SetSide(this ITableItemRefShapeMark mark, ShapeSide side) => mark.SideName = side;

        internal static void SetContentKind(this ITableItemRefShapeMark mark, MarkContentKind kind) => mark.MarkContentKind = kind;
    }

    /// <summary>
    /// A line's label information (the template 137's): its key, position and distance, kept as
    /// set.
    /// </summary>
    internal sealed class LabelInfo
    {
        /// <summary>
        /// The values have private setters and change only through SetKey, SetPosition and
        /// SetDistance; each starts at 0.
        /// </summary>
        internal int Key { get; private set; }

        internal int Position { get; private set; }

        internal int Distance { get; private set; }

        internal void SetKey(int key) => Key = key;

        internal void SetPosition(int position) => Position = position;

        internal void SetDistance(int distance) => Distance = distance;
    }

    /// <summary>
    /// The shape-specific tables and main points the template 137 reads: the grading's tables,
    /// a main point the key its text names.
    /// </summary>
    internal static class PatternDataInfo
    {
        /// <summary>
        /// Each table getter reads shapeData.Grading at call time; these are the same tables that
        /// the palette's GetFormula and similar getters return.
        /// </summary>
        internal static ITableRefMeasurement GetShapeSpecificMeasuremetDefinitions(IShapeData shapeData) => shapeData.Grading.TableMeasurement;

        internal static ITableRefFormula GetShapeSpecificFormulas(IShapeData shapeData) => shapeData.Grading.TableFormula;

        internal static ITableRefDimensioning GetShapeSpecificDimensionings(IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GetShapeSpecificGradingPoints(IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static ITableRefFabricPiece GetShapeSpecificFabricPieces(IShapeData shapeData) => shapeData.Grading.TableFabricPiece;

        /// <summary>
        /// The main point is the key built from the text by new Key16(string); the text is not
        /// looked up in any table.
        /// </summary>
        internal static Key16 GetShapeMainPoint(string text) => new Key16(text);
    }

    /// <summary>
    /// The shape information the template 137 reads: a shape's marks for grading are its mark
    /// table, a size's generic size the restriction it keeps.
    /// </summary>
    internal static class TelrozoShapeInfo
    {
        internal static ITableRefShapeMark GetShapeMarksForGrading(ISingleShape shape) => shape.TableShapeMark;

        /// <summary>
        /// Returns what SetGenericSize stored under GenericSize, typed as object; a caller unboxes
        /// it to IdOrKeyRestriction.
        /// </summary>
        internal static object GetGenericSize(IShapeSize size) => TemplatePropertyBag.Get(size, "GenericSize");

        internal static void SetGenericSize(IShapeSize size, PatternData.IdOrKeyRestriction restriction) => size.SetS("GenericSize", restriction);
    }

    /// <summary>
    /// A name given as a text or an id (the template 137's): the text, kept as given.
    /// </summary>
    internal readonly struct UnionStringOrId
    {
        /// <summary>
        /// Construction from text goes only through the explicit string conversion.
        /// default(UnionStringOrId) has a null Text, so converting it back to string yields null.
        /// </summary>
        private UnionStringOrId(string text)
        {
            Text = text;
        }

        internal string Text { get; }

        public static explicit operator UnionStringOrId(string text) => new UnionStringOrId(text);

        /// <summary>
        /// Converting back to string is implicit, so the value can be passed wherever a string is
        /// expected.
        /// </summary>
        public static implicit operator string(UnionStringOrId value) => value.Text;
    }
}

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// The restrictions the template 137 gives its shape and items: a text taken as the key it
    /// names, and the shape's label restriction kept in the property bag.
    /// </summary>
    internal static class PatternDataExtensions
    {
        internal static IdOrKeyRestriction AsIdOrKeyRestriction(string text) => new IdOrKeyRestriction(new Key16(text));

        /// <summary>
        /// From this namespace, Templates resolves to Lanvemex.Components.Data.Templates, and the
        /// restriction is boxed into the shape data's property bag under LabelRestriction.
        /// </summary>
        internal static void SetLabelRestriction(Shape.IShapeData shapeData, IdOrKeyRestriction restriction) => Templates.TemplatePropertyBag.SetS(shapeData, "LabelRestriction", restriction);
    }

    /// <summary>
    /// A key restriction (the template 137's): its key, given as a key or as an id of that number.
    /// </summary>
    internal readonly struct IdOrKeyRestriction : IEquatable<IdOrKeyRestriction>
    {
        internal IdOrKeyRestriction(Key16 key)
        {
            Key = key;
        }

        internal Key16 Key { get; }

        /// <summary>
        /// Equality and the hash code use only Key, so two restrictions with equal keys are
        /// interchangeable as dictionary keys or in comparisons.
        /// </summary>
        public bool Equals(IdOrKeyRestriction other) => Key == other.Key;

        public override bool Equals(object obj) => obj is IdOrKeyRestriction other && Equals(other);

        public override int GetHashCode() => Key.GetHashCode();

        public static implicit operator Key16(IdOrKeyRestriction restriction) => restriction.Key;

        /// <summary>
        /// The conversion to UnionKeyOrId goes through Key16's conversion to ushort and builds the
        /// union from that number.
        /// </summary>
        public static implicit operator UnionKeyOrId(IdOrKeyRestriction restriction) => new UnionKeyOrId((ushort)restriction.Key);
    }
}
