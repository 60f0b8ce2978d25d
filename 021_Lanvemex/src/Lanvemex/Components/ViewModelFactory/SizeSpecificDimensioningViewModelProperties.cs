/*
 * Property names of a size-specific dimensioning view model; ShapeSizeId is 0.
 */
using JetBrains.Annotations;
namespace Lanvemex.Components.ViewModelFactory
{
  /// <summary>
  /// Specific types
  /// </summary>
  public enum SizeSpecificDimensioningViewModelProperties
  {
    ShapeSizeId,
    CorrectionInCm,
    CorrectionInStitches,
    LengthInCm
  }
}
