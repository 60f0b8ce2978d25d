using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefRowSintralFunctionCall"/> Schicht. </summary>
    public interface ITableRowSintralFunctionCallViewModel : ITableRefBaseViewModel<ITableRefRowSintralFunctionCall, ITableItemRefRowSintralFunctionCall, ITableItemRowSintralFunctionCallViewModel>
    {
        /// <summary> Event, das ausgelöst wird, wenn sich die Eigenschaften eines Eintrages ändern.  </summary>
        event EventHandler<EventArgs<ITableItemRowSintralFunctionCallViewModel, TableItemRefRowSintralFunctionCallProperties>> ItemChanged;
    }
}
