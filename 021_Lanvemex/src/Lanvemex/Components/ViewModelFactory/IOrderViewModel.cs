namespace Lanvemex.Components.ViewModelFactory {
  using JetBrains.Annotations;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// Repository of order item view models over the ITableOrder table.
  /// </summary>
  public interface IOrderViewModel : ITableRepository<ITableOrder, IOrderItemViewModel> {
    /// <summary>
    /// May return null, so callers must check the result; forcedSubNumber defaults to 0.
    /// </summary>
    [CanBeNull]
    IOrderItemViewModel AddRegionToOrder(IOrderItemViewModel mainItem, IDesignRegionViewModel designRegionViewModel, ushort forcedSubNumber=0);

    /// <summary>
    /// The sub-items of an order (its regions, each under the order's main index).
    /// </summary>
    System.Collections.Generic.IEnumerable<IOrderItemViewModel> GetRegionsInSampleBlock(IOrderItemViewModel mainItem);
  }
}
