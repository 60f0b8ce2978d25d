/*
 * Contract for a settable set of selected repository items of type T, with an event for changes to
 * that selection.
 */
using System;
using System.Collections.Generic;

using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.Business.SelectionService
{
    public interface ISelectedViewModels<T> where T : IRepositoryItem
    {
        event EventHandler<EventArgs<IEnumerable<T>>> SelectedItemsChanged;

        IEnumerable<T> SelectedItems { get; set; }
    }
}
