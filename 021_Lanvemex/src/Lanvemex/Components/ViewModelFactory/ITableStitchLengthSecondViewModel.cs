using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefStitchLengthSecond"/>.
  /// </summary>
  public interface ITableStitchLengthSecondViewModel : ITableRefParameterBaseViewModel<ITableRefStitchLengthSecond, ITableItemRefStitchLengthSecond, ITableItemStitchLengthSecondViewModel, ITableItemRefNodeStitchLengthSecond, ITableItemNodeStitchLengthSecondViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemStitchLengthSecondViewModel, TableItemRefStitchLengthSecondProperties>> ItemChanged; 
  }
}
