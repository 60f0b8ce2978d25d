using System.Collections.Generic;

using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed partial class PrintingStitchDensityTableEngine
    {
        /// <summary>
        /// Closes one page of entries, as the yarn table engine does: the page keeps its entries,
        /// its required width is the sum of the (shared) column widths, and it takes the next page
        /// number.
        /// </summary>
        private void AddPage(List<ITableItemStitchDensityViewModel> entries)
        {
            var page = new StitchDensityTablePage();
            page.StitchDensityEntriesOfPage = entries;
            page.RequiredWidth = page.FirstColumnWidth + page.SecondColumnWidth + page.ThirdColumnWidth + page.FourthColumnWidth + page.FifthColumnWidth + page.SixthColumnWidth;
            page.StitchDensityPageNumber = this.pages.Count + 1;
            this.pages.Add(page);
        }
    }
}
