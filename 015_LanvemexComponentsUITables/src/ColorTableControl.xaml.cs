/*
 * Code-behind for the color table markup. It exposes the data context as the color table view
 * model, or null when the context is another type.
 */
using Lanvemex.Components.Infrastructure;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    /// <summary>
    /// Interaction logic for ColortableControl.xaml
    /// </summary>
    public partial class ColorTableControl : TableControlBase, IColorTableControl
    {
        public ColorTableControl()
        {
            InitializeComponent();
        }

        public IColorTableViewModel ViewModel => DataContext as IColorTableViewModel;
    }
}
