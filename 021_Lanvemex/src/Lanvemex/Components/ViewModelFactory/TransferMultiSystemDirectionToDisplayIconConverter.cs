/*
 * Turns a transfer direction into a WPF icon for data binding. Convert parses the bound value's
 * text as a TransferDirectionInstruction, loads the stored image for the both-sides, front or rear
 * case and converts it to a WPF image; any other input gives null. The class is also a markup
 * extension that supplies itself.
 */
namespace Lanvemex.Components.ViewModelFactory
{
    using System;
    using System.Globalization;
    using System.Windows.Markup;
    using Lanvemex.Components.Data.PatternData.State;
    
    public class TransferMultiSystemDirectionToDisplayIconConverter : MarkupExtension, System.Windows.Data.IValueConverter
    {
        public TransferMultiSystemDirectionToDisplayIconConverter()
        {
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            IControlDataEnums.TransferDirectionInstruction direction;
            
            // Parsing the value's text accepts an enum instance, whose ToString gives its member
            // name, as well as a plain name string.
            if (System.Enum.TryParse<IControlDataEnums.TransferDirectionInstruction>(value.ToString(), out direction))
            {
                switch (direction)
                {
                    case IControlDataEnums.TransferDirectionInstruction.ToFrontAndToRear:
                        return (ResourceHelper.GetResourceObject("SintralPlus_ChangeTransferActionCommandDirectionAllKey", Name2.None, Name2.None, Name2.None) as System.Drawing.Image).ToWPFImage(false);
                    case IControlDataEnums.TransferDirectionInstruction.ToFront:
                        return (ResourceHelper.GetResourceObject("SintralPlus_ChangeTransferActionCommandDirectionFrontKey", Name2.None, Name2.None, Name2.None) as System.Drawing.Image).ToWPFImage(false);
                    case IControlDataEnums.TransferDirectionInstruction.ToRear:
                        return (ResourceHelper.GetResourceObject("SintralPlus_ChangeTransferActionCommandDirectionRearKey", Name2.None, Name2.None, Name2.None) as System.Drawing.Image).ToWPFImage(false);
                }
            }

            // Reached for unparsable text and for any direction besides the three handled ones.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning this instance lets XAML use the converter inline, without a resource
            // entry.
            return this;
        }
    }
}
