using System;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary> ViewModel der <see cref="ITableRefRackingCorrection"/>  Schicht. </summary>
    public interface ITableRackingCorrectionViewModel : ITableRefParameterBaseViewModel<ITableRefRackingCorrection, ITableItemRefRackingCorrection, ITableItemRackingCorrectionViewModel, ITableItemRefNodeRackingCorrection, ITableItemNodeRackingCorrectionViewModel>
    {
        /// <summary> Event bei Änderungen an den Eigenschaften der Einträge </summary>
        event EventHandler<EventArgs<ITableItemRackingCorrectionViewModel, TableItemRefRackingCorrectionProperties>> ItemChanged;
   }
}
