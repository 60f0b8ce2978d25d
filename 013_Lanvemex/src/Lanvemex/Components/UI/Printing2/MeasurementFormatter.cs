using System;
using System.Windows;
using System.Windows.Media;
using System.Globalization;

namespace Lanvemex.Components.UI.Printing2
{
    /// <summary>
    /// Measures the width a text takes when it is printed. Typically used to size the columns made of <see cref="PrintableTableRow"/>s.
    /// </summary>
    internal static class MeasurementFormatter
    {

        #region Public methods

        /// <summary>
        /// Measures with one fixed typeface at size 12 in the current culture, so the result only
        /// matches text printed with those same settings.
        /// </summary>
        public static Double MeasureTextWidth(String value)
        {
            // A null or empty value measures as zero width instead of being passed to
            // FormattedText.
            if (!String.IsNullOrEmpty(value))
            {
                return new FormattedText(value, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("FONT_FAMILY"), 12.0, Brushes.Black).Width;
            }
            else
            {
                return 0.0;
            }
        }

        #endregion
    }
}
