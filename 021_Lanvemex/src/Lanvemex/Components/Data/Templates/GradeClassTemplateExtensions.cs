using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the templates 3 and 12 write a shape: a table's <c>Add()</c> creates an item that
    /// the template fills and then adds; the shapes it queries and creates by name are the shape's
    /// sizes, a shape created on a size is a single shape of that size, whose header key is the key
    /// of its first shape line (the line the template gives the key it looks for); an element's
    /// added and inserted geometry (mirror anchor) keys are its ordered key list. The shift, the
    /// anchor and the lines' note points, which no member holds, are kept in the property bag
    /// (<see cref="TemplatePropertyBag"/>).
    /// </summary>
    internal static class GradeClassTemplateExtensions
    {
        internal static T Add<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static IEnumerable<IShapeSize> QueryShapes(this IShapeData shapeData) => shapeData.ShapeSizes;

        internal static IShapeSize CreateShape(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static ISingleShape CreateShape(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static Key16 HeaderKey(this ISingleShape shape) =>
            shape.TableShapeLine == null ? default(Key16) : shape.TableShapeLine.Select(line => line.Key).FirstOrDefault();

        internal static void ShiftShape(this ISingleShape shape, int x, int y) => shape.SetS("ShiftShape", new[] { x, y });

        internal static void Add(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        /// <summary>
        /// Inserts the key before the anchor key; where the element holds no such key, the key is
        /// added when <paramref name="addIfMissing"/> is set.
        /// </summary>
        internal static void Insert(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            var index = keys.IndexOf(anchor);
            if (index >= 0)
            {
                keys.Insert(index, key);
            }
            else if (addIfMissing)
            {
                keys.Add(key);
            }

            element.SetS("ShapeElementInternalData", keys);
        }

        internal static void AddAnchor(this ISingleShape shape, int x, int y) => shape.SetS("Anchor", new[] { x, y });

        internal static void AddAnchor(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void AddAnchor(this IShapeElement element, Key16 key, Key16 anchor, bool addIfMissing) => element.Insert(key, anchor, addIfMissing);

        internal static int AsClass(this int value) => value;

        internal static void AddNoteListX(this ITableItemRefShapeLine line, Key16 key)
        {
            var keys = TemplatePropertyBag.Get(line, "NoteListX") as List<Key16> ?? new List<Key16>();
            keys.Add(key);
            line.SetS("NoteListX", keys);
        }
    }
}
