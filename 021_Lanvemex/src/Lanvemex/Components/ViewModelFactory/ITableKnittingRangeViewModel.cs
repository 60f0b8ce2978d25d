using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefKnittingRange"/> Schicht. </summary>
    public interface ITableKnittingRangeViewModel : ITableRefBaseViewModel<ITableRefKnittingRange, ITableItemRefKnittingRange, ITableItemKnittingRangeViewModel>
    {
        /// <summary> Event, das bei Änderung der Platzierungen ausgelöst wird. </summary>
        event EventHandler<EventArgs> KnittingRangePlacementCollectionChanged;
    }
}
