namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// A read-only arrow print item: a line that runs from Position to EndPosition, with arrow heads
/// chosen by ArrowEnds. Changes go through GetWritable.
/// </summary>
public interface IPrintItemArrow : IPrintItemBase
{
    /// <summary>
    /// Gets arrow shapes on the ends of the arrow.
    /// </summary>
    PrintArrowEnds ArrowEnds { get; }


    /// <summary>
    /// The position of the other end of the line in [mm]
    /// </summary>
    Position<double> EndPosition { get; }
        
    /// <summary>
    /// Gets a writeable instance of this instance.
    /// </summary>
    /// <returns>A writeable instance of this instance.</returns>
    IPrintItemArrowRw GetWritable();
}
