namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// This is the writable text item. Content is stored as raw bytes, not as a string.
/// </summary>
public interface IPrintItemTextRw : IPrintItemBaseRw
{
    /// <summary>
    /// Gets or sets the extension of the item width over the text.
    /// </summary>
    double WidthCorrection { get; set; }
        
    /// <summary>
    /// Gets or sets the content (column PrintStr in DB table IndividualText).
    /// </summary>
    byte[] Content { get; set; }

    /// <summary>
    /// Gets or sets the width of the text box inside the item (kept as set, not saved).
    /// </summary>
    double TextWidth { get; set; }
}
