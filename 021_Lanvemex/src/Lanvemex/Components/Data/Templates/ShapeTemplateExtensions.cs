using System;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the parametric templates (101 to 103, 114) make a shape's size, its single
    /// shape and its input lines, handed on to the shape's own members; the area labels and protect
    /// line references, which the shape holds nowhere, are kept in the property bag
    /// (<see cref="TemplatePropertyBag"/>).
    /// </summary>
    internal static class ShapeTemplateExtensions
    {
        /// <summary>
        /// Creates the shape's size of the given name, base flag and id.
        /// </summary>
        internal static IShapeSize CreateShapeSize(this IShapeData shapeData, string name, bool isBase, Guid id)
        {
            var size = shapeData.CreateShapeSize(name);
            size.IsBase = isBase;
            size.Id = id;
            return size;
        }

        /// <summary>
        /// Creates a single shape with its base element, named by its code, at the given key (its
        /// index, which the templates look for before they create it).
        /// </summary>
        internal static ISingleShape CreateShape(this IShapeData shapeData, int code, int key)
        {
            var shape = shapeData.CreateSingleShape();
            shape.Index = key;
            shape.MetaData.Name = code.ToString();
            shape.BaseShapeElement = shape.CreateBaseShapeElement();
            return shape;
        }

        internal static ISingleInputLine CreateInputLine(this IShapeData shapeData) => shapeData.DesignViewModel.CreateInputLine();

        internal static void SetAreaLabels(this ISingleShape shape, int first, int last) => shape.SetS("AreaLabels", Tuple.Create(first, last));

        internal static void AddProtectLineRef(this IShapeElement element, int lineKey, int value) => element.SetS("ProtectLineRef" + lineKey, value);
    }
}
