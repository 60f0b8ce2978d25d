namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Business;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// Plating color item view model.
  /// </summary>
  public interface IPlatingColorItemViewModel : ITableRepositoryItem, ITableItemPlatingColorRw {

    /// <summary>
    /// Gets the name of the plating color.
    /// </summary>
    string PlatingColorName { get; }

    /// <summary>
    /// Gets the feeder index slot a.
    /// </summary>
    Key16 SlotA { get; }

 
    /// <summary>
    /// Gets the feeder index slot b.
    /// </summary>
    Key16 SlotB { get; }

    /// <summary>
    /// Gets the feeder index slot c.
    /// </summary>
    Key16 SlotC { get; }

    /// <summary>
    /// Gets the feeder index slot d.
    /// </summary>
    Key16 SlotD { get; }
  }
}
