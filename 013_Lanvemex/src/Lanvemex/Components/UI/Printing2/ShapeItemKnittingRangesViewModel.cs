using System;
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// The knitting ranges of one shape as its printed card shows them (KnittingRangesCardViewModel):
    /// the shape's name, its rows, the additional columns chosen for the print and the column widths.
    /// A column is as wide as its widest cell or header text (MeasurementFormatter, "used to size the
    /// columns made of PrintableTableRows"), plus a margin; an image column as its header image.
    /// </summary>
    internal sealed class ShapeItemKnittingRangesViewModel
    {
        private const double ColumnMargin = 10d;
        private const double ImageColumnWidth = 26d;

        /// <summary>
        /// The optional columns of the card, in the order the card adds them.
        /// </summary>
        public enum AdditionalColumnKind
        {
            YarnColor,
            FillElement,
            RoundedOnTours,
            Factor,
            Stitches,
            Cm,
            Measure,
            KnittingRangeEnd,
            Density,
            SLFront,
            SLRear
        }

        private readonly string name;
        private readonly List<KnittingRangeTableItem> tableItems;
        private readonly List<AdditionalColumnKind> additionalColumns;

        public ShapeItemKnittingRangesViewModel(string name, IEnumerable<ITableItemKnittingRangeViewModel> knittingRanges, IEnumerable<AdditionalColumnKind> additionalColumns)
        {
            this.name = name;
            tableItems = knittingRanges.Select(item => new KnittingRangeTableItem(item)).ToList();
            this.additionalColumns = additionalColumns.ToList();
        }

        public string Name
        {
            get { return name; }
        }

        public IList<KnittingRangeTableItem> TableItems
        {
            get { return tableItems; }
        }

        public IEnumerable<AdditionalColumnKind> AdditionalColumns
        {
            get { return additionalColumns; }
        }

        public double ColumnOneWidth
        {
            get { return MeasureColumn(tableItems.Select(item => item.DisplayIndex)); }
        }

        public double ColumnTwoWidth
        {
            get { return MeasureColumn(tableItems.Select(item => item.Item.Description)); }
        }

        public double AdditionalColumnWidth(AdditionalColumnKind kind)
        {
            switch (kind)
            {
                case AdditionalColumnKind.YarnColor:
                case AdditionalColumnKind.RoundedOnTours:
                    return ImageColumnWidth;
                default:
                    return Math.Max(ImageColumnWidth, MeasureColumn(tableItems.Select(item => item.GetText(kind))));
            }
        }

        private static double MeasureColumn(IEnumerable<string> texts)
        {
            double width = 0d;
            foreach (string text in texts)
            {
                width = Math.Max(width, MeasurementFormatter.MeasureTextWidth(text));
            }
            return width + ColumnMargin;
        }
    }
}
