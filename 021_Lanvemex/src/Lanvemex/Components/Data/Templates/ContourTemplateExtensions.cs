using System;
using System.Runtime.CompilerServices;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the template 79 writes its contour: a shape data's <c>Add(name)</c> creates
    /// a shape size and <c>Add(size)</c> a single shape of that size; a dimensioning's <c>Add()</c>
    /// creates its concrete data and a grading point's <c>Add(kind)</c> a dependency of that kind
    /// (both added with <c>Add(value)</c>); an element's mirror targets are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.SetShapeElementInternalDataReplace"/>); a shape's
    /// name ids go to the property bag, and a line's split-way values are kept on the line
    /// (<see cref="ShapeLineSplitWay"/>).
    /// </summary>
    internal static class ContourTemplateExtensions
    {
        private static readonly ConditionalWeakTable<ITableItemRefShapeLine, ShapeLineSplitWay> splitWays =
            new ConditionalWeakTable<ITableItemRefShapeLine, ShapeLineSplitWay>();

        internal static IShapeSize Add(this IShapeData shapeData, string name) => shapeData.CreateShapeSize(name);

        internal static ISingleShape Add(this IShapeData shapeData, IShapeSize size) => shapeData.CreateSingleShape(size);

        internal static IConcreteDimensioningData Add(this ITableItemRefDimensioning item) => item.CreateConcreteDimensioningData();

        internal static IGradingPointDependencyRef Add(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) => item.CreateDependency(kind);

        internal static void SetShapeName(this ISingleShape shape, int first, int second) => shape.SetS("ShapeName", Tuple.Create(first, second));

        internal static void ReplaceOrAddMirrorTargetValue(this IShapeElement element, Key16 key, Key16 replaced, bool addIfMissing) =>
            element.SetShapeElementInternalDataReplace(key, replaced, addIfMissing);

        internal static ShapeLineSplitWay AsSplitWay(this ITableItemRefShapeLine line) => splitWays.GetOrCreateValue(line);
    }

    /// <summary>
    /// The split-way values of a shape line (the template 79's <c>AsSplitWay()</c>): the paper's
    /// turn along the split way, its reference and inversion, and whether the export and the result
    /// were checked; each keeps what is set.
    /// </summary>
    internal sealed class ShapeLineSplitWay
    {
        public int PaperAccordingToSplitWayYTurn { get; set; }

        public bool PaperAccordingToSplitWayYTurnExportKontrolliert { get; set; }

        public int PaperAccordingToSplitWayYTurnReferenzierung { get; set; }

        public bool PaperAccordingToSplitWayResultKontrolliert { get; set; }

        public int PaperAccordingToSplitWayInvert { get; set; }
    }
}
