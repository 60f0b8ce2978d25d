using System.Collections.Generic;
using System.Windows;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// The undo history that the print pages of one editor share, in the order the steps were
    /// made; CurrentIndex is the last step applied (-1: none). It also keeps the page and the
    /// position of the last right click, where the pages place new elements.
    /// </summary>
    internal sealed class PrintPages : List<PrintPageCommand>
    {
        public static PrintPage ActivePage { get; set; }

        public static Point MousePosition { get; set; }

        public int CurrentIndex { get; set; } = -1;

        /// <summary>
        /// The step at CurrentIndex, or null when none is applied.
        /// </summary>
        public PrintPageCommand CurItem
        {
            get { return CurrentIndex >= 0 && CurrentIndex < Count ? this[CurrentIndex] : null; }
        }

        /// <summary>
        /// Starts a new step: the undone steps after the current one can no longer be redone.
        /// </summary>
        public void BeginEdit()
        {
            if (CurrentIndex < Count - 1)
            {
                RemoveRange(CurrentIndex + 1, Count - CurrentIndex - 1);
            }
        }

        public void AddCommand(PrintPageCommand command)
        {
            Add(command);
        }
    }
}
