using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the size range template (setter 89) writes its tables and shapes: a
    /// table's <c>SetItem()</c> creates an item and <c>SetItem(item)</c> adds it; an item's
    /// 32-bit <c>Keys</c> (a 16-bit key and a third byte) are its <c>Key</c>, a dimensioning's
    /// <c>MDepKey</c> its <c>MeasurementKey</c>, their third byte and a formula's key go to the
    /// property bag, as do a shape's stretch and reference value and a line's code keys; an
    /// element's reference and char change keys are its ordered key list
    /// (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>), each key stored
    /// with its low bit cleared.
    /// </summary>
    internal static class SizeRangeTemplateExtensions
    {
        internal static T SetItem<T>(this ITableRefBase<T> table) where T : ITableItemRefBase => table.CreateItem();

        internal static bool SetItem<T>(this ITableRefBase<T> table, T item) where T : ITableItemRefBase => table.Add(item);

        internal static void SetKeys(this ITableItemRefBase item, int key, int byte3)
        {
            item.Key = new Key16((ushort)key);
            item.SetS("KeysByte3", byte3);
        }

        internal static void SetMDepKey(this ITableItemRefDimensioning item, int key, int byte3)
        {
            item.MeasurementKey = new Key16((ushort)key);
            item.SetS("MDepKeyByte3", byte3);
        }

        internal static void SetMFrmKey(this ITableItemRefFormula item, int key, int byte3) => item.SetS("MFrmKey", Tuple.Create(key, byte3));

        internal static void SetStrechFix(this ISingleShape shape, int first, int second) => shape.SetS("StrechFix", Tuple.Create(first, second));

        internal static void SetRefVal(this ISingleShape shape, int value) => shape.SetS("RefVal", value);

        internal static void AddKeyWithLowBitRemoved(this IShapeElement element, int key) =>
            element.SetShapeElementInternalDataAdd(new Key16((ushort)(key & ~1)));

        internal static void AddKeyWithLowBitRemoved(this ITableItemRefShapeLine line, string list, int key)
        {
            var keys = TemplatePropertyBag.Get(line, list) as List<Key16> ?? new List<Key16>();
            keys.Add(new Key16((ushort)(key & ~1)));
            line.SetS(list, keys);
        }

        internal static IEnumerable<Key16> CharChangeKeys(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void SetCharChangeKeys(this IShapeElement element, Key16 key, Key16 replaced) =>
            element.SetShapeElementInternalDataReplace(key, replaced, true);
    }

    /// <summary>
    /// The orientation a template (setter 89) gives a dimensioning.
    /// </summary>
    public enum DimensioningOrientation
    {
        HorHorIniCircRelOnNomDia,
        CircRadMeasTrotterRel
    }

    /// <summary>
    /// The kind a template (setter 89) gives a line: a straight line.
    /// </summary>
    public enum ShapeLineKind
    {
        StraightLine
    }

    /// <summary>
    /// The reference value a template (setter 89) gives a line: a vertical or horizontal line.
    /// </summary>
    public enum ShapeRefValue
    {
        Vline,
        Hline
    }

    /// <summary>
    /// A grading point's dependency along one axis as a template (setter 89) sets it
    /// (<c>MGrdOrd</c>, <c>MGrdAbs</c>): set with a kind and orientation, it is a dependency of the
    /// point (<see cref="ITableItemRefGradingPoint.CreateDependency"/>, the one given where one is
    /// given) added to it, whose orientation and referenced point are then written through
    /// <see cref="Ref"/>; set with no arguments, the axis holds none.
    /// </summary>
    public sealed class GradingPointAxisDependency
    {
        private readonly ITableItemRefGradingPoint point;

        public GradingPointAxisDependency(ITableItemRefGradingPoint point)
        {
            this.point = point;
        }

        public IGradingPointDependencyRef Ref { get; private set; }

        public void Set()
        {
            Ref = null;
        }

        public void Set(GradingPointDependendyKind kind, GradingPointDependencyOrientation orientation, IGradingPointDependencyRef dependency)
        {
            Ref = dependency ?? point.CreateDependency(kind);
            Ref.Orientation = orientation;
            point.AddDependency(Ref);
        }
    }
}
