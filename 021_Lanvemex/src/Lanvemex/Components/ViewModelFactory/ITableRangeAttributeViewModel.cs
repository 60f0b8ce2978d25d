using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefRangeAttribute"/> Schicht. </summary>
    public interface ITableRangeAttributeViewModel : ITableRefBaseViewModel<ITableRefRangeAttribute, ITableItemRefRangeAttribute, ITableItemRangeAttributeViewModel>
    {
        /// <summary> Das Event zur Aktualisierung der Eigenschaft </summary>
        event EventHandler<EventArgs<ITableItemRangeAttributeViewModel, TableItemRefRangeAttributeProperties>> ItemChanged;
    }
}
