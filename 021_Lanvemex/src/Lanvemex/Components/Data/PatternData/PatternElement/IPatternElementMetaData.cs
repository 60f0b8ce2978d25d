using System;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// Interface for pattern element meta data.
/// </summary>
[Guid("C86871A7-8010-4B70-9D98-C995BA8183EA")]
public interface IPatternElementMetaData : IMetaData
{
    /// <summary>
    /// Gets or sets the file name of pattern element.
    /// </summary>
    string Name { get; set; }

    /// <summary>
    /// Gets or sets the full path to the pattern element file (incl. file name).
    /// </summary>
    string FilePath { get; set; }

    /// <summary>
    /// Gets or sets the id of the pattern element.
    /// </summary>
    Guid Id { get; set; }

    /// <summary>
    /// Gets or sets the pattern element key.
    /// </summary>
    Key16 Key { get; set; }

    /// <summary>
    /// Gets or sets the fabric type.
    /// </summary>
    FabricType FabricType { get; set; }

    /// <summary>
    /// Gets or sets the thumbnail.
    /// </summary>
    byte[] Thumbnail { get; set; }

    /// <summary>
    /// Gets the class object of the thumbnail.
    /// </summary>
    BitmapSource ThumbnailImage { get; }

    /// <summary>
    /// Gets or sets a value indicating whether this pattern element thumbnail is a fixed (custom) thumbnail.
    /// </summary>
    bool IsThumbnailFixed { get; set; }

    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    DataColor Color { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this pattern element is a firmware pattern element.
    /// </summary>
    bool IsFirmware { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this pattern element is from a db source.
    /// </summary>
    bool IsFromDb { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this pattern element is used in a layout.
    /// </summary>
    bool IsUsed { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this pattern element is a repetition.
    /// </summary>
    bool IsRepetition { get; set; }

    /// <summary>
    /// Gets the modification history of this pattern element.
    /// </summary>
    IPatternElementModificationHistoryItem[] ModificationHistory { get; }

    /// <summary>
    /// Gets or sets the description.
    /// </summary>
    string Description { get; set; }

    /// <summary>
    /// Saved document windows.
    /// </summary>
    string DocumentWindows { get; set; }

    /// <summary>
    /// Saved window layout.
    /// </summary>
    string[] DocumentWindowsLayout { get; set; }

    /// <summary>
    /// Gets or sets the schema version of the loaded pattern element.
    /// </summary>
    string LoadedSchemaVersion { get; set; }

    /// <summary>
    /// Gets or sets the source of the new pattern element.
    /// </summary>
    PatternElementSource Source { get; set; }

    /// <summary>
    /// Gets or sets the kind of the source state.
    /// </summary>
    Lanvemex.Components.Data.PatternData.State.StateKind SourceStateKind { get; set; }

    /// <summary>
    /// Gets or sets the id of the source pattern element region.
    /// </summary>
    Guid? SourceRegionId { get; set; }

    /// <summary>
    /// Gets or sets the knitting technology.
    /// </summary>
    KnittingTechnology KnittingTechnology { get; set; }

    /// <summary>
    /// Gets or sets the single shape key, if a single shape is used instead of a complete shape.
    /// </summary>
    Key16 SingleShapeKey { get; set; }

    event EventHandler<MetaDataChangedEvent> Changed;
}
