namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using Lanvemex.Components.Data.PatternData.Tables;

  /// <summary>
  /// Dimensioning for one size, with corrections in cm and in stitches; LengthInCm is read only.
  /// </summary>
  public interface ISizeSpecificDimensioningViewModel : IRepositoryBindingBase {
    /// <summary>
    /// Gets or sets the correction in cm.
    /// </summary>
    /// <value>The correction in cm.</value>
    double CorrectionInCm { get; set; }

    /// <summary>
    /// Gets or sets the correction in stitches.
    /// </summary>
    /// <value>The correction in stitches.</value>
    short CorrectionInStitches { get; set; }

    /// <summary>
    /// Gets the length in cm.
    /// </summary>
    /// <value>The length in cm.</value>
    double LengthInCm { get; }

    /// <summary>
    /// Gets or sets the shape size id.
    /// </summary>
    /// <value>The shape size id.</value>
    Guid ShapeSizeId { get; set; }

    /// <summary>
    /// Gets the shape size view model.
    /// </summary>
    /// <value>The shape size view model.</value>
    IShapeSizeItemViewModel ShapeSizeViewModel { get; }

    /// <summary>
    /// Gets the size specific dimensioning.
    /// </summary>
    /// <value>The size specific dimensioning.</value>
    ISizeSpecificDimensioningData SizeSpecificDimensioningData { get; }

    /// <summary>
    /// Reports which dimensioning property changed.
    /// </summary>
    event EventHandler<EventArgs<SizeSpecificDimensioningViewModelProperties>> ItemChanged;
      void Cleanup();
  }
}
