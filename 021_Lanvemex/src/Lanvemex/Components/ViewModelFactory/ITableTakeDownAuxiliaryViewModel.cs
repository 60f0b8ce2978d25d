using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefTakeDownAuxiliary"/>.
  /// </summary>
  public interface ITableTakeDownAuxiliaryViewModel : ITableRefParameterBaseViewModel<ITableRefTakeDownAuxiliary, ITableItemRefTakeDownAuxiliary, ITableItemTakeDownAuxiliaryViewModel, ITableItemRefNodeTakeDownAuxiliary, ITableItemNodeTakeDownAuxiliaryViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemTakeDownAuxiliaryViewModel, TableItemRefTakeDownAuxiliaryProperties>> ItemChanged;
  }
}
