using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefReclaiming"/> Schicht. </summary>
    public interface ITableReclaimingViewModel : ITableRefParameterBaseViewModel<ITableRefReclaiming, ITableItemRefReclaiming, ITableItemReclaimingViewModel, ITableItemRefNodeReclaiming, ITableItemNodeReclaimingViewModel>
    {
        /// <summary> Event, das die Eigenschaftsänderung meldet. </summary>
        event EventHandler<EventArgs<ITableItemReclaimingViewModel, TableItemRefReclaimingProperties>> ItemChanged;
    }
}
