using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.ElleMex.Common.Converters
{
    /// <summary>
    /// Gives 1 / zoom: a scale by it takes back the zoom of the canvas around, so what stands on it
    /// keeps its size on screen. Zoom 4 gives 0.25.
    /// </summary>
    public class ZoomCompensationConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return 1 / (double)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
