using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefYarnMeasureWheel"/>.
  /// </summary>
  public interface ITableYarnMeasureWheelViewModel : ITableRefBaseViewModel<ITableRefYarnMeasureWheel, ITableItemRefYarnMeasureWheel, ITableItemYarnMeasureWheelViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemYarnMeasureWheelViewModel, TableItemRefYarnMeasureWheelProperties>> ItemChanged;

    /// <summary>
    /// Currently selected table presenter view model.
    /// </summary>
    ITablePresenterViewModel TablePresenterViewModel { get; }
  }
}
