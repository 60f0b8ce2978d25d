/*
 * Removes rectangular cell ranges, columns (needles) and rows from the pattern grid, and keeps
 * regions, row numbering and the open transaction consistent. RemoveRange uses GetBoundariesOfArea
 * to turn a per-row span map into per-row column spans and per-column row spans, then slides the
 * surviving cells over the removed ones and fills the vacated cells from a default needle row.
 * Both RemoveNeedles overloads end in the column-list overload. The RemoveRows overloads end in
 * the row-list overload, which moves region start and end row ids off deleted rows before the rows
 * themselves are removed. Each operation creates its transaction item before it changes anything,
 * so the recorded parameters describe the state before the removal, and adds the item to the
 * transaction afterwards.
 */
namespace A
{
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData;
	using Lanvemex.Components.Data.PatternData.Pattern;
	using Lanvemex.Components.Data.PatternData.PatternElement;
	using Lanvemex.Components.Data.PatternData.State;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;

	internal abstract partial class StateDataBase
		: IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
	{
		/// <summary>
		/// Returns true for the four Left and Right directions even when no row or column of range
		/// matches, and false for any other direction, which changes nothing.
		/// </summary>
		public bool RemoveRange(StateDirection direction, Dictionary<int, List<Lanvemex.Components.Data.Span<int>>> range)
		{
			var transaction = TransactionManager.Instance.Current;
			ITaskItemDataObject partTaskItemDataObject = null;
			if (transaction != null)
			{
				if (transaction.IsOpened)
				{
					partTaskItemDataObject = transaction.CreateDataObjectElement(this);
					partTaskItemDataObject.Type = Lanvemex.Components.Data.TransactionModification.Removed;
					partTaskItemDataObject.Parameters.Add(SubNodeKind.RemoveRange);
					partTaskItemDataObject.Parameters.Add(direction);
					partTaskItemDataObject.Parameters.Add(range);
				}
			}

			var changed = false;

			// Get enclosing rectangle defined by range. 
			Rect boundingRectangle;
			Dictionary<int, Lanvemex.Components.Data.Span<int>> columnStartStop;
			Dictionary<int, Lanvemex.Components.Data.Span<int>> rowStartStop;
			// columnStartStop is keyed by row and gives the column span of that row; rowStartStop
			// is keyed by column and gives the row span of that column. Both include any gaps
			// between spans, so gaps are removed together with the spans.
			GetBoundariesOfArea(range, out boundingRectangle, out columnStartStop, out rowStartStop);

			var rangeStart = (int)boundingRectangle.Top;
			// Bottom is exclusive, so the loop below also visits one row past the last one;
			// TryGetValue skips it.
			var rangeEnd = (int)boundingRectangle.Bottom;

			// A row of default needle data that serves as the source for every cleared cell.
			var needlePattern = new RowData(this);
			needlePattern.CreateDefaultNeedleData();

			if (direction == StateDirection.Left || direction == StateDirection.LeftParallel)
			{
				for (var hastIndex = rangeStart; hastIndex <= rangeEnd; hastIndex++)
				{
					// Row in range?
					List<Lanvemex.Components.Data.Span<int>> needleRanges;
					if (range.TryGetValue(hastIndex, out needleRanges))
					{
						var dropAreaRow = hastIndex;
						var rangeStartIndex = columnStartStop[dropAreaRow].Start;
						var rangeLen = columnStartStop[dropAreaRow].Count;

						int srcSpaceStart;
						int dstSpaceStart;
						int spaceLen;
						if (direction == StateDirection.LeftParallel)
						{
							srcSpaceStart = 0;
							dstSpaceStart = rangeLen;
							// The columns left of the span move right by rangeLen onto the removed
							// span, and columns 0 to rangeLen - 1 are cleared. For example, with
							// start 3 and length 2, columns 0 to 2 move to 2 to 4 and columns 0
							// and 1 are cleared.
							spaceLen = rangeStartIndex;
						}
						else
						{
							// Columns right of the removed span move left onto its start, then the
							// last rangeLen columns of the width nrOfNeedles are cleared.
							srcSpaceStart = rangeStartIndex + rangeLen;
							dstSpaceStart = rangeStartIndex;
							spaceLen = nrOfNeedles - srcSpaceStart;
						}

						// Change Pattern.
						this.rows[dropAreaRow].MoveNeedles(srcSpaceStart, dstSpaceStart, spaceLen);

						if (direction == StateDirection.LeftParallel)
						{
							this.filRowDataInternal(0, 0, rangeLen, false, needlePattern, this.rows[dropAreaRow], false);
						}
						else
						{
							this.filRowDataInternal(
								nrOfNeedles - rangeLen,
								nrOfNeedles - rangeLen,
								rangeLen,
								false,
								needlePattern,
								this.rows[dropAreaRow],
								false);
						}
					}
				}
				changed = true;
			}
			else if (direction == StateDirection.Right || direction == StateDirection.RightParallel)
			{
				var column = (int)boundingRectangle.Left;
				// Right is exclusive, so this visits every column of the rectangle; columns
				// without a span in rowStartStop are skipped.
				while (column < (int)boundingRectangle.Right)
				{
					Lanvemex.Components.Data.Span<int> rowStartStopToUse;
					if (!rowStartStop.TryGetValue(column, out rowStartStopToUse))
					{
						column++;
						continue;
					}

					var rangeStartIndex = rowStartStopToUse.Start;
					var rangeLen = rowStartStopToUse.Count;

					if (direction == StateDirection.Right)
					{
						// Rows below the column's span move up by rangeLen, and the last rangeLen
						// rows are cleared. With start 2, length 3 and 10 rows, rows 5 to 9 are
						// copied to rows 2 to 6 and rows 7 to 9 are cleared. The loop goes upward,
						// so each source row is read before it is overwritten.
						var tgtRow = rangeStartIndex + rangeLen;

						while (tgtRow < this.NrOfRows)
						{
							var nextNeedle = this.rows[tgtRow - rangeLen];
							var curNeedle = this.rows[tgtRow];

							this.filRowDataInternal(column, column, 1, true, curNeedle, nextNeedle, false);

							tgtRow++;
						}
						for (var clearRow = this.NrOfRows - 1; clearRow >= this.NrOfRows - rangeLen; clearRow--)
						{
							var curNeedle = this.rows[clearRow];

							this.filRowDataInternal(column, column, 1, true, needlePattern, curNeedle, false);
						}
					}
					else
					{
						// RightParallel mirrors this: rows above the span move down by rangeLen,
						// and the top rangeLen rows are cleared. The loop runs from the highest
						// row downward, so no source row is overwritten before it is copied.
						for (var tgtRow = rangeStartIndex - 1; tgtRow >= 0; tgtRow--)
						{
							var nextNeedle = this.rows[tgtRow + rangeLen];
							var curNeedle = this.rows[tgtRow];

							this.filRowDataInternal(column, column, 1, true, curNeedle, nextNeedle, false);
						}
						for (var tgtRow = 0; tgtRow < rangeLen; tgtRow++)
						{
							var curNeedle = this.rows[tgtRow];

							this.filRowDataInternal(column, column, 1, true, needlePattern, curNeedle, false);
						}
					}
					column++;
				}
				changed = true;
			}

			// The item is added only if the transaction is still open.
			if (transaction != null)
			{
				if (transaction.IsOpened && partTaskItemDataObject != null)
				{
					transaction.Add(partTaskItemDataObject);
				}
			}
			return changed;
		}

		public bool RemoveRangeOnSelection(StateDirection direction)
		{
			// The selected spans are collected in the same row-keyed form that RemoveRange
			// expects.
			var range = this.CollectSelectedSpans();
			return RemoveRange(direction, range);
		}

		public void RemoveNeedles(IEnumerable<IColumnData> deleteNeedles)
		{
			var deleteCols = deleteNeedles.ToList();
			// Column positions are computed before any column is removed, because each removal
			// shifts the indexes that follow it.
			var indexes = deleteCols.Select(this.IndexOfColumn).ToList();

			var transaction = TransactionManager.Instance.Current;
			ITaskItemDataObject partTaskItemDataObject = null;
			// An undo item is recorded only when IsUndoAbility is set and a transaction is open.
			if (this.IsUndoAbility)
			{
				if (transaction != null)
				{
					if (transaction.IsOpened)
					{
						partTaskItemDataObject = transaction.CreateDataObjectElement(this);
						partTaskItemDataObject.Type = Lanvemex.Components.Data.TransactionModification.Removed;
						partTaskItemDataObject.Parameters.Add(SubNodeKind.DropNeedle);
						partTaskItemDataObject.Parameters.Add(indexes);
						partTaskItemDataObject.Parameters.Add(deleteCols);
						partTaskItemDataObject.Parameters.Add(true);

						// This needs at least one index. The snapshot runs from the lowest to the
						// highest index inclusive, gaps included; indexes 2 and 5 give a length of 4.
						var fromIndex = indexes.Min();
						var len = indexes.Max() - fromIndex + 1;

						// The snapshot is taken before the columns are removed, so it holds their
						// cell data.
						var needlesData = this.ZA(fromIndex, len, false);
						partTaskItemDataObject.Parameters.Add(needlesData);
					}
				}
			}
			foreach (var col in deleteCols)
			{
				var res = this.columns.Remove((ColumnData)col);
			}
			// nrOfNeedles shrinks by the number of columns removed, and the row data is trimmed to match
			// below.
			this.nrOfNeedles = this.nrOfNeedles - deleteCols.Count();

			// The default needle row is resized to the new width, so later fills from it match the
			// trimmed rows.
			this.defaultNeedleData.Initialize(this.nrOfNeedles);

			foreach (var row in this.rows)
			{
				row.DeleteNeedles(indexes, false);
			}

			// Renumbering starts at the first index in the order given. The integer overload
			// passes the columns highest first, so there this is the highest removed index.
			this.RenumberRows(indexes.ElementAt(0));

			if (partTaskItemDataObject != null)
			{
				transaction.Add(partTaskItemDataObject);
			}

			this.SetModified();
			this.OnCollectionChanged();
		}

		/// <summary>
		/// Indexes are sorted, and the columns are gathered from highest to lowest before any
		/// removal. Each index must address an existing column.
		/// </summary>
		public void RemoveNeedles(IEnumerable<int> indexes, bool considerRacking = false)
		{
			var remIndices = indexes.ToList();
			remIndices.Sort();

			var remColumns = new List<IColumnData>();
			for (var counter = remIndices.Count - 1; counter >= 0; counter--)
			{
				remColumns.Add(this.columns[remIndices[counter]]);
			}

			this.RemoveNeedles(remColumns);

			this.SetModified();
		}

		public bool RemoveRow(IRowData rowData)
		{
			// A negative index means the row was not found, and the method returns false without
			// changing anything.
			var rdind = this.FindIndexOfRow(rowData);

			if (rdind >= 0)
			{
				this.RemoveRows(rdind, 1);

				this.SetModified();

				return true;
			}

			return false;
		}

		public virtual void RemoveRows(int rowIndex, int count)
		{
			// Only indexes from rowIndex to rowIndex + count - 1 that exist are collected. A
			// negative rowIndex collects nothing, and a count that reaches past the end is cut off
			// at the last row.
			var rows = new List<IRowData>();
			for (var counter = 0; counter < count; counter++)
			{
				if (rowIndex >= 0)
				{
					if (rowIndex + counter < this.rows.Count)
					{
						rows.Add(this.rows[rowIndex + counter]);
					}
				}
			}

			this.RemoveRows(rows);

			this.SetModified();
		}

		public virtual void RemoveRows(IEnumerable<IRowData> deleteRows)
		{
			if (deleteRows == null)
			{
				return;
			}

			var rows = deleteRows.ToList();

			// Indexes are taken while all rows are still present. The region walk below depends on
			// these pre-removal positions.
			var rowsIndexes = rows.Select(d => this.FindIndexOfRow(d)).ToList();

			// An empty list returns here without recording a transaction item or raising change
			// notifications.
			if (rowsIndexes.Count() == 0)
			{
				return;
			}

			var removedRegions = new List<IRegionDataBase>();
			var transaction = TransactionManager.Instance.Current;
			ITaskItemDataObject partTaskItemDataObject = null;
			if (transaction != null)
			{
				if (transaction.IsOpened)
				{
					partTaskItemDataObject = transaction.CreateDataObjectElement(this);
					partTaskItemDataObject.Type = Lanvemex.Components.Data.TransactionModification.Removed;
					partTaskItemDataObject.Parameters.Add(SubNodeKind.RemoveRows);
					partTaskItemDataObject.Parameters.Add(rowsIndexes);
					partTaskItemDataObject.Parameters.Add(rows);
				}
			}

			// Regions refer to their bounds by row id. A deleted row strictly inside a region
			// leaves it unchanged. Only a deleted start or end row needs its id moved to the
			// nearest surviving row, or the region is dropped.
			foreach (var row in rowsIndexes)
			{
				var r = this.GetRegionByRowIndex(row);
				if (r != null)
				{
					var startRow = this.FindIndexOfRow(this.GetRowByUid(r.AssociatedStartRowId));
					var endRow = this.FindIndexOfRow(this.GetRowByUid(r.AssociatedEndRowId));

					if (startRow == row && endRow == row)
					{
						removedRegions.Add(r);
						this.lstRegionData.Remove(r);
						this.stateDataChangedMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
					}
					else if (startRow == row)
					{
						// Walks forward past rows that are also being deleted. For a region on
						// rows 3 to 6 with rows 3 and 4 deleted, the start moves to row 5. If rows
						// 3 to 6 are all deleted, the walk reaches end row 6 and the region is
						// dropped.
						var nextRowIndex = startRow + 1;
						while (this.Rows.Count() > nextRowIndex)
						{
							if (rowsIndexes.Contains(nextRowIndex))
							{
								// Is this the last row of a region and both to be deleted?
								if (endRow == nextRowIndex)
								{
									removedRegions.Add(r);
									this.lstRegionData.Remove(r);
									this.stateDataChangedMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
									break;
								}
								else
								{
									nextRowIndex = nextRowIndex + 1;
									continue;
								}
							}
							else
							{
								r.AssociatedStartRowId = this.GetRowByIndex(nextRowIndex).RowId;
								this.stateDataChangedMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
								break;
							}
						}
					}
					else if (endRow == row)
					{
						// Same walk backward for a deleted end row. The end moves to the nearest
						// earlier surviving row, or the region is dropped if its start row is
						// reached and also deleted.
						var prevRowIndex = row - 1;
						while (prevRowIndex >= 0)
						{
							if (rowsIndexes.Contains(prevRowIndex))
							{
								// Is this the first row of a region and both to be deleted?
								if (startRow == prevRowIndex)
								{
									removedRegions.Add(r);
									this.lstRegionData.Remove(r);
									this.stateDataChangedMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
									break;
								}
								prevRowIndex = prevRowIndex - 1;
								continue;
							}
							else
							{
								r.AssociatedEndRowId = this.GetRowByIndex(prevRowIndex).RowId;
								this.stateDataChangedMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
								break;
							}
						}
					}
				}
			}

			foreach (var rowckd in rows.ToList())
			{
				var res = this.rows.Remove((RowData)rowckd);
				// The row is also dropped from mapControlValue2Row, keyed by its RowId.
				var resvis = this.mapControlValue2Row.Remove(rowckd.RowId);
			}

			// The start index is clamped to the new row count. For example, deleting rows 9 then 8
			// out of 10 starts renumbering at 8, not at 9.
			var minRow = Math.Min(rowsIndexes.ElementAt(0), this.rows.Count);
			this.UpdateVisualRowNumbers(minRow);

			if (removedRegions.Any())
			{
				// Stored region row indexes are refreshed only if a region was dropped.
				this.UpdateRegionRowIndexesAndRowRegionIndexes();
			}

			if (transaction != null)
			{
				if (transaction.IsOpened)
				{
					// The item is added only in Hand or Search mode, together with the dropped
					// regions and the list of all regions that remain. In other modes the item
					// created above is not added.
					if (this.PatternMode == PatternMode.Hand || this.PatternMode == PatternMode.Search)
					{
						var removedRegionsToUnsecond = this.lstRegionData.Select(r => r as IRegionDataBase).ToList();

						if (partTaskItemDataObject != null)
						{
							partTaskItemDataObject.Parameters.Add(removedRegions);
							partTaskItemDataObject.Parameters.Add(removedRegionsToUnsecond);
							transaction.Add(partTaskItemDataObject);
						}
					}
				}
			}

			this.OnCollectionChanged();
			this.SetModified();
		}

		public virtual void RemoveRows(IEnumerable<int> indexes)
		{
			// Indexes are sorted, and the rows are gathered from highest to lowest. Each index
			// must address an existing row.
			var remIndices = indexes.ToList();
			remIndices.Sort();

			var remRows = new List<IRowData>();
			for (var counter = remIndices.Count - 1; counter >= 0; counter--)
			{
				remRows.Add(this.rows[remIndices[counter]]);
			}

			this.RemoveRows(remRows);

			this.SetModified();
		}

		/// <summary>
		/// area maps a row index to its column spans. On null or empty input, the outputs are an
		/// empty Rect and empty dictionaries, and the method returns false. The mins start at 4096,
		/// so larger coordinates are not expected.
		/// </summary>
		public bool GetBoundariesOfArea(Dictionary<int, List<Lanvemex.Components.Data.Span<int>>> area, out Rect boundingRect, out Dictionary<int, Lanvemex.Components.Data.Span<int>> widthOfRows, out Dictionary<int, Lanvemex.Components.Data.Span<int>> heightOfColumns)
		{
			var minRow = 4096;
			var maxRow = 0;
			var minCol = 4096;
			var maxCol = 0;

			heightOfColumns = new Dictionary<int, Lanvemex.Components.Data.Span<int>>();
			widthOfRows = new Dictionary<int, Lanvemex.Components.Data.Span<int>>();

			if (area == null || area.Count == 0)
			{
				boundingRect = new Rect();
				return false;
			}

			foreach (var row in area.Keys)
			{
				minRow = Math.Min(row, minRow);
				maxRow = Math.Max(row, maxRow);

				var minInThisRow = 4096;
				var maxInThisRow = 0;

				foreach (var area1inRow in area[row])
				{
					minCol = Math.Min(area1inRow.Start, minCol);
					maxCol = Math.Max((area1inRow.Start + area1inRow.Count) - 1, maxCol);

					minInThisRow = Math.Min(area1inRow.Start, minInThisRow);
					maxInThisRow = Math.Max((area1inRow.Start + area1inRow.Count) - 1, maxInThisRow);

					for (var col = area1inRow.Start; col < area1inRow.Start + area1inRow.Count; col++)
					{
						if (!heightOfColumns.ContainsKey(col))
						{
							heightOfColumns.Add(col, new Lanvemex.Components.Data.Span<int>(row, 1));
						}
						else
						{
							var min = Math.Min(heightOfColumns[col].Start, row);
							var max = Math.Max((heightOfColumns[col].Count + heightOfColumns[col].Start) - 1, row);
							// The column's row span grows to cover the lowest and highest rows
							// seen so far, including gaps.
							heightOfColumns[col] = new Lanvemex.Components.Data.Span<int>(min, max - min + 1);
						}
					}
				}
				if (!widthOfRows.ContainsKey(row))
				{
					widthOfRows.Add(row, new Lanvemex.Components.Data.Span<int>(minInThisRow, maxInThisRow - minInThisRow + 1));
				}
			}

			// Right and Bottom are exclusive. Row 2 with span {3,2} and row 4 with span {1,1} give
			// a rectangle from (1,2) to (5,5), row spans {3,2} and {1,1}, and column spans
			// 1→{4,1}, 3→{2,1} and 4→{2,1}.
			boundingRect = new Rect(new Point(minCol, minRow), new Point(maxCol + 1, maxRow + 1));

			return true;
		}

		/// <summary>
		/// Copies columns columnIndex to columnIndex + count - 1 of every row into a new pattern
		/// element that is count wide and NrOfRows tall. RemoveNeedles uses this copy as its undo
		/// snapshot.
		/// </summary>
		public IPatternElementData ZA(
			int columnIndex,
			int count,
			bool considerRacking)
		{
			var needlesData = new Lanvemex.Vision.Data.PatternData.PatternElement();
			needlesData.CreatePatternElement(count, this.NrOfRows);

			int counter;
			for (counter = 0; counter < this.NrOfRows; counter++)
			{
				var row = this.rows[counter];
				var needlRef = needlesData.StateData.GetRowByIndex(counter) as RowData;
				row.CopyNeedleRangeTo(columnIndex, count, considerRacking, ref needlRef);
			}

			return needlesData;
		}

		/// <summary>
		/// Pastes every column of needleData into each row, starting at target column rowIndex. The
		/// row counts must match, and source rows that are null are skipped.
		/// </summary>
		public void ZA(IPatternElementData needleData, int rowIndex, bool considerRacking)
		{
			var countColumns = needleData.StateData.NrOfNeedles;
			if (needleData.StateData.NrOfRows != this.NrOfRows)
			{
				throw new Exception("Need to clear exactly all the needles from the start until the point where another data begins.");
			}

			for (var row = 0; row < this.NrOfRows; row++)
			{
				// Is there anything to paste into this row?
				var needlDataInRow = needleData.StateData.GetRowByIndex(row) as RowData;

				if (needlDataInRow == null)
				{
					continue;
				}
				var needlThisRow = this.rows[row];

				this.filRowDataInternal(0, rowIndex, countColumns, considerRacking, needlDataInRow, needlThisRow, false);
			}
		}
	}
}
