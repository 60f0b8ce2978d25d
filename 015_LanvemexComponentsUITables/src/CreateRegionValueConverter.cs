/*
 * Packs the two values of a multi-binding, a design region view model and a list of items, into
 * one CreateRegionValue. ProvideValue returns the converter itself, so XAML can create it inline
 * without a resource, and ConvertBack returns an empty array.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
  public class CreateRegionValue
  {
    public IDesignRegionViewModel DesignRegionViewModel { get; set; }
    public IList Items { get; set; }
  }

  public class CreateRegionValueConverter : MarkupExtension, IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      // Any other number of inputs yields null. An input of the wrong type does not throw: the
      // `as` casts leave that property null.
      if (values.Length == 2)
      {
        return new CreateRegionValue
        {
          DesignRegionViewModel = values[0] as IDesignRegionViewModel,
          Items = values[1] as IList
        };
      }
      return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      return new object[0];
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      return this;
    }
  }
}
