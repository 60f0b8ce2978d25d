/*
 * Holds settings for controls inside data grid cells as strings and boolean flags, with no logic
 * of its own.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    public class InnerControlStyles
    {
        public string ComboBoxItemTemplateSelector { get; set; }
        public string ComboBoxItemContainerStyleSelector { get; set; }
        public string ToolTipDataTemplate { get; set; }
        public string CustomDataTemplate { get; set; }
        public string CustomEditDataTemplate { get; set; }
        public string HeadLineComboBoxTemplate { get; set; }
        /// <summary>
        /// All four flags are plain bools that start false; nothing here stops more than one
        /// ShowComboBoxAs flag from being set at once.
        /// </summary>
        public bool IsSynchronizedWithCurrentItem { get; set; }
        public bool ShowComboBoxAsImageTextComboBox { get; set; }
        public bool ShowComboBoxAsMultiline { get; set; }
        public bool ShowComboBoxAsPopupConfig { get; set; }
        public string TextBlockStyle { get; set; }
    }
}
