/*
 * Declares the bindable meta data of the shape data: its name, description, file path, fabric type
 * and loaded schema version. It also holds the zoom and scroll position of the grading and linking
 * views and the document window layout, and raises an event when a value changes.
 */
namespace Lanvemex.Components.ViewModelFactory {
  using System;
  using System.ComponentModel;
  using System.Windows.Media.Imaging;
  using Lanvemex.Components.Data;
  using Lanvemex.Components.Data.PatternData;
  using Lanvemex.Components.Data.PatternData.Shape;

  /// <summary>
  /// The bindable shape meta data.
  /// </summary>
  public interface IShapeMetaDataViewModel : INotifyPropertyChanged, IRepositoryBindingBase {
    string Description { get; set; }

    string DocumentWindows { get; set; }

    string[] DocumentWindowsLayout { get; set; }

    FabricType FabricType { get; set; }

    string FilePath { get; set; }

    Position<double> GradingViewScrollPosition { get; set; }

    double GradingViewZoom { get; set; }

    Position<double> LinkingViewScrollPosition { get; set; }

    double LinkingViewZoom { get; set; }

    string LoadedSchemaVersion { get; set; }

    /// <summary>
    /// Read-only, unlike most members here.
    /// </summary>
    IShapeModificationHistoryItem[] ModificationHistory { get; }

    string Name { get; set; }

    IShapeMetaData ShapeMetaData { get; }

    BitmapSource Thumbnail { get; set; }

    /// <summary>
    /// Raised with the meta data value that changed.
    /// </summary>
    event EventHandler<EventArgs<ShapeMetaDataValuesProperties>> DataChanged;
  }
}
