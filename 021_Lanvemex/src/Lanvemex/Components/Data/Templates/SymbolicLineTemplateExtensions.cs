using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 27 writes its tables and its auxiliary shapes: a dimensioning's
    /// size and concrete data are its entries (created, then added), a grading point's dependency
    /// of a kind on an axis is created for it (the caller adds it), a fabric piece's protection rows
    /// its own; an auxiliary size made under a number is a size named by it, a single shape made
    /// under a number a shape of that size keyed by it; an element's line reference is its shape's
    /// line table and a shape's mark reference (primary or supplementary) its mark table, whose
    /// lines and marks are created and added; the metric point references go to the property bag.
    /// </summary>
    internal static class SymbolicLineTemplateExtensions
    {
        internal static ISizeSpecificMeasurementOrFormulaData CreateMeasurementOrFormulaData(this ITableItemRefMeasurementOrFormulaBase item) =>
            item.CreateSizeSpecificMeasurementOrFormulaData();

        internal static void SetSourceOfMeasurementOrFormula(this ITableItemRefFormula item, UsedMeasurementOrFormulaReference[] references) =>
            item.UsedMeasurementOrFormula = references;

        internal static ISizeSpecificDimensioningData CreateSizeData(this ITableItemRefDimensioning item) => item.CreateSizeSpecificDimensioningData();

        internal static void SetSizeData(this ITableItemRefDimensioning item, ISizeSpecificDimensioningData data) => item.AddSizeSpecificDimensioningData(data);

        internal static void SetConcreteData(this ITableItemRefDimensioning item, IConcreteDimensioningData data) => item.AddConcreteDimensioningData(data);

        internal static IGradingPointDependencyRef CreateGradingPointDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind,
            GradingPointDependencyOrientation orientation)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            return dependency;
        }

        internal static IProtectionRowsRef GetProtectionRowsRef(this ITableItemRefFabricPiece item, bool top) => item.ProtectionRowsRef;

        internal static IShapeSize CreateShapeSize(this IShapeData shapeData, int number) => shapeData.CreateShapeSize(number.ToString());

        internal static ISingleShape CreateSingleShape(this IShapeData shapeData, IShapeSize size, int key)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.MetaData.Key = new Key16(key);
            return shape;
        }

        internal static void SetReferencesOfMetricPoints(this IShapeElement element, int first, int last, int count)
        {
            var references = TemplatePropertyBag.Get(element, "ReferencesOfMetricPoints") as List<int[]> ?? new List<int[]>();
            references.Add(new[] { first, last, count });
            element.SetS("ReferencesOfMetricPoints", references);
        }

        internal static ITableItemRefShapeLine CreateLine(this ITableRefShapeLine table) => table.CreateItem();

        internal static bool AddLine(this ITableRefShapeLine table, ITableItemRefShapeLine line) => table.Add(line);

        internal static ITableRefShapeMark GetMarkReference(this ISingleShape shape, ShapePrimaryOrSupplementaryLineType type) => shape.TableShapeMark;

        internal static ITableItemRefShapeMark CreateMark(this ITableRefShapeMark table) => table.CreateItem();

        internal static bool AddMark(this ITableRefShapeMark table, ITableItemRefShapeMark mark) => table.Add(mark);
    }

    /// <summary>
    /// The units the template 27 gives its limits and names in: a millimetre and an inch
    /// counted in tenths of a millimetre, as their names say.
    /// </summary>
    internal static class ShapeUnit
    {
        internal static readonly Key16 MillimeterAsTenthOfMillimeter = new Key16(10);
        internal static readonly Key16 InchAsTenthOfMillimeter = new Key16(254);
    }

    /// <summary>
    /// How a size entry's table change limits enlarge it (the template 27's, its one member).
    /// </summary>
    public enum DimensioningTableChangeLimits
    {
        EnlargeByTableValue
    }

    /// <summary>
    /// A shape's primary or supplementary line (the template 27's, given only as numbers).
    /// </summary>
    public enum ShapePrimaryOrSupplementaryLineType
    {
    }

    /// <summary>
    /// The graphical object of a mark's content (the template 27's, its two members).
    /// </summary>
    public enum KeyOfMarkContent
    {
        PointErrorSmallCross2,
        PointErrorSmallCross
    }

    /// <summary>
    /// How a single shape hands on its changes (the template 27's): its two flags and input type,
    /// kept as given.
    /// </summary>
    public sealed class SingleShapeTransmissionChanges
    {
        public SingleShapeTransmissionChanges(bool first, bool second, ShapeInputType inputType)
        {
            First = first;
            Second = second;
            InputType = inputType;
        }

        public bool First { get; }

        public bool Second { get; }

        public ShapeInputType InputType { get; }
    }

    /// <summary>
    /// The converter the template 27 reads a mark's optional number with: the text as a short.
    /// </summary>
    internal sealed class Converter
    {
        internal short ConvertStringToShort(string text) => short.Parse(text);
    }
}
