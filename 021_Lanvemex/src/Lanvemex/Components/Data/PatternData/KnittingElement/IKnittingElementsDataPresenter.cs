using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
	/// <summary>
	/// The fixed Guid gives this interface a stable COM identity, so changing it breaks any COM
	/// client that binds to it by that identity.
	/// </summary>
	[Guid("D2655D10-F497-42ED-B711-879994E9FFF9")]
	public interface IKnittingElementsDataPresenter
	{
		/// <summary>
		/// State the presenter reads from, settable from outside; GetShapeUsageInRow instead takes
		/// its state as an argument.
		/// </summary>
		IStateDataBase StateData { get; set; }
		/// <summary>
		/// Tabelle referenzieren um Shapes holen zu können
		/// </summary>
		/// <param name="selectedTable">dazugehörige Tabelle</param>
		void SetSelectedTable(ITableYc selectedTable, Guid emptyReversingShape );
		/// <summary>
		/// ermittelt alle ausgewählten Zeilen
		/// </summary>
		/// <returns>alle ausgewählten Zeilen</returns>
		IEnumerable<Key16> GetAllSelectedRows(int startRow, int endRow);
		/// <summary>
		/// Both flags default to true, so a call with no arguments also returns rows and columns
		/// marked deleted; pass false to leave them out.
		/// </summary>
		IEnumerable<Key16> GetAllRows(bool returnDeletedRows = true, bool returnDeletedColumns = true);
		/// <summary>
		/// Zeile erhalten
		/// </summary>
		/// <param name="row">zu ermittelnde Zeile</param>
		/// <returns>Bild- oder Pattern Zeile</returns>
		Key16 GetRow(Key16 row);
		/// <summary>
		/// Anzahl Maschen bzw. Kettfadenblöcke erhalten, die ein Strickelement in einer Bild- oder Pattern Zeile hat
		/// </summary>
		/// <param name="rowNr">Bild- oder Patternzeile</param>
		/// <returns>Anzahl Maschen bzw. Kettfadenblöcke</returns>
		int GetCountOfStitches(int startRow, int endRow, Key16 rowNr);
		/// <summary>
		/// Maschenanzahl ermittelt unter Berücksichtigung von markierten Zeilen.
		/// </summary>
		/// <param name="startRow">Initiale Zeile</param>
		/// <param name="endRow">Finalie Zeile</param>
		/// <param name="rows">Liste mit den Zeilennummern</param>
		/// <returns>Liste mit StitchCounts für die aktuellen Zeilen</returns>
		Dictionary<Key16, int> GetCountOfStitches(int startRow, int endRow, IEnumerable<Key16> rows);
		/// <summary>
		/// Anzahl Reihen bzw. Kettfadenreihen erhalten, die ein Strickelement in einer Bild- oder Pattern Zeile hat
		/// </summary>
		/// <param name="rowNr">Bild- oder Patternzeile</param>
		/// <returns>Anzahl Reihen bzw. Kettfadenreihen</returns>
		int GetCountOfRows(int startRow, int endRow, Key16 rowNr);
		/// <summary>
		/// Anzahl Reihen bzw. Kettfadenreihen ermitteln unter Berücksichtigung der markierten Zeilen.
		/// </summary>
		/// <param name="startRow">Anfangszeile</param>
		/// <param name="endRow">Endezeile</param>
		/// <param name="rows">Liste mit den Zeilen</param>
		/// <returns>Liste mit den Reihenanzahlen für die aktuellen Zeilen</returns>
		Dictionary<Key16, int> GetCountOfRows(int startRow, int endRow, IEnumerable<Key16> rows);
		/// <summary>
		/// Anzahl doppelter Reihen ermitteln die ein Strickelement hat in einer Bild- oder Pattern Zeile
		/// </summary>
		/// <param name="rowNr">Bild- oder Patternzeile</param>
		/// <returns>Anzahl Reihen bzw. Kettfadenreihen (Duplikate entfernt)</returns>
		int GetCountOfUniqueRows(int startRow, int endRow, Key16 rowNr);
		/// <summary>
		/// Shapes einer Zeile erhalten
		/// </summary>
		IEnumerable<ShapeRangeInfo> GetDistinctShapes(IRowData rowData);
		/// <summary>
		/// Wie ET66, alle Shapes = Normal.
		/// </summary>
		/// <returns></returns>
		int GetMachineType();
		/// <summary>
		/// Ermittelt die Shapes die in einer Zeile vorkommen
		/// </summary>
		/// <returns>true wenn alle Shapes die in RC_shapeFlags.DataOnly gefunden wurden, false wenn es auch Maschinenshapes gibt</returns>
		bool GetShapeUsageInRow(IStateDataBase stateData, Key16 rowNr, out bool onlyDataWasFound);
		/// <summary>
		/// Prüfen ob in dieser Zeile reverse Maschen sind, auch Ajourmaschen wie Loop gelten als reverse.
		/// </summary>
		void TestRevMasches(IRowData rowData, IRowData nextRowData);
		/// <summary>
		/// true wenn die Needle Aktions Id auf einem Maschensymbol ist.
		/// </summary>
		bool IsNeedleActionIdExistingNeedle(NeedleActionId needleActionId);

		/// <summary>
		/// KE aus der DB holen
		/// </summary>
		/// <param name="keGuid">Guid</param>
		/// <param name="knittingElement">OUT: Das Strickelement</param>
		/// <returns>Den Rückgabewert</returns>
		KeFromDbReturnValue GetKnittingElementFromDb(Guid keGuid, out IKnittingElementData knittingElement, IKnittingElementsDataPresenter requestor = null);
		/// <summary>
		/// ermittelt die Shapes, die den gegebenen Kettfadenblock überlappen.
		/// </summary>
		/// <param name="yWarpStartGlobal">StartYWarpGlobal</param>
		/// <param name="yWarpEndGlobal">EndYWarpGlobal</param>
		TableEntriesOfRegion GetMaschesOfKeFromDb(int yWarpStartGlobal, int yWarpEndGlobal);
		/// <summary>
		/// SE aus der DB holen
		/// </summary>
		/// <param name="keGuid">Guid</param>
		/// <returns>Das Strickelement</returns>
		IKnittingElementData GetKnittingElementFromDb(Guid keGuid);
		/// <summary>
		/// globalOffset_X and globalOffset_Y are passed by ref, so an implementation can change the
		/// caller's offsets as well as returning the existence result.
		/// </summary>
		bool IsExistingNeedle(int loop, double offset_yWarp, bool asSymbol, ref int globalOffset_X, ref int globalOffset_Y);
		/// <summary>
		/// Returns a sequence rather than a single system because one row can use several knitting
		/// systems.
		/// </summary>
		IEnumerable<IControlDataEnums.KnittingSystem> GetAllKnittingSystemsInRow(IRowData row);
		/// <summary>
		/// gibt die aktive SysFunction der SysFunction A-F zurück.
		/// </summary>
		Dictionary<NeedleActionId, SysFunction> GetAllSysFunctions(IControlDataEnums.NeedleBed needleBed);
		/// <summary>
		/// Maschen auswählen, alle normalen Maschen einer Zeile, nicht Strickelement
		/// </summary>
		void SelectAllNormalNeedles(int startRow, int endRow, bool attributFlags);
		/// <summary>
		/// Maschenverschmälern des out Shapes für das Stickelement
		/// </summary>
		void GetNarrowingShapes(Guid lastKeGuid, Guid keGuid, out IList<ShapeNarrowingLook> loopsNarrowingShapes, out IList<ShapeOverlapWidthNarrowing> overlapWidthNarrowingShapes, IKnittingElementsDataPresenter requestor = null);
		/// <summary>
		/// Maschenverschmälern des out Shapes für das Stickelement
		/// </summary>
		void GetNarrowingShapes(IRegionizedKnittingElementData knittingElement, out IList<ShapeNarrowingLook> loopsNarrowingShapes, out IList<ShapeOverlapWidthNarrowing> overlapWidthNarrowingShapes);
		/// <summary>
		/// Maschenverschmälern des out Shapes für das Stickelement.
		/// </summary>
		void GetNarrowingShapes(IKnittingElementData knittingElement, int yWarpStart, int yWarpEnd, out IList<ShapeNarrowingLook> loopsNarrowingShapes, out IList<ShapeOverlapWidthNarrowing> overlapWidthNarrowingShapes);
		/// <summary>
		/// Maschenverbreitern des out Shapes für das Strickelement
		/// </summary>
		void GetWideningShapes(Guid lastKeGuid, Guid keGuid, out IList<ShapeOverlapWidthWidening> widening_BS_Shapes, IKnittingElementsDataPresenter requestor = null);
		/// <summary>
		/// Maschenverbreitern des out Shapes für das Strickelement
		/// </summary>
		void GetWideningShapes(IKnittingElementData knittingElement, int yWarpStart, int yWarpEnd, out IList<ShapeOverlapWidthWidening> widening_BS_Shapes);
		/// <summary>
		/// Maschenverbreitern des out Shapes für das Strickelement
		/// </summary>
		void GetWideningShapes(IRegionizedKnittingElementData knittingElement, out IList<ShapeOverlapWidthWidening> widening_BS_Shapes);
		/// <summary>
		/// Überlagerung von Sinker yWarp Eingänge für das Strickelement, Schattierung darstellen (Base Shapes)
		/// </summary>
		void GetOverlappingYWarps(Guid lastKeGuid, Guid keGuid, out IList<int> baseShapeFrames, out bool mirrorShapes);
		/// <summary>
		/// Überlagerung von Sinker yWarp Eingänge für das Strickelement, Schattierung darstellen (Base Shapes)
		/// </summary>
		void GetOverlappingYWarps(IKnittingElementData knittingElement, int yWarpStart, int yWarpEnd, out IList<int> baseShapeFrames, out bool mirrorShapes);
		/// <summary>
		/// Überlagerung von Sinker yWarp Eingänge für das Strickelement, Schattierung darstellen (Base Shapes)
		/// </summary>
		/// <param name="mirrorShapes">BS sind Baseshapes außer in abzweigender Stelle können sie gespiegelt sein.</param>
		void GetOverlappingYWarps(IRegionizedKnittingElementData knittingElement, out IList<int> baseShapeFrames, out bool mirrorShapes);
		/// <summary>
		/// Überlappende weiten Ys jeder Region holen, rechts und links kennzeichnen weil abzweigende Shapes gespiegelt werden
		/// </summary>
		/// <param name="lastKeGuid">aktuelles Strickelement</param>
		/// <param name="keGuid">vorheriges Strickelement</param>
		void GetOverlappingStepWidthWarps(Guid lastKeGuid, Guid keGuid, out List<int> baseShapeFrames);
		/// <summary>
		/// UpdateRows and ResetRows take the same startRow and endRow range used by the selection
		/// and counting methods.
		/// </summary>
		void UpdateRows(int startRow, int endRow);
		void ResetRows(int startRow, int endRow);
		/// <summary>
		/// The four needle data sources are taken as separate arguments and together describe one
		/// row's needle actions, colors, shape flags and expand flags.
		/// </summary>
		List<YcRangeInfo> GetYcRanges(INeedleDataNeedleAction needleActions, INeedleDataColorIndex colorIndices, INeedleDataShapeFlags shapeFlags, INeedleDataExpandFlag expandFlags);
		/// <summary>
		/// Returns null when no direction is found. isMixed and hasConflict report mixed or
		/// conflicting directions separately from the result. A null colorIndex means no single
		/// color is chosen, and rowIndex defaults to -1. When messages is given, it is the list
		/// that receives evidence messages.
		/// </summary>
		IControlDataEnums.CarriageDirection? GetCarriageDirection(IRowData rowData, SingleColorSpan[] colorSpans, out bool isMixed, out bool hasConflict, ushort? colorIndex = null, bool ignoreTransfers = false, IControlDataEnums.CarriageDirection? preferredDirection = null, int rowIndex = -1, bool strict = false, IList<IEvidenceMessageBase> messages = null);
		/// <summary>
		/// Same contract as the IRowData overload, but the row is given by its index, knitting
		/// element keys, Y offsets and spans instead of a row data object.
		/// </summary>
		IControlDataEnums.CarriageDirection? GetCarriageDirection(int row, INeedleDataKeKey keKeys, INeedleDataKeOffsetY keOffsetsY, IList<Span<int>> spans, SingleColorSpan[] colorSpans, out bool isMixed, out bool hasConflict, ushort? colorIndex = null, bool ignoreTransfers = false, IControlDataEnums.CarriageDirection? preferredDirection = null, int rowIndex = -1, bool strict = false, IList<IEvidenceMessageBase> messages = null);
		/// <summary>
		/// hasConflict is set separately from the returned direction, so a caller must check it
		/// instead of relying only on a null result.
		/// </summary>
		IControlDataEnums.CarriageDirection? GetKnittingElementCarriageDirection(INeedleDataKeKey keKeys, INeedleDataKeOffsetY keOffsetsY, IEnumerable<Span<int>> spans, out bool hasConflict);
		/// <summary>
		/// Input and output are nullable, so callers must handle null both in what they pass and in
		/// what they get back.
		/// </summary>
		IControlDataEnums.CarriageDirection? GetOppositeDirection(IControlDataEnums.CarriageDirection? direction);
		/// <summary>
		/// Takes a nullable direction, so callers may pass null and must not assume a direction is
		/// always set.
		/// </summary>
		bool IsLeftDirection(IControlDataEnums.CarriageDirection? direction);
		bool IsRightDirection(IControlDataEnums.CarriageDirection? direction);
		/// <summary>
		/// Both arguments are nullable, so an implementation must decide how a null direction
		/// compares with a set one.
		/// </summary>
		bool AreDirectionsCompatible(IControlDataEnums.CarriageDirection? first, IControlDataEnums.CarriageDirection? second);
		/// <summary>
		/// Span&lt;int&gt; here is a project type used as a range, not System.Span, because it
		/// appears as an element of IList and IEnumerable.
		/// </summary>
		Span<int> GetNeedleRange();
		/// <summary>
		/// The IRowData overload and the span-list overload below both produce the same kind of
		/// result, a sequence of knitting ranges.
		/// </summary>
		IEnumerable<Span<int>> GetKnittingRanges(IRowData rowData);
		IEnumerable<Span<int>> GetKnittingRanges(IList<Span<int>> spans);
		/// <summary>
		/// directions is an array of nullable directions, so individual entries may be unknown.
		/// </summary>
		IControlDataEnums.CarriageDirection? GetRowDirection(IRowData rowData, IList<YcRangeInfo> ranges, IControlDataEnums.CarriageDirection?[] directions, out bool hasConflict);
		IControlDataEnums.CarriageDirection? GetRowDirection(Span<int>[] spans, IList<YcRangeInfo> ranges, IControlDataEnums.CarriageDirection?[] directions, out bool hasConflict);
		/// <summary>
		/// Try pattern: the return value says whether a direction was found. direction and position
		/// are out values and only carry a result when it returns true.
		/// </summary>
		bool TryGetColorDirection(ITableItemColorParameter colorParameter, ushort colorIndex, Span<int> span, IControlDataEnums.CarriageDirection? currentDirection, out IControlDataEnums.CarriageDirection? direction, out int position);
		int GetRegionIndex(IDesignRegionData region);
		/// <summary>
		/// Returns the display name and also passes the item's index back through the out
		/// parameter.
		/// </summary>
		string GetItemName(ITableItemYc item, out int index);
	}
}
