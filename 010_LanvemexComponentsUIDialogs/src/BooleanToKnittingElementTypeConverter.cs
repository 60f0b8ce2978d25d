using System;
using System.Globalization;
using System.Windows.Data;

using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.UI.Dialogs
{
  /// <summary>
  /// A bindable converter to transform values of KnittingElementTypes
  /// </summary>
  public class BooleanToKnittingElementTypeConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Both value and parameter are parsed by name, so each must be a member name or number of
      // KnittingElementTypes; null throws.
      KnittingElementTypes valueAsType = (KnittingElementTypes)Enum.Parse(typeof(KnittingElementTypes), value.ToString());
      return ((KnittingElementTypes)Enum.Parse(typeof(KnittingElementTypes), parameter.ToString()) == valueAsType);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value is bool && (bool)value)
      {
        // Only a checked radio button yields a type; unchecking yields Undefined, so the bound
        // property must tolerate Undefined.
        return (KnittingElementTypes)Enum.Parse(typeof(KnittingElementTypes), parameter.ToString());
      }

      return KnittingElementTypes.Undefined;
    }
  }
}
