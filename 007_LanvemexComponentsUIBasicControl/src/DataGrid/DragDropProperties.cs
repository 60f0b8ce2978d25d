using System;
using System.Windows.Input;

namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// Settings for how a grid element accepts drops. Holds only values; enforcing them is left to
    /// the code that reads these properties.
    /// </summary>
    public class DragDropProperties
    {
        #region Properties

        /// <summary>
        /// DropCommand - Command tp execute when the element is dropped.
        /// </summary>
        public ICommand DropCommand { get; set; }

        /// <summary>
        /// DropType - The drop type this element will accept.
        /// </summary>
        public Type DropType { get; set; }

        /// <summary>
        /// IsDropAllowed - Should we allow drop on this element.
        /// </summary>
        public bool IsDropAllowed { get; set; }

        #endregion
    }
}
