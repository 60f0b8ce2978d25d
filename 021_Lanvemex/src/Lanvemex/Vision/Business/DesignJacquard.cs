/*
 * Converts a needle area of a pattern into jacquard and back into intarsia. Drawing finds the
 * working area from a given bit mask or from the current selection, then the design region and a
 * knitting element tile that matches the color count and picture side. Per needle it writes symbol
 * ids, knitting element keys and offsets, jacquard keys and needle actions, and it reuses or
 * creates entries in the jacquard table. Many steps share instance state, so Init must run first,
 * and the area and region helpers must run before any drawing helper. The color usage mode picks
 * uniform, per-run or overlap-grouped drawing, and a border jacquard may follow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using Lanvemex;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using Lanvemex.Vision.Properties;

namespace Lanvemex.Vision.Business
{
	/// <summary>
	/// Realization of the interface ICreateDesignJacquard.
	/// </summary>
	internal sealed class DesignJacquard : ICreateDesignJacquard
	{
		#region field
		/// <summary>Keys of the jacquards which were drawn into the working area.</summary>
		private List<Key16> m_UsedJacquardKeys;

		/// <summary>The tile of the knitting element which is used for the jacquard.</summary>
		private KeTile m_KeTile;

		/// <summary>Position of the jacquard.</summary>
		private Position<int> m_Position;

		/// <summary>
		/// Picture side copied from the table item when drawing starts; every tile lookup during
		/// that drawing matches against it.
		/// </summary>
		private JacquardPictureSide m_PictureSide;

		/// <summary>
		/// Region chosen by FindDesignRegion; its knitting technology selects the knitting element
		/// region, and its start element gives the vertical repeat offset.
		/// </summary>
		private IDesignRegionData m_SelectedDesignRegionData;

		/// <summary>
		/// Table item currently being drawn or reset; SelectedJacquardToIntarsia and the span
		/// drawing read its picture side and relief index, so it must be set before they run.
		/// </summary>
		private ITableItemJacquard m_TableItemVM;

		/// <summary>
		/// Color usage copied from the table item when drawing starts.
		/// </summary>
		private JacquardUseColors m_UseColors;

		/// <summary>The bounding area of the working area (X = needle, Y = row).</summary>
		private Rect m_WorkingArea;

		/// <summary>
		/// Colors of the jacquard being drawn. Their count selects the tile, and their order maps
		/// each color to a search row range, so reordering this list changes which pattern a color
		/// gets.
		/// </summary>
		private List<Key16> m_JacquardColors;

		/// <summary>
		/// Key or id of the jacquard knitting element taken from the table item; drawing stops when
		/// it is empty.
		/// </summary>
		private UnionKeyOrId m_JacquardKeyOrId;

		/// <summary>Indicates if the color sequence of the table item is used instead of the colors of the working area.</summary>
		private bool m_UseColorSequence;

		/// <summary>
		/// True once JacquardArea received a non-null mask; SetJacqkiArea then takes that mask
		/// instead of the selection.
		/// </summary>
		private bool m_IsJacquardAreaDefined;

		/// <summary>
		/// Set by the area computations only when at least one colored needle was found;
		/// m_WorkingArea is updated only in that case.
		/// </summary>
		private bool m_IsWorkingAreaDefined;

		/// <summary>
		/// Pattern data; for pattern element state data Init replaces it with the presenter's
		/// presenter.
		/// </summary>
		private IPatternData m_PatternData;

		/// <summary>
		/// Non-null only for pattern element state data; FindDesignRegion then accepts the position
		/// without looking for a region.
		/// </summary>
		private IPatternElementData m_PatternElementData;

		/// <summary>
		/// Regionized knitting element used by the drawing helpers; DrawBorderJacquard switches it
		/// to the border element.
		/// </summary>
		private IRegionizedKnittingElementData m_JacquardKE;

		/// <summary>
		/// State data whose rows and needle data all methods read and write; set by Init.
		/// </summary>
		private IStateDataBase m_StateData;

		/// <summary>
		/// Jacquard table whose entries are looked up, reused, created and removed; Init takes it
		/// from the pattern element tables when those exist.
		/// </summary>
		private ITableJacquard m_TableJacquard;

		/// <summary>
		/// One bit mask per row, indexed by row index with one bit per needle, marking the needles
		/// to draw or reset.
		/// </summary>
		private BitArray[] m_JacquardArea;

		/// <summary>
		/// Segments that InflateAreas built for the row it last processed; it is replaced per row.
		/// </summary>
		private List<JaqkiSpecWorkingArea> m_JaqkiSpecWorkingArea;

		/// <summary>
		/// Last knitting element loaded by id; GetKeaKEToUpdateRelief returns it again when the id
		/// matches and no reload is asked for.
		/// </summary>
		private IRegionizedKnittingElementData m_CreatedJacquardKE;

		/// <summary>
		/// Connected needle runs per row, filled by CollectColorAreas for the MinimumPerRow mode.
		/// </summary>
		private readonly List<ColorArea> m_ColorAreas = new List<ColorArea>();

		/// <summary>
		/// Problems collected while loading elements or finding tiles, published by
		/// PublishEvidence.
		/// </summary>
		private readonly List<IEvidenceMessageBase> m_Evidence = new List<IEvidenceMessageBase>();

		/// <summary>
		/// Valid segments gathered across all rows by GetColorsFromRow; cleared at the start of
		/// each drawing.
		/// </summary>
		private readonly List<JaqkiSpecWorkingArea> m_JaqkiSpecWorkingAreaValid = new List<JaqkiSpecWorkingArea>();
		#endregion

		#region propertys

		/// <summary>Jacquard area.</summary>
		public BitArray[] JacquardArea
		{
			// Setting the mask also flips the defined flag, which changes how SetJacqkiArea builds
			// the working area.
			set
			{
				if (value != null)
				{
					m_IsJacquardAreaDefined = true;
					m_JacquardArea = value;
				}
				else
				{
					m_IsJacquardAreaDefined = false;
					// A null value yields an array of NrOfRows null entries, so Init must have
					// run; SetJacqkiArea fills these entries from the selection.
					m_JacquardArea = new BitArray[m_StateData.NrOfRows];
				}
			}
		}

		/// <summary>Indicates if the working area lies inside one region.</summary>
		public bool IsWorkingAreaInOneRegion
		{
			// Computes the working area lazily when it is not yet defined; without a colored
			// needle the result is false.
			get
			{
				if (!m_IsWorkingAreaDefined)
				{
					SetJacqkiArea();
				}

				var isInOneRegion = false;
				if (m_IsWorkingAreaDefined)
				{
					// A region qualifies when its start row is at or above the working area top
					// and its end row at or below its last row.
					isInOneRegion = m_StateData.Regions.Any(IsRegionCoveringWorkingArea);
				}

				return isInOneRegion;
			}
		}
		#endregion

		#region methodes

		/// <summary>
		/// Creates collaboration classes from the IEditableCore.
		/// </summary>
		public void Init(IStateDataBase stateDataOfCaller)
		{
			// The state data is stored first because the table and pattern lookups below go
			// through it.
			m_StateData = stateDataOfCaller;
			m_PatternData = stateDataOfCaller.FindPatternData();
			m_TableJacquard = stateDataOfCaller.FindTableData().TableOf<ITableJacquard>(TableKind.Jacquard);

			// The cast yields null for every other state kind, so the pattern element overrides
			// apply only to pattern element state data.
			m_PatternElementData = (stateDataOfCaller as IPatternElementStateData)?.Presenter;
			if (m_PatternElementData != null)
			{
				m_TableJacquard = m_PatternElementData.Tables.TableOf<ITableJacquard>(TableKind.Jacquard);
				m_PatternData = m_PatternElementData.Presenter as IPatternData;
			}

		}

		/// <summary>
		/// Draws a jacquard into the working area of the pattern or updates a jacquard.
		/// </summary>
		/// <param name="tableItemFromVM">The jacquard, which should be drawn to the working area.</param>
		/// <param name="mergeIfPossible">Indicates if an existing jacquard entry with the same attributes may be reused.</param>
		public void DrawJacquardToWorkingArea(ITableItemJacquard tableItemFromVM, bool mergeIfPossible = true)
		{
			// The item is stored before drawing because helpers such as DrawUniformJacquard and
			// DrawBorderJacquard read m_TableItemVM, not the argument.
			m_TableItemVM = tableItemFromVM;
			InternalDrawJacquardIntoWorkingarea(tableItemFromVM, mergeIfPossible);
		}

		/// <summary>
		/// Draws a jacquard of the working area back as a intarsia.
		/// </summary>
		/// <param name="tableItem">The jacquard entry.</param>
		public void SetJacquardToIntarsia(ITableItemJacquard tableItem)
		{
			// A blocking progress dialog is shown for the whole reset and closed at the end.
			var taskBlock = WorkInProg.GetWorkInProgBlockDialog(true);

			m_TableItemVM = tableItem;
			// The needle mask is rebuilt from the needles carrying the table key. When no needle
			// carries it but the table still has the entry, only the entry is removed.
			if (GetWorkingAreaFromTableKey(tableItem.Key, out m_JacquardArea))
			{
				SelectedJacquardToIntarsia(true, true);
			}
			else if (m_TableJacquard.ContainsKey(tableItem.Key))
			{
				m_TableJacquard.Remove(tableItem.Key);
			}
			WorkInProg.KillBlockDialog(taskBlock);
		}

		/// <summary>
		/// Removes the jacquard from the needles of the jacquard area.
		/// </summary>
		/// <param name="doClearSelection">Indicates if the selected colors in the working area should be cleared.</param>
		/// <param name="doRemoveTableItem">Indicates if the jacquard entries in the data table should be removed.</param>
		public void SelectedJacquardToIntarsia(bool doClearSelection, bool doRemoveTableItem)
		{
			// Without a mask there are no needles to reset.
			if (m_JacquardArea == null)
			{
				return;
			}

			// Reset needles knit on the picture side: front stitch for front and front-and-back
			// pictures, rear stitch for back pictures.
			var actionIdFront = NeedleActionId.Stitch;
			var actionIdRear = NeedleActionId.Not;
			if (m_TableItemVM.PictureSide == JacquardPictureSide.Back)
			{
				actionIdFront = NeedleActionId.Not;
				actionIdRear = NeedleActionId.Stitch;
			}

			// Collects the table keys met while resetting, so unused entries can be removed
			// afterwards.
			var tableKeys = new HashSet<FKey16>();
			var needleSelection = new bool[m_StateData.NrOfNeedles];
			var needleCount = m_StateData.NrOfNeedles;
			foreach (var rowData in m_StateData.Rows)
			{
				// Writeable copies of the row's needle data; they are edited per needle and
				// written back after the needle loop.
				var needleDataSymbolId = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetWriteable();
				var needleDataKeKey = rowData.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetWriteable();
				var needleDataKeOffsetX = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetWriteable();
				var needleDataKeOffsetY = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetWriteable();
				var needleDataJacquardKey = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).GetWriteable();
				var needleDataFrontNeedleAction = rowData.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
				var needleDataRearNeedleAction = rowData.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
				// The row's bits are copied into a bool array; this needs a non-null mask entry
				// for every row index.
				m_JacquardArea[rowData.RowIndex].CopyTo(needleSelection, 0);
				for (int needle = 0; needle < needleCount; needle += 1)
				{
					if (needleSelection[needle])
					{
						var jaqkiKey = needleDataJacquardKey[needle];
						// Only needles that carry a jacquard key are reset; selected needles
						// without jacquard keep their data.
						if (jaqkiKey.Key > 0)
						{
							// The stored key is masked the same way GetWorkingAreaFromTableKey
							// masks it before comparing with table keys.
							tableKeys.Add(new FKey16((ushort)(needleDataJacquardKey[needle].Key & ConstantValues.JacquardKeyMask)));
							needleDataJacquardKey[needle] = FKey16.Empty;
							needleDataSymbolId[needle] = SymbolId.Intarsia;
							needleDataKeKey[needle] = FKey16.Empty;
							needleDataKeOffsetX[needle] = 0;
							needleDataKeOffsetY[needle] = 0;
							needleDataFrontNeedleAction[needle] = actionIdFront;
							needleDataRearNeedleAction[needle] = actionIdRear;
						}
					}
				}
				// Every row is written back, also rows where no needle changed.
				rowData.Set(NeedleDataKind.KeKeys, needleDataKeKey);
				rowData.Set(NeedleDataKind.KeOffsetsX, needleDataKeOffsetX);
				rowData.Set(NeedleDataKind.KeOffsetsY, needleDataKeOffsetY);
				rowData.Set(NeedleDataKind.SymbolId, needleDataSymbolId);
				rowData.Set(NeedleDataKind.JacquardKey, needleDataJacquardKey);
				rowData.Set(NeedleDataKind.NeedleActionsFront, needleDataFrontNeedleAction);
				rowData.Set(NeedleDataKind.NeedleActionsRear, needleDataRearNeedleAction);
			}

			// A collected key is removed only when no row still contains it among the distinct
			// values of its jacquard key data.
			if (doRemoveTableItem)
			{
				foreach (var tableKey in tableKeys)
				{
					var isUsed = false;
					//check if the table item should be removed
					foreach (var rowData in m_StateData.Rows)
					{
						if (rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).Occurrences.ToList().Any(a => a.Key == tableKey.Key))
						{
							isUsed = true;
							break;
						}
					}

					if (!isUsed)
					{
						m_TableJacquard.Remove(tableKey.ConvertToKey16());
					}
				}

			}
			// Refreshes the used flags of the pattern after the needle data changed.
			DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().CheckState(m_PatternData);
		}

		/// <summary>
		/// Updates a jacquard in the working area.
		/// </summary>
		/// <param name="oldItem">The jacquard entry before the updating.</param>
		/// <param name="newItem">The new jacquard entry.</param>
		public void UpdateJacquard(ITableItemJacquard oldItem, ITableItemJacquard newItem)
		{
			// Gives the pattern core this state data, which the element loading later in the
			// redraw relies on.
			DependencyInjectionFactory.GetInstance<IPatternCore>().StateData = m_StateData;
			var tableKey = oldItem.Key;
			// A zero key marks an item that is not in the table, so there is nothing to update.
			if (tableKey.Key == 0)
			{
				return;
			}
			// The redraw maps colors through the item's color sequence unless the color usage
			// switch below turns this off.
			m_UseColorSequence = true;

			// Also sets m_Position from the region's start row; no region means no update.
			if (!FindDesignRegion())
			{
				return;
			}
			//check kind of jacquard
			Guid oldJacquardUId;
			// Both items are reduced to a knitting element Guid: an id is used directly, and a key
			// is resolved through the pattern's knitting element host.
			UnionKeyOrId oldJacquardKeyOrId = oldItem.IdJacquardKe;
			if (!oldJacquardKeyOrId.IsKey)
			{
				oldJacquardKeyOrId = oldItem.IdJacquardKe;
				oldJacquardUId = oldJacquardKeyOrId.Id;
			}
			else
			{
				oldJacquardUId = m_PatternData.GetKnittingElementHost(oldItem.IdJacquardKe.Key).KnittingElement.MetaData.Id;
			}

			Guid  newJacquardUId;
			oldJacquardKeyOrId = newItem.IdJacquardKe;
			if (!oldJacquardKeyOrId.IsKey)
			{
				oldJacquardKeyOrId = newItem.IdJacquardKe;
				newJacquardUId = oldJacquardKeyOrId.Id;
			}
			else
			{
				newJacquardUId = m_PatternData.GetKnittingElementHost(newItem.IdJacquardKe.Key).KnittingElement.MetaData.Id;
			}

			// Every attribute except the border width is compared, including both color sequences
			// item by item.
			var hasSameAttributes = newJacquardUId == oldJacquardUId
				&& oldItem.Description == newItem.Description
				&& oldItem.ColorUsage == newItem.ColorUsage
				&& oldItem.PictureSide == newItem.PictureSide
				&& oldItem.Offset.X == newItem.Offset.X
				&& oldItem.Offset.Y == newItem.Offset.Y
				&& oldItem.RepeatWidthList == newItem.RepeatWidthList
				&& oldItem.StitchLengthUsage == newItem.StitchLengthUsage
				&& oldItem.GetColorSequence(JacquardColorSequenceNumber.First).SequenceEqual(newItem.GetColorSequence(JacquardColorSequenceNumber.First))
				&& oldItem.GetColorSequence(JacquardColorSequenceNumber.Second).SequenceEqual(newItem.GetColorSequence(JacquardColorSequenceNumber.Second));

			if (hasSameAttributes)
			{
				//only the border has changed
				if (oldItem.BorderWidth != newItem.BorderWidth)
				{
					// The undo stream is captured before any needle changes and written after the
					// redraw, so one undo step covers the whole change.
					var undoableBorder = EditingHandler.CheckIfUndo(m_StateData);
					Stream streamBorder = null;
					if (undoableBorder)
					{
						streamBorder = EditingHandler.GetStreamForUndo(m_StateData);
					}

					// Selects the old needles so that the redraw, which takes its area from the
					// selection, covers them again.
					SelectJacquardInPattern(oldItem.Key);
					GetWorkingAreaFromTableKey(oldItem.Key, out m_JacquardArea);
					SetJacquardToIntarsia(oldItem);
					// Merging is turned off so that the changed border width gets its own table
					// entry instead of reusing a match.
					DrawJacquardToWorkingArea(newItem, false);
					if (undoableBorder)
					{
						EditingHandler.WriteStream(m_StateData, streamBorder);
					}
				}
				// When nothing differs at all, nothing is redrawn.
				return;
			}

			// Switching into MinimumPerRow or Similar from another mode makes the redraw use the
			// colors found on the needles instead of the item's sequence.
			if (newItem.ColorUsage == JacquardUseColors.MinimumPerRow)
			{
				if (oldItem.ColorUsage != JacquardUseColors.MinimumPerRow)
				{
					m_UseColorSequence = false;
				}
			}

			if (newItem.ColorUsage == JacquardUseColors.Similar)
			{
				if (oldItem.ColorUsage != JacquardUseColors.Similar)
				{
					m_UseColorSequence = false;
				}
			}

			var undoable = EditingHandler.CheckIfUndo(m_StateData);
			Stream stream = null;

			if (undoable)
			{
				stream = EditingHandler.GetStreamForUndo(m_StateData);
			}

			// Selecting the old jacquard before resetting it keeps its needles as the area of the
			// redraw, because SetJacqkiArea falls back to the selection.
			SelectJacquardInPattern(oldItem.Key);
			SetJacquardToIntarsia(oldItem);

			//check for the two providers which implement a working area currently
			var hasWorkingArea = m_StateData is IExpandedStateData || m_StateData is ITechnicStateData;
			// True when a color of the old first sequence no longer appears in the new one.
			var hasColorChanged = oldItem.GetColorSequence(JacquardColorSequenceNumber.First).Select(n => n.ColorIndex)
				.Except(newItem.GetColorSequence(JacquardColorSequenceNumber.First).Select(c => c.ColorIndex)).Any();

			if (hasWorkingArea || hasColorChanged)
			{
				// Recolors the reset needles so they carry the new colors before the redraw reads
				// them.
				InflateColorEachNewColorInJacquard(oldItem, newItem);
			}

			// Redraws with merging off so the updated item is stored as a new entry.
			DrawJacquardToWorkingArea(newItem, false);

			// Restores the default so later draws map colors from the area again.
			m_UseColorSequence = false;
			// With undo the selection is kept and the stream is written; without undo the
			// selection is cleared.
			if (undoable)
			{
				EditingHandler.WriteStream(m_StateData, stream);
				return;
			}

			m_StateData.ClearSelection(false);
		}

		/// <summary>Gets the used color from the current selection.</summary>
		/// <param name="isSuitedJacquard">Determines if the current selection is suited for jacquard or not.</param>
		/// <returns>List with used color of jacquard.</returns>
		public IEnumerable<Key16> GetColorsFromWorkingArea(bool isSuitedJacquard)
		{
			// Recomputes the working area, the mask and the area colors from the current selection
			// or mask.
			SetJacqkiArea();
			// For a suited selection the colors are gathered row by row through GetColorsFromRow,
			// which also fills the valid segment list.
			if (isSuitedJacquard)
			{
				var colorList = new List<ColorInformation>();
				// Walks rows Y through Y + Height - 1 of the working area.
				for (int row = (int)m_WorkingArea.Y; row < (int)m_WorkingArea.Y + (int)m_WorkingArea.Height; row++)
				{
					List<ColorInformation> resultsByRow = GetColorsFromRow(m_StateData.GetRowByIndex(row));

					if (resultsByRow != null)
					{
						colorList.AddRange(resultsByRow);
					}
				}

				// Grouping by color index leaves one entry per distinct color.
				IEnumerable<IGrouping<Key16, ColorInformation>> colorsGroupedByColorIndex = colorList.GroupBy(a => a.colorIndex);

				m_JacquardColors.Clear();
				foreach (var colorsByIndex in colorsGroupedByColorIndex)
				{
					m_JacquardColors.Add(colorsByIndex.Key);
				}
			}

			// For an unsuited selection the result is the color set found by SetJacqkiArea.
			return m_JacquardColors;
		}

		/// <summary>Selects the jacquard row in the pattern.</summary>
		/// <param name="jacquardTableKey">The table key of the jacquard to be selected.</param>
		/// <returns>Returns True if a needle of the jacquard was selected, otherwise False.</returns>
		public bool SelectJacquardInPattern(Key16 jacquardTableKey)
		{
			DesignJacquard _this = this;
			HashSet<Key16> jacquardTableKeys = new HashSet<Key16>();

			jacquardTableKeys.Add(jacquardTableKey);

			return _this.SelectJacquardsInPattern(jacquardTableKeys);
		}

		/// <summary>Selects the jacquard rows in the pattern.</summary>
		/// <param name="jacquardTableKeys">The table keys of the jacquards to be selected.</param>
		/// <returns>Returns True if a needle of a jacquard was selected, otherwise False.</returns>
		public bool SelectJacquardsInPattern(HashSet<Key16> jacquardTableKeys)
		{
			// Raw key values to match against the needles; chained entries are added below.
			var jacquardChainRanks = EnumerableTExtension.ToHashSet(jacquardTableKeys.Select(k => k.Key));
			if (m_TableJacquard.Count() > 0)
			{
				foreach (var tableKey in jacquardTableKeys)
				{
					// A table key splits into a main number and a chain rank, where rank 0 is an
					// unchained main key.
					tableKey.GetJacquardMainAndSubNumber(out ushort jacquardKey, out ushort chainRank);
					if (chainRank == 0)
					{
						foreach (var jacquardItem in m_TableJacquard)
						{
							jacquardItem.Key.GetJacquardMainAndSubNumber(out ushort tempJacquardKey, out ushort tempChainRank);
							// Chained entries with the same main number, such as borders created
							// under a main key, are selected together with their main jacquard.
							if (jacquardKey == tempJacquardKey && tempChainRank > 0) // find possible chain for unchained selected key
							{
								jacquardChainRanks.Add(jacquardItem.Key.Key);
							}
						}
					}
				}
			}

			var hasSelectedJacquard = false;

			// The old selection is cleared first, so afterwards only the given jacquards are
			// selected.
			m_StateData.ClearSelection(false);
			foreach (var rowData in m_StateData.Rows)
			{
				var needleDataJacquardKeys = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);

				var needleDataSelection = rowData.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();

				//iterate over the needles
				for (int needle = 0; needle < needleDataJacquardKeys.Length; needle += 1)
				{
					// Compares the needle's stored value as it is, without masking.
					if (jacquardChainRanks.Contains(needleDataJacquardKeys.GetAt(needle).Key))
					{
						// The OR keeps the other selection bits of the needle.
						needleDataSelection[needle] = (SelectionKind)((byte)needleDataSelection[needle] | (byte)SelectionKind.Selection);
						hasSelectedJacquard = true;
					}
				}

				rowData.Set(NeedleDataKind.Selection, needleDataSelection);
			}

			return hasSelectedJacquard;
		}

		/// <summary>Updates the jacquard entry in the working area.</summary>
		/// <param name="jacquardTableKey">The jacquard table key to be updated.</param>
		/// <returns>Returns True if the jacquard was found in the working area, otherwise False.</returns>
		public bool UpdateJacquardInPattern(Key16 jacquardTableKey)
		{
			// Unknown keys are neither searched nor redrawn.
			if (!m_TableJacquard.ContainsKey(jacquardTableKey))
			{
				return false;
			}

			// Also sets the jacquard area from the needles carrying the key, so the redraw covers
			// them instead of the selection.
			bool jacquardIsShowOnWorkingArea = InternalUpdateJacquardInPattern(jacquardTableKey);

			// The entry is redrawn with merging allowed, also when no needle carried the key.
			DrawJacquardToWorkingArea(m_TableJacquard[jacquardTableKey], true);

			return jacquardIsShowOnWorkingArea;
		}

		/// <summary>Removes the jacquards from the table which are not used in the pattern.</summary>
		public void RemoveNotInPatternExistingJacuardsFromTable()
		{
			var existingJacquardsInPattern = new HashSet<Key16>();
			// Gathers every masked jacquard key that still occurs on any needle of any row.
			m_StateData.Rows.Select(p => p.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey)).ToArray().ForEach(p => p.Occurrences.
				ForEach(k => existingJacquardsInPattern.Add(new Key16((ushort)(k.Key & ConstantValues.JacquardKeyMask)))));

			var allJacquards = EnumerableTExtension.ToHashSet(m_TableJacquard.Select(k => k.Key));
			// The empty key is dropped so it takes no part in the difference below.
			existingJacquardsInPattern.Remove(Key16.Empty);
			var toDelete = allJacquards.Except(existingJacquardsInPattern).ToArray();
			// Each unused entry is first written back with IsUsed false and then removed in a
			// second pass.
			toDelete.ForEach(t =>
				{
					var item = m_TableJacquard[t].GetWriteable();
					item.IsUsed = false;
					m_TableJacquard.Set(item);
				});
			toDelete.ForEach(t => m_TableJacquard.Remove(t));
		}

		/// <summary>Checks if a jacquard entry in working area by table key can be updated.</summary>
		/// <param name="jacquardTableKey">The jacquard table key.</param>
		/// <param name="color">The new color to update.</param>
		/// <param name="updateArea">The area of the jacquard which should be updated.</param>
		/// <param name="colorsInJacquard">The colors which exist in the jacquard.</param>
		/// <param name="errorState">The error occurred while checking.</param>
		/// <returns>Returns True if the jacquard can be updated, otherwise False.</returns>
		public bool CanUpdateJacquardInPattern(Key16 jacquardTableKey, Key16 color, BitArray[] updateArea, out HashSet<Key16> colorsInJacquard, out JacquardErrorState errorState)
		{
			// Both early failures return an empty color set together with the matching error
			// state.
			if (!m_TableJacquard.ContainsKey(jacquardTableKey))
			{
				colorsInJacquard = new HashSet<Key16>();
				errorState = JacquardErrorState.JacquardKeyNotInJacquardList;
				return false;
			}

			// Also sets the jacquard area to the needles carrying the key, which the scan below
			// reads.
			if (!InternalUpdateJacquardInPattern(jacquardTableKey))
			{
				colorsInJacquard = new HashSet<Key16>();
				errorState = JacquardErrorState.JacquardNotInWorkingArea;
				return false;
			}
			var rowDatas = m_StateData.Rows.ToArray();
			var useCurrentJacquardColors = new HashSet<Key16>();
			var selectedJacquardColors = new HashSet<Key16>();
			// Splits the colored front needles of the jacquard into those inside the update area
			// and those outside it.
			for (int row = 0; row < m_StateData.NrOfRows; row++)
			{
				var needleDataColorIndex = rowDatas[row].GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
				for (var needle = 0; needle < m_StateData.NrOfNeedles; needle++)
				{
					if (m_JacquardArea[row][needle])
					{
						if (needleDataColorIndex.GetAt(needle).Key > 0)
						{
							if (updateArea[row][needle])
							{
								selectedJacquardColors.Add(needleDataColorIndex.GetAt(needle));
							}
							else
							{
								useCurrentJacquardColors.Add(needleDataColorIndex.GetAt(needle));
							}
						}
					}
				}
			}

			var jacquardItem = m_TableJacquard[jacquardTableKey];

			// Colors of the first sequence found on no needle of the jacquard are kept as lost
			// colors.
			var pushedColors = selectedJacquardColors.Union(useCurrentJacquardColors);
			var lostColors = jacquardItem.GetColorSequence(JacquardColorSequenceNumber.First).Select(j => j.ColorIndex).ToList().Except(pushedColors);

			// Result is: colors outside the update area, plus lost colors, plus the new color. For
			// sequence A, B, C with every B needle in the update area and new color D, the set is
			// A, C, D, so three colors are checked against the limits.
			var colors = useCurrentJacquardColors.ToList();

			colors.AddRange(lostColors);
			colors.Add(color);

			colorsInJacquard = EnumerableTExtension.ToHashSet(colors);

			int minColors;
			int maxColors;

			// Both limits stay 0 when no element or no tile is found; the set always holds the new
			// color, so that case ends in MaximumColors.
			GetColorCountFromKe(jacquardItem.IdJacquardKe, jacquardItem.PictureSide, out minColors, out maxColors);

			if (colorsInJacquard.Count() < minColors)
			{
				errorState = JacquardErrorState.MinimumColors;
				return false;
			}

			if (colorsInJacquard.Count() > maxColors)
			{
				errorState = JacquardErrorState.MaximumColors;
				return false;
			}

			errorState = JacquardErrorState.NoError;
			return true;
		}

		/// <summary>
		/// Gets the index of the search row range which contains the relief color.
		/// </summary>
		/// <param name="jacquardKeyOrId">The jacquard unionid which includes either a pattern element id or a jacquard id.</param>
		/// <param name="colorsCount">The color count.</param>
		/// <param name="pictureSide">The picture side.</param>
		/// <returns>The index of the relief color, otherwise -1.</returns>
		public int GetIndexOfReliefColor(UnionKeyOrId jacquardKeyOrId, int colorsCount, JacquardPictureSide pictureSide)
		{
			// Needs a design region because the region decides which knitting element region is
			// loaded.
			if (!FindDesignRegion())
			{
				return -1;
			}

			// No reload is asked for, so a cached element with the same id is used.
			var keElementUsedForJacquard = GetKeaKEToUpdateRelief(jacquardKeyOrId, false);

			if (keElementUsedForJacquard == null)
			{
				return -1;
			}

			var tiles = keElementUsedForJacquard.GetTilesOfKe(0, keElementUsedForJacquard.StateData.NrOfRows - 1).ToList();

			// The tile must match both the color count and the picture side.
			var keTile = GetKeTile(colorsCount, pictureSide, tiles);
			if (keTile == null)
			{
				return -1;
			}
			// Takes the first tile row that carries the jacquard symbol.
			var rowData = keTile.RowList.FirstOrDefault(r => r.SymbolId == SymbolId.Jacquard);
			if (rowData == null)
			{
				return -1;
			}

			// Symbol ids are read from the knitting element's own row, not from the pattern.
			var symbolId = keElementUsedForJacquard.StateData.GetRowByIndex(rowData.RowIndex).GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);

			var searchRowIndex = 0;

			// Returns the position of the first search row range whose first needle carries the
			// front relief symbol in that row.
			foreach (var searchRowRange in keTile.SearchRowRanges)
			{
				if (symbolId.GetAt(searchRowRange.Span.Start) == SymbolId.ReliefFront)
				{
					return searchRowIndex;
				}

				searchRowIndex += 1;
			}

			return -1;
		}

		/// <summary>
		/// Takes the stitch lengths of the jacquard rows of the knitting element into the color sequences.
		/// </summary>
		/// <param name="tableItemFromVM">The jacquard entry.</param>
		/// <returns>The updated jacquard entry, otherwise null.</returns>
		public ITableItemJacquard GetStitchLengthFromKe(ITableItemJacquard tableItemFromVM)
		{
			// Every failure returns null and leaves the item unchanged.
			if (!FindDesignRegion())
			{
				return null;
			}

			if (tableItemFromVM.IdJacquardKe.IsEmpty)
			{
				return null;
			}

			var keElementUsedForJacquard = GetKeaKEToUpdateRelief(tableItemFromVM.IdJacquardKe, false);

			if (keElementUsedForJacquard == null)
			{
				return null;
			}

			// Only jacquard elements have tiles with stitch lengths per color.
			if (keElementUsedForJacquard.KnittingElementType != KnittingElementTypes.JacquardElement)
			{
				return null;
			}

			var tiles = keElementUsedForJacquard.GetTilesOfKe(0, keElementUsedForJacquard.StateData.NrOfRows - 1).ToList();

			var jacquardColorSequences = new List<IJacquardColorSequence>();

			// The sequence is copied before the item's sequence is cleared below, so colors and
			// user flags are still available.
			tableItemFromVM.GetColorSequence(JacquardColorSequenceNumber.First).ForEach(c => jacquardColorSequences.Add(c));

			var indexOfStitchLenghts = 0;

			var keTile = GetKeTile(jacquardColorSequences.Count, tableItemFromVM.PictureSide, tiles);

			if (keTile == null)
			{
				return null;
			}

			// The cast refers to the same object, so the passed item is changed in place and
			// returned.
			var tableItem = (ITableItemJacquardRw)tableItemFromVM;

			tableItem.ClearColorSequence(JacquardColorSequenceNumber.First);

			// Tile rows with the jacquard symbol on either side are paired in order with the
			// sequence entries.
			foreach (var rowData in keTile.RowList.Where(r => r.SymbolId == SymbolId.Jacquard || r.SymbolId == SymbolId.JacquardBack))
			{
				var row = keElementUsedForJacquard.StateData.GetRowByIndex(rowData.RowIndex);

				// Only rows for which IsValid returns false add a sequence entry; other rows are
				// skipped without advancing the index.
				if (!row.IsValid())
				{
					// The stitch length of needle 0 is used, and a zero key falls back to the
					// row's control value.
					var stitchLengthStitchLengthIndexFront = row.GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront).GetAt(0);
					var stitchLengthStitchLengthIndexRear = row.GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear).GetAt(0);

					if (stitchLengthStitchLengthIndexFront.Key == 0)
					{
						stitchLengthStitchLengthIndexFront = row.GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront).Key;
					}

					if (stitchLengthStitchLengthIndexRear.Key == 0)
					{
						stitchLengthStitchLengthIndexRear = row.GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear).Key;
					}

					var jacquardColorSequenceRw = tableItem.CreateColorSequenceItem(jacquardColorSequences[indexOfStitchLenghts].ColorIndex,
						stitchLengthStitchLengthIndexFront,
						stitchLengthStitchLengthIndexRear,
						jacquardColorSequences[indexOfStitchLenghts].IsUserAddedColor);

					tableItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, jacquardColorSequenceRw);
					indexOfStitchLenghts += 1;
				}

				// Stops once each sequence entry got one row; with fewer rows the trailing colors
				// are left out of the rebuilt sequence.
				if (indexOfStitchLenghts >= jacquardColorSequences.Count)
				{
					break;
				}
			}

			return (ITableItemJacquard)tableItem;
		}

		/// <summary>
		/// Gets all picturesides from ke.
		/// </summary>
		/// <param name="jacquardKeyOrId">The jacquard unionid which includes either a pattern element id or a jacquard id.</param>
		/// <param name="colorsCount">The color count.</param>
		/// <returns>Returns a list of all picturesides.</returns>
		public IEnumerable<JacquardPictureSide> GetPictureSidesFromKe(UnionKeyOrId jacquardKeyOrId, int colorsCount)
		{
			// Null means no region or no jacquard element, while an empty list means the element
			// could not be loaded.
			if (!FindDesignRegion())
			{
				return null;
			}

			var keElementUsedForJacquard = GetKeaKEToUpdateRelief(jacquardKeyOrId, false);

			if (keElementUsedForJacquard != null)
			{
				if (keElementUsedForJacquard.KnittingElementType != KnittingElementTypes.JacquardElement)
				{
					return null;
				}

				// Returns one entry per tile with the color count, so a picture side may appear
				// more than once.
				return keElementUsedForJacquard.GetTilesOfKe(0, keElementUsedForJacquard.StateData.NrOfRows - 1)
					.ToList()
					.FindAll(t => t.AttribValues.ColorCount == colorsCount)
					.Where(t => t.AttribValues.PictureSide.HasValue)
					.Select(p => p.AttribValues.PictureSide.Value).ToList();
			}

			return new List<JacquardPictureSide>();
		}

		/// <summary>
		/// Gets the color count.
		/// </summary>
		/// <param name="jacquardKeyOrId">The jacquard unionid which includes either a pattern element id or a jacquard id.</param>
		/// <param name="pictureSide">The side of the jacquard.</param>
		/// <param name="minimal">The minimal count of colors in the jacquard.</param>
		/// <param name="maximum">The maximal count of colors in the jacquard.</param>
		public void GetColorCountFromKe(UnionKeyOrId jacquardKeyOrId, JacquardPictureSide pictureSide, out int minimal, out int maximum)
		{
			// Both outputs stay 0 on every failure path.
			minimal = 0;
			maximum = 0;

			if (!FindDesignRegion())
			{
				return;
			}

			var keElementUsedForJacquard = GetKeaKEToUpdateRelief(jacquardKeyOrId, false);

			if (keElementUsedForJacquard != null)
			{
				if (keElementUsedForJacquard.KnittingElementType != KnittingElementTypes.JacquardElement)
				{
					return;
				}

				// Limits come from the smallest and largest color counts among the tiles of the
				// picture side.
				var tiles = keElementUsedForJacquard.GetTilesOfKe(0, keElementUsedForJacquard.StateData.NrOfRows - 1)
					.ToList()
					.FindAll(t => t.AttribValues.PictureSide == pictureSide);

				if (tiles.Any())
				{
					minimal = tiles.Min(t => t.AttribValues.ColorCount);
					maximum = tiles.Max(t => t.AttribValues.ColorCount);
				}
			}
		}

		/// <summary>Gets the needles used by the jacquard.</summary>
		/// <param name="jacquardTableKey">The jacquard key of the jacquard.</param>
		/// <param name="workArea">
		/// Represents the area where the needles are defined.
		/// </param>
		/// <returns>
		/// Returns True if needles for the jacquard were found, otherwise False.
		/// </returns>
		public bool GetWorkingAreaFromTableKey(Key16 jacquardTableKey, out BitArray[] workArea)
		{
			var jacquardFounded = false;

			// Every row gets a fresh all-false mask, so the result covers all rows.
			workArea = new BitArray[m_StateData.NrOfRows];

			var xMaxNeedle = int.MinValue;

			var xMinNeedle = int.MaxValue;

			var yMaxNeedle = int.MinValue;

			var yMinNeedle = int.MaxValue;

			foreach (var rowData in m_StateData.Rows)
			{
				workArea[rowData.RowIndex] = new BitArray(m_StateData.NrOfNeedles, false);
				//get jacquard keys from needles
				var needleDataJacquardKeys = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);

				for (var needle = 0; needle < needleDataJacquardKeys.Length; needle++)
				{
					var borderNumber = needleDataJacquardKeys.GetAt(needle);

					// The stored key is masked before comparing, so flag bits do not stop a match.
					if ((borderNumber.Key & ConstantValues.JacquardKeyMask) == jacquardTableKey.Key)
					{
						workArea[rowData.RowIndex].Set(needle, true);

						jacquardFounded = true;

						//get max and min
						xMaxNeedle = Math.Max(xMaxNeedle, needle);
						xMinNeedle = Math.Min(xMinNeedle, needle);
						yMaxNeedle = Math.Max(yMaxNeedle, rowData.RowIndex);
						yMinNeedle = Math.Min(yMinNeedle, rowData.RowIndex);
					}
				}
			}

			if (m_TableJacquard.Count() > 0)
			{
				// For an unchained key, needles of its chained entries are added to the area as
				// well.
				jacquardTableKey.GetJacquardMainAndSubNumber(out ushort jacquardKey, out ushort chainRank);
				if (chainRank == 0)
				{
					foreach (var jacquardItem in m_TableJacquard)
					{
						jacquardItem.Key.GetJacquardMainAndSubNumber(out ushort tempJacquardKey, out ushort tempChainRank);
						if (jacquardKey == tempJacquardKey && tempChainRank > 0) // find possible chain for unchained selected key
						{
							foreach (var rowData in m_StateData.Rows)
							{
								var needleDataJacquardKeys = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);

								for (var needle = 0; needle < needleDataJacquardKeys.Length; needle++)
								{
									// Chained needles are matched by their raw stored value.
									if (needleDataJacquardKeys.GetAt(needle).Key == jacquardItem.Key.Key)
									{
										workArea[rowData.RowIndex].Set(needle, true);
										jacquardFounded = true;
									}
								}
							}
						}
					}
				}
			}

			var colors = new HashSet<Key16>();

			//get colors of the jacquard
			m_IsWorkingAreaDefined = false;

			// From here the working area box is recomputed from the marked needles that have a
			// front color.
			var xMinArea = int.MaxValue;

			var yMinArea = int.MaxValue;

			var xMaxArea = int.MinValue;

			var yMaxArea = int.MinValue;

			// currentRow counts rows in enumeration order and is used as the row index for the
			// mask.
			var currentRow = 0;

			var bitArrayArea = new bool[m_StateData.NrOfNeedles];

			//go to all rows
			foreach (var rowData in m_StateData.Rows)
			{
				workArea[rowData.RowIndex].CopyTo(bitArrayArea, 0);

				var needleDataColorIndexes = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);

				//iterate over needles
				for (int needle = 0; needle < needleDataColorIndexes.Length; needle += 1)
				{
					// Marked needles without a front color take no part in the box or the color
					// set.
					if (needleDataColorIndexes.GetAt(needle).Key > 0 && bitArrayArea[needle])
					{
						if (currentRow < yMinArea)
						{
							yMinArea = currentRow;
						}
						if (needle < xMinArea)
						{
							xMinArea = needle;
						}
						if (currentRow > yMaxArea)
						{
							yMaxArea = currentRow;
						}
						if (needle > xMaxArea)
						{
							xMaxArea = needle;
						}

						workArea[currentRow].Set(needle, true);
						colors.Add(needleDataColorIndexes.GetAt(needle));
						m_IsWorkingAreaDefined = true;
					}
				}
				currentRow += 1;
			}

			// Box and colors change only when a colored needle was found. Needles 10 to 14 in rows
			// 3 to 5 give X 10, Width 5, Y 3, Height 3.
			if (m_IsWorkingAreaDefined)
			{
				m_JacquardColors = colors.ToList();
				m_WorkingArea.X = xMinArea;
				m_WorkingArea.Y = yMinArea;
				m_WorkingArea.Width = xMaxArea - xMinArea + 1;
				m_WorkingArea.Height = yMaxArea - yMinArea + 1;
			}

			// The result reports a key match, also when none of the matched needles has a front
			// color.
			return jacquardFounded;
		}

		/// <summary>Finds the jacquard entries which have the same attributes as the given entry.</summary>
		/// <param name="tableItemFromVM">The jacquard entry to compare with.</param>
		/// <returns>The jacquard entries with the same attributes.</returns>
		public IEnumerable<ITableItemJacquard> FindTableItemsWithSameAttributes(ITableItemJacquard tableItemFromVM)
		{
			// Lazy sequence; callers take the matches as an array and reuse an entry only when
			// there is exactly one.
			foreach (var item in m_TableJacquard)
			{
				if (AreTableItemsEqual(tableItemFromVM, item))
				{
					yield return item;
				}
			}
		}
		#endregion

		#region privat methods

		/// <summary>
		/// Checks if the table items are equals.
		/// </summary>
		/// <param name="jacquardTableItem">The jacquard table item.</param>
		/// <param name="item">The another table item.</param>
		/// <returns>
		/// Returns True if the table items are equals, otherwise False.
		/// </returns>
		private bool AreTableItemsEqual(ITableItemJacquard jacquardTableItem, ITableItemJacquard item)
		{
			// First sequences must match item by item in the same order.
			if (!item.GetColorSequence(JacquardColorSequenceNumber.First).SequenceEqual(jacquardTableItem.GetColorSequence(JacquardColorSequenceNumber.First)))
			{
				return false;
			}

			if (item.UseSecondColorSequence != jacquardTableItem.UseSecondColorSequence)
			{
				return false;
			}

			// Second sequences are compared only when both have entries.
			if (item.UseSecondColorSequence)
			{
				var listRestartKeys = item.GetColorSequence(JacquardColorSequenceNumber.Second).ToList();
				var listOriginalKeys = jacquardTableItem.GetColorSequence(JacquardColorSequenceNumber.Second).ToList();

				if (listRestartKeys.Any() && listOriginalKeys.Any())
				{
					if (!listRestartKeys.SequenceEqual(listOriginalKeys))
					{
						return false;
					}
				}
			}

			// An id is used as it is, and a key is resolved to the element's Guid; an unresolved
			// key counts as unequal.
			var jacquardKeyOrId = item.IdJacquardKe;
			var newJacquardUId = jacquardKeyOrId.Id;
			jacquardKeyOrId = item.IdJacquardKe;
			if (jacquardKeyOrId.IsKey)
			{
				var keHost = m_PatternData.GetKnittingElementHost(item.IdJacquardKe.Key);
				if (keHost == null)
				{
					return false;
				}
				newJacquardUId = keHost.KnittingElement.MetaData.Id;
			}

			jacquardKeyOrId = jacquardTableItem.IdJacquardKe;
			var oldJacquardUId = jacquardKeyOrId.Id;
			jacquardKeyOrId = jacquardTableItem.IdJacquardKe;
			if (jacquardKeyOrId.IsKey)
			{
				var keHost = m_PatternData.GetKnittingElementHost(jacquardTableItem.IdJacquardKe.Key);
				if (keHost == null)
				{
					return false;
				}
				oldJacquardUId = keHost.KnittingElement.MetaData.Id;
			}

			if (newJacquardUId != oldJacquardUId)
			{
				return false;
			}

			// Unlike the check in UpdateJacquard, the border width is compared here, but the
			// description is not.
			if (item.BorderWidth != jacquardTableItem.BorderWidth)
			{
				return false;
			}

			if (item.PictureSide != jacquardTableItem.PictureSide)
			{
				return false;
			}

			if (item.RepeatWidthList != jacquardTableItem.RepeatWidthList)
			{
				return false;
			}

			if (item.SpecialRepeatWidthList != jacquardTableItem.SpecialRepeatWidthList)
			{
				return false;
			}

			if (item.Offset.X != jacquardTableItem.Offset.X)
			{
				return false;
			}

			if (item.Offset.Y != jacquardTableItem.Offset.Y)
			{
				return false;
			}

			if (item.StitchLengthUsage != jacquardTableItem.StitchLengthUsage)
			{
				return false;
			}

			if (item.ShiftKind != jacquardTableItem.ShiftKind)
			{
				return false;
			}

			// Equal only when every compared attribute matches.
			return true;
		}

		/// <summary>Draws the jacquard into the working area by areas of the same colors.</summary>
		/// <param name="tiles">The tiles of the knitting element.</param>
		private void DrawJacquardByAreas(List<KeTile> tiles)
		{
			for (int row = (int)m_WorkingArea.Y; row < (int)m_WorkingArea.Y + (int)m_WorkingArea.Height; row += 1)
			{
				// The return value is not needed; each call adds the row's valid segments to
				// m_JaqkiSpecWorkingAreaValid.
				GetColorsFromRow(m_StateData.GetRowByIndex(row));
			}

			// Draws the segments gathered over all rows.
			InflateAreasInJacquardTable(tiles);
		}

		/// <summary>
		/// Gets the colors which exists in a row.
		/// </summary>
		/// <param name="rowData">The row of the pattern where is looked for colors.</param>
		/// <returns>Returns a new Color informations.</returns>
		private List<ColorInformation> GetColorsFromRow(IRowData rowData)
		{
			// A null row yields null, which callers skip.
			if (rowData == null)
			{
				return null;
			}

			var colorList = new List<ColorInformation>();

			// Row index into the jacquard mask.
			var modelIndex = rowData.RowIndex;

			var xStart = (int)m_WorkingArea.X;

			var xEnd = xStart + (int)m_WorkingArea.Width - 1;

			// Running number of the mask runs within this row.
			var rowCounter = 0;

			var isInArea = false;

			var colorInformative = new ColorInformation();
			colorInformative.fromNeedle = xStart;

			// Splits the row's part of the working area into runs of masked needles. Mask 1 1 0 1
			// 1 1 from needle 10 gives run 0 over 10 to 11 and run 1 over 13 to 15.
			for (var needle = xStart; needle <= xEnd; needle += 1)
			{
				if (m_JacquardArea[modelIndex][needle] && !isInArea)
				{
					colorInformative.fromNeedle = needle;
					isInArea = true;
					// A run that starts on the last needle is closed right away.
					if (needle == xEnd)
					{
						colorInformative.number = rowCounter;
						colorInformative.toNeedle = needle;
						colorList.Add(colorInformative);
					}
				}
				else if (!m_JacquardArea[modelIndex][needle] && isInArea)
				{
					// The first unmasked needle closes the run one needle earlier and starts a new
					// run record.
					isInArea = false;
					colorInformative.number = rowCounter;
					colorInformative.toNeedle = needle - 1;
					colorList.Add(colorInformative);
					colorInformative = new ColorInformation();
					rowCounter += 1;
				}
				else if (needle == xEnd && isInArea)
				{
					// A run still open at the last needle ends there.
					isInArea = false;
					colorInformative.number = rowCounter;
					colorInformative.toNeedle = needle;
					colorList.Add(colorInformative);
				}
			}

			// Rows without masked needles give null.
			if (!colorList.Any())
			{
				return null;
			}

			var listOfColorInfo = new List<ColorInformation>();

			var colorIndex = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);

			foreach (var item in colorList)
			{
				// Tracks the last color seen, so a new entry is only considered where the color
				// changes.
				var entireColorIndex = new Key16(0);

				//If the working area is framed on both sides by the same color, this color is taken into the calculation.
				if (xStart - 1 >= 0 && xEnd + 1 < colorIndex.Length)
				{
					// When the needles just outside both ends share one nonzero color, that
					// surrounding color is added to the run first.
					if (colorIndex.GetAt(xStart - 1).Key > 0 && colorIndex.GetAt(xEnd + 1).Key > 0 && colorIndex.GetAt(xStart - 1).Key == colorIndex.GetAt(xEnd + 1).Key)
					{
						var color = new ColorInformation();

						color.colorIndex = colorIndex.GetAt(xStart - 1);
						color.fromNeedle = item.fromNeedle;
						color.toNeedle = item.toNeedle;
						color.number = item.number;

						listOfColorInfo.Add(color);
					}
				}
				//If the working area fills the whole row and begins and ends with the same color
				else if (xStart == 0 && xEnd == colorIndex.Length - 1)
				{
					// When the area spans the whole row, matching colors on its first and last
					// needles are treated the same way.
					if (colorIndex.GetAt(xStart).Key > 0 && colorIndex.GetAt(xEnd).Key > 0 && colorIndex.GetAt(xStart).Key == colorIndex.GetAt(xEnd).Key)
					{
						var color = new ColorInformation();

						color.colorIndex = colorIndex.GetAt(xStart);
						color.fromNeedle = item.fromNeedle;
						color.toNeedle = item.toNeedle;
						color.number = item.number;

						listOfColorInfo.Add(color);
					}
				}

				//Generates the colorInformation.
				for (var needle = xStart; needle <= xEnd; needle += 1)
				{
					// Each color found across the area width gets one entry per run, from its
					// first to its last needle. Colors A A B B A on needles 10 to 14 give A over
					// 10 to 14 and B over 12 to 13.
					if (colorIndex.GetAt(needle).Key != entireColorIndex.Key)
					{
						if (colorIndex.GetAt(needle).Key != 0)
						{
							entireColorIndex = colorIndex.GetAt(needle);

							if (!listOfColorInfo.Any(p => p.colorIndex.Key == entireColorIndex.Key && p.number == item.number))
							{
								var colorInformationCopy = new ColorInformation();
								colorInformationCopy.colorIndex = entireColorIndex;
								colorInformationCopy.fromNeedle = needle;

								// Searches backwards for the last needle that has the color.
								for (var z = xEnd; z >= xStart; z--)
								{
									if (colorIndex.GetAt(z).Key == entireColorIndex.Key)
									{
										colorInformationCopy.toNeedle = z;
										colorInformationCopy.number = item.number;
										listOfColorInfo.Add(colorInformationCopy);
										break;
									}
								}
							}
						}
					}
				}
			}

			// Splits the row into segments whose needles are covered by the same colors.
			InflateAreas(rowData, listOfColorInfo, colorList);

			foreach (var singlecoloring in m_JaqkiSpecWorkingArea)
			{
				foreach (var singlecoloring2 in m_JaqkiSpecWorkingArea)
				{
					// For two segments with the same needle range, the colors of the outer segment
					// are merged into the other one and the outer segment is marked invalid.
					if (!object.ReferenceEquals(singlecoloring, singlecoloring2)
						&& singlecoloring2.fromNeedle == singlecoloring.fromNeedle
						&& singlecoloring2.toNeedle == singlecoloring.toNeedle)
					{
						foreach (var color in singlecoloring.colorsWithRank)
						{
							if (!singlecoloring2.colorsWithRank.Contains(color))
							{
								singlecoloring2.colorsWithRank.Add(color);
							}
						}
						singlecoloring.isValid = false;
					}
				}
			}

			// A segment with fewer than two colors is marked invalid.
			foreach (var singlecoloring in m_JaqkiSpecWorkingArea.Where(p => p.colorsWithRank.Count < 2))
			{
				singlecoloring.isValid = false;
			}

			// Valid segments are appended to the list shared across rows.
			foreach (var singlecoloring in m_JaqkiSpecWorkingArea.Where(p => p.isValid))
			{
				m_JaqkiSpecWorkingAreaValid.Add(singlecoloring);
			}

			return listOfColorInfo;
		}

		/// <summary>Draws the valid areas of the working area, areas with the same colors get the same jacquard.</summary>
		/// <param name="tiles">The tiles of the knitting element.</param>
		private void InflateAreasInJacquardTable(List<KeTile> tiles)
		{
			// The Where is evaluated lazily, so segments marked processed in the inner loop are
			// skipped here.
			foreach (var jacquardingLimits in m_JaqkiSpecWorkingAreaValid.Where(p => !p.isProcessed))
			{
				foreach (var rowData in m_StateData.Rows)
				{
					// The mask is cleared for every row so that it holds just this group of
					// segments.
					m_JacquardArea[rowData.RowIndex] = new BitArray(m_StateData.NrOfNeedles, false);
				}
				jacquardingLimits.isProcessed = true;

				for (int index = jacquardingLimits.fromNeedle; index <= jacquardingLimits.toNeedle; index += 1)
				{
					m_JacquardArea[jacquardingLimits.row.RowIndex].Set(index, true);
				}

				var colorInNeedle = new List<Key16>();

				foreach (var finalColor in jacquardingLimits.colorsWithRank)
				{
					colorInNeedle.Add(finalColor.colorIndex);
				}

				// Every unprocessed segment whose colors match in rank order joins the group and
				// is marked processed.
				foreach (var colorarea in m_JaqkiSpecWorkingAreaValid)
				{
					var colorInNeedle2 = new List<Key16>();

					foreach (var finalColor in colorarea.colorsWithRank)
					{
						colorInNeedle2.Add(finalColor.colorIndex);
					}

					if (colorInNeedle.SequenceEqual(colorInNeedle2) && !colorarea.isProcessed)
					{
						for (int index = colorarea.fromNeedle; index <= colorarea.toNeedle; index += 1)
						{
							m_JacquardArea[colorarea.row.RowIndex].Set(index, true);
						}
						colorarea.isProcessed = true;
					}
				}

				m_JacquardColors.Clear();

				// The group's colors in rank order decide the tile and the color mapping.
				m_JacquardColors = colorInNeedle;

				m_KeTile = GetKeTile(m_JacquardColors.Count, m_PictureSide, tiles);

				// A missing tile publishes the evidence and ends the whole pass, while groups
				// drawn before stay in place.
				if (m_KeTile == null)
				{
					m_Evidence.Add(new EvidenceMessageJacquardTileNotFound());
					PublishEvidence(OutputWindowFields.JacquardAreas);
					return;
				}

				// A scratch item copies the drawn item's attributes; its first sequence keeps only
				// the group's colors, and a color missing from the original sequence is left out.
				var tableItem = m_TableJacquard.CreateItem();

				m_TableItemVM.CopyTo(tableItem);

				var colorSequences = m_TableItemVM.GetColorSequence(JacquardColorSequenceNumber.First).ToList();

				tableItem.ClearColorSequence(JacquardColorSequenceNumber.First);

				foreach (var color in m_JacquardColors)
				{
					var colorSequence = colorSequences.Find(c => c.ColorIndex.Key == color.Key);
					if (colorSequence != null)
					{
						var jacquardColorSequenceRw = tableItem.CreateColorSequenceItem(color, colorSequence.StitchLengthFront, colorSequence.StitchLengthRear, colorSequence.IsUserAddedColor);

						tableItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, jacquardColorSequenceRw);
					}
				}

				ITableItemJacquard existingItem = null;
				var equalItems = FindTableItemsWithSameAttributes((ITableItemJacquard)tableItem).ToArray();
				// Exactly one matching entry is reused here regardless of the merge flag;
				// otherwise a new main entry is created.
				if (equalItems.Length == 1)
				{
					existingItem = equalItems.First();
				}

				Key16 jacquardKey;
				if (existingItem != null)
				{
					jacquardKey = existingItem.Key;
				}
				else
				{
					jacquardKey = CreateNewJacquard(m_JacquardColors, (ITableItemJacquard)tableItem, new Key16(0));
				}

				// Only masked needles inside the working area box are written.
				DrawJacquardIntoWorkingArea(jacquardKey, m_JacquardArea, (ITableItemJacquard)tableItem);
				m_UsedJacquardKeys.Add(jacquardKey);
			}
		}

		/// <summary>Divides a row of the working area into areas which are overlapped by the same colors.</summary>
		/// <param name="workingRow">The row of the working area.</param>
		/// <param name="listOfColorInfo">The colors of the row.</param>
		/// <param name="listOfColorInformation">The parts of the row which lie inside the jacquard area.</param>
		private void InflateAreas(IRowData workingRow, List<ColorInformation> listOfColorInfo, List<ColorInformation> listOfColorInformation)
		{
			// Nothing is segmented when the row has no colors or no runs.
			if (!listOfColorInfo.Any())
			{
				return;
			}

			if (!listOfColorInformation.Any())
			{
				return;
			}

			// A grid with one line per color entry plus two extra lines: line Count marks the runs
			// with 1, and line Count + 1 is never written. Columns are needles.
			var table = new int[listOfColorInfo.Count + 2, m_StateData.NrOfNeedles];

			for (int x = 0; x < listOfColorInfo.Count + 2; x++)
			{
				for (int y = 0; y < m_StateData.NrOfNeedles; y++)
				{
					table[x, y] = 0;
				}
			}

			var minNeedle = listOfColorInfo.Min(m => m.fromNeedle);

			var maxNeedle = listOfColorInfo.Max(m => m.toNeedle);

			// The examined needle range is widened by one needle on each side and clamped to the
			// row.
			minNeedle = Math.Max(0, minNeedle - 1);

			maxNeedle = Math.Min(m_StateData.NrOfNeedles - 1, maxNeedle + 1);

			for (int position = 0; position < listOfColorInfo.Count; position += 1)
			{
				var item = listOfColorInfo[position];
				var line = position;
				var isPlaced = false;
				for (int otherLine = 0; otherLine < position && !isPlaced; otherLine += 1)
				{
					for (int place = item.fromNeedle; place <= item.toNeedle; place += 1)
					{
						if (table[otherLine, place] >= 1)
						{
							isPlaced = true;
							break;
						}
						if (!isPlaced)
						{
							line = otherLine;
							isPlaced = true;
							break;
						}
					}
				}

				// Writes the color key into its line, so later entries may overwrite cells of
				// earlier ones.
				for (int place = item.fromNeedle; place <= item.toNeedle; place += 1)
				{
					table[line, place] = item.colorIndex.Key;
				}
			}

			foreach (var item in listOfColorInformation)
			{
				for (int place = item.fromNeedle; place <= item.toNeedle; place += 1)
				{
					table[listOfColorInfo.Count, place] = 1;
				}
			}

			// Builds one vector per needle from minNeedle to maxNeedle, holding that needle's
			// value in every grid line.
			var lineNumberArray = new List<List<int>>();

			for (var line = minNeedle; line <= maxNeedle; line += 1)
			{
				var line2 = new List<int>();
				for (var index = 0; index < listOfColorInfo.Count + 2; index += 1)
				{
					line2.Add(table[index, line]);
				}

				lineNumberArray.Add(line2);
			}

			if (!lineNumberArray.Any())
			{
				return;
			}

			var mainLine = lineNumberArray.First();
			// Replaces the list of the previous row.
			m_JaqkiSpecWorkingArea = new List<JaqkiSpecWorkingArea>();

			var lastPosition = minNeedle;

			// A single-needle range gives at most one segment.
			if (lineNumberArray.Count == 1)
			{
				var colorsWithRankCopy = new HashSet<WorkingArea>();

				var spaecialDesign = new JaqkiSpecWorkingArea();
				spaecialDesign.row = workingRow;
				spaecialDesign.fromNeedle = minNeedle;
				spaecialDesign.toNeedle = maxNeedle;
				spaecialDesign.isProcessed = false;
				spaecialDesign.isValid = true;
				spaecialDesign.colorsWithRank = new List<WorkingArea>();

				if (mainLine.Last() == 0)
				{
					var elementCount = 0;

					// Nonzero entries become ranked colors in line order.
					for (int line = 0; line < lineNumberArray.Count; line += 1)
					{
						if (mainLine[line] > 0)
						{
							var wokingArea = new WorkingArea();

							wokingArea.colorIndex = new Key16((ushort)mainLine[line]);

							wokingArea.rank = elementCount;
							elementCount++;
							colorsWithRankCopy.Add(wokingArea);
						}
					}

					spaecialDesign.colorsWithRank = colorsWithRankCopy.ToList();
					spaecialDesign.colorsWithRank.Sort(new WorkingAreaSort());
					m_JaqkiSpecWorkingArea.Add(spaecialDesign);
				}
			}
			else
			{
				// Walks the needle vectors; a segment ends wherever the vector differs from the
				// one before.
				for (int pLine = 1; pLine < lineNumberArray.Count; pLine += 1)
				{
					// Equal vectors belong to the current segment.
					if (lineNumberArray[pLine].SequenceEqual(mainLine))
					{
						continue;
					}

					var colorsWithRankCopy = new HashSet<WorkingArea>();

					var previousLine = lineNumberArray[pLine - 1];

					var elementCountOfPrevious = previousLine.Count;

					mainLine = lineNumberArray[pLine];

					var spaecialDesign = new JaqkiSpecWorkingArea();

					spaecialDesign.row = workingRow;

					spaecialDesign.fromNeedle = lastPosition;

					// The segment ends on the needle before the change. With minNeedle 9 and the
					// first change at vector 3, it spans needles 9 to 11, and the next one starts
					// at 12.
					spaecialDesign.toNeedle = pLine - 1 + minNeedle;

					spaecialDesign.isProcessed = false;

					spaecialDesign.isValid = true;

					spaecialDesign.colorsWithRank = new List<WorkingArea>();

					// The colors of the segment are the nonzero entries of the vector before the
					// change, ranked by line.
					if (lineNumberArray.ElementAt(pLine - 1).ElementAt(elementCountOfPrevious - 1) == 0)
					{
						var elementCount2 = 0;

						for (int line = 0; line < previousLine.Count; line += 1)
						{
							if (lineNumberArray.ElementAt(pLine - 1).ElementAt(line) > 0)
							{
								var wokingArea = new WorkingArea();

								wokingArea.colorIndex = new Key16((ushort)lineNumberArray.ElementAt(pLine - 1).ElementAt(line));

								wokingArea.rank = elementCount2;
								elementCount2++;
								colorsWithRankCopy.Add(wokingArea);
							}
						}

						spaecialDesign.colorsWithRank = colorsWithRankCopy.ToList();

						spaecialDesign.colorsWithRank.Sort(new WorkingAreaSort());
						m_JaqkiSpecWorkingArea.Add(spaecialDesign);
					}

					lastPosition = pLine + minNeedle;
				}
			}
		}

		/// <summary>Draws a jacquard into the working area.</summary>
		/// <param name="tableItem">The jacquard which should be drawn into the working area.</param>
		/// <param name="mergeIfPossible">Indicates if an existing jacquard entry with the same attributes may be reused.</param>
		private void InternalDrawJacquardIntoWorkingarea(ITableItemJacquard tableItem, bool mergeIfPossible)
		{
			var jacquardKeyOrId = tableItem.IdJacquardKe;
			var pictureSide = tableItem.PictureSide;
			var useColors = tableItem.ColorUsage;
			m_JacquardKeyOrId = jacquardKeyOrId;
			DependencyInjectionFactory.GetInstance<IPatternCore>().StateData = m_StateData;
			// Segments from an earlier drawing must not be drawn again.
			m_JaqkiSpecWorkingAreaValid.Clear();

			// Without a knitting element key or id there is nothing to draw.
			if (m_JacquardKeyOrId.IsEmpty)
			{
				return;
			}

			m_PictureSide = pictureSide;
			m_UseColors = useColors;
			// The area must exist before FindDesignRegion, which compares region rows with the
			// working area rows.
			SetJacqkiArea();

			if (m_JacquardColors == null)
			{
				return;
			}

			if (!FindDesignRegion())
			{
				return;
			}

			// FindDesignRegion reset the position just before, so the offset is applied only once
			// per drawing.
			m_Position.X += tableItem.Offset.X;
			m_Position.Y += tableItem.Offset.Y;

			// Loads the element again instead of using the cache; only jacquard elements can be
			// drawn.
			m_JacquardKE = GetKeaKEToUpdateRelief(m_JacquardKeyOrId, true);

			if (m_JacquardKE == null || m_JacquardKE.KnittingElementType != KnittingElementTypes.JacquardElement)
			{
				return;
			}

			// Jacquard already on the area's needles is turned back to intarsia first, and entries
			// no longer used leave the table.
			SelectedJacquardToIntarsia(true, true);

			// Runs are collected only for the per-row mode, which is the only mode that reads
			// them.
			if (useColors == JacquardUseColors.MinimumPerRow)
			{
				CollectColorAreas();
			}

			var tiles = m_JacquardKE.GetTilesOfKe(0, m_JacquardKE.StateData.NrOfRows - 1).ToList();

			// A progress dialog blocks input while drawing and is closed at the end.
			var taskBlock = WorkInProg.GetWorkInProgBlockDialog(true);

			// Collects the keys drawn in this pass; the border drawing adds a border for each one.
			m_UsedJacquardKeys = new List<Key16>();

			// Uniform uses the item's colors over the whole area, MinimumPerRow draws each run,
			// and other modes group segments by overlapping colors.
			if (useColors == JacquardUseColors.UseJacquardColor)
			{
				if (!DrawUniformJacquard(tableItem, tiles, mergeIfPossible))
				{
					return;
				}
			}
			else if (useColors == JacquardUseColors.MinimumPerRow)
			{
				DrawLineUpJacquard(tiles);
			}
			else
			{
				DrawJacquardByAreas(tiles);
			}

			// The border is drawn after the main jacquard because it finds its needles by the keys
			// just written.
			DrawBorderJacquard(tableItem);

			DependencyInjectionFactory.GetInstance<IUsedFlagChecker>().CheckState(m_PatternData);

			WorkInProg.KillBlockDialog(taskBlock);
		}

		/// <summary>Determines the working area from the jacquard area or from the selection.</summary>
		private void SetJacqkiArea()
		{
			// Builds the working area box and its color set, either from the given mask or from
			// the selection.
			var colors = new HashSet<Key16>();

			// Without a given mask a fresh mask is built from the selection below.
			if (!m_IsJacquardAreaDefined)
			{
				m_JacquardArea = new BitArray[m_StateData.NrOfRows];
			}

			m_IsWorkingAreaDefined = false;

			var xMin = int.MaxValue;
			var yMin = int.MaxValue;
			var xMax = int.MinValue;
			var yMax = int.MinValue;

			// Given mask: the box and colors come from masked needles with a front color, and the
			// mask itself is not changed.
			if (m_IsJacquardAreaDefined)
			{
				var rowDatas = m_StateData.Rows.ToArray();
				for (int row = 0; row < m_StateData.NrOfRows; row += 1)
				{
					var colorIndex = rowDatas[row].GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
					for (int needle = 0; needle < m_StateData.NrOfNeedles; needle += 1)
					{
						if (m_JacquardArea[row][needle] && colorIndex.GetAt(needle).Key > 0)
						{
							if (row < yMin)
							{
								yMin = row;
							}
							if (needle < xMin)
							{
								xMin = needle;
							}
							if (row > yMax)
							{
								yMax = row;
							}
							if (needle > xMax)
							{
								xMax = needle;
							}
							colors.Add(colorIndex.GetAt(needle));
							m_IsWorkingAreaDefined = true;
						}
					}
				}
			}
			else
			{
				// Selection: row counts rows in enumeration order and serves as the row index.
				var row = 0;
				foreach (var rowData in m_StateData.Rows)
				{
					m_JacquardArea[row] = new BitArray(m_StateData.NrOfNeedles, false);
					var selection = rowData.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).ToArray();
					var colorIndexFront = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
					var colorIndexRear = rowData.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear);
					var needleCount = m_StateData.NrOfNeedles;

					// In a selected row every needle with a front or rear color joins the area.
					if (rowData.IsSelected)
					{
						for (int needle = 0; needle < needleCount; needle += 1)
						{
							if (colorIndexFront.GetAt(needle).Key > 0)
							{
								if (row < yMin)
								{
									yMin = row;
								}
								if (needle < xMin)
								{
									xMin = needle;
								}
								if (row > yMax)
								{
									yMax = row;
								}
								if (needle > xMax)
								{
									xMax = needle;
								}
								m_JacquardArea[row].Set(needle, true);
								colors.Add(colorIndexFront.GetAt(needle));
								m_IsWorkingAreaDefined = true;
							}

							if (colorIndexRear.GetAt(needle).Key > 0)
							{
								if (row < yMin)
								{
									yMin = row;
								}
								if (needle < xMin)
								{
									xMin = needle;
								}
								if (row > yMax)
								{
									yMax = row;
								}
								if (needle > xMax)
								{
									xMax = needle;
								}
								m_JacquardArea[row].Set(needle, true);
								colors.Add(colorIndexRear.GetAt(needle));
								m_IsWorkingAreaDefined = true;
							}
						}
					}
					else
					{
						// Otherwise only needles whose selection bit is set join, and only where
						// they have a color.
						for (int needle = 0; needle < needleCount; needle += 1)
						{
							if (((byte)selection[needle] & (byte)SelectionKind.Selection) == (byte)SelectionKind.Selection)
							{
								if (colorIndexFront.GetAt(needle).Key > 0)
								{
									if (row < yMin)
									{
										yMin = row;
									}
									if (needle < xMin)
									{
										xMin = needle;
									}
									if (row > yMax)
									{
										yMax = row;
									}
									if (needle > xMax)
									{
										xMax = needle;
									}
									m_JacquardArea[row].Set(needle, true);
									colors.Add(colorIndexFront.GetAt(needle));
									m_IsWorkingAreaDefined = true;
								}
							}

							if (((byte)selection[needle] & (byte)SelectionKind.Selection) == (byte)SelectionKind.Selection)
							{
								if (colorIndexRear.GetAt(needle).Key > 0)
								{
									if (row < yMin)
									{
										yMin = row;
									}
									if (needle < xMin)
									{
										xMin = needle;
									}
									if (row > yMax)
									{
										yMax = row;
									}
									if (needle > xMax)
									{
										xMax = needle;
									}
									m_JacquardArea[row].Set(needle, true);
									colors.Add(colorIndexRear.GetAt(needle));
									m_IsWorkingAreaDefined = true;
								}
							}
						}
					}
					row += 1;
				}
			}

			// Replaced on every call, also when the area turns out empty.
			m_JacquardColors = colors.ToList();
			// Box from the extremes. Colored needles 20 to 27 in rows 4 to 9 give X 20, Width 8, Y
			// 4, Height 6.
			if (m_IsWorkingAreaDefined)
			{
				m_WorkingArea.X = xMin;
				m_WorkingArea.Y = yMin;
				m_WorkingArea.Width = xMax - xMin + 1;
				m_WorkingArea.Height = yMax - yMin + 1;
			}
		}

		/// <summary>Draws the jacquard into the rows of the working area.</summary>
		/// <param name="jacquardKey">The key of the jacquard entry.</param>
		/// <param name="area">The needles which should get the jacquard.</param>
		/// <param name="tableItem">The jacquard entry.</param>
		private void DrawJacquardIntoWorkingArea(Key16 jacquardKey, BitArray[] area, ITableItemJacquard tableItem)
		{
			// Nothing is drawn when the tile has no valid rows.
			var rowsOfJacquard = GetRowsFromKE(m_KeTile, m_JacquardKE);
			if (!rowsOfJacquard.Any())
			{
				return;
			}

			var colorSequences = tableItem.GetColorSequence(JacquardColorSequenceNumber.First).ToList();
			var useStitchLength = tableItem.StitchLengthUsage;
			var colors = new List<Key16>();
			// With the flag set and a non-empty sequence, the sequence order maps colors to search
			// row ranges; otherwise the area colors do.
			if (colorSequences.Any() && m_UseColorSequence)
			{
				colors.AddRange(colorSequences.Select(c => c.ColorIndex));
			}
			else
			{
				colors = m_JacquardColors;
			}

			var searchRowRanges = m_KeTile.SearchRowRanges.ToList();
			var keKey = m_JacquardKE.MetaData.Key;

			for (int rowIndex = (int)m_WorkingArea.Y; rowIndex < (int)m_WorkingArea.Y + (int)m_WorkingArea.Height; rowIndex += 1)
			{
				var rowData = m_StateData.GetRowByIndex(rowIndex);
				// Vertical repeat through the tile rows. With 4 rows, an offset of 6 and row 10,
				// row (10 + 6) % 4 = 0 of the tile is used.
				var jacquardRowIndex = (rowData.RowIndex + m_Position.Y) % rowsOfJacquard.Count;
				var colorIndexFront = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
				var colorIndexRear = rowData.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear);
				var needleDataKeKey = rowData.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetWriteable();
				var needleDataKeOffsetX = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetWriteable();
				var needleDataKeOffsetY = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetWriteable();
				var needleDataSymbolId = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetWriteable();
				var needleDataJacquardKey = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).GetWriteable();
				var needleDataStitchLengthFront = rowData.GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront).GetWriteable();
				var needleDataStitchLengthRear = rowData.GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear).GetWriteable();
				var needleDataFrontNeedleAction = rowData.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
				var needleDataRearNeedleAction = rowData.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();

				var jacquardRow = rowsOfJacquard[jacquardRowIndex];
				var jacquardSymbolId = jacquardRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
				var jacquardStitchLengthFront = jacquardRow.GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront).GetWriteable();
				var jacquardStitchLengthRear = jacquardRow.GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear).GetWriteable();

				var hasChanged = false;
				for (int needle = (int)m_WorkingArea.X; needle < (int)m_WorkingArea.X + (int)m_WorkingArea.Width; needle += 1)
				{
					// Needles outside the given mask keep their data.
					if (!area[rowIndex][needle])
					{
						continue;
					}

					needleDataKeKey[needle] = keKey;
					var searchRowIndex = 0;
					if (colors.Contains(colorIndexFront.GetAt(needle)))
					{
						// For front-and-back pictures the range whose front and rear colors match
						// the 1-based positions of both needle colors is used; without a match the
						// index stays 0.
						if (tableItem.PictureSide == JacquardPictureSide.FrontAndBack)
						{
							if (colors.Contains(colorIndexRear.GetAt(needle)))
							{
								var indexFront = (ushort)(colors.FindIndex(0, k => k.Key == colorIndexFront.GetAt(needle).Key) + 1);
								var indexRear = (ushort)(colors.FindIndex(0, k => k.Key == colorIndexRear.GetAt(needle).Key) + 1);
								var searchRowRange = searchRowRanges.FirstOrDefault(r => r.ColorFront.Key == indexFront && r.ColorRear.Key == indexRear);
								if (searchRowRange != null)
								{
									searchRowIndex = searchRowRanges.IndexOf(searchRowRange);
								}
							}
						}
						else
						{
							// Otherwise the position of the front color in the list is the range
							// index.
							searchRowIndex = colors.FindIndex(0, k => k.Key == colorIndexFront.GetAt(needle).Key);
						}
					}
					else
					{
						// A needle whose front color is not in the list gets the last range.
						searchRowIndex = colors.Count - 1;
					}

					var start = searchRowRanges[searchRowIndex].Span.Start;
					var count = searchRowRanges[searchRowIndex].Span.Count;
					// Horizontal repeat inside the chosen range. With start 8, count 4, X offset 2
					// and needle 13, offset (1 + 4 - 2) % 4 + 8 = 11.
					var offsetX = (needle % count + count - m_Position.X % count) % count + start;

					needleDataSymbolId[needle] = jacquardSymbolId.GetAt(offsetX);
					needleDataKeOffsetX[needle] = (ushort)offsetX;
					// The visual row number is 1-based, so one is taken off.
					needleDataKeOffsetY[needle] = (ushort)(jacquardRow.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number - 1);
					needleDataJacquardKey[needle] = new FKey16(jacquardKey);
					// Both beds get the jacquard action for drawn needles.
					needleDataFrontNeedleAction[needle] = NeedleActionId.Jacquard;
					needleDataRearNeedleAction[needle] = NeedleActionId.Jacquard;
					// Stitch lengths are copied from the tile column only when the item takes them
					// from the element.
					if (useStitchLength == JacquardUseOfStitchLength.FromKe)
					{
						needleDataStitchLengthFront[needle] = jacquardStitchLengthFront[offsetX];
						needleDataStitchLengthRear[needle] = jacquardStitchLengthRear[offsetX];
					}
					hasChanged = true;
				}

				// Rows are written only when a needle changed. Relief marking comes after the
				// write because it reads the symbol ids back from the row.
				if (hasChanged)
				{
					rowData.Set(NeedleDataKind.KeKeys, needleDataKeKey);
					rowData.Set(NeedleDataKind.KeOffsetsX, needleDataKeOffsetX);
					rowData.Set(NeedleDataKind.KeOffsetsY, needleDataKeOffsetY);
					rowData.Set(NeedleDataKind.SymbolId, needleDataSymbolId);
					rowData.Set(NeedleDataKind.JacquardKey, needleDataJacquardKey);
					rowData.Set(NeedleDataKind.NeedleActionsFront, needleDataFrontNeedleAction);
					rowData.Set(NeedleDataKind.NeedleActionsRear, needleDataRearNeedleAction);
					if (m_JacquardKE != null && tableItem.IndexOfReliefColor >= 0)
					{
						MarkReliefNeedles(rowData, tableItem.PictureSide, (int)m_WorkingArea.X, (int)m_WorkingArea.X + (int)m_WorkingArea.Width - 1);
					}
				}
			}
		}

		/// <summary>Draws the jacquard into a needle range of a row.</summary>
		/// <param name="jacquardKey">The key of the jacquard entry.</param>
		/// <param name="rowData">The row which gets the jacquard.</param>
		/// <param name="needleSpan">The needles which get the jacquard.</param>
		/// <param name="useStitchLength">Determines if the stitch lengths of the knitting element are used.</param>
		private void DrawJacquardIntoSpan(Key16 jacquardKey, IRowData rowData, Lanvemex.Components.Data.Span<int> needleSpan, JacquardUseOfStitchLength useStitchLength)
		{
			// Draws one run with the shared tile, element, colors and position. Unlike area
			// drawing, it does not write needle actions.
			var rowsOfJacquard = GetRowsFromKE(m_KeTile, m_JacquardKE);
			var keKey = m_JacquardKE.MetaData.Key;
			var jacquardRowIndex = (rowData.RowIndex + m_Position.Y) % rowsOfJacquard.Count;
			var colorIndex = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
			var needleDataKeKey = rowData.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetWriteable();
			var needleDataKeOffsetX = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetWriteable();
			var needleDataKeOffsetY = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetWriteable();
			var needleDataSymbolId = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).GetWriteable();
			var needleDataJacquardKey = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).GetWriteable();
			var needleDataStitchLengthFront = rowData.GetOrDefault<INeedleDataStitchLengthIndexFront>(NeedleDataKind.StitchLengthIndexesFront).GetWriteable();
			var needleDataStitchLengthRear = rowData.GetOrDefault<INeedleDataStitchLengthIndexRear>(NeedleDataKind.StitchLengthIndexesRear).GetWriteable();
			var jacquardRow = rowsOfJacquard[jacquardRowIndex];
			var jacquardSymbolId = jacquardRow.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
			var searchRowRanges = m_KeTile.SearchRowRanges.ToList();

			for (int needle = needleSpan.Start; needle < needleSpan.Start + needleSpan.Count; needle += 1)
			{
				needleDataKeKey[needle] = keKey;
				// The range index is the position of the needle's front color in m_JacquardColors.
				var searchRowIndex = m_JacquardColors.FindIndex(0, k => k.Key == colorIndex.GetAt(needle).Key);
				var start = searchRowRanges[searchRowIndex].Span.Start;
				var count = searchRowRanges[searchRowIndex].Span.Count;
				// Same horizontal repeat formula as in DrawJacquardIntoWorkingArea.
				var offsetX = (needle % count + count - m_Position.X % count) % count + start;
				needleDataSymbolId[needle] = jacquardSymbolId.GetAt(offsetX);
				needleDataKeOffsetX[needle] = (ushort)offsetX;
				needleDataKeOffsetY[needle] = (ushort)(jacquardRow.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number - 1);
				needleDataJacquardKey[needle] = new FKey16(jacquardKey);
			}

			rowData.Set(NeedleDataKind.KeKeys, needleDataKeKey);
			rowData.Set(NeedleDataKind.KeOffsetsX, needleDataKeOffsetX);
			rowData.Set(NeedleDataKind.KeOffsetsY, needleDataKeOffsetY);
			rowData.Set(NeedleDataKind.SymbolId, needleDataSymbolId);
			rowData.Set(NeedleDataKind.JacquardKey, needleDataJacquardKey);

			// Relief needles get their flag after the symbol ids were written.
			if (m_JacquardKE != null && m_TableItemVM.IndexOfReliefColor >= 0)
			{
				MarkReliefNeedles(rowData, m_TableItemVM.PictureSide, needleSpan.Start, needleSpan.Start + needleSpan.Count - 1);
			}

			// Row-level stitch lengths are taken from the tile row along with the needle arrays.
			if (useStitchLength == JacquardUseOfStitchLength.FromKe)
			{
				rowData.Set(NeedleDataKind.StitchLengthIndexesFront, needleDataStitchLengthFront);
				rowData.Set(NeedleDataKind.StitchLengthIndexesRear, needleDataStitchLengthRear);

				var stitchLengthFront = rowData.GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront).GetWriteable();
				stitchLengthFront.Key = jacquardRow.GetOrDefault<IControlDataStitchLengthFront>(ControlDataKind.StitchLengthFront).Key;
				rowData.Set(ControlDataKind.StitchLengthFront, stitchLengthFront);

				var stitchLengthRear = rowData.GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear).GetWriteable();
				stitchLengthRear.Key = jacquardRow.GetOrDefault<IControlDataStitchLengthRear>(ControlDataKind.StitchLengthRear).Key;
				rowData.Set(ControlDataKind.StitchLengthRear, stitchLengthRear);
			}
		}

		/// <summary>
		/// Finds the design region which contains the working area.
		/// </summary>
		/// <returns>Returns True if a design region was found, otherwise False.</returns>
		private bool FindDesignRegion()
		{
			// Pattern elements need no region; their position starts at zero.
			if (m_PatternElementData != null)
			{
				m_Position.X = 0;
				m_Position.Y = 0;
				return true;
			}

			var drawing = false;
			// A single region is used without checking its rows.
			if (m_StateData.Regions.Count() == 1)
			{
				m_SelectedDesignRegionData = m_StateData.Regions.ElementAt(0) as IDesignRegionData;
				drawing = true;
			}
			else
			{
				// The first region whose start row is at or above the area top and whose end row
				// index is at least Y + Height is used. For rows 5 to 9 that means an end row of
				// 10 or more.
				foreach (var region in m_StateData.Regions)
				{
					var firstRowIndex = m_StateData.GetRowByUid(region.AssociatedStartRowId).RowIndex;
					var lastRowIndex = m_StateData.GetRowByUid(region.AssociatedEndRowId).RowIndex;

					if (firstRowIndex <= m_WorkingArea.Y)
					{
						if (lastRowIndex >= m_WorkingArea.Y + m_WorkingArea.Height)
						{
							m_SelectedDesignRegionData = region as IDesignRegionData;
							drawing = true;
							break;
						}
					}
				}
			}

			if (drawing)
			{
				m_Position.X = 0;
				// The vertical offset comes from the region's start element.
				m_Position.Y = GetStartRowofJaqufromKeA();
			}

			return drawing;
		}

		/// <summary>
		/// Get Row from Ke on which the jacquard starts.
		/// </summary>
		private int GetStartRowofJaqufromKeA()
		{
			// Without a region the offset is 0.
			if (m_SelectedDesignRegionData == null)
			{
				return 0;
			}

			var keKeyStart = FKey16.Empty;

			// The start reference counts only when it is a key; an id or an empty reference gives
			// offset 0.
			var keyOrId = m_SelectedDesignRegionData.StartDataRef.StartElementKeyOrId;
			if (!keyOrId.IsEmpty)
			{
				keyOrId = m_SelectedDesignRegionData.StartDataRef.StartElementKeyOrId;
				if (keyOrId.IsKey)
				{
					keyOrId = m_SelectedDesignRegionData.StartDataRef.StartElementKeyOrId;
					keKeyStart = keyOrId.Key;
				}
			}
			else
			{
				keyOrId = m_SelectedDesignRegionData.StartDataRef.StartElementKeyOrId;
				if (!keyOrId.IsEmpty)
				{
					keyOrId = m_SelectedDesignRegionData.StartDataRef.StartElementKeyOrId;
					if (keyOrId.IsKey)
					{
						keyOrId = m_SelectedDesignRegionData.StartDataRef.StartElementKeyOrId;
						keKeyStart = keyOrId.Key;
					}
				}
			}

			if (keKeyStart.Key == 0)
			{
				return 0;
			}

			// The last row whose knitting element keys contain the start key gives the offset.
			var rowForJac = m_StateData.Rows.LastOrDefault(p => p.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).Contains(keKeyStart));

			if (rowForJac == null)
			{
				return 0;
			}

			return rowForJac.RowIndex;
		}

		/// <summary>
		/// Gets the knitting element data by the union key or id.
		/// </summary>
		/// <param name="jacquardKeyOrId">The jacquard unionid which includes either a pattern element id or a jacquard id.</param>
		/// <param name="isNew">Represents the indicator if the KE has to be new fetched.</param>
		/// <returns>Returns the IRegionizedKnittingElementData of the jacquardKeyOrId parameter, if not found it returns null.</returns>
		private IRegionizedKnittingElementData GetKnittingElementData(UnionKeyOrId jacquardKeyOrId, bool isNew = true)
		{
			// The pattern core must see this state data before loading the element.
			var patternCore = DependencyInjectionFactory.GetInstance<IPatternCore>();
			patternCore.StateData = m_StateData;

			IKnittingElementData keData;
			// A missing resource and an element that cannot be found produce different evidence
			// messages.
			if (patternCore.GetKnittingElementDataFromKE(jacquardKeyOrId.Id, out keData, null) == KnittingElementLoadState.ResourceMissing)
			{
				m_Evidence.Add(new EvidenceMessageResourceMissing(jacquardKeyOrId.Id));
				return null;
			}

			if (keData == null)
			{
				m_Evidence.Add(new EvidenceMessageKnittingElementNotFound(jacquardKeyOrId.Id));
				return null;
			}

			var localizer = DependencyInjectionFactory.GetInstance<ILocalizer>();

			// The region follows the design region's technology, and a technology carried by the
			// key or id overrides it.
			var regionId = m_SelectedDesignRegionData != null && m_SelectedDesignRegionData.KnittingTechnology == Lanvemex.Components.Data.PatternData.KnittingTechnology.OneXOne
				? KnittingElementRegions.RegionId1x1L1Left
				: KnittingElementRegions.RegionIdStandardLeft;

			if (jacquardKeyOrId.KnittingTechnology.HasValue)
			{
				regionId = jacquardKeyOrId.KnittingTechnology == Lanvemex.Components.Data.PatternData.KnittingTechnology.OneXOne
					? KnittingElementRegions.RegionId1x1L1Left
					: KnittingElementRegions.RegionIdStandardLeft;
			}

			IRegionizedKnittingElementData jacquardKE;
			// A reload localizes the element against the pattern's own state data, also when
			// called for a pattern element.
			if (isNew)
			{
				var stateData = m_StateData;
				if (stateData is IPatternElementStateData)
				{
					stateData = m_PatternData.StateData;
				}
				jacquardKE = localizer.LocalizeKnittingElementWithRegion(keData, stateData, regionId);
			}
			else
			{
				// Without a reload the region is taken from a host wrapping the loaded data.
				var host = DependencyInjectionFactory.GetInstance<IKnittingElementHost>();

				host.KnittingElement = keData;
				jacquardKE = host.GetRegionizedKnittingElement(regionId);
			}

			// The evidence message depends on which region could not be found.
			if (jacquardKE == null)
			{
				if (regionId == KnittingElementRegions.RegionIdStandardLeft)
				{
					m_Evidence.Add(new EvidenceMessageKETileById());
				}
				else
				{
					m_Evidence.Add(new EvidenceMessageKETileForOneToOneTechnologyById());
				}
				return null;
			}

			return jacquardKE;
		}

		/// <summary>
		/// Gets the rows from a KE.
		/// </summary>
		/// <param name="keTile">The KeTile which represents the jacquard.</param>
		/// <param name="jacquardKE">The KnittingElementData which represents the jacquard.</param>
		/// <returns>Returns a list with all jacquard rows.</returns>
		private List<IRowData> GetRowsFromKE(KeTile keTile, IRegionizedKnittingElementData jacquardKE)
		{
			// Maps tile rows to rows of the element and keeps only valid ones; the vertical repeat
			// indexes into this list.
			var rowDataOccupiedByJacquard = new List<IRowData>();
			//for each row of jacquard
			foreach (var rowData in keTile.RowList)
			{
				var rowKeData = jacquardKE.StateData.GetRowByIndex(rowData.RowIndex);
				if (rowKeData.IsValid())
				{
					rowDataOccupiedByJacquard.Add(rowKeData);
				}
			}

			return rowDataOccupiedByJacquard;
		}

		/// <summary>Collects the connected needle areas of every row of the working area with their colors.</summary>
		private void CollectColorAreas()
		{
			m_ColorAreas.Clear();
			// Run numbers are unique across all rows, so DrawLineUpJacquard can tell runs apart.
			var number = 0;
			for (int rowIndex = (int)m_WorkingArea.Y; rowIndex < (int)m_WorkingArea.Y + (int)m_WorkingArea.Height; rowIndex += 1)
			{
				var rowData = m_StateData.GetRowByIndex(rowIndex);
				var colorIndex = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
				var start = (int)m_WorkingArea.X;
				var isInArea = false;
				ColorArea colorArea = null;
				for (int needle = (int)m_WorkingArea.X; needle < (int)m_WorkingArea.X + (int)m_WorkingArea.Width; needle += 1)
				{
					// A run is a stretch of masked needles; its colors are the distinct nonzero
					// front colors inside it.
					if (m_JacquardArea[rowIndex][needle])
					{
						if (!isInArea)
						{
							isInArea = true;
							start = needle;
							colorArea = new ColorArea();
							colorArea.row = rowData;
							colorArea.span.Start = start;
							colorArea.number = number++;
							colorArea.jacTableKey = Key16.Empty;
							colorArea.colors = new HashSet<Key16>();
							if (colorIndex.GetAt(needle).Key != 0)
							{
								colorArea.colors.Add(colorIndex.GetAt(needle));
							}
						}
						else if (colorArea != null)
						{
							if (colorIndex.GetAt(needle).Key != 0 && !colorArea.colors.Contains(colorIndex.GetAt(needle)))
							{
								colorArea.colors.Add(colorIndex.GetAt(needle));
							}
						}
					}
					else if (isInArea)
					{
						// The first unmasked needle closes the run.
						colorArea.span.Count = needle - start;
						m_ColorAreas.Add(colorArea);
						isInArea = false;
					}

					// A run still open at the last needle of the area ends there.
					if (needle == (int)m_WorkingArea.X + (int)m_WorkingArea.Width - 1 && isInArea)
					{
						colorArea.span.Count = needle - start + 1;
						m_ColorAreas.Add(colorArea);
						isInArea = false;
					}
				}
			}
		}

		/// <summary>Creates a new jacquard entry in the table.</summary>
		/// <param name="colors">The colors of the jacquard.</param>
		/// <param name="tableItem">The jacquard entry which gives the attributes.</param>
		/// <param name="chainKey">The key to chain with, an empty key creates a new key.</param>
		/// <returns>The key of the new jacquard entry.</returns>
		private Key16 CreateNewJacquard(List<Key16> colors, ITableItemJacquard tableItem, Key16 chainKey)
		{
			var stitchLengthFront = default(Key16);
			var stitchLengthRear = default(Key16);
			var newItem = m_TableJacquard.CreateItem();

			Key16 tableKey;
			// A nonzero chain key creates a sub key under that main key; otherwise a new main key
			// is taken.
			if (chainKey.Key != 0)
			{
				tableKey = m_TableJacquard.GetNextFreeSubKey(chainKey);
			}
			else
			{
				tableKey = m_TableJacquard.GetNextFreeMainKey();
			}
			newItem.Key = tableKey;

			newItem.ColorUsage = m_UseColors;
			// The stored color usage ends as UseJacquardColor.
			newItem.ColorUsage = JacquardUseColors.UseJacquardColor;
			// The entry refers to the element by its metadata key.
			newItem.IdJacquardKe = new UnionKeyOrId(m_JacquardKE.MetaData.Key);
			newItem.BorderKeyOrId = tableItem.BorderKeyOrId;
			newItem.FillerKeyOrId = tableItem.FillerKeyOrId;
			newItem.BridgeKeyOrId = tableItem.BridgeKeyOrId;
			newItem.SpecialRepeatWidthList = tableItem.SpecialRepeatWidthList;
			newItem.RepeatWidthList = tableItem.RepeatWidthList;
			newItem.BorderWidth = tableItem.BorderWidth;
			newItem.Offset = tableItem.Offset;
			newItem.ChainLength = tableItem.ChainLength;
			newItem.PictureSide = tableItem.PictureSide;
			newItem.StitchLengthUsage = tableItem.StitchLengthUsage;
			newItem.ShiftKind = tableItem.ShiftKind;
			newItem.UseSecondColorSequence = tableItem.UseSecondColorSequence;
			newItem.IndexOfReliefColor = tableItem.IndexOfReliefColor;
			newItem.Description = tableItem.Description;

			// Stitch lengths default to 1 and change only from sequence entries when they come
			// from the element.
			stitchLengthFront = new Key16(1);
			stitchLengthRear = new Key16(1);

			// A uniform item with a sequence has its sequence copied.
			if (tableItem.GetColorSequence(JacquardColorSequenceNumber.First).Any() && tableItem.ColorUsage == JacquardUseColors.UseJacquardColor)
			{
				foreach (var colorSequence in tableItem.GetColorSequence(JacquardColorSequenceNumber.First))
				{
					if (newItem.StitchLengthUsage == JacquardUseOfStitchLength.FromKe)
					{
						stitchLengthFront = colorSequence.StitchLengthFront;
						stitchLengthRear = colorSequence.StitchLengthRear;
					}
					var jacquardColorSequenceRw = newItem.CreateColorSequenceItem(colorSequence.ColorIndex, stitchLengthFront, stitchLengthRear, colorSequence.IsUserAddedColor);
					newItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, jacquardColorSequenceRw);
				}
			}
			else
			{
				// Otherwise an entry is built per given color, taking stitch lengths from a
				// matching sequence entry when there is one.
				foreach (var color in colors)
				{
					var jacquardColorSequenceRw = newItem.CreateColorSequenceItem(color, stitchLengthFront, stitchLengthRear, false);
					var colorSequence = tableItem.GetColorSequence(JacquardColorSequenceNumber.First).FirstOrDefault(c => c.ColorIndex.Equals(color));
					if (colorSequence != null)
					{
						jacquardColorSequenceRw.StitchLengthFront = colorSequence.StitchLengthFront;
						jacquardColorSequenceRw.StitchLengthRear = colorSequence.StitchLengthRear;
					}
					newItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, jacquardColorSequenceRw);
				}
			}

			// The second sequence is copied only when the item uses it and has entries.
			if (tableItem.GetColorSequence(JacquardColorSequenceNumber.Second).Any() && tableItem.UseSecondColorSequence)
			{
				foreach (var colorSequence in tableItem.GetColorSequence(JacquardColorSequenceNumber.Second))
				{
					if (newItem.StitchLengthUsage == JacquardUseOfStitchLength.FromKe)
					{
						stitchLengthFront = colorSequence.StitchLengthFront;
						stitchLengthRear = colorSequence.StitchLengthRear;
					}
					var jacquardColorSequenceRw = newItem.CreateColorSequenceItem(colorSequence.ColorIndex, stitchLengthFront, stitchLengthRear, colorSequence.IsUserAddedColor);
					newItem.AddColorSequenceItem(JacquardColorSequenceNumber.Second, jacquardColorSequenceRw);
				}
			}

			// The entry is stored and marked as used.
			m_TableJacquard.Set(newItem);
			m_TableJacquard.SetUsed(newItem.Key, true);
			return newItem.Key;
		}

		/// <summary>Draws the jacquard with the colors of its color sequence into the whole working area.</summary>
		/// <param name="tableItem">The jacquard entry.</param>
		/// <param name="tiles">The tiles of the knitting element.</param>
		/// <param name="mergeIfPossible">Indicates if an existing jacquard entry with the same attributes may be reused.</param>
		/// <returns>Returns True if the jacquard was drawn, otherwise False.</returns>
		private bool DrawUniformJacquard(ITableItemJacquard tableItem, List<KeTile> tiles, bool mergeIfPossible)
		{
			// Uniform drawing uses all colors of the first sequence, and their count selects the
			// tile.
			m_JacquardColors = GetColorsOfSequence(tableItem, JacquardColorSequenceNumber.First);
			m_KeTile = GetKeTile(m_JacquardColors.Count, m_PictureSide, tiles);

			if (m_KeTile == null)
			{
				m_Evidence.Add(new EvidenceMessageJacquardTileNotFound());
				PublishEvidence(OutputWindowFields.JacquardUniform);
				return false;
			}

			ITableItemJacquard existingItem = null;
			// Matching uses m_TableItemVM, which is the drawn item on this path.
			var equalItems = FindTableItemsWithSameAttributes(m_TableItemVM).ToArray();
			if (equalItems.Length == 1)
			{
				existingItem = equalItems.First();
			}

			Key16 jacquardKey;
			// An existing entry is reused only when merging is allowed and exactly one entry
			// matches.
			if (existingItem != null && mergeIfPossible)
			{
				jacquardKey = existingItem.Key;
			}
			else
			{
				jacquardKey = CreateNewJacquard(m_JacquardColors, m_TableItemVM, new Key16(0));
			}

			// Covers the whole working area mask with one jacquard.
			DrawJacquardIntoWorkingArea(jacquardKey, m_JacquardArea, m_TableItemVM);
			m_UsedJacquardKeys.Add(jacquardKey);
			return true;
		}

		/// <summary>Draws a jacquard for every connected area of a row, areas with the same colors get the same jacquard.</summary>
		/// <param name="tiles">The tiles of the knitting element.</param>
		private void DrawLineUpJacquard(List<KeTile> tiles)
		{
			foreach (var colorArea in m_ColorAreas)
			{
				// Runs with fewer than two colors stay intarsia.
				if (colorArea.colors.Count <= 1)
				{
					continue;
				}

				// A run without a key gets an entry built from its own colors.
				if (colorArea.jacTableKey.Key == 0)
				{
					m_JacquardColors = colorArea.colors.ToList();
					m_KeTile = GetKeTile(m_JacquardColors.Count, m_PictureSide, tiles);
					if (m_KeTile == null)
					{
						m_Evidence.Add(new EvidenceMessageJacquardTileNotFound());
						PublishEvidence(OutputWindowFields.JacquardLineUp);
						return;
					}

					// The scratch item copies the drawn item but keeps only sequence entries for
					// the run's colors.
					var tableItem = m_TableJacquard.CreateItem();
					m_TableItemVM.CopyTo(tableItem);
					var colorSequences = m_TableItemVM.GetColorSequence(JacquardColorSequenceNumber.First).ToList();
					tableItem.ClearColorSequence(JacquardColorSequenceNumber.First);

					foreach (var color in m_JacquardColors)
					{
						var colorSequence = colorSequences.Find(c => c.ColorIndex.Key == color.Key);
						if (colorSequence != null)
						{
							var jacquardColorSequenceRw = tableItem.CreateColorSequenceItem(color, colorSequence.StitchLengthFront, colorSequence.StitchLengthRear, colorSequence.IsUserAddedColor);
							tableItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, jacquardColorSequenceRw);
						}
					}

					// Exactly one matching entry is reused; otherwise a new main entry is created.
					ITableItemJacquard existingItem = null;
					var equalItems = FindTableItemsWithSameAttributes((ITableItemJacquard)tableItem).ToArray();
					if (equalItems.Length == 1)
					{
						existingItem = equalItems.First();
					}

					if (existingItem != null)
					{
						colorArea.jacTableKey = existingItem.Key;
					}
					else
					{
						colorArea.jacTableKey = CreateNewJacquard(m_JacquardColors, (ITableItemJacquard)tableItem, new Key16(0));
					}

					DrawJacquardIntoSpan(colorArea.jacTableKey, colorArea.row, colorArea.span, m_TableItemVM.StitchLengthUsage);
					m_UsedJacquardKeys.Add(colorArea.jacTableKey);
				}

				//areas with the same colors get the same jacquard
				foreach (var otherArea in m_ColorAreas)
				{
					// Other unassigned runs with the same color set share the key and are drawn
					// right away.
					if (colorArea.number != otherArea.number
						&& colorArea.colors.Count == otherArea.colors.Count
						&& otherArea.jacTableKey.Key == 0)
					{
						var colors = EnumerableTExtension.ToHashSet(colorArea.colors);
						var otherColors = EnumerableTExtension.ToHashSet(otherArea.colors);
						if (colors.SetEquals(otherColors))
						{
							// Tile and colors are set to the other run's before drawing it.
							m_KeTile = GetKeTile(otherArea.colors.Count, m_PictureSide, tiles);
							m_JacquardColors = otherArea.colors.ToList();
							otherArea.jacTableKey = colorArea.jacTableKey;
							DrawJacquardIntoSpan(colorArea.jacTableKey, otherArea.row, otherArea.span, m_TableItemVM.StitchLengthUsage);
						}
					}
				}
			}
		}

		/// <summary>Draws the border jacquard at the edges of the drawn jacquards.</summary>
		/// <param name="tableItem">The jacquard entry which defines the border width.</param>
		private void DrawBorderJacquard(ITableItemJacquard tableItem)
		{
			// A zero width means no border.
			if (tableItem.BorderWidth == 0)
			{
				return;
			}

			if (!m_IsWorkingAreaDefined)
			{
				return;
			}

			var borderKeyOrId = default(UnionKeyOrId);
			// Each drawn jacquard gets its own border entry and border needles.
			foreach (var jacquardKey in m_UsedJacquardKeys)
			{
				// Fresh all-false mask per jacquard; only border needles are set.
				var borderArea = new BitArray[m_StateData.NrOfRows];
				foreach (var rowData in m_StateData.Rows)
				{
					borderArea[rowData.RowIndex] = new BitArray(m_StateData.NrOfNeedles, false);
				}

				for (int rowIndex = (int)m_WorkingArea.Y; rowIndex < (int)m_WorkingArea.Y + (int)m_WorkingArea.Height; rowIndex += 1)
				{
					var borderCount = 0;
					var needleDataJacquardKeys = m_StateData.GetRowByIndex(rowIndex).GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).GetWriteable();

					//border from the left
					for (int needle = (int)m_WorkingArea.X; needle < (int)m_WorkingArea.X + (int)m_WorkingArea.Width; needle += 1)
					{
						// From the left, up to BorderWidth + 1 needles carrying the key are
						// marked; a width of 2 marks three needles.
						if (m_JacquardArea[rowIndex][needle] && needleDataJacquardKeys[needle].Key == jacquardKey.Key)
						{
							if (borderCount > tableItem.BorderWidth)
							{
								break;
							}
							borderArea[rowIndex].Set(needle, true);
							borderCount += 1;
						}
					}

					//border from the right
					borderCount = 0;
					// From the right the same count is marked, and the loop stops before the
					// needle at X.
					for (int needle = (int)m_WorkingArea.X + (int)m_WorkingArea.Width - 1; needle > (int)m_WorkingArea.X; needle -= 1)
					{
						if (m_JacquardArea[rowIndex][needle] && needleDataJacquardKeys[needle].Key == jacquardKey.Key)
						{
							if (borderCount > tableItem.BorderWidth)
							{
								break;
							}
							borderArea[rowIndex].Set(needle, true);
							borderCount += 1;
						}
					}
				}

				var jacquardItem = m_TableJacquard.Get(jacquardKey);
				m_JacquardColors = GetColorsOfSequence(jacquardItem, JacquardColorSequenceNumber.First);
				// The border uses a fixed element id with all-needles technology and no mirroring.
				borderKeyOrId = new UnionKeyOrId(new Guid(KnittingElementIds.BorderJacquard), Lanvemex.Components.Data.PatternData.KnittingTechnology.AllNeedles, MirrorKind.NotMirrored);
				var emptyKeyOrId = default(UnionKeyOrId);

				// The border entry takes most attributes from the drawn item and the colors from
				// the main entry, and gets no border of its own.
				var borderItem = m_TableJacquard.CreateItem();
				borderItem.ColorUsage = tableItem.ColorUsage;
				borderItem.IdJacquardKe = borderKeyOrId;
				borderItem.BorderKeyOrId = emptyKeyOrId;
				borderItem.FillerKeyOrId = emptyKeyOrId;
				borderItem.BridgeKeyOrId = emptyKeyOrId;
				borderItem.SpecialRepeatWidthList = tableItem.SpecialRepeatWidthList;
				borderItem.RepeatWidthList = tableItem.RepeatWidthList;
				borderItem.BorderWidth = 0;
				borderItem.Offset = tableItem.Offset;
				borderItem.ChainLength = 0;
				borderItem.PictureSide = tableItem.PictureSide;
				borderItem.StitchLengthUsage = tableItem.StitchLengthUsage;
				borderItem.UseSecondColorSequence = tableItem.UseSecondColorSequence;

				var colorSequences = jacquardItem.GetColorSequence(JacquardColorSequenceNumber.First).ToList();
				if (colorSequences.Any())
				{
					foreach (var colorSequence in colorSequences)
					{
						borderItem.AddColorSequenceItem(JacquardColorSequenceNumber.First, colorSequence.GetWriteable());
					}
				}

				// Switches the shared element to the border element for the tile lookup and
				// drawing below.
				m_JacquardKE = GetKeaKEToUpdateRelief(borderKeyOrId, true);

				// The main entry records its border element.
				var updatedItem = m_TableJacquard.Get(jacquardKey).GetWriteable();
				updatedItem.BorderKeyOrId = borderKeyOrId;
				m_TableJacquard.Set(updatedItem);

				var tiles = m_JacquardKE.GetTilesOfKe(0, m_JacquardKE.StateData.NrOfRows - 1).ToList();
				m_KeTile = GetKeTile(m_JacquardColors.Count, m_PictureSide, tiles);
				// A missing tile ends the border drawing for this and all remaining keys.
				if (m_KeTile == null)
				{
					return;
				}

				// The border entry is chained under the main key, so selecting or reading the main
				// key also covers it.
				var borderKey = CreateNewJacquard(m_JacquardColors, (ITableItemJacquard)borderItem, jacquardKey);
				// Border needles are overwritten with the border jacquard using the drawn item's
				// colors and picture side.
				DrawJacquardIntoWorkingArea(borderKey, borderArea, m_TableItemVM);
			}
		}

		/// <summary>Gets a keTile from colors count an picture side.</summary>
		/// <param name="colorsCount">The color count.</param>
		/// <param name="pictureSide">The picture side</param>
		/// <param name="tailes">A list of tiles which can be searched.</param>
		/// <returns>The KeTile which represents the jacquard.</returns>
		private KeTile GetKeTile(int colorsCount, JacquardPictureSide pictureSide, List<KeTile> tailes)
		{
			if (tailes == null)
			{
				return null;
			}

			// Tiles without a picture side never match.
			return tailes.Find(t => t.AttribValues.ColorCount == colorsCount
				&& t.AttribValues.PictureSide.HasValue
				&& t.AttribValues.PictureSide.Value == pictureSide);
		}

		/// <summary>
		/// Gets the knitting element which is used for the jacquard.
		/// </summary>
		/// <param name="jacquardKeyOrId">The jacquard unionid which includes either a pattern element id or a jacquard id.</param>
		/// <param name="isNew">Represents the flag if the KE from the library should be refetched.</param>
		/// <returns>Returns the RegionizedKnittingElementData of the jacquard, otherwise null.</returns>
		private IRegionizedKnittingElementData GetKeaKEToUpdateRelief(UnionKeyOrId jacquardKeyOrId, bool isNew = true)
		{
			IRegionizedKnittingElementData jacquardKE;

			// Ids load the element, using the cache unless a reload is asked for; keys resolve
			// through the pattern's knitting element host.
			if (jacquardKeyOrId.IsId)
			{
				if (m_CreatedJacquardKE != null && !isNew)
				{
					if (m_CreatedJacquardKE.MetaData.Id.Equals(jacquardKeyOrId.Id))
					{
						return m_CreatedJacquardKE;
					}
				}

				jacquardKE = GetKnittingElementData(jacquardKeyOrId, isNew);

				// The cache is replaced even by null, so a failed load is not reused.
				m_CreatedJacquardKE = jacquardKE;
				if (jacquardKE == null)
				{
					PublishEvidence(OutputWindowFields.KnittingElement);
					return null;
				}
			}
			else
			{
				// Without a host for the key the result is null and no evidence is published.
				var keHost = m_PatternData.GetKnittingElementHost(jacquardKeyOrId.Key);

				if (keHost == null)
				{
					return null;
				}

				IKnittingElementData keData = keHost.KnittingElement;

				var localizer = DependencyInjectionFactory.GetInstance<ILocalizer>();

				var regionId = m_SelectedDesignRegionData != null && m_SelectedDesignRegionData.KnittingTechnology == Lanvemex.Components.Data.PatternData.KnittingTechnology.OneXOne
					? KnittingElementRegions.RegionId1x1L1Left
					: KnittingElementRegions.RegionIdStandardLeft;

				var stateData = m_StateData;
				if (stateData is IPatternElementStateData)
				{
					stateData = m_PatternData.StateData;
				}

				// The key path always localizes the element again, whatever the reload flag says.
				jacquardKE = localizer.LocalizeKnittingElementWithRegion(keData, stateData, regionId);
			}

			return jacquardKE;
		}

		/// <summary>Publishes the collected evidence messages to the output window.</summary>
		/// <param name="outputWindowField">The field of the output window.</param>
		private void PublishEvidence(string outputWindowField)
		{
			// The header goes out first with a true flag, then each collected message.
			var header = EvidenceMessage.CreateSeparationMessage(string.Format(Resources.JacquardEvidenceHeader));
			EventAggregator.Publish<OutputWindowMessage>(new OutputWindowMessage(header), true, outputWindowField);
			foreach (var evidenceMessage in m_Evidence)
			{
				EventAggregator.Publish<OutputWindowMessage>(new OutputWindowMessage(evidenceMessage), false, outputWindowField);
			}
		}

		/// <summary>Gets the colors of a color sequence of a jacquard entry.</summary>
		/// <param name="tableItem">The jacquard entry.</param>
		/// <param name="sequenceNumber">The number of the color sequence.</param>
		/// <returns>The colors of the color sequence.</returns>
		private List<Key16> GetColorsOfSequence(ITableItemJacquard tableItem, JacquardColorSequenceNumber sequenceNumber)
		{
			var colorsOfSequence = new List<Key16>();
			tableItem.GetColorSequence(sequenceNumber).ForEach(c => colorsOfSequence.Add(c.ColorIndex));
			return colorsOfSequence;
		}

		/// <summary>Marks the relief needles in the jacquard keys of a row.</summary>
		/// <param name="rowData">The row.</param>
		/// <param name="pictureSide">The picture side of the jacquard.</param>
		/// <param name="fromNeedle">The first needle.</param>
		/// <param name="toNeedle">The last needle.</param>
		private void MarkReliefNeedles(IRowData rowData, JacquardPictureSide pictureSide, int fromNeedle, int toNeedle)
		{
			// Front pictures mark front relief symbols, and every other side marks back relief
			// symbols.
			var reliefSymbol = pictureSide == JacquardPictureSide.Front ? SymbolId.ReliefFront : SymbolId.ReliefBack;
			var needleDataSymbolId = rowData.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId);
			var needleDataJacquardKeys = rowData.GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey).GetWriteable();
			for (int needle = fromNeedle; needle <= toNeedle; needle += 1)
			{
				if (needleDataSymbolId.GetAt(needle) == reliefSymbol)
				{
					// The relief flag is ORed into the stored key; lookups that mask the key still
					// match the table key.
					needleDataJacquardKeys[needle] = new FKey16((ushort)(needleDataJacquardKeys[needle].Key | ConstantValues.JacquardKeyReliefFlag));
				}
			}
			rowData.Set(NeedleDataKind.JacquardKey, needleDataJacquardKeys);
		}

		/// <summary>
		/// Sets the area of the jacquard as jacquard area.
		/// </summary>
		/// <param name="jacquardTableKey">The jacquard entry.</param>
		/// <returns>Returns True if a needle of the jacquard was found, otherwise False.</returns>
		private bool InternalUpdateJacquardInPattern(Key16 jacquardTableKey)
		{
			var updated = false;

			var workAreas = new BitArray[m_StateData.NrOfRows];

			var rowDatas = m_StateData.Rows.ToArray();

			for (int row = 0; row < m_StateData.NrOfRows; row++)
			{
				var needleDataJacquardKeys = rowDatas[row].GetOrDefault<INeedleDataJacquardKey>(NeedleDataKind.JacquardKey);
				workAreas[row] = new BitArray(m_StateData.NrOfNeedles, false);

				for (var needle = 0; needle < m_StateData.NrOfNeedles; needle++)
				{
					// Masked comparison, so relief-flagged needles belong to the jacquard.
					if ((needleDataJacquardKeys.GetAt(needle).Key & ConstantValues.JacquardKeyMask) == jacquardTableKey.Key)
					{
						workAreas[row].Set(needle, true);
						updated = true;
					}
				}
			}

			// The property setter also marks the area as defined, so the next drawing uses this
			// mask instead of the selection.
			JacquardArea = workAreas;
			return updated;
		}

		/// <summary>Replaces the old colors of the jacquard by the new colors in the working area.</summary>
		/// <param name="oldItem">The jacquard entry before updating.</param>
		/// <param name="newItem">The new jacquard entry.</param>
		private void InflateColorEachNewColorInJacquard(ITableItemJacquard oldItem, ITableItemJacquard newItem)
		{
			// Without a mask there are no needles to recolor.
			if (m_JacquardArea == null)
			{
				return;
			}

			var orderedOld = oldItem.GetColorSequence(JacquardColorSequenceNumber.First).ToList().OrderBy(p => p.ColorIndex);

			var orderedNew = newItem.GetColorSequence(JacquardColorSequenceNumber.First).ToList().OrderBy(p => p.ColorIndex);

			// Nothing changes when the sequences are equal or when every new entry is also an old
			// one.
			if (orderedOld.SequenceEqual(orderedNew) ||
				orderedOld.Intersect(orderedNew).SequenceEqual(orderedNew))
			{
				return;
			}

			var newList = newItem.GetColorSequence(JacquardColorSequenceNumber.First).ToList();

			var oldList = oldItem.GetColorSequence(JacquardColorSequenceNumber.First).ToList();

			// Colors are mapped by position, so both sequences need the same length.
			if (newList.Count != oldList.Count)
			{
				return;
			}

			//update colors in the working area
			for (var rowIndex = (int)m_WorkingArea.Y; rowIndex < (int)m_WorkingArea.Y + (int)m_WorkingArea.Height; rowIndex++)
			{
				var rowData = m_StateData.GetRowByIndex(rowIndex);

				var colorIndexFront = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();

				var colorIndexRear = rowData.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();

				var jacquardChanged1 = false;

				var jacquardChanged2 = false;

				for (var needle = (int)m_WorkingArea.X; needle < (int)m_WorkingArea.X + (int)m_WorkingArea.Width; needle += 1)
				{
					if (!m_JacquardArea[rowIndex][needle])
					{
						continue;
					}

					var position = 0;
					var isFrontReplaced = false;
					var isRearReplaced = false;

					// The old color at position i becomes the new color at position i. Each side
					// is replaced at most once per needle: with old A, B and new B, C, an A needle
					// becomes B and is not turned into C.
					foreach (var oldColor in oldList)
					{
						//update color in front
						if (colorIndexFront[needle].Key == oldColor.ColorIndex.Key)
						{
							if (position < newList.Count && !isFrontReplaced)
							{
								colorIndexFront[needle] = newList[position].ColorIndex;
								jacquardChanged1 = true;
								isFrontReplaced = true;
							}
						}

						//update color in back
						if (colorIndexRear[needle].Key == oldColor.ColorIndex.Key)
						{
							if (position < newList.Count && !isRearReplaced)
							{
								colorIndexRear[needle] = newList[position].ColorIndex;
								jacquardChanged2 = true;
								isRearReplaced = true;
							}
						}

						position += 1;
					}
				}

				// Each side is written back only when one of its needles changed.
				if (jacquardChanged1)
				{
					rowData.Set(NeedleDataKind.ColorIndexesFront, colorIndexFront);
				}

				if (jacquardChanged2)
				{
					rowData.Set(NeedleDataKind.ColorIndexesRear, colorIndexRear);
				}
			}
		}

		/// <summary>Checks if a region covers the rows of the working area.</summary>
		/// <param name="region">The region.</param>
		/// <returns>Returns True if the region covers the working area, otherwise False.</returns>
		private bool IsRegionCoveringWorkingArea(IRegionDataBase region)
		{
			if (m_StateData.GetRowByUid(region.AssociatedStartRowId).RowIndex <= m_WorkingArea.Y)
			{
				// The end row must reach the last row of the area, Y + Height - 1.
				return m_StateData.GetRowByUid(region.AssociatedEndRowId).RowIndex >= m_WorkingArea.Y + m_WorkingArea.Height - 1;
			}

			return false;
		}
		#endregion

		#region nested types

		/// <summary>A connected needle area of a row with its colors.</summary>
		private sealed class ColorArea
		{
			/// <summary>
			/// Distinct nonzero front colors of the run.
			/// </summary>
			public HashSet<Key16> colors;
			/// <summary>
			/// Empty until DrawLineUpJacquard assigns a table key.
			/// </summary>
			public Key16 jacTableKey;
			/// <summary>
			/// Unique across rows; it tells the current run apart from others.
			/// </summary>
			public int number;
			public IRowData row;
			/// <summary>
			/// First needle and needle count of the run.
			/// </summary>
			public Lanvemex.Components.Data.Span<int> span;
		}

		/// <summary>A color with its rank.</summary>
		private sealed class WorkingArea
		{
			public Key16 colorIndex;
			/// <summary>
			/// Position in grid line order; sorting uses it.
			/// </summary>
			public int rank;
		}

		/// <summary>A part of a row which is overlapped by the same colors.</summary>
		private sealed class JaqkiSpecWorkingArea
		{
			/// <summary>
			/// Row of the segment and its needle range.
			/// </summary>
			public IRowData row;
			public int fromNeedle;
			public int toNeedle;
			/// <summary>
			/// Set once the segment is drawn, so it is not drawn again.
			/// </summary>
			public bool isProcessed;
			/// <summary>
			/// Cleared for merged segments and for segments with fewer than two colors.
			/// </summary>
			public bool isValid;
			/// <summary>
			/// Segment colors sorted by rank.
			/// </summary>
			public List<WorkingArea> colorsWithRank;
		}

		/// <summary>A needle range of a row with its color.</summary>
		private sealed class ColorInformation
		{
			public Key16 colorIndex;
			public int fromNeedle;
			public int toNeedle;
			/// <summary>
			/// Number of the mask run this entry belongs to within its row.
			/// </summary>
			public int number;
		}

		/// <summary>Sorts colors by their rank.</summary>
		private sealed class WorkingAreaSort : IComparer<WorkingArea>
		{
			public int Compare(WorkingArea ra1, WorkingArea ra2)
			{
				// Ascending order by rank.
				if (ra1.rank > ra2.rank)
				{
					return 1;
				}

				if (ra1.rank < ra2.rank)
				{
					return -1;
				}

				return 0;
			}
		}
		#endregion
	}
}
