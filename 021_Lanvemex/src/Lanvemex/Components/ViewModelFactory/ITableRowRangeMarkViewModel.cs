using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefRowRangeMark"/> Schicht. </summary>
    public interface ITableRowRangeMarkViewModel : ITableRefBaseViewModel<ITableRefRowRangeMark, ITableItemRefRowRangeMark, ITableItemRowRangeMarkViewModel>
    {
        /// <summary> Event, das ausgelöst wird, wenn sich die Eigenschaften eines Eintrages ändern. </summary>
        event EventHandler<EventArgs<ITableItemRowRangeMarkViewModel, TableItemRefRowRangeMarkProperties>> ItemChanged;
    }
}
