/*
 * Extends the default paste conversion with two target types. A WMNType value passes through only
 * when it already has exactly that type. An ImageTextComboBoxItem yields the helper object of its
 * drop-down content. For any other target type, the base result and success flag are returned
 * unchanged.
 */
#region

using System;
using System.Globalization;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.CommonResources.Converter;
using Lanvemex.Components.UI.Helpers;

#endregion

namespace Lanvemex.Components.UI.Tables
{
    internal class CopyPasteConverter : DefaultPasteConverter
    {
        public override object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            Boolean? success;
            // Calls the overload that reports success and discards the flag.
            return Convert(value, targetType, parameter, culture, out success );
        }

        public override object Convert( object value, Type targetType, object parameter, CultureInfo culture, out Boolean? success )
        {
            // The base conversion runs for every target type, but its result is returned only when
            // no special case below returns a value of its own.
            Object result = base.Convert( value, targetType, parameter, culture, out success );

            if (targetType == typeof(WMNType))
            {
                if (value.GetType() != targetType)
                {
                    success = false;
                    return null;
                }

                success = true;

                return value;
            }

            if (targetType == typeof(ImageTextComboBoxItem))
            {
                var comboBoxItem = value as ImageTextComboBoxItem;

                if (comboBoxItem != null)
                {
                    success = true;
                    return comboBoxItem.DropDownContent.HelperObject;
                }

                // A value that is not a combo box item sets the flag to failure but still falls
                // through and returns the base result.
                success = false;
            }

            return result;
        }
    }
}
