using System;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Single shape item in print layout.
/// </summary>
public interface IPrintItemSingleShapeRw : IPrintItemBaseRw
{
    /// <summary>
    /// GUID of ISingleShape in shape data this item refers to.
    /// </summary>
    new Guid Id { get; set; }

    /// <summary>
    /// Gets the object representing the content of the base contour text item.
    /// </summary>
    IPrintItemBaseRw BaseContourText { get; }

    /// <summary>
    /// Gets object representing content of the start text item.
    /// </summary>
    IPrintItemBaseRw StartText { get; }

    /// <summary>
    /// Gets object representing content of the summary text item.
    /// </summary>
    IPrintItemBaseRw SummaryText { get; }

    /// <summary>
    /// Gets object representing content of the marks text item.
    /// </summary>
    IPrintItemBaseRw MarksText { get; }

    /// <summary>
    /// Gets object representing content of the knitting ranges text item.
    /// </summary>
    IPrintItemBaseRw KnittingRangesText { get; }

    /// <summary>
    /// Gets object representing content of the vector item.
    /// </summary>
    IPrintItemBaseRw Vector { get; }
}
