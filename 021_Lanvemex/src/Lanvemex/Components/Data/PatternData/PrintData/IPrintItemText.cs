namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// This is the read-only text print item. Content holds raw bytes taken from the PrintStr column.
/// </summary>
public interface IPrintItemText : IPrintItemBase
{
    /// <summary>
    /// Gets the extension of the item width over the text.
    /// </summary>
    double WidthCorrection { get; }

    /// <summary>
    /// Gets the content (column PrintStr in DB table IndividualText).
    /// </summary>
    byte[] Content { get; }

    /// <summary>
    /// Gets writable instance.
    /// </summary>
    /// <returns></returns>
    IPrintItemTextRw GetWritable();

    /// <summary>
    /// Gets the width of the text box inside the item, as the page editor last set it (kept as
    /// set, not saved).
    /// </summary>
    double TextWidth { get; }
}
