using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// How a template's shape point is given (the table template 97's): <see cref="Point"/>, a
    /// plain point.
    /// </summary>
    public enum InputType
    {
        Point = 0,
    }

    /// <summary>
    /// A point a template creates on a single shape: its id, its key and how it is given.
    /// </summary>
    public sealed class ShapePoint
    {
        public ShapePoint(int id, int key, InputType inputType)
        {
            Id = id;
            Key = key;
            InputType = inputType;
        }

        public int Id { get; }

        public int Key { get; }

        public InputType InputType { get; }
    }

    /// <summary>
    /// The points a template creates on a single shape (the table template 97's), in the order
    /// added: a point appended again is added again.
    /// </summary>
    public sealed class ShapePointList
    {
        private readonly List<ShapePoint> points = new List<ShapePoint>();

        public IEnumerable<ShapePoint> Values => points;

        public void Add(ShapePoint point) => points.Add(point);

        /// <summary>
        /// Removes every point.
        /// </summary>
        public void Clear() => points.Clear();

        /// <summary>
        /// Appends a point with the id; it is given as the style point is where
        /// <paramref name="likeStyle"/> is set and a style point is given, else as a plain point.
        /// </summary>
        public void Append(ShapePoint style, int id, bool likeStyle) =>
            points.Add(new ShapePoint(id, id, likeStyle && style != null ? style.InputType : InputType.Point));
    }
}
