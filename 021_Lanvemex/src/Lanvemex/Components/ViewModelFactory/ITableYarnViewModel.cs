using System;
using Lanvemex.Components.Data.PatternData.Tables;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// View model for <see cref="ITableRefYarn"/>.
  /// </summary>
  public interface ITableYarnViewModel : ITableRefBaseViewModel<ITableRefYarn, ITableItemRefYarn, ITableItemYarnViewModel>
  {
    /// <summary>
    /// Fires if a single table item has chagned.
    /// </summary>
    event EventHandler<EventArgs<ITableItemYarnViewModel, TableItemRefYarnProperties>> ItemChanged;
      void Cleanup();
      void OnLanguageChanged();
  }
}
