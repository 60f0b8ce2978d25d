using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Data.PatternData.PatternElement;

/// <summary>
/// Interface for pattern element.
/// </summary>
[Guid("BCADF701-35B0-4F61-8BB0-096A53019BA1")]
public interface IPatternElementData : IDataContract, ILanvemexCloneable<IPatternElementData>, ITopLevelDataPresenter,
ICleanup, IModifyEnqueue, ITableDataPresenter, IKnittingElementsDataPresenter, IStateDataPresenter, IMetaDataPresenter
{
    /// <summary>
    /// Gets the state data block of this pattern element.
    /// </summary>
    IPatternElementStateData StateData { get; }

    /// <summary>
    /// Gets whether the element is a pattern's or a motif's, which its state serves through its
    /// parent, or one of its own.
    /// </summary>
    PatternElementKind PatternElementKind { get; }

    /// <summary>
    /// Gets meta data. 
    /// </summary>
    IPatternElementMetaData MetaData { get; }

    /// <summary>
    /// Gets or sets the presenter.
    /// </summary>
    IPatternElementsDataPresenter Presenter { get; set; }

    /// <summary>
    /// Gets the FormInfoCenter.
    /// </summary>
    IFloatingFormInfoCenter FormInfoCenter { get; }

    /// <summary>
    /// Updates the thumbnail to the latest version.
    /// </summary>
    void UpdateThumbnail();

    /// <summary>
    /// Save temporary file.
    /// </summary>
    /// <param name="schema">Matching schema.</param>
    /// <param name="workingDirectory">Working directory.</param>
    void SaveTemporary(IStorageSchema schema, string workingDirectory);

    /// <summary>
    /// Load temporary file.
    /// </summary>
    /// <param name="fileName">File name.</param>
    bool LoadTemporaryFile(string fileName);

    /// <summary>
    /// Loads a color-(re-)coloring structure from a temporary CSV file.
    /// </summary>
    /// <param name="fileName">File name.</param>
    bool LoadTemporary(string fileName);

    /// <summary>
    /// Creates the pattern element with specific size.
    /// </summary>
    /// <param name="nrOfNeedles">Number of needles.</param>
    /// <param name="nrOfRows">Number of rows.</param>
    void CreatePatternElement(int nrOfNeedles, int nrOfRows);

    /// <summary>
    /// Gets the design region the pattern element belongs to.
    /// </summary>
    IDesignRegionData GetDesignRegion();

    #region Recolor Properties
    /// <summary>
    /// Gets or sets a value indicating whether all regions should be recolored.
    /// </summary>
    /// <value>
    /// <c>true</c> if all regions should be recolored; otherwise, <c>false</c>.
    /// </value>
    bool IsRecolorAllRegions { get; set; }

    /// <summary>
    /// Whether the element is turned around where it is placed; the scripting console's automation
    /// clears it for an element made from an image.
    /// </summary>
    bool TurnAroundFlag { get; set; }
    #endregion

    /// <summary>
    /// Gets a value indicating whether this pattern element has content or is empty.
    /// </summary>
    bool IsChanged { get; }

    /// <summary>
    /// Gets the printing method of the element, whose first value the floating form updater reads
    /// (0: a fill's needle action goes on every needle, else on every second one).
    /// </summary>
    int[] GetPrintingMethod();
}
