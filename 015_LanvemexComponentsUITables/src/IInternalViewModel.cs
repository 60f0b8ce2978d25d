/*
 * Exposes the current table grid control plus copy and paste context commands that take an IList
 * argument.
 */
namespace Lanvemex.Components.UI.Tables
{
    public interface IInternalViewModel
    {
        TableDataGridBase CurrentGridControl { get; }

        ActionRibbonCommand<System.Collections.IList> CopyItemContextCommand { get; }

        ActionRibbonCommand<System.Collections.IList> PasteItemContextCommand { get; }
    }
}
