using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the outline template (setter 33) writes its shapes: a shape's origin goes
    /// to the property bag; an element's point keys are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>), a key inserted goes
    /// before its anchor (<see cref="GradeClassTemplateExtensions.Insert"/>).
    /// </summary>
    internal static class OutlineTemplateExtensions
    {
        internal static void SetOrigin(this ISingleShape shape, int x, int y) => shape.SetS("Origin", Tuple.Create(x, y));

        internal static void AddPointKey(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void InsertPointKey(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) =>
            element.Insert(key, anchor, addIfMissing);
    }

    /// <summary>
    /// The notch a template (setter 33) gives a line: the count of its notches; keeps what is set.
    /// </summary>
    public sealed class ShapeLineNotch
    {
        public int Count { get; set; }
    }
}
