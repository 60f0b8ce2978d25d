using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 73 writes its tables and size field shapes: a table's
    /// <c>New()</c> creates an item, an item's <c>New()</c>/<c>SetMeasurementOrFormulaData</c> and a
    /// dimensioning's <c>NewSizeSpecificData</c>/<c>SetSizeSpecificData</c> create and add its size
    /// entries (<c>NewSizeSpecificData</c> the pleat template's), a grading point's <c>New(kind)</c> a
    /// dependency it creates, a fabric piece's new protection rows its own; a new shape is a single shape of the
    /// size whose base element is ensured, an element's dependencies its key list (an updated one
    /// replaced in place).
    /// </summary>
    internal static class SizeFieldTemplateExtensions
    {
        internal static T New<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static ISizeSpecificMeasurementOrFormulaData New(this ITableItemRefMeasurementOrFormulaBase item) => item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void SetMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item, ISizeSpecificMeasurementOrFormulaData data) =>
            item.AddSizeSpecificMeasurementOrFormulaData(data);

        internal static void SetSizeSpecificData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static IGradingPointDependencyRef New(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void SetPosition(this ISingleShape shape, int x, int y) => shape.SetS("Position", new Position<int>(x, y));

        internal static IProtectionRowsRef NewProtectionRows(this ITableItemRefFabricPiece item) => item.ProtectionRowsRef;

        internal static ISingleShape NewShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void EnsureShapeElement(this ISingleShape shape)
        {
            if (shape.BaseShapeElement == null)
            {
                shape.CreateBaseShapeElement();
            }
        }

        internal static void CreateNewDependency(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static IEnumerable<Key16> GetDependencies(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void UpdateDependencyReference(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);
    }

    /// <summary>
    /// The string pool as the template 73 names it: the string at a byte offset of the hidden
    /// string pool (<see cref="A.HUJ"/>).
    /// </summary>
    internal static class StringPool
    {
        internal static string Get(int offset) => A.HUJ.J(offset);
    }

    /// <summary>
    /// A size key written as text (the template 73's): the size id it names.
    /// </summary>
    internal static class SizeKey
    {
        internal static Guid Parse(string text) => Guid.Parse(text);
    }

    /// <summary>
    /// A line style key and a text key written as text (the template 73's): the key the text
    /// names.
    /// </summary>
    internal static class LineStyleKey
    {
        internal static Key16 Parse(string text) => Key16.Parse(text);
    }

    internal static class TextKey
    {
        internal static Key16 Parse(string text) => Key16.Parse(text);
    }

    /// <summary>
    /// A line's seam (the template 73's): its width, corner type and offset, each kept as set.
    /// </summary>
    public sealed class LineSeam
    {
        public int Width { get; set; }

        public int CornerType { get; set; }

        public int Offset { get; set; }
    }
}
