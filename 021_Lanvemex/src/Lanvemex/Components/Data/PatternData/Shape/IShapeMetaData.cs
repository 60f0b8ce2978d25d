using System;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// Public shape meta data (administrative data).
/// </summary>
public interface IShapeMetaData : IMetaDataRef
{
    /// <summary>
    /// Gets or sets the file name of shape.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the full path to the shape file (incl. file name).
    /// </summary>
    string FilePath { get; set; }

    /// <summary>
    /// Gets or sets the schema version of the loaded shape.
    /// </summary>
    string LoadedSchemaVersion { get; set; }

    /// <summary>
    /// Gets the fabric type.
    /// </summary>
    FabricType FabricType { get; set; }

    /// <summary>
    /// Gets or sets the shape description.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Gets or sets the thumbnail file name.
    /// </summary>
    BitmapSource Thumbnail { get; set; }

    /// <summary>
    /// Gets or sets the saved view-zoom level of the Grading view.
    /// </summary>
    double GradingViewZoom { get; set; }

    /// <summary>
    /// Gets or sets the saved view-scroll-position in scroll-pixels of the Grading view.
    /// </summary>
    Position<double> GradingViewScrollPosition { get; set; }

    /// <summary>
    /// Gets or sets the saved view-zoom level of the Linking view.
    /// </summary>
    double LinkingViewZoom { get; set; }

    /// <summary>
    /// Gets or sets the saved view-scroll-position in scroll-pixels of the Linking view.
    /// </summary>
    Position<double> LinkingViewScrollPosition { get; set; }

    /// <summary>
    /// Gets the modification history of this shape.
    /// </summary>
    IShapeModificationHistoryItem[] ModificationHistory { get; }

    /// <summary>
    /// Saved document windows.
    /// </summary>
    string DocumentWindows { get; set; }

    /// <summary>
    /// Saved window layout.
    /// </summary>
    string[] DocumentWindowsLayout { get; set; }

    /// <summary>
    /// 1 where the shape's single bed templates are adjusted to double bed ones.
    /// </summary>
    byte AdjustSingleToDouble { get; set; }
    event EventHandler<EventArgs<ShapeMetaDataValuesProperties>> Changed;
}
