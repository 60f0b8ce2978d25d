using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the area outline template (setter 116) writes its shapes: a child element
    /// made from a shape element is an additional outline element of its single shape, a key added
    /// to an element goes to its ordered key list (<see cref="OutlineTemplateExtensions.AddPointKey"/>),
    /// and the lines an element's <c>AddTableItemRef()</c> creates and its <c>AddTableItemRef(line)</c>
    /// adds are its single shape's shape lines.
    /// </summary>
    internal static class OutlineAreaTemplateExtensions
    {
        internal static IShapeElement CreateShapeElement(this IShapeElement element) =>
            element.SingleShape.CreateAdditionalShapeElement(ShapeElementType.Outline);

        internal static void AddKey(this IShapeElement element, int key) => element.AddPointKey(new Key16(key));

        internal static ITableItemRefShapeLine AddTableItemRef(this IShapeElement element) => element.SingleShape.TableShapeLine.CreateItem();

        internal static bool AddTableItemRef(this IShapeElement element, ITableItemRefShapeLine line) => element.SingleShape.TableShapeLine.Add(line);

        /// <summary>
        /// Creates another line in the line's table.
        /// </summary>
        internal static ITableItemRefShapeLine CreateTableItemRef(this ITableItemRefShapeLine line) =>
            ((ITableRefShapeLine)line.Table).CreateItem();
    }
}
