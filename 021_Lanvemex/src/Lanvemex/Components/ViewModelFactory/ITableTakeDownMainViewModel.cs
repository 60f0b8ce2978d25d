using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefTakeDownMain"/>.
  /// </summary>
  public interface ITableTakeDownMainViewModel : ITableRefParameterBaseViewModel<ITableRefTakeDownMain, ITableItemRefTakeDownMain, ITableItemTakeDownMainViewModel, ITableItemRefNodeTakeDownMain, ITableItemNodeTakeDownMainViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemTakeDownMainViewModel, TableItemRefTakeDownMainProperties>> ItemChanged;
  }
}
