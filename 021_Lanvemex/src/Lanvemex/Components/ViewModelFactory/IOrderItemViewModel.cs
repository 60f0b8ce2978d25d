namespace Lanvemex.Components.ViewModelFactory {
  using Lanvemex.Components.Business;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// Order item view model interface.
  /// </summary>
  public interface IOrderItemViewModel : ITableRepositoryItem, ITableItemOrderRw {
    /// <summary>
    /// The order's number (its main index) as the sequence script names it.
    /// </summary>
    string OrderNumber { get; }

    /// <summary>
    /// The folder the order's sequence script is written to.
    /// </summary>
    string SpaSequenceDestination { get; set; }

    /// <summary>
    /// Gets the order name validation.
    /// </summary>
    /// <value>The order name validation.</value>
    IValidation OrderNameValidation { get; }

    /// <summary>
    /// Settable so the editing screen can choose a region, unlike the read-only
    /// DesignRegionViewModel below.
    /// </summary>
    IDesignRegionViewModel SelectedMasterSetupRegionViewModel { get; set; }

    /// <summary>
    /// Design region this order item refers to; read only.
    /// </summary>
    IDesignRegionViewModel DesignRegionViewModel { get; }
  }
}
