using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.KnittingElement {
  /// <summary>
  ///   Interface for the knitting element data.
  /// </summary>
  [Guid("0CF61E62-1A89-42E6-BF9B-6EC63281B7EE")]
  [EventMessageProvider(typeof(InfoModifiedMessage<>))]
  public interface IKnittingElementData: IRegionizedKnittingElementData, IStateDataPresenter, IMetaDataPresenter, ITableDataPresenter, ILanvemexCloneable<IKnittingElementData> {
    /// <summary>
    ///   The kind of the element (element, pattern or motif), as its one implementer holds it.
    /// </summary>
    KnittingElementKind Kind { get; }

    /// <summary>
    ///   The technology model the element is built on (the shape line table's widening lookup takes only standard ones).
    /// </summary>
    KnittingTechnologyModel TechnologyModel { get; }

    /// <summary>
    ///   Creates a new instance of RegionizedKnittingElement passing in the given values.
    /// </summary>
    /// <param name="nrOfNeedles">Number of needles including double shift margins.</param>
    /// <param name="nrOfRows">Overall number of rows.</param>
    /// <param name="type">Type of knitting element to be created.</param>
    /// <param name="technology">Technology to create the knitting element for.</param>
    void Create(int nrOfNeedles, int nrOfRows, KnittingElementTypes type, KnittingTechnology technology);

    /// <summary>
    ///   Creates a new instance of RegionizedKnittingElement passing in the given values.
    /// </summary>
    /// <param name="id">Identifier to create this instance for.</param>
    /// <param name="nrOfNeedles">Number of needles including double shift margins.</param>
    /// <param name="nrOfRows">Overall number of rows.</param>
    /// <param name="type">Type of knitting element to be created.</param>
    /// <param name="technology">Technology to create the knitting element for.</param>
    void Create(Guid id, int nrOfNeedles, int nrOfRows, KnittingElementTypes type, KnittingTechnology technology);

    /// <summary>
    ///   Changes the identity of this knitting element, but keep all other data as it is.</summary>
    /// <param name="changeColor">If true and color not transparent give knitting element a random color.</param>
    void ChangeIdentity(bool changeColor = true);

    /// <summary>
    ///   The floating form center the element shares with the pattern element that holds it (null where it has none); kept as set.
    /// </summary>
    Lanvemex.Components.Data.PatternData.PatternElement.IFloatingFormInfoCenter FormInfoCenter { get; set; }

    /// <summary>
    ///   Gets the format of this knitting element (regions with their knitting codes, width, row heights), as the
    ///   knitting element store records it.
    /// </summary>
    IKnittingElementFormat Format { get; }

    /// <summary>
    ///   Invalidates the last id this knitting element handed out, before it is stored or after it is loaded.
    /// </summary>
    void InvalidateLastID();

    /// <summary>
    /// Marks a standalone element unmodified (as Vision KnittingElementData does it).
    /// </summary>
    void ResetModify();

    /// <summary>
    ///   Makes a duplication of this instance saving all data and giving this new instance a random color.
    /// </summary>
    /// <returns>Duplicated instance of <see cref="IKnittingElementData" />.</returns>
    IKnittingElementData Duplicate();

    /// <summary>
    ///   Gets the modification info.<br />
    ///   Getting info just here provide structures to get their data saved next.
    /// </summary>
    IKnittingElementModificationInfo ModificationInfo {get;}

    /// <summary>
    ///   Sets the knitting element assigned.
    /// </summary>
    /// <param name="id">Knitting element id.</param>
    /// <param name="key">Assigned key to assign.</param>
    void SetKnittingElementAssignment(Guid id, Key16 key);

    /// <summary>
    ///   Gets the knitting element assigned.
    /// </summary>
    /// <param name="id">Knitting element id.</param>
    /// <returns>Previous set key if any; otherwise <see cref="Key16.KeNoAssignment" />.</returns>
    Key16 GetKnittingElementAssignment(Guid id);

    /// <summary>
    ///   Gets the knitting element id assigned.
    /// </summary>
    /// <param name="key">Knitting assignment.</param>
    /// <returns>Knittin element id if any; otherwise <see cref="Guid.Empty" />.</returns>
    Guid GetKnittingElementAssignment(Key16 key);

    /// <summary>
    ///   Removes knitting element knitting element assignment referencing passed id.
    /// </summary>
    /// <param name="id">Referenced id.</param>
    void RemoveKnittingElementAssignment(Guid id);

    /// <summary>
    /// Saves this instance as temporary within the given directory but using the given storage schema.
    /// </summary>
    /// <param name="schema">Temporary uses old format ke for example, while default schema (old schema; working) uses new schema (like etkg).</param>
    /// <param name="workingDirectory">The working directory.</param>
    void SaveTemporary(IStorageSchema schema, string workingDirectory);

    /// <summary>
    /// Loads this instance from file.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <returns>If true loading succeeded; otherwise false.</returns>
    bool LoadTemporaryFile(string fileName);

    /// <summary>
    /// Loads this instance from temporary file.
    /// </summary>
    /// <param name="workingDirectory">The working directory.</param>
    /// <returns>If true loading succeeded; otherwise false.</returns>
    bool LoadTemporary(string workingDirectory);

    /// <summary>
    ///   Serializes this instance into a Ke-string.
    /// </summary>
    /// <returns>Current state value for ke string.</returns>
    string WriteString();

    /// <summary>
    ///   Deserializes given KE-string to this instance.
    /// </summary>
    /// <param name="keDataValue">The data string to read this instance from.</param>
    /// <returns>If true values could be read; otherwise false.</returns>

    bool ReadString(string keDataValue);

    /// <summary>
    ///   Gets the carriage speed table.
    /// </summary>
    [NotNull]
    ITableRefCarriageSpeed TableCarriageSpeed { get; }

    /// <summary>
    ///   Gets the cycle table.
    /// </summary>
    [NotNull]
    ITableRefCycle TableCycle { get; }

    /// <summary>
    ///   Gets the racking correction table.
    /// </summary>
    [NotNull]
    ITableRefRackingCorrection TableRackingCorrection { get; }

    /// <summary>
    ///   Gets the reclaiming table.
    /// </summary>
    [NotNull]
    ITableRefReclaiming TableReclaiming { get; }

    /// <summary>
    ///   Gets the stitch length table.
    /// </summary>
    [NotNull]
    ITableRefStitchLength TableStitchLength { get; }

    /// <summary>
    ///   Gets the stitch length second table.
    /// </summary>
    [NotNull]
    ITableRefStitchLengthSecond TableStitchLengthSecond { get; }

    /// <summary>
    ///   Gets the take down auxiliary table.
    /// </summary>
    [NotNull]
    ITableRefTakeDownAuxiliary TableTakeDownAuxiliary {get;}

    /// <summary>
    ///   Gets the take down table.
    /// </summary>
    [NotNull]
    ITableRefTakeDownMain TableTakeDownMain { get; }

    /// <summary>
    ///   Gets the yarn position table.
    /// </summary>
    [NotNull]
    ITableRefYpi TableYpi { get; }

    /// <summary>
    ///   Gets the sintral print table.
    /// </summary>
    [NotNull]
    ITableRefSintralPrint TableSintralPrint { get; }


    /// <summary>
    ///   Gets the row sintral print table.
    /// </summary>
    [NotNull]
    ITableRefRowSintralFunctionCall TableRowSintralFunctionCall {get;}

    event EventHandler<KnittingElementDataChangedEvent> Changed;

    /// <summary>
    /// Whether the element is a temporary one (not kept in the knitting element database); the
    /// global status checks only the others against the allocation table.
    /// </summary>
    bool IsTemporary { get; }

    /// <summary>
    /// The element's parameters: its id, its width and the region it is placed in.
    /// </summary>
    IKnittingElementParameter Parameter { get; }

    /// <summary>
    /// The table set the element's grading tables are taken from; null where the element keeps its
    /// own (the table set writes the grading tables of an element that has one).
    /// </summary>
    ITableData TableSrc { get; }

    /// <summary>
    /// The rules the element's data is saved by (the table set asks them before it writes the
    /// element's tables); throws where the element has none.
    /// </summary>
    IKnittingElementDataContract DataContractOrThrow { get; }
  }
}
