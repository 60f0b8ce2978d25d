/*
 * Code-behind for the color parameter table markup. It exposes the data context as the color
 * parameter view model, or null when the context is another type.
 */
using Lanvemex.Components.Infrastructure;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for ColorParameterTableControl.xaml
    /// </summary>
    public partial class ColorParameterTableControl : TableControlBase, IColorParameterTableControl
    {
        public ColorParameterTableControl()
        {
            InitializeComponent();
        }

        public IColorParameterViewModel ViewModel => DataContext as IColorParameterViewModel;
    }
}
