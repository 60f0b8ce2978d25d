/*
 * Defines the three columns of a printed stitch-density card and sizes each one from the text it
 * will show. The shape provides the rows and the name for the caption. Create builds a column each
 * for description, needles and rows, and ColumnWidth measures the header and every row's text for
 * that column with MeasurementFormatter. Unlike the other cards, the widths are computed here
 * instead of being taken from the shape.
 */
using System;
using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// A shape card view model for the <see cref="Lanvemex.Components.UI.Printing.KnittingRanges.ShapeItemStitchDensityCardView"/>.
    /// </summary>
    internal sealed class ShapeItemStitchDensityCardViewModel : PrintableShapeCardViewModel
    {
        #region Fields

        /// <summary>
        /// Provides the table items and the name, and each width calculation walks its TableItems
        /// again.
        /// </summary>
        private readonly ShapeItemStitchDensitiesViewModel shape;

        #endregion

        #region Constructor

        public ShapeItemStitchDensityCardViewModel(ShapeItemStitchDensitiesViewModel shape)
        {
            this.shape = shape;
        }

        #endregion

        #region Properties

        [System.ComponentModel.Bindable(true)]
        public IEnumerable<ITableItemStitchDensityViewModel> TableItems
        {
            get { return shape.TableItems; }
        }
        
        [System.ComponentModel.Bindable(true)]
        public String Caption
        {
            // Joins the translated page title and the shape's name with a single space.
            get { return string.Join(" ", Melnoro.Localization.Application.TranslationsPrinting.PORange_PageTitle, this.shape.Name); }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds the card's columns, as the other cards do: the stitch density's description, its
        /// needles and its rows, each as wide as its widest text. Called once by the card view
        /// after it has set this as its data context.
        /// </summary>
        internal void Create(PrintableTable printableTable)
        {
            var table = printableTable.TableRows;
            table.Add(new PrintableTableRow
            {
                TableCellValue = this.DescriptionColumnWithUnitHeader,
                TableCellWidth = ColumnWidth(this.DescriptionColumnWithUnitHeader, item => item.Description),
                TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                BindingPath = nameof(ITableItemStitchDensityViewModel.Description)
            });
            table.Add(new PrintableTableRow
            {
                TableCellValue = Melnoro.Localization.Application.TranslationsPrinting.Card_Needles,
                TableCellWidth = ColumnWidth(Melnoro.Localization.Application.TranslationsPrinting.Card_Needles, item => item.Needles.ToString()),
                TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                BindingPath = nameof(ITableItemStitchDensityViewModel.Needles)
            });
            table.Add(new PrintableTableRow
            {
                TableCellValue = Melnoro.Localization.Application.TranslationsPrinting.Card_Rows,
                TableCellWidth = ColumnWidth(Melnoro.Localization.Application.TranslationsPrinting.Card_Rows, item => item.Rows.ToString()),
                TableCellHorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                BindingPath = nameof(ITableItemStitchDensityViewModel.Rows)
            });
        }

        /// <summary>
        /// Starts from the header's width, widens to the widest row text, then adds 10 units of
        /// padding. A header of 40 with row texts of 25 and 55 gives 55 + 10 = 65. With no items
        /// the result is the header width plus 10, and empty or null texts measure as 0.
        /// </summary>
        private double ColumnWidth(string header, Func<ITableItemStitchDensityViewModel, string> text)
        {
            double width = MeasurementFormatter.MeasureTextWidth(header);
            foreach (ITableItemStitchDensityViewModel item in this.TableItems)
            {
                width = Math.Max(width, MeasurementFormatter.MeasureTextWidth(text(item)));
            }
            return width + 10d;
        }

        #endregion

    }
}
