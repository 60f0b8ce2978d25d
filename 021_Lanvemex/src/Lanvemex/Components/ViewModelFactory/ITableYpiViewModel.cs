using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefYpi"/>.
  /// </summary>
  public interface ITableYpiViewModel : ITableRefParameterBaseViewModel<ITableRefYpi, ITableItemRefYpi, ITableItemYpiViewModel, ITableItemRefNodeYpi, ITableItemNodeYpiViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemYpiViewModel, TableItemRefYpiProperties>> ItemChanged;
  }
}
