/*
 * Produces a bool for a multi-binding that tells whether the TextBox in the first value has its
 * Text bound to a numeric property. It follows the Text binding expression to its data item and
 * binding path. It then looks up that path as a property on the item's runtime type by reflection
 * and compares the property type with a fixed list of numeric types. Any missing link in that
 * chain gives false.
 */
using System;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    public class DataTypeToTextBoxAlignmentConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool isBinding = false;
            // Only values[0] is read, and an empty array throws here.
            var tb = values[0] as TextBox;
            if (tb != null)
            {
                var expression = tb.GetBindingExpression(TextBox.TextProperty);
                if (expression != null)
                {
                    var item = expression.DataItem;
                    if (item != null)
                    {
                        var path = expression.ParentBinding.Path;
                        if (path != null)
                        {
                            var s = path.Path;
                            // The whole path string is used as one property name, so a dotted path
                            // such as "Address.Zip" finds no property and gives false.
                            PropertyInfo propertyInfo = item.GetType().GetProperty(s);
                            if (propertyInfo != null)
                            {
                                var propertyType = propertyInfo.PropertyType;
                                // Nullable numbers such as int? and types like byte or ulong are
                                // not in this list, so they give false.
                                if (propertyType == typeof(int) || propertyType == typeof(short) || propertyType == typeof(ushort) || propertyType == typeof(double) || propertyType == typeof(float) || propertyType == typeof(long) || propertyType == typeof(uint) || propertyType == typeof(decimal))
                                {
                                    isBinding = true;
                                }
                            }
                        }
                    }
                }
            }
            return isBinding;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("Convert Back in DataTypeToTextBoxAlignment");
        }
    }
}
