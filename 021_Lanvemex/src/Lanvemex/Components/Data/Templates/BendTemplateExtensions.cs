using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 117 writes its bend shapes: a dimensioning's
    /// <c>AddDimensioningData</c> adds its concrete data; a grading point's
    /// <c>GradingPointDependendyRef(kind)</c> creates a dependency that
    /// <c>AddGradingPointDependendyRef</c> adds; a shape's identifier is its key (the width it is
    /// given goes to the property bag); an element's relative ids are its ordered key list; a line's
    /// pen style is kept on the line (<see cref="ShapeLinePenStyle"/>).
    /// </summary>
    internal static class BendTemplateExtensions
    {
        private static readonly ConditionalWeakTable<ITableItemRefShapeLine, ShapeLinePenStyle> penStyles =
            new ConditionalWeakTable<ITableItemRefShapeLine, ShapeLinePenStyle>();

        internal static void AddDimensioningData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static IGradingPointDependencyRef GradingPointDependendyRef(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void AddGradingPointDependendyRef(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency) => item.AddDependency(dependency);

        internal static void SetIdentifier(this ISingleShape shape, int key, int width)
        {
            shape.MetaData.Key = new Key16(key);
            shape.SetS("IdentifierWidth", width);
        }

        internal static void AddRelativeId(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static void CreateRelativeDim(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static ShapeLinePenStyle PenStyleAndLineCap(this ITableItemRefShapeLine line) => penStyles.GetOrCreateValue(line);
    }

    /// <summary>
    /// The pen style and line cap of a shape line (the template 117's <c>PenStyleAndLineCap()</c>):
    /// the pen's width; keeps what is set.
    /// </summary>
    internal sealed class ShapeLinePenStyle
    {
        public int Width { get; set; }
    }
}
