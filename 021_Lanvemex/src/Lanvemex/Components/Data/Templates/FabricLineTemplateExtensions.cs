using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the basic-data template 91 writes its shapes: a size's shape added under
    /// an identifier is a single shape of that size carrying it (its page kept beside it), a line or
    /// mark its table's <c>AddShapeLine()</c>/<c>AddShapeMark()</c> creates is added by
    /// <c>AddToTable</c>, a node inserted at another one goes into the element's line keys before or
    /// after it.
    /// </summary>
    internal static class FabricLineTemplateExtensions
    {
        internal static ISingleShape AddSingleShape(this IShapeSize size, IShapeData shapeData, string identifier, string page)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.Identifier = identifier;
            shape.SetS("PatternPageId", page);
            return shape;
        }

        internal static ITableItemRefShapeLine AddShapeLine(this ITableRefShapeLine table) => table.CreateItem();

        internal static bool AddToTable(this ITableRefShapeLine table, ITableItemRefShapeLine line) => table.Add(line);

        internal static ITableItemRefShapeMark AddShapeMark(this ITableRefShapeMark table) => table.CreateItem();

        internal static bool AddToTable(this ITableRefShapeMark table, ITableItemRefShapeMark mark) => table.Add(mark);

        internal static void InsertNode(this IShapeElement element, Key16 node, Key16 neighbour, bool before) =>
            element.AddShapeLines(new List<Key16> { node }, neighbour, before);
    }

    /// <summary>
    /// The steps the basic-data template 91 shares: the dimension lines and grading points of
    /// its extra data, which add nothing; a text by
    /// its number is read from the string pool.
    /// </summary>
    internal static class Extra
    {
        internal static void SetExtraDataB9102DimensionLines(IShapeData shapeData)
        {
        }

        internal static void SetExtraDataB9102GradingPoints(IShapeData shapeData)
        {
        }

        internal static string GetTextValue(int id) => A.HUJ.J(id);
    }

    /// <summary>
    /// The keys under which the basic-data template 91 keeps its meta data and finds its shapes and
    /// page: each key is its own name.
    /// </summary>
    internal static class Identifiers
    {
        internal const string BoundingRectangleBottomDimensionLine = "BoundingRectangleBottomDimensionLine";
        internal const string ShapeFabricPieceOuterLine = "ShapeFabricPieceOuterLine";
        internal const string ShapeFabricPieceInnerLine = "ShapeFabricPieceInnerLine";
        internal const string ShapeControlPointLines = "ShapeControlPointLines";
        internal const string PatternPageId = "PatternPageId";
    }

    /// <summary>
    /// The sides the basic-data template 91 places its lines on: the left and right halves.
    /// </summary>
    internal static class ShapeLocation
    {
        internal const LineLocation Left = LineLocation.LeftHalf;
        internal const LineLocation Right = LineLocation.RightHalf;
    }

    /// <summary>
    /// The line set of a line's scales (the basic-data template 91's, its one member).
    /// </summary>
    public enum ShapeLineSet
    {
        None
    }

    /// <summary>
    /// A shape's offset (the basic-data template 91's): its coordinates, kept as given.
    /// </summary>
    public sealed class Vector2D
    {
        public Vector2D(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; }

        public float Y { get; }
    }

    public sealed partial class TelrozoTemplateSetter91basicData
    {
        /// <summary>
        /// The default grading standard information the template sets first; it sets nothing.
        /// </summary>
        private static void DoSetDefaultGradingstandardInformation(IShapeData shapeData)
        {
        }
    }
}
