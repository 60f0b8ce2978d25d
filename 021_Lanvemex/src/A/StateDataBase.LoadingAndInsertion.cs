/*
 * Reads version-2 state data from an XML element, and grows a state by needles, by rows and by
 * shifted ranges. Load sizes the state first. It then reads rows, needles, extensions, metadata
 * and regions in parallel tasks and waits for all of them. After that it rebuilds the row-key map,
 * a default region, the next row key and the region indexes. Each insertion method records its
 * arguments in the current transaction when one is open, and changes columns, rows and
 * mapControlValue2Row together so the key map keeps matching the row list. InsertRange builds on
 * InsertNeedles and InsertRows: it first adds the needles or rows a shift needs, then moves the
 * selected cells and fills the vacated ones from a blank row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.Xml.Linq;

using System.Threading.Tasks;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Vision;
using Lanvemex.Vision.Data.Types.Control;
using static Lanvemex.Components.Data.PatternData.FileReport;

using Key32 = Lanvemex.Components.Data.Key32;
using Lanvemex.Components.AR.Pattern.State;

namespace A
{
    using Lanvemex.Components.Data;
    internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        #region Methoden

        /// <summary>
        /// Returns true only when the version is 2, width and height both parse as non-zero, and
        /// every child loader reports success. isLoading is set on entry. It is cleared on the
        /// success path and on the unsupported-version path; the other false returns leave it set.
        /// </summary>
        public virtual bool Load(XElement node)
        {
            isLoading = true;

            // A null version means no readable version was found; this method reports nothing
            // further for it and returns false.
            var version = node.ReadVersion(Dimension.v);
            if (version == null)
            {
                return false;
            }

            // Only version 2 has a case; any other number leaves the switch and is reported below
            // as an incompatible format version.
            switch (version)
            {
                // Version 2
                case 2:
                    {
                        // Zero stands for "not given". A w or h attribute that is absent, or that
                        // parses as 0, makes the load fail below without an error report.
                        var width = 0;
                        var height = 0;

                        foreach (var item in node.Attributes())
                        {
                            // Attribute names are matched case-insensitively against Dimension. A name
                            // that parses but is neither v, w nor h falls through to the
                            // unknown-content warning. A name that does not parse at all is
                            // skipped without a warning.
                            if (Enum.TryParse<Dimension>(item.Name.LocalName, true, out var attribute))
                            {
                                switch (attribute)
                                {
                                    case Dimension.v:
                                        continue;
                                    case Dimension.w:
                                        // int.TryParse leaves width at 0 on failure, but the
                                        // method returns at once, so that value is not used.
                                        if (!int.TryParse(item.Value, out width))
                                        {
                                            node.ReportError(A.j.kvv.N(32119), ErrorType.InvalidFileData);
                                            return false;
                                        }
                                        continue;
                                    case Dimension.h:
                                        if (!int.TryParse(item.Value, out height))
                                        {
                                            node.ReportError(A.j.kvv.N(32122), ErrorType.InvalidFileData);
                                            return false;
                                        }
                                        continue;
                                }

                                node
                                  .ReportWarning(A.j.kvv.CA(item.Name.LocalName, ':'), WarningType.UnknownContent);
                            }
                        }

                        // Only zero is rejected here; a negative width or height that parsed
                        // reaches CreateStateData as it is.
                        if (width == 0)
                        {
                            return false;
                        }
                        if (height == 0)
                        {
                            return false;
                        }

                        // The size must be applied before the children are read, because the row
                        // and needle loaders index into rows and columns by position. Those collections
                        // must already hold width and height entries.
                        this.CreateStateData(width, height);

                        // Regions from an earlier load are dropped. The list then holds only the
                        // regions read below, or the default one added after the children.
                        lstRegionData.Clear();

                        // Row, needle, extension, metadata and region children are loaded on pool
                        // threads, and their tasks are collected here. Color table and comment
                        // children are loaded inline on this thread.
                        var loadTasks = new List<Task<bool>>();

                        // These counters follow document order: the k-th n4 child fills rows[k]
                        // and the k-th n5 child fills columns[k]. The file is therefore expected
                        // to hold no more n4 children than rows has entries, and no more n5
                        // children than columns has.
                        var rowIndex = 0;
                        var needleIndex = 0;

                        foreach (var subnode in node.Elements())
                        {
                            if (Enum.TryParse<XKD>(subnode.Name.LocalName, true, out var element))
                            {
                                switch (element)
                                {
                                    case XKD.n4:
                                        {
                                            //Rows lesen
                                            Func<XElement, bool> loadRow = rows[rowIndex++].Load;
                                            // The row is picked and rowIndex advanced on this
                                            // thread, before the task starts, so each task gets
                                            // its own fixed target. The lambda captures only
                                            // loadRow and subnode, both scoped to this iteration.
                                            loadTasks.Add(Task.Factory.StartNew(() => { return loadRow(subnode); }));
                                            break;
                                        }
                                    case XKD.n5:
                                        {
                                            //Needles lesen
                                            Func<XElement, bool> loadNeedle = columns[needleIndex++].Load;
                                            // Same pattern as rows: the column is chosen and
                                            // needleIndex advanced before the task is queued.
                                            loadTasks.Add(Task.Factory.StartNew(() => { return loadNeedle(subnode); }));
                                            break;
                                        }
                                    case XKD.n2:
                                        {
                                            //NcExtension lesen
                                            Func<XElement, bool> loadExtension = defaultControlData.Load;
                                            // Every n2 child is loaded into the one
                                            // defaultControlData object, and every n0 child into
                                            // the one metaData object.
                                            loadTasks.Add(Task.Factory.StartNew(() => { return loadExtension(subnode); }));
                                            break;
                                        }
                                    // The color table loads synchronously. On failure it returns
                                    // false at once, without waiting for tasks already started for
                                    // earlier children.
                                    case XKD.n3:
                                        {
                                            //ColorTable lesen
                                            if (!defaultNeedleData.Load(subnode))
                                            {
                                                return false;
                                            }
                                            break;
                                        }
                                    // Each comment child becomes a new CommentData appended to
                                    // comment; that list is not cleared at the start of Load, so
                                    // entries already in it stay.
                                    case XKD.n1:
                                        {
                                            //Comment lesen
                                            var comment = new CommentData();
                                            if (!comment.Load(subnode))
                                            {
                                                return false;
                                            }
                                            this.comment.Add(comment);
                                            break;
                                        }
                                    case XKD.n0:
                                        {
                                            //PremiumColorList lesen
                                            Func<XElement, bool> loadColors = metaData.Load;
                                            loadTasks.Add(Task.Factory.StartNew(() => { return loadColors(subnode); }));
                                            break;
                                        }
                                    case XKD.n6:
                                        {
                                            // Design state data gets design regions (WMD); every
                                            // other kind gets element regions (KnittingElementRegionData). The region is
                                            // added to lstRegionData on this thread, before its task fills
                                            // it.
                                            if (this is IDesignStateData)
                                            {
                                                //NeedleChanged lesen
                                                var designRegion = new WMD((RegionsMainData)this);
                                                lstRegionData.Add(designRegion);

                                                Func<XElement, bool> loadRegion = designRegion.Load;
                                                loadTasks.Add(Task.Factory.StartNew(() => { return loadRegion(subnode); }));
                                            }
                                            else
                                            {
                                                //NeedleChanged lesen
                                                var elementRegion = new KnittingElementRegionData(this);
                                                lstRegionData.Add(elementRegion);

                                                Func<XElement, bool> loadRegion = elementRegion.Load;
                                                loadTasks.Add(Task.Factory.StartNew(() => { return loadRegion(subnode); }));
                                            }
                                            break;
                                        }
                                }
                            }
                        }

                        // WaitAll blocks until every task has ended. If a loader throws, WaitAll
                        // raises an AggregateException and the result check below is not reached.
                        Task
                          .WaitAll(loadTasks.Cast<Task>().ToArray());

                        // A loader that ran to completion but returned false fails the whole load.
                        // All tasks have finished, so reading Result does not block.
                        if (loadTasks.Any(loadTask => !loadTask.Result))
                        {
                            return false;
                        }

                        // The key map is rebuilt from the loaded rows. ToDictionary throws when
                        // two rows carry the same RowId, so duplicate keys in a file stop the load
                        // here.
                        mapControlValue2Row = rows.ToDictionary
                        (row => row.RowId);

                        {
                            // With no region child in the file, one region from the first to the
                            // last row is added, of the same kind the n6 case would build. A state
                            // that is neither a design nor a knitting element state gets none.
                            // rows[0] requires at least one row.
                            if (lstRegionData.Count == 0)
                            {
                                if (this is IDesignStateData)
                                {
                                    var designRegion = new WMD((RegionsMainData)this);
                                    {
                                        designRegion.SetStartRowId(this.rows[0].RowId);
                                        designRegion.SetEndRowId(this.rows[this.rows.Count - 1].RowId);
                                    }
                                    lstRegionData.Add(designRegion);
                                }
                                else
                                    if (this is IKnittingElementStateData)
                                    {
                                        var elementRegion = new KnittingElementRegionData(this);
                                        {
                                            elementRegion.SetStartRowId(this.rows[0].RowId);
                                            elementRegion.SetEndRowId(this.rows[this.rows.Count - 1].RowId);
                                        }
                                        lstRegionData.Add(elementRegion);
                                    }
                            }
                        }

                        // The next key is one past the largest loaded key; for example, row keys
                        // 3, 7 and 5 give Max 7 and nextRowUid 8.
                        nextRowUid =
                        (
                          from row
                          in rows
                          select row.RowId
                        )
                        .Max();

                        nextRowUid =
                          new Key32(nextRowUid.Key + 1);

                        // Runs after the region list is final, including a default region, so both
                        // index sets are computed from the loaded rows.
                        UpdateRegionRowIndexesAndRowRegionIndexes();

                        this.OnCollectionChanged();
                        {
                            isLoading = false;
                        }
                        return true;
                    }
            }

            // Reached only for a version other than 2.
            node
              .ReportError
              (
                A.j.kvv.NA(113),
                ErrorType.IncompatibleFileFormatVersions
              );

            isLoading = false;
            return false;
        }

        /// <summary>
        /// Takes the visual number of the row at fromRowIndex and hands out consecutive numbers,
        /// one per RowNumberVisual range found from that row on. For each range, every row whose
        /// RowIndex is at or past the range's FromRow gets the current number, so a later range
        /// overwrites the rows after its start. For example, ranges in ascending order starting at
        /// rows 2 and 5, with start number 10, leave rows 2–4 at 10 and rows 5 onward at 11.
        /// </summary>
        public virtual void UpdateVisualRowNumbers(int fromRowIndex)
        {
            var rowNumber = rows[fromRowIndex].GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).Number;

            var startIndex = fromRowIndex;
            // ToList fixes the ranges before the loop, so the RowNumberVisual values written
            // inside it cannot change the sequence being enumerated.
            foreach (var cdRange in this.GetControlDataRanges(ControlDataKind.RowNumberVisual, startIndex, XMS.ZH(this) - 1).ToList())
            {
                foreach (var row in rows.Where(candidate => candidate.RowIndex >= cdRange.FromRow))
                {
                    // The number is set on the value from GetWriteable, and Set then stores that
                    // value back on the row.
                    var visual = row.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();

                    visual.Number = rowNumber;

                    row.Set(ControlDataKind.RowNumberVisual, visual);
                }

                ++rowNumber;
            }
        }

        /// <summary>
        /// Sets CH and renumbers from row index 0 at once; DisableUpdateRowNumbers only clears CH
        /// and renumbers nothing.
        /// </summary>
        public void EnableUpdateRowNumbers()
        {
            CH = true;
            this.UpdateVisualRowNumbers(0);
        }

        public void DisableUpdateRowNumbers()
        {
            CH = false;
        }

        /// <summary>
        /// Appends count needles on the right of every row. The color table and the rows are grown
        /// before nrOfNeedles is raised, so both see the old width as the insert position.
        /// </summary>
        public void AddNeedles(int count)
        {
            // Only an open transaction gets a record. It holds Columns and count, and it is added
            // to the task before anything changes.
            ITransactionTask task =
              TransactionManager.Instance.Current;

            ITaskItemDataObject data = null;

            if (task != null)
            {
                // Transaktionsbehandlung

                if (task.IsOpened)
                {
                    data =
                      task.CreateDataObjectElement(this);

                    data.Type =
                      TransactionModification.Changed;

                    data.Reference = this;
                    data.Parameters.Add(SubNodeKind.Columns);
                    data.Parameters.Add(count);

                    task.Add(data);
                }
            }

            // The color table is told the new width, nrOfNeedles + count, while nrOfNeedles still holds the old
            // width.
            defaultNeedleData.Initialize(nrOfNeedles + count);

            // Unlike InsertNeedles, no ColumnData is added to columns here and RenumberRows is not
            // called; only the color table and the rows grow.
            foreach (var row in rows)
            {
                row.InsertNeedles(nrOfNeedles, count, true, false, false);
            }

            nrOfNeedles += count;

            // AddNeedles marks the state modified but raises no collection change.
            this.SetModified();
        }

        /// <summary>
        /// Appends a row at the end with a fresh key and row number rows.Count + 1, one-based. For
        /// example, with 4 rows it gets number 5.
        /// </summary>
        public virtual IRowData AddRow()
        {
            // The record is created first but added to the task only after the row exists, so it
            // can carry the new row as its last parameter.
            ITransactionTask task =
              TransactionManager.Instance.Current;

            ITaskItemDataObject data = null;

            if (task != null)
            {
                // Transaktionsbehandlung

                if (task.IsOpened)
                {
                    data =
                      task.CreateDataObjectElement(this);

                    data.Type =
                      TransactionModification.Changed;

                    data.Reference = this;
                    data.Parameters.Add(SubNodeKind.Rows);
                    data.Parameters.Add("Edited");
                }
            }

            //Performance Pak.
            RowData row = new RowData(this);

            // The key is drawn once and used both as the row's RowUid and as its key in
            // mapControlValue2Row.
            var rowKey = this.GetNextKey32Value();
            
            row
              .Set(ControlDataKind.RowUid, new ControlDataRowUid(rowKey));
            
            row
              .Set(ControlDataKind.RowNumber, new ControlDataRowNumber(rows.Count + 1));
            
            rows
              .Add(row);
            
            // rows and mapControlValue2Row must stay in step. Every row in the list must also be reachable by its
            // key.
            mapControlValue2Row
              .Add(rowKey, row);

            if (task != null)
            {
                if (task.IsOpened && data != null)
                {
                    data.Parameters.Add(row);
                    task.Add(data);
                }
            }

            this.SetModified();
            OnCollectionChanged();

            return row;
        }

        /// <summary>
        /// The row of a one-based row number, as a Sintral check file numbers its row dialogs:
        /// rows are added at the end until the state holds that many.
        /// </summary>
        public virtual IRowData ConvertToRow(int rowNumber)
        {
            // Adds one row per pass until NrOfRows reaches rowNumber. For example, with 3 rows,
            // rowNumber 5 adds two rows and returns index 4. A rowNumber of 0 or less adds nothing
            // and asks for index -1 or lower.
            while (this.NrOfRows < rowNumber)
            {
                this.AddRow();
            }

            return this.GetRowByIndex(rowNumber - 1);
        }

        /// <summary>
        /// The rows of an imported state come without regions: a state with rows and no region
        /// gets its standard region over all rows, and the last region is stretched to the last
        /// row where rows were added after it.
        /// </summary>
        public virtual void AssureStandardRows()
        {
            if (this.NrOfRows == 0)
            {
                return;
            }

            // Read before the branch, because both paths end the standard region on the current
            // last row.
            Key32 lastRowId = this.GetRowByIndex(this.NrOfRows - 1).RowId;
            if (this.lstRegionData.Count == 0)
            {
                this.AddRegion(this.GetRowByIndex(0).RowId, lastRowId);
            }
            else
            {
                // Only the end of the last region moves; its start and all earlier regions keep
                // their rows. The index update then recomputes region and row indexes.
                this.lstRegionData[this.lstRegionData.Count - 1].AssociatedEndRowId = lastRowId;
                this.UpdateRegionRowIndexesAndRowRegionIndexes();
            }
        }

        /// <summary>
        /// The row is tied to this state but is added neither to rows nor to mapControlValue2Row,
        /// and no key or number is set on it here.
        /// </summary>
        public IRowData CreateUnattachedRow()
        {
            var row = new RowData(this);
            return row;
        }

        /// <summary>
        /// Inserts count new ColumnData entries at startneedle or just after it, grows every row
        /// the same way and renumbers from startneedle. The record gets the call's arguments up
        /// front and the array of new needles at the end.
        /// </summary>
        public void InsertNeedles(int startneedle, int count, bool insertAfter, bool copyNeedleData, bool considerRacking = false)
        {
            ITransactionTask task =
              TransactionManager.Instance.Current;

            ITaskItemDataObject data =
              null;

            if (task != null)
            {
                // Transaktionsbehandlung

                if (task.IsOpened)
                {
                    data =
                      task.CreateDataObjectElement(this);

                    data.Type =
                      TransactionModification.Changed;

                    data.Reference = this;
                    data.Parameters.Add(SubNodeKind.Columns);
                    data.Parameters.Add(startneedle);
                    data.Parameters.Add(count);
                    data.Parameters.Add(insertAfter);
                    data.Parameters.Add(copyNeedleData);
                    data.Parameters.Add(considerRacking);
                }
            }

            // Unlike AddNeedles, nrOfNeedles is raised before the color table is told, so here the table
            // gets the new width.
            nrOfNeedles += count;

            defaultNeedleData.Initialize(nrOfNeedles);

            // Performance Pak.
            var newNeedles = new ColumnData[count];

            for (var i = 0; i < count; i += 1)
            {
                // Nadel erstellen

                var needle = new ColumnData(this);
                // Positions are consecutive from the insert point. With startneedle 4 and count 3,
                // insertAfter gives 5, 6 and 7, and otherwise 4, 5 and 6.
                var needleIndex = i + (insertAfter ? startneedle + 1 : startneedle);

                // Each new column is numbered one-based from its position; position 5 gets number
                // 6.
                needle
                  .Set(ControlDataKind.RowNumber, new ControlDataRowNumber(needleIndex + 1));

                // startneedle is read after earlier inserts. With insertAfter off, later
                // iterations insert before it and push it right, so columns[startneedle] is then a new
                // needle, not the original.
                needle
                  .State = columns[startneedle].State;

                // Nadel an der Stelle "startneedle" einfügen
                // Die bestehenden Nadeln werden verschoben

                columns[startneedle].CopyTo(needle);

                // The insert comes after CopyTo, so in this pass columns[startneedle] is still the
                // column the new one was copied from.
                columns.Insert(needleIndex, needle);

                newNeedles[i] = needle;
            }

            // Rows get the same arguments as this call, so their needle cells line up with the new
            // columns.
            foreach (var row in rows)
            {
                row.InsertNeedles(startneedle, count, insertAfter, copyNeedleData, considerRacking);
            }

            RenumberRows(startneedle);

            if (task != null)
            {
                if (task.IsOpened && data != null)
                {
                    data.Parameters.Add(newNeedles);
                    task.Add(data);
                }
            }

            SetModified();
            OnCollectionChanged();
        }

        public virtual IRowData[] InsertRows(int rowIndex, int count, bool insertAbove, bool copyNeedleData, bool copyControlData)
        {
            // Inserts count rows built from the row at rowIndex and returns them in position
            // order. A region whose edge row is the insert point is extended to the new rows.
            ITransactionTask task =
              TransactionManager.Instance.Current;
            ITaskItemDataObject data =
              null;

            // The same undo ability check guards both recording the operation and adding the record at the
            // end, so one is never done without the other.
            if (this.IsUndoAbility)
            {
                if (task != null)
                {
                    if (task.IsOpened)
                    {
                        data =
                          task.CreateDataObjectElement(this);

                        data.Type =
                          TransactionModification.Changed;

                        data.Reference = this;
                        data.Parameters.Add(SubNodeKind.Rows);
                        data.Parameters.Add(rowIndex);
                        data.Parameters.Add(count);
                        data.Parameters.Add(insertAbove);
                    }
                }
            }

            // FirstBindingRegion, LastBindingRegion
            var region = this.GetRegionByRowIndex(rowIndex);
            var extendsFirstRow = false;
            var extendsLastRow = false;

            // A region stores row keys, not positions, so both ends are mapped to current indexes
            // through their keys. Only an insert at the region's first row without insertAbove, or
            // at its last row with insertAbove, moves an edge.
            if (region != null)
            {
                var firstIndex = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedStartRowId));
                var lastIndex = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedEndRowId));

                extendsFirstRow = firstIndex == rowIndex && !insertAbove;
                extendsLastRow = lastIndex == rowIndex && insertAbove;
            }

            // Performance Pak.
            IRowData[] newRows =
              new IRowData[count];

            for (var i = 0; i < count; i += 1)
            {
                // rows[rowIndex] is read in every pass. With insertAbove it stays the original
                // row. Without it, the first pass inserts at rowIndex, so later passes copy from
                // the first new row.
                var row = new RowData(this);
                var rowKey = this.GetNextKey32Value();
                // With rowIndex 3 and count 2, insertAbove gives positions 4 and 5, and otherwise
                // 3 and 4.
                var position = i + (insertAbove ? rowIndex + 1 : rowIndex);
                {
                    row
                      .Set(ControlDataKind.RowNumber, new ControlDataRowNumber(position + 1), false);
                    
                    row
                      .Set(ControlDataKind.RowUid, new ControlDataRowUid(rowKey), false);
                    
                    // The source row is found through the key dictionary, so mapControlValue2Row must already hold
                    // it.
                    row
                      .CopyMetaDataFrom(this.mapControlValue2Row[rows[rowIndex].RowId]);

                    // Without copyControlData, only the row-number visual (kind RowNumberVisual) is passed to
                    // the new row.
                    if (copyControlData)
                    {
                        rows[rowIndex]
                          .CopyControlDataTo(row);
                    }
                    else
                    {
                        rows[rowIndex]
                          .CopyControlDataTo(row, ControlDataKind.RowNumberVisual);
                    }

                    // In the knitting element state (StateData), a fully blank new row gets its own copy of the row-number visual
                    // with the flag cleared. The marker then draws correctly instead of showing as
                    // inherited.
                    if (this is Lanvemex.Vision.StateData)
                    {
                        // hack: if the row is inserted brand new,
                        // inherited marker will not be visualized correctly.
                        // So copy it.

                        if (!copyControlData && !copyNeedleData)
                        {
                            var visual =
                              row
                                .GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual)
                                .GetWriteable();

                            visual
                              .IsDesignRow = false;

                            row
                              .Set(ControlDataKind.RowNumberVisual, visual);
                        }
                    }

                    // With copyNeedleData the source row's needle data is copied. Otherwise the
                    // row gets default needle data but still takes the source's needle selection.
                    if (copyNeedleData)
                    {
                        rows[rowIndex]
                          .CopyNeedleDataTo(row);
                    }
                    else
                    {
                        row
                          .CreateDefaultNeedleData();

                        rows[rowIndex]
                          .CopyNeedleSelectionTo(row);
                    }

                    // Row signs are updated last, after the control and needle data of the new row
                    // are final.
                    row
                      .UpdateRowSigns();

                    newRows[i] = row;
                }
                // The row is inserted after it is fully set up, so readers of rows never see a
                // half-built row.
                rows.Insert(position, row);

                // The map entry is added in the same pass as the list insert, so a later pass that
                // reads this row as rows[rowIndex] also finds it through the map.
                mapControlValue2Row.Add(rowKey, row);
            }

            // Renumbering starts at rowIndex, which covers the new rows in both modes, because
            // none of them lands before rowIndex.
            UpdateVisualRowNumbers(rowIndex);

            if (extendsFirstRow)
            {
                // The region's first row becomes the first new row, its last row the last new
                // row; either change is reported to listeners through the changed message below.
                region.AssociatedStartRowId = newRows[0].RowId;
            }

            if (extendsLastRow)
            {
                region.AssociatedEndRowId = newRows[newRows.Length - 1].RowId;
            }

            if (extendsLastRow || extendsFirstRow)
            {
                // PendingChanges may be null. RegionChanged is OR-ed into an existing message, and
                // nothing is created when there is none.
                var changeMessage = this.PendingChanges;
                if (changeMessage != null)
                {
                    changeMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
                }
            }

            if (this.IsUndoAbility)
            {
                if (task != null)
                {
                    if (task.IsOpened)
                    {
                        if (data != null)
                        {
                            // The new rows go in as the record's last parameter, after the four
                            // added at the start.
                            data.Parameters.Add(newRows);
                        }
                        
                        task.Add(data);
                    }
                }
            }

            this.SetModified();
            OnCollectionChanged();

            return newRows;
        }

        /// <summary>
        /// Moves the selected cells of range by their span length in the given direction, first
        /// adding needles or rows when the move needs room at the edge. Directions 1 and 3 work
        /// along the needles of each selected row; 2 and 4 work along the rows of each selected
        /// column. The result maps row indexes to the spans that were filled from the blank row.
        /// </summary>
        public Dictionary<int, List<Span<int>>> InsertRange(StateDirection direction, Dictionary<int, List<Span<int>>> range)
        {
            ITransactionTask task =
              TransactionManager.Instance.Current;

            ITaskItemDataObject data =
              null;

            if (task != null)
            {
                // Transaktionsbehandlung

                if (task.IsOpened)
                {
                    data =
                      task.CreateDataObjectElement(this);

                    data.Type =
                      TransactionModification.Changed;

                    data.Reference = this;
                    data.Parameters.Add(SubNodeKind.Range);
                    data.Parameters.Add(direction);
                    data.Parameters.Add(range);
                }
            }

            // Performance Pak.
            var insertedRanges =
              new Dictionary<int, List<Span<int>>>();

            var hasBounds =
              TranslationDataHelper
                .NoHoleBounds2Cols1Rows1ColsEx
                (
                  this, range,
                  out var bounds, out var rowSpans,
                  out var columnSpans
                );

            // As this method reads bounds, Left and Right give the first and last row, and Top and
            // Bottom the column range, with Bottom exclusive.
            var firstRow =
              (int)bounds.Left;

            var lastRow =
              (int)bounds.Right;

            // One blank row with default needle data is the fill source for every vacated cell. It
            // is not added to rows here.
            var emptyRow =
              new RowData(this);

            emptyRow
              .CreateDefaultNeedleData();

            //->
            if
            (
              (ushort)direction
                == 0x0001
              ||
              (ushort)direction
                == 0x0003
            )
            {
                ushort missingNeedles = 0;

                // For each row, the span length is counted down while the edge needles are empty (not
                // occupied). The largest count left is how many needles must be added so every row
                // has room.
                foreach (var rowIndex in rowSpans.Keys)
                {
                    if (rowSpans.ContainsKey(rowIndex))
                    {
                        var span = rowSpans[rowIndex];

                        var spanLength = span.Count;

                        ushort remaining =
                          (ushort)spanLength;

                        // Direction 1 checks needles 0, 1, and so on; direction 3 counts down from
                        // XMS.YH(this) - 1. For example, a span of length 4 whose row has needles
                        // 0 and 1 empty and 2 occupied leaves remaining at 2.
                        for (var c = 0; c < spanLength; c += 1)
                        {
                            var needleIndex =
                              (ushort)direction == 1
                                ? c
                                : XMS.YH(this) - c - 1;

                            if (!rows[rowIndex].IsNeedleEmpty(needleIndex))
                            {
                                break;
                            }

                            remaining--;
                        }

                        missingNeedles =
                          Math.Max(missingNeedles, remaining);
                    }
                }

                // missingNeedles is added to the record even when it is zero, so for these
                // directions the record holds it whenever it exists.
                if (task != null)
                {
                    if (task.IsOpened)
                    {
                        if (data != null)
                        {
                            data.Parameters.Add(missingNeedles);
                        }
                    }
                }

                // Direction 1 inserts before needle 0, and direction 3 after the needle at
                // XMS.YH(this) - 1. Both go through InsertNeedles, which also records its own
                // transaction entry.
                if (missingNeedles > 0)
                {
                    switch ((ushort)direction)
                    {
                        //RowData Left
                        case 1:
                            {
                                this.InsertNeedles(0, missingNeedles, false, false, false);
                                break;
                            }
                        //RowData Right
                        case 3:
                            {
                                this.InsertNeedles(XMS.YH(this) - 1, missingNeedles, true, false, false);
                                break;
                            }
                    }
                }

                //Bereich kopieren
                for (var row = firstRow; row <= lastRow; row += 2)
                {
                    if
                    (
                        range
                          .TryGetValue
                        (
                          row,
                          out _
                        )
                    )
                    {
                        if (rowSpans.ContainsKey(row))
                        {
                            var start = rowSpans[row].Start;
                            var end = rowSpans[row].Start + rowSpans[row].Count - 1;
                            var length = rowSpans[row].Count;

                            int offset;
                            int boundary;
                            int extent;

                            // With direction 1, a span at Start 5 with Count 3 and no added
                            // needles gives offset 3, boundary 0 and extent 2, and the filled span
                            // is recorded at start 2 with length 3. With direction 3 the same span
                            // gives offset 8 and boundary 11, and the recorded span starts at 8 +
                            // missingNeedles.
                            if ((ushort)direction == 1)
                            {
                                offset = length;
                                boundary = 0;
                                extent = start - offset + missingNeedles;
                            }
                            else
                            {
                                offset = end + 1;
                                boundary = offset + length;

                                extent = (XMS.YH(this) - boundary);
                            }

                            rows[row].MoveNeedles(offset, boundary, extent);

                            if ((ushort)direction == 1)
                            {
                                var newStart = rowSpans[row].Start - length + missingNeedles;
                                var newLength = length;

                                insertedRanges.Add(row, new List<Span<int>>() { new Span<int>(newStart, newLength) });

                                var source = offset - boundary;
                                var target = boundary + extent;

                                this.filRowDataInternal(source, target, source, false, emptyRow, rows[row], false);
                            }
                            else
                            {
                                var newStart = rowSpans[row].Start + length + missingNeedles;
                                var newLength = length;

                                insertedRanges.Add(row, new List<Span<int>>() { new Span<int>(newStart, newLength) });

                                var position = offset;
                                var shiftCount = boundary - offset;

                                this.filRowDataInternal(position, position, shiftCount, false, emptyRow, rows[row], false);
                            }
                        }
                    }
                }
            }
            //->
            else if
            (
              (ushort)direction
                == 0x0002
              ||
              (ushort)direction
                == 0x0004
            )
            {
                ushort missingRows = 0;

                // Columns run from bounds.Top up to, but not including, bounds.Bottom.
                var column =
                  (int)bounds.Top;

                while (column < (int)bounds.Bottom)
                {
                    if (columnSpans.ContainsKey(column))
                    {
                        var spanLength = columnSpans[column].Count;

                        ushort remaining =
                          (ushort)spanLength;

                        // Direction 4 checks rows 0, 1, and so on; direction 2 counts down from
                        // XMS.ZH(this) - 1.
                        for (var y = 0; y < spanLength; y += 1)
                        {
                            var rowIndex =
                              (ushort)direction == 4
                                ? y
                                : XMS.ZH(this) - y - 1;

                            if (!rows[rowIndex].IsNeedleEmpty(column))
                            {
                                break;
                            }

                            remaining--;
                        }

                        missingRows =
                          Math.Max(missingRows, remaining);
                    }

                    column += 1;
                }

                if (task != null)
                {
                    if (task.IsOpened)
                    {
                        if (data != null)
                        {
                            data.Parameters.Add(missingRows);
                        }
                    }
                }

                // Direction 2 inserts after the row at XMS.ZH(this) - 1, and direction 4 before
                // row 0. InsertRows also renumbers, extends edge regions and, when undo is
                // possible, records its own entry.
                if (missingRows > 0)
                {
                    switch ((ushort)direction)
                    {
                        //Col Above
                        case 2:
                            {
                                this.InsertRows(XMS.ZH(this) - 1, missingRows, true, false, false);
                                break;
                            }
                        //Col Below
                        case 4:
                            {
                                this.InsertRows(0, missingRows, false, false, false);
                                break;
                            }
                    }
                }
                {
                    // Bereich kopieren
                    for (var col = (int)bounds.Top;
                      col < (int)bounds.Bottom;
                      col += 2)
                    {
                        if (columnSpans.ContainsKey(col))
                        {
                            // bereich aufrücken lassen

                            var start =
                              columnSpans[col].Start;
                            var end =
                              columnSpans[col].Start + columnSpans[col].Count - 1;
                            var length =
                              columnSpans[col].Count;

                            switch ((ushort)direction)
                            {
                                case 2:
                                    {
                                        // Copies run from high to low index, so each source row is
                                        // read before a later pass overwrites it. For example,
                                        // with 10 rows and a span at rows 2–3 (length 2), p takes
                                        // 7 and then 5, copying column col of row 7 into row 9 and
                                        // row 5 into row 7. The blank loop then clears row 5 only.
                                        for (var p =
                                              rows.Count - length - 1;
                                          p > end;
                                          p -=
                                            2)
                                        {
                                            var target =
                                              rows[p + length];

                                            var source =
                                              rows[p];

                                            this.filRowDataInternal(col, col, 1, false, source, target, false);
                                        }
                                        //Bereich kopieren
                                        for (var r =
                                              end + length;
                                          r > end;
                                          r -=
                                            2)
                                        {
                                            var target =
                                              rows[r];

                                            this
                                              .filRowDataInternal
                                              (
                                                col, col, 0, false,
                                                emptyRow, target, false
                                              );

                                            // A row already in the result gets the column merged
                                            // into its spans; otherwise it starts with a
                                            // one-column span.
                                            if (insertedRanges.TryGetValue(r, out var spans))
                                            {
                                                AddColumnToSpans(spans, col);
                                            }
                                            else
                                            {
                                                insertedRanges.Add(r, new List<Span<int>>() { new Span<int>(col, 1) });
                                            }
                                        }

                                        break;
                                    }

                                case 4:
                                    {
                                        // Copies run from low to high index, each target below its
                                        // source, so a source is read before it is overwritten.
                                        // For example, with Start 6, length 2 and no added rows, r
                                        // takes 0 and 2 (below 4), copying row 2 into row 0 and
                                        // row 4 into row 2. The blank loop then clears row 4.
                                        for (var r =
                                              0;
                                          r <
                                            start
                                              - length
                                              + missingRows;
                                          r +=
                                            2)
                                        {
                                            var target =
                                              rows[r];

                                            var source =
                                              rows[r + length];

                                            this.filRowDataInternal(col, col, 1, false, source, target, false);
                                        }

                                        for (var r =
                                              start
                                                + missingRows
                                                - length;
                                          r <
                                            start + missingRows;
                                          r +=
                                            2)
                                        {
                                            // The lower bound start + missingRows - length is
                                            // negative when the span sits closer to row 0 than its
                                            // length, and those indexes are skipped.
                                            if (r >= 0)
                                            {
                                                var target =
                                                  rows[r];

                                                this.filRowDataInternal(col, col, 0, false, emptyRow, target, false);

                                                if (insertedRanges.TryGetValue(r, out var spans))
                                                {
                                                    AddColumnToSpans(spans, col);
                                                }
                                                else
                                                {
                                                    insertedRanges.Add(r, new List<Span<int>>() { new Span<int>(col, 1) });
                                                }
                                            }
                                        }

                                        break;
                                    }
                            }
                        }
                    }
                }
            }

            // Only the record is added here. InsertRange itself calls neither SetModified nor
            // OnCollectionChanged; any such calls come from the nested InsertNeedles or
            // InsertRows.
            if (task != null)
            {
                if (task.IsOpened && data != null)
                {
                    task.Add(data);
                }
            }

            return insertedRanges;
        }

        public bool InsertRangeOnSelection(StateDirection direction)
        {
            // The current selection supplies the range. The result is true when at least one row
            // index came back with inserted spans.
            var selection = CollectSelectedSpans();

            var insertedRanges = this.InsertRange(direction, selection);

            return insertedRanges.Count > 0;
        }

        /// <summary>
        /// Adds one column to a row's spans: a span that ends just before or starts just after it
        /// grows by it, a column already covered changes nothing, else it becomes its own span.
        /// </summary>
        private static void AddColumnToSpans(List<Span<int>> spans, int column)
        {
            // With a span at Start 2 and Count 3 (columns 2–4), column 5 gives Count 4, column 1
            // gives Start 1 and Count 4, column 3 changes nothing, and column 9 adds a span at 9
            // with Count 1. The first span that matches wins, so two spans the column would bridge
            // stay separate.
            for (var i = 0; i < spans.Count; i++)
            {
                var span = spans[i];
                if (column >= span.Start && column < span.Start + span.Count)
                {
                    return;
                }
                if (column == span.Start + span.Count)
                {
                    spans[i] = new Span<int>(span.Start, span.Count + 1);
                    return;
                }
                if (column == span.Start - 1)
                {
                    spans[i] = new Span<int>(column, span.Count + 1);
                    return;
                }
            }
            spans.Add(new Span<int>(column, 1));
        }

        #endregion
    }
}
