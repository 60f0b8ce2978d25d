/*
 * Splits a list of stitch density table items into printed pages sized by the printable area, and
 * describes each page's entries, row count and six column widths. GetPageCount builds the page
 * list once, on its first call. It fills a batch item by item and hands each full batch to
 * AddPage, then hands over any remainder whose WQC.J value exceeds SJC.J(880).
 * StitchDensityEntries and PrintableSize must be set before that first call, because later changes
 * do not rebuild Pages. Column widths live in static fields, so every page shares them.
 */
using System.Collections.Generic;

using Lanvemex.Components.ViewModelFactory;

using WPFSize = System.Windows.Size;

namespace A
{
    internal sealed partial class PrintingStitchDensityTableEngine
    {
        /// <summary>
        /// Stays null until GetPageCount runs, so Pages returns null before then.
        /// </summary>
        private List<PrintingStitchDensityTableEngine.StitchDensityTablePage> pages;

        private List<ITableItemStitchDensityViewModel> stitchDensityEntries;

        private WPFSize printableSize;

        private IShapeDataViewModel shapeDataViewModel;

        public PrintingStitchDensityTableEngine()
        {
        }

        public List<ITableItemStitchDensityViewModel> StitchDensityEntries
        {
            get
            {
                return this.stitchDensityEntries;
            }
            set
            {
                this.stitchDensityEntries = value;
            }
        }

        public WPFSize PrintableSize
        {
            get
            {
                return this.printableSize;
            }
            set
            {
                this.printableSize = value;
            }
        }

        public IShapeDataViewModel ShapeDataViewModel
        {
            get
            {
                return this.shapeDataViewModel;
            }
            set
            {
                this.shapeDataViewModel = value;
            }
        }

        /// <summary>
        /// Exposes the list that GetPageCount builds, so reading it before that call yields null.
        /// </summary>
        public IEnumerable<PrintingStitchDensityTableEngine.StitchDensityTablePage> Pages
        {
            get
            {
                return this.pages;
            }
        }

        /// <summary>
        /// Returns the page count and builds pages only while the list is still null, so repeated
        /// calls reuse the first result even if the entries or the printable size have changed
        /// since.
        /// </summary>
        public int GetPageCount()
        {
            bool flag = this.pages == null;
            if (flag)
            {
                this.pages = JQC.J();
                WPFSize size = DQC.J(this);
                // The rows-per-page limit is the value FRC.J takes from the size DQC.J reads off
                // this engine, minus SJC.cbl(864), divided by SJC.cbl(872). With a limit of 10.5,
                // for example, a batch closes when WQC.J reports 11 but not when it reports 10.
                double num = (FRC.J(ref size) - SJC.cbl(864)) / SJC.cbl(872);
                List<ITableItemStitchDensityViewModel> list = CQC.J();
                // StitchDensityEntries must be set first, because a foreach over a null list
                // throws NullReferenceException.
                foreach (ITableItemStitchDensityViewModel item in this.stitchDensityEntries)
                {
                    PQC.J(list, item);
                    bool flag2 = WQC.J(list) >= num;
                    if (flag2)
                    {
                        this.AddPage(list);
                        // A new list is started so that later items do not go into the batch
                        // already handed to AddPage.
                        list = CQC.J();
                    }
                }
                // Leftover items form a last page only when their WQC.J value exceeds SJC.J(880).
                bool flag3 = WQC.J(list) > SJC.J(880);
                if (flag3)
                {
                    this.AddPage(list);
                }
            }
            return BIC.J(this.pages);
        }

        /// <summary>
        /// One printed page of the stitch density table, with its own entries, page number and
        /// required width, while its column widths are shared through static fields.
        /// </summary>
        public sealed class StitchDensityTablePage : TablePageBase
        {
            private int stitchDensityPageNumber;

            private List<ITableItemStitchDensityViewModel> stitchDensityEntriesOfPage;

            private double requiredWidth;

            /// <summary>
            /// These six widths are static, so the instance setters below change a width for every
            /// page at once, including pages built earlier.
            /// </summary>
            private static double firstColumnWidth = SJC.cbl(7164);

            private static double secondColumnWidth = SJC.cbl(7172);

            private static double thirdColumnWidth = SJC.cbl(7180);

            private static double fourthColumnWidth = SJC.cbl(7188);

            private static double fifthColumnWidth = SJC.cbl(7196);

            private static double sixthColumnWidth = SJC.cbl(7204);

            public StitchDensityTablePage()
            {
            }

            public int StitchDensityPageNumber
            {
                get
                {
                    return this.stitchDensityPageNumber;
                }
                set
                {
                    this.stitchDensityPageNumber = value;
                }
            }

            public List<ITableItemStitchDensityViewModel> StitchDensityEntriesOfPage
            {
                get
                {
                    return this.stitchDensityEntriesOfPage;
                }
                set
                {
                    this.stitchDensityEntriesOfPage = value;
                }
            }

            public override int RowCount
            {
                get
                {
                    // Reads the page's entries through AZP.WH, and when no list is set the count
                    // falls back to SJC.J(7160).
                    List<ITableItemStitchDensityViewModel> entries = AZP.WH(this);
                    if (entries == null)
                    {
                        return SJC.J(7160);
                    }
                    return WQC.WH(entries);
                }
            }

            /// <summary>
            /// The page never computes this value itself and only stores what is assigned from
            /// outside.
            /// </summary>
            public double RequiredWidth
            {
                get
                {
                    return this.requiredWidth;
                }
                set
                {
                    this.requiredWidth = value;
                }
            }

            public double FirstColumnWidth
            {
                get
                {
                    return firstColumnWidth;
                }
                set
                {
                    firstColumnWidth = value;
                }
            }

            public double SecondColumnWidth
            {
                get
                {
                    return secondColumnWidth;
                }
                set
                {
                    secondColumnWidth = value;
                }
            }

            public double ThirdColumnWidth
            {
                get
                {
                    return thirdColumnWidth;
                }
                set
                {
                    thirdColumnWidth = value;
                }
            }

            public double FourthColumnWidth
            {
                get
                {
                    return fourthColumnWidth;
                }
                set
                {
                    fourthColumnWidth = value;
                }
            }

            public double FifthColumnWidth
            {
                get
                {
                    return fifthColumnWidth;
                }
                set
                {
                    fifthColumnWidth = value;
                }
            }

            public double SixthColumnWidth
            {
                get
                {
                    return sixthColumnWidth;
                }
                set
                {
                    sixthColumnWidth = value;
                }
            }
        }
    }
}
