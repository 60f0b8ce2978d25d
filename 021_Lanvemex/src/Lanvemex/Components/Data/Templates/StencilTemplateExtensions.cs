using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The forms in which the stencil template (setter 39) builds its shape: a point's
    /// <c>GradingPointDependency(kind)</c> creates a dependency (the caller adds it), a shape's
    /// <c>PredefinedShape()</c> is its base element and <c>SubShapeElement()</c> its additional
    /// element (<see cref="ISingleShape.AddIShapeElement"/>), an element's key points its ordered
    /// key list (<see cref="TableDataTemplateExtensions.GetShapeElementInternalData"/>: a point
    /// inserted goes after or before the one given, at the end where the list doesn't hold it), a
    /// shape's type goes to the property bag.
    /// </summary>
    internal static class StencilTemplateExtensions
    {
        internal static IGradingPointDependencyRef GradingPointDependency(this ITableItemRefGradingPoint item, GradingPointDependendyKind kind) =>
            item.CreateDependency(kind);

        internal static IShapeElement PredefinedShape(this ISingleShape shape) => shape.BaseShapeElement ?? shape.CreateBaseShapeElement();

        internal static IShapeElement SubShapeElement(this ISingleShape shape) => shape.AddIShapeElement;

        internal static void SetShapeOfType(this ISingleShape shape, int type, int subType) =>
            shape.SetS("ShapeOfType", System.Tuple.Create(type, subType));

        internal static void SetKeyPoint(this IShapeElement element, Key16 key) => element.SetShapeElementInternalDataAdd(key);

        internal static IEnumerable<Key16> KeyPoints(this IShapeElement element) => element.GetShapeElementInternalData();

        internal static void InsertKeyPoint(this IShapeElement element, Key16 key, Key16 point, bool insertAfter)
        {
            var keys = (List<Key16>)element.GetShapeElementInternalData();
            var index = keys.IndexOf(point);
            if (index < 0)
            {
                keys.Add(key);
            }
            else
            {
                keys.Insert(insertAfter ? index + 1 : index, key);
            }

            element.SetS("ShapeElementInternalData", keys);
        }
    }

    /// <summary>
    /// The reads of the template 39's values from the hidden constant and string pools (its
    /// <c>Extensions.GetInt32</c>/<c>GetString</c>/<c>GetDecimal</c>, each given a pool
    /// offset): they hand on to <c>A.CUJ</c> and <c>A.HUJ</c>, a decimal being the pool's
    /// 8-byte number (its offsets step by 8).
    /// </summary>
    internal static class Extensions
    {
        internal static int GetInt32(int offset) => A.CUJ.J(offset);

        internal static string GetString(int offset) => A.HUJ.J(offset);

        internal static decimal GetDecimal(int offset) => (decimal)A.CUJ.acqt(offset);
    }

    /// <summary>
    /// A shape line's main line values that the template 39 sets: each keeps what is set.
    /// </summary>
    public sealed class ShapeLineMainLine
    {
        public int VertexPointType { get; set; }

        public bool IsClosedLine { get; set; }

        public int PenAngle { get; set; }

        public bool IsJunctionLine { get; set; }
    }
}
