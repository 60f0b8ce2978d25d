using System.Runtime.InteropServices;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Interface for Customer layout.
/// </summary>
[Guid("9991156A-C21B-4B7B-83A1-50932B0D784F")]
public interface ICustomerLayout : IDataContract, IPrintItemsPresenter
{
    /// <summary>
    /// Gets ID of paper.
    /// </summary>
    string PaperId { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is customized.
    /// </summary>
    bool IsCustomized { get; }

    /// <summary>
    /// Creates the specified id.
    /// </summary>
    /// <param name="id">The id.</param>
    void Create(string id);

    /// <summary>
    /// Gets a value indicating whether this instance is modified.
    /// </summary>
    bool IsModified { get; }

    /// <summary>
    /// Loads the file.
    /// </summary>
    /// <param name="filename">The filename.</param>
    bool LoadFile(string filename);

    /// <summary>
    /// Saves the file.
    /// </summary>
    /// <param name="filename">The filename.</param>
    bool SaveFile(string filename);

    /// <summary>
    /// Loads the preview.
    /// </summary>
    /// <param name="filename">The filename.</param>
    Dimension<int> LoadPreview(string filename);

    /// <summary>
    /// Scales the specified new paper.
    /// </summary>
    /// <param name="newPaperId">The new paper.</param>
    /// <param name="xScale">The x scale.</param>
    /// <param name="yScale">The y scale.</param>
    void Scale(string newPaperId, double xScale, double yScale);
}
