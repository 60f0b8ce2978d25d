using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 139 writes its rows and shapes: a dimensioning's
    /// <c>SetData</c> adds its size entry (once) and its concrete entry; a grading point's
    /// <c>CreateRef()</c> creates a dependency on another grading point; the lines, marks and
    /// elements it gives its shape data go to the shape's first single shape (a new one where it
    /// has none).
    /// </summary>
    internal static class BustTemplateExtensions
    {
        internal static void SetData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data)
        {
            if (!item.SizeSpecificDimensioningDataCollection.Contains(data))
            {
                item.AddSizeSpecificDimensioningData(data);
            }
        }

        internal static void SetData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data, IConcreteDimensioningData concreteData)
        {
            item.SetData(data);
            item.AddConcreteDimensioningData(concreteData);
        }

        internal static IGradingPointDependencyRef CreateRef(this ITableItemRefGradingPoint item) =>
            item.CreateDependency(GradingPointDependendyKind.GradingPointDependency);

        internal static ITableItemRefShapeLine CreateLineShapeData(this IShapeData shapeData) => FirstSingleShape(shapeData).TableShapeLine.CreateItem();

        internal static void AddLine(this IShapeData shapeData, ITableItemRefShapeLine line) => FirstSingleShape(shapeData).TableShapeLine.Add(line);

        internal static ITableItemRefShapeMark CreateMarkShapeData(this IShapeData shapeData) => FirstSingleShape(shapeData).TableShapeMark.CreateItem();

        internal static void AddMark(this IShapeData shapeData, ITableItemRefShapeMark mark) => FirstSingleShape(shapeData).TableShapeMark.Add(mark);

        internal static void AddShapeElement(this IShapeData shapeData, IShapeElement element) => FirstSingleShape(shapeData).AddShapeElement(element);

        private static ISingleShape FirstSingleShape(IShapeData shapeData) =>
            shapeData.GetSingleShapesOfAllGroups().FirstOrDefault() ?? shapeData.CreateSingleShape();
    }

    /// <summary>How a dimensioning's size entry is generated (the template 139's).</summary>
    public enum GenerationFlags
    {
        CreateWithSetInput = 0
    }

    /// <summary>How a dimensioning measures between its points (the template 139's).</summary>
    public enum BetweenPointKind
    {
        NormalValue = 0,
        Fraction = 1
    }

    /// <summary>The kind of an angle dimensioning (the template 139's).</summary>
    public enum AngleKind
    {
        NormalValue = 0,
        Degree = 1
    }

    /// <summary>How a line is transformed at an edge (the template 139's).</summary>
    public enum TransformLineAction
    {
        Size = 0
    }

    /// <summary>How a length is restricted (the template 139's).</summary>
    public enum LengthRestriction
    {
        Shorten = 0
    }
}
