/*
 * Tells, for a multi-binding of a GridViewColumnHeader and its ListView, whether that header
 * belongs to the first column of the list's GridView.
 */
namespace Lanvemex.Components.UI.CommonResources.Converter
{
    using System;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Converts check if the first column of a listviews is selected.
    /// </summary>
    public class IsFirstColumnInListViewConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var currentColumnHeader = values[0] as GridViewColumnHeader;
            var listviewItems = values[1] as ListView;
            // A null or wrongly typed header or list gives false. The View is cast straight to
            // GridView, so another view type throws, and First throws when the GridView has no
            // columns.
            if (currentColumnHeader != null && listviewItems != null && ((GridView)listviewItems.View).Columns.First() == currentColumnHeader.Column)
            {
                return true;
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
