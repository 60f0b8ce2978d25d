using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.Pattern;

/// <summary>
/// Public pattern meta data (administrative data).
/// </summary>
[Guid("7C66BC64-EF4C-49A4-BC45-88DA86247236")]
public interface IPatternMetaData : IMetaData
{
    /// <summary>
    /// Gets or sets the file name of pattern.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the full path to the pattern file (incl. file name).
    /// </summary>
    string FilePath { get; set; }

    /// <summary>
    /// Gets or sets the schema version of the loaded pattern.
    /// </summary>
    string LoadedSchemaVersion { get; set; }

    /// <summary>
    /// Gets or sets the file name of original pattern when the pattern was imported from another source (e.g. kai file).
    /// </summary>
    string OriginalFilePath { get; set; }

    /// <summary>
    /// Gets or sets the thumbnail.
    /// </summary>
    BitmapSource PatternThumbnail { get; set; }

    /// <summary>
    /// Gets a value indicating, whether a custom thumbnail has been set.
    /// </summary>
    bool IsCustomPatternThumbnail { get; }

    /// <summary>
    /// Gets the modification history of this pattern.
    /// </summary>
    IPatternModificationHistoryItem[] ModificationHistory { get; }

    /// <summary>
    /// Gets or sets a value indicating whether the pattern data is used for design.
    /// </summary>
    bool IsDesignMode { get; set; }

    /// <summary>
    /// Gets or sets the order number (VB6: TComputerDaten.Auftrag).
    /// </summary>
    string OrderNumber { get; set; }

    /// <summary>
    /// Gets or sets the description (VB6: TComputerDaten.Bezeichnung).
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Gets or sets the fabric type.
    /// </summary>
    FabricType FabricType { get; set; }

    /// <summary>
    /// Saved document windows.
    /// </summary>
    string DocumentWindows { get; set; }

    /// <summary>
    /// Saved window layout.
    /// </summary>
    string[] DocumentWindowsLayout { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether recoloring with insert yarn should be performed.
    /// </summary>
    bool IsRecolorSecureYarnInsertion { get; set; }

    /// <summary>
    /// Gets or sets the fancy stitch mode for recoloring purpose.
    /// </summary>
    FancyStitchMode RecolorFancyMode { get; set; }
}
