using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Config;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>Base interface for all state data objects like region data, design state data or technic state data.</summary>
  [EventMessageProvider( typeof( StateDataChangedMessage ) )]
  public interface IStateDataBase : IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
  {
    /// <summary>
    /// Meant to be used under circumstances where row-map is guaranteed to be set up correct. E.g read-only contexts.
    /// NOT SAFE to use during ongoing write operations, can throw exceptions or lead to weird unexpected behavior!
    /// </summary>
    void UpdateTransactionClient();
    void ResetChanges();

    /// <summary>access the meta data interface</summary>
    IStateDataBaseMetaData MetaData { get; }

    bool IsUndoAbility { get; set; }

    StateKind StateKind { get; }

    void CreateStateData( int needleCount, int rowCount );

    void CopyContent( IStateDataBase targetState, bool withRows );

    YarnCarrierDataStatusQuo YarnCarrierDataStatusQuo { get; }

    IDefaultNeedleData DefaultNeedleData { get; }

    IDefaultControlDataOfState DefaultControlData { get; }
    /// <summary>
    /// The change message pending for the state's next publish (null while none is collected); rows
    /// add their changes to it.
    /// </summary>
    StateDataChangedMessage PendingChanges { get; }

    /// <summary>
    /// True where the state copies the values set on its rows: a row then hands out its defaults
    /// as they are, else a clone of them.
    /// </summary>
    bool CopyOnSet { get; }


    int NrOfNeedles { get;}
    
    int NrOfRows { get; }

    IEnumerable<IRowData> Rows { get; set; }

    IEnumerable<IColumnData> Columns { get; }

    /// <summary>
    /// GetRowsOfVisualRow can return several rows for one visual row number, so this count can
    /// differ from NrOfRows.
    /// </summary>
    int GetNrOfVisualRows();

    IRowData GetRowByIndex( int index );

    IRowData GetRowByUid( Key32 key );

    IColumnData GetColumnByIndex( int index );

    IRowData GetNextRow( IRowData row );

    IRowData GetNextRow( IRowData row, Func<IRowData, bool> predicate );

    IRowData GetPreviousRow( IRowData row );

    IRowData GetPreviousRow( IRowData row, Func<IRowData, bool> predicate );

    int FindIndexOfRow( IRowData row );

    int IndexOfRegion( IRegionDataBase region );

    IEnumerable<IRegionDataBase> Regions { get; }

    IRegionDataBase GetRegionByRowIndex( int rowIndex );

    IEnumerable<IRowData> GetRowsOfRegion( IRegionDataBase region );

    IRegionDataBase AddRegion( Key32 startRowId, Key32 endRowId );

    IRegionDataBase CopyRegion( IRegionDataBase sourceRegion );

    IRegionDataBase CopyRegion( Guid regionId );

    bool RemoveRegion( Guid regionId );

    void MoveRegion( IRegionDataBase region, int newIndex );

    IRegionDataBase InsertRegion( int index, Key32 startRowId, Key32 endRowId );

    System.Windows.Media.Imaging.BitmapSource CreateColorThumbnail( IRegionDataBase region, Dimension<int> thumbnailDimension );

    int IndexOfColumn( IColumnData column );

    IEnumerable<IRowData> GetRowRange( int firstIndex, int lastIndex );

    IEnumerable<IRowData> GetRowRange( Key32 firstKey, Key32 lastKey );

    IEnumerable<IRowData> GetRowsOfVisualRow( int rowNo );

    /// <summary>
    /// Both int and uint overloads exist so that a uint value above int.MaxValue needs no cast,
    /// which would wrap it to a negative number.
    /// </summary>
    IRowData GetRowByControlData( ControlDataKind kind, int value );

    IRowData GetRowByControlData( ControlDataKind kind, uint value );

    IEnumerable<IRowData> GetRowsByControlData( ControlDataKind kind, int value );

    IEnumerable<IRowData> GetRowsByControlData( ControlDataKind kind, uint value );

    void EnableUpdateRowNumbers();

    void DisableUpdateRowNumbers();

    void AddNeedles( int count );

    IRowData AddRow();

    /// <summary>Gives the row of a one-based row number, adding rows up to it (the Sintral check import).</summary>
    IRowData ConvertToRow( int rowNumber );

    /// <summary>Lays the standard region over all rows: a state without regions gets one, the last region reaches the last row.</summary>
    void AssureStandardRows();

    /// <summary>Creates a row which is not added to this state. You can only add the row to a state if it has the data for all different control- and needle data</summary>
    IRowData CreateUnattachedRow();

    /// <summary>
    /// considerRacking defaults to false, so callers that leave it out get the behaviour without
    /// racking; the same default holds for the RemoveNeedles overloads at 144 and 148.
    /// </summary>
    void InsertNeedles( int startneedle, int count, bool insertAfter, bool copyNeedleData, bool considerRacking = false );

    IRowData[] InsertRows( int rowIndex, int count, bool insertAbove, bool copyNeedleData, bool copyControlData );

    /// <summary>Reads the information in the specified range before inserting between nonempty cells. The Dictionary consists of a list of required spaces for each row.</summary>
    Dictionary<int, List<Span<int>>> InsertRange( StateDirection direction, Dictionary<int, List<Span<int>>> range );

    /// <summary>Insert between nonempty cells in the selection. The direction describes in which direction the new cells are inserted</summary>
    bool InsertRangeOnSelection( StateDirection direction );

    /// <summary>
    /// range has the same shape that InsertRange returns: a row index mapped to the list of spans
    /// for that row.
    /// </summary>
    bool RemoveRange( StateDirection direction, Dictionary<int, List<Span<int>>> range );

    /// <summary>Remove between "empty" cells in the selection. The direction describes in which direction the "empty" cells are removed</summary>
    bool RemoveRangeOnSelection( StateDirection direction );

    void RemoveNeedles( int startneedle, int count, bool considerRacking = false );

    /// <summary>
    /// This overload has no considerRacking parameter, so racking cannot be requested through it.
    /// </summary>
    void RemoveNeedles( IEnumerable<IColumnData> deleteNeedles );

    void RemoveNeedles( IEnumerable<int> indexes, bool considerRacking = false );

    void RemoveRows( int rowIndex, int count );

    void RemoveRows( IEnumerable<IRowData> deleteRows );

    void RemoveRows( IEnumerable<int> indexes );

    /// <summary>Removes the IRowData object from state.</summary>
    /// <param name="rowData">Row to remove.</param>
    bool RemoveRow( IRowData rowData );

    /// <summary>Returns an array with all control data kinds which are currently supported by this state</summary>
    ControlDataKind[] GetAllKindsOfControlData { get; }

    /// <summary>
    /// Returns an array with all control data kinds which are containing other values than emptyvalues in at least one of its rows
    /// </summary>
    ControlDataKind[] GetUsedKindsOfControlDataWithoutEmpty { get; }

    /// <summary>
    /// The byte return type limits each reported racking value to the range 0 to 255.
    /// </summary>
    byte GetMaxRackingRear();
    
    byte GetMaxRackingToRightRear();

    byte GetMaxRackingToLeftRear();

    /// <summary>
    /// Covers the whole state; the overload above limits the image to one region.
    /// </summary>
    BitmapSource CreateColorThumbnail( Dimension<int> thumbnailDimension );

    /// <summary>
    /// forceWithSymbols is false when it is left out.
    /// </summary>
    BitmapSource CreateThumbnail( Dimension<int> thumbnailDimension, bool forceWithSymbols = false );

    /// <summary>
    /// Transaction handling stays on unless false is passed.
    /// </summary>
    void ClearSelection( bool withTransactionHandling = true );

    void SelectAll();

    void InvertSelection();

    bool IsSelected { get; }

    bool IsRowSelected { get; }

    bool IsNeedleColumnSelected { get; }

    bool IsIgnoreRenumberCdRowNumberVisuals { get; set; }

    IDataContract CopySelection(IRowData[] affectedRows, ControlDataKind[] cdInclude);

    void ResetSelectionData();

    Stream SaveSelection();

    void RestoreSelection( Stream stream );

    ICommentData[] Comments { get; }

    void AddComment( ICommentData comment );

    void RemoveComment( ICommentData comment );

    bool IsDesignRow( IRowData row );

    bool IsTechnicalRow( IRowData row );

    void SaveTemporary( IStorageSchema schema, String workingDirectory );

    bool LoadTemporary( String workingDirectory );

    /// <summary>
    /// area uses the same row-to-spans shape. As out parameters, boundingRect and both dictionaries
    /// are assigned on every return, including when false is returned, so check the result before
    /// using them.
    /// </summary>
    bool GetBoundariesOfArea( Dictionary<int,List<Span<int>>> area, out Rect boundingRect, out Dictionary<int,Span<int>> widthOfRows, out Dictionary<int,Span<int>> heightOfColumns );

    IEnumerable<ControlDataRange> GetControlDataRanges( ControlDataKind kind, int fromRow, int toRow );

    void CorrectDoubleRowUids();

    bool IsNextUniqueIdInvalid();

    void GroupRows( int startIndex, int endIndex );

    void ClearChangedFlags();

    /// <summary>
    /// When methodName is left out, the compiler fills in the calling member's name; passing a
    /// value replaces it.
    /// </summary>
    bool CheckRegions( [System.Runtime.CompilerServices.CallerMemberName] String methodName = "" );

    void UpdateVisualRowNumbers( int fromRowIndex );

    /// <summary>Tries to find the an instance of the concrete patterndata on the parentschain, null otherwise</summary>
    IPatternData FindPatternData();

    /// <summary>Tries to find the an instance of the concrete machinedata on the parentschain, null otherwise</summary>
    IMachineData FindMachineData();

    /// <summary>Tries to find the an instance of the concrete configurationdata on the parentschain, null otherwise</summary>
    IConfigurationData FindConfigurationData();

    /// <summary>Tries to find the an instance of the concrete tabledata on the parentschain, null otherwise</summary>
    ITableData FindTableData();

    /// <summary>Tries to find the an instance of the concrete tabledata on the parentschain, null otherwise</summary>
    ITableData FindTableData( TableKind kind );

    /// <summary>Tries to find the an instance of the concrete knitting elements data presenter on the parentschain, null otherwise</summary>
    IKnittingElementsDataPresenter FindKnittingElementsDataPresenter();   
  }
}
