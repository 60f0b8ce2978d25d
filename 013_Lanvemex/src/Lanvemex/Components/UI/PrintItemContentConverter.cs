using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Lanvemex.Components.Data.PatternData.PrintData;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// What the print items' templates (Printing/PrintResources.xaml) show of an item that a print
    /// panel places: a text's content, the XAML package the page editor stores, as its text; a table
    /// as its cells' texts, row by row; an arrow as its line from its start, where the panel places
    /// it, to its end.
    /// </summary>
    internal sealed class PrintItemContentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IPrintItemArrow arrow)
            {
                return new LineGeometry(new Point(), new Point(arrow.EndPosition.X - arrow.Position.X, arrow.EndPosition.Y - arrow.Position.Y));
            }
            if (value is IPrintItemTable table)
            {
                return Enumerable.Range(0, table.RowHeightPositions.Length)
                    .SelectMany(row => Enumerable.Range(0, table.ColumnWidthPositions.Length).Select(column => GetText(table.GetContent(row, column))))
                    .ToList();
            }
            return GetText((byte[])value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A text or cell without content (an empty table cell holds none) shows no text.
        /// </summary>
        private static string GetText(byte[] content)
        {
            if (content == null)
            {
                return string.Empty;
            }
            var document = new FlowDocument();
            var range = new TextRange(document.ContentStart, document.ContentEnd);
            using (var stream = new MemoryStream(content))
            {
                range.Load(stream, DataFormats.XamlPackage);
            }
            return range.Text;
        }
    }
}
