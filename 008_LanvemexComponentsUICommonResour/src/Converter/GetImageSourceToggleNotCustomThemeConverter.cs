/*
 * Returns a square bitmap of a vector icon for a toggle button state. When the bound bool is true,
 * the icon named by the parameter is loaded. When it is false, the name is swapped to or from its
 * "_White" variant. The icon size comes from the two digits that end the name, before any "_White"
 * suffix, and is 16 by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    public class GetImageSourceToggleNotCustomThemeConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A value that is not a bool, or a missing parameter, yields no image.
            if (value == null || parameter == null || !(value is bool)) return null;
            var isChecked = (bool)value;
            var iconName = parameter as string;

            if (string.IsNullOrEmpty(iconName)) return null;

            var iconSize = 16;

            // The size suffix is read from just before "_White" when present.
            if (iconName.EndsWith("_White", StringComparison.Ordinal))
            {
                int entry;
                // For "Save24_White" (length 12) the two characters at index 4 give 24; if those
                // characters are not digits the size stays 16.
                if (iconName.Length >= 8 && int.TryParse(iconName.Substring(iconName.Length - 8, 2), out entry))
                {
                    iconSize = entry;
                }
            }
            else
            {
                int entry;
                // Without the suffix the last two characters are read, so "Save24" gives 24 and
                // "Save" keeps 16.
                if (iconName.Length >= 2 && int.TryParse(iconName.Substring(iconName.Length - 2, 2), out entry))
                {
                    iconSize = entry;
                }
            }


            if (!isChecked)
            {
                // There does not exist a ImageLibrary.LoadVectorGraphic with a Name + theme support with the standrad _(Number)
                if (iconName.EndsWith("_White", StringComparison.Ordinal))
                {
                    // Removing the six characters of "_White" gives the base name, so an unchecked
                    // "Save24_White" loads "Save24".
                    iconName = iconName.Remove((iconName.Length - 6), 6);
                }
                else
                {
                    iconName = iconName + "_White";
                }
            }

            var graphic = Lanvemex.ImageLibrary.LoadVectorGraphic(iconName, false);
            // An unknown icon name yields no image instead of throwing.
            if (graphic == null) return null;
            // The parsed size is passed as both width and height, so the bitmap is always square.
            return graphic.CreateBitmap(iconSize, iconSize);

        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length != 0)
            {
                var concatenated = values.Where(value => value != null).Aggregate(string.Empty, (current, value) => current + value.ToString());
                return Convert(concatenated, null, null, null);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
