/*
 * Chooses context-menu container styles from the application resources by item type. Other items
 * fall back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    public class ContextMenuItemStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if(item != null)
            {
                var itemType = item.GetType();

                // The type is compared exactly, so subclasses of MenuItem or Separator get the
                // base style. FindResource throws when the key is missing.
                if( itemType == typeof(MenuItem))
                {
                    if (item is MenuItem)
                        return Application.Current.FindResource("DockingContextMenuItemContainerStyle") as Style;
                }
                else if (itemType == typeof(Separator) && item is Separator)
                    return Application.Current.FindResource("SeparatorBaseStyle") as Style;
            }

            return base.SelectStyle(item, container);
        }
    }
}
