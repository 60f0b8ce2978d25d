/*
 * Splits yarn table items into printed pages sized by the printable area, fills each page's rows
 * with consumption figures read from the print job, and widens the columns to fit row and heading
 * text. GetPageCount batches the entries once and hands each batch to AddPage. AddPage creates a
 * YarnTablePage bound to this engine, fills its rows, measures them, sets its width and number,
 * and then stores the page. Column widths are static fields of YarnTablePage, so widths grown for
 * one page carry over to every other page and to later builds. Each newly added page also copies
 * its RequiredWidth onto all earlier pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.ViewModelFactory;

using PrintingTool.Printing;

using WPFSize = System.Windows.Size;

namespace A
{
    internal sealed class PrintingYarnTableEngine
    {
        /// <summary>
        /// Null until the first GetPageCount call and unchanged after that for the life of the
        /// engine.
        /// </summary>
        private List<PrintingYarnTableEngine.YarnTablePage> pages;

        private List<ITableItemYarnViewModel> yarnEntries;

        /// <summary>
        /// The print job; the pages read the printed shape size's yarn consumption through it.
        /// </summary>
        private readonly PrintingManager printing;

        private WPFSize printableSize;

        public PrintingYarnTableEngine(PrintingManager printing)
        {
            this.printing = printing;
        }

        public PrintingManager Printing
        {
            get
            {
                return this.printing;
            }
        }

        public List<ITableItemYarnViewModel> YarnEntries
        {
            get
            {
                return this.yarnEntries;
            }
            set
            {
                this.yarnEntries = value;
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

        public IEnumerable<PrintingYarnTableEngine.YarnTablePage> Pages
        {
            get
            {
                return this.pages;
            }
        }

        /// <summary>
        /// Builds pages only while the list is null, so later changes to YarnEntries or
        /// PrintableSize are not reflected. The returned count comes from AIC.J over the built
        /// list.
        /// </summary>
        public int GetPageCount()
        {
            bool flag = this.pages == null;
            if (flag)
            {
                this.pages = NIC.J();
                WPFSize size = XIC.J(this);
                // The rows-per-page limit is the value FRC.J takes from the size XIC.J reads off
                // this engine, minus SJC.cbl(744), divided by SJC.cbl(752). With a limit of 10.5,
                // a batch closes when VIC.J reports 11 but not when it reports 10.
                double num = (FRC.J(ref size) - SJC.cbl(744)) / SJC.cbl(752);
                List<ITableItemYarnViewModel> list = JIC.J();
                // YarnEntries must be set first, because a foreach over a null list throws
                // NullReferenceException.
                foreach (ITableItemYarnViewModel item in this.yarnEntries)
                {
                    YIC.J(list, item);
                    bool flag2 = VIC.J(list) >= num;
                    if (flag2)
                    {
                        this.AddPage(list);
                        // A new list is started so that later items do not go into the batch
                        // already handed to AddPage.
                        list = JIC.J();
                    }
                }
                // Leftover items form a last page only when VIC.J for the batch exceeds
                // SJC.J(760).
                bool flag3 = VIC.J(list) > SJC.J(760);
                if (flag3)
                {
                    this.AddPage(list);
                }
            }
            return AIC.J(this.pages);
        }

        /// <summary>
        /// Builds one page from a batch and sizes its columns. Row text is measured first and
        /// heading text next, and a width is written only when its candidate is larger, so widths
        /// can grow here but never shrink.
        /// </summary>
        private void AddPage(List<ITableItemYarnViewModel> entries)
        {
            PrintingYarnTableEngine.YarnTablePage page = new PrintingYarnTableEngine.YarnTablePage(this);
            page.FillRows(entries);
            // Candidates start from the current shared widths, and the first column is not
            // measured here, so it keeps its value.
            double num = page.SecondColumnWidth;
            double num2 = page.ThirdColumnWidth;
            double num3 = page.FourthColumnWidth;
            double num4 = page.FifthColumnWidth;
            double num5 = page.SixthColumnWidth;
            double num6 = page.SeventhColumnWidth;
            double num7 = page.EighthColumnWidth;
            foreach (RCC rcc in page.Rows)
            {
                // A row whose YFC.WH value is null yields null text instead of calling JFC.J.
                ITableItemYarnViewModel yarn = YFC.WH(rcc);
                string yarnText = yarn == null ? null : JFC.J(yarn);
                // Each candidate is folded with XNC.J against the text width from GAC.J plus a
                // padding for that column. The fifth column gets no row value and is sized only
                // from its heading below.
                num = XNC.J(num, GAC.J(GIC.J(yarnText)) + SJC.cbl(764));
                num2 = XNC.J(num2, GAC.J(KIC.J(rcc)) + SJC.cbl(772));
                num3 = XNC.J(num3, GAC.J(MIC.J(rcc)) + SJC.cbl(780));
                ITableItemYarnViewModel yarn2 = YFC.WH(rcc);
                string yarnText2 = yarn2 == null ? null : QIC.J(yarn2);
                num5 = XNC.J(num5, GAC.J(yarnText2) + SJC.cbl(788));
                num6 = XNC.J(num6, GAC.J(IIC.J(rcc)) + SJC.cbl(796));
                num7 = XNC.J(num7, GAC.J(LIC.J(rcc)) + SJC.cbl(804));
            }
            bool flag = num > page.SecondColumnWidth;
            if (flag)
            {
                page.SecondColumnWidth = num;
            }
            // Each column is also measured against a heading text from LSC.J plus padding, so a
            // heading can widen a column too.
            num3 = XNC.J(num3, GAC.J(LSC.J(GLC.J(), FJC.J(1590)).ToString()) + SJC.cbl(812));
            bool flag2 = num3 > page.FourthColumnWidth;
            if (flag2)
            {
                page.FourthColumnWidth = num3;
            }
            num2 = XNC.J(num2, GAC.J(LSC.J(GLC.J(), FJC.J(1671)).ToString()) + SJC.cbl(820));
            bool flag3 = num2 > page.ThirdColumnWidth;
            if (flag3)
            {
                page.ThirdColumnWidth = num2;
            }
            num4 = XNC.J(num4, GAC.J(LSC.J(GLC.J(), FJC.J(1754)).ToString()) + SJC.cbl(828));
            bool flag4 = num4 > page.FifthColumnWidth;
            if (flag4)
            {
                page.FifthColumnWidth = num4;
            }
            num5 = XNC.J(num5, GAC.J(LSC.J(GLC.J(), FJC.J(1847)).ToString()) + SJC.cbl(836));
            bool flag5 = num5 > page.SixthColumnWidth;
            if (flag5)
            {
                page.SixthColumnWidth = num5;
            }
            num6 = XNC.J(num6, GAC.J(LSC.J(GLC.J(), FJC.J(1922)).ToString()) + SJC.cbl(844));
            bool flag6 = num6 > page.SeventhColumnWidth;
            if (flag6)
            {
                page.SeventhColumnWidth = num6;
            }
            num7 = XNC.J(num7, GAC.J(LSC.J(GLC.J(), FJC.J(1983)).ToString()) + SJC.cbl(852));
            bool flag7 = num7 > page.EighthColumnWidth;
            if (flag7)
            {
                page.EighthColumnWidth = num7;
            }
            // FIC.J receives the sum of all eight widths once they are settled. Every page already
            // stored then gets this page's RequiredWidth, so all pages end up with the latest
            // page's value.
            FIC.J(page, page.FirstColumnWidth + page.SecondColumnWidth + page.ThirdColumnWidth + page.FourthColumnWidth + page.FifthColumnWidth + page.SixthColumnWidth + page.SeventhColumnWidth + page.EighthColumnWidth);
            foreach (PrintingYarnTableEngine.YarnTablePage earlierPage in this.pages)
            {
                earlierPage.RequiredWidth = page.RequiredWidth;
            }
            // The page number is derived from the count of pages already stored, so this must run
            // before ZIC.J adds the page to the list.
            EIC.J(page, AIC.J(this.pages) + SJC.J(860));
            ZIC.J(this.pages, page);
        }

        /// <summary>
        /// One printed page of the yarn table, holding its rows, page number and required width,
        /// while its eight column widths are static and shared by all pages.
        /// </summary>
        public sealed class YarnTablePage
        {
            private PrintingYarnTableEngine printingYarnTableEngine;

            private int yarnPageNumber;

            private double requiredWidth;

            /// <summary>
            /// Readonly and created empty, so Rows is never null. FillRows appends to it, which
            /// means a second call adds another full set of rows.
            /// </summary>
            private readonly List<RCC> rows = new List<RCC>();

            /// <summary>
            /// Static, like the seven widths below, so a setter changes that width for every
            /// YarnTablePage, including pages built earlier and pages of other engines.
            /// </summary>
            private static double firstColumnWidth = SJC.cbl(7096);

            private static double secondColumnWidth = SJC.cbl(7104);

            private static double thirdColumnWidth = SJC.cbl(7112);

            private static double fourthColumnWidth = SJC.cbl(7120);

            private static double fifthColumnWidth = SJC.cbl(7128);

            private static double sixthColumnWidth = SJC.cbl(7136);

            private static double seventhColumnWidth = SJC.cbl(7144);

            private static double eighthColumnWidth = SJC.cbl(7152);

            public YarnTablePage(PrintingYarnTableEngine engine)
            {
                // The engine passed here links the page to the print job whose yarn consumption
                // FillRows reads.
                MXA.J(this, engine);
            }

            public PrintingYarnTableEngine PrintingYarnTableEngine
            {
                get
                {
                    return this.printingYarnTableEngine;
                }
                set
                {
                    this.printingYarnTableEngine = value;
                }
            }

            public int YarnPageNumber
            {
                get
                {
                    return this.yarnPageNumber;
                }
                set
                {
                    this.yarnPageNumber = value;
                }
            }

            public List<RCC> Rows
            {
                get
                {
                    return this.rows;
                }
            }

            /// <summary>
            /// Adds one row per entry in entry order, then a summary row. Consumption texts are set
            /// only when the total from FZP.J differs from SJC.cbl(7056) according to ZFC.J and the
            /// entry's key matches a pair in the consumption data. Otherwise the row is still
            /// added, just without those texts.
            /// </summary>
            public void FillRows(List<ITableItemYarnViewModel> entries)
            {
                IYarnConsumption yarnConsumption = SZP.J(TGC.WH(LZP.J(IZP.WH(this))));
                foreach (ITableItemYarnViewModel entry in entries)
                {
                    RCC rccYarnTableViewItem = new RCC(entry);
                    double totalConsumption = FZP.J(yarnConsumption);
                    bool flag3 = !ZFC.J(ref totalConsumption, SJC.cbl(7056));
                    if (flag3)
                    {
                        // Takes the first pair whose key equals the entry's FSC.J key. A resulting
                        // key of 0 is treated below as no match.
                        KeyValuePair<Key16, double> keyIndex = HNA.J(yarnConsumption).FirstOrDefault((KeyValuePair<Key16, double> kv_pair) => WNA.J(ref kv_pair).Key == FSC.J(entry).Key);
                        Key16 key = WNA.J(ref keyIndex);
                        bool flag2 = key.Key != 0;
                        if (flag2)
                        {
                            GXA.J(rccYarnTableViewItem, TFC.J(FJC.J(13774), BXA.J(ref keyIndex)));
                            // The second text is the total times the pair's value divided by
                            // SJC.cbl(7064), then rounded by OXA.J with SJC.J(7072) and the
                            // MidpointRounding mode cast from SJC.J(7076). For example, a total of
                            // 200 and a value of 25 give 5000 before that divisor.
                            UXA.J(rccYarnTableViewItem, TFC.J(FJC.J(13791), OXA.J(FZP.J(yarnConsumption) * BXA.J(ref keyIndex) / SJC.cbl(7064), SJC.J(7072), (MidpointRounding)SJC.J(7076))));
                        }
                    }
                    KXA.J(this.rows, rccYarnTableViewItem);
                }
                double total = FZP.J(yarnConsumption);
                // The summary row comes after all entry rows and passes the same check on the
                // total. It is built from a null entry, with the total as its UXA.J text and
                // SJC.J(7088) as its GXA.J text.
                bool flag = !ZFC.J(ref total, SJC.cbl(7080));
                if (flag)
                {
                    RCC rccYarnTableViewItem2 = new RCC(null);
                    UXA.J(rccYarnTableViewItem2, TFC.J(FJC.J(13774), FZP.J(yarnConsumption)));
                    GXA.J(rccYarnTableViewItem2, TFC.J(FJC.J(13774), SJC.J(7088)));
                    KXA.J(this.rows, rccYarnTableViewItem2);
                }
            }

            /// <summary>
            /// Counts every row, including the summary row when FillRows added one.
            /// </summary>
            public int RowCount
            {
                get
                {
                    List<RCC> list = this.Rows;
                    if (list == null)
                    {
                        return SJC.J(7092);
                    }
                    return CNA.J(list);
                }
            }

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

            public double SeventhColumnWidth
            {
                get
                {
                    return seventhColumnWidth;
                }
                set
                {
                    seventhColumnWidth = value;
                }
            }

            public double EighthColumnWidth
            {
                get
                {
                    return eighthColumnWidth;
                }
                set
                {
                    eighthColumnWidth = value;
                }
            }
        }
    }
}
