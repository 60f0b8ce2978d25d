using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory 
{
  /// <summary>
  /// View model for <see cref="ITableRefSintralPrint"/>.
  /// </summary>
  public interface ITableSintralPrintViewModel : ITableRefBaseViewModel<ITableRefSintralPrint, ITableItemRefSintralPrint, ITableItemSintralPrintViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemSintralPrintViewModel, TableItemRefSintralPrintProperties>> ItemChanged;
  }
}
