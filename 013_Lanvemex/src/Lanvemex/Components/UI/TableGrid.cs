/*
 * A Grid subclass that adds nothing to the base Grid beyond its constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI
{
    public class TableGrid : Grid
    {
        public TableGrid()
            : base()
        {
        }
    }
}
