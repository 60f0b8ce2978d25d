using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the body feature template (setter 80) and setter 6 write their shapes: a
    /// shape's curve constraints and default values, an element's function entries and flags and a
    /// line's dependency and points go to the property bag; an element's proportional points and
    /// indent markings are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>), a point added or
    /// linked to it goes before its anchor (<see cref="GradeClassTemplateExtensions.Insert"/>); a
    /// row set back on its table (<c>SetRecord</c>) is added to it, a shape added to a size is a
    /// single shape of it.
    /// </summary>
    internal static class BodyFeatureTemplateExtensions
    {
        internal static void SetConstraintsOfTwoPoint2DCurve(this ISingleShape shape, int first, int second) =>
            shape.SetS("ConstraintsOfTwoPoint2DCurve", Tuple.Create(first, second));

        internal static void AddFcn(this IShapeElement element, int fcn)
        {
            var entries = TemplatePropertyBag.Get(element, "Fcn") as List<int> ?? new List<int>();
            entries.Add(fcn);
            element.SetS("Fcn", entries);
        }

        internal static IEnumerable<Key16> Get3DProportionalPoints(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void Add3DProportionalPointToLinesTable(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) =>
            element.Insert(key, anchor, addIfMissing);

        internal static void DependOnShapeLine(this ITableItemRefShapeLine line, int shapeLine) => line.SetS("DependOnShapeLine", shapeLine);

        internal static void NewPoints(this ITableItemRefShapeLine line, AxisReference start, AxisReference end) =>
            line.SetS("Points", Tuple.Create(start, end));

        internal static bool SetRecord<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static ISingleShape AddShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static void CreateDefaultValues(this ISingleShape shape, int first, int second) =>
            shape.SetS("DefaultValues", Tuple.Create(first, second));

        internal static void AddFlag(this IShapeElement element, Key16 flag)
        {
            var flags = TemplatePropertyBag.Get(element, "Flags") as List<Key16> ?? new List<Key16>();
            flags.Add(flag);
            element.SetS("Flags", flags);
        }

        internal static void LinkIndentMarking(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) =>
            element.Insert(key, anchor, addIfMissing);
    }
}
