using System;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Grading {
  /// <summary>
  /// Interface representing grading data.
  /// </summary>
  public interface IGradingData : IDataContractRef, ITableDataPresenter, ILanvemexCloneable<IGradingData> {
    /// <summary>
    /// Gets the grading configuration data.
    /// </summary>
    [NotNull]
    IGradingConfiguration GradingConfiguration { get; }

    /// <summary>
    /// Gets the grading properties.
    /// </summary>
    [NotNull]
    IGradingPropertiesData GradingProperties { get; }

    /// <summary>
    /// Gets the grading definition.
    /// </summary>
    [NotNull]
    IGradingDefinition GradingDefinition { get; }

    /// <summary>
    /// Gets or sets the selected shape size.
    /// </summary>
    System.Guid SelectedShapeSizeId { get; set; }

    /// <summary>
    /// Sequence of measurements to maintain order of table entries.
    /// </summary>
    [Obsolete("Wird zukünfig als Index in den Tabellen direkt geführt")]
    [NotNull]
    Key16[] TableMeasurementSequence { get; set; }

    /// <summary>
    ///   Saves Grading Relevant Data as *.sta file
    /// </summary>
    /// <param name="fileName">File Name</param>
    void SaveFile(string fileName);

   /// <summary>
   /// Loads Grading Relevant Data as *.sta file
   /// </summary>
   /// <param name="fileName">File Name</param>
   /// <returns>true means success</returns>
    bool LoadFile(string fileName);

    /// <summary>
    /// Gets the measurement table.
    /// </summary>
    [NotNull]
    ITableRefMeasurement TableMeasurement { get; }

    /// <summary>
    /// Gets the stitch dentisy table.
    /// </summary>
    [NotNull]
    ITableRefStitchDensity TableStitchDensity { get; }

    /// <summary>
    /// Gets the grading point table.
    /// </summary>
    [NotNull]
    ITableRefGradingPoint TableGradingPoint { get; }

    /// <summary>
    /// Gets the grouping of grading point table.
    /// </summary>
    [NotNull]
    ITableRefGradingPointGrouping TableGradingPointGrouping { get; }

    /// <summary>
    /// Gets the fabric piece table.
    /// </summary>
    [NotNull]
    ITableRefFabricPiece TableFabricPiece { get; }

    /// <summary>
    /// Gets the control dimensding table.
    /// </summary>
    [NotNull]
    ITableRefControlDimensioning TableControlDimensioning { get; }

    /// <summary>
    /// Gets the knitting ranges table.
    /// </summary>
    [NotNull]
    ITableRefKnittingRange TableKnittingRange { get; }

    /// <summary>
    /// The asset references of the knitting ranges and fabric pieces, which the shape's gradient
    /// file collects (see <see cref="Shape.IShapeLineReferenceSet"/>).
    /// </summary>
    System.Collections.Generic.IEnumerable<Shape.KnittingRangeAssetReference> KnittingRanges { get; }

    System.Collections.Generic.IEnumerable<Shape.FabricPieceAssetReference> FabricPieces { get; }

    /// <summary>
    /// Gets the formula table.
    /// </summary>
    [NotNull]
    ITableRefFormula TableFormula { get; }

    /// <summary>
    /// Gets the dimensioning table.
    /// </summary>
    [NotNull]
    ITableRefDimensioning TableDimensioning { get; }

    /// <summary>
    /// The gauge the shape is graded for, which the template manager loads the gauge dependent
    /// tables by.
    /// </summary>
    [NotNull]
    Machine.IMcAttribGauges Gauge { get; }
    event EventHandler<EventArgs<GradingDataProperties>> Changed;

    /// <summary>
    /// The template 83's values; kept as set.
    /// </summary>
    int ActiveSizeKey { get; set; }
  }
}
