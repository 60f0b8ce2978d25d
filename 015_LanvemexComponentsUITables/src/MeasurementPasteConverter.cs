/*
 * Converts pasted cell values for the measurement table. Text targets go through the view model's
 * GetValidDescription and are always reported as successful, while every other target type falls
 * back to the default paste conversion.
 */
using Lanvemex.Components.UI.CommonResources.Converter;
using System;
using System.Globalization;

namespace Lanvemex.Components.UI.Tables
{
    public class MeasurementPasteConverter : DefaultPasteConverter
    {
        public MeasurementPasteConverter(TableMeasurementControlViewModel viewModel)
        {
            this.TableMeasurementControlViewModel = viewModel;
        }
       
        public TableMeasurementControlViewModel TableMeasurementControlViewModel { get; }

        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture, out bool? success)
        {
            if (targetType == typeof(string))
            {
                success = true;
                // Calls ToString on value directly, so value must be non-null for string targets.
                return this.TableMeasurementControlViewModel.GetValidDescription(value.ToString());
            }
            else
            {
                return base.Convert(value, targetType, parameter, culture, out success);
            }
        }
    }
}
