using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>
  /// Contract for one pattern row: per-needle data arrays keyed by NeedleDataKind, row-wide control
  /// data keyed by ControlDataKind, row metadata, and per-kind control data selections.
  /// </summary>
  public interface IRowData : ISimpleRowData, IDataContract, ILanvemexCloneable<IRowData>, IMetaDataPresenter, IModifyEnqueue
  {
    IRowMetaData MetaData { get; }
    IStateDataBase State { get; set; }

    /// <summary>
    /// Replaces whatever value is stored for the kind; Remove undoes it, after which GetOrDefault
    /// returns the default again.
    /// </summary>
    void Set ( ControlDataKind kind, IControlDataBaseRw value );
    void Set ( NeedleDataKind kind, INeedleDataBaseRw dataArray );
    /// <summary>
    /// Builds a new writable array for the kind; the generic form returns it already cast to the
    /// requested Rw type.
    /// </summary>
    T Create<T> ( NeedleDataKind kind ) where T : INeedleDataBaseRw;
    INeedleDataBaseRw Create ( NeedleDataKind kind );
    void CopyTo ( IRowData targetRow );
    void Remove ( ControlDataKind kind );

    /// <summary>
    /// Shifts count needle positions from srcNeedle to destNeedle across the row's needle data.
    /// </summary>
    void MoveNeedles ( int srcNeedle, int destNeedle, int count );
    /// <summary>
    /// Racking is signed, so needle data can be offset left or right.
    /// </summary>
    void UpdateNeedleDataRacking ( sbyte racking );
    void RemoveNeedleSelection ();
    bool IsSelected { get; set; }
    bool IsTransferRow { get; }
    bool IsKnitRow { get; }

    bool IsCastOffLoopSinkRow { get; }

    bool IsDesignRow { get; }
    bool IsTechnicalRow { get; }
    bool IsEmptyRow { get; }
    bool IsEmptyOrNANotRow { get; }
    /// <summary>Check whether any of the needles has the needle action assigned.</summary>
    bool IsNeedleActionInRow ( NeedleActionId needleAction );
    /// <summary>Check whether any of the needles has any auxilliary needle action assigned.</summary>
    bool IsAnyAuxNeedleActionInRow ();
    bool IsEmptyAtPosition ( NeedleDataKind kind, int position );
    bool IsEmptyNeedleActionAtPosition ( NeedleDataKind kind, int position, bool orNANot );
    /// <summary>
    /// One set of selected control data kinds per SelectionKind, so several selection kinds can be
    /// held on the same row at once.
    /// </summary>
    Dictionary<SelectionKind, HashSet<ControlDataKind>> ControlDataSelections { get; }

    HashSet<ControlDataKind> GetSelectedControlData ( SelectionKind selectionKind );

    /// <summary>
    /// Defaults to the ordinary selection; pass another SelectionKind to mark a different kind
    /// without touching it.
    /// </summary>
    void SelectCd ( ControlDataKind kind, SelectionKind selectionkind = SelectionKind.Selection );
    void DeselectCd ( ControlDataKind kind, SelectionKind selectionkind = SelectionKind.Selection );
    void ClearSelectedCds ( SelectionKind selectionKind );
    void ClearAllSelectionsOfControlData ();

    /// <summary>Whether the row keeps control data selections of the given kind.</summary>
    bool IsAllowedForSelectionKind ( SelectionKind selectionKind );

    /// <summary>For every selection kind, the control data kinds marked under it for change.</summary>
    Dictionary<SelectionKind, HashSet<ControlDataKind>> ChangeableControlDataKinds { get; }

    /// <summary>Takes the control data of the kind back to none and its mark under the selection kind off.</summary>
    void ResetControlData ( ControlDataKind kind, SelectionKind selectionKind );

    bool IsSearchRow ();
    bool IsRepeatRow ();
    bool IsAttributeRow ();
    /// <summary>
    /// check if a row is a reference row
    /// </summary>
    bool IsReferenceRow();
    bool IsAlternativeExcessWitdhRow();
    /// <summary>Get segments inside the repeat row.</summary>
    IEnumerable<Span<int>> GetRepeatRowSegments ();
    /// <summary>
    /// Both range queries take a segment produced by GetRepeatRowSegments.
    /// </summary>
    IEnumerable<SearchRowRange> GetSearchRowSegmentRanges ( Span<int> spanSegment );
    IEnumerable<RepeatRowRange> GetRepeatRowSegmentRanges ( Span<int> spanSegment );

    /// <summary>Get all the spans that have <see cref="SelectionKind.Shape"/> selected.</summary>
    IEnumerable<Span<int>> GetInsideShapeSpans ( bool bConsiderFilledShape = false );
    IEnumerable<Span<int>> GetShapePartSpans ();

    void SetNeedleDataDefaultAt ( ushort needleIndex );
    /// <summary>
    /// Row position, kept apart from RowNumber and from the RowId key.
    /// </summary>
    int RowIndex { get; }
    /// <summary>
    /// Takes the serialized row as a byte array and returns whether it could be loaded.
    /// </summary>
    bool LoadFromNative ( byte[] xmlArr );
  }

  /// <summary>
  /// Read-only view of a row: each lookup falls back to a default when the kind is not set, so
  /// callers never need a null check.
  /// </summary>
  public interface ISimpleRowData
  {
    /// <summary>
    /// get the required Controldata or a default if not set
    /// </summary>
    IControlDataBase GetOrDefault ( ControlDataKind kind );
    /// <summary>
    /// get the required Needledata or a default if not set
    /// </summary>
    INeedleDataBase GetOrDefault ( NeedleDataKind requestId );
    /// <summary>
    /// get the required Controldata or a default if not set
    /// </summary>
    T GetOrDefault<T> ( ControlDataKind kind ) where T : IControlDataBase;
    /// <summary>
    /// get the required Needledata or a default if not set
    /// </summary>
    T GetOrDefault<T> ( NeedleDataKind requestId ) where T : INeedleDataBase;

    /// <summary>
    /// Lists only the kinds actually stored; IsDefault reports whether a kind is served from the
    /// default.
    /// </summary>
    ControlDataKind[] UsedControlData { get; }
    NeedleDataKind[] UsedNeedleData { get; }
    int RowNumber { get; }
    Key32 RowId { get; }
    bool IsDefault ( ControlDataKind kind );
    bool IsDefault ( NeedleDataKind kind );
    /// <summary>
    /// Whether the row holds needle data of this kind of its own, which a mirror on the vertical
    /// axis turns (the pattern element mirroring's).
    /// </summary>
    bool IsMirrorable ( NeedleDataKind kind );
  }
}
