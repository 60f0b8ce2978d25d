/*
 * Declares a table view model whose items are data items, adding ribbon commands that add one or
 * many sub-items or paste one as a new sub-item.
 */
using Lanvemex.Components.Infrastructure;
using System.Collections.Generic;

namespace Lanvemex.Components.UI.Tables
{
    public interface ITableDataBaseViewModel<T> : ITableBaseViewModel<T>, ICleanup where T : ITableDataBaseItemVM
    {
        ActionRibbonCommand<ITableBaseItemVM> AddSubItem { get; }
        ActionRibbonCommand<IEnumerable<ITableBaseItemVM>> AddSubItems { get; }
        ActionRibbonCommand<ITableBaseItemVM> PasteAsNewSubItem { get; }
    }
}
