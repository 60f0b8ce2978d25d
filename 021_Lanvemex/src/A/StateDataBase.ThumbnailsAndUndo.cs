/*
 * Renders the pattern's front colour indexes into small Bgra32 bitmaps, either for the whole
 * pattern or for one region, and reverses recorded edits when an undo step reaches this state.
 * Thumbnails sample the row and needle grids at fixed fractional steps and look up each colour key
 * in the colour table. The region variant can limit output to needles covered by the region's
 * floating forms. The undo handler picks a branch by the type of object the task item refers to
 * (state, row, column or default control data) and by the modification kind, and reads its payload
 * from the Parameters array by position. Pending change flags build up in stateDataChangedMessage
 * until UpdateTransactionClient publishes and replaces it, or ResetChanges discards it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace A
{
    using Lanvemex.Components.Data;
	internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
	{
		/// <summary>
		/// Builds, for each row in rows, the runs of consecutive Selected needles as (start, length)
		/// spans, keyed by the row key from YA. Rows without any selected needle get no entry, so
		/// an empty result means nothing is selected.
		/// </summary>
		private Dictionary<int, List<Span<int>>> CollectSelectedSpans()
		{
			Dictionary<int, List<Span<int>>> result = new Dictionary<int, List<Span<int>>>();
			// Each row's selection data is read for nrOfNeedles positions, and runs are collected
			// row by row.
			using (List<RowData>.Enumerator enumerator = this.rows.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					RowData needleData = enumerator.Current;
					int rowKey = needleData.RowIndex;
					NeedleData<SelectionKind> selection = (NeedleData<SelectionKind>)needleData.GetOrDefault(NeedleDataKind.Selection);
					// inSpan starts from needle 0, so a run that begins at needle 0 is counted
					// from i = 0 with spanStart 0. Trace for needles selected, selected, not,
					// selected: the length grows to 2, needle 2 closes span (0, 2), needle 3 opens
					// (3, 1), and the check after the loop stores it.
					bool inSpan = selection[0] == SelectionKind.Selection;
					int spanStart = 0;
					int spanLength = 0;
					for (int i = 0; i < this.nrOfNeedles; i++)
					{
						if (inSpan)
						{
							if (SelectionKind.Selection != selection[i])
							{
								if (!result.ContainsKey(rowKey))
								{
									result[rowKey] = new List<Span<int>>
									{
										new Span<int>(spanStart, spanLength)
									};
								}
								else
								{
									result[rowKey].Add(new Span<int>(spanStart, spanLength));
								}
								// Resetting only the length is enough, because spanStart is
								// overwritten when the next run opens.
								spanLength = 0;
							}
							else
							{
								spanLength++;
							}
						}
						else if (SelectionKind.Selection == selection[i])
						{
							spanStart = i;
							spanLength++;
						}
						inSpan = (SelectionKind.Selection == selection[i]);
					}
					// Stores a run that reaches the last needle, which the loop itself never
					// closes.
					if (inSpan)
					{
						if (!result.ContainsKey(rowKey))
						{
							result[rowKey] = new List<Span<int>>
							{
								new Span<int>(spanStart, spanLength)
							};
						}
						else
						{
							result[rowKey].Add(new Span<int>(spanStart, spanLength));
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null when the colour table is missing or has at most one entry. Output pixel (j,
		/// i) samples needle (int)(j * columnStep) of row (int)(i * rowStep). For example, 200 rows
		/// in a 50-pixel-high image give rowStep 4, so pixel row 10 reads row 40.
		/// </summary>
		public unsafe BitmapSource CreateColorThumbnail(Dimension<int> thumbnailDimension)
		{
			WriteableBitmap bitmap = new WriteableBitmap(thumbnailDimension.Width, thumbnailDimension.Height, 96.0, 96.0, PixelFormats.Bgra32, null);
			// The steps are fractional, so when the image is larger than the grid, several pixels
			// sample the same row or needle.
			double rowStep = (double)this.NrOfRows / thumbnailDimension.Height;
			double columnStep = (double)this.nrOfNeedles / thumbnailDimension.Width;
			ITableColor tableColor = this.FindTableData().TableOf<ITableColor>(TableKind.Color);
			if (tableColor == null || tableColor.Count <= 1)
			{
				return null;
			}
			// Rows is materialised once so that sampling can index rows directly.
			IRowData[] rows = this.Rows.ToArray<IRowData>();
			// The back buffer may only be written between Lock and Unlock, and AddDirtyRect before
			// Unlock makes WPF redraw the written area.
			bitmap.Lock();
			IntPtr intPtr = bitmap.BackBuffer;
			// Rows are walked from the last sampled row down to the first while the buffer pointer
			// moves forward. The first buffer line therefore holds the highest row index, and row
			// 0 ends up at the bottom of the image.
			for (int i = thumbnailDimension.Height - 1; i >= 0; i--)
			{
				INeedleDataColorIndexFront colorIndex = rows[(int)(i * rowStep)].GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
				for (int j = 0; j < thumbnailDimension.Width; j++)
				{
					Key16 key = colorIndex.GetAt((int)(j * columnStep));
					// Key 0 is remapped to ColorKeyDefinitions.None before the table lookup.
					if (key.Key == 0)
					{
						key = ColorKeyDefinitions.None;
					}
					DataColor dataColor = tableColor[key].ItemColor;
					// Packs A, R, G and B from the high byte to the low byte. Written as a
					// little-endian int, this gives the B, G, R, A byte order that Bgra32 expects.
					int pixel = dataColor.Alpha;
					pixel = (pixel << 8 | dataColor.Red);
					pixel = (pixel << 8 | dataColor.Green);
					pixel = (pixel << 8 | dataColor.Blue);
					*(int*)(void*)intPtr = pixel;
					// Moves on by one 4-byte pixel, and pixels are written back to back across
					// lines.
					intPtr += 4;
				}
			}
			bitmap.AddDirtyRect(new Int32Rect(0, 0, thumbnailDimension.Width, thumbnailDimension.Height));
			bitmap.Unlock();
			return bitmap;
		}

		/// <summary>
		/// If either boundary row id no longer resolves, the new bitmap is returned unwritten.
		/// endRowIndex is one past the last row, so rows 10 to 19 drawn 5 pixels high give rowStep
		/// (20 - 10) / 5 = 2 and sample rows 10, 12, 14, 16 and 18.
		/// </summary>
		public unsafe BitmapSource CreateColorThumbnail(IRegionDataBase region, Dimension<int> thumbnailDimension)
		{
			WriteableBitmap bitmap = new WriteableBitmap(thumbnailDimension.Width, thumbnailDimension.Height, 96.0, 96.0, PixelFormats.Bgra32, null);
			IRowData firstRow = this.GetRowByUid(region.AssociatedStartRowId);
			IRowData lastRow = this.GetRowByUid(region.AssociatedEndRowId);
			if (firstRow == null || lastRow == null)
			{
				return bitmap;
			}
			int firstRowIndex = firstRow.RowIndex;
			int endRowIndex = lastRow.RowIndex + 1;
			double rowStep = (double)(endRowIndex - firstRowIndex) / thumbnailDimension.Height;
			double columnStep = (double)this.nrOfNeedles / thumbnailDimension.Width;
			ITableColor tableColor = this.FindTableData().TableOf<ITableColor>(TableKind.Color);
			IRowData[] rows = this.Rows.ToArray<IRowData>();
			// Both maps stay null unless the region is a design region with at least one form. A
			// null coveredPixels later means every pixel is drawn from the pattern colours.
			Dictionary<int, bool[]> coveredPixels = null;
			Dictionary<int, DataColor[]> formColors = null;
			IDesignRegionData designRegionData = region as IDesignRegionData;
			// Only design regions carry floating forms. Once a region has forms, only needles
			// covered by a form are drawn; all other pixels get the empty (transparent) colour.
			if (designRegionData != null)
			{
				foreach (IFloatingFormItem formItem in designRegionData.FloatingShapeItems)
				{
					IRowData[] formRows = formItem.Form.StateData.Rows.ToArray<IRowData>();
					if (coveredPixels == null)
					{
						coveredPixels = new Dictionary<int, bool[]>();
						// Allocated once, for rows firstRowIndex through endRowIndex inclusive,
						// with one flag per needle. The map is shared by all forms, so later forms
						// add to the coverage of earlier ones.
						for (int i = firstRowIndex; i <= endRowIndex; i++)
						{
							coveredPixels[i] = new bool[this.nrOfNeedles];
						}
					}
					if (formColors == null)
					{
						formColors = new Dictionary<int, DataColor[]>();
						for (int j = firstRowIndex; j <= endRowIndex; j++)
						{
							formColors[j] = new DataColor[this.nrOfNeedles];
						}
					}
					for (int k = 0; k < formRows.Length; k++)
					{
						// Form row k lands on pattern row k plus the anchor row, and form rows
						// outside the allocated range are skipped.
						int targetRow = k + formItem.RowIndexOfAnchor;
						if (coveredPixels.ContainsKey(targetRow))
						{
							NeedleActionId[] needleActions;
							needleActions = formRows[k].GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).ToArray();
							Key16[] colorKeys;
							colorKeys = formRows[k].GetOrDefault<INeedleDataColorIndex>(NeedleDataKind.ColorIndexesFront).ToArray();
							bool[] covered = coveredPixels[k + formItem.RowIndexOfAnchor];
							DataColor[] colors = formColors[k + formItem.RowIndexOfAnchor];
							// Form action index 1 is placed at the anchor column. The walk stops
							// at whichever runs out first, the form's actions or the pattern's
							// needles.
							int actionIndex = 1;
							int column = formItem.ColumnIndexOfAnchor;
							while (actionIndex < needleActions.Length && column < covered.Length)
							{
								// Empty needle actions leave the pixel uncovered, so those
								// positions show the empty colour.
								if (column >= 1 && needleActions[actionIndex] != NeedleActionId.None)
								{
									covered[column] = true;
									// A zero colour key marks the needle as covered but leaves its
									// form colour unset, so the pattern colour shows there.
									if (colorKeys[actionIndex].Key != 0)
									{
										ITableItemColor itemColor = tableColor[colorKeys[actionIndex]];
										colors[column] = itemColor.ItemColor;
									}
								}
								actionIndex++;
								column++;
							}
						}
					}
				}
			}
			bitmap.Lock();
			IntPtr intPtr = bitmap.BackBuffer;
			for (int l = thumbnailDimension.Height - 1; l >= 0; l--)
			{
				// Uses the same bottom-up sampling as the whole-pattern thumbnail, offset by
				// firstRowIndex.
				INeedleDataColorIndexFront colorIndex = rows[firstRowIndex + (int)(l * rowStep)].GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront);
				for (int m = 0; m < thumbnailDimension.Width; m++)
				{
					ITableItemColor cellColor = tableColor[colorIndex.GetAt((int)(m * columnStep))];
					// A key with no table entry falls back to the empty colour instead of failing.
					DataColor color = (cellColor != null) ? cellColor.ItemColor : DataColor.Empty;
					int sourceRow = firstRowIndex + (int)(l * rowStep);
					int sourceColumn = (int)(m * columnStep);
					if (coveredPixels != null)
					{
						// Any pixel not covered by a form is forced to the empty colour; a covered pixel with a
						// form colour takes that colour over the pattern colour.
						if (!coveredPixels[sourceRow][sourceColumn])
						{
							color = DataColor.Empty;
						}
						else if (null != formColors[firstRowIndex + (int)(l * rowStep)][(int)(m * columnStep)])
						{
							color = formColors[firstRowIndex + (int)(l * rowStep)][(int)(m * columnStep)];
						}
					}
					// Uses the same ARGB packing as the whole-pattern thumbnail.
					int pixel = color.Alpha;
					pixel = (pixel << 8 | color.Red);
					pixel = (pixel << 8 | color.Green);
					pixel = (pixel << 8 | color.Blue);
					*(int*)(void*)intPtr = pixel;
					intPtr += 4;
				}
			}
			bitmap.AddDirtyRect(new Int32Rect(0, 0, thumbnailDimension.Width, thumbnailDimension.Height));
			bitmap.Unlock();
			return bitmap;
		}

		/// <summary>
		/// Does nothing while no change kind is flagged. Otherwise FP runs, the message is
		/// published only when the aggregator has handlers, and a fresh empty message replaces it
		/// so flags from this batch are not reported again.
		/// </summary>
		public virtual void UpdateTransactionClient()
		{
			if (this.stateDataChangedMessage.Kind != StateDataChangedMessage.ChangeKind.None)
			{
				this.FP();
				if (EventAggregator.HasHandlers)
				{
					EventAggregator.Publish<StateDataChangedMessage>(this.stateDataChangedMessage, false);
				}
				this.stateDataChangedMessage = new StateDataChangedMessage(this);
			}
		}

		/// <summary>
		/// Drops the accumulated flags without publishing them.
		/// </summary>
		public void ResetChanges()
		{
			this.stateDataChangedMessage = new StateDataChangedMessage(this);
		}

		/// <summary>
		/// A reference kept across UpdateTransactionClient or ResetChanges still points to the old
		/// message, because both replace it.
		/// </summary>
		public StateDataChangedMessage PendingChanges
		{
			get
			{
				return this.stateDataChangedMessage;
			}
		}

		/// <summary>
		/// Reverses one recorded task item. The payload layout read through NI depends on the kind
		/// and on whether the source is the state, a row, a column or a control object. The row
		/// lookup mapControlValue2Row is rebuilt at the end in every case.
		/// </summary>
		public virtual void HandleUndoOperation(ITaskItemDataBase taskItemBase)
		{
			// Task items of any other type skip straight to the rebuild of mapControlValue2Row at
			// the end.
			ITaskItemDataObject taskItemDataObject = taskItemBase as ITaskItemDataObject;
			if (taskItemDataObject != null)
			{
				StateDataBase stateData = taskItemDataObject.Reference as StateDataBase;
				if (stateData != null)
				{
					switch (taskItemDataObject.Type)
					{
					// An Added entry is undone by dropping the last region or the last row, so it
					// assumes the addition was an append.
					case TransactionModification.Added:
						switch (((SubNodeKind)taskItemDataObject.Parameters[0]))
						{
						case SubNodeKind.Regions:
							stateData.RemoveRegionAt(stateData.Regions.Count<IRegionDataBase>() - 1);
							break;
						case SubNodeKind.Rows:
							this.rows.RemoveAt(this.rows.Count - 1);
							break;
						}
						break;
					case TransactionModification.Inserted:
						switch (((SubNodeKind)taskItemDataObject.Parameters[0]))
						{
						case SubNodeKind.Regions:
						{
							// Parameters[1] holds the index the region was inserted at.
							int idx = ((int)taskItemDataObject.Parameters[1]);
							stateData.RemoveRegionAt(idx);
							break;
						}
						case SubNodeKind.Rows:
						{
							int rowIndex = ((int)taskItemDataObject.Parameters[1]);
							int rowCount = ((int)taskItemDataObject.Parameters[2]);
							bool afterRow = ((bool)taskItemDataObject.Parameters[3]);
							// An insertion after rowIndex started one row later. Removing at the
							// same index rowCount times works because each removal shifts the next
							// inserted row into that slot. For example, three rows inserted after
							// row 5 are removed at index 6 three times.
							rowIndex += (afterRow ? 1 : 0);
							for (int i = rowCount; i > 0; i--)
							{
								this.rows.RemoveAt(rowIndex);
							}
							this.UpdateVisualRowNumbers(rowIndex);
							break;
						}
						case SubNodeKind.Columns:
						{
							int columnIndex = ((int)taskItemDataObject.Parameters[1]);
							int columnCount = ((int)taskItemDataObject.Parameters[2]);
							bool afterColumn = ((bool)taskItemDataObject.Parameters[3]);
							bool columnFlag = ((bool)taskItemDataObject.Parameters[4]);
							if (afterColumn)
							{
								columnIndex++;
							}
							for (int j = columnCount; j > 0; j--)
							{
								this.columns.RemoveAt(columnIndex);
							}
							// The needle count and default needle data shrink by the removed
							// column count before every row deletes the same needles.
							this.nrOfNeedles -= columnCount;
							this.defaultNeedleData.Initialize(this.nrOfNeedles);
							using (List<RowData>.Enumerator enumerator = this.rows.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									RowData row = enumerator.Current;
									row.DeleteNeedles(columnIndex, columnCount, columnFlag);
								}
							}
							this.RenumberRows(columnIndex);
							break;
						}
						case SubNodeKind.Range:
						{
							StateDirection stateDirection = (StateDirection)taskItemDataObject.Parameters[1];
							Dictionary<int, List<Span<int>>> dictionary = (Dictionary<int, List<Span<int>>>)taskItemDataObject.Parameters[2];
							Rect destinationRectangle;
							Dictionary<int, Span<int>> src;
							Dictionary<int, Span<int>> dst;
							// GetBoundariesOfArea supplies the area's bounding rectangle, per-row
							// source and destination spans, and a flag that is passed on as dirty
							// to the fill calls. Only rows from the rectangle's top to its bottom
							// that appear in the recorded selection are restored, and only for
							// left or right moves.
							bool dirty = this.GetBoundariesOfArea(dictionary, out destinationRectangle, out src, out dst);
							int start = (int)destinationRectangle.Top;
							int end = (int)destinationRectangle.Bottom;
							if (stateDirection == StateDirection.Left || stateDirection == StateDirection.Right)
							{
								ushort shift = (ushort)taskItemDataObject.Parameters[3];
								// limit is a fresh row with default needle data, built once and
								// reused for every row's fill.
								RowData limit = new RowData(this);
								limit.CreateDefaultNeedleData();
								for (int k = start; k <= end; k++)
								{
									List<Span<int>> spans;
									if (dictionary.TryGetValue(k, out spans))
									{
										int count = src[k].Count;
										int offset = src[k].Start;
										int resetStart;
										int resetCount;
										int remainingCount;
										// Right move with source start 4, count 3 and 20 needles:
										// offset 7, resetStart 10, resetCount 7, remainingCount
										// 10, and since 10 > 7 the fill covers 3 needles from 17.
										// Left move with start 4, count 3 and shift 2: offset 3,
										// arguments (0, 3, 3), and the fill covers 3 needles from
										// 0.
										if (stateDirection != StateDirection.Left)
										{
											offset += count;
											resetStart = offset + count;
											resetCount = offset;
											remainingCount = this.nrOfNeedles - resetStart;
										}
										else
										{
											offset += shift - count;
											resetStart = 0;
											resetCount = count;
											remainingCount = offset;
										}
										this.rows[k].MoveNeedles(resetStart, resetCount, remainingCount);
										if (resetStart > resetCount)
										{
											int count2 = resetStart - resetCount;
											int vouchStart = resetCount + remainingCount;
											this.filRowDataInternal(vouchStart, vouchStart, count2, dirty, limit, this.rows[k], (stateDirection == StateDirection.Right) ? true : false);
										}
										else
										{
											int vouchStart2 = resetStart;
											int vouchCount = resetCount - resetStart;
											this.filRowDataInternal(vouchStart2, vouchStart2, vouchCount, dirty, limit, this.rows[k], (stateDirection == StateDirection.Left) ? true : false);
										}
									}
								}
							}
							break;
						}
						}
						break;
					case TransactionModification.Removed:
						switch (((SubNodeKind)taskItemDataObject.Parameters[0]))
						{
						case SubNodeKind.Rows:
						{
							// Saved rows go back in list order, so each recorded index applies to
							// the row list as it stands after the earlier inserts.
							List<int> rowIndexes = (List<int>)taskItemDataObject.Parameters[1];
							List<IRowData> rData = (List<IRowData>)taskItemDataObject.Parameters[2];
							List<IRegionDataBase> list = (List<IRegionDataBase>)taskItemDataObject.Parameters[3];
							for (int l = 0; l < rowIndexes.Count; l++)
							{
								this.rows.Insert(rowIndexes[l], (RowData)rData[l]);
							}
							if (list.Any<IRegionDataBase>())
							{
								// Regions are reinserted in reverse recorded order at Count minus
								// their old Index, clamped to at least 1 so slot 0 is never taken.
								// For example, with 5 regions a region whose Index was 5 goes to
								// slot 1.
								list.Reverse();
								foreach (IRegionDataBase removedRegion in list)
								{
									int regionIdx = this.lstRegionData.Count - removedRegion.Index;
									regionIdx = Math.Max(regionIdx, 1);
									this.lstRegionData.Insert(regionIdx, removedRegion);
								}
								// The region list has changed, so the state is marked modified and
								// RegionChanged is flagged for the next publish.
								this.UpdateRegionRowIndexesAndRowRegionIndexes();
								this.SetModified();
								StateDataChangedMessage changes = this.PendingChanges;
								changes.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
							}
							// Visual row numbers are refreshed from the first restored index
							// onward.
							this.UpdateVisualRowNumbers(rowIndexes[0]);
							break;
						}
						case SubNodeKind.Columns:
						{
							List<int> columnIndexes = (List<int>)taskItemDataObject.Parameters[1];
							List<IColumnData> columns = (List<IColumnData>)taskItemDataObject.Parameters[2];
							bool afterColumnId = (bool)taskItemDataObject.Parameters[3];
							IPatternElementData pEData = (IPatternElementData)taskItemDataObject.Parameters[4];
							// The needle count and default needle data grow first. Then the saved
							// columns go back in list order, and every row receives empty needles
							// at the recorded indexes.
							this.nrOfNeedles += columns.Count;
							this.defaultNeedleData.Initialize(this.nrOfNeedles);
							for (int i2 = 0; i2 < columnIndexes.Count; i2++)
							{
								this.columns.Insert(columnIndexes[i2], (ColumnData)columns[i2]);
							}
							int columnId = columnIndexes[0];
							using (List<RowData>.Enumerator enumerator = this.rows.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									RowData row = enumerator.Current;
									row.InsertEmptyNeedles(columnIndexes, afterColumnId);
								}
							}
							bool isFfhEditor = this.rackingMode == RackingMode.ffheditor;
							// revertFront is true when afterColumnId matches whether the racking
							// mode is ffheditor, so both true or both false. For example, an
							// after-column insertion outside ffheditor gives false.
							bool revertFront = afterColumnId == isFfhEditor;
							this.ZA(pEData, columnId, revertFront);
							this.RenumberRows(columnId);
							break;
						}
						}
						break;
					case TransactionModification.RegionPositionChanged:
					{
						StateDataBase.AGD regionFilter = new StateDataBase.AGD();
						regionFilter.regionId = (Guid)taskItemDataObject.Parameters[1];
						IRegionDataBase regionDataBase = this.lstRegionData.FirstOrDefault(new Func<IRegionDataBase, bool>(regionFilter.J));
						// Parameters[0] selects what is restored. Regions moves the region back to
						// the index in Parameters[2] and re-sorts, Rows restores its start row id,
						// and Columns restores its end row id. RegionChanged is flagged even when
						// no region with the recorded id is found.
						SubNodeKind changedKind = ((SubNodeKind)taskItemDataObject.Parameters[0]);
						if (regionDataBase != null)
						{
							if (changedKind != SubNodeKind.Regions)
							{
								if (changedKind != SubNodeKind.Rows)
								{
									if (changedKind == SubNodeKind.Columns)
									{
										regionDataBase.AssociatedEndRowId = (Key32)taskItemDataObject.Parameters[2];
									}
								}
								else
								{
									regionDataBase.AssociatedStartRowId = (Key32)taskItemDataObject.Parameters[2];
								}
							}
							else
							{
								int regionIndex = ((int)taskItemDataObject.Parameters[2]);
								this.MoveRegion(regionDataBase, regionIndex);
								this.SortRegions();
							}
						}
						StateDataChangedMessage regionChanges = this.PendingChanges;
						regionChanges.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
						break;
					}
					case TransactionModification.RegionIdChanged:
					{
						StateDataBase.VGD regionIdFilter = new StateDataBase.VGD();
						// The region is found by the id it was given, then set back to its
						// previous id.
						Guid previousRegionId = (Guid)taskItemDataObject.Parameters[0];
						regionIdFilter.newRegionId = (Guid)taskItemDataObject.Parameters[1];
						IRegionDataBase regionDataBase2 = this.lstRegionData.FirstOrDefault(new Func<IRegionDataBase, bool>(regionIdFilter.J));
						if (regionDataBase2 != null)
						{
							regionDataBase2.Id = previousRegionId;
						}
						StateDataChangedMessage idChanges = this.PendingChanges;
						idChanges.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
						break;
					}
					}
					// Runs after every state-level undo, including modification kinds that no case
					// handles.
					this.OnCollectionChanged();
				}
				RowData rowSource = taskItemDataObject.Reference as RowData;
				// Row-level undos apply only while the row still belongs to this state.
				if (rowSource != null && this.rows.Contains(rowSource))
				{
					switch (taskItemDataObject.Type)
					{
					case TransactionModification.Changed:
						// Parameters[0] decides whether the saved payload is needle data or
						// control data, and that value is set back onto the row.
						if (taskItemDataObject.Parameters[0] is NeedleDataKind)
						{
							VisionApp.UserLibraries.NeedleDataBase stateDataBase = (VisionApp.UserLibraries.NeedleDataBase)taskItemDataObject.Parameters[1];
							NeedleDataKind needleDataKind = (NeedleDataKind)taskItemDataObject.Parameters[0];
							rowSource.Set(needleDataKind, stateDataBase);
						}
						else
						{
							rowSource.Set((ControlDataKind)taskItemDataObject.Parameters[0], (IControlDataBaseRw)taskItemDataObject.Parameters[1]);
						}
						break;
					case TransactionModification.Removed:
						if (taskItemDataObject.Parameters[0] is ControlDataKind)
						{
							rowSource.Set((ControlDataKind)taskItemDataObject.Parameters[0], (IControlDataBaseRw)taskItemDataObject.Parameters[1]);
						}
						break;
					// Selection undo makes the inverse call: an undone Select deselects, and an
					// undone Deselect selects.
					case TransactionModification.Select:
						if (taskItemDataObject.Parameters[0] is ControlDataKind)
						{
							rowSource.DeselectCd((ControlDataKind)taskItemDataObject.Parameters[0], SelectionKind.Selection);
						}
						break;
					case TransactionModification.Deselect:
						if (taskItemDataObject.Parameters[0] is ControlDataKind)
						{
							rowSource.SelectCd((ControlDataKind)taskItemDataObject.Parameters[0], SelectionKind.Selection);
						}
						break;
					}
				}
				ColumnData columnSource = taskItemDataObject.Reference as ColumnData;
				if (columnSource != null && this.columns.Contains(columnSource))
				{
					// Column undos mirror the row ones for control data, but a Changed entry
					// always treats the payload as control data.
					TransactionModification columnModification = taskItemDataObject.Type;
					if (columnModification == TransactionModification.Changed)
					{
						columnSource.Set((ControlDataKind)taskItemDataObject.Parameters[0], (IControlDataBaseRw)taskItemDataObject.Parameters[1]);
					}
					else if (columnModification == TransactionModification.Removed)
					{
						if (taskItemDataObject.Parameters[0] is ControlDataKind)
						{
							columnSource.Set((ControlDataKind)taskItemDataObject.Parameters[0], (IControlDataBaseRw)taskItemDataObject.Parameters[1]);
						}
					}
				}
				IDefaultControlDataOfState controlSource = taskItemDataObject.Reference as IDefaultControlDataOfState;
				if (controlSource != null)
				{
					TransactionModification controlModification = taskItemDataObject.Type;
					// Default control data is restored only for Changed entries that carry a
					// control kind and a non-null saved value.
					if (controlModification == TransactionModification.Changed && taskItemDataObject.Parameters[0] is ControlDataKind && taskItemDataObject.Parameters[1] != null)
					{
						this.DefaultControlData.Set((IControlDataBaseRw)taskItemDataObject.Parameters[1]);
					}
				}
			}
			// Rebuilt after every call, keyed by RowId. ToDictionary throws ArgumentException if
			// two rows share a RowId.
			this.mapControlValue2Row = this.rows.ToDictionary((RowData rd) => rd.RowId);
		}
	}
}
