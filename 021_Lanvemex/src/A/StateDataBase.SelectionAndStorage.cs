/*
 * Clears, snapshots and restores the row and column selection of the state data, copies needle
 * values and table entries between data sets, and writes the whole state to XML.
 * ResetSelectionData runs ResetRow over every row: a selected row has its control and needle data
 * cleared or reset, while other rows are reset only in the cells their selection marks and in the
 * columns set to empty when all match. SaveSelection and RestoreSelection form a pair, and the
 * stream one returns is the input of the other. Rows are matched back by key and columns by
 * zero-based index. SaveTemporary and LoadTemporary put Save's output in a file under the working
 * directory and read it back through Load.
 */
namespace A {
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Extensions;

internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
{
	private void ResetRow(IRowData rowData)
	{
		// A selected row is reset as a whole and the method returns, so the per-cell steps below
		// apply only to rows that are not selected.
		if (rowData.IsSelected)
		{
			foreach (ControlDataKind id in rowData.UsedControlData)
			{
				// These three control kinds survive the reset in every branch of this method.
				if (id == ControlDataKind.ErrorNavigation || id == ControlDataKind.SequenceNavigation || id == ControlDataKind.ColorIndexFilterState)
				{
					continue;
				}
				rowData.Set(id, null);
			}
			foreach (NeedleDataKind id in Enum.GetValues(typeof(NeedleDataKind)).Cast<NeedleDataKind>())
			{
				// Colors and format attributes whose table default is set are rewritten entry by
				// entry instead of being dropped: colors become ColorFactory.NewColor and actions
				// become NeedleActionId.None. When the default is unset, these kinds fall to the
				// last branch and are set to null if used. A kind whose data is not writeable in
				// the expected shape is skipped untouched.
				if (id == NeedleDataKind.ForegroundColor && defaultNeedleData.ForegroundColor.Key != 0)
				{
					if (!(rowData.GetOrDefault(id).GetWriteable() is INeedleDataColorIndexRw requestColorIndex))
					{
						continue;
					}
					for (int i = 0; i < requestColorIndex.Length; i++)
					{
						requestColorIndex[i] = ColorFactory.NewColor;
					}
					rowData.Set(id, requestColorIndex);
				}
				else if (id == NeedleDataKind.BackgroundColor && defaultNeedleData.BackgroundColor.Key != 0)
				{
					if (!(rowData.GetOrDefault(id).GetWriteable() is INeedleDataColorIndexRw requestColorIndex))
					{
						continue;
					}
					for (int i = 0; i < requestColorIndex.Length; i++)
					{
						requestColorIndex[i] = ColorFactory.NewColor;
					}
					rowData.Set(id, requestColorIndex);
				}
				else if (id == NeedleDataKind.FormatAttribute && defaultNeedleData.Attribute != FormatAttributeKind.Default)
				{
					if (!(rowData.GetOrDefault(id).GetWriteable() is INeedleDataNeedleActionRw needleActionId))
					{
						continue;
					}
					for (int i = 0; i < needleActionId.Length; i++)
					{
						needleActionId[i] = NeedleActionId.None;
					}
					rowData.Set(id, needleActionId);
				}
				else if (id == NeedleDataKind.FormatAttributeEx && defaultNeedleData.AttributeEx != FormatAttributeExKind.None)
				{
					if (!(rowData.GetOrDefault(id).GetWriteable() is INeedleDataNeedleActionRw needleActionId))
					{
						continue;
					}
					for (int i = 0; i < needleActionId.Length; i++)
					{
						needleActionId[i] = NeedleActionId.None;
					}
					rowData.Set(id, needleActionId);
				}
				else if (rowData.UsedNeedleData.Contains(id))
				{
					rowData.Set(id, null);
				}
			}
			return;
		}
		// The cell-level reset runs only when the row uses TrimData. It touches each column index
		// whose selection entry is SelectionKind.Selection, and it skips the Selection and Checked
		// kinds so the selection itself survives.
		if (rowData.UsedNeedleData.Contains(NeedleDataKind.TrimData))
		{
			INeedleDataSelection selection = rowData.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
			foreach (NeedleDataKind kind in Enum.GetValues(typeof(NeedleDataKind)).Cast<NeedleDataKind>())
			{
				if (kind == NeedleDataKind.Selection || kind == NeedleDataKind.Checked)
				{
					continue;
				}
				if (kind == NeedleDataKind.FormatAttribute || kind == NeedleDataKind.FormatAttributeEx)
				{
					if (!(rowData.GetOrDefault(kind).GetWriteable() is INeedleDataNeedleActionRw needleActionId))
					{
						continue;
					}
					// The loop is bounded by the selection length, and it writes into the action
					// data at the same index.
					for (int i = 0; i < selection.Length; i++)
					{
						if (selection.GetAt(i) == SelectionKind.Selection)
						{
							needleActionId[i] = NeedleActionId.None;
						}
					}
					rowData.Set(kind, needleActionId);
				}
				else if (kind == NeedleDataKind.ForegroundColor || kind == NeedleDataKind.BackgroundColor)
				{
					if (!(rowData.GetOrDefault(kind).GetWriteable() is INeedleDataColorIndexRw requestColorIndex))
					{
						continue;
					}
					for (int i = 0; i < selection.Length; i++)
					{
						if (selection.GetAt(i) == SelectionKind.Selection)
						{
							requestColorIndex[i] = ColorFactory.NewColor;
						}
					}
					rowData.Set(kind, requestColorIndex);
				}
				else if (rowData.UsedNeedleData.Contains(kind))
				{
					INeedleDataBaseRw values = rowData.GetOrDefault(kind).GetWriteable();
					for (int i = 0; i < selection.Length; i++)
					{
						if (selection.GetAt(i) == SelectionKind.Selection)
						{
							values.SetEmptyAt(i);
						}
					}
					rowData.Set(kind, values);
				}
			}
		}
		// Selected control data is made visible again rather than cleared, except for the three
		// kinds that are always kept.
		HashSet<ControlDataKind> selectedControlKinds = rowData.GetSelectedControlData(SelectionKind.Selection);
		if (selectedControlKinds.Any())
		{
			foreach (ControlDataKind item in selectedControlKinds)
			{
				if (item == ControlDataKind.ErrorNavigation || item == ControlDataKind.SequenceNavigation || item == ControlDataKind.ColorIndexFilterState)
				{
					continue;
				}
				IControlDataBaseRw controlDataBase = rowData.GetOrDefault(item) as IControlDataBaseRw;
				if (controlDataBase != null)
				{
					controlDataBase.ShouldShow = true;
					rowData.Set(item, controlDataBase);
				}
			}
		}
		List<int> columnIndexes = new List<int>();
		// Columns whose track condition is EmptyWhenAllMatch lose their control data apart from
		// SequenceNavigation. Their row numbers, which start at 1, become zero-based indexes: for
		// example, number 3 gives index 2.
		foreach (IColumnData column in Columns.Where((IColumnData c) => c.Get<ITrackSpecColumnData>(ControlDataKind.TrackSpecColumn).TrackConditionKind == TrackConditionKind.EmptyWhenAllMatch))
		{
			foreach (ControlDataKind id in column.UsedControlData)
			{
				if (id != ControlDataKind.SequenceNavigation)
				{
					column.Set(id, null);
				}
			}
			columnIndexes.Add(column.Get<IControlDataRowNumber>(ControlDataKind.RowNumber).Number - 1);
		}
		// With no such column, nothing more in the row needs resetting.
		if (columnIndexes.Count <= 0)
		{
			return;
		}
		// The same per-kind rules as the selection pass are used here, applied in this row to the
		// collected column indexes instead of the selected ones.
		foreach (NeedleDataKind kind in Enum.GetValues(typeof(NeedleDataKind)).Cast<NeedleDataKind>())
		{
			if (kind == NeedleDataKind.Selection || kind == NeedleDataKind.Checked)
			{
				continue;
			}
			if (kind == NeedleDataKind.FormatAttribute || kind == NeedleDataKind.FormatAttributeEx)
			{
				if (!(rowData.GetOrDefault(kind).GetWriteable() is INeedleDataNeedleActionRw needleActionId))
				{
					continue;
				}
				foreach (int index in columnIndexes)
				{
					needleActionId[index] = NeedleActionId.None;
				}
				rowData.Set(kind, needleActionId);
				continue;
			}
			if (kind == NeedleDataKind.ForegroundColor || kind == NeedleDataKind.BackgroundColor)
			{
				if (!(rowData.GetOrDefault(kind).GetWriteable() is INeedleDataColorIndexRw requestColorIndex))
				{
					continue;
				}
				foreach (int index in columnIndexes)
				{
					requestColorIndex[index] = ColorFactory.NewColor;
				}
				rowData.Set(kind, requestColorIndex);
				continue;
			}
			if (rowData.UsedNeedleData.Contains(kind))
			{
				INeedleDataBaseRw values = rowData.GetOrDefault(kind).GetWriteable();
				if (values != null)
				{
					foreach (int index in columnIndexes)
					{
						values.SetEmptyAt(index);
					}
					rowData.Set(kind, values);
				}
			}
		}
	}

	/// <summary>
	/// Resets every row in the rows field in order; ResetRow decides what each row loses.
	/// </summary>
	public void ResetSelectionData()
	{
		foreach (IRowData item in rows)
		{
			ResetRow(item);
		}
	}

	/// <summary>
	/// Builds an XML snapshot with one element per row, holding its key, its IsSelected flag and
	/// optionally one selection value per column, followed by one element per column holding its
	/// index and IsSelected flag.
	/// </summary>
	public Stream SaveSelection()
	{
		XElement xElement = new XElement(JCY.J(HUJ.J(218215)));
		foreach (RowData item in rows)
		{
			XElement xElement2 = new XElement(JCY.J(HUJ.J(218234)));
			xElement2.SetAttributeValue(JCY.J(HUJ.J(218241)), item.RowId.Key);
			xElement2.SetAttributeValue(JCY.J(HUJ.J(218258)), item.IsSelected);
			// Per-column selection attributes are written only when the row's selection differs
			// from its default, and RestoreSelection treats their absence as None in every column.
			if (!item.IsDefault(NeedleDataKind.Selection))
			{
				INeedleDataSelectionRw selection = item.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
				for (int i = 0; i < selection.Length; i++)
				{
					// The attribute name is built from a fixed prefix and the column index i, so
					// each column gets an attribute of its own.
					XAttribute xAttribute = new XAttribute(JCY.J(DOJ.J(HUJ.J(218283), i)), selection[i]);
					xElement2.Add(xAttribute);
				}
			}
			xElement.Add(xElement2);
		}
		foreach (ColumnData error in columns)
		{
			XElement xElement3 = new XElement(JCY.J(HUJ.J(218304)));
			// Columns are stored by zero-based index, that is ColumnNumber less one, which is the
			// rule GetErrorByRowIndex uses to find them again.
			xElement3.SetAttributeValue(JCY.J(HUJ.J(218317)), error.ColumnNumber - 1);
			xElement3.SetAttributeValue(JCY.J(HUJ.J(218340)), error.IsSelected);
			xElement.Add(xElement3);
		}
		new BOV().Execute();
		MemoryStream memoryStream = new MemoryStream();
		// After Save the stream position is at its end, which is why RestoreSelection seeks back
		// to the start before reading.
		xElement.Save(memoryStream, SaveOptions.None);
		return memoryStream;
	}

	public void RestoreSelection(Stream stream)
	{
		stream.Seek(0L, SeekOrigin.Begin);
		foreach (XElement item in XElement.Load(stream).Elements())
		{
			if (item.Name == JCY.J(HUJ.J(218234)))
			{
				// Rows are found by key, and a key with no matching row is skipped.
				// Convert.ToInt32 throws if the attribute text is not a number.
				IRowData r = GetRowByUid((Key32)Convert.ToInt32(item.Attribute(JCY.J(HUJ.J(218241))).Value));
				if (r != null)
				{
					XAttribute xAttribute = item.Attribute(JCY.J(HUJ.J(218258)));
					// When this attribute is missing, IsSelected is left as it is.
					if (xAttribute != null)
					{
						r.IsSelected = Convert.ToBoolean(xAttribute.Value);
					}
					INeedleDataSelectionRw selection = r.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection).GetWriteable();
					if (item.Attributes(JCY.J(HUJ.J(218371))).Any())
					{
						// Reads one attribute per current column. A value that Enum.TryParse
						// cannot parse leaves result at default(SelectionKind).
						for (int i = 0; i < columns.Count; i++)
						{
							SelectionKind result;
							Enum.TryParse<SelectionKind>(item.Attribute(JCY.J(DOJ.J(HUJ.J(218283), i))).Value, out result);
							selection[i] = result;
						}
						r.Set(NeedleDataKind.Selection, selection);
					}
					else
					{
						// Without per-column attributes, the row's selection is cleared to None in
						// every column.
						for (int j = 0; j < columns.Count; j++)
						{
							selection[j] = SelectionKind.None;
						}
						r.Set(NeedleDataKind.Selection, selection);
					}
				}
			}
			else
			{
				// Elements with any name other than the row or column names written by
				// SaveSelection are ignored.
				if (!(item.Name == JCY.J(HUJ.J(218304))))
				{
					continue;
				}
				XAttribute xAttribute2 = item.Attribute(JCY.J(HUJ.J(218317)));
				XAttribute xAttribute3 = item.Attribute(JCY.J(HUJ.J(218340)));
				GetErrorByRowIndex(Convert.ToInt32(xAttribute2.Value)).IsSelected = Convert.ToBoolean(xAttribute3.Value);
			}
		}
	}

	/// <summary>
	/// The column whose 0-based index (its number less one) is given, as SaveSelection writes it;
	/// null where there is none.
	/// </summary>
	private ColumnData GetErrorByRowIndex(int index)
	{
		return columns.FirstOrDefault((ColumnData column) => column.ColumnNumber - 1 == index);
	}

	/// <summary>
	/// Returns the values in the inclusive range first to last, keeping only the positions marked
	/// Selection; the others stay default(T). For example, first 2 and last 4 give an array of
	/// length 3, and index 3 lands in slot 1.
	/// </summary>
	private static T[] GetSelectedValues<T>(INeedleDataSelection selection, NeedleData<T> values, int first, int last) where T : struct
	{
		T[] array = new T[last - first + 1];
		for (int i = first; i <= last; i++)
		{
			if (selection.GetAt(i) == SelectionKind.Selection)
			{
				array[i - first] = values[i];
			}
		}
		return array;
	}

	private static void CopyValues<T>(NeedleData<T> source, INeedleDataBaseRw<T> target, int sourceIndex, int targetIndex, int count) where T : struct
	{
		// Example: with a target of length 10 and a reserve of 5, targetIndex 8 and count 4 end at
		// 12, which is past the length but within 15, so nothing is thrown.
		int reserve = ((NeedleData<T>)target).Reserve;
		// Throws only when the write end exceeds both the current count and count plus the
		// reserve.
		if (target.Length + reserve < targetIndex + count && target.Length < targetIndex + count)
		{
			throw new ArgumentOutOfRangeException(HUJ.J(218394));
		}
		if (source.Length < count)
		{
			throw new ArgumentOutOfRangeException(HUJ.J(218439));
		}
		// Source index sourceIndex+i is copied to target index targetIndex+i, one entry at a time.
		for (int i = 0; i < count; i++)
		{
			T value = source.GetAt(i + sourceIndex);
			target[i + targetIndex] = value;
		}
	}

	private void CopyTableEntries(TableKind kind, Key16[] keys, IPatternElementData element)
	{
		// Returns at once for no keys or a single zero key. For example, [0] returns here, while
		// [0, 7] goes on and the zero is skipped in the loop.
		if (keys.Length <= 1 && (keys.Length != 1 || keys[0].Key == 0))
		{
			return;
		}
		ITableData sourceData = FindTableData(kind);
		ITable targetTable = element.Tables.TableOf<ITable>(kind);
		Key16[] array = keys;
		for (int i = 0; i < array.Length; i++)
		{
			Key16 key = array[i];
			// An entry is copied only if its key is nonzero, absent from the element's table and
			// present in the source table, so entries the element already has are not replaced.
			if (key.Key != 0 && !targetTable.ContainsKey(key) && sourceData.TableOf<ITable>(kind).ContainsKey(key))
			{
				targetTable.Set(sourceData.TableOf<ITable>(kind).GetCopy(key));
			}
		}
	}

	private void CopyTableEntry(TableKind kind, Key16 key, IPatternElementData element)
	{
		// This single-key form does nothing for a zero key, and leaves an entry the element
		// already holds as it is.
		if (key.Key != 0)
		{
			ITableData sourceData = FindTableData();
			ITable targetTable = element.Tables.TableOf<ITable>(kind);
			if (!targetTable.ContainsKey(key))
			{
				targetTable.Set(sourceData.TableOf<ITable>(kind).GetCopy(key));
			}
		}
	}

	private void CopyTableRefEntries(TableKind kind, Key16[] keys, IPatternElementData element)
	{
		// Uses the same early return and copy rules as CopyTableEntries, but for reference tables,
		// adding the LanvemexClone result of each source entry.
		if (keys.Length <= 1 && (keys.Length != 1 || keys[0].Key == 0))
		{
			return;
		}
		ITableData sourceData = FindTableData(kind);
		ITableRefBase targetTable = element.Tables.TableOfRef<ITableRefBase>(kind);
		Key16[] array = keys;
		for (int i = 0; i < array.Length; i++)
		{
			Key16 key = array[i];
			if (key.Key != 0 && !targetTable.ContainsKey(key) && sourceData.TableOfRef<ITableRefBase>(kind).ContainsKey(key))
			{
				targetTable.Add(sourceData.TableOfRef<ITableRefBase>(kind)[key].LanvemexClone());
			}
		}
	}

	private void CopyTableRefEntry(TableKind kind, Key16 key, IPatternElementData element)
	{
		// This single-key reference form copies only a nonzero key that is present in the source
		// and not yet in the element.
		if (key.Key != 0)
		{
			ITableData sourceData = FindTableData();
			ITableRefBase targetTable = element.Tables.TableOfRef<ITableRefBase>(kind);
			if (!targetTable.ContainsKey(key) && sourceData.TableOfRef<ITableRefBase>(kind).ContainsKey(key))
			{
				targetTable.Add(sourceData.TableOfRef<ITableRefBase>(kind)[key].LanvemexClone());
			}
		}
	}

	public virtual void SaveTemporary(IStorageSchema schema, string workingDirectory)
	{
		XDocument xDocument = new XDocument(new XDeclaration(HUJ.J(99198), HUJ.J(99205), HUJ.J(99216)));
		xDocument.Add(new object[0]);
		// Save returns null for an empty grid, and XContainer.Add ignores null, so the document
		// then gets no root element.
		xDocument.Add(Save(schema, new XElement(JCY.J(HUJ.J(218484)))));
		// The file name is fixed, so each call replaces the previous file in that directory.
		xDocument.Save(Path.Combine(workingDirectory, CalculatedDataFilename));
	}

	public virtual bool LoadTemporary(string workingDirectory)
	{
		// A missing file means there is no saved state and gives false; otherwise the result is
		// whatever Load reports for the root element.
		if (!File.Exists(Path.Combine(workingDirectory, CalculatedDataFilename)))
		{
			return false;
		}
		return Load(XDocument.Load(Path.Combine(workingDirectory, CalculatedDataFilename)).Root);
	}

	public virtual XElement Save(IStorageSchema schema, XElement targetNode)
	{
		int data = schema.GetVersion(StorageComponent.State);
		XElement xElement = targetNode;
		// An empty grid writes nothing and yields null rather than the target node.
		if (columns.Count == 0 || rows.Count == 0)
		{
			return null;
		}
		// Only schema version 4 writes content; for any other version the target node comes back
		// as it was passed.
		if (data == 4)
		{
			// Three attributes record the version, column count and row count. Child elements
			// follow in a fixed order: metadata, each comment, default control data, default
			// needle data, rows, columns, then regions.
			xElement.SetAttributeValue(JCY.J(Dimension.v.ToString()), data.ToString());
			xElement.SetAttributeValue(JCY.J(Dimension.w.ToString()), columns.Count.ToString());
			xElement.SetAttributeValue(JCY.J(Dimension.h.ToString()), rows.Count.ToString());
			xElement.Add(metaData.Save(schema, new XElement(JCY.J(XKD.n0.ToString()))));
			foreach (ICommentData comment in this.comment)
			{
				xElement.Add(comment.Save(schema, new XElement(JCY.J(XKD.n1.ToString()))));
			}
			xElement.Add(defaultControlData.Save(schema, new XElement(JCY.J(XKD.n2.ToString()))));
			xElement.Add(defaultNeedleData.Save(schema, new XElement(JCY.J(XKD.n3.ToString()))));
			foreach (RowData item in rows)
			{
				xElement.Add(item.Save(schema, new XElement(JCY.J(XKD.n4.ToString()))));
			}
			foreach (ColumnData error in columns)
			{
				xElement.Add(error.Save(schema, new XElement(JCY.J(XKD.n5.ToString()))));
			}
			foreach (IRegionDataBase region in lstRegionData)
			{
				xElement.Add(region.Save(schema, new XElement(JCY.J(XKD.n6.ToString()))));
			}
		}
		return xElement;
	}
}
}
