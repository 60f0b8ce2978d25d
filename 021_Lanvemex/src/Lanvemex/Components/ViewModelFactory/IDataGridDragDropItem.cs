using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    ///     Allows the drag and drop behavior within a standard DataGrid.
    /// </summary>
    public interface IDataGridDragDropItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Queried by the grid before a drag starts.
        /// </summary>
        bool CanDrag { get; }

        bool CanDrop { get; }

        /// <summary>
        /// Checks a specific drop pairing; CanDrop answers only in general.
        /// </summary>
        bool CanDropItem(IDataGridDragDropItem dataGridDragDropItem);
    }
}
