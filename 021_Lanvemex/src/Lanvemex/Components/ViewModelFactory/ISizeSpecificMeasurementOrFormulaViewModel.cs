namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// Bindable size specific measurement or formula item.
  /// </summary>
  public interface ISizeSpecificMeasurementOrFormulaViewModel : IRepositoryBindingBase {
    /// <summary>
    /// Gets or sets the length in cm.
    /// </summary>
    double LengthInCm { get; set; }

    /// <summary>
    /// Gets the length in inch.
    /// </summary>
    double LengthInInch { get; }

    /// <summary>
    /// Gets or sets the shape size id.
    /// </summary>
    /// <value>The shape size id.</value>
    Guid ShapeSizeId { get; set; }

    /// <summary>
    /// Gets the shape size view model.
    /// </summary>
    IShapeSizeItemViewModel ShapeSizeViewModel { get; }

    /// <summary>
    /// Gets the size specific measurement or formula data.
    /// </summary>
    ISizeSpecificMeasurementOrFormulaData SizeSpecificMeasurementOrFormulaData { get; }

    /// <summary>
    /// Gets the measurement or formula table item view model.
    /// </summary>
    ITableItemRefMeasurementOrFormulaBaseViewModel TableItemRefMeasurementOrFormulaBaseViewModel { get; }

    /// <summary>
    /// Reports which measurement or formula property changed.
    /// </summary>
    event EventHandler<EventArgs<SizeSpecificMeasurementOrFormulaDataProperties>> ItemChanged;
  }
}
