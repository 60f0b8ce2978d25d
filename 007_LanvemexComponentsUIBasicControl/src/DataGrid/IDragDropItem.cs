using System.ComponentModel;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// Drag and drop contract; extends INotifyPropertyChanged so changes to these members can be
    /// observed.
    /// </summary>
    public interface IDragDropItem : INotifyPropertyChanged
    {
        /// <summary>
        /// CanDrop - The element can be dropped
        /// </summary>
        bool CanDrop { get; }

        /// <summary>
        /// CanDrag - The element can be dragged
        /// </summary>
        bool CanDrag { get; }

        /// <summary>
        /// CanDropItem - Returns if the item can be dropped on this item.
        /// </summary>
        /// <param name="dragDropItem">Item to check</param>
        /// <returns>If the item can be dropped</returns>
        bool CanDropItem(IDragDropItem dragDropItem);
    }
}
