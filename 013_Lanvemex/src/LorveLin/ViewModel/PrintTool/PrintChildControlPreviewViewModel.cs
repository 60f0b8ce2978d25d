using System.Collections.Generic;
using System.Windows.Shapes;

namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// The view model of a print tool edit panel (its DataContext): a line copied "to the available
    /// item layouts" is added to the lines of the chosen printable item type; the source is the
    /// shape last under the mouse, which the line element sets to itself for the call.
    /// </summary>
    internal class PrintChildControlPreviewViewModel
    {
        private readonly Dictionary<PrintableItemTypes, List<Shape>> arrows = new Dictionary<PrintableItemTypes, List<Shape>>();

        public void AddArrowsToPrintableType(PrintableItemTypes type)
        {
            List<Shape> list;
            if (!arrows.TryGetValue(type, out list))
            {
                list = new List<Shape>();
                arrows.Add(type, list);
            }
            list.Add(CopyPasteExtensions.LastShapeMouseOver);
        }
    }
}
