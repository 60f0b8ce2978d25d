namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.ComponentModel;
  using System.Windows.Media;
  using System.Windows.Media.Imaging;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData.PatternElement;
  using Lanvemex.Components.Infrastructure;

  /// <summary>
  /// Comparable so pattern element items can be sorted in a list.
  /// </summary>
  public interface IPatternElementItemViewModel : IRepositoryItem, IComparable<IPatternElementItemViewModel>, INotifyPropertyChanged, ICleanup {

    DataColor Color { get; set; }

    string FilePath { get; }

    /// <summary>
    /// Read-only origin and usage flags; the editing screen cannot set them.
    /// </summary>
    bool IsUsed { get; }

    bool IsFromDb { get; }

    bool IsFirmware { get; }

    /// <summary>
    /// Gets the pattern element.
    /// </summary>
    IPatternElementData PatternElement { get; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    string Name { get; set; }

    /// <summary>
    /// Raw thumbnail bytes; ThumbnailImage and the BitmapSource properties give image forms for
    /// binding.
    /// </summary>
    byte[] Thumbnail { get; set; }

    ImageSource ThumbnailImage { get; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    /// <value>The description.</value>
    string Description { get; set; }

    /// <summary>
    /// Gets the modification history.
    /// </summary>
    IPatternElementModificationHistoryItem[] ModificationHistory { get; }

    /// <summary>
    /// Settable here, while the shape element and single shape meta data view models expose
    /// IsThumbnailFixed as read only.
    /// </summary>
    bool IsThumbnailFixed { get; set; }

    int Height { get; }

    int Width { get; }

    BitmapSource Thumbnail128X128 { get; }

    BitmapSource PreviewThumbnail { get; }
  }
}
