/*
 * Lists the kinds of cell template a data grid column can use, numbered 0 to 9.
 */
namespace Lanvemex.Components.UI.BasicControls.Controls.DataGrid
{
    /// <summary>
    /// TextCellTemplate is 0, so it is the default value of this enum.
    /// </summary>
    public enum DataGridCellTemplate
    {
        TextCellTemplate = 0,
        NumberCellTemplate = 1,
        CheckBoxCellTemplate = 2,
        ComboBoxCellTemplate = 3,
        HeadLineComboBoxCellTemplate = 4,
        IconTemplate = 5,
        ImageTemplate = 6,
        CustomTemplate = 7,
        ShowSubItemsTemplate = 8,
        PopupButtonTemplate = 9
    }
}
