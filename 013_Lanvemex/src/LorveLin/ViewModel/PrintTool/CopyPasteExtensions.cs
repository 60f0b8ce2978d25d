using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// State of the print tool's copy and paste shared by its line elements (PrintActiveElement):
    /// whether the tool is active (only then can a line be dragged or edited), the shape last under
    /// the mouse (the source of a copy), and the opening of an element's context menu. The menu is
    /// anchored as the data grid's OpenContextMenu does it.
    /// </summary>
    internal static class CopyPasteExtensions
    {
        public static bool ActiveTool { get; set; }

        public static Shape LastShapeMouseOver { get; private set; }

        public static void ShapeMouseOver(Shape shape)
        {
            LastShapeMouseOver = shape;
        }

        public static void OpenContextMenu(this FrameworkElement element, System.Windows.Controls.ContextMenu contextMenu)
        {
            contextMenu.Placement = PlacementMode.Mouse;
            contextMenu.PlacementTarget = null;
            contextMenu.PlacementTarget = element;
            element.ContextMenu = contextMenu;
        }
    }
}
