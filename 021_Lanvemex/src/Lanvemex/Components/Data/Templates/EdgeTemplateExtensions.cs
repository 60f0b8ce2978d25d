using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The kind of single shape a template (setter 118) makes: its edge.
    /// </summary>
    public enum ShapeKind
    {
        Edge
    }

    /// <summary>
    /// The forms in which template 118 writes its edge: an edge is a single shape of the size made
    /// with the kind <see cref="ShapeKind.Edge"/>, which the property bag keeps, as it keeps the
    /// edge's ids, mirror partner, mirror triple, influencing distances and involute construction.
    /// </summary>
    internal static class EdgeTemplateExtensions
    {
        internal static ISingleShape NewSingleShape(this IShapeData shapeData, IShapeSize size, ShapeKind kind)
        {
            var shape = shapeData.CreateSingleShape(size);
            shape.SetS("ShapeKind", kind);
            return shape;
        }

        internal static bool IsOfKind(this ISingleShape shape, ShapeKind kind) =>
            TemplatePropertyBag.Get(shape, "ShapeKind") is ShapeKind shapeKind && shapeKind == kind;

        internal static IEnumerable<Key16> InfluencingDistances(this ISingleShape shape) =>
            TemplatePropertyBag.Get(shape, "InfluencingDistances") as IEnumerable<Key16> ?? Enumerable.Empty<Key16>();

        internal static void InitInvolutConstruct(this ISingleShape shape, Key16 first, Key16 distance, bool flag) =>
            shape.SetS("InvolutConstruct", Tuple.Create(first, distance, flag));
    }
}
