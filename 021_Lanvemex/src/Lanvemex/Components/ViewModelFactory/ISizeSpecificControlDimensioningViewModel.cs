namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// Control dimensioning for one size, linked through ShapeSizeId.
  /// </summary>
  public interface ISizeSpecificControlDimensioningViewModel : IRepositoryBindingBase {
    /// <summary>
    /// Gets or sets the length in stitches.
    /// </summary>
    /// <value>The length in stitches.</value>
    int LengthInStitches { get; set; }

    /// <summary>
    /// Gets or sets the shape size id.
    /// </summary>
    /// <value>The shape size id.</value>
    Guid ShapeSizeId { get; set; }

    /// <summary>
    /// Underlying data behind this view model.
    /// </summary>
    ISizeSpecificControlDimensioningData SizeSpecificControlDimensioningData { get; }

    /// <summary>
    /// Gets the shape size view model.
    /// </summary>
    /// <value>The shape size view model.</value>
    IShapeSizeItemViewModel ShapeSizeViewModel { get; }

    /// <summary>
    /// Reports which control dimensioning property changed.
    /// </summary>
    event EventHandler<EventArgs<SizeSpecificControlDimensioningDataProperties>> ItemChanged;
  }
}
