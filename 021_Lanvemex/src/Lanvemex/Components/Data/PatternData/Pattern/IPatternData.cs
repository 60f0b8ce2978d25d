using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Pattern;

/// <summary>
/// Public pattern data / Root object.
/// </summary>
[Guid("28D49819-91DB-4D1B-AD45-652FA0C4E0B9")]
[EventMessageProvider(typeof(PatternDataChangedMessage))]
public interface IPatternData : IDataContract, IConfigurationDataPresenter, IModifyEnqueue, IPatternElementsDataPresenter,
    IKnittingElementsDataPresenter, IShapeDataPresenter, IMachineDataPresenter, ITopLevelDataPresenter, ICleanup,
    IMetaDataPresenter, ITableDataPresenter, IStateDataPresenter
{
    /// <summary>
    /// Gets meta data.
    /// </summary>
    IPatternMetaData MetaData { get; }

    /// <summary>
    /// Gets the design parameters state data.
    /// </summary>
    IDesignStateData DesignStateData { get; }
    /// <summary>
    /// Gets the knitting settings (whether a fixed knitting position is set).
    /// </summary>
    KnittingSettings KnittingSettings { get; }

    /// <summary>
    /// Creates the pattern with specified dimension.
    /// </summary>
    /// <param name="nrOfNeedles">Number of needles for this layout.</param>
    /// <param name="nrOfRows">Number of rows for this layout.</param>
    void CreatePattern(int nrOfNeedles, int nrOfRows);

    /// <summary>
    /// Creates pattern from imported data.
    /// </summary>
    /// <param name="nrOfNeedles">Number of needles for import pattern.</param>
    /// <param name="nrOfRows">Number of rows for import pattern.</param>
    void CreateImportPattern(int nrOfNeedles, int nrOfRows);

    /// <summary>
    /// Indicates whether this pattern is created by import.
    /// </summary>
    bool IsImported { get; }

    /// <summary>
    /// Sets import complete. To be called by import after import finished.
    /// </summary>
    void SetImportComplete();

    /// <summary>
    /// Facts about the pattern's source (the Sintral check import keeps its file's time).
    /// </summary>
    PatternInfo Info { get; }

    /// <summary>
    /// Creates the imported pattern's state for a knitting area of the given width and keeps the
    /// machine's needle plate state (the Sintral check import).
    /// </summary>
    void SetMachineParameters(int nrOfNeedles, int needlePlateState);

    /// <summary>
    /// Gives the pattern at least its one minimal row (an import that read no rows).
    /// </summary>
    void SetMinimalRows();

    #region Tables

    /// <summary>
    /// Ref to the TableCarriageSpeed.
    /// </summary>
    [NotNull]
    ITableRefCarriageSpeed TableCarriageSpeed { get; }

    /// <summary>
    /// Ref to the TableCycle.
    /// </summary>
    [NotNull]
    ITableRefCycle TableCycle { get; }

    /// <summary>
    /// Ref to the TableRackingCorrection.
    /// </summary>
    [NotNull]
    ITableRefRackingCorrection TableRackingCorrection { get; }

    /// <summary>
    /// Ref to the TableReclaiming.
    /// </summary>
    [NotNull]
    ITableRefReclaiming TableReclaiming { get; }

    /// <summary>
    /// Ref to the TableStitchLength.
    /// </summary>
    [NotNull]
    ITableRefStitchLength TableStitchLength { get; }

    /// <summary>
    /// Ref to the TableStitchLengthSecond.
    /// </summary>
    [NotNull]
    ITableRefStitchLengthSecond TableStitchLengthSecond { get; }

    /// <summary>
    /// Ref to the TableTakeDownAuxiliary.
    /// </summary>
    [NotNull]
    ITableRefTakeDownAuxiliary TableTakeDownAuxiliary { get; }

    /// <summary>
    /// Ref to the TableTakeDownMain.
    /// </summary>
    [NotNull]
    ITableRefTakeDownMain TableTakeDownMain { get; }

    /// <summary>
    /// Ref to the TableYpi.
    /// </summary>
    [NotNull]
    ITableRefYpi TableYpi { get; }

    /// <summary>
    /// Ref to the TableSintralPrint
    /// </summary>
    [NotNull]
    ITableRefSintralPrint TableSintralPrint { get; }

    /// <summary>
    /// Ref to the TableRowSintralFunctionCall
    /// </summary>
    [NotNull]
    ITableRefRowSintralFunctionCall TableRowSintralFunctionCall { get; }

    /// <summary>
    /// Ref to the TableGlobalSintralFunctionCall
    /// </summary>
    [NotNull]
    ITableRefGlobalSintralFunctionCall TableGlobalSintralFunctionCall { get; }

    #endregion

    /// <summary>
    /// The id of the design region that holds the pattern's Sintral position; the empty id where none does.
    /// </summary>
    System.Guid SintralPositionRegionId();

    /// <summary>
    /// Moves the pattern's Sintral position to the design region of that id (the empty id: to none).
    /// </summary>
    void SetSintralPosition(System.Guid regionId);
}
