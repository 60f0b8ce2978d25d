namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// A page is split into three item containers: the header, the footer, and the body that shows the
/// shape section. HeaderHeight and FooterHeight size the first two. Call SetModified after you edit
/// items.
/// </summary>
public interface IPrintItemsPresenter
{
    /// <summary>
    /// Gets the print items in page header.
    /// </summary>
    IPrintItems PrintItemsHeader { get; }

    /// <summary>
    /// Gets or sets the height of the header.
    /// </summary>
    double HeaderHeight { get; set; }

    /// <summary>
    /// Gets the print items in page footer.
    /// </summary>
    IPrintItems PrintItemsFooter { get; }

    /// <summary>
    /// Gets or sets the height of the footer.
    /// </summary>
    double FooterHeight { get; set; }

    /// <summary>
    /// Gets the print items whitch layout representing shape section.
    /// </summary>
    IPrintItems PrintItems { get; }

    /// <summary>
    /// Sets the modified state or changes the currently set modification time stamp.
    /// </summary>
    void SetModified();
}
