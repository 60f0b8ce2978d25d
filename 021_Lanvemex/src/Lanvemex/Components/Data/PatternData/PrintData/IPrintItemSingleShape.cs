namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Single shape item in print layout.
/// </summary>
public interface IPrintItemSingleShape : IPrintItemBase
{
    /// <summary>
    /// Gets the object representing the content of the base contour text item.
    /// </summary>
    IPrintItemBase BaseContourText { get; }

    /// <summary>
    /// Gets the object representing content of the start text item.
    /// </summary>
    IPrintItemBase StartText { get; }

    /// <summary>
    /// Gets the object representing content of the summary text item.
    /// </summary>
    IPrintItemBase SummaryText { get; }

    /// <summary>
    /// Gets the object representing content of the marks text item.
    /// </summary>
    IPrintItemBase MarksText { get; }

    /// <summary>
    /// Gets the object representing content of the knitting ranges text item.
    /// </summary>
    IPrintItemBase KnittingRangesText { get; }

    /// <summary>
    /// Gets the object representing content of the vector item.
    /// </summary>
    IPrintItemBase Vector { get; }
    
    /// <summary>
    /// Gets a writeable instance of this instance.
    /// </summary>
    /// <returns>A writeable instance of this instance.</returns>
    IPrintItemSingleShapeRw GetWritable();
}
