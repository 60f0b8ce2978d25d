using Lanvemex.Components.ViewModelFactory;
using Melnoro.Localization.Application;

namespace CydeVik.CI.Wpf.Components.UI.Printing
{
    /// <summary>
    /// The print page editor's own texts (in TranslationsPrinting): the tool tips and menu labels of a
    /// table's add and remove buttons, the first text of new table cells, and the restore menu's
    /// label of a hidden single shape.
    /// </summary>
    internal static class PrintCustomValuesCaptions
    {
        public static string AddColumnToolTip => TranslationsPrinting.ResourceManager.GetString("PrintPage_AddColumnToolTip");

        public static string AddRowToolTip => TranslationsPrinting.ResourceManager.GetString("PrintPage_AddRowToolTip");

        public static string RemoveColumnToolTip => TranslationsPrinting.ResourceManager.GetString("PrintPage_RemoveColumnToolTip");

        public static string RemoveRowToolTip => TranslationsPrinting.ResourceManager.GetString("PrintPage_RemoveRowToolTip");

        public static string AppendColumn => TranslationsPrinting.ResourceManager.GetString("PrintPage_AppendColumn");

        public static string AppendRow => TranslationsPrinting.ResourceManager.GetString("PrintPage_AppendRow");

        public static string NewTableCellText => TranslationsPrinting.ResourceManager.GetString("PrintPage_NewTableCellText");

        public static string NewColumnCellText => TranslationsPrinting.ResourceManager.GetString("PrintPage_NewColumnCellText");

        public static string NewRowCellText => TranslationsPrinting.ResourceManager.GetString("PrintPage_NewRowCellText");

        /// <summary>
        /// A single shape is named by the description of its fabric piece.
        /// </summary>
        public static string GetSingleShapeText(ITableItemFabricPieceViewModel singleShape)
        {
            return singleShape.Description;
        }
    }
}
