/*
 * Maps each step of the grading template onto the shape data's Grading tables and the items they
 * create. A typical path fetches a table, makes an item with a GetNew… method, fills the item's
 * members or bag entries, then creates a size entry, sets its size id and value, and attaches it
 * with Add. Values with a real member are assigned directly. The rest go through SetS, some under
 * keys built from an int. Tolerances arrive as text and are parsed with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The getter and setter forms in which the grading template (setter 28,
    /// <c>TelrozoTemplates.Grading.cs</c>) writes a shape's formulas, dimensionings, grading points,
    /// size and shape lines: each hands on to the tables', the items' and the shape's own members;
    /// a text key given to a new item is its identifier (its size's name); the name ids, category
    /// and reference settings the items hold nowhere are kept in the item's property bag
    /// (<see cref="TemplatePropertyBag"/>).
    /// </summary>
    internal static class GradingTemplateExtensions
    {
        /// <summary>
        /// The three table getters read shapeData.Grading on each call; nothing is cached.
        /// </summary>
        internal static ITableRefFormula GetTableRefFormula(this IShapeData shapeData) => shapeData.Grading.TableFormula;

        internal static ITableRefDimensioning GetTableRefDimensioning(this IShapeData shapeData) => shapeData.Grading.TableDimensioning;

        internal static ITableRefGradingPoint GetTableRefGradingPoint(this IShapeData shapeData) => shapeData.Grading.TableGradingPoint;

        internal static IEnumerable<IShapeSize> GetShapeSizes(this IShapeData shapeData) => shapeData.ShapeSizes;

        /// <summary>
        /// The key becomes the size's Name, which GetKey reads back, so the same string comes back
        /// out.
        /// </summary>
        internal static IShapeSize GetNewShapeSize(this IShapeData shapeData, string key) => shapeData.CreateShapeSize(key);

        internal static ISingleShape GetNewShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        // Formulas and their size entries.

        internal static ITableItemRefFormula GetNewTableItemRefFormula(this ITableRefFormula table, string key)
        {
            // The formula, dimensioning and grading point item makers all set Identifier to the
            // key. The shape line maker below stores its key in the bag instead.
            var item = table.CreateItem();
            item.Identifier = key;
            return item;
        }

        /// <summary>
        /// SetCategoryKey is overloaded by its receiver. On table items it sets ShapeTypeControlId,
        /// on size entries it sets ShapeSizeId, and on an IShapeSize it sets Id.
        /// </summary>
        internal static void SetCategoryKey(this ITableItemRefMeasurementOrFormulaBase item, Guid key) => item.ShapeTypeControlId = key;

        /// <summary>
        /// Because of params, a call with no references assigns an empty array, while an explicit
        /// null argument assigns null.
        /// </summary>
        internal static void SetUsedMeasurementOrFormulaReferences(this ITableItemRefFormula item, params UsedMeasurementOrFormulaReference[] references) => item.UsedMeasurementOrFormula = references;

        /// <summary>
        /// SetNameID extends IDataContractRef, so it works on any data contract, not only on table
        /// items.
        /// </summary>
        internal static void SetNameID(this IDataContractRef item, int nameId) => item.SetS("NameID", nameId);

        /// <summary>
        /// On formula and measurement items, the name goes to Description. The shape line SetName
        /// below instead stores an int name id in the bag.
        /// </summary>
        internal static void SetName(this ITableItemRefMeasurementOrFormulaBase item, string name) => item.Description = name;

        internal static ISizeSpecificMeasurementOrFormulaData GetNewSizeSpecificMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item) => item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void SetCategoryKey(this ISizeSpecificMeasurementOrFormulaData data, Guid sizeId) => data.ShapeSizeId = sizeId;

        /// <summary>
        /// SetSize stores the value in LengthInCm exactly as given, with no unit conversion.
        /// </summary>
        internal static void SetSize(this ISizeSpecificMeasurementOrFormulaData data, double value) => data.LengthInCm = value;

        internal static void Add(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data) => item.AddSizeSpecificMeasurementOrFormulaData(data);

        // Dimensionings, their size entries and ranges.

        internal static ITableItemRefDimensioning GetNewTableItemRefDimensioning(this ITableRefDimensioning table, string key)
        {
            var item = table.CreateItem();
            item.Identifier = key;
            return item;
        }

        internal static void SetCategoryKey(this ITableItemRefDimensioning item, Guid key) => item.ShapeTypeControlId = key;

        /// <summary>
        /// The range settings below (maximum flag, level of detail, key type) are bag entries, not
        /// members.
        /// </summary>
        internal static void SetUsesAsMaximumValue(this ITableItemRefDimensioning item, bool value) => item.SetS("UsesAsMaximumValue", value);

        internal static void SetLevelOfDetail(this ITableItemRefDimensioning item, int value) => item.SetS("LevelOfDetail", value);

        internal static void SetKeyType(this ITableItemRefDimensioning item, int value) => item.SetS("KeyType", value);

        internal static ISizeSpecificDimensioningData GetNewDimensioningSizeSpecificData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static IConcreteDimensioningData GetNewConcreteDimensioningData(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static void SetCategoryKey(this ISizeSpecificDimensioningData data, Guid sizeId) => data.ShapeSizeId = sizeId;

        internal static void SetRefinementType(this ISizeSpecificDimensioningData data, string value) => data.SetS("RefinementType", value);

        /// <summary>
        /// RefinementType is stored as a string and SizeOffset as an int, both in the size entry's
        /// bag.
        /// </summary>
        internal static void SetSizeOffset(this ISizeSpecificDimensioningData data, int value) => data.SetS("SizeOffset", value);

        internal static void SetMinValueNameId(this IConcreteDimensioningData data, int nameId) => data.SetS("MinValueNameId", nameId);

        internal static void SetMaxValueNameId(this IConcreteDimensioningData data, int nameId) => data.SetS("MaxValueNameId", nameId);

        /// <summary>
        /// The range's decrease and increase: its lower and upper tolerance, given as text.
        /// </summary>
        internal static void SetDecreaseByValue(this IConcreteDimensioningData data, string value) => data.ToleranceMinus = double.Parse(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Both tolerances are parsed with double.Parse and the invariant culture, so "1.5" gives
        /// 1.5 on any machine. A comma counts as a thousands separator, so "1,5" gives 15. Null
        /// throws ArgumentNullException, and text such as "" or "abc" throws FormatException.
        /// </summary>
        internal static void SetIncreaseByValue(this IConcreteDimensioningData data, string value) => data.TolerancePlus = double.Parse(value, CultureInfo.InvariantCulture);

        // Grading points and their dependencies.

        internal static ITableItemRefGradingPoint GetNewTableItemRefGradingPoint(this ITableRefGradingPoint table, string key)
        {
            var item = table.CreateItem();
            item.Identifier = key;
            return item;
        }

        internal static void SetCategoryKey(this ITableItemRefGradingPoint item, Guid key) => item.ShapeTypeControlId = key;

        internal static IGradingPointDependencyRef GetNewGradingPointDependencyRef(this ITableItemRefGradingPoint item, string group, GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation)
        {
            // The dependency is created with its orientation and its group (kept in the bag) but
            // is not attached. The Add overload below does that through AddDependency.
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            dependency.SetS("Group", group);
            return dependency;
        }

        internal static void SetTableValueDimRefNameId(this IGradingPointDependencyRef dependency, int nameId) => dependency.SetS("TableValueDimRefNameId", nameId);

        internal static void Add(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        /// <summary>
        /// DependsOnNameID is stored as a string, unlike the int name ids elsewhere in this class.
        /// </summary>
        internal static void SetDependsOnNameID(this ITableItemRefGradingPoint item, string value) => item.SetS("DependsOnNameID", value);

        // The shape size, the single shape, its element and its shape lines.

        internal static string GetKey(this IShapeSize size) => size.Name;

        /// <summary>
        /// IsMirrored goes only to the bag, while the size's Id is a real member set by
        /// SetCategoryKey.
        /// </summary>
        internal static void SetIsMirrored(this IShapeSize size, bool value) => size.SetS("IsMirrored", value);

        internal static void SetCategoryKey(this IShapeSize size, Guid id) => size.Id = id;

        internal static IEnumerable<ISingleShape> GetShapes(this IShapeSize size) => size.SingleShapes;

        internal static IShapeElement GetShapeElement(this ISingleShape shape) => shape.BaseShapeElement;

        /// <summary>
        /// GetShapeRef and GetShapeElement return the same BaseShapeElement.
        /// </summary>
        internal static IShapeElement GetShapeRef(this ISingleShape shape) => shape.BaseShapeElement;

        internal static ITableRefShapeLine GetShapeElementLineRef(this ISingleShape shape) => shape.TableShapeLine;

        /// <summary>
        /// The two ints are kept as one Tuple under "ShapeColorProperty".
        /// </summary>
        internal static void SetShapeColorProperty(this ISingleShape shape, int first, int second) => shape.SetS("ShapeColorProperty", Tuple.Create(first, second));

        internal static void SetShapeInputType(this ISingleShape shape, ShapeInputType inputType) => shape.ShapeInputType = inputType;

        internal static void SetShapeTemplateNameID(this ISingleShape shape, int nameId) => shape.SetS("ShapeTemplateNameID", nameId);

        internal static Key16 GetShapeTypeKey(this IShapeElement element) => element.Key;

        internal static void SetMirrorType(this IShapeElement element, ShapeMirrorType mirrorType) => element.MirrorType = mirrorType;

        /// <summary>
        /// The int appears in both the bag key and the value, so key 4 stores 4 under
        /// "CategoryKey4" and different keys give separate entries.
        /// </summary>
        internal static void AddCategoryKey(this IShapeElement element, int key) => element.SetS("CategoryKey" + key, key);

        internal static IEnumerable<Key16> GetKeyRefs(this IShapeElement element) => element.ShapeLineKeys;

        /// <summary>
        /// The key is built the same way, so 2 stores keyRef under "KeyRef2".
        /// </summary>
        internal static void SetKeyRef(this IShapeElement element, int key, Key16 keyRef) => element.SetS("KeyRef" + key, keyRef);

        internal static ITableItemRefShapeLine GetNewTableItemRefShapeLine(this ITableRefShapeLine table, string key)
        {
            var line = table.CreateItem();
            // A new shape line's key goes to the bag under "Key" and not to an Identifier member.
            line.SetS("Key", key);
            return line;
        }

        /// <summary>
        /// The curve type, main line type and location go to the line's own main-line members; the
        /// rest below go to the bag.
        /// </summary>
        internal static void SetCurveType(this ITableItemRefShapeLine line, ShapeCurveType curveType) => line.ShapeCurveTypeForMainLine = curveType;

        internal static void SetMainLineType(this ITableItemRefShapeLine line, ShapeMainLineType mainLineType) => line.ShapeMainLineType = mainLineType;

        internal static void SetLineLocation(this ITableItemRefShapeLine line, LineLocation location) => line.LineLocationForMainLine = location;

        /// <summary>
        /// The name is an int id stored under "Name" and does not change any text member of the
        /// line.
        /// </summary>
        internal static void SetName(this ITableItemRefShapeLine line, int nameId) => line.SetS("Name", nameId);

        /// <summary>
        /// The line's absolute value formula settings, which the line keeps itself.
        /// </summary>
        internal static ITableItemRefShapeLine SetAbsoluteValueFormulaData(this ITableItemRefShapeLine line) => line;

        /// <summary>
        /// The offsets, extra length and head value are stored as doubles, while the head and tail
        /// formula references are ints, all in the line's bag.
        /// </summary>
        internal static void SetEndOffsetAbsoluteValue(this ITableItemRefShapeLine line, double value) => line.SetS("EndOffsetAbsoluteValue", value);

        internal static void SetStartOffsetAbsoluteValue(this ITableItemRefShapeLine line, double value) => line.SetS("StartOffsetAbsoluteValue", value);

        internal static void SetExtraLength(this ITableItemRefShapeLine line, double value) => line.SetS("ExtraLength", value);

        internal static void SetExtraLengthToHeadFormulaReference(this ITableItemRefShapeLine line, int value) => line.SetS("ExtraLengthToHeadFormulaReference", value);

        internal static void SetExtraLengthToTailFormulaReference(this ITableItemRefShapeLine line, int value) => line.SetS("ExtraLengthToTailFormulaReference", value);

        internal static void SetHeadAbsoluteValue(this ITableItemRefShapeLine line, double value) => line.SetS("HeadAbsoluteValue", value);

        /// <summary>
        /// The head and tail formula permissions are separate bools, so setting one leaves the
        /// other unchanged.
        /// </summary>
        internal static void SetAllowHeadAsFormula(this ITableItemRefShapeLine line, bool value) => line.SetS("AllowHeadAsFormula", value);

        internal static void SetAllowTailAsFormula(this ITableItemRefShapeLine line, bool value) => line.SetS("AllowTailAsFormula", value);

        internal static void SetDefaultValueChangeableByUser(this ITableItemRefShapeLine line, double value) => line.SetS("DefaultValueChangeableByUser", value);

        /// <summary>
        /// The reference origin key is text and the reference-only flag is a bool, both kept in the
        /// bag.
        /// </summary>
        internal static void SetReferenceOriginKey(this ITableItemRefShapeLine line, string value) => line.SetS("ReferenceOriginKey", value);

        internal static void SetIsUseReferenceOnly(this ITableItemRefShapeLine line, bool value) => line.SetS("IsUseReferenceOnly", value);
    }
}
