/*
 * Gathers the elements of a multi-binding into a collection of drop targets, leaving out nulls,
 * and acts as its own markup extension so XAML can create it inline.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System;
using System.Linq;

namespace Lanvemex.Components.UI.BasicControls.Controls.DragAndDrop
{
    /// <summary>
    /// A <see cref="IMultiValueConverter"/> that converts an array of <see cref="UIElement"/> to a <see cref="Collection{UIElement}"/>.
    /// </summary>
    public class DropTargetsConverter : MarkupExtension, IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                Collection<UIElement> dropTargets = new Collection<UIElement>();
                // Null entries are skipped; any non-null value that is not a UIElement makes Cast
                // throw an InvalidCastException.
                foreach (var value in values.Cast<UIElement>().Where(targetElement => targetElement != null))
                {
                    dropTargets.Add(value);
                }

                return dropTargets;
            }

            // A null values array gives null, not an empty collection.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returning the instance itself lets XAML use the converter inline without declaring it as
        /// a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
