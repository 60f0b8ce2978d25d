namespace A
{
    /// <summary>
    /// The shape line item's side and depth that the single shape reads and the item holds nowhere
    /// else: each keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public Lanvemex.Components.Data.PatternData.Shape.ShapeSide Side { get; set; }

        public double Depth { get; set; }
    }
}
