using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the outline templates (setters 33 and 119) write their shapes: a shape's
    /// origin and layout position go to the property bag; an element's point keys are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>), a key inserted goes
    /// before its anchor (<see cref="GradeClassTemplateExtensions.Insert"/>).
    /// </summary>
    internal static class OutlineTemplateExtensions
    {
        internal static void SetOrigin(this ISingleShape shape, int x, int y) => shape.SetS("Origin", Tuple.Create(x, y));

        internal static void AddPointKey(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void InsertPointKey(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) =>
            element.Insert(key, anchor, addIfMissing);

        internal static void ReplacePointKey(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static void SetLayoutPosition(this ISingleShape shape, int x, int y) => shape.SetS("LayoutPosition", Tuple.Create(x, y));
    }

    /// <summary>
    /// The notch a template (setter 33) gives a line: the count of its notches; keeps what is set.
    /// </summary>
    public sealed class ShapeLineNotch
    {
        public int Count { get; set; }
    }
}
