using Lanvemex.Components.Data.PatternData.PrintData;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// One undo step of a print page: the page it belongs to, the item's state before (null for an
    /// addition) and after (null for a deletion) the change.
    /// </summary>
    internal sealed class PrintPageCommand
    {
        public PrintPageCommand(PrintPage page)
        {
            Page = page;
        }

        public PrintPage Page { get; }

        public IPrintItemBase OldItem { get; set; }

        public IPrintItemBaseRw NewItem { get; set; }
    }
}
