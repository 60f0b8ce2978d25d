using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the point and rectangle template (setter 7) writes its tables and shapes:
    /// the size rule is the grading's selected size and a size's own rule its id; a table's
    /// <c>AddTableItem...()</c> creates an item and <c>AddTableItem...(item)</c>/<c>Replace...</c>
    /// add it; a dimensioning's basic data is its size entry; a shape's type is its key; an
    /// element's connectors are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>); a shape's text key
    /// and formula id and a line's connection borders, angles, type number, texts, formula symbol
    /// and offset go to the property bag.
    /// </summary>
    internal static class PointShapeTemplateExtensions
    {
        internal static void SetSizeRuleGuid(this IShapeData shapeData, Guid sizeRule) => shapeData.Grading.SelectedShapeSizeId = sizeRule;

        internal static ITableItemRefDimensioning AddTableItemDimensioning(this ITableRefDimensioning table) => table.CreateItem();

        internal static bool ReplaceTableItemDimensioning(this ITableRefDimensioning table, ITableItemRefDimensioning item) => table.Add(item);

        internal static void ReplaceBasicDimensioningData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) =>
            item.AddSizeSpecificDimensioningData(data);

        internal static ITableItemRefGradingPoint AddTableItemGradingPoint(this ITableRefGradingPoint table) => table.CreateItem();

        internal static bool AddTableItemGradingPoint(this ITableRefGradingPoint table, ITableItemRefGradingPoint item) => table.Add(item);

        internal static ITableItemRefShapeLine AddTableItemShapeLine(this ITableRefShapeLine table) => table.CreateItem();

        internal static bool AddTableItemShapeLine(this ITableRefShapeLine table, ITableItemRefShapeLine item) => table.Add(item);

        internal static Guid GetSizeRuleGuid(this IShapeSize size) => size.Id;

        internal static void SetSizeRuleGuid(this IShapeSize size, Guid sizeRule) => size.Id = sizeRule;

        internal static IShapeSize NewShapeSize(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static Key16 GetShapeType(this ISingleShape shape) => shape.MetaData.Key;

        internal static void SetTextKey(this ISingleShape shape, string key, string value) => shape.SetS("TextKey", Tuple.Create(key, value));

        internal static void SetFormulaId(this ISingleShape shape, string formulaId) => shape.SetS("FormulaId", formulaId);

        internal static void AddConnector(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        /// <summary>
        /// Takes the key out of the element's key list; the sub shape and flag it is removed with
        /// are kept beside it.
        /// </summary>
        internal static void RemoveConnector(this IShapeElement element, Key16 key, Key16 subshape, bool value)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            keys.Remove(key);
            element.SetS("ShapeElementInternalData", keys);
            element.SetS("RemovedConnector", Tuple.Create(key, subshape, value));
        }

        internal static void SetConnectionLowerBorder(this ITableItemRefShapeLine line, uint value) => line.SetS("ConnectionLowerBorder", value);

        internal static void SetConnectionUpperBorder(this ITableItemRefShapeLine line, uint value) => line.SetS("ConnectionUpperBorder", value);

        internal static void SetTypeNumber(this ITableItemRefShapeLine line, ushort value) => line.SetS("TypeNumber", value);

        internal static void SetVAngleStart(this ITableItemRefShapeLine line, uint value) => line.SetS("VAngleStart", value);

        internal static void SetVAngleEnd(this ITableItemRefShapeLine line, uint value) => line.SetS("VAngleEnd", value);

        internal static void SetHAngle(this ITableItemRefShapeLine line, uint value) => line.SetS("HAngle", value);

        internal static void SetHAngleFlip(this ITableItemRefShapeLine line, uint value) => line.SetS("HAngleFlip", value);

        internal static void SetFormulaSymbol(this ITableItemRefShapeLine line, string value) => line.SetS("FormulaSymbol", value);

        internal static void SetPointText(this ITableItemRefShapeLine line, string value) => line.SetS("PointText", value);

        internal static void SetOffsetXY(this ITableItemRefShapeLine line, System.Windows.Point value) => line.SetS("OffsetXY", value);
    }
}
