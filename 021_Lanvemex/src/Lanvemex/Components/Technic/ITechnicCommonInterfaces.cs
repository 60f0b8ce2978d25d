/*
 * Declares the contracts for the technic layer: snapshots of a design region, knitting-arrangement
 * building and insertion, knitting-element and connection-point checks, precondition checks,
 * recoloring and per-row collected yarn data, plus the small enums and structs they exchange. No
 * interface here holds code, so behaviour lives in implementers. Several contracts share one call
 * order: hand over the data with a setter, call Run or Check, then read the results from
 * GetMessages. Knitting-arrangement work goes through IKACreateUtil, which hands out and takes
 * back IKAArrangement, ICalculateInsertRows and IPerformInsertFromKAData objects. Long processes
 * expose ProcessUnits and raise property-change events so a UI can follow their progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Threading.Tasks;
using System.Runtime.InteropServices;

namespace Lanvemex.Components.Technic
{
  #region [IHL]
  //Auto Insert & Convert Technic

  [Guid("944A8561-8780-44DA-955B-67383D38F8BF")]
  public interface IDataSnapshot
  {
    /// <summary>
    /// SetInitial and SetShapeInformation both take the whole region. The snapshot itself keeps
    /// only the modified rows, the shape pattern elements and their locations exposed below.
    /// </summary>
    void SetInitial(IDesignRegionData region);
    void SetShapeInformation(IDesignRegionData region);
    /// <summary>
    /// Holds either Initial or Changed. Initial is member 0, so a snapshot whose value was never
    /// assigned reads as Initial.
    /// </summary>
    DataSnapshotModificationKind Modification { get; set; }
    IEnumerable<ISimpleRowData> ModifiedArea { get; set; }
    IEnumerable<IPatternElementStateData> ShapePatternElements { get; set; }
    IEnumerable<Position<int>> ShapePatternElementLocations { get; set; }
  }


  #region CheckYarnCarrierTrackAssigment

  /// <summary>
  /// The Guid attribute fixes the identifier that Type.GUID reports for this interface. Changing
  /// the string changes that identity for any code that looks the type up by it. The same holds for
  /// every Guid-marked type below.
  /// </summary>
  [Guid("5AC2D57C-A41F-41C9-9610-477F732DDC2D")]
  public interface ICheckYarnCarrierTrackAssignment
  {
    void SetStateData(IStateDataBase stateData, IStateDataBase designStateData);
    bool Run();
    IEnumerable<EvidenceMessage> GetMessages();
  }
  #endregion


  #region [KAKnittingArrangement, KnittingArrangement]

  public partial interface IRowInfoData
  {
    /// <summary>
    /// SetOffset takes four offsets, and Transfer, KnitIn and KnitCast_Off read values of the same
    /// kinds back. The interface is partial, so further members may be declared in another part and
    /// merged into one type.
    /// </summary>
    void SetOffset(int offsetKnitIn, int offsetTransfer, int offsetKnitCast0ff, int offsetKnitRowReference);
    int Configuration();
    int KnitIn();
    int Transfer();
    int KnitCast_Off();
    bool RefRowIsExternal();
  }

  /// <summary>
  /// The key comes back through an out parameter, so the method must assign it on every return
  /// path. The same-named method on IKACreateUtil takes the key by ref instead, so its caller must
  /// assign it before the call.
  /// </summary>
  [Guid("F4563429-9DA5-4A8A-853A-BB9D15706943")]
  public interface IKADetermineFormModul
  {
    Position<int> GetTilePositionOfFormModulAllRegionsBased(IStateDataBase state, IRowData iRow, int column, out FKey16 keFKey);
  }

  /// <summary>
  /// Start returns success as a bool. The StateData and row-info list are properties, so they are
  /// set on the object before Start is called rather than passed in.
  /// </summary>
  [Guid("D68A7D89-5B31-4891-8AC6-AB14FA372226")]
  public interface IFairIsleDoubling
  {
    IStateDataBase StateData { get; set; }
    List < FairIsleDoublingRowInfo > FairIsleDoublingRowsInState { get; set; }
    bool Start();
  }

  /// <summary>
  /// Central helper for building and inserting knitting arrangements. It carries the source state,
  /// pattern and region index as settable properties and exposes sizes and the key-element
  /// dictionary read-only. It returns the work objects (ICalculateInsertRows,
  /// IPerformInsertFromKAData) that its calculating and inserting methods take back as parameters.
  /// </summary>
  [Guid("6E3B105A-D909-482A-BC29-1C80CD25C853")]
  public interface IKACreateUtil
  {
    IStateDataBase SrcState { get; set; }
    IPatternData PatternData { get; set; }
    int RegionIndex { get; set; }
    int MaxModSizey { get; }
    int MaxModNrSize { get; }
    int MaxKaNrSize { get; }
    int MaxStateWidth { get; }
    Dictionary<Key32, IKeData> DictKe { get; }
    /// <summary>
    /// Both work-data methods take a from/to row-index pair, as do InsertFormModuls and
    /// InsertFormModulsToArr. The row-range limits are therefore chosen by the caller, not stored
    /// on the object.
    /// </summary>
    void InitWorkData(int fromRowIndex, int toRowIndex);
    void SetKnitRowArr(IKnittingElementData kacArr);
    /// <summary>
    /// Arrangements are addressed by an int number here and in GetKnitArrOfNumber and
    /// GetKnittingArrData, so the number is the lookup key for a stored IKAArrangement.
    /// </summary>
    Boolean InsertKnittingArrToList(int nNumber, IKAArrangement iKarr);
    IKnittingElementData GetKnitArrOfNumber(int nNumber);
    IKnittingElementData GetFirstGlobalKnitArr();
    int GetFirstGlobalKnitArrNr();
    int GetFirstGlobalStartKnitArrNr();
    IKAArrangement GetKnittingArrData(int nNumber);
    IKAArrangement GetKARRObject();
    int GetGlobalKnitArr(int nVisualRow);
    int CheckGlobalKa(int nGlobArrNr, int nVisualRow, int nAddSize);
    IDesignRegionData GetDesignRegionByIndex(int iDx);
    int GetNrOfNeedles(FKey16 keKeyNr);
    IKeData GetKeDataByKey(Key32 keKeyNr);
    string GetTmpKAName();
    bool IsModulValidForKArr(FKey16 keKeyNr, bool bBundNotValid = true);
    bool IsModuleArrVisRow(IKeData keData, int vRow);
    /// <summary>
    /// Returns its main answer as a bool and its positions through out parameters. lenSearch is
    /// ref, so the caller must give it a value before the call and may see it changed. The defaults
    /// (nSide -1, cover width 0, Underlying, Undefined comparison, null symbol ids) apply when the
    /// caller leaves those arguments out.
    /// </summary>
    Boolean IsModulInKnittingArr(IKnittingElementData kA,
      UInt16 usModKey, int nVisualRow,
       out int nxStart, out int nxStartSearch, ref int lenSearch,
      out int nxRepeat, out int lenRepeat,
      int nSide = -1,
      byte ubCoverWidth = 0,
      ShapeNarrowingLook shapeLying = ShapeNarrowingLook.Underlying,
      UInt16 distanceAttributeValue = 0,
      CompareAttribut searchComparison = CompareAttribut.Undefined,
      byte attributeNeck = 0,
      SymbolId[] naAllocSymbolId = null
     );
    /// <summary>
    /// Has the same signature and defaults as InsertSegAndKEToKA on the next line: colKe 0, length
    /// -1, both flags false. The two can only be told apart by name at a call site.
    /// </summary>
    void InsertKEToKA(Key32 keKey32, IRegionizedKnittingElementData keItem, int nVRow, int col, int colKe = 0, int length = -1, bool bIgnoreNaNotRows = false, bool hasWriteXYSrcOffsetData = false);
    void InsertSegAndKEToKA(Key32 keKey32, IRegionizedKnittingElementData keItem, int nVRow, int col, int colKe = 0, int length = -1, bool bIgnoreNaNotRows = false, bool hasWriteXYSrcOffsetData = false);
    FKey16[] GetStartKEKeys();
    /// <summary>
    /// Besides the int count it returns, the method hands back a new list of row indexes through
    /// the out parameter.
    /// </summary>
    int GetCountStartRow(IRowData[] srcIRowDatas, int fromRowIndex, int toRowIndex, FKey16[] keysStart,
       out List<int> vecRowStartKArr);
    /// <summary>
    /// Takes the object that GetCalculateInsertRows hands out and returns an unsigned count, so the
    /// result can never be negative.
    /// </summary>
    uint CalculateInsertRows(ICalculateInsertRows iCalcRows);
    ICalculateInsertRows GetCalculateInsertRows();
    bool PerformInsertFromKA(IPerformInsertFromKAData performInsertData);
    IPerformInsertFromKAData GetPerformInsertFromKAData();
    Dictionary<uint, ITAssignRow> GetDictionaryWorkUidRow();
    IList<IRowData> GetListWorkUidRow();
    IColorLut[][] GetColorLutI(int nSizex);
    void SetUsedFlagsForNeedleDatas(IStateDataBase stateData);
    void ReSetUsedFlagsForNeedleDatas();
    void CheckTableKeySize(UInt16 usKey16);
    void DumpKAs();
    void InsertFormModuls(int fromRowIndex, int toRowIndex);
    void InsertFormModulsToArr(int fromRowIndex, int toRowIndex, IKnittingElementData kArr = null);
    /// <summary>
    /// Overload without a state argument. The key is ref, so the value the caller passes in is both
    /// read and possibly rewritten.
    /// </summary>
    Position<int> GetTilePositionOfFormModulAllRegionsBased(IRowData iRow, int column, ref FKey16 keFKey);
    bool SearchPresettingTransfer(ISearchSettings searchSetting);
    bool SearchPresettingColor(ISearchSettings searchSetting);		
  }


  /// <summary>
  /// Per-arrangement data. The global flags, number, visual-row bounds and knit/transfer reference
  /// rows are all settable. The Get...Id methods give reference ids as separate values next to
  /// those row indexes.
  /// </summary>
  public interface IKAArrangement
  {
    IKnittingElementData KA { get; set; }


    /// <summary>
    /// DataSource for this KAArrangement
    /// </summary>
    IStateDataBase StateDataPat { get; set; }

    /// <summary>
    /// IsGlobalKA and IsGlobalStartKA are independent bools, so an arrangement can carry both,
    /// either or neither.
    /// </summary>
    bool IsGlobalKA { get; set; }
    bool IsGlobalStartKA { get; set; }

    /// <summary>
    /// If this is set the KA is not to be changed with conflicts during editing AND
    /// but with effect to PAT:
    /// - this KA is not to be inserted (but in this case TCS it must produce a message,
    ///   since it expects to be valid!)
    ///   It is not touched within the KnitAndWear, and correct configuration is asserted.
    /// </summary>
    bool IsKnitAndWearModePat { get; set; }

    int KaNumber { get; set; }
    int MaxVisualRow { get; set; }
    int OldSizeKA { get; set; }

    /// <summary>
    /// Index of KnitRow (i.e. xLib.KNITROW[i]) in KA to which the transfers refer.
    /// </summary>
    /// <remarks>
    /// Typically, transfers refer to the next knit row.
    /// It can also refer 2 rows above them, if NT[] requires it by means of %
    /// (see PgStd.pdf, page 56).
    /// </remarks>
    int KnitRowReferenceInKA { get; set; }
    int TransferRowReferenceInKA { get; set; }
    int LastKnitCastOffLoopSinkingRow { get; set; }
    int ReferenceKnitRowInVisualRow { get; set; }
    int RowsUp { get; set; }
    int RowsDown { get; set; }
    int GetReferenceKnitRowInVisualRow();
    int GetKnitRowReferenceId();
    int GetTransferRowReferenceId();
    int GetLastKnitCastOffLoopSinkingRowId();
    int GetKnitRowReferenceInKASegment(int nx);
    int GetFirstTransfRowSeg(int nx, bool bOrginal = false);
    int GetNeedleBedCount();
    IRowInfoData[] GetKeRowInfoData(bool bRecalc = false);
    /// <summary>
    /// Both overloads return void, so anything they compute reaches the caller only through the
    /// jagged pEnableVector array passed in. One picks the columns by segment range, side and
    /// length; the other by start column and length.
    /// </summary>
    void MaskEnableVector(IKeKaSegment pMMS, MaSegmentRange eSegmentRange, AttribSide side, int segmentRangeLen, bool[][] pEnableVector);
    void MaskEnableVector(IKeKaSegment pMMS, int startColumn, int length, bool[][] pEnableVector);
    /// <summary>
    /// Sets the enable vector to the given value, which lets a later MaskEnableVector call start
    /// from a known fill.
    /// </summary>
    void InitEnableVector(IKeKaSegment pMMS, bool[][] pEnableVector, bool value);
    /// <summary>
    /// Delivers its four results (start column and length, end column and length) through out
    /// parameters, so an implementation must assign all four on every path.
    /// </summary>
    void GetInsertDatas(int colFirstLeft, int colRepeat,
      int xSize, int lenRepeatReference, int lenRepeat,
      AttribSide side, out int colStart, out int lenStart, out int colEnd, out int lenEnd);
  }

  public partial interface IKeKaSegment
  {
    /// <summary>
    /// These properties carry the same settings as the optional parameters of IsModulInKnittingArr.
    /// CoverWidth and AttributeNeck are UInt16 here but byte there, so passing them across needs an
    /// explicit cast, and values above 255 do not fit.
    /// </summary>
    UInt16 CoverWidth { get; set; }
    ShapeNarrowingLook ShapeLying { get; set; }
    UInt16 DistanceAttributeValue { get; set; }
    CompareAttribut SearchComparison { get; set; }
    UInt16 AttributeNeck { get; set; }
    SymbolId[] NaAllocSymbolIDs { get; set; }
  }

  /// <summary>
  /// Property bag filled by the caller and passed to IKACreateUtil.CalculateInsertRows; it has no
  /// methods of its own.
  /// </summary>
  public interface ICalculateInsertRows
  {
    IRowData RowData { get; set; }
    int NX { get; set; }
    int BorderNX { get; set; }
    int BorderRackStep { get; set; }
    ExpandFlags ExpandPresetting { get; set; }
    int SpanLen { get; set; }
    IKAArrangement KAArrangement { get; set; }
    FKey16 KANumber { get; set; }
    FKey16 CANumber { get; set; }
    int XMaPosition { get; set; }
    Byte StatePattern { get; set; }
    Byte StateModul { get; set; }
    IControlDataEnums.KwLayer Layer { get; set; }
    bool IsPostTransfer { get; set; }
    bool IsFormTransfer { get; set; }
    bool HasIgnoreCheckNaInRange { get; set; }
    bool IsJacquardRow { get; set; }
    IRowData IRowCaTransferShape { get; set; }
  }

  /// <summary>
  /// Pairs a ColorSet key with a ColoNew key. IKACreateUtil.GetColorLutI hands these out as a
  /// jagged array.
  /// </summary>
  public interface IColorLut
  {
    Key16 ColorSet { get; set; }
    Key16 ColoNew { get; set; }
  }

  #endregion

  #region [KAFromSelection, KnittingElement]

  /// <summary>
  /// An implementer must provide both the list-based Create and CreateEmptyKnittingArrangement.
  /// </summary>
  public interface IKACreate
  {
    IKnittingElementData Create(IStateDataBase sourceState, IList<IRowData> iRowlist);
    IKnittingElementData CreateEmptyKnittingArrangement();
  }

  /// <summary>
  /// Derives from IKACreate and adds a Create overload with only a source state, so an implementer
  /// supplies all three members.
  /// </summary>
  [Guid("A426A336-384F-4044-9678-BA4A09C5EF70")]
  public interface IKAFromSelection : IKACreate
  {
    IKnittingElementData Create(IStateDataBase sourceState);
  }

  /// <summary>
  /// The element to check is set through the property before either check method is called. Both
  /// methods report the outcome as a bool, and message creation is on by default.
  /// </summary>
  [Guid("F0C81779-1C42-4F54-98B7-4AB91F4C80DE")]
  public interface IKECheck
  {
    IKnittingElementData KnittingElement { get; set; }

    bool Check(bool showMismatchMessages = true);

    /// <summary>
    /// Also hands back every connection point found, through the out parameter, along with the bool
    /// result.
    /// </summary>
    bool CheckWithConnectionPointList(out IEnumerable<IConnectionPointInfo> allCpInfos, bool doCreateErrorMessages = true);
  }

  /// <summary>
  /// All members are read-only, so a consumer can only inspect a connection point, not change it.
  /// </summary>
  [Guid("6BE1BF5C-56B0-4C24-8E4B-DD2224BC8564")]
  public interface IConnectionPointInfo
  {
    KeTile KeTile { get; }
    int KnitInOffsetXLeft { get; }
    int KnitInOffsetXRight { get; }
    int KnitOutOffsetXLeft { get; }
    int KnitOutOffsetXRight { get; }
    int MinOffsetXWithNa { get; }
    int MaxOffsetXWithNa { get; }
    ConnectionPointKind CpKind { get; }
    Key16 Color { get; }
    bool IsLeftIn { get; }
    bool IsLeftOut { get; }
    Position<int> FirstPoint { get; }
    Position<int> SecondPoint { get; }
    int RangeKey { get; }
    Data.Span<int> NeedleRangeSpan { get; }
    int SubTileNr { get; }
    bool IsDirectionForced { get; }
    bool IsNested { get; }
    bool IsValid { get; }
  }

  /// <summary>
  /// Marked Flags. Type_c is Type_b | Type_a = 3, so a HasFlag(Type_a) test is also true for
  /// Type_c, and Undefined is 0.
  /// </summary>
  [Flags]
  public enum ConnectionPointKind
  {
    /// <summary>
    /// This pair of offsets denotes normal tile transfer, i.e.
    /// - there is no transfer out of the tile, and no transfer into it
    /// - if there is a border in the adjacent tile, that border is NOT preserved.
    /// </summary>
    Undefined = 0,
    /// <summary>
    /// This pair of offsets denotes tile transfer with an effect at the borders.
    /// </summary>
    Type_a = 1,
    /// <summary>
    /// This pair of offsets denotes normal tile transfer, but with preservation of borders, i.e.
    /// - there is no transfer out of the tile, and no transfer into it
    /// - if there is a border in the adjacent tile, that border IS preserved.
    /// </summary>
    Type_b = 2,
    /// <summary>
    /// This pair of offsets denotes  normal tile transfer where the inner needles work at knitting in
    /// and at knitting out.
    /// - there is no transfer out of the tile, and no transfer into it
    /// - if there is a border in the adjacent tile, that border IS preserved.
    /// </summary>
    Type_c = Type_b | Type_a,
    /// <summary>
    /// Type_c + 1 evaluates to 4, its own bit apart from the others, so it never matches Type_a or
    /// Type_b in a flag test. Combined with Type_c through | it would give 7.
    /// </summary>
    NoConnection = Type_c + 1,
  }

  #endregion

  #region [IAutoExpandProcess]

  /// <summary>
  /// Update returns a Task, so the caller must await it to see the work finish. DoUIUpdates and
  /// PublishProcessingMessages are plain switches read by the implementer.
  /// </summary>
  public interface IAutoExpandProcess : INotifyPropertyChanged
  {
    ReadOnlyCollection<ProcessUnit> ProcessUnits { get; }
    bool DoUIUpdates { get; set; }
    bool PublishProcessingMessages { get; set; }
    Task Update(IDesignRegionData region, IDataSnapshot snapshot);
  }

  #endregion

  #region [IAutoTechnicProcess]
  /// <summary>
  /// Shares the ProcessUnits collection and property-change events with IAutoExpandProcess but has
  /// no Update method.
  /// </summary>
  public interface IAutoTechnicProcess : INotifyPropertyChanged
  {

    /// <summary>
    /// The process units of the automatic technic process.
    /// </summary>
    /// <value>
    /// A readonly observable collection of all process units of the automatic technic process.
    /// </value>
    ReadOnlyCollection<ProcessUnit> ProcessUnits { get; }
  }

  #endregion

  /// <summary>
  /// Members carry no explicit values, so they are numbered 0 to 11 in declaration order. Inserting
  /// or reordering one shifts the numbers, and any stored integer would then map to a different
  /// member.
  /// </summary>
  public enum CustomMetaDataKind
  {
    YcMetaDataDict,
    ShapeBorderMetaData,
    IntarsiaColorRanges,
    YcColorRanges,
    ActionNeighbor,
    StateNeighbor,
    CaInternalInformation,
    CaRowId,
    OriginalRow,
    YcKickDataDict,
    BindingDict,
    MatchingRowInfo
  }


  #region [IKEIServiceUtil, KEIService]

  /// <summary>
  /// Holds the source and destination states, the target position and row uid, and two lists of
  /// IKEIPositions. ActivePositions, MaskPositions and SetAllActivePos then act on needle
  /// positions.
  /// </summary>
  [Guid("FC8B577B-FF53-46D3-9573-C12F53CAB30A")]
  public interface IKEIStruct
  {

    IStateDataBase KEStateData { get; set; }
    IStateDataBase DestStateData { get; set; }
    bool UseTransparency { get; set; }
    Position<int> XYTo { get; set; }
    UInt32 RowUidTo { get; set; }
    List<IKEIPositions> KEIPosInsert { get; set; }
    List<IKEIPositions> DefKEIPosInsert { get; set; }

    void ActivePositions(IRowData iRow, int pos, int nSpan, NeedleTransparency bActivate);
    /// <summary>
    /// Array overload: it covers countRows rows starting at rowIndexSrc in iRows, where the other
    /// overload takes a single row.
    /// </summary>
    void ActivePositions(IRowData[] iRows, int rowIndexSrc, int countRows, int pos, int nSpan, NeedleTransparency bActivate);
    /// <summary>
    /// Takes a rectangular bool[,] array, unlike the jagged bool[][] enable vectors used on
    /// IKAArrangement.
    /// </summary>
    void MaskPositions(bool[,] aInActivate, bool bDesignRows);
    void SetAllActivePos(NeedleTransparency bActivate);
  }

  [Guid("3C6D20C0-1131-4EA8-80CC-FA5143392C0F")]
  public interface IKEIPositions
  {
    Position<int> XYFrom { get; set; }
    Position<int> XYTo { get; set; }
    int SpanLength { get; set; }
  }

  #endregion

  /// <summary>
  /// Same three-step contract as ICheckYarnCarrierTrackAssignment: set the state and design state,
  /// call Run, then read GetMessages.
  /// </summary>
  [Guid("90E3C977-54F6-404B-A064-44280EF75224")]
  public interface IExpandConnectionModule
  {
    void SetStateData(IStateDataBase stateData, IStateDataBase designStateData);
    bool Run();
    IEnumerable<EvidenceMessage> GetMessages();
  }

  /// <summary>
  /// Set the pattern element first, then Run, then read messages, as in the other Run-based
  /// contracts.
  /// </summary>
  [Guid("C6E6AB54-E7A4-4F42-8E3D-5CCE09E0D376")]
  public interface IApplyTechnicPreset
  {
    void SetPatternElement(IPatternElementData patData);
    bool Run();
    IEnumerable<EvidenceMessage> GetMessages();
  }

  /// <summary>
  /// Has the same single-argument Create signature as IKAFromSelection but does not derive from
  /// IKACreate.
  /// </summary>
  [Guid("99E6119A-617A-4312-9C71-A5C78FFFFE62")]
  public interface ICAFromSelection
  {
    IKnittingElementData Create(IStateDataBase sourceState);
  }

  /// <summary>
  /// The two async processing methods share one signature and both yield a pattern element through
  /// a Task. Messages returns the collected evidence afterwards.
  /// </summary>
  [Guid("0A644CCA-3AA7-4E3D-973B-E0D9888270A3")]
  public interface IAllRegionsRecolor
  {
    Task<IPatternElementData> ProcessRegionsAsync(IPatternData pattern, IList<IDesignRegionData> regions);
    Task<IPatternElementData> ProcessSomeRegionsAsync(IPatternData pattern, IList<IDesignRegionData> regions);
    IStateDataBase GetRecolorStateOfDesignRegion(IDesignRegionData region);

    void RecolorAllDesignStates();

    IEnumerable<IEvidenceMessageBase> Messages();
  }

  /// <summary>
  /// Check returns void, so its findings are only visible through GetMessages after SetModuleData
  /// and Check have run.
  /// </summary>
  [Guid("5D77EF13-31CB-4C6F-B901-88BB5FA01287")]
  public interface ICheckConnectionModule
  {
    void SetModuleData(IRegionizedKnittingElementData modData);
    void Check();
    void DisplayAllVariants();
    IEnumerable<EvidenceMessage> GetMessages();
  }

  /// <summary>
  /// Each check comes as a pair: one overload appends to a caller-owned error list passed by ref,
  /// the other only returns the bool. Both row bounds default to -1 when the caller gives no range.
  /// </summary>
  [Guid("35D19B12-A3E7-4CDB-8175-6AF4B296B6F7")]
  public interface ICheckPreConditions
  {
    string ShortSign { get; }

    /// <summary>
    /// Runs the checks named in the preConditions array. isParallelOn defaults to true.
    /// </summary>
    bool Check(IStateDataBase state, PreConditions[] preConditions, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1, bool isParallelOn = true);
    bool Check(IStateDataBase state, PreConditions[] preConditions, int fromRowIndex = -1, int toRowIndex = -1, bool isParallelOn = true);


    // ---- Tests ---- //

    bool CheckIfYarnCarrierOutOfShape(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckIfYarnCarrierOutOfShape(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckIfKnittingNeedleIsWithoutYarnCarrier(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckIfKnittingNeedleIsWithoutYarnCarrier(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckForNotAllowedColors(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckForNotAllowedColors(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckForNotAllowedColorsWithBeautifyRows(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckForNotAllowedColorsWithBeautifyRows(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckForOverlappingCycles(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckForOverlappingCycles(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckForCarriageDirectionAndKnittingSystemError(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckForCarriageDirectionAndKnittingSystemError(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckifInitialYCPosWrongForCarriageDirection(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckifInitialYCPosWrongForCarriageDirection(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckIfNeedleActionsConfictWithRacking(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckIfNeedleActionsConfictWithRacking(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckIfPatternConflictsWithNeedleBedWidth(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckIfPatternConflictsWithNeedleBedWidth(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckIfAllNeedleActionsHaveColor(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckIfAllNeedleActionsHaveColor(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckClampConfiguration(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckClampConfiguration(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckADFSystemAndCarriageDir(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckADFSystemAndCarriageDir(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckSystemCount(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckSystemCount(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckNeedleActionInSystem(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckNeedleActionInSystem(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);

    bool CheckAuxNeedleBeds(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckAuxNeedleBeds(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);


    /// <summary>
    /// This pair lists the overload without the error list first; overload resolution depends only
    /// on the arguments, so the order has no effect.
    /// </summary>
    bool CheckForClampDisabledAfterKnitIn(IStateDataBase state, int fromRowIndex = -1, int toRowIndex = -1);
    bool CheckForClampDisabledAfterKnitIn(IStateDataBase state, ref List<IEvidenceMessageBase> errorList, int fromRowIndex = -1, int toRowIndex = -1);
    /// <summary>
    /// Returns a ClampDisabledAfterKnitInConflict rather than a bool, so the kind of conflict,
    /// including DataAccessError, is reported directly.
    /// </summary>
    ClampDisabledAfterKnitInConflict ValidateKnitInKeForClampDisabledAfterKnitIn(IConfigurationData configuration, IKnittingElementsDataPresenter kePresenter, ITableRefSintralPrint tableSintralPrint, bool keChanged = false, bool twoPieceKeChanged = false);
  }


  /// <summary>
  /// Definition of service interface 'ICollectedRowData'
  /// </summary>
  [Guid("7C5F6C83-9D5D-4D9B-8AF2-51020384CFD8")]
  public interface ICollectedRowData
  {

    /// <summary>
    /// Initialize takes the state. Update and Recalculate take a knit row, and the getters read
    /// yarn data per track, per carrier name or per carrier index.
    /// </summary>
    void Initialize(IStateDataBase stateData);
    void Update(int knitRow);
    void Recalculate(int knitRow);
    void Reset();
    CollectedYD GetCurrentYD(int track);
    CollectedYC GetCurrentYC(string ycName);
    CollectedYC GetCurrentYC(int ycIndex);
    /// <summary>
    /// Saved states are addressed by an int index. RestoreState reports through its bool whether a
    /// restore happened for that index, and the two release methods drop one slot or all of them.
    /// </summary>
    void SaveState(int index);
    bool RestoreState(int index);
    void ReleaseSavedState(int index);
    void ReleaseAllSavedStates();

  }

  /// <summary>
  /// Four signed 16-bit counters, each limited to -32768..32767. A default instance has all four at
  /// 0.
  /// </summary>
  public struct CollectedYC
  {
    public short Ka;
    public short Kb;
    public short KIa;
    public short KIb;
  }

  /// <summary>
  /// Two unsigned 16-bit values, limited to 0..65535 and 0 by default.
  /// </summary>
  public struct CollectedYD
  {
    public UInt16 LeftDeziNic;
    public UInt16 RightDeziNic;
  }


  /// <summary>
  /// Failed is member 0, so an unassigned result of this type reads as Failed.
  /// </summary>
  public enum CreateCAFromSelectionResult
  {
    Failed,
    Ok
  }

  /// <summary>
  /// Matches IDataSnapshot.Modification. Initial is 0 and is the default value.
  /// </summary>
  public enum DataSnapshotModificationKind
  {
    Initial,
    Changed
  }
  /// <summary>
  /// Two doubles, one for the not-swiveled and one for the swiveled case, both 0.0 in a default
  /// instance.
  /// </summary>
  public struct DefaultOverrunValues
  {
    public double NotSwiveled;
    public double Swiveled;
  }

  /// <summary>
  /// As with the CA result, Failed is 0 and is the default value.
  /// </summary>
  public enum CreateKAResult
  {
    Failed,
    Ok,
  }

  /// <summary>
  /// None is 0, so a default value reports no conflict. DataAccessError is a separate outcome from
  /// the four clamp/entry mismatches.
  /// </summary>
  public enum ClampDisabledAfterKnitInConflict
  {
    None,
    ClampDisabledKeWithSinEntry,
    ClampEnabledKeWithoutSinEntry,
    KeWithSinEntrySelectedClampDisabled,
    KeWithoutSinEntrySelectedClampEnabled,
    DataAccessError
  }
  #endregion [IHL]
}
