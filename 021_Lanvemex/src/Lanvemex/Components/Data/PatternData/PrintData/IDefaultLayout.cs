using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Data.PatternData.PrintData;

/// <summary>
/// Interface of default layout for printing.
/// </summary>
public interface IDefaultLayout : IDataContract, IPrintItemsPresenter
{
    /// <summary>
    /// Gets reference to shape data to get layout information.
    /// </summary>
    IShapeData ShapeData { get; }

    /// <summary>
    /// ID of paper.
    /// </summary>
    string PaperId { get; }

    /// <summary>
    /// Gets or sets the name and file path (GUID) of the fabric piece used for last selection
    /// </summary>
    /// <value>
    /// The last selected fabric piece.
    /// </value>
    string LastSelectedFabricPiece { get; set; }

    /// <summary>
    /// Gets or sets the fabric pieces used for last selection (multivalue string GUID;GUID;..., length max. 16 383)
    /// </summary>
    string LastSelectedUserFabricPieces { get; set; }

    /// <summary>
    /// Gets or sets the name and file path (GUID) of the graphic used for last selection
    /// </summary>
    string LastSelectedGraphic { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the measurement spec knit parameter should be printed
    /// </summary>
    bool IsMeasurementKnitSpecifications { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the measurement table should be printed.
    /// </summary>
    bool IsMeasurementWithMeasurementTable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the stitch density table should be printed.
    /// </summary>
    bool IsMeasurementWithStitchDensityTable { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the measurement view should be printed.
    /// </summary>
    bool IsMeasurementView { get; set; }

    /// <summary>
    /// Creates from customer layout.
    /// </summary>
    /// <param name="customerLayout">The customer layout.</param>
    void Create(ICustomerLayout customerLayout);

    /// <summary>
    /// Creates from specified id.
    /// </summary>
    /// <param name="id">The id.</param>
    void Create(string id);
}
