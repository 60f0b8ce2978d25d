/*
 * Keeps the selection, comment, default-data and region parts of a pattern state, working over the
 * row, column and region lists the rest of the class shares. Selection changes are wrapped in
 * transactions from the TransactionManager singleton. Region edits add a task item with row
 * indexes and the new region when a transaction is open, so the edit can be replayed or undone
 * later. After most changes to the region list, the regions are renumbered and a RegionChanged
 * flag is set on the pending change message. GetControlDataRanges folds per-row control data into
 * runs of consecutive rows for the editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Windows;

using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace A
{
    /// <summary>
    /// check https://docs.microsoft.com/de-de/dotnet/standard/threading/synchronizing-data-for-multithreading
    /// </summary>
    abstract internal partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        /// <summary>
        /// Set by derived states through SetMetaData. It is exposed both as MetaData and through
        /// the explicit IMetaDataPresenter implementation, so both return the same object.
        /// </summary>
        private IStateDataBaseMetaData metaData;
        /// <summary>
        /// Backs DefaultNeedleData, which hands it out as the IDefaultNeedleData interface.
        /// </summary>
        private global::LanvemexVisions.PatternData.State.DefaultNeedleData defaultNeedleData;
        /// <summary>
        /// Source of DefaultControlData and of the kind list in GetAllKindsOfControlData, which
        /// reads it without a null check.
        /// </summary>
        private IDefaultControlDataOfState defaultControlData;
        /// <summary>
        /// Only stored and returned through IsIgnoreRenumberCdRowNumberVisuals here.
        /// </summary>
        private bool isIgnoreRenumberCdRowNumberVisuals;
        /// <summary>
        /// The same flag is read and written through MachineSignalForwarded, so setting either one
        /// changes both.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// The load flag, as the derived states set it around their own load (StateData,
        /// PatternElementStateData, ExpandedStateData): the same flag as isLoading, which the base load sets.
        /// </summary>
        internal bool MachineSignalForwarded
        {
            get { return isLoading; }
            set { isLoading = value; }
        }

        /// <summary>
        /// Gets the max racking value. Used to recalculate the value from the data.
        /// (may take more time than to get the cached one)
        /// </summary>
        /// <returns></returns>
        public byte GetMaxRackingToLeftRear()
        {
            // Starting at 0 means that with no rows, or with no non-empty racking entry, the
            // result is 0.
            byte value = 0;

            if (null != this.rows)
            {
                // Each of the four passes folds one racking kind into the running maximum. Rows
                // that lack the kind or hold an empty entry are skipped. For example, a rear value
                // of 3 and an additional left value of 5 give 5.
                value = this.rows.Select(r => r.GetOrDefault<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue)).Where(c => c != null && !c.IsEmpty).Aggregate(value, (b, c) => (byte)Math.Max(b, (int)c.Value));
                value = this.rows.Select(r => r.GetOrDefault<IControlDataRackingAdditionalLeftValue>(ControlDataKind.RackingAdditionalLeftValue)).Where(c => c != null && !c.IsEmpty).Aggregate(value, (b, c) => (byte)Math.Max(b, (int)c.Value));
                value = this.rows.Select(r => r.GetOrDefault<IControlDataRackingAdditionalFrontValue>(ControlDataKind.RackingAdditionalFrontValue)).Where(c => c != null && !c.IsEmpty).Aggregate(value, (b, c) => (byte)Math.Max(b, (int)c.Value));
                value = this.rows.Select(r => r.GetOrDefault<IControlDataRackingAdditionalRearValue>(ControlDataKind.RackingAdditionalRearValue)).Where(c => c != null && !c.IsEmpty).Aggregate(value, (b, c) => (byte)Math.Max(b, (int)c.Value));
            }

            return value;
        }



        /// <summary>
        /// Lists every ControlDataKind value for which the default control data both contains the
        /// kind and returns non-null data. The row list only gates the result: the property returns
        /// null when rows is null, and otherwise the kinds come from the default control data
        /// alone.
        /// </summary>
        public ControlDataKind[] GetAllKindsOfControlData
        {
            get
            {
                if (null != this.rows)
                {
                    return Enum.GetValues(typeof(ControlDataKind)).Cast<ControlDataKind>().Where(k => this.defaultControlData.ContainsKind(k) && this.defaultControlData.Get(k) != null).ToArray();
                }

                return null;
            }
        }
        #region Properties

        /// <summary>
        /// The state data meta data.
        /// </summary>
        public IStateDataBaseMetaData MetaData
        {
            get
            {
                return this.metaData;
            }
        }

        /// <summary>
        /// Used by derived states to attach their meta data. Both MetaData getters read the value
        /// stored here.
        /// </summary>
        protected void SetMetaData(IStateDataBaseMetaData metaData)
        {
            this.metaData = metaData;
        }
        /// <summary>
        /// Ignores the renumberation of CD row numbers on import. Will be set true by loading variants.
        /// Warn: the target pattern must not have cox header! (CR008155: Verbesserung der Cox-Header-Bearbeitung zur Meldung 9299 und 1023)
        /// </summary>
        public bool IsIgnoreRenumberCdRowNumberVisuals
        {
            get
            {
                return isIgnoreRenumberCdRowNumberVisuals;
            }
            set
            {
                isIgnoreRenumberCdRowNumberVisuals = value;
            }
        }

        /// <summary>
        /// Comments of the "CP-State".
        /// </summary>
        public ICommentData[] Comments
        {
            get
            {
                // Returns null rather than an empty array when there are no comments, so callers
                // must check for null. The array is a snapshot, and adding to it does not change
                // the state's list.
                if (null != this.comment)
                {
                    if (this.comment.Count > 0)
                    {
                        return this.comment.ToArray();
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Assumes the comment list exists; unlike the Comments getter, this method does not check
        /// for null.
        /// </summary>
        public void AddComment(ICommentData comment)
        {
            this.comment.Add(comment);
        }

        public void RemoveComment(ICommentData comment)
        {
            bool succ = this.comment.Remove(comment);
        }


        /// <summary>
        /// Gets the needle data that represents the state of a new needle.
        /// </summary>
        public IDefaultNeedleData DefaultNeedleData
        {
            get
            {
                return this.defaultNeedleData;
            }
        }

        /// <summary>
        /// Gets the control data that represents the state of a new row.
        /// </summary>
        public IDefaultControlDataOfState DefaultControlData
        {
            get
            {
                return this.defaultControlData;
            }
        }
        #endregion

        #region Methods

        #region Change Flags

        /// <summary>
        /// Resets the change flag for all needle data kinds on every row by passing null. It needs
        /// a non-null row list.
        /// </summary>
        public void ClearChangedFlags()
        {
            foreach (RowData row in this.rows)
            {
                row.SetChangeFlag(NeedleDataKind.All, null);
            }
        }

        #endregion

        #region Selection
        /// <summary>
        /// When withTransactionHandling is false, no transaction is started or closed here, and the
        /// selection is cleared directly.
        /// </summary>
        public void ClearSelection(bool withTransactionHandling = true)
        {
            ITransactionManager tm = TransactionManager.Instance;
            if (withTransactionHandling)
            {
                bool m_tmResult = tm.StartTransaction(TransactionId.StateData_ClearSelection);
                // Adds an element with no reference to the current task, if there is one.
                tm.Current?.CreateDataObjectElement(null);
            }

            foreach (RowData row in this.rows)
            {
                row.IsSelected = false;
                // Setting IsSelected only clears the row flag. This call also clears the
                // selections held in the row's control data.
                row.ClearAllSelectionsOfControlData();
            }

            // Columns are deselected here as well. SelectAll and InvertSelection only touch rows.
            foreach (ColumnData column in this.columns)
            {
                column.IsSelected = false;
            }
            if (withTransactionHandling)
            {
                tm.CloseTransaction();
            }
        }

        /// <summary>
        /// Marks every row as selected inside its own transaction. Column and control data
        /// selections are left as they are.
        /// </summary>
        public void SelectAll()
        {
            ITransactionManager tm = TransactionManager.Instance;
            bool m_tmResult = tm.StartTransaction(TransactionId.StateData_SelectAll);
            tm.Current?.CreateDataObjectElement(null);

            foreach (RowData row in this.rows)
            {
                row.IsSelected = true;
            }

            tm.CloseTransaction();
        }

        public void InvertSelection()
        {
            ITransactionManager tm = TransactionManager.Instance;
            bool m_tmResult = tm.StartTransaction(TransactionId.StateData_InvertSelection);
            tm.Current?.CreateDataObjectElement(null);

            foreach (RowData row in this.rows)
            {
                // Casts to the writable selection interface so the entries can be flipped in
                // place. Each row must hold selection data of that type.
                INeedleDataSelectionRw sel = (INeedleDataSelectionRw)row.GetOrDefault<INeedleDataSelection>(NeedleDataKind.Selection);
                for (int i = 0; i < sel.Length; i++)
                {
                    // Any value above zero counts as selected and becomes None, and zero becomes
                    // Selection. For example, [Selection, None] turns into [None, Selection].
                    if (sel[i] > 0)
                    {
                        sel[i] = SelectionKind.None;
                    }
                    else
                    {
                        sel[i] = SelectionKind.Selection;
                    }
                }
                // Stores the flipped selection back on the row under the Selection kind.
                row.Set(NeedleDataKind.Selection, sel);
            }

            tm.CloseTransaction();
        }

        /// <summary>
        /// A value indicating whether any row is selected.
        /// </summary>
        [ThreadSafe]
        public bool IsSelected
        {
            get
            {
                // Any selected column makes the state count as selected. Only when no column is
                // selected do the rows decide, and a missing row list gives false.
                if (this.columns == null || !this.columns.Any(c => c.IsSelected))
                {
                    if (this.rows != null)
                    {
                        return this.rows.Any(r => r.IsSelected);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Reports only column selection and ignores rows; false when there is no column list.
        /// </summary>
        [ThreadSafe]
        public bool IsNeedleColumnSelected
        {
            get
            {
                if (this.columns != null)
                {
                    return this.columns.Any(c => c.IsSelected);
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Reports only row selection and ignores columns; false when there is no row list.
        /// </summary>
        [ThreadSafe]
        public bool IsRowSelected
        {
            get
            {
                if (null != this.rows)
                {
                    return this.rows.Any(r => r.IsSelected);
                }
                return false;
            }
        }

        #endregion

        #region Editor support

        /// <summary>
        /// Gets the ranges of the control data of the given <paramref name="kind"/>, starting at the <paramref name="fromRow"/> and ending
        /// at the <paramref name="toRow"/> (both including).
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="fromRow"></param>
        /// <param name="toRow"></param>
        /// <returns></returns>
        public IEnumerable<ControlDataRange> GetControlDataRanges(ControlDataKind kind, int fromRow, int toRow)
        {
            // The two branches fill ranges differently. The cycle and range-mark branch sets Key
            // and leaves Obj null. The other branch sets Obj to the control data and leaves Key as
            // a default Key16.
            List<ControlDataRange> result = new List<ControlDataRange>();

            // In the cycle branch this counts row positions starting at fromRow. It matches
            // RowIndex as long as the rows in the window come in index order with no gaps.
            int t_currentRow = fromRow;

            // Range marks and cycles can carry several keys per row, so each key gets its own
            // runs. Two keys can overlap on the same rows.
            if ((kind == ControlDataKind.RowRangeMarks) || (kind == ControlDataKind.Cycles))
            {
                // handle special cycle control data
                foreach (var r in this.Rows.Where(r => r.RowIndex >= fromRow && r.RowIndex <= toRow))
                {
                    var sd = r.GetOrDefault<IControlDataBase>(kind);
                    // Rows with no or empty data add no range but still advance the counter, so a
                    // gap ends every run that was open.
                    if (!(sd == null || sd.IsEmpty))
                    {
                        var values = (kind == ControlDataKind.RowRangeMarks) ? r.GetOrDefault<IControlDataRowRangeMarks>(ControlDataKind.RowRangeMarks).Keys : r.GetOrDefault<IControlDataCycles>(ControlDataKind.Cycles).Keys;

                        for (int i = 0; i < values.Length; ++i)
                        {
                            var val = values[i];
                            bool found = false;

                            // A key extends an existing range only when that range ended on the
                            // row just before. Otherwise a new range starts. For example, key A on
                            // rows 3, 4 and 6 with fromRow 3 gives A 3–4 and A 6–6.
                            foreach (ControlDataRange range in result)
                            {
                                Key16 rval = range.Key;
                                if (rval.Key == val.Key)
                                {
                                    if (range.ToRow + 1 == t_currentRow)
                                    {
                                        range.ToRow = t_currentRow;
                                        found = true;
                                        break;
                                    }
                                }
                            }

                            if (!found)
                            {
                                result.Add(new ControlDataRange { Obj = null, Key = val, FromRow = t_currentRow, ToRow = t_currentRow });
                            }
                        }
                    }
                    t_currentRow += 1;
                }
            }
            else
            {
                int t_currentStartRow = fromRow;

                // The first row's data seeds the comparison. If that row is missing or has no data
                // of this kind, the result stays empty.
                IRowData t_fristRowData = this.GetRowByIndex(fromRow);
                IControlDataBase t_lastControlData = t_fristRowData != null ? t_fristRowData.GetOrDefault(kind) : null;

                if (t_lastControlData != null)
                {
                    // Walks the rows from fromRow onward. Each time the value changes, the
                    // previous run is closed at the row before.
                    foreach (IRowData r in this.Rows.Where(r => r.RowIndex >= fromRow))
                    {
                        IControlDataBase currentControlData = r.GetOrDefault(kind);

                        if (!currentControlData.Equals(t_lastControlData))
                        {
                            // Runs of empty data are not added, so stretches without this kind
                            // leave gaps between the ranges.
                            if (!(t_lastControlData == null || t_lastControlData.IsEmpty))
                            {
                                result.Add(new ControlDataRange { Obj = t_lastControlData, Key = new Key16(), FromRow = t_currentStartRow, ToRow = r.RowIndex - 1 });
                            }

                            t_currentStartRow = r.RowIndex;
                            
                            t_lastControlData = r.GetOrDefault(kind);
                        }
                    }
                    // The last run is closed at toRow. For example, with X on rows 0–1 and Y on
                    // rows 2–4, fromRow 0 and toRow 4, X gives 0–1 at the change and Y gives 2–4
                    // here.
                    if (!(t_lastControlData == null || t_lastControlData.IsEmpty))
                    {
                        result.Add(new ControlDataRange { Obj = t_lastControlData, Key = new Key16(), FromRow = t_currentStartRow, ToRow = toRow });
                    }
                }
            }

            return result;
        }

        #endregion
        #endregion IStateDataBaseContract Members

        #region IMetaDataPresenter Members

        /// <summary>
        /// The explicit interface member returns the same meta data object as the public MetaData
        /// property.
        /// </summary>
        global::Lanvemex.Components.Data.PatternData.IMetaData IMetaDataPresenter.MetaData
        {
            get { return this.metaData; }
        }

        #endregion

        /// <summary>
        /// The element that holds this state data (the derived states' Presenter); the same value
        /// as UP, the name the core piece and the other callers use.
        /// </summary>
        public IStateDataPresenter Presenter
        {
            get { return UP; }
            set { UP = value; }
        }

        /// <summary>
        /// A state whose undo ability is given at creation (the expanded state ExpandedStateData is made without
        /// one); otherwise as the default constructor.
        /// </summary>
        protected StateDataBase(bool undoAble)
            : this()
        {
            // Runs after the default constructor has finished, so the undoAble value passed here
            // is the one that stays.
            this.undoAble = undoAble;
        }

        /// <summary>
        /// The text that names the design in a sanity check; the derived states give their own (the
        /// element's or the region's id).
        /// </summary>
        protected virtual string SanityCheckDesign
        {
            // The base state has no design name, so it returns an empty string.
            get { return string.Empty; }
        }

        /// <summary>
        /// Drops what a derived state caches of the rows shown; the base caches nothing.
        /// </summary>
        internal virtual void InvalidateAfterNavigation()
        {
        }

        #region Internal helpers



        /// <summary>
        /// Silently does nothing when there is no column list or the index is outside the list. The
        /// given column must be a ColumnData, or the cast throws InvalidCastException.
        /// </summary>
        internal void SetColumn(int index, IColumnData metaData)
        {
            if (this.columns != null)
            {
                if (index >= 0)
                {
                    if (index < this.columns.Count)
                    {
                        this.columns[index] = (ColumnData)metaData;
                        // Points the new column back at this state, which the column's own code
                        // uses to reach its owner.
                        this.columns[index].State = this;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Passes the row's own design flag through, for use as a filter predicate.
        /// </summary>
        public bool IsDesignRow(IRowData row)
        {
            return row.IsDesignRow;
        }

        /// <summary>
        /// Passes the row's own technical flag through, for use as a filter predicate.
        /// </summary>
        public bool IsTechnicalRow(IRowData row)
        {
            return row.IsTechnicalRow;
        }

        public IRowData[] GetFilteredData(global::Lanvemex.Components.Data.PatternData.State.FilterCollection<IRowData> filtercollection)
        {
            
                // Filters a snapshot array of the rows, so later changes to the row list do not
                // affect the result.
                return filtercollection.FilteredItems(this.Rows.ToArray());
        }

        /// <summary>
        /// The row index that a region operation last made current (the start row of a copied
        /// region).
        /// </summary>
        public int CurrentRowIndex { get; set; }

        /// <summary>
        /// Flags a change of the region list on the pending change message, which goes out with
        /// the transaction (UpdateTransactionClient), as OnCollectionChanged does for the rows.
        /// </summary>
        private void SignalRegionChanged()
        {
            // When no change message is pending, the region change is not recorded anywhere.
            if (this.stateDataChangedMessage != null)
            {
                this.stateDataChangedMessage.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
            }
        }

        private void UpdateRegionRowIndexesAndRowRegionIndexes()
        {
            // Numbers the regions in reverse list order, so the last region in the list gets 0.
            // For example, [A, B, C] gives C 0, B 1, A 2. Regions that are not a RegionDataBase
            // are skipped and use up no number.
            var index = 0;
            foreach (var region in this.Regions.OfType<RegionDataBase>().Reverse())
            {
                region.Index = index++;
            }
        }

        /// <summary>
        /// The factory that the region methods share. A derived state may override it, and a null
        /// result makes AddRegion and InsertRegion return null.
        /// </summary>
        public virtual RegionDataBase CreateRegion()
        {
            return new SimpleRegionData(this);
        }

        //(used by Undo/Redo)
        public virtual IRegionDataBase AddRegion(Key32 startRowId, Key32 endRowId)
        {
            // The region is created and its boundaries are set before anything is recorded. The
            // task item then holds the Create marker, the start and end row indexes, and the
            // region, in that order.
            var region = this.CreateRegion();

            if (region != null)
            {
                region.SetStartRowId(startRowId);
                region.SetEndRowId(endRowId);

                ITransactionTask task = TransactionManager.Instance.Current;
                if (task != null)
                {
                    if (task.IsOpened)
                    {
                        IRowData t_startRow = this.GetRowByUid(startRowId);
                        IRowData t_endRow = this.GetRowByUid(endRowId);
                        // A boundary row that cannot be found is recorded as index 0.
                        int startRowIndex = t_startRow != null ? t_startRow.RowIndex : 0;
                        int endRowIndex = t_endRow != null ? t_endRow.RowIndex : 0;

                        ITaskItemDataObject taskData = task.CreateDataObjectElement(this);
                        taskData.Type = TransactionModification.Added;
                        taskData.Reference = this;
                        taskData.Parameters.Add(AddRegionTaskArgs.Create);
                        taskData.Parameters.Add(startRowIndex); // used for undo
                        taskData.Parameters.Add(endRowIndex);   // used for undo
                        taskData.Parameters.Add(region);
                        task.Add(taskData);
                    }
                }

                // Appending and then renumbering in reverse gives the new region Index 0.
                this.lstRegionData.Add(region);
                this.UpdateRegionRowIndexesAndRowRegionIndexes();
                this.SignalRegionChanged();
                var state = this.stateDataChangedMessage;
                if (state != null)
                {
                    state.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
                }
                return region;
            }

            return null;
        }


        //(used by Undo/Redo & Pattern Creation)
        public virtual void AddRegion(IRegionDataBase region)
        {
            // Adds an existing region without recording a task item, for replaying changes, where
            // the region object already exists.
            if (region != null)
            {
                this.lstRegionData.Add(region);
                this.UpdateRegionRowIndexesAndRowRegionIndexes();
                this.SignalRegionChanged();
                var state = this.stateDataChangedMessage;
                if (state != null)
                {
                    state.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
                }
            }
        }

        //(used by Undo/Redo & Pattern Creation)
        public void RemoveRegionAt(int index)
        {
            // Does not renumber the remaining regions and records no task item.
            this.lstRegionData.RemoveAt(index);
            this.SignalRegionChanged();
            var state = this.stateDataChangedMessage;
            if (state != null)
            {
                state.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
            }
        }

        //(used by Undo/Redo & Pattern Creation)
        public void ClearRegions()
        {
            // Only flags the change; there are no regions left to renumber.
            this.lstRegionData.Clear();
            this.SignalRegionChanged();
        }

        public IEnumerable<IRowData> GetRowsOfRegion(IRegionDataBase region)
        {
            // A null region stands for the whole row list. Indexes are worked out when enumeration
            // begins, because the method is a lazy iterator.
            var start = region == null ? 0 : this.FindIndexOfRow(this.GetRowByUid(region.AssociatedStartRowId));
            var end = region == null ? this.rows.Count - 1 : this.FindIndexOfRow(this.GetRowByUid(region.AssociatedEndRowId));

            for (int i = start; i <= end; i++)
            {
                // Positions outside the row list yield null instead of being skipped. For example,
                // start 2 and end 4 yield three items. If start is greater than end, nothing is
                // yielded.
                yield return (i < this.rows.Count && i >= 0) ? GetRowByIndex(i) : null;
            }
        }

        public IRegionDataBase CopyRegion(Guid regionId)
        {
            // Returns null when no region has the given id.
            IRegionDataBase region = this.lstRegionData.FirstOrDefault(r => r.Id == regionId);
            if (region != null)
            {
                return this.CopyRegion(region);
            }
            return null;
        }

        public IRegionDataBase CopyRegion(IRegionDataBase sourceRegion)
        {
            // Both boundary rows of the source must still exist. Otherwise nothing is copied or
            // recorded, and null is returned.
            IRowData startRow = this.GetRowByUid(sourceRegion.AssociatedStartRowId);
            IRowData endRow = this.GetRowByUid(sourceRegion.AssociatedEndRowId);

            if (startRow != null && endRow != null)
            {

                var startRowIndex = startRow.RowIndex;
                var endRowIndex = endRow.RowIndex;

                ITransactionTask task = TransactionManager.Instance.Current;
                ITaskItemDataObject taskData = null;
                if (task != null)
                {
                    if (task.IsOpened)
                    {
                        // The source's start and end indexes are added first. The copy's own
                        // indexes and the new region follow after it is built, giving the order
                        // Create, source start, source end, copy start, copy end, region.
                        taskData = task.CreateDataObjectElement(this);
                        taskData.Type = TransactionModification.Added;
                        taskData.Reference = this;
                        taskData.Parameters.Add(AddRegionTaskArgs.Create);
                        taskData.Parameters.Add(startRowIndex);
                        taskData.Parameters.Add(endRowIndex);
                    }
                }

                var region = this.CreateRegion();

                // Walks the source's row range only to pick out the first and last row ids. The
                // copy therefore spans the same rows as the source.
                for (int i = startRowIndex; i <= endRowIndex; i++)
                {
                    Key32 rowid = this.GetRowByIndex(i).RowId;

                    if (i == startRowIndex)
                    {
                        region.SetStartRowId(rowid);
                    }
                    if (i == endRowIndex)
                    {
                        region.SetEndRowId(rowid);
                    }
                }

                if (task != null)
                {
                    if (task.IsOpened && taskData != null)
                    {
                        int startRowIndex2 = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedStartRowId));
                        int endRowIndex2 = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedEndRowId));
                        taskData.Parameters.Add(startRowIndex2);
                        taskData.Parameters.Add(endRowIndex2);
                        taskData.Parameters.Add(region);
                        task.Add(taskData);
                    }
                }

                RegionDataBase newRegion = region;
                if (newRegion != null)
                {
                    // Visual properties are copied only when the source has them. Both regions
                    // must be RegionDataBase instances.
                    if (((sourceRegion as RegionDataBase).VisualPropertiesValue) != null)
                    {
                        (newRegion.VisualPropertiesValue).CopyFrom((sourceRegion as RegionDataBase).VisualPropertiesValue, null);
                    }

                    // Comment, design program key and name are taken over by plain assignment.
                    newRegion.CommentValue = (sourceRegion as RegionDataBase).CommentValue;
                    newRegion.DesignProgramKeyValue = (sourceRegion as RegionDataBase).DesignProgramKeyValue;
                    newRegion.NameValue = (sourceRegion as RegionDataBase).NameValue;
                }

                this.lstRegionData.Add(region);
                this.UpdateRegionRowIndexesAndRowRegionIndexes();
                // Makes the copy's start row the current row for callers that follow the copy.
                this.CurrentRowIndex = this.FindIndexOfRow(this.GetRowByUid(region.AssociatedStartRowId));
                this.SignalRegionChanged();

                var state = this.stateDataChangedMessage;
                if (state != null)
                {
                    state.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
                }

                return region;
            }

          return null;
        }

        public virtual bool RemoveRegion(Guid regionId)
        {
            IRegionDataBase region = this.lstRegionData.FirstOrDefault(r => r.Id == regionId);
            if (region == null)
            {
                return false;
            }

            // The rows of the region are removed, with count end − start + 1. For example, rows 5
            // to 8 remove 4 rows. If either boundary row is missing, no rows are removed, yet true
            // is still returned.
            IRowData startRow = this.GetRowByUid(region.AssociatedStartRowId);
            IRowData endRow = this.GetRowByUid(region.AssociatedEndRowId);

            if (startRow != null && endRow != null)
            {
                var startRowIndex = startRow.RowIndex;
                var endRowIndex = endRow.RowIndex;
                RemoveRows(startRowIndex, endRowIndex - startRowIndex + 1);
            }

            this.UpdateRegionRowIndexesAndRowRegionIndexes();
            return true;
        }

        public IRegionDataBase GetRegionByRowIndex(int rowIndex)
        {
            // Returns the first region in list order whose row span contains the index. A missing
            // boundary row counts as index 0, so a region with both boundaries missing matches
            // only row 0.
            foreach (IRegionDataBase region in this.lstRegionData)
            {
                IRowData startRow = GetRowByUid(region.AssociatedStartRowId);
                IRowData endRow = this.GetRowByUid(region.AssociatedEndRowId);
                var startRowIndex = startRow != null ? startRow.RowIndex : 0;
                var endRowIndex = endRow != null ? endRow.RowIndex : 0;

                if ((startRowIndex <= rowIndex) && (endRowIndex >= rowIndex))
                {
                    return region;
                }
            }
            return null;
        }

        public int IndexOfRegion(IRegionDataBase region)
        {
            // Returns −1 when the region is not in the list.
            return this.lstRegionData.IndexOf(region);
        }

        //(used for Undo/Redo & Design Archive)
        public IRegionDataBase InsertRegion(int index, Key32 startRowId, Key32 endRowId)
        {
            // An index equal to Count appends. Any other index outside the list returns null
            // without creating a region.
            if (index >= 0 && index <= this.lstRegionData.Count)
            {
                var region = this.CreateRegion();
                if (region != null)
                {
                    region.SetStartRowId(startRowId);
                    region.SetEndRowId(endRowId);

                    // The task item holds the Insert marker, the list index, the start and end row
                    // indexes, and the region, so the insert can be undone at the same place.
                    ITransactionTask task = TransactionManager.Instance.Current;
                    if (task != null)
                    {
                        if (task.IsOpened)
                        {
                            IRowData t_startRow = this.GetRowByUid(startRowId);
                            IRowData t_endRow = this.GetRowByUid(endRowId);
                            int startRowIndex = t_startRow != null ? t_startRow.RowIndex : 0;
                            int endRowIndex = t_endRow != null ? t_endRow.RowIndex : 0;

                            ITaskItemDataObject taskData = task.CreateDataObjectElement(this);
                            taskData.Type = TransactionModification.Added;
                            taskData.Reference = this;
                            taskData.Parameters.Add(AddRegionTaskArgs.Insert);
                            taskData.Parameters.Add(index); // used for undo
                            taskData.Parameters.Add(startRowIndex); // used for undo
                            taskData.Parameters.Add(endRowIndex);   // used for undo
                            taskData.Parameters.Add(region);
                            task.Add(taskData);
                        }
                    }

                    this.lstRegionData.Insert(index, region);
                    this.UpdateRegionRowIndexesAndRowRegionIndexes();
                    this.SignalRegionChanged();
                    var state = this.stateDataChangedMessage;
                    if (state != null)
                    {
                        state.Kind |= StateDataChangedMessage.ChangeKind.RegionChanged;
                    }
                    return region;
                }
            }

            return null;
        }

        /// <summary>
        /// Collection of the regions.
        /// </summary>
        /// <summary>
        /// Moves the region to the given place of the region list; the index counts the list as it
        /// stands before the move (RegionService puts a region after another by passing that one's
        /// index plus one).
        /// </summary>
        public void MoveRegion(IRegionDataBase region, int newIndex)
        {
            // A region that is not in the list is ignored. The move records no task item.
            int oldIndex = this.lstRegionData.IndexOf(region);
            if (oldIndex < 0)
            {
                return;
            }

            this.lstRegionData.RemoveAt(oldIndex);
            // Removing the region first shifts later entries down by one. For example, moving A in
            // [A, B, C, D] to 3 gives [B, C, A, D], which puts A just before D as the list stood.
            if (newIndex > oldIndex)
            {
                newIndex--;
            }

            // The target index is clamped into the shortened list, so an index that is too large
            // appends and a negative one puts the region first.
            this.lstRegionData.Insert(Math.Max(0, Math.Min(newIndex, this.lstRegionData.Count)), region);
            this.UpdateRegionRowIndexesAndRowRegionIndexes();
            this.SignalRegionChanged();
        }

        /// <summary>
        /// Removes count needles from startneedle on: the form by indexes does the work.
        /// </summary>
        public void RemoveNeedles(int startneedle, int count, bool considerRacking = false)
        {
            // A negative count makes Enumerable.Range throw ArgumentOutOfRangeException. A count
            // of 0 removes nothing.
            this.RemoveNeedles(Enumerable.Range(startneedle, count), considerRacking);
        }

        /// <summary>
        /// The thumbnail of the state: its colour thumbnail (CreateColorThumbnail); no piece draws
        /// the needle symbols into it, whatever forceWithSymbols asks.
        /// </summary>
        public virtual System.Windows.Media.Imaging.BitmapSource CreateThumbnail(Dimension<int> thumbnailDimension, bool forceWithSymbols = false)
        {
            return this.CreateColorThumbnail(thumbnailDimension);
        }

        public IEnumerable<IRegionDataBase> Regions
        {
            // Hands out the region list itself rather than a copy.
            get { return this.lstRegionData; }
        }

        /// <summary>
        /// Changes the current row index.
        /// </summary>
        /// <param name="newValue"></param>
        public virtual void ChangeCurrentRowIndex(int region, int newValue)
        {
        }
    }
}
