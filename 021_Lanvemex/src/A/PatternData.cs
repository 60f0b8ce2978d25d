/*
 * Holds one knitting state's rows, its per-needle columns, machine values, undo hashes and region
 * data, and answers lookups over them. Rows live twice: in the ordered rows list, and in
 * mapControlValue2Row keyed by uid. CreateStateData and CorrectDoubleRowUids rebuild that map
 * whole, and SetRow updates one entry of it. New uids come from nextRowUid through
 * GetNextKey32Value; CorrectDoubleRowUids and UpdateNextKey lift that counter above uids already
 * in use. CopyContent fills another state from this one, and while it runs the target's
 * copyingState flag keeps SetModified from reaching the presenter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Data.Types.Control;

namespace A
{
    internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        #region fields

        /// <summary>
        /// A BooleanSwitch stays off unless the diagnostics configuration enables it under this
        /// name.
        /// </summary>
        private static readonly BooleanSwitch WritePatternRowUidRecords = new BooleanSwitch("Lanvemex.Vision.Components.Data.PatternData.WritePatternRowUidRecords", string.Empty);
        /// <summary>
        /// Read once, when the type is initialised, and handed out through AssemblyFullName.
        /// </summary>
        private static readonly string assemblyFullName = Assembly.GetExecutingAssembly().FullName;
        private const int humanReadableKeyBase = 0;

        #region rows

        /// <summary>
        /// GetNextRow and GetPreviousRow step from a row's RowIndex into this list by position, so
        /// a row's RowIndex and its place here are expected to agree.
        /// </summary>
        protected readonly List<RowData> rows;
        private readonly List<ColumnData> columns;
        /// <summary>
        /// Uid-to-row lookup behind GetRowByUid, GetRowRange(Key32, Key32) and GetRowByControlData
        /// for RowUid.
        /// </summary>
        private Dictionary<Key32, RowData> mapControlValue2Row;
        /// <summary>
        /// The uid GetNextKey32Value hands out next; each call returns it and then adds one.
        /// </summary>
        private Key32 nextRowUid;
        private List<ICommentData> comment;
        /// <summary>
        /// Set only by CreateStateData, from its needleCount argument.
        /// </summary>
        private int nrOfNeedles;

        #endregion rows
        #region pattern/machine/config

        private MachineData machineData;
        private RackingMode rackingMode;
        private IStateDataPresenter @interface;

        #endregion pattern/machine/config

        #region undo
        /// <summary>
        /// Backing value of IsUndoAbility, true for a new state.
        /// </summary>
        private bool undoAble;
        private HashRowDataOfControlDataAndNeedleData hashRowDataOfControlDataAndNeedleData;
        private HistoryOfNeedleData historyOfNeedleData;
        /// <summary>
        /// Set to NotCalculated here and only read afterwards.
        /// </summary>
        private readonly YarnCarrierDataStatusQuo yarnCarrierDataStatusQuo;
        #endregion undo

        #region region bitmap

        private bool isRegionDataActive;
        protected List<IRegionDataBase> lstRegionData;
        /// <summary>
        /// Raised on a target state only while CopyContent fills it; SetModified does nothing while
        /// it is set.
        /// </summary>
        protected bool copyingState;

        #endregion region bitmap

        #region generating

        private bool isModified;

        private StateDataChangedMessage stateDataChangedMessage;

        #endregion generating

        #endregion fields

        #region constructor

        protected StateDataBase()
        {
            undoAble = true;
            hashRowDataOfControlDataAndNeedleData = new HashRowDataOfControlDataAndNeedleData();
            historyOfNeedleData = new HistoryOfNeedleData();
            lstRegionData = new List<IRegionDataBase>();
            isModified = false;
            yarnCarrierDataStatusQuo = YarnCarrierDataStatusQuo.NotCalculated;
            machineData = new MachineData();

            // The history keeps a reference back to its host state; CopyContent points a cloned
            // history at its new host.
            this.historyOfNeedleData.HostData = this;

            rows = new List<RowData>();
            mapControlValue2Row = new Dictionary<Key32, RowData>();
            columns = new List<ColumnData>();
            comment = new List<ICommentData>();
            // The defaults of a new row are the state's own, created through the binding as
            // VisionLogic creates a region's.
            defaultControlData = Lanvemex.DependencyInjectionFactory.GetInstance<IDefaultControlDataOfState>();
            this.InitDataContracts();
        }

        #endregion constructor

        #region IStateDataBase

        #region framework
        /// <summary>
        /// The rows in their order; setting it puts the given rows (this state's rows, e.g. in
        /// another order) in their place.
        /// </summary>
        public IEnumerable<IRowData> Rows
        {
            // AsEnumerable returns the live list typed as IEnumerable, so later changes show
            // through, and changing the rows while a caller enumerates them throws
            // InvalidOperationException.
            get => rows.AsEnumerable();
            set
            {
                // ToList copies the given rows before Clear, so passing this state's own Rows does
                // not end up empty. Cast throws InvalidCastException for any element that is not a
                // RowData.
                var newRows = value.Cast<RowData>().ToList();
                rows.Clear();
                rows.AddRange(newRows);
            }
        }

        /// <summary>
        /// This method is provided for performance reasons.
        /// </summary>
        /// <returns>The number of visual rows in the pattern data instance.</returns>
        public int GetNrOfVisualRows()
        {
            // Counts each change of visual row number between consecutive rows and skips rows
            // whose number is empty. For example, numbers 1,1,2,empty,2,3 give 3. The count starts
            // from 0, so leading rows numbered 0 are not counted: 0,0,1 gives 1.
            int rowNo = 0;
            int lastValueOfControlData = 0;
            foreach (var r in rows)
            {

                var rowNumber = r.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual);
                if (!rowNumber.IsEmpty && rowNumber.Number != lastValueOfControlData)
                {
                    lastValueOfControlData = rowNumber.Number;
                    rowNo += 1;
                }
            }

            return rowNo;
        }

        public IRowData GetRowByIndex(int index)
        {
            // Returns null for a negative index or one past the end, instead of throwing.
            return rows is not null && index >= 0 && index < rows.Count ? rows[index] : null;
        }

        [CanBeNull]
        public IRowData GetRowByUid(Key32 key)
        {
            // Returns null for a uid that has no row.
            return mapControlValue2Row is not null && mapControlValue2Row.ContainsKey(key) ? mapControlValue2Row[key] : null;
        }

        public IEnumerable<IRowData> GetRowRange(int firstIndex, int lastIndex)
        {
            // Both ends are inclusive, and the iterator runs lazily. Indices outside the rows
            // yield null entries instead of being skipped, and firstIndex greater than lastIndex
            // yields nothing.
            for (int idx = firstIndex; idx <= lastIndex; ++idx)
            {
                yield return this.GetRowByIndex(idx);
            }
        }

        public IEnumerable<IRowData> GetRowRange(Key32 firstKey, Key32 lastKey)
        {
            // A key missing from the uid map throws KeyNotFoundException here, before any row is
            // yielded.
            ushort first = (ushort)this.mapControlValue2Row[firstKey].RowIndex;
            ushort last = (ushort)this.mapControlValue2Row[lastKey].RowIndex;
            return this.GetRowRange(first, last);
        }

        public IEnumerable<IRowData> GetRowsOfVisualRow(int rowNo)
        {
            // Keeps the rows whose visual row number equals rowNo, in list order; the query runs
            // lazily when enumerated.
            return rows.Cast<IRowData>()
                .Select(item => new { RowData = item, ControlDataRowNo = item.GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual) })
                .Where(item => item.ControlDataRowNo is not null && item.ControlDataRowNo.Number == rowNo)
                .Select(item => item.RowData);
        }

        public IRowData GetRowByControlData(ControlDataKind kind, int value)
        {
            // RowUid goes through the uid map instead of a scan. The int is cast to uint, so -1
            // becomes 4294967295.
            if (kind == ControlDataKind.RowUid)
            {
                return this.GetRowByUid(new Key32((uint)value));
            }

            // The stored value is compared through the control data's EqualsValue; the uint
            // overload wraps values above int.MaxValue.
            return rows.FirstOrDefault(row => row.UsedControlData.Contains(kind) && row.GetOrDefault<ControlDataBase>(kind).EqualsValue(value));
        }

        public IRowData GetRowByControlData(ControlDataKind kind, uint value)
        {
            if (kind == ControlDataKind.RowUid)
            {
                return this.GetRowByUid(new Key32(value));
            }

            return rows.FirstOrDefault(row => row.UsedControlData.Contains(kind) && row.GetOrDefault<ControlDataBase>(kind).EqualsValue(value));
        }

        public IEnumerable<IRowData> GetRowsByControlData(ControlDataKind kind, int value)
        {
            // Unlike GetRowByControlData, this yields every match and has no RowUid shortcut, so
            // uids are found by scanning too.
            return rows.Where(row => row.UsedControlData.Contains(kind) && row.GetOrDefault<ControlDataBase>(kind).EqualsValue(value));
        }

        public IEnumerable<IRowData> GetRowsByControlData(ControlDataKind kind, uint value)
        {
            return rows.Where(row => row.UsedControlData.Contains(kind) && row.GetOrDefault<ControlDataBase>(kind).EqualsValue(value));
        }

        public IRowData GetNextRow(IRowData row)
        {
            // On the last row, GetRowByIndex gets an index past the end and returns null.
            return this.GetRowByIndex(((RowData)row).RowIndex + 1);
        }

        public IRowData GetNextRow(IRowData row, Func<IRowData, bool> predicate)
        {
            // Scans forward from the row after the given one and returns the first match, or null
            // if there is none.
            int rowIndex = ((RowData)row).RowIndex + 1;
            while (rowIndex < rows.Count)
            {
                var stateDataRow = rows[rowIndex];
                if (predicate(stateDataRow))
                {
                    return stateDataRow;
                }

                ++rowIndex;
            }

            return null;
        }

        public IRowData GetPreviousRow(IRowData row)
        {
            return this.GetRowByIndex(((RowData)row).RowIndex - 1);
        }

        public IRowData GetPreviousRow(IRowData row, Func<IRowData, bool> predicate)
        {
            int rowIndex = ((RowData)row).RowIndex - 1;
            // The upper bound keeps a RowIndex that lies beyond the list from indexing out of
            // range; the scan runs backward toward index 0.
            while (rowIndex >= 0 && rowIndex < rows.Count)
            {
                var stateDataRow = rows[rowIndex];
                if (predicate(stateDataRow))
                {
                    return stateDataRow;
                }

                --rowIndex;
            }

            return null;
        }

        public int FindIndexOfRow(IRowData row)
        {
            // Returns -1 when the row is not in this state, or when the list is null.
            return rows?.IndexOf((RowData)row) ?? -1;
        }

        public void GroupRows(int startIndex, int endIndex)
        {
            // Out-of-range indices return without changing anything, and startIndex greater than
            // endIndex skips the first loop. Rows startIndex..endIndex all get one shared visual
            // number, and every later row is then renumbered after them.
            if (startIndex < 0 ||
                startIndex >= this.NrOfRows ||
                endIndex < 0 ||
                endIndex >= this.NrOfRows)
            {
                return;
            }

            int visualRowNo = 0;
            int valueOfControlData = 0;
            if (startIndex > 0)
            {
                // The group's number is one more than the preceding row's visual number, or 0 when
                // the group starts at the first row.
                visualRowNo = (ushort)(((IControlDataRowNumberVisual)this.GetRowByIndex(startIndex - 1).GetOrDefault(ControlDataKind.RowNumberVisual)).Number + 1);
            }

            IControlDataRowNumberVisualRw controlDataRowNumber;

            for (int rowIdx = startIndex; rowIdx <= endIndex; ++rowIdx)
            {
                IRowData row = this.GetRowByIndex(rowIdx);
                // GetWriteable gives a writable form of the stored number, and Set stores it back
                // on the row.
                controlDataRowNumber = (IControlDataRowNumberVisualRw)row.GetOrDefault(ControlDataKind.RowNumberVisual).GetWriteable();
                controlDataRowNumber.Number = visualRowNo;

                row.Set(ControlDataKind.RowNumberVisual, controlDataRowNumber);
            }

            // Later rows that shared an old number keep sharing a new one; each change in the old
            // number advances the count. For example, the row before the group has 4, so the group
            // gets 5, and later old numbers 5,5,6 become 6,6,7, because valueOfControlData starts
            // at 0.
            for (int rowIdx = endIndex + 1; rowIdx < this.NrOfRows; ++rowIdx)
            {
                IRowData row = this.GetRowByIndex(rowIdx);
                controlDataRowNumber = (IControlDataRowNumberVisualRw)row.GetOrDefault(ControlDataKind.RowNumberVisual).GetWriteable();
                // The old number is compared before it is overwritten; that is why runs of equal
                // numbers survive.
                if (valueOfControlData != controlDataRowNumber.Number)
                {
                    valueOfControlData = controlDataRowNumber.Number;
                    ++visualRowNo;
                }

                controlDataRowNumber.Number = visualRowNo;

                row.Set(ControlDataKind.RowNumberVisual, controlDataRowNumber);
            }
        }

        /// <summary>
        /// First lifts nextRowUid above the highest RowId key. It then walks the rows in order: the
        /// first row with a uid keeps it, and any later row with the same uid gets a fresh one.
        /// Finally it rebuilds the uid map. For example, uids 3,5,3 with nextRowUid 4 move the
        /// counter to 6, the third row gets 6, and the counter ends at 7.
        /// </summary>
        public void CorrectDoubleRowUids()
        {
            var usedUIDs = new HashSet<uint>();
            uint higherKey = 0;
            foreach (var rowData in rows)
            {
                higherKey = Math.Max(higherKey, rowData.RowId.Key);
            }
            if (higherKey >= this.nextRowUid.Key) //increment nextRowUid above highest previously known uid if detected
            {
                higherKey += 1;
                this.nextRowUid.Key = higherKey;
            }

            for (int idx = 0; idx < this.NrOfRows; idx++)
            {
                RowData rowData = (RowData)this.GetRowByIndex(idx);
                Key32 uid = rowData.GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid;
                uint key = uid.Key;
                if (usedUIDs.Contains(key))
                {
                    Key32 key32 = this.GetNextKey32Value();
                    rowData.Set(ControlDataKind.RowUid, new ControlDataRowUid(key32));
                }
                else
                {
                    usedUIDs.Add(key);
                }
            }
            // ToDictionary throws ArgumentException if two rows still share a uid.
            mapControlValue2Row = rows.ToDictionary(sdr => sdr.GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid);
        }

        public bool IsNextUniqueIdInvalid()
        {
            // True when some row's uid is at or above nextRowUid, meaning GetNextKey32Value could
            // hand out a uid already in use. For example, nextRowUid 4 and a row with uid 4 give
            // true.
            bool isInvalid = rows.Any(r => r.GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid.Key >= this.nextRowUid.Key);
            return isInvalid;
        }

        internal void SetRow(int idx, IRowData newState)
        {
            // An index outside the current rows is ignored, so this replaces rows but never adds
            // any.
            if (rows is not null && idx >= 0 && idx < rows.Count)
            {
                // The stored row is a clone, so later changes to newState do not reach this state.
                rows[idx] = (RowData)newState.LanvemexClone();
                // The clone is handed to this state, whatever state the source row belongs to.
                rows[idx].State = this;
                // The map entry is keyed by the source row's RowId but points at the stored clone.
                mapControlValue2Row[((RowData)newState).RowId] = this.rows[idx];
            }
        }

        /// <summary>Whether the state keeps region data of its rows.</summary>
        public bool IsRegionDataActive => this.isRegionDataActive;

        /// <summary>
        /// Sets the next row uid above the highest uid of the rows, so a new key repeats none.
        /// </summary>
        private void UpdateNextKey()
        {
            foreach (var r in this.rows)
            {
                uint key = r.GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid.Key;
                // For example, uids 2 and 7 with nextRowUid 5 leave it at 8; keys below the
                // counter change nothing.
                if (key >= this.nextRowUid.Key)
                    this.nextRowUid = new Key32(key + 1);
            }
        }

        /// <summary>
        /// The region of the whole pattern of a state, which CreateStateData spans over all rows:
        /// a state of its own has none; a derived state that keeps one gives it.
        /// </summary>
        protected virtual IRegionDataBase GetPatternRegionData()
        {
            return null;
        }

        /// <summary>The state's data contracts are its rows and columns, made empty in the constructor: nothing more to set up.</summary>
        private void InitDataContracts()
        {
        }

        // ReSharper disable once InconsistentNaming
        private Key32 GetNextKey32Value()
        {
            // Returns the current counter and then increments it, so consecutive calls give
            // consecutive uids.
            Key32 key32 = new Key32(this.nextRowUid.Key);
            this.nextRowUid.Key += 1;
            return key32;
        }

        #endregion framework
        #region customization

        public static string AssemblyFullName => assemblyFullName;

        public virtual void CopyContent(IStateDataBase targetState, bool withRows)
        {
            var targetPatternData = (StateDataBase)targetState;
            // Keeps SetModified on the target silent until the copy is done.
            targetPatternData.copyingState = true;
            targetPatternData.nextRowUid = new Key32(this.nextRowUid.Key);
            // The list is new, but it holds the same comment objects; machine data, on the other
            // hand, is cloned.
            targetPatternData.comment = new List<ICommentData>(this.comment);
            targetPatternData.rackingMode = this.rackingMode;
            targetPatternData.machineData = (MachineData)this.machineData.Clone();
            // The presenter is shared by reference, not copied.
            targetPatternData.@interface = this.@interface;
            if (withRows)
            {
                targetPatternData.hashRowDataOfControlDataAndNeedleData = (HashRowDataOfControlDataAndNeedleData)this.hashRowDataOfControlDataAndNeedleData.Clone();
                // The cloned hash records the source's row count.
                targetPatternData.hashRowDataOfControlDataAndNeedleData.HashedMRow = this.NrOfRows;
            }

            targetPatternData.historyOfNeedleData = (HistoryOfNeedleData)this.historyOfNeedleData.Clone();
            // The cloned history still refers to the source; this points it at the target.
            targetPatternData.historyOfNeedleData.HostData = targetPatternData;
            if (withRows)
            {
                // SetRow ignores indices the target does not have, so source rows beyond the
                // target's row count are dropped, and extra target rows stay as they were.
                for (int idxRow = 0; idxRow < this.NrOfRows; idxRow++)
                    targetPatternData.SetRow(idxRow, this.GetRowByIndex(idxRow));

                // The uid counter is lifted above the copied uids only when the target keeps
                // region data.
                if (targetPatternData.IsRegionDataActive)
                    targetPatternData.UpdateNextKey();
                // The target's regions are replaced by clones of the source's.
                targetPatternData.lstRegionData.Clear();
                foreach (var regionData in this.lstRegionData)
                {
                    targetPatternData.lstRegionData.Add(regionData.LanvemexClone());
                }
            }

            // Columns are copied by index whether or not rows are copied.
            for (int idxCol = 0; idxCol < this.columns.Count; idxCol++)
                targetPatternData.SetColumn(idxCol, this.GetColumnByIndex(idxCol));

            targetPatternData.copyingState = false;
        }

        public virtual IStateDataPresenter UP
        {
            get { return this.@interface; }
            set { this.@interface = value; }
        }

        public virtual void CreateStateData(int needleCount, int rowCount)
        {
            // Negative counts throw; the message text is passed as the parameter name.
            if (needleCount < 0 || rowCount < 0)
            {
                throw new ArgumentOutOfRangeException($"{nameof(CreateStateData)}({needleCount},{rowCount})");
            }

            // The needle hash is sized to needleCount before any row is made.
            this.hashRowDataOfControlDataAndNeedleData.CreateArrayWithNeedles(needleCount);
            this.nrOfNeedles = needleCount;
            // The defaults of a new needle are made for the state's width when it first gets one.
            this.defaultNeedleData ??= new global::LanvemexVisions.PatternData.State.DefaultNeedleData(needleCount);
            // Rows are appended after any existing ones, and their numbers continue from the
            // current count: with 3 rows and rowCount 2, the new rows get 4 and 5. Columns, by
            // contrast, are cleared and made again.
            for (int idxRow = 0; idxRow < rowCount; idxRow++)
            {
                RowData row = new RowData(this);
                row.Set(ControlDataKind.RowUid, new ControlDataRowUid(this.GetNextKey32Value()));
                row.Set(ControlDataKind.RowNumber, new ControlDataRowNumber((ushort)(this.rows.Count + 1)));
                // UP must already be set when rowCount is above zero, or this throws
                // NullReferenceException.
                if (this.UP.NeedsVisualRowNumbers())
                {
                    row.Set(ControlDataKind.RowNumberVisual, new ControlDataRowNumberVisual((ushort)(this.rows.Count + 1)));
                }

                this.rows.Add(row);
            }

            // The map is rebuilt over all rows; duplicate uids make ToDictionary throw
            // ArgumentException.
            this.mapControlValue2Row = this.rows.ToDictionary(sdr => sdr.GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid);

            this.columns.Clear();
            for (int idxCol = 0; idxCol < needleCount; idxCol++)
            {
                ColumnData column = new ColumnData(this);
                // Columns are numbered 1 to needleCount through the same RowNumber control data
                // kind as rows.
                column.Set(ControlDataKind.RowNumber, new ControlDataRowNumber((ushort)(this.columns.Count + 1)));
                this.columns.Add(column);
            }

            // Machine values come from the shared inter-process storage, not from needleCount.
            var storage = Lanvemex.DependencyInjectionFactory.GetInstance<IInterProcessData>();
            this.machineData.NrOfNeedles = storage.CylinderNeedles;
            this.machineData.WbsNeedles = storage.BackNeedles;
            this.machineData.DblDialNeedles = storage.DoubleDialNeedles;
            this.machineData.RibCylNeedles = storage.RibCylinderNeedles;
            this.machineData.CylinderDiameter = storage.CylinderDiameter;
            this.machineData.AngleCam = storage.CylinderCam;
            this.machineData.SystemId = storage.SystemId;
            this.machineData.RibCylNeedlesShifted = (short)storage.RibCylinderNeedlesMirrored;
            this.machineData.WbsNeedlesGated = (short)storage.BackNeedlesCm3;
            this.machineData.WbsNeedlesShifted = (short)storage.BackNeedlesMirrored;
            var pd = this.GetPatternRegionData();
            if (pd is not null)
            {
                // First and Last throw InvalidOperationException on a state without rows whenever
                // a pattern region is returned.
                pd.AssociatedStartRowId = this.rows.First().RowId;
                pd.AssociatedEndRowId = this.rows.Last().RowId;
                this.lstRegionData.Add(pd);
            }
        }

        public virtual void SetModified()
        {
            if (!this.copyingState)
            {
                // Does nothing while a copy runs or when no presenter is set.
                this.UP?.SetModified();
            }
        }

        public YarnCarrierDataStatusQuo YarnCarrierDataStatusQuo => yarnCarrierDataStatusQuo;

        public bool IsUndoAbility
        {
            get { return undoAble; }
            set
            {
                // The flag is pushed into every row's needle and control data, into every column's
                // control data, into the hash, and into history entries. Each cast throws if an
                // item lacks the interface.
                undoAble = value;
                foreach (RowData stateDataRow in this.rows)
                {
                    foreach (NeedleDataKind kind in stateDataRow.UsedNeedleData)
                    {
                        ((INeedleDataRel)stateDataRow.GetOrDefault(kind)).IsUndoAble = value;
                    }

                    foreach (ControlDataKind controlKind in stateDataRow.UsedControlData)
                    {
                        ((IStateDataBaseRel)stateDataRow.GetOrDefault(controlKind)).IsUndoAble = value;
                    }
                }

                foreach (var column in this.columns)
                {
                    foreach (ControlDataKind kind in column.UsedControlData)
                    {
                        ((IStateDataBaseRel)column.Get(kind)).IsUndoAble = value;
                    }
                }

                this.hashRowDataOfControlDataAndNeedleData.IsUndoAble = value;
                // Tries every ControlDataKind on the history, and skips entries that are null or
                // not IStateDataBaseRel.
                foreach (ControlDataKind kind in Enum.GetValues(typeof(ControlDataKind)))
                {
                    if (this.historyOfNeedleData[kind] is IStateDataBaseRel stateDataBaseRel)
                    {
                        stateDataBaseRel.IsUndoAble = value;
                    }
                }
            }
        }

        #endregion customization

        #region basic information
        public int NrOfNeedles => nrOfNeedles;
        /// <summary>
        /// Gives 0 when the list is null; otherwise it gives the count.
        /// </summary>
        public int NrOfRows => this.rows is not null && this.rows.Count > 0 ? this.rows.Count : 0;
        public abstract StateKind StateKind { get; }
        public abstract IPatternData FindPatternData();
        public abstract IMachineData FindMachineData();
        public abstract IConfigurationData FindConfigurationData();
        public abstract ITableData FindTableData();
        public abstract ITableData FindTableData(TableKind kind);
        public abstract IKnittingElementsDataPresenter FindKnittingElementsDataPresenter();
        /// <summary>
        /// Defaults to the name of the state kind.
        /// </summary>
        protected virtual string Identifier => StateKind.ToString();
        #endregion basic information

        #region columns

        public IEnumerable<IColumnData> Columns => columns;
        public IColumnData GetColumnByIndex(int index)
        {
            return this.columns is not null && index >= 0 && index < this.columns.Count ? this.columns[index] : null;
        }
        public int IndexOfColumn(IColumnData column)
        {
            return this.columns?.IndexOf((ColumnData)column) ?? -1;
        }
        /// <summary>
        /// Returns each control data kind that is non-empty in at least one row or in the history,
        /// in first-seen order and without duplicates; it returns null if rows is null.
        /// </summary>
        public ControlDataKind[] GetUsedKindsOfControlDataWithoutEmpty
        {
            get
            {
                if (this.rows is null)
                {
                    return null;
                }

                List<ControlDataKind> kinds = new List<ControlDataKind>();
                foreach (RowData stateDataRow in this.rows)
                {
                    foreach (ControlDataKind kind in stateDataRow.UsedControlData)
                    {
                        // A kind already added is skipped before its value is checked.
                        if (!kinds.Contains(kind) && !stateDataRow.GetOrDefault(kind).IsEmpty)
                        {
                            kinds.Add(kind);
                        }
                    }
                }

                foreach (IStateDataBaseRel controlData in this.historyOfNeedleData.ControlData)
                {
                    if (controlData is not null &&
                        !controlData.IsEmpty &&
                        !kinds.Contains(controlData.Kind))
                    {
                        kinds.Add(controlData.Kind);
                    }
                }
                return kinds.ToArray();
            }
        }
        #endregion columns

        #region others / obsolete

        /// <summary>
        /// Largest absolute value among the four racking values over all rows, or 0 without rows;
        /// for example, values -3 and 2 give 3. Iterating over a ToList copy means rows changed
        /// during the loop do not break it.
        /// </summary>
        public byte GetMaxRackingRear()
        {
            byte maxRacking = 0;
            if (this.rows is not null)
            {
                foreach (var r in this.rows.ToList())
                {
                    var racking = r.GetOrDefault<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue);
                    var rra = r.GetOrDefault<IControlDataRackingAdditionalRightValue>(ControlDataKind.RackingAdditionalRightValue);
                    var rfa = r.GetOrDefault<IControlDataRackingAdditionalFrontValue>(ControlDataKind.RackingAdditionalFrontValue);
                    var rrab = r.GetOrDefault<IControlDataRackingAdditionalRearValue>(ControlDataKind.RackingAdditionalRearValue);
                    maxRacking = Math.Max(maxRacking, (byte)Math.Abs(racking.Value));
                    maxRacking = Math.Max(maxRacking, (byte)Math.Abs(rra.Value));
                    maxRacking = Math.Max(maxRacking, (byte)Math.Abs(rfa.Value));
                    maxRacking = Math.Max(maxRacking, (byte)Math.Abs(rrab.Value));
                }
            }
            return maxRacking;
        }

        /// <summary>
        /// Unlike GetMaxRackingRear, the values are cast to byte without Math.Abs; for example,
        /// values 2 and 5 give 5.
        /// </summary>
        public byte GetMaxRackingToRightRear()
        {
            byte maxRackingRight = 0;
            if (this.rows is not null)
            {
                foreach (var r in this.rows.ToList())
                {
                    var racking = r.GetOrDefault<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue);
                    var rra = r.GetOrDefault<IControlDataRackingAdditionalRightValue>(ControlDataKind.RackingAdditionalRightValue);
                    var rfa = r.GetOrDefault<IControlDataRackingAdditionalFrontValue>(ControlDataKind.RackingAdditionalFrontValue);
                    var rrab = r.GetOrDefault<IControlDataRackingAdditionalRearValue>(ControlDataKind.RackingAdditionalRearValue);
                    maxRackingRight = Math.Max(maxRackingRight, (byte)racking.Value);
                    maxRackingRight = Math.Max(maxRackingRight, (byte)rra.Value);
                    maxRackingRight = Math.Max(maxRackingRight, (byte)rfa.Value);
                    maxRackingRight = Math.Max(maxRackingRight, (byte)rrab.Value);
                }
            }
            return maxRackingRight;
        }

        #endregion others / obsolete


        #endregion IStateDataBase
    }
}
