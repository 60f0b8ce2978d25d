namespace Lanvemex.Components.UI
{
    /// <summary>
    /// The data context of a page label (a LabelControl without an id), whose context menu shows
    /// the field the pages are sorted by.
    /// </summary>
    internal sealed class PageControl
    {
        public string PageSortField { get; set; }
    }
}
