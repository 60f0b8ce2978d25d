/*
 * A ListBox that generates NoDragSelectionListBoxItem containers for its items and lets items
 * already of that type act as their own containers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class NoDragSelectionListBox : ListBox
    {
        #region Overrides of ItemsControl

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new NoDragSelectionListBoxItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is NoDragSelectionListBoxItem;
        }

        #endregion
    }
}
