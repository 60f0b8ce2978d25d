/*
 * Routed event arguments that carry a checkable ribbon command parameter, which is then exposed as
 * a settable plain object.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Input;

using System.Windows;


namespace Lanvemex.Components.UI.MainWindow
{
    public class DockWindowCustomEventArgs: RoutedEventArgs
    {
        public DockWindowCustomEventArgs(ICheckableCommandParameter parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; set; }
    }
}
