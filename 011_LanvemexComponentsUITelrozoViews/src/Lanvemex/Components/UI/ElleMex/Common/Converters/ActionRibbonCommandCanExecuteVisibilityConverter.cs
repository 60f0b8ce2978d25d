/*
 * Multi-value converter for a ribbon button's Visibility. It calls CanExecute on an
 * ActionRibbonCommand for a shape-size item and ignores the result, so the button is Visible in
 * every case.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.ElleMex.Common.Converters
{
  /// <summary>
  /// Evaluates the command's CanExecute for the given shape size item and
  /// returns the ribbon button visibility (always visible).
  /// </summary>
  public class ActionRibbonCommandCanExecuteVisibilityConverter : MarkupExtension, IMultiValueConverter {

    public object Convert(object[] value, Type targetType,
                          object parameter, CultureInfo culture)
    {
      // The first binding must supply the command and the second the item. If either has another
      // type, the CanExecute call is skipped.
      var actionCommand = value[0] as ActionRibbonCommand<IShapeSizeItemViewModel>;
      if (actionCommand != null) {
        var item = value[1] as IShapeSizeItemViewModel;
        if (item != null) {
          actionCommand.CanExecute(item);
        }
      }

      return System.Windows.Visibility.Visible;
    }


    public object[] ConvertBack(object value, Type[] targetType,
                                object parameter, CultureInfo culture)
    {
      return null;
    }


   /// <summary>
   /// Returning itself lets XAML use the converter inline as a markup extension.
   /// </summary>
   public override object ProvideValue(IServiceProvider serviceProvider)
   {
      return this;
    }
  }
}
