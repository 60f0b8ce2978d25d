using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    /// <summary>
    /// Represents a selectable item in a ListBox.
    /// </summary>
    public class NoDragSelectionListBoxItem : ListBoxItem
    {
        #region Member

        /// <summary>
        /// Gets the <see cref="Selector"/> containing this object.
        /// </summary>
        private Selector ParentSelector
        {
            get
            {
                return ItemsControl.ItemsControlFromItemContainer(this) as Selector;
            }
        }

        #endregion Member

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Releases the capture the parent selector takes on mouse down, so dragging across
            // items does not move the selection; this throws if the item is not inside a Selector.
            ParentSelector.ReleaseMouseCapture();
        }
    }
}
