namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    /// The length of a shape element in millimetres: as processed (offset, grading, inversion
    /// taken into account) and as drawn.
    /// </summary>
    public sealed class ShapeElementLength
    {
        public int LengthInMilliMeter { get; set; }

        public int RawLengthInMilliMeter { get; set; }
    }
}
