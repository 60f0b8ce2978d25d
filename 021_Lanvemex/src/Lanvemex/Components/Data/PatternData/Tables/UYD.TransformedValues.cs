namespace A
{
    /// <summary>
    /// The shape line item's length as its offset or grading transformed it and whether it is such a
    /// line, which the control dimensioning reads and the item holds nowhere else: each keeps what
    /// is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public double TransformedLength { get; set; }

        public Lanvemex.Components.Data.PatternData.Shape.ShapeElementType ShapeElementType { get; set; }
    }
}
