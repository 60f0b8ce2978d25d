using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// The table of a printed card (the knitting range, stitch density and facet cards): a read-only
    /// grid over the card's items whose columns are the <see cref="PrintableTableRow"/>s the card's
    /// view model adds to <see cref="TableRows"/>. Card views hand it to their view model's Create,
    /// and the view models, which add a column per row.
    /// </summary>
    internal sealed class PrintableTable : DataGrid
    {
        private readonly ObservableCollection<PrintableTableRow> tableRows = new ObservableCollection<PrintableTableRow>();

        public PrintableTable()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            HeadersVisibility = DataGridHeadersVisibility.Column;
            CanUserSortColumns = false;
            tableRows.CollectionChanged += OnTableRowsChanged;
        }

        /// <summary>
        /// The column descriptions; each one added becomes a column at the right end.
        /// </summary>
        public ObservableCollection<PrintableTableRow> TableRows
        {
            get { return tableRows; }
        }

        private void OnTableRowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems == null)
            {
                return;
            }
            foreach (PrintableTableRow row in e.NewItems)
            {
                var cellStyle = new Style(typeof(TextBlock));
                cellStyle.Setters.Add(new Setter(HorizontalAlignmentProperty, row.TableCellHorizontalAlignment));
                Columns.Add(new DataGridTextColumn
                {
                    Header = CreateHeader(row),
                    Width = new DataGridLength(row.TableCellWidth),
                    Binding = new Binding(row.BindingPath),
                    ElementStyle = cellStyle
                });
            }
        }

        /// <summary>
        /// A brush header is drawn as a small image, a text header as its text; the unit text, where
        /// there is one, follows.
        /// </summary>
        private static object CreateHeader(PrintableTableRow row)
        {
            var header = new StackPanel { Orientation = Orientation.Horizontal };
            var brush = row.TableCellValue as Brush;
            if (brush != null)
            {
                header.Children.Add(new Rectangle { Width = 16, Height = 16, Fill = brush });
            }
            else
            {
                header.Children.Add(new TextBlock { Text = row.TableCellValue as string });
            }
            if (!string.IsNullOrEmpty(row.TableCellValueUnit))
            {
                header.Children.Add(new TextBlock { Text = row.TableCellValueUnit });
            }
            return header;
        }
    }
}
