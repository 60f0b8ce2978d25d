namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// This is the writable counterpart of IPrintItemArrow. EndPosition uses the same millimetre units
/// as Position.
/// </summary>
public interface IPrintItemArrowRw : IPrintItemBaseRw
{
    /// <summary>
    /// Gets or sets arrow shapes on the ends of the arrow.
    /// </summary>
    PrintArrowEnds ArrowEnds { get; set; }

    /// <summary>
    /// The position of the other end of the line in [mm]
    /// </summary>
    Position<double> EndPosition { get; set; }
}
