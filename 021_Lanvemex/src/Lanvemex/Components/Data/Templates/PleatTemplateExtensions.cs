using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the pleat template (setter 109) writes its tables and shapes: an item's
    /// <c>SizeSpecificData</c> is a size entry created and added to it, a dimensioning's
    /// <c>SetConcreteData</c> a value between two grading points added to it, a grading point's
    /// <c>AddGradingPointDependency(kind, orientation, parent)</c> a dependency on the parent point
    /// added to it (handed in again, it is added once), an element's tags its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>); an alternative
    /// pattern's id is the one the property bag holds under its name, and the values' calculation
    /// method, text rotation and terminator, a grading point's mark, a fabric piece's protection
    /// rows, a shape's order and group and an element's inherited mirror type go to the property
    /// bag.
    /// </summary>
    internal static class PleatTemplateExtensions
    {
        internal static ISizeSpecificMeasurementOrFormulaData NewSizeSpecificData(this ITableItemRefMeasurementOrFormulaBase item)
        {
            var data = item.CreateSizeSpecificMeasurementOrFormulaData();
            item.AddSizeSpecificMeasurementOrFormulaData(data);
            return data;
        }

        internal static ISizeSpecificDimensioningData NewSizeSpecificData(this ITableItemRefDimensioning item)
        {
            var data = item.CreateSizeSpecificDimensioningData();
            item.AddSizeSpecificDimensioningData(data);
            return data;
        }

        internal static Key16 AlternativePatternID(this IShapeData shapeData, string name) =>
            TemplatePropertyBag.Get(shapeData, "AlternativePatternID." + name) is Key16 key ? key : default(Key16);

        internal static void SetConcreteData(this ITableItemRefDimensioning item, DimensionCalculationMethod method, Key16 start, Key16 end,
            DimensionTextRotation rotation, DimensionTerminatorType terminator)
        {
            var data = item.CreateConcreteDimensioningData();
            data.StartGradingPointKey = start;
            data.EndGradingPointKey = end;
            data.SetS("Calculation", Tuple.Create(method, rotation, terminator));
            item.AddConcreteDimensioningData(data);
        }

        internal static IGradingPointDependencyRef AddGradingPointDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind,
            GradingPointDependencyOrientation orientation, Key16? parent)
        {
            var dependency = item.CreateDependency(kind);
            dependency.Orientation = orientation;
            dependency.KindPositionGradingPoint = parent;
            item.AddDependency(dependency);
            return dependency;
        }

        internal static void AddGradingPointDependency(this ITableItemRefGradingPoint item, IGradingPointDependencyRef dependency)
        {
            if (!item.Dependencies.Contains(dependency))
            {
                item.AddDependency(dependency);
            }
        }

        internal static void SetMark(this ITableItemRefGradingPoint item, string name, string rule) => item.SetS("Mark", Tuple.Create(name, rule));

        internal static FabricPieceProtectionRows AddProtectionRows(this ITableItemRefFabricPiece item)
        {
            var rows = TemplatePropertyBag.Get(item, "ProtectionRows") as List<FabricPieceProtectionRows> ?? new List<FabricPieceProtectionRows>();
            var row = new FabricPieceProtectionRows();
            rows.Add(row);
            item.SetS("ProtectionRows", rows);
            return row;
        }

        internal static void SetShapeOrderAndGroup(this ISingleShape shape, ShapeGroupOrderNo group, short order) =>
            shape.SetS("ShapeOrderAndGroup", Tuple.Create(group, order));

        internal static void AddTag(this IShapeElement element, Key16 tag) => element.SetShapeElementInternalDataAdd(tag);

        internal static void InheritMirrorType(this IShapeElement element, ISingleShape shape, bool flag) =>
            element.SetS("InheritMirrorType", Tuple.Create(shape, flag));
    }

    /// <summary>
    /// A fabric piece's protection rows as a template (setter 109) adds them: whether they show,
    /// their group and their independent group; each keeps what is set.
    /// </summary>
    public sealed class FabricPieceProtectionRows
    {
        public bool Visible { get; set; }

        public string GroupName { get; set; }

        public string IndependentGroupName { get; set; }

        public double DistanceToLine { get; set; }

        public double DistanceToCenter { get; set; }

        public System.Guid Id { get; set; }
    }

    /// <summary>
    /// The calculation method a template (setter 109) gives a dimensioning's value.
    /// </summary>
    public enum DimensionCalculationMethod
    {
        SFFV4,
        SFFV5
    }

    /// <summary>
    /// The rotation of a dimensioning value's text (setter 109).
    /// </summary>
    public enum DimensionTextRotation
    {
        Horizontal
    }

    /// <summary>
    /// The terminator of a dimensioning value's line (setter 109).
    /// </summary>
    public enum DimensionTerminatorType
    {
        LineMove
    }

    /// <summary>
    /// The group a template (setter 109) orders a shape in: the other fabric pieces.
    /// </summary>
    public enum ShapeGroupOrderNo
    {
        FabricPieceOthers
    }
}
