/*
 * Declares the bindable meta data of one single shape: its name, description, knitting technology,
 * key, checked and valid flags, thumbnail and its position in the grading view.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.ComponentModel;
  using System.Windows.Media;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// Bindable single shape meta data.
  /// </summary>
  public interface ISingleShapeMetaDataViewModel : IRepositoryBindingBase {
    string Name { get; set; }

    string Description { get; set; }

    KnittingTechnology KnittingTechnology { get; set; }


    bool IsChecked { get; set; }

    bool IsValid { get; set; }

    ImageSource ThumbnailImage { get; }

    /// <summary>
    /// Read-only, next to the read-only thumbnail image.
    /// </summary>
    bool IsThumbnailFixed { get; }

    Key16 Key { get; set; }

    Position<double> GradingViewPosition { get; set; }

    ISingleShapeMetaData SingleShapeMetaData { get; }

    /// <summary>
    /// Raised with the single shape meta data property that changed.
    /// </summary>
    event EventHandler<EventArgs<SingleShapeMetaDataProperties>> DataChanged;
  }
}
