/*
 * Represents one pattern row as two maps: control data for the row and needle data arrays. Each
 * map falls back to the owner state's defaults for any kind the row does not hold itself. Edits go
 * through Set, SetNeedleData and the needle insert, move and delete methods. When racking is
 * enabled, the insert and delete methods shift the columns of rear arrays by the row's rear
 * racking value. Two derived values, the row-sign array and the needle-action cache, are rebuilt
 * lazily behind a dirty flag or a null cache. Control-data removal and selection changes are
 * recorded in the open transaction and the owner's pending-change message, and Save and Load move
 * the row to and from XML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Infrastructure;
using A;
using VisionApp.UserLibraries;

namespace Lanvemex.Components.Data.PatternData.State
{
    [DebuggerDisplay("RowNr = {RowNumber}, IsSelected={IsSelected}")]
    internal sealed partial class RowData : IRowData, ISimpleRowData, IDataContract, ILanvemexCloneable<IRowData>, IMetaDataPresenter, IModifyEnqueue
    {
        #region Static members

        /// <summary>
        /// Evaluated once, when the type is first initialized, from the security rights; a later
        /// change of rights is not seen through this field.
        /// </summary>
        private static readonly bool IsPlusEdition = AccessSecurity.IsRightGranted(SecurityRights.PlusEdition);

        /// <summary>
        /// Gets the name of the control data collection.
        /// </summary>
        public static string GetWordControlData()
        {
            // The name comes from the generic map type itself, so it is the same for every row and
            // needs no instance.
            return ControlDataMap<IControlDataBase>.GetName();
        }

        #endregion

        /// <summary>
        /// Selected control-data kinds per selection kind. Only the None, Selection and
        /// CanbusEditing keys exist, because both constructors add exactly these three. Indexing
        /// with any other SelectionKind throws KeyNotFoundException, which is why several methods
        /// test the kind first or go through IsAllowedForSelectionKind.
        /// </summary>
        private readonly Dictionary<SelectionKind, HashSet<ControlDataKind>> m_selectionKindCds;
        /// <summary>
        /// Control data this row holds itself. A kind missing here means the row uses the owner's
        /// DefaultControlData for it, which is what IsDefault(ControlDataKind) reports and what
        /// Save leaves out.
        /// </summary>
        private readonly ControlDataMap<ControlDataBase> m_controlData;
        /// <summary>
        /// Cached row number, where -1 means not read yet; RowNumber and RowIndex then load it from
        /// the RowNumber control data. Set keeps it current whenever a RowNumber entry is written.
        /// </summary>
        private int m_rowNumber;
        /// <summary>
        /// Cached row uid, where Key32.Empty means not read yet; RowId loads it from the RowUid
        /// control data on first use, and Set refreshes it when a RowUid entry is written.
        /// </summary>
        private Key32 m_rowId;
        /// <summary>
        /// The state this row belongs to. It supplies the default control data, the CopyOnSet
        /// policy, the pending-change message, the needle count and SetModified. SetModified
        /// tolerates a null owner, but most other members use it without a check.
        /// </summary>
        private IStateDataBase m_owner;
        /// <summary>
        /// Knit-in and knit-out meta data. LanvemexClone, CopyTo and CopyMetaDataFrom clone it
        /// rather than share it, while SwapWith exchanges the two instances by reference.
        /// </summary>
        private KnitInOutRowMetaData m_metaData;
        /// <summary>
        /// Needle arrays this row holds itself, keyed by kind. A kind that is absent reads as the
        /// pattern's default array. RowSignsRO is kept here too, but it is derived and only
        /// UpdateRowSigns writes it.
        /// </summary>
        private Dictionary<NeedleDataKind, NeedleDataBase> m_needleData;
        /// <summary>
        /// True when the RowSignsRO array may no longer match the needle actions or symbol ids. The
        /// next request for RowSignsRO through either GetOrDefault overload rebuilds it first.
        /// </summary>
        private bool m_searchRowDataDirty;
        /// <summary>
        /// Distinct set of all needle action ids on the front and rear beds. Null means stale, and
        /// each row-kind query rebuilds it through UpdateNeedleActionCache. Only UpdateRowSigns and
        /// SwapWith clear it, so plain needle-data writes leave it as it was until one of these
        /// runs.
        /// </summary>
        private HashSet<NeedleActionId> m_attributeRowSignsCache;
        /// <summary>
        /// Bitwise OR of every action id in the cache, cast to byte, so IsKnitRow, IsTransferRow
        /// and the like reduce to one mask test each.
        /// </summary>
        private byte m_needleActionFlags;

        /// <summary>
        /// Builds an empty row bound to owner: no own control or needle data, number and uid not
        /// read yet, and row signs marked dirty so the first RowSignsRO request builds them.
        /// </summary>
        public RowData(IStateDataBase owner)
        {
            // The three selection kinds added here are the only keys this dictionary ever gets;
            // later code indexes it directly with them.
            Dictionary<SelectionKind, HashSet<ControlDataKind>> selectionKindCds = new Dictionary<SelectionKind, HashSet<ControlDataKind>>();
            selectionKindCds.Add(SelectionKind.None, new HashSet<ControlDataKind>());
            selectionKindCds.Add(SelectionKind.Selection, new HashSet<ControlDataKind>());
            selectionKindCds.Add(SelectionKind.CanbusEditing, new HashSet<ControlDataKind>());
            m_selectionKindCds = selectionKindCds;

            m_controlData = new ControlDataMap<ControlDataBase>();
            // -1 is the "not read" marker that RowNumber and RowIndex test; a real row number is
            // expected to be 1 or more.
            m_rowNumber = -1;
            m_rowId = Key32.Empty;

            m_metaData = new KnitInOutRowMetaData();
            m_needleData = new Dictionary<NeedleDataKind, NeedleDataBase>();
            m_searchRowDataDirty = true;

            m_owner = owner;
        }

        /// <summary>
        /// Owner-less constructor used by LanvemexClone, which assigns m_owner in its object
        /// initializer straight after. Apart from the owner, it sets up the same empty state as the
        /// public constructor.
        /// </summary>
        private RowData()
        {
            Dictionary<SelectionKind, HashSet<ControlDataKind>> selectionKindCds = new Dictionary<SelectionKind, HashSet<ControlDataKind>>();
            selectionKindCds.Add(SelectionKind.None, new HashSet<ControlDataKind>());
            selectionKindCds.Add(SelectionKind.Selection, new HashSet<ControlDataKind>());
            selectionKindCds.Add(SelectionKind.CanbusEditing, new HashSet<ControlDataKind>());
            m_selectionKindCds = selectionKindCds;

            m_controlData = new ControlDataMap<ControlDataBase>();
            m_rowNumber = -1;
            m_rowId = Key32.Empty;

            m_metaData = new KnitInOutRowMetaData();
            m_needleData = new Dictionary<NeedleDataKind, NeedleDataBase>();
            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Resolves the pattern state from the owner on every access. Needle-data defaults and the
        /// writable arrays made by Create come from here rather than from m_owner directly.
        /// </summary>
        private PatternStateData Pattern
        {
            get { return PatternStateData.Of(m_owner); }
        }

        #region IRowData Members

        /// <summary>
        /// Returns this row's own entry for the kind, otherwise the owner's default. Returns null
        /// when neither exists.
        /// </summary>
        public IControlDataBase GetOrDefault(ControlDataKind kind)
        {
            ControlDataBase row;
            if (!m_controlData.TryGetValue(kind, out row))
            {
                // Return a clone of the DefaultValue cases the client will update it and it will be a reference.
                row = (ControlDataBase)m_owner.DefaultControlData.Get(kind);
                if (row != null)
                {
                    // When CopyOnSet is on, the shared default instance itself is handed out, so a
                    // caller must not edit the result in place; when it is off, the result is a
                    // private clone.
                    if (!m_owner.CopyOnSet)
                    {
                        row = (ControlDataBase)row.LanvemexClone();
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// Same lookup as the non-generic overload, cast to T through object. A null result stays
        /// null for a reference-type T, and a value of another type throws InvalidCastException.
        /// </summary>
        public T GetOrDefault<T>(ControlDataKind kind) where T : IControlDataBase
        {
            ControlDataBase row;
            if (!m_controlData.TryGetValue(kind, out row))
            {
                // Return a clone of the DefaultValue cases the client will update it and it will be a reference.
                row = (ControlDataBase)m_owner.DefaultControlData.Get(kind);
                if (row != null)
                {
                    if (!m_owner.CopyOnSet)
                    {
                        row = (ControlDataBase)row.LanvemexClone();
                    }
                }
            }
            return (T)(object)row;
        }

        /// <summary>
        /// Setzt den Wert für den übergebenen Schlüssel.
        /// </summary>
        public void Set(ControlDataKind kind, IControlDataBaseRw value)
        {
            Set(kind, value, true);
        }

        /// <summary>
        /// Stores a control-data value, cloned unless shouldClone is false; in that case the
        /// caller's instance becomes the row's, and later edits to it show in the row. A null value
        /// stores nothing but still marks the owner modified.
        /// </summary>
        public void Set(ControlDataKind kind, IControlDataBaseRw dataArray, bool shouldClone = true)
        {
            // RowMap is never replaced through Set. The early return also skips SetModified, so
            // the owner is not marked modified by this call.
            if (kind == ControlDataKind.RowMap)
            {
                return;
            }

            if (dataArray != null)
            {
                if (shouldClone)
                {
                    // The clone goes through ILanvemexCloneable, so the value passed in must
                    // implement it, or the cast throws InvalidCastException.
                    m_controlData.Set(kind, (ControlDataBase)((ILanvemexCloneable<IControlDataBaseRw>)dataArray).LanvemexClone());
                }
                else
                {
                    m_controlData.Set(kind, (ControlDataBase)dataArray);
                }

                // Keeps the lazily read caches in step with the stored value; without this,
                // RowNumber, RowIndex and RowId would go on returning the value read before.
                switch (kind)
                {
                    case ControlDataKind.RowNumber:
                        m_rowNumber = ((IControlDataRowNumber)dataArray).Number;
                        break;
                    case ControlDataKind.RowUid:
                        m_rowId = ((IControlDataRowUid)dataArray).RowUid;
                        break;
                }
            }

            m_owner.SetModified();
        }

        /// <summary>
        /// Snapshot of the kinds the row holds itself; defaults are not listed. It is a new array,
        /// so callers may change the row while iterating it, as CopyControlDataTo does.
        /// </summary>
        public ControlDataKind[] UsedControlData => m_controlData.Keys.ToArray();

        /// <summary>
        /// Löscht den Wert für den übergebenen Schlüssel.
        /// </summary>
        public void Remove(ControlDataKind kind)
        {
            // Only kinds that have a default can be removed, so that GetOrDefault still finds a
            // value afterwards. For any other kind the call does nothing at all, not even
            // SetModified.
            if (m_owner.DefaultControlData.ContainsKind(kind))
            {
                // When a transaction is open, a Removed task item is built before the entry is
                // removed, so its parameters can capture the old state. The parameters are, in
                // order: the kind, the previous value (null when the row only had the default) and
                // null as the new value.
                ITransactionTask transaction = TransactionManager.Instance.Current;
                ITaskItemDataObject taskItem = null;
                if (transaction != null && transaction.IsOpened)
                {
                    taskItem = transaction.CreateDataObjectElement(m_owner as ITransactionClient);
                    taskItem.Type = TransactionModification.Removed;
                    taskItem.Reference = this;
                    taskItem.Parameters.Add(kind);
                    taskItem.Parameters.Add(m_controlData.ContainsKey(kind) ? m_controlData[kind] : null);
                    taskItem.Parameters.Add(null);
                }

                // Removing a kind the row does not hold is harmless; the row simply goes on
                // reading the default.
                m_controlData.Remove(kind);

                // The task item is added to the transaction under a lock on it, after the change
                // itself, the same way SelectCd and DeselectCd record theirs.
                if (taskItem != null)
                {
                    lock (transaction)
                    {
                        transaction.Add(taskItem);
                    }
                }

                // If a pending-change message is being collected, it gets ControlDataChanged, the
                // kind and this row's zero-based RowIndex.
                if (m_owner.PendingChanges != null)
                {
                    m_owner.PendingChanges.Kind |= StateDataChangedMessage.ChangeKind.ControlDataChanged;
                    m_owner.PendingChanges.ChangedControlData.Add(kind);
                    m_owner.PendingChanges.ChangedRows.Add(RowIndex);
                }

                // Removing the row's rear racking value makes the default racking apply, so the
                // rear needle arrays get their offset reset to that default. For example, a row
                // racked by 2 with a default of 0 goes back to offset 0.
                if (kind == ControlDataKind.RackingRearValue)
                {
                    sbyte newValue = m_owner.DefaultControlData.Get<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue).Value;

                    UpdateNeedleDataRacking(newValue);
                }

                m_owner.SetModified();
            }
        }

        /// <summary>
        /// True when the row holds no own entry for the kind and reads the default instead.
        /// </summary>
        public bool IsDefault(ControlDataKind kind)
        {
            return !m_controlData.ContainsKey(kind);
        }

        /// <summary>
        /// Sets the racking offset on five rear needle kinds. An array the row holds is changed in
        /// place, because GetOrDefault returns the stored instance. A missing array is created from
        /// the pattern default, given the offset, and stored through SetNeedleData without cloning,
        /// which flags it Modified and marks the owner modified.
        /// </summary>
        public void UpdateNeedleDataRacking(sbyte racking)
        {
            if (m_needleData.ContainsKey(NeedleDataKind.ColorIndexesRear))
            {
                GetOrDefault<NeedleDataColorIndexRearSparseArray>(NeedleDataKind.ColorIndexesRear).RackingOffset = racking;
            }
            else
            {
                NeedleDataColorIndexRearSparseArray data = Create<NeedleDataColorIndexRearSparseArray>(NeedleDataKind.ColorIndexesRear);
                data.RackingOffset = racking;
                SetNeedleData(NeedleDataKind.ColorIndexesRear, data, false);
            }

            if (m_needleData.ContainsKey(NeedleDataKind.NeedleActionsRear))
            {
                GetOrDefault<NeedleDataNeedleActionRearSparseArray>(NeedleDataKind.NeedleActionsRear).RackingOffset = racking;
            }
            else
            {
                NeedleDataNeedleActionRearSparseArray data = Create<NeedleDataNeedleActionRearSparseArray>(NeedleDataKind.NeedleActionsRear);
                data.RackingOffset = racking;
                SetNeedleData(NeedleDataKind.NeedleActionsRear, data, false);
            }

            if (m_needleData.ContainsKey(NeedleDataKind.YarnIndex3RearRO))
            {
                GetOrDefault<YarnIndex3RearNeedleData>(NeedleDataKind.YarnIndex3RearRO).RackingOffset = racking;
            }
            else
            {
                YarnIndex3RearNeedleData data = Create<YarnIndex3RearNeedleData>(NeedleDataKind.YarnIndex3RearRO);
                data.RackingOffset = racking;
                SetNeedleData(NeedleDataKind.YarnIndex3RearRO, data, false);
            }

            if (m_needleData.ContainsKey(NeedleDataKind.StitchLengthSecondRear))
            {
                GetOrDefault<NeedleDataStitchLengthSecondRear>(NeedleDataKind.StitchLengthSecondRear).RackingOffset = racking;
            }
            else
            {
                NeedleDataStitchLengthSecondRear data = Create<NeedleDataStitchLengthSecondRear>(NeedleDataKind.StitchLengthSecondRear);
                data.RackingOffset = racking;
                SetNeedleData(NeedleDataKind.StitchLengthSecondRear, data, false);
            }

            if (m_needleData.ContainsKey(NeedleDataKind.RackingMarkRO))
            {
                GetOrDefault<RackingMarkNeedleData>(NeedleDataKind.RackingMarkRO).RackingOffset = racking;
            }
            else
            {
                RackingMarkNeedleData data = Create<RackingMarkNeedleData>(NeedleDataKind.RackingMarkRO);
                data.RackingOffset = racking;
                SetNeedleData(NeedleDataKind.RackingMarkRO, data, false);
            }

            // The pending-change message, if any, is updated under its own lock with
            // NeedleDataChanged and this row's index.
            StateDataChangedMessage stateChanged = m_owner.PendingChanges;
            if (stateChanged != null)
            {
                lock (stateChanged)
                {
                    stateChanged.Kind |= StateDataChangedMessage.ChangeKind.NeedleDataChanged;
                    stateChanged.ChangedRows.Add(RowIndex);
                }
            }
        }

        /// <summary>
        /// Kopiert die Controldaten dieses Objektes in das übergebene Objekt.
        /// </summary>
        public void CopyControlDataTo(RowData target)
        {
            // Iterates the kinds the row holds and skips RowMap, so the target keeps its own. Each
            // write goes straight into the target's map and bypasses Set, so no transaction item,
            // change message or SetModified results, and the target's number and uid caches are
            // not refreshed.
            foreach (ControlDataKind cds in UsedControlData)
            {
                if (cds == ControlDataKind.RowMap)
                {
                    continue;
                }

                CopyControlDataTo(target, cds);
            }
        }

        /// <summary>
        /// Kopiert eine ControlData in ein anderes Zeilenobjekt.
        /// </summary>
        public void CopyControlDataTo(RowData targetRow, ControlDataKind cdKind)
        {
            // Reads through GetOrDefault, so a kind this row does not hold copies the default; the
            // value is cloned so the two rows never share an instance.
            var iControlData = (ControlDataBase)GetOrDefault(cdKind);
            RowData row = targetRow;
            row.m_controlData.Set(cdKind, (ControlDataBase)iControlData.LanvemexClone());

            if (cdKind == ControlDataKind.RowNumber)
            {
                m_rowNumber = ((IControlDataRowNumber)iControlData).Number;
            }
            else if (cdKind == ControlDataKind.RowUid)
            {
                m_rowId = ((IControlDataRowUid)iControlData).RowUid;
            }
        }

        /// <summary>
        /// Gibt die aktuellen Selektions-Informationen zurück.
        /// </summary>
        public Dictionary<SelectionKind, HashSet<ControlDataKind>> ControlDataSelections
        {
            // Each set is copied into a new dictionary, so callers cannot change the row's
            // selection state through the result.
            get
            {
                var dic = new Dictionary<SelectionKind, HashSet<ControlDataKind>>();
                dic.Add(SelectionKind.None, new HashSet<ControlDataKind>(m_selectionKindCds[SelectionKind.None]));
                dic.Add(SelectionKind.Selection, new HashSet<ControlDataKind>(m_selectionKindCds[SelectionKind.Selection]));
                dic.Add(SelectionKind.CanbusEditing, new HashSet<ControlDataKind>(m_selectionKindCds[SelectionKind.CanbusEditing]));
                return dic;
            }
        }

        /// <summary>
        /// Gibt die selektierten Controldaten für die jeweilige SelectionKind zurück.
        /// </summary>
        public HashSet<ControlDataKind> GetSelectedControlData(SelectionKind selectionKind)
        {
            // Kinds other than the three stored ones get an empty set instead of the
            // KeyNotFoundException the dictionary indexer would throw.
            if (selectionKind == SelectionKind.None
                || selectionKind == SelectionKind.Selection
                || selectionKind == SelectionKind.CanbusEditing)
            {
                return new HashSet<ControlDataKind>(m_selectionKindCds[selectionKind]);
            }

            return new HashSet<ControlDataKind>();
        }

        /// <summary>
        /// Adds kind to the selection set for selectionkind. It does nothing when the kind is
        /// already selected, so no duplicate task item or change message is produced. A selection
        /// kind outside the three stored ones throws KeyNotFoundException from the dictionary
        /// indexer.
        /// </summary>
        public void SelectCd(ControlDataKind kind, SelectionKind selectionkind = SelectionKind.Selection)
        {
            if (!m_selectionKindCds[selectionkind].Contains(kind))
            {
                // The Select task item stores only the control-data kind, not the selection kind
                // it was selected under.
                ITransactionTask transaction = TransactionManager.Instance.Current;
                ITaskItemDataObject taskItem = null;
                if (transaction != null && transaction.IsOpened)
                {
                    taskItem = transaction.CreateDataObjectElement(m_owner as ITransactionClient);
                    taskItem.Type = TransactionModification.Select;
                    taskItem.Reference = this;
                    taskItem.Parameters.Add(kind);
                }

                m_selectionKindCds[selectionkind].Add(kind);

                if (taskItem != null)
                {
                    lock (transaction)
                    {
                        transaction.Add(taskItem);
                    }
                }

                // Reports ControlDataSelectionChanged for this row to the pending-change message,
                // if one exists.
                if (m_owner.PendingChanges != null)
                {
                    m_owner.PendingChanges.Kind |= StateDataChangedMessage.ChangeKind.ControlDataSelectionChanged;
                    m_owner.PendingChanges.ChangedRows.Add(RowIndex);
                }
            }
        }

        /// <summary>
        /// Counterpart of SelectCd. It acts only when the kind is currently selected: it records a
        /// Deselect task item, removes the kind and reports ControlDataSelectionChanged. An unknown
        /// selection kind throws KeyNotFoundException.
        /// </summary>
        public void DeselectCd(ControlDataKind kind, SelectionKind selectionkind = SelectionKind.Selection)
        {
            if (m_selectionKindCds[selectionkind].Contains(kind))
            {
                ITransactionTask transaction = TransactionManager.Instance.Current;
                ITaskItemDataObject taskItem = null;
                if (transaction != null && transaction.IsOpened)
                {
                    taskItem = transaction.CreateDataObjectElement(m_owner as ITransactionClient);
                    taskItem.Type = TransactionModification.Deselect;
                    taskItem.Reference = this;
                    taskItem.Parameters.Add(kind);
                }

                m_selectionKindCds[selectionkind].Remove(kind);

                if (taskItem != null)
                {
                    lock (transaction)
                    {
                        transaction.Add(taskItem);
                    }
                }

                if (m_owner.PendingChanges != null)
                {
                    m_owner.PendingChanges.Kind |= StateDataChangedMessage.ChangeKind.ControlDataSelectionChanged;
                    m_owner.PendingChanges.ChangedRows.Add(RowIndex);
                }
            }
        }

        /// <summary>
        /// Deselektiert alle Controldaten für die jeweilige <see cref="SelectionKind"/>.
        /// </summary>
        public void ClearSelectedCds(SelectionKind selectionKind)
        {
            // ToArray takes a snapshot because DeselectCd removes from the live set during the
            // loop, and enumerating a HashSet while it changes throws InvalidOperationException.
            // Each kind is recorded as a separate Deselect item.
            foreach (var selectedCd in m_selectionKindCds[selectionKind].ToArray())
            {
                DeselectCd(selectedCd, selectionKind);
            }
        }

        /// <summary>
        /// True only for None, Selection and CanbusEditing, the keys the constructors create;
        /// callers use it to avoid the indexer's KeyNotFoundException.
        /// </summary>
        public bool IsAllowedForSelectionKind(SelectionKind selectionKind)
        {
            return m_selectionKindCds.ContainsKey(selectionKind);
        }

        /// <summary>
        /// Lists every SelectionKind value. A kind without a stored set maps to an empty set
        /// through GetSelectedControlData, and every set is a copy.
        /// </summary>
        public Dictionary<SelectionKind, HashSet<ControlDataKind>> ChangeableControlDataKinds
        {
            get
            {
                var dic = new Dictionary<SelectionKind, HashSet<ControlDataKind>>();
                foreach (SelectionKind selectionKind in Enum.GetValues(typeof(SelectionKind)))
                {
                    dic.Add(selectionKind, GetSelectedControlData(selectionKind));
                }
                return dic;
            }
        }

        /// <summary>
        /// Drops the row's own value of kind, which does nothing for a kind without a default. It
        /// then clears the kind's selection for selectionKind, skipping the deselect for selection
        /// kinds that have no set.
        /// </summary>
        public void ResetControlData(ControlDataKind kind, SelectionKind selectionKind)
        {
            Remove(kind);
            if (IsAllowedForSelectionKind(selectionKind))
            {
                DeselectCd(kind, selectionKind);
            }
        }

        /// <summary>
        /// Löscht alle Controldaten - Selektionen.
        /// </summary>
        public void ClearAllSelectionsOfControlData()
        {
            // Walks every enum value but skips those without a stored set, so the indexer below
            // never throws.
            foreach (SelectionKind selectionKind in Enum.GetValues(typeof(SelectionKind)))
            {
                if (selectionKind != SelectionKind.None
                    && selectionKind != SelectionKind.Selection
                    && selectionKind != SelectionKind.CanbusEditing)
                {
                    continue;
                }

                foreach (var selectedCd in m_selectionKindCds[selectionKind].ToArray())
                {
                    DeselectCd(selectedCd, selectionKind);
                }
            }
        }

        /// <summary>
        /// Deep copy for the same owner: meta data, needle data except Selection, and control data
        /// including RowMap are all cloned. The clone's number and uid caches start unread and fill
        /// from its copied control data on first use.
        /// </summary>
        public IRowData LanvemexClone()
        {
            var row = new RowData { m_owner = m_owner };
            row.m_metaData = (KnitInOutRowMetaData)m_metaData.LanvemexClone();
            RowData target = row;
            CopyNeedleDataTo(target);
            CopyControlDataTo(target);
            // CopyControlDataTo(target) skips RowMap, so it is copied here explicitly. CopyTo does
            // not do this, and the target keeps its own RowMap there.
            CopyControlDataTo(target, ControlDataKind.RowMap);
            return target;
        }

        /// <summary>
        /// Copies meta data, needle data except Selection, and control data except RowMap into an
        /// existing row, and binds it to this row's owner. Nothing is cleared first, so kinds the
        /// target holds and this row does not remain in the target. The target must be a RowData,
        /// or the cast throws InvalidCastException.
        /// </summary>
        public void CopyTo(IRowData targetRow)
        {
            var target = (RowData)targetRow;
            target.m_owner = m_owner;
            target.m_metaData = (KnitInOutRowMetaData)m_metaData.LanvemexClone();
            CopyNeedleDataTo(target);
            CopyControlDataTo(target);
        }

        /// <summary>
        /// Takes a copy of the source row's meta data (its knit-in and knit-out infos): a row
        /// inserted beside another (the state's InsertRows) starts with that row's.
        /// </summary>
        public void CopyMetaDataFrom(RowData source)
        {
            // Cloned so that later edits to either row's meta data stay separate.
            m_metaData = (KnitInOutRowMetaData)source.m_metaData.LanvemexClone();
        }

        /// <summary>
        /// Sets the change flag of this row's needle data of the given kinds (flags; the state's
        /// ClearChangedFlags passes every kind): to the value given, or cleared where none is.
        /// </summary>
        public void SetChangeFlag(NeedleDataKind kinds, bool? modified)
        {
            // kinds is a flag set: an entry matches when every bit of its own kind is contained in
            // kinds. A null modified clears the flag, the same as false.
            foreach (KeyValuePair<NeedleDataKind, NeedleDataBase> needleData in m_needleData)
            {
                if ((kinds & needleData.Key) == needleData.Key)
                {
                    needleData.Value.Modified = modified ?? false;
                }
            }
        }

        /// <summary>
        /// Forwards to the owner; a row without an owner ignores the call.
        /// </summary>
        public void SetModified()
        {
            var state = m_owner;
            if (state == null)
            {
                return;
            }

            state.SetModified();
        }

        /// <summary>
        /// Returns the live meta-data object, so changes made through it affect this row directly.
        /// </summary>
        public IRowMetaData MetaData
        {
            get
            {
                return this.m_metaData;
            }
        }

        /// <summary>
        /// Explicit implementation, so IMetaDataPresenter consumers get the same meta-data object
        /// as MetaData.
        /// </summary>
        IMetaData IMetaDataPresenter.MetaData
        {
            get
            {
                return this.m_metaData;
            }
        }

        /// <summary>
        /// Rebinding to another state changes where defaults, CopyOnSet and change notifications
        /// come from. The row's own data is not adjusted to the new state.
        /// </summary>
        public IStateDataBase State
        {
            get
            {
                return this.m_owner;
            }
            set
            {
                m_owner = value;
            }
        }

        /// <summary>
        /// Reads the number from control data the first time and caches it; Set keeps the cache
        /// current afterwards.
        /// </summary>
        public int RowNumber
        {
            get
            {
                if (m_rowNumber == -1)
                {
                    m_rowNumber = GetOrDefault<IControlDataRowNumber>(ControlDataKind.RowNumber).Number;
                }
                return m_rowNumber;
            }
        }

        /// <summary>
        /// Zero-based form of RowNumber: row number 1 gives index 0 and row number 12 gives index
        /// 11. Pending-change messages record rows with this value.
        /// </summary>
        public int RowIndex
        {
            get
            {
                if (m_rowNumber == -1)
                {
                    m_rowNumber = GetOrDefault<IControlDataRowNumber>(ControlDataKind.RowNumber).Number;
                }
                return m_rowNumber - 1;
            }
        }

        /// <summary>
        /// Compares the raw Key values with Key32.Empty to detect an unread uid, then caches the
        /// RowUid control-data value.
        /// </summary>
        public Key32 RowId
        {
            get
            {
                if (m_rowId.Key == Key32.Empty.Key)
                {
                    m_rowId = GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid;
                }

                return m_rowId;
            }
        }

        /// <summary>
        /// Reading requires the row to hold its own RowNumber entry, because the map indexer is
        /// used rather than GetOrDefault.
        /// </summary>
        public bool IsSelected
        {
            get => ((IControlDataRowNumber)m_controlData[ControlDataKind.RowNumber]).IsSelected;
            set
            {
                IControlDataRowNumber rowNumber = GetOrDefault<IControlDataRowNumber>(ControlDataKind.RowNumber);
                // A new RowNumber entry is written when the flag actually changes, or when the row
                // holds its own needle Selection data. The write goes through Set, which clones
                // the value, refreshes the number cache and marks the owner modified.
                if (rowNumber.IsSelected != value || !IsDefault(NeedleDataKind.Selection))
                {
                    IControlDataRowNumberRw control = rowNumber.GetWriteable();
                    control.IsSelected = value;
                    Set(ControlDataKind.RowNumber, control);
                }
            }
        }

        /// <summary>
        /// Gibt an, ob es sich bei dieser Zeile um eine Designzeile handelt.
        /// </summary>
        public bool IsDesignRow
        {
            get
            {
                return GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).IsDesignRow;
            }
        }

        /// <summary>
        /// Any row that is not a design row counts as technical; both read the RowNumberVisual
        /// control data, default included.
        /// </summary>
        public bool IsTechnicalRow => !IsDesignRow;

        #endregion

        /// <summary>
        /// Kopiert einen Nadelbereich in die Zielzeile.
        /// </summary>
        public void CopyNeedleRangeTo(int startNeedle, int count, bool rackingEnabled, ref RowData targetRow)
        {
            // A null target is ignored. Front kinds read count values starting at startNeedle.
            // With racking enabled, rear kinds start at startNeedle minus the rear racking value:
            // startNeedle 10 with racking 2 reads rear arrays from 8, and with racking -3 from 13.
            if (targetRow == null)
            {
                return;
            }

            int targetStartNeedle = startNeedle;
            if (rackingEnabled)
            {
                var rackingValue = (IControlDataRackingRearValue)GetOrDefault(ControlDataKind.RackingRearValue);
                targetStartNeedle -= rackingValue.Value;
            }

            // Each kind the row holds is copied into a fresh array of count values, built with the
            // state's default value for that kind, and stored in the target without cloning. Kinds
            // not listed in the switch, such as RowSignsRO, are not copied. The target reference
            // itself is never reassigned.
            foreach (NeedleDataKind needleData in UsedNeedleData)
            {
                switch (needleData)
                {
                    case NeedleDataKind.ControlFlagsRO:
                    case NeedleDataKind.ActionControlFlagsRO:
                    case NeedleDataKind.FabricControlFlagsRO:
                    case NeedleDataKind.ActionFlagsRO:
                    case NeedleDataKind.ActionFlagsOrSinkerROF:
                        // GetOrDefault returns the row's array or the pattern default; the as-cast
                        // gives null when the array's element type differs from the one named in
                        // this case.
                        targetRow.SetNeedleData(needleData, NeedleData<byte>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<byte>, startNeedle, count), (byte)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.StitchLengthSecondFront:
                        targetRow.SetNeedleData(needleData, NeedleData<StitchLengthSecondKind>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<StitchLengthSecondKind>, startNeedle, count), (StitchLengthSecondKind)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.StitchLengthSecondRear:
                        // Rear kind: reads from the racked start column so the copied values line
                        // up with the front bed.
                        targetRow.SetNeedleData(needleData, NeedleData<StitchLengthSecondKind>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<StitchLengthSecondKind>, targetStartNeedle, count), (StitchLengthSecondKind)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.YarnIndex2FrontRO:
                    case NeedleDataKind.YarnIndex2RearRO:
                    case NeedleDataKind.YarnCarrierRO:
                    case NeedleDataKind.ActionYarnIndex3ROF:
                        targetRow.SetNeedleData(needleData, NeedleData<FKey16>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<FKey16>, startNeedle, count), (FKey16)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.ColorIndexesFront:
                    case NeedleDataKind.YarnIndex3FrontRO:
                    case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                    case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                    case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                    case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                    case NeedleDataKind.YarnIndex3RearROF:
                    case NeedleDataKind.AuxNeedleDetailRO:
                    case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                    case NeedleDataKind.NeedleActionDetailRO:
                        targetRow.SetNeedleData(needleData, NeedleData<Key16>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<Key16>, startNeedle, count), (Key16)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.ColorIndexesRear:
                    case NeedleDataKind.YarnIndex3RearRO:
                        targetRow.SetNeedleData(needleData, NeedleData<Key16>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<Key16>, targetStartNeedle, count), (Key16)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.TakeDownRearRO:
                    case NeedleDataKind.TakeDownFrontRO:
                    case NeedleDataKind.SinkerPositionRO:
                    case NeedleDataKind.SinkerPositionOrSinkerROF:
                        targetRow.SetNeedleData(needleData, NeedleData<ushort>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<ushort>, startNeedle, count), (ushort)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.YarnIndex3ROF:
                        targetRow.SetNeedleData(needleData, NeedleData<Key32>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<Key32>, startNeedle, count), (Key32)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.NeedleActionsFront:
                        targetRow.SetNeedleData(needleData, NeedleData<NeedleActionId>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<NeedleActionId>, startNeedle, count), (NeedleActionId)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.NeedleActionsRear:
                        targetRow.SetNeedleData(needleData, NeedleData<NeedleActionId>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<NeedleActionId>, targetStartNeedle, count), (NeedleActionId)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.NeedleAllocationsFront:
                    case NeedleDataKind.NeedleAllocationsRear:
                        targetRow.SetNeedleData(needleData, NeedleData<NeedleAllocationId>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<NeedleAllocationId>, startNeedle, count), (NeedleAllocationId)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.NeedleAllocationsAuxFront:
                    case NeedleDataKind.NeedleAllocationsAuxRear:
                        // Auxiliary allocations on both beds read from the racked start, while the
                        // plain allocations in the case above read from the unracked one.
                        targetRow.SetNeedleData(needleData, NeedleData<NeedleAllocationId>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<NeedleAllocationId>, targetStartNeedle, count), (NeedleAllocationId)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.SymbolId:
                        targetRow.SetNeedleData(needleData, NeedleData<SymbolId>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<SymbolId>, startNeedle, count), (SymbolId)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.Selection:
                        targetRow.SetNeedleData(needleData, NeedleData<SelectionKind>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<SelectionKind>, startNeedle, count), (SelectionKind)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.Transparency:
                        targetRow.SetNeedleData(needleData, NeedleData<NeedleTransparency>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<NeedleTransparency>, startNeedle, count), (NeedleTransparency)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.ExpandFlags:
                        targetRow.SetNeedleData(needleData, NeedleData<ExpandFlags>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<ExpandFlags>, startNeedle, count), (ExpandFlags)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.ShapeFlags:
                    case NeedleDataKind.ShapeFlagsL1:
                        targetRow.SetNeedleData(needleData, NeedleData<ShapeFlags>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<ShapeFlags>, startNeedle, count), (ShapeFlags)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;

                    case NeedleDataKind.NeedleRangeMarks:
                        targetRow.SetNeedleData(needleData, NeedleData<NeedleRangeMark>.Create(needleData, GetRange(GetOrDefault(needleData) as NeedleData<NeedleRangeMark>, startNeedle, count), (NeedleRangeMark)State.DefaultNeedleData.GetDefaultValue(needleData)), false);
                        break;
                }
            }
        }

        /// <summary>
        /// The values of the needle data in one contiguous list, copied from its buffer (given back
        /// through <paramref name="buffer"/>), for a block of them to be copied on.
        /// </summary>
        internal static List<T> Contiguous<T>(IDangerousTryGetInternalNeedleDataBuffer<T> needleData, out T[] buffer) where T : struct
        {
            // The out buffer is filled by TryGetInternalBuffer. The returned List is a separate
            // copy of its elements, so adding to or changing the list leaves buffer unchanged.
            needleData.TryGetInternalBuffer(out buffer);
            return new List<T>(buffer);
        }

        internal static T[] GetRange<T>(NeedleData<T> needleData, int start, int count) where T : struct
        {
            return needleData.GetRange(start, count);
        }

        /// <summary>
        /// Exchanges content between two rows while each keeps its identity. Needle data, the
        /// row-signs dirty flag and meta data are swapped by reference. Control data is swapped
        /// except RowMap, RowNumber and RowUid, which stay with their row. Selection sets and the
        /// number and uid caches are not touched.
        /// </summary>
        internal void SwapWith(RowData target)
        {
            var backupNeedleData = target.m_needleData;
            target.m_needleData = m_needleData;
            m_needleData = backupNeedleData;
            bool backupDirty = target.m_searchRowDataDirty;
            target.m_searchRowDataDirty = m_searchRowDataDirty;
            m_searchRowDataDirty = backupDirty;

            KnitInOutRowMetaData backupMetaData = target.m_metaData;
            target.m_metaData = m_metaData;
            m_metaData = backupMetaData;

            // Both action caches are dropped, because each row now holds the other's needle
            // actions.
            if (m_attributeRowSignsCache != null)
            {
                ResetNeedleActionCache();
            }

            if (target.m_attributeRowSignsCache != null)
            {
                target.ResetNeedleActionCache();
            }

            // Snapshot of the target's entries, taken before clearing, so its RowMap, RowNumber
            // and RowUid can be put back.
            KeyValuePair<ControlDataKind, ControlDataBase>[] targetKV = target.m_controlData.ToArray();
            target.m_controlData.Clear();
            // Rebuilds the target from this row's entries, putting back the target's own identity
            // entries. First throws InvalidOperationException if this row holds one of these kinds
            // and the target does not.
            foreach (var kv in m_controlData)
            {
                switch (kv.Key)
                {
                    case ControlDataKind.RowMap:
                        target.m_controlData.Add(targetKV.First(pair => pair.Key == ControlDataKind.RowMap));
                        break;

                    case ControlDataKind.RowNumber:
                        target.m_controlData.Add(targetKV.First(pair => pair.Key == ControlDataKind.RowNumber));
                        break;

                    case ControlDataKind.RowUid:
                        target.m_controlData.Add(targetKV.First(pair => pair.Key == ControlDataKind.RowUid));
                        break;

                    default:
                        target.m_controlData.Add(kv);
                        break;
                }
            }

            // This row's identity entries, set aside before clearing. Each of the three must be
            // present, or First throws InvalidOperationException.
            var rowMap = m_controlData.First(pair => pair.Key == ControlDataKind.RowMap);
            var rowNumber = m_controlData.First(pair => pair.Key == ControlDataKind.RowNumber);
            var rowUid = m_controlData.First(pair => pair.Key == ControlDataKind.RowUid);
            m_controlData.Clear();

            // Rebuilds this row from the target's former entries, putting this row's identity
            // entries back in place of the target's. For example, swapping rows 3 and 4 exchanges
            // their pattern content while row 3 still reports RowNumber 3.
            foreach (var kv in targetKV)
            {
                switch (kv.Key)
                {
                    case ControlDataKind.RowMap:
                        m_controlData.Add(rowMap);
                        continue;

                    case ControlDataKind.RowNumber:
                        m_controlData.Add(rowNumber);
                        continue;

                    case ControlDataKind.RowUid:
                        m_controlData.Add(rowUid);
                        continue;
                }

                m_controlData.Add(kv);
            }
        }

        /// <summary>
        /// Needle-data lookup: the row's own array, otherwise the pattern default. Asking for
        /// RowSignsRO while it is dirty rebuilds the signs first, so the result is current. Returns
        /// null, cast to T, when no data exists.
        /// </summary>
        public T GetOrDefault<T>(NeedleDataKind requestId) where T : INeedleDataBase
        {
            if (m_searchRowDataDirty && requestId == NeedleDataKind.RowSignsRO)
            {
                UpdateRowSigns();
            }

            NeedleDataBase needleData;
            if (!m_needleData.TryGetValue(requestId, out needleData))
            {
                needleData = Pattern.GetDefaultNeedleData(requestId);
                if (needleData != null)
                {
                    // With CopyOnSet off the default is cloned, so caller edits stay out of the
                    // shared default; with it on, the shared default itself is returned.
                    if (!m_owner.CopyOnSet)
                    {
                        needleData = (NeedleDataBase)needleData.LanvemexClone();
                    }
                }
            }
            return (T)(object)needleData;
        }

        /// <summary>
        /// Same lookup as the generic overload, but a kind with neither own nor default data throws
        /// KeyNotFoundException instead of returning null.
        /// </summary>
        public INeedleDataBase GetOrDefault(NeedleDataKind requestId)
        {
            if (m_searchRowDataDirty && requestId == NeedleDataKind.RowSignsRO)
            {
                UpdateRowSigns();
            }

            NeedleDataBase needleData;
            if (!m_needleData.TryGetValue(requestId, out needleData))
            {
                needleData = Pattern.GetDefaultNeedleData(requestId);
                if (needleData != null)
                {
                    if (!m_owner.CopyOnSet)
                    {
                        needleData = (NeedleDataBase)needleData.LanvemexClone();
                    }
                }
            }

            if (needleData == null)
            {
                throw new KeyNotFoundException();
            }
            return needleData;
        }

        /// <summary>
        /// With CopyOnSet on, the row stores a clone (null stays null), so the caller can go on
        /// editing its own instance. With it off, the caller's instance becomes the row's. Either
        /// way SetNeedleData is told not to clone again.
        /// </summary>
        public void Set(NeedleDataKind kind, INeedleDataBaseRw dataArray)
        {
            if (m_owner.CopyOnSet)
            {
                SetNeedleData(kind, dataArray != null ? (NeedleDataBase)dataArray.LanvemexClone() : null, false);
                return;
            }

            SetNeedleData(kind, (NeedleDataBase)dataArray, false);
        }

        /// <summary>
        /// Clears one needle column in every NeedleDataKind, not only in the kinds the row holds,
        /// and writes each back through Set. A kind with neither own nor default data makes
        /// GetOrDefault throw KeyNotFoundException and ends the loop there.
        /// </summary>
        public void SetNeedleDataDefaultAt(ushort needleIndex)
        {
            foreach (NeedleDataKind kind in Enum.GetValues(typeof(NeedleDataKind)))
            {
                INeedleDataBaseRw needleData = GetOrDefault(kind).GetWriteable();
                needleData.SetEmptyAt(needleIndex);
                Set(kind, needleData);
            }
        }

        /// <summary>
        /// Stores the array, cloned by default, and flags it Modified. Changes to front or rear
        /// actions or to symbol ids mark the row signs dirty, so RowSignsRO is rebuilt on its next
        /// request. A null array stores nothing, but the dirty check and the owner's SetModified
        /// still run.
        /// </summary>
        public void SetNeedleData(NeedleDataKind kind, INeedleDataBaseRw dataArray, bool shouldClone = true)
        {
            if (dataArray != null)
            {
                if (shouldClone)
                {
                    m_needleData[kind] = (NeedleDataBase)dataArray.LanvemexClone();
                }
                else
                {
                    m_needleData[kind] = (NeedleDataBase)dataArray;
                }

                m_needleData[kind].Modified = true;
            }

            if (kind == NeedleDataKind.NeedleActionsFront
                || kind == NeedleDataKind.NeedleActionsRear
                || kind == NeedleDataKind.SymbolId)
            {
                m_searchRowDataDirty = true;
            }

            m_owner.SetModified();
        }

        /// <summary>
        /// Writable copy of the pattern's default array for kind. It is not stored in the row;
        /// callers pass it to SetNeedleData or add it to the map themselves.
        /// </summary>
        public T Create<T>(NeedleDataKind kind) where T : INeedleDataBaseRw
        {
            return (T)(object)Pattern.GetDefaultNeedleData(kind).GetWriteable();
        }

        public INeedleDataBaseRw Create(NeedleDataKind kind)
        {
            return Pattern.GetDefaultNeedleData(kind).GetWriteable();
        }

        /// <summary>
        /// True when the row holds no own array of that kind and reads the pattern default.
        /// </summary>
        public bool IsDefault(NeedleDataKind kind)
        {
            return !m_needleData.ContainsKey(kind);
        }

        /// <summary>
        /// The same test as !IsDefault(kind): true only when the row holds its own array of that
        /// kind.
        /// </summary>
        public bool IsMirrorable(NeedleDataKind kind)
        {
            return m_needleData.ContainsKey(kind);
        }

        /// <summary>
        /// Fügt Nadeln ein und belegt sie mit den Nachbar- oder Vorgabewerten.
        /// </summary>
        public void InsertNeedles(int column, int count, bool insertAfter, bool copyNeighbour, bool rackingEnabled)
        {
            // Throws when the owner has no pattern state, because the default values for new
            // columns come from there.
            PatternStateData pattern = PatternStateData.Of(m_owner);
            if (pattern == null)
            {
                throw new Exception(RowDataDefaultValues.ROW_DATA_NS);
            }

            // The keys are copied first, so writing arrays back into m_needleData cannot disturb
            // the loop's enumeration.
            var currentNeedleDataKinds = new NeedleDataKind[m_needleData.Keys.Count];
            m_needleData.Keys.CopyTo(currentNeedleDataKinds, 0);

            // Insertion point: with insertAfter the new columns go to the right of column,
            // otherwise at column. For example, column 5 with insertAfter and count 2 inserts at 6
            // and 7, copying column 5's value when copyNeighbour is set.
            int sourceColumn = column;
            int targetColumn = insertAfter ? column + 1 : column;
            int rackedSourceColumn = sourceColumn;
            int rackedTargetColumn = targetColumn;

            // Rear kinds use both columns shifted by the rear racking value, so their data stays
            // aligned; racking 1 turns source 5 and target 6 into 4 and 5.
            if (rackingEnabled)
            {
                var rackingValue = (IControlDataRackingRearValue)GetOrDefault(ControlDataKind.RackingRearValue);
                rackedSourceColumn -= rackingValue.Value;
                rackedTargetColumn -= rackingValue.Value;
            }

            foreach (var kind in currentNeedleDataKinds)
            {
                // RowSignsRO is derived and rebuilt from the actions later, so it is not shifted
                // here.
                if (kind == NeedleDataKind.RowSignsRO)
                {
                    continue;
                }

                // Each kind is edited as a writable array from GetOrDefault, so a default array
                // becomes the row's own once it is written back below.
                INeedleDataBaseRw needleData = GetOrDefault(kind).GetWriteable();
                switch (kind)
                {
                    case NeedleDataKind.SymbolId:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultSymbolId);
                        break;
                    case NeedleDataKind.ColorIndexesFront:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultColorIndexFront);
                        break;
                    case NeedleDataKind.ColorIndexesRear:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultColorIndexRear);
                        break;
                    case NeedleDataKind.YarnIndex2FrontRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex2Front);
                        break;
                    case NeedleDataKind.AuxNeedleDetailRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultAuxNeedleDetail);
                        break;
                    case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultAuxNeedleDetailOrSinker);
                        break;
                    case NeedleDataKind.NeedleActionDetailRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultNeedleActionDetail);
                        break;
                    case NeedleDataKind.YarnIndex3FrontRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex3Front);
                        break;
                    case NeedleDataKind.YarnIndex3RearRO:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultYarnIndex3Rear);
                        break;
                    case NeedleDataKind.NeedleActionsFront:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultNeedleActionFront);
                        break;
                    case NeedleDataKind.NeedleActionsRear:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultNeedleActionRear);
                        break;
                    case NeedleDataKind.TakeDownRearRO:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultTakeDownRear);
                        break;
                    case NeedleDataKind.TakeDownFrontRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultTakeDownFront);
                        break;
                    case NeedleDataKind.StitchLengthSecondFront:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultStitchLength);
                        break;
                    case NeedleDataKind.StitchLengthSecondRear:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultStitchLength);
                        break;
                    case NeedleDataKind.NeedleAllocationsFront:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultNeedleAllocation);
                        break;
                    case NeedleDataKind.NeedleAllocationsAuxFront:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultNeedleAllocation);
                        break;
                    case NeedleDataKind.NeedleAllocationsRear:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultNeedleAllocation);
                        break;
                    case NeedleDataKind.NeedleAllocationsAuxRear:
                        InsertNeedleValues(needleData, copyNeighbour, rackedSourceColumn, rackedTargetColumn, count, pattern.DefaultNeedleAllocation);
                        break;
                    case NeedleDataKind.YarnIndex2RearRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex2Rear);
                        break;
                    case NeedleDataKind.YarnCarrierRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnCarrier);
                        break;
                    case NeedleDataKind.ShapeFlags:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultShapeFlags);
                        break;
                    case NeedleDataKind.ShapeFlagsL1:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultShapeFlagsOrSinker);
                        break;
                    case NeedleDataKind.ControlFlagsRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultControlFlags);
                        break;
                    case NeedleDataKind.ActionFlagsRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultActionFlags);
                        break;
                    case NeedleDataKind.ActionFlagsOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultActionFlagsOrSinker);
                        break;
                    case NeedleDataKind.ActionYarnIndex3ROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultActionYarnIndex3);
                        break;
                    case NeedleDataKind.ActionControlFlagsRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultActionControlFlags);
                        break;
                    case NeedleDataKind.FabricControlFlagsRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultFabricControlFlags);
                        break;
                    case NeedleDataKind.ExpandFlags:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultExpandFlags);
                        break;
                    // RowNumberOrDescriptionLSF is left as it is and is not written back.
                    case NeedleDataKind.RowNumberOrDescriptionLSF:
                        continue;
                    // Selection copies the source column's value whatever copyNeighbour says.
                    case NeedleDataKind.Selection:
                        var selectionData = (NeedleData<SelectionKind>)needleData;
                        selectionData.Insert(targetColumn, count, selectionData.GetAt(sourceColumn, false));
                        break;
                    case NeedleDataKind.YarnIndex3ROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex3);
                        break;
                    case NeedleDataKind.SinkerPositionRO:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultSinkerPosition);
                        break;
                    case NeedleDataKind.Transparency:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultNeedleTransparency);
                        break;
                    case NeedleDataKind.NeedleRangeMarks:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultNeedleRangeMark);
                        break;
                    case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultColorIndexFrontOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultColorIndexRearOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex2FrontOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex2RearOrSinker);
                        break;
                    case NeedleDataKind.SinkerPositionOrSinkerROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultSinkerPositionOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex3RearROF:
                        InsertNeedleValues(needleData, copyNeighbour, sourceColumn, targetColumn, count, pattern.DefaultYarnIndex3RearF);
                        break;
                    // Any kind not listed stops the whole insert with KeyNotFoundException; the
                    // kinds handled before it have already been written back.
                    default:
                        throw new KeyNotFoundException(RowDataDefaultValues.UNSUPPORTED_NEEDLE_DATA);
                }

                // The changed array is written back directly, bypassing SetNeedleData, so this
                // method sets neither the Modified flag nor the owner's SetModified.
                m_needleData[kind] = (NeedleDataBase)needleData;
            }

            // When defaults are requested, missing front and rear actions and missing front and
            // rear color indexes are created from the pattern defaults, and their new columns are
            // filled with the default values. These four kinds are then held by the row.
            if (!copyNeighbour)
            {
                if (!currentNeedleDataKinds.Contains(NeedleDataKind.NeedleActionsFront))
                {
                    INeedleDataNeedleActionFrontRw needleActionsFront = Create<INeedleDataNeedleActionFrontRw>(NeedleDataKind.NeedleActionsFront);
                    for (int i = targetColumn; i < targetColumn + count; i++)
                    {
                        needleActionsFront[i] = pattern.DefaultNeedleActionFront;
                    }
                    m_needleData.Add(NeedleDataKind.NeedleActionsFront, (NeedleDataBase)needleActionsFront);
                }
                if (!currentNeedleDataKinds.Contains(NeedleDataKind.NeedleActionsRear))
                {
                    INeedleDataNeedleActionRearRw needleActionsRear = Create<INeedleDataNeedleActionRearRw>(NeedleDataKind.NeedleActionsRear);
                    for (int i = targetColumn; i < targetColumn + count; i++)
                    {
                        needleActionsRear[i] = pattern.DefaultNeedleActionRear;
                    }
                    m_needleData.Add(NeedleDataKind.NeedleActionsRear, (NeedleDataBase)needleActionsRear);
                }
                if (!currentNeedleDataKinds.Contains(NeedleDataKind.ColorIndexesFront))
                {
                    INeedleDataColorIndexFrontRw colorIndexFront = Create<INeedleDataColorIndexFrontRw>(NeedleDataKind.ColorIndexesFront);
                    for (int i = targetColumn; i < targetColumn + count; i++)
                    {
                        colorIndexFront[i] = pattern.DefaultColorIndexFront;
                    }
                    m_needleData.Add(NeedleDataKind.ColorIndexesFront, (NeedleDataBase)colorIndexFront);
                }
                if (!currentNeedleDataKinds.Contains(NeedleDataKind.ColorIndexesRear))
                {
                    INeedleDataColorIndexRearRw colorIndexRear = Create<INeedleDataColorIndexRearRw>(NeedleDataKind.ColorIndexesRear);
                    for (int i = targetColumn; i < targetColumn + count; i++)
                    {
                        colorIndexRear[i] = pattern.DefaultColorIndexRear;
                    }
                    m_needleData.Add(NeedleDataKind.ColorIndexesRear, (NeedleDataBase)colorIndexRear);
                }
            }
            // The columns have moved, so the row signs must be rebuilt on their next request.
            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Inserts count copies of one value at targetColumn: the existing value at sourceColumn
        /// when copyNeighbour is set, otherwise defaultValue. The cast throws InvalidCastException
        /// if the array's element type is not T.
        /// </summary>
        private static void InsertNeedleValues<T>(INeedleDataBaseRw needleData, bool copyNeighbour, int sourceColumn, int targetColumn, int count, T defaultValue) where T : struct
        {
            var typedNeedleData = (NeedleData<T>)needleData;
            T value = copyNeighbour ? typedNeedleData.GetAt(sourceColumn, false) : defaultValue;
            typedNeedleData.Insert(targetColumn, count, value);
        }

        /// <summary>
        /// Verschiebt die Nadels.
        /// </summary>
        public void MoveNeedles(int srcNeedle, int destNeedle, int count)
        {
            // A pattern state is required here, as in the insert methods, although the move itself
            // uses no defaults.
            if (PatternStateData.Of(m_owner) == null)
            {
                throw new Exception(RowDataDefaultValues.ROW_DATA_NS);
            }

            // The keys are copied first for the same reason as in InsertNeedles: each moved array
            // is written back into the dictionary.
            var currentDataKinds = new NeedleDataKind[m_needleData.Keys.Count];
            m_needleData.Keys.CopyTo(currentDataKinds, 0);

            foreach (var needleDataKind in currentDataKinds)
            {
                if (needleDataKind == NeedleDataKind.RowSignsRO)
                {
                    continue;
                }

                INeedleDataBaseRw needledata = GetOrDefault(needleDataKind).GetWriteable();
                // Each kind moves with the same srcNeedle and destNeedle on both beds; no racking
                // correction is applied.
                switch (needleDataKind)
                {
                    case NeedleDataKind.SymbolId:
                        ((NeedleData<SymbolId>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.ColorIndexesFront:
                    case NeedleDataKind.ColorIndexesRear:
                    case NeedleDataKind.YarnIndex3FrontRO:
                    case NeedleDataKind.YarnIndex3RearRO:
                    case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                    case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                    case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                    case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                    case NeedleDataKind.YarnIndex3RearROF:
                    case NeedleDataKind.AuxNeedleDetailRO:
                    case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                    case NeedleDataKind.NeedleActionDetailRO:
                        ((NeedleData<Key16>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.YarnIndex2FrontRO:
                    case NeedleDataKind.YarnIndex2RearRO:
                    case NeedleDataKind.YarnCarrierRO:
                    case NeedleDataKind.ActionYarnIndex3ROF:
                        ((NeedleData<FKey16>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.NeedleActionsFront:
                    case NeedleDataKind.NeedleActionsRear:
                        ((NeedleData<NeedleActionId>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.TakeDownRearRO:
                    case NeedleDataKind.TakeDownFrontRO:
                    case NeedleDataKind.SinkerPositionRO:
                    case NeedleDataKind.SinkerPositionOrSinkerROF:
                        ((NeedleData<ushort>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.YarnIndex3ROF:
                        ((NeedleData<Key32>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.ShapeFlags:
                    case NeedleDataKind.ShapeFlagsL1:
                        ((NeedleData<ShapeFlags>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.ControlFlagsRO:
                    case NeedleDataKind.ActionControlFlagsRO:
                    case NeedleDataKind.FabricControlFlagsRO:
                    case NeedleDataKind.ActionFlagsRO:
                    case NeedleDataKind.ActionFlagsOrSinkerROF:
                        ((NeedleData<byte>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.Transparency:
                        ((NeedleData<NeedleTransparency>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.NeedleRangeMarks:
                        ((NeedleData<NeedleRangeMark>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.StitchLengthSecondFront:
                    case NeedleDataKind.StitchLengthSecondRear:
                        ((NeedleData<StitchLengthSecondKind>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.ExpandFlags:
                        ((NeedleData<ExpandFlags>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.NeedleAllocationsFront:
                    case NeedleDataKind.NeedleAllocationsAuxFront:
                    case NeedleDataKind.NeedleAllocationsRear:
                    case NeedleDataKind.NeedleAllocationsAuxRear:
                        ((NeedleData<NeedleAllocationId>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    case NeedleDataKind.Selection:
                        ((NeedleData<SelectionKind>)needledata).Move(srcNeedle, destNeedle, count);
                        break;

                    // Left unmoved and not reported.
                    case NeedleDataKind.RowNumberOrDescriptionLSF:
                        continue;

                    default:
                        throw new KeyNotFoundException(RowDataDefaultValues.UNSUPPORTED_NEEDLE_DATA);
                }

                // Unlike the insert and delete methods, a move reports each moved kind and this
                // row to the pending-change message and marks the owner modified, once per kind.
                StateDataChangedMessage stateChanged = m_owner.PendingChanges;
                if (stateChanged != null)
                {
                    lock (stateChanged)
                    {
                        m_owner.PendingChanges.Kind |= StateDataChangedMessage.ChangeKind.NeedleDataChanged;
                        m_owner.PendingChanges.ChangedNeedleData.Add(needleDataKind);
                        m_owner.PendingChanges.ChangedRows.Add(RowNumber - 1);
                    }
                }

                m_owner.SetModified();
                m_needleData[needleDataKind] = (NeedleDataBase)needledata;
            }

            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Fügt leere Nadeln ein.
        /// </summary>
        public void InsertEmptyNeedles(int startColumn, int count, bool rackingEnabled)
        {
            // Inserts count empty-valued columns at startColumn in every kind the row holds, using
            // the state's Empty values rather than its defaults. Rear kinds that use
            // targetStartColumn insert at startColumn minus the rear racking value when racking is
            // enabled.
            PatternStateData state = PatternStateData.Of(m_owner);
            if (state == null)
            {
                throw new Exception(RowDataDefaultValues.ROW_DATA_NS);
            }

            var currentNeedleData = new NeedleDataKind[m_needleData.Keys.Count];
            m_needleData.Keys.CopyTo(currentNeedleData, 0);

            // With racking 2 and startColumn 10, the racked rear kinds insert at column 8.
            int targetStartColumn = startColumn;

            if (rackingEnabled)
            {
                var rackingValue = (IControlDataRackingRearValue)GetOrDefault(ControlDataKind.RackingRearValue);
                targetStartColumn -= rackingValue.Value;
            }

            foreach (var currentNeedleDataKind in currentNeedleData)
            {
                if (currentNeedleDataKind == NeedleDataKind.RowSignsRO)
                {
                    continue;
                }

                INeedleDataBaseRw needleData = GetOrDefault(currentNeedleDataKind).GetWriteable();
                switch (currentNeedleDataKind)
                {
                    case NeedleDataKind.SymbolId:
                        ((NeedleData<SymbolId>)needleData).Insert(startColumn, count, state.EmptySymbolId);
                        break;
                    case NeedleDataKind.ColorIndexesFront:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyColorIndexFront);
                        break;
                    case NeedleDataKind.ColorIndexesRear:
                        ((NeedleData<Key16>)needleData).Insert(targetStartColumn, count, state.EmptyColorIndexRear);
                        break;
                    case NeedleDataKind.YarnIndex2FrontRO:
                        ((NeedleData<FKey16>)needleData).Insert(startColumn, count, state.EmptyYarnIndex2Front);
                        break;
                    case NeedleDataKind.AuxNeedleDetailRO:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyAuxNeedleDetail);
                        break;
                    case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyAuxNeedleDetailOrSinker);
                        break;
                    case NeedleDataKind.NeedleActionDetailRO:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyNeedleActionDetail);
                        break;
                    case NeedleDataKind.YarnIndex3FrontRO:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyYarnIndex3Front);
                        break;
                    case NeedleDataKind.YarnIndex3RearRO:
                        ((NeedleData<Key16>)needleData).Insert(targetStartColumn, count, state.EmptyYarnIndex3Rear);
                        break;
                    case NeedleDataKind.NeedleActionsFront:
                        ((NeedleData<NeedleActionId>)needleData).Insert(startColumn, count, state.EmptyNeedleActionFront);
                        break;
                    case NeedleDataKind.NeedleActionsRear:
                        ((NeedleData<NeedleActionId>)needleData).Insert(targetStartColumn, count, state.EmptyNeedleActionRear);
                        break;
                    case NeedleDataKind.TakeDownRearRO:
                        ((NeedleData<ushort>)needleData).Insert(startColumn, count, state.EmptyTakeDownRear);
                        break;
                    case NeedleDataKind.TakeDownFrontRO:
                        ((NeedleData<ushort>)needleData).Insert(startColumn, count, state.EmptyTakeDownFront);
                        break;
                    case NeedleDataKind.StitchLengthSecondFront:
                        ((NeedleData<StitchLengthSecondKind>)needleData).Insert(startColumn, count, state.EmptyStitchLength);
                        break;
                    case NeedleDataKind.StitchLengthSecondRear:
                        ((NeedleData<StitchLengthSecondKind>)needleData).Insert(targetStartColumn, count, state.EmptyStitchLength);
                        break;
                    case NeedleDataKind.NeedleAllocationsFront:
                        ((NeedleData<NeedleAllocationId>)needleData).Insert(startColumn, count, state.EmptyNeedleAllocation);
                        break;
                    case NeedleDataKind.NeedleAllocationsAuxFront:
                        ((NeedleData<NeedleAllocationId>)needleData).Insert(targetStartColumn, count, state.EmptyNeedleAllocation);
                        break;
                    case NeedleDataKind.NeedleAllocationsRear:
                        ((NeedleData<NeedleAllocationId>)needleData).Insert(startColumn, count, state.EmptyNeedleAllocation);
                        break;
                    case NeedleDataKind.NeedleAllocationsAuxRear:
                        ((NeedleData<NeedleAllocationId>)needleData).Insert(startColumn, count, state.EmptyNeedleAllocation);
                        break;
                    case NeedleDataKind.YarnIndex2RearRO:
                        ((NeedleData<FKey16>)needleData).Insert(startColumn, count, state.EmptyYarnIndex2Rear);
                        break;
                    case NeedleDataKind.YarnCarrierRO:
                        ((NeedleData<FKey16>)needleData).Insert(startColumn, count, state.EmptyYarnCarrier);
                        break;
                    case NeedleDataKind.ShapeFlags:
                        ((NeedleData<ShapeFlags>)needleData).Insert(startColumn, count, state.EmptyShapeFlags);
                        break;
                    case NeedleDataKind.ShapeFlagsL1:
                        ((NeedleData<ShapeFlags>)needleData).Insert(startColumn, count, state.EmptyShapeFlagsOrSinker);
                        break;
                    case NeedleDataKind.ControlFlagsRO:
                        ((NeedleData<byte>)needleData).Insert(startColumn, count, state.EmptyControlFlags);
                        break;
                    case NeedleDataKind.ActionFlagsRO:
                        ((NeedleData<byte>)needleData).Insert(startColumn, count, state.EmptyActionFlags);
                        break;
                    case NeedleDataKind.ActionFlagsOrSinkerROF:
                        ((NeedleData<byte>)needleData).Insert(startColumn, count, state.EmptyActionFlagsOrSinker);
                        break;
                    case NeedleDataKind.ActionYarnIndex3ROF:
                        ((NeedleData<FKey16>)needleData).Insert(startColumn, count, state.EmptyActionYarnIndex3);
                        break;
                    case NeedleDataKind.ActionControlFlagsRO:
                        ((NeedleData<byte>)needleData).Insert(startColumn, count, state.EmptyActionControlFlags);
                        break;
                    case NeedleDataKind.FabricControlFlagsRO:
                        ((NeedleData<byte>)needleData).Insert(startColumn, count, state.EmptyFabricControlFlags);
                        break;
                    case NeedleDataKind.ExpandFlags:
                        ((NeedleData<ExpandFlags>)needleData).Insert(startColumn, count, state.EmptyExpandFlags);
                        break;
                    case NeedleDataKind.RowNumberOrDescriptionLSF:
                        continue;
                    // Inserted columns start unselected.
                    case NeedleDataKind.Selection:
                        ((NeedleData<SelectionKind>)needleData).Insert(startColumn, count, SelectionKind.None);
                        break;
                    case NeedleDataKind.YarnIndex3ROF:
                        ((NeedleData<Key32>)needleData).Insert(startColumn, count, state.EmptyYarnIndex3);
                        break;
                    case NeedleDataKind.SinkerPositionRO:
                        ((NeedleData<ushort>)needleData).Insert(startColumn, count, state.EmptySinkerPosition);
                        break;
                    case NeedleDataKind.Transparency:
                        ((NeedleData<NeedleTransparency>)needleData).Insert(startColumn, count, state.EmptyNeedleTransparency);
                        break;
                    case NeedleDataKind.NeedleRangeMarks:
                        ((NeedleData<NeedleRangeMark>)needleData).Insert(startColumn, count, state.EmptyNeedleRangeMark);
                        break;
                    case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyColorIndexFrontOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyColorIndexRearOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyYarnIndex2FrontOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyYarnIndex2RearOrSinker);
                        break;
                    case NeedleDataKind.SinkerPositionOrSinkerROF:
                        ((NeedleData<ushort>)needleData).Insert(startColumn, count, state.EmptySinkerPositionOrSinker);
                        break;
                    case NeedleDataKind.YarnIndex3RearROF:
                        ((NeedleData<Key16>)needleData).Insert(startColumn, count, state.EmptyYarnIndex3RearF);
                        break;
                    // An unlisted kind aborts with KeyNotFoundException after earlier kinds have
                    // already been written back.
                    default:
                        throw new KeyNotFoundException(RowDataDefaultValues.UNSUPPORTED_NEEDLE_DATA);
                }

                m_needleData[currentNeedleDataKind] = (NeedleDataBase)needleData;
            }

            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Löscht einen Nadelsatz wieder.
        /// </summary>
        public void DeleteNeedles(int startColumn, int count, bool rackingEnabled)
        {
            // Deletes count columns from every kind the row holds except RowSignsRO. Arrays
            // flagged IsRear delete at startColumn minus the racking value when racking is
            // enabled. For example, start 10, count 3 and racking 2 remove front columns 10 to 12
            // and rear columns 8 to 10.
            var currentDataKinds = new NeedleDataKind[m_needleData.Keys.Count];
            m_needleData.Keys.CopyTo(currentDataKinds, 0);

            int targetStartColumn = startColumn;

            if (rackingEnabled)
            {
                var rackingValue = (IControlDataRackingRearValue)GetOrDefault(ControlDataKind.RackingRearValue);
                targetStartColumn -= rackingValue.Value;
            }

            foreach (var currentDataKind in currentDataKinds)
            {
                if (currentDataKind == NeedleDataKind.RowSignsRO)
                {
                    continue;
                }

                // The writable array replaces the stored one directly, without going through
                // SetNeedleData.
                var dp = (NeedleDataBase)((NeedleDataBase)GetOrDefault(currentDataKind)).GetWriteable();
                dp.Delete(dp.IsRear ? targetStartColumn : startColumn, count);
                m_needleData[currentDataKind] = dp;
            }

            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Deletes a set of columns, given in any order, from every kind the row holds except
        /// RowSignsRO.
        /// </summary>
        public void DeleteNeedles(List<int> columns, bool rackingEnabled)
        {
            var currentDataKinds = new NeedleDataKind[m_needleData.Keys.Count];
            m_needleData.Keys.CopyTo(currentDataKinds, 0);

            // The caller's list is sorted in place and split into runs of consecutive values; each
            // run is removed with one Delete call per kind.
            int contiguousColumnsStart = 0;
            columns.Sort();
            while (contiguousColumnsStart < columns.Count)
            {
                // Each earlier run has already removed contiguousColumnsStart columns, so later
                // indexes shift left by that count. For example, [3,4,5,9] deletes 3 columns at 3,
                // then 1 column at 9 - 3 = 6.
                int startDeletingColumn = columns[contiguousColumnsStart] - contiguousColumnsStart;
                int targetStartDeletingColumn = columns[contiguousColumnsStart] - contiguousColumnsStart;
                int contiguousColumnsSize = 1;
                while (contiguousColumnsStart + contiguousColumnsSize < columns.Count)
                {
                    // A run ends at the first gap between neighbouring sorted values.
                    if (columns[contiguousColumnsStart + contiguousColumnsSize - 1] != columns[contiguousColumnsStart + contiguousColumnsSize] - 1)
                    {
                        break;
                    }

                    contiguousColumnsSize += 1;
                }

                // Rear arrays delete the same run shifted by the racking value, which is read
                // again for each run.
                if (rackingEnabled)
                {
                    var rackingValue = (IControlDataRackingRearValue)GetOrDefault(ControlDataKind.RackingRearValue);
                    targetStartDeletingColumn -= rackingValue.Value;
                }

                foreach (var currentDataKind in currentDataKinds)
                {
                    if (currentDataKind == NeedleDataKind.RowSignsRO)
                    {
                        continue;
                    }

                    var dp = (NeedleDataBase)((NeedleDataBase)GetOrDefault(currentDataKind)).GetWriteable();
                    dp.Delete(dp.IsRear ? targetStartDeletingColumn : startDeletingColumn, contiguousColumnsSize);
                    m_needleData[currentDataKind] = dp;
                }

                contiguousColumnsStart += contiguousColumnsSize;
            }

            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Throws KeyNotFoundException, not a plain Exception, when the owner has no pattern state.
        /// </summary>
        public void InsertEmptyNeedles(List<int> columns, bool rackingEnabled)
        {
            var pattern = PatternStateData.Of(m_owner);
            if (pattern == null)
            {
                throw new KeyNotFoundException(RowDataDefaultValues.ROW_DATA_NS);
            }

            var currentDataKinds = new NeedleDataKind[m_needleData.Keys.Count];
            m_needleData.Keys.CopyTo(currentDataKinds, 0);

            // Columns are taken in the given order, not sorted, and grouped into runs of
            // consecutive values. Each run inserts as many empty columns as its length at its
            // first value, with no shift applied for earlier runs. For example, [2,3,7] inserts
            // two columns at 2 and one at 7.
            int contiguousColumnsStart = 0;
            while (contiguousColumnsStart < columns.Count)
            {
                var startInsertColumn = columns[contiguousColumnsStart];
                var targetStartInsertColumn = columns[contiguousColumnsStart];
                var contiguousColumnsSize = 1;
                while (contiguousColumnsStart + contiguousColumnsSize < columns.Count)
                {
                    if (columns[contiguousColumnsStart + contiguousColumnsSize - 1] != columns[contiguousColumnsStart + contiguousColumnsSize] - 1)
                    {
                        break;
                    }

                    contiguousColumnsSize += 1;
                }

                // Rear kinds that use the racked start insert at the run's start minus the racking
                // value.
                if (rackingEnabled)
                {
                    var rackingValue = (IControlDataRackingRearValue)GetOrDefault(ControlDataKind.RackingRearValue);
                    targetStartInsertColumn -= rackingValue.Value;
                }

                foreach (var currentDataKind in currentDataKinds)
                {
                    if (currentDataKind == NeedleDataKind.RowSignsRO)
                    {
                        continue;
                    }

                    INeedleDataBaseRw needleData = GetOrDefault(currentDataKind).GetWriteable();
                    switch (currentDataKind)
                    {
                        case NeedleDataKind.SymbolId:
                            ((NeedleData<SymbolId>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptySymbolId);
                            break;
                        case NeedleDataKind.ColorIndexesFront:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyColorIndexFront);
                            break;
                        case NeedleDataKind.ColorIndexesRear:
                            ((NeedleData<Key16>)needleData).Insert(targetStartInsertColumn, contiguousColumnsSize, pattern.EmptyColorIndexRear);
                            break;
                        case NeedleDataKind.YarnIndex2FrontRO:
                            ((NeedleData<FKey16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex2Front);
                            break;
                        case NeedleDataKind.AuxNeedleDetailRO:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyAuxNeedleDetail);
                            break;
                        case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyAuxNeedleDetailOrSinker);
                            break;
                        case NeedleDataKind.NeedleActionDetailRO:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleActionDetail);
                            break;
                        case NeedleDataKind.YarnIndex3FrontRO:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex3Front);
                            break;
                        case NeedleDataKind.YarnIndex3RearRO:
                            ((NeedleData<Key16>)needleData).Insert(targetStartInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex3Rear);
                            break;
                        case NeedleDataKind.NeedleActionsFront:
                            ((NeedleData<NeedleActionId>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleActionFront);
                            break;
                        case NeedleDataKind.NeedleActionsRear:
                            ((NeedleData<NeedleActionId>)needleData).Insert(targetStartInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleActionRear);
                            break;
                        case NeedleDataKind.TakeDownRearRO:
                            ((NeedleData<ushort>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyTakeDownRear);
                            break;
                        case NeedleDataKind.TakeDownFrontRO:
                            ((NeedleData<ushort>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyTakeDownFront);
                            break;
                        case NeedleDataKind.StitchLengthSecondFront:
                            ((NeedleData<StitchLengthSecondKind>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyStitchLength);
                            break;
                        case NeedleDataKind.StitchLengthSecondRear:
                            ((NeedleData<StitchLengthSecondKind>)needleData).Insert(targetStartInsertColumn, contiguousColumnsSize, pattern.EmptyStitchLength);
                            break;
                        case NeedleDataKind.NeedleAllocationsFront:
                            ((NeedleData<NeedleAllocationId>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleAllocation);
                            break;
                        case NeedleDataKind.NeedleAllocationsAuxFront:
                            ((NeedleData<NeedleAllocationId>)needleData).Insert(targetStartInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleAllocation);
                            break;
                        case NeedleDataKind.NeedleAllocationsRear:
                            ((NeedleData<NeedleAllocationId>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleAllocation);
                            break;
                        case NeedleDataKind.NeedleAllocationsAuxRear:
                            ((NeedleData<NeedleAllocationId>)needleData).Insert(targetStartInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleAllocation);
                            break;
                        case NeedleDataKind.YarnIndex2RearRO:
                            ((NeedleData<FKey16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex2Rear);
                            break;
                        case NeedleDataKind.YarnCarrierRO:
                            ((NeedleData<FKey16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnCarrier);
                            break;
                        case NeedleDataKind.ShapeFlags:
                            ((NeedleData<ShapeFlags>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyShapeFlags);
                            break;
                        case NeedleDataKind.ShapeFlagsL1:
                            ((NeedleData<ShapeFlags>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyShapeFlagsOrSinker);
                            break;
                        case NeedleDataKind.ControlFlagsRO:
                            ((NeedleData<byte>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyControlFlags);
                            break;
                        case NeedleDataKind.ActionFlagsRO:
                            ((NeedleData<byte>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyActionFlags);
                            break;
                        case NeedleDataKind.ActionFlagsOrSinkerROF:
                            ((NeedleData<byte>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyActionFlagsOrSinker);
                            break;
                        case NeedleDataKind.ActionYarnIndex3ROF:
                            ((NeedleData<FKey16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyActionYarnIndex3);
                            break;
                        case NeedleDataKind.ActionControlFlagsRO:
                            ((NeedleData<byte>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyActionControlFlags);
                            break;
                        case NeedleDataKind.FabricControlFlagsRO:
                            ((NeedleData<byte>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyFabricControlFlags);
                            break;
                        case NeedleDataKind.ExpandFlags:
                            ((NeedleData<ExpandFlags>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyExpandFlags);
                            break;
                        case NeedleDataKind.RowNumberOrDescriptionLSF:
                            continue;
                        case NeedleDataKind.Selection:
                            ((NeedleData<SelectionKind>)needleData).Insert(startInsertColumn, contiguousColumnsSize, SelectionKind.None);
                            break;
                        case NeedleDataKind.YarnIndex3ROF:
                            ((NeedleData<Key32>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex3);
                            break;
                        case NeedleDataKind.SinkerPositionRO:
                            ((NeedleData<ushort>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptySinkerPosition);
                            break;
                        case NeedleDataKind.Transparency:
                            ((NeedleData<NeedleTransparency>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleTransparency);
                            break;
                        case NeedleDataKind.NeedleRangeMarks:
                            ((NeedleData<NeedleRangeMark>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyNeedleRangeMark);
                            break;
                        case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyColorIndexFrontOrSinker);
                            break;
                        case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyColorIndexRearOrSinker);
                            break;
                        case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex2FrontOrSinker);
                            break;
                        case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex2RearOrSinker);
                            break;
                        case NeedleDataKind.SinkerPositionOrSinkerROF:
                            ((NeedleData<ushort>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptySinkerPositionOrSinker);
                            break;
                        case NeedleDataKind.YarnIndex3RearROF:
                            ((NeedleData<Key16>)needleData).Insert(startInsertColumn, contiguousColumnsSize, pattern.EmptyYarnIndex3RearF);
                            break;
                        default:
                            throw new KeyNotFoundException(RowDataDefaultValues.UNSUPPORTED_NEEDLE_DATA);
                    }

                    m_needleData[currentDataKind] = (NeedleDataBase)needleData;
                }
                contiguousColumnsStart += contiguousColumnsSize;
            }

            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Rebuilds the RowSignsRO array from the symbol ids and the front and rear needle actions,
        /// then clears the dirty flag.
        /// </summary>
        public void UpdateRowSigns()
        {
            NeedleDataBase existingRowSigns;
            SymbolId[] rowSigns;
            bool updateExisting = false;
            // The sign array has one slot more on each side than the needles. With 100 needles it
            // has 102 entries: needle n writes slot n + 1, so needle 0 goes to slot 1 and needle
            // 99 to slot 100, and slots 0 and 101 are not written by this method.
            int rowSignsLength = m_owner.NrOfNeedles + 2;
            // Rebuilding the signs also drops the needle-action cache, so the next row-kind query
            // recomputes it.
            m_attributeRowSignsCache = null;
            // A missing array, or one whose length no longer fits the needle count, is replaced by
            // a new one; otherwise the existing buffer is overwritten in place.
            if (!m_needleData.TryGetValue(NeedleDataKind.RowSignsRO, out existingRowSigns) || existingRowSigns.Length != rowSignsLength)
            {
                rowSigns = new SymbolId[rowSignsLength];
                m_needleData[NeedleDataKind.RowSignsRO] = new RowSignsNeedleData(rowSigns);
            }
            else
            {
                rowSigns = ((RowSignsNeedleData)existingRowSigns).Buffer;
                updateExisting = true;
            }

            NeedleActionId[] needleActionsFront;
            // Front and rear actions come through GetOrDefault, so defaults stand in for arrays
            // the row does not hold. Symbol ids are used only when the row holds its own.
            GetOrDefault<NeedleDataNeedleActionFrontSparseArray>(NeedleDataKind.NeedleActionsFront).TryGetInternalBuffer(out needleActionsFront);
            NeedleActionId[] needleActionsRear;
            GetOrDefault<NeedleDataNeedleActionRearSparseArray>(NeedleDataKind.NeedleActionsRear).TryGetInternalBuffer(out needleActionsRear);
            SymbolId[] symbolIds = null;
            if (m_needleData.ContainsKey(NeedleDataKind.SymbolId))
            {
                ((IDangerousTryGetInternalNeedleDataBuffer<SymbolId>)m_needleData[NeedleDataKind.SymbolId]).TryGetInternalBuffer(out symbolIds);
            }

            for (int needle = 0; needle < needleActionsFront.Length; needle++)
            {
                int signIndex = needle + 1;
                // A non-empty symbol id at a needle takes precedence; otherwise the sign is
                // derived from the front and rear action pair at that needle.
                if (symbolIds != null && symbolIds[needle] != SymbolId.Empty)
                {
                    rowSigns[signIndex] = symbolIds[needle];
                }
                else
                {
                    rowSigns[signIndex] = NeedleDataConverter.CreateSymbolId(needleActionsFront[needle], needleActionsRear[needle]);
                }
            }

            // Only an array rewritten in place is flagged Modified here.
            if (updateExisting)
            {
                ((RowSignsNeedleData)existingRowSigns).Modified = true;
            }

            // The flag is cleared last, so an exception above leaves it set and the rebuild is
            // tried again on the next request.
            m_searchRowDataDirty = false;
        }

        /// <summary>
        /// After removal the row reads the pattern's default selection.
        /// </summary>
        public void RemoveNeedleSelection()
        {
            if (m_needleData.ContainsKey(NeedleDataKind.Selection))
            {
                m_needleData.Remove(NeedleDataKind.Selection);
            }
        }

        /// <summary>
        /// Clones every kind the row holds except Selection into the target, replacing any array of
        /// the same kind there; Selection has its own copy method. This row's own row signs are
        /// then marked dirty.
        /// </summary>
        public void CopyNeedleDataTo(RowData target)
        {
            foreach (var kind in UsedNeedleData)
            {
                if (kind == NeedleDataKind.Selection)
                {
                    continue;
                }

                var dp = (NeedleDataBase)GetOrDefault(kind);
                target.m_needleData[kind] = (NeedleDataBase)dp.LanvemexClone();
            }

            m_searchRowDataDirty = true;
        }

        /// <summary>
        /// Überträgt den Racking-Wert auf die betroffenen Nadeldaten.
        /// </summary>
        public void ApplyRacking()
        {
            // Reapplies the current rear racking value, the row's own or the default, to every
            // held array flagged IsRear. The offset is set only for the five kinds listed in the
            // switch; other rear arrays are written back through GetWriteable with no change in
            // offset.
            var rackingValue = GetOrDefault<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue);
            foreach (var kind in UsedNeedleData)
            {
                var dp = (NeedleDataBase)GetOrDefault(kind);
                if (!dp.IsRear)
                {
                    continue;
                }

                INeedleDataBaseRw needleData = dp.GetWriteable();

                switch (kind)
                {
                    case NeedleDataKind.ColorIndexesRear:
                    case NeedleDataKind.YarnIndex3RearRO:
                        ((NeedleData<Key16>)needleData).RackingOffset = rackingValue.Value;
                        break;

                    case NeedleDataKind.NeedleActionsRear:
                        ((NeedleData<NeedleActionId>)needleData).RackingOffset = rackingValue.Value;
                        break;

                    case NeedleDataKind.StitchLengthSecondRear:
                        ((NeedleData<StitchLengthSecondKind>)needleData).RackingOffset = rackingValue.Value;
                        break;

                    case NeedleDataKind.NeedleAllocationsAuxRear:
                        ((NeedleData<NeedleAllocationId>)needleData).RackingOffset = rackingValue.Value;
                        break;
                }
                m_needleData[kind] = (NeedleDataBase)needleData;
            }
        }

        public void CreateDefaultNeedleData()
        {
            // Needs the owner's pattern state; without it only an error trace is written and the
            // row is left unchanged.
            if (PatternStateData.Of(m_owner) is PatternStateData state)
            {
                var currentNeedleDataKinds = new NeedleDataKind[m_needleData.Keys.Count];
                m_needleData.Keys.CopyTo(currentNeedleDataKinds, 0);

                // Each of the four basic kinds the row lacks is created from the pattern default,
                // has every needle set to the state's default value, is flagged Modified and is
                // added. Kinds the row already holds are kept as they are.
                if (!currentNeedleDataKinds.Contains(NeedleDataKind.NeedleActionsFront))
                {
                    NeedleDataNeedleActionFrontSparseArray needleData = Create<NeedleDataNeedleActionFrontSparseArray>(NeedleDataKind.NeedleActionsFront);

                    for (int i = 0; i < needleData.Length; ++i)
                    {
                        needleData[i] = state.DefaultNeedleActionFront;
                    }

                    needleData.Modified = true;
                    m_needleData.Add(NeedleDataKind.NeedleActionsFront, needleData);
                }

                if (!currentNeedleDataKinds.Contains(NeedleDataKind.NeedleActionsRear))
                {
                    NeedleDataNeedleActionRearSparseArray needleRearData = Create<NeedleDataNeedleActionRearSparseArray>(NeedleDataKind.NeedleActionsRear);

                    for (int i = 0; i < needleRearData.Length; ++i)
                    {
                        needleRearData[i] = state.DefaultNeedleActionRear;
                    }

                    needleRearData.Modified = true;
                    m_needleData.Add(NeedleDataKind.NeedleActionsRear, needleRearData);
                }

                if (!currentNeedleDataKinds.Contains(NeedleDataKind.ColorIndexesFront))
                {
                    NeedleDataColorIndexFrontSparseArray needleData = Create<NeedleDataColorIndexFrontSparseArray>(NeedleDataKind.ColorIndexesFront);

                    for (int i = 0; i < needleData.Length; ++i)
                    {
                        needleData[i] = state.DefaultColorIndexFront;
                    }

                    needleData.Modified = true;
                    m_needleData.Add(NeedleDataKind.ColorIndexesFront, needleData);
                }

                if (!currentNeedleDataKinds.Contains(NeedleDataKind.ColorIndexesRear))
                {
                    NeedleDataColorIndexRearSparseArray needleData = Create<NeedleDataColorIndexRearSparseArray>(NeedleDataKind.ColorIndexesRear);

                    for (int i = 0; i < needleData.Length; ++i)
                    {
                        needleData[i] = state.DefaultColorIndexRear;
                    }

                    needleData.Modified = true;
                    m_needleData.Add(NeedleDataKind.ColorIndexesRear, needleData);
                }

                // New action arrays change what the row signs would show, so they are marked for
                // rebuilding.
                m_searchRowDataDirty = true;
                return;
            }

            Log.GetLogger().TraceEvent(TraceEventType.Error, 0, "CannotMirrowCPD");
        }

        /// <summary>
        /// Clones only the Selection array into the target, if this row holds one; CopyNeedleDataTo
        /// copies everything else.
        /// </summary>
        public void CopyNeedleSelectionTo(RowData target)
        {
            foreach (var kind in UsedNeedleData)
            {
                if (kind == NeedleDataKind.Selection)
                {
                    var dp = (NeedleDataBase)GetOrDefault(kind);
                    target.m_needleData[kind] = (NeedleDataBase)dp.LanvemexClone();
                }
            }
        }

        /// <summary>
        /// Snapshot of the kinds the row holds itself; methods that write arrays back while looping
        /// take their own copy of the keys instead.
        /// </summary>
        public NeedleDataKind[] UsedNeedleData => m_needleData.Keys.ToArray();

        /// <summary>
        /// Checks the row's array or the default; a kind with neither throws KeyNotFoundException.
        /// </summary>
        public bool IsEmptyAtPosition(NeedleDataKind kind, int position)
        {
            return GetOrDefault(kind).IsEmptyAt(position);
        }

        /// <summary>
        /// With orNANot set, the looser IsEmptyOrNANot test is used instead of IsEmpty. The array
        /// must hold NeedleActionId values, or the cast throws.
        /// </summary>
        public bool IsEmptyNeedleActionAtPosition(NeedleDataKind kind, int position, bool orNANot)
        {
            if (!orNANot)
            {
                return ((NeedleData<NeedleActionId>)GetOrDefault(kind))[position].IsEmpty();
            }
            return ((NeedleData<NeedleActionId>)GetOrDefault(kind))[position].IsEmptyOrNANot();
        }

        /// <summary>
        /// Walks every NeedleDataKind except RowSignsRO in enum order. Once a kind reports
        /// non-empty, the later kinds are skipped, but a Not action on either bed, or a sinker
        /// position of 0, at this needle counts its own kind as empty. The needle is also empty
        /// when both its front and rear actions are None.
        /// </summary>
        public bool IsNeedleEmpty(int needle)
        {
            bool bothActionsEmpty = false;
            bool isEmpty = true;
            foreach (NeedleDataKind kind in Enum.GetValues(typeof(NeedleDataKind)))
            {
                if (kind == NeedleDataKind.RowSignsRO)
                {
                    continue;
                }

                if (isEmpty)
                {
                    isEmpty = IsEmptyAtPosition(kind, needle);
                    if (kind == NeedleDataKind.NeedleActionsFront || kind == NeedleDataKind.NeedleActionsRear)
                    {
                        if (((INeedleDataNeedleAction)GetOrDefault(kind)).GetAtIndex(needle) == NeedleActionId.Not)
                        {
                            isEmpty = true;
                        }
                    }

                    if (kind == NeedleDataKind.SinkerPositionRO || kind == NeedleDataKind.SinkerPositionOrSinkerROF)
                    {
                        if (((INeedleDataBase<ushort>)GetOrDefault(kind)).GetAtIndex(needle) == 0)
                        {
                            isEmpty = true;
                        }
                    }
                }
            }

            if (((INeedleDataNeedleActionFront)GetOrDefault(NeedleDataKind.NeedleActionsFront)).GetAtIndex(needle) == NeedleActionId.None)
            {
                if (((INeedleDataNeedleActionRear)GetOrDefault(NeedleDataKind.NeedleActionsRear)).GetAtIndex(needle) == NeedleActionId.None)
                {
                    bothActionsEmpty = true;
                }
            }

            return isEmpty | bothActionsEmpty;
        }

        /// <summary>
        /// Reads the SymbolId data; true when any needle carries the back, front or both-beds
        /// search symbol.
        /// </summary>
        public bool IsSearchRow()
        {
            if (GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.SearchRowBack))
            {
                return true;
            }

            if (GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.SearchRowFront))
            {
                return true;
            }

            if (GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.SearchRowBoth))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests only the start symbol: a row with RepeatEnd but no RepeatStart is not a repeat
        /// row.
        /// </summary>
        public bool IsRepeatRow()
        {
            return GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.RepeatStart);
        }

        public bool IsAttributeRow()
        {
            return GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.AttributeRow);
        }

        public bool IsReferenceRow()
        {
            return GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.ReferenceRow);
        }

        public bool IsAlternativeExcessWitdhRow()
        {
            return GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId).Contains(SymbolId.AlternativeExcessWidth);
        }

        /// <summary>
        /// Returns all repeat segments of the row.
        /// </summary>
        public IEnumerable<Span<int>> GetRepeatRowSegments()
        {
            var list = new List<Span<int>>();
            if (!IsRepeatRow())
            {
                return list;
            }

            NeedleDataSymbolId symbolIds = GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId);
            // Each RepeatEnd closes a segment from the latest RepeatStart up to and including
            // itself. RepeatStart at 2 and RepeatEnd at 6 give Start 2, Count 5. An end with no
            // start before it counts from column 0, and a start with no later end adds nothing.
            int segmentStart = 0;
            for (int column = 0; column < symbolIds.Length; column++)
            {
                if (symbolIds[column] == SymbolId.RepeatStart)
                {
                    segmentStart = column;
                }

                if (symbolIds[column] == SymbolId.RepeatEnd)
                {
                    list.Add(new Span<int>
                    {
                        Start = segmentStart,
                        Count = column - segmentStart + 1
                    });
                }
            }

            return list;
        }

        /// <summary>
        /// Returns all search symbol's ranges of the passed segment.
        /// </summary>
        public IEnumerable<SearchRowRange> GetSearchRowSegmentRanges(Span<int> spanSegment)
        {
            List<SearchRowRange> ranges = new List<SearchRowRange>();
            if (!IsSearchRow())
            {
                return ranges;
            }

            // A negative start, a segment running past the symbol data, or a segment not starting
            // on a search symbol yields no ranges.
            if (spanSegment.Start < 0)
            {
                return ranges;
            }

            NeedleDataSymbolId symbolIds = GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId);
            NeedleDataColorIndexFrontSparseArray key16s = GetOrDefault<NeedleDataColorIndexFrontSparseArray>(NeedleDataKind.ColorIndexesFront);
            NeedleDataColorIndexRearSparseArray key32s = GetOrDefault<NeedleDataColorIndexRearSparseArray>(NeedleDataKind.ColorIndexesRear);
            NeedleDataNeedleActionFrontSparseArray actionIds = GetOrDefault<NeedleDataNeedleActionFrontSparseArray>(NeedleDataKind.NeedleActionsFront);
            if (spanSegment.Start + spanSegment.Count > symbolIds.Length)
            {
                return ranges;
            }

            if (symbolIds[spanSegment.Start] != SymbolId.SearchRowBack
                && symbolIds[spanSegment.Start] != SymbolId.SearchRowFront
                && symbolIds[spanSegment.Start] != SymbolId.SearchRowBoth)
            {
                return ranges;
            }

            // The scan starts at the first column inside the segment, leaving out its first and
            // last column, whose front action is not None. If there is no such column, it starts
            // right after the start column.
            int prevColumn = spanSegment.Start + 1;

            for (int column = prevColumn; column <= spanSegment.Start + spanSegment.Count - 2; column += 1)
            {
                if (actionIds[column] != NeedleActionId.None)
                {
                    prevColumn = column;
                    break;
                }
            }

            // The rear color index is held as a Key16, like the front one.
            Key16 prevKey16 = key16s[prevColumn];
            Key16 prevKey32 = key32s[prevColumn];
            SymbolId prevSymbol = symbolIds[prevColumn];

            Span<int> segment = default(Span<int>);
            bool isSeperationRow;
            SearchRowRange prevRange;
            // Walks to the segment's last column and closes the current range whenever the symbol,
            // the front color index or the rear color index changes. Each range records the
            // previous values and whether its symbol is SeparationRow. Only closed ranges are
            // added; the run that reaches the last column without a change produces none.
            for (int column = prevColumn; column <= spanSegment.Start + spanSegment.Count - 1; column += 1)
            {
                if (prevSymbol != symbolIds[column])
                {
                    segment.Start = prevColumn;
                    segment.Count = column - prevColumn;
                    isSeperationRow = prevSymbol == SymbolId.SeparationRow;
                    prevRange = new SearchRowRange(segment, prevKey16, prevKey32, isSeperationRow);
                    segment.Start = prevColumn;
                    segment.Count = column - prevColumn;
                    ranges.Add(prevRange);
                    prevSymbol = symbolIds[column];
                    prevKey16 = key16s[column];
                    prevKey32 = key32s[column];
                    prevColumn = column;
                }
                else if (prevKey16.Key != key16s[column].Key)
                {
                    segment.Start = prevColumn;
                    segment.Count = column - prevColumn;
                    isSeperationRow = prevSymbol == SymbolId.SeparationRow;
                    prevRange = new SearchRowRange(segment, prevKey16, prevKey32, isSeperationRow);
                    ranges.Add(prevRange);
                    prevSymbol = symbolIds[column];
                    prevKey16 = key16s[column];
                    prevKey32 = key32s[column];
                    prevColumn = column;
                }
                else if (prevKey32.Key != key32s[column].Key)
                {
                    segment.Start = prevColumn;
                    segment.Count = column - prevColumn;
                    isSeperationRow = prevSymbol == SymbolId.SeparationRow;
                    prevRange = new SearchRowRange(segment, prevKey16, prevKey32, isSeperationRow);
                    ranges.Add(prevRange);
                    prevSymbol = symbolIds[column];
                    prevKey16 = key16s[column];
                    prevKey32 = key32s[column];
                    prevColumn = column;
                }
            }

            return ranges;
        }

        /// <summary>
        /// Returns all repeat symbol's ranges of the passed segment.
        /// </summary>
        public IEnumerable<RepeatRowRange> GetRepeatRowSegmentRanges(Span<int> spanSegment)
        {
            List<RepeatRowRange> ranges = new List<RepeatRowRange>();
            if (!IsRepeatRow())
            {
                return ranges;
            }

            if (spanSegment.Start < 0)
            {
                return ranges;
            }

            NeedleDataSymbolId symbolIds = GetOrDefault<NeedleDataSymbolId>(NeedleDataKind.SymbolId);
            NeedleDataNeedleActionFrontSparseArray actionIds = GetOrDefault<NeedleDataNeedleActionFrontSparseArray>(NeedleDataKind.NeedleActionsFront);
            if (spanSegment.Start + spanSegment.Count > symbolIds.Length)
            {
                return ranges;
            }

            // The segment must start on RepeatStart and end on RepeatEnd; otherwise it yields no
            // ranges.
            if (symbolIds[spanSegment.Start] != SymbolId.RepeatStart
                || symbolIds[spanSegment.Start + spanSegment.Count - 1] != SymbolId.RepeatEnd)
            {
                return ranges;
            }

            // As in the search version, leading columns with a None front action are skipped to
            // find where the first range begins.
            int prevColumn = spanSegment.Start + 1;

            for (int column = prevColumn; column <= spanSegment.Start + spanSegment.Count - 2; column += 1)
            {
                if (actionIds[column] != NeedleActionId.None)
                {
                    prevColumn = column;
                    break;
                }
            }

            SymbolId prevSymbol = symbolIds[prevColumn];
            // A range closes only at a column whose symbol differs and whose front action is not
            // None; symbol changes on None columns are passed over without updating the tracked
            // symbol. For example, columns 1 and 2 with symbol A, columns 3 and 4 with B and
            // RepeatEnd at 5, all with actions, give [1,2] closed at column 3 and [3,4] closed at
            // the end column.
            for (int column = prevColumn; column <= spanSegment.Start + spanSegment.Count - 1; column += 1)
            {
                if (prevSymbol != symbolIds[column])
                {
                    if (actionIds[column] != NeedleActionId.None)
                    {
                        RepeatRowRange range = new RepeatRowRange(
                            new Span<int> { Start = prevColumn, Count = column - prevColumn },
                            prevSymbol);
                        ranges.Add(range);
                        prevSymbol = symbolIds[column];
                        prevColumn = column;
                    }
                }
            }

            return ranges;
        }

        public IEnumerable<Span<int>> GetInsideShapeSpans(bool bConsiderFilledShape = false)
        {
            var list = new List<Span<int>>();

            INeedleDataNeedleActionFront needleActionsFront = GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
            // A row whose front actions are all None has no inside spans.
            if (needleActionsFront.All(action => action == NeedleActionId.None))
            {
                return list;
            }

            INeedleDataShapeFlags shapeFlags = GetOrDefault<INeedleDataShapeFlags>(NeedleDataKind.ShapeFlags);
            // Any docking-left flag in the row marks the shape as open. Filled-shape flags are
            // looked at only when bConsiderFilledShape is set.
            bool isShapeOpen = shapeFlags.Any(flags => flags.IsDockingLeft());
            bool isShapeFilled = false;
            if (bConsiderFilledShape)
            {
                isShapeFilled = shapeFlags.Any(flags => flags.IsShapeFilled());
            }

            // A row with no None action, no docking-left flag and, when considered, no filled flag
            // is one span over all needles.
            if (!needleActionsFront.Contains(NeedleActionId.None) && !isShapeOpen)
            {
                if (!bConsiderFilledShape || (bConsiderFilledShape && !isShapeFilled))
                {
                    list.Add(new Span<int>
                    {
                        Start = 0,
                        Count = needleActionsFront.Length
                    });
                    return list;
                }
            }

            int startSection = 0;
            bool isOpen = false;
            // Otherwise spans are built needle by needle. A needle with a non-None action that is,
            // when considered, not filled opens a span, and a docking-left or docking-right flag
            // on such a needle closes the span including it. A None or filled needle closes an
            // open span before itself; for example, None K K K None with no flags gives Start 1,
            // Count 3.
            for (int iNeedle = 0; iNeedle < needleActionsFront.Length; ++iNeedle)
            {
                if (needleActionsFront.GetAtIndex(iNeedle) != NeedleActionId.None)
                {
                    if (!bConsiderFilledShape || (bConsiderFilledShape && !shapeFlags.GetAtIndex(iNeedle).IsShapeFilled()))
                    {
                        if (!isOpen)
                        {
                            isOpen = true;
                            startSection = iNeedle;

                            // An opening needle that already carries a docking flag forms a
                            // one-needle span on its own.
                            if (shapeFlags.GetAtIndex(iNeedle).IsDockingLeft() || shapeFlags.GetAtIndex(iNeedle).IsDockingRight())
                            {
                                isOpen = false;
                                list.Add(new Span<int>
                                {
                                    Start = startSection,
                                    Count = iNeedle - startSection + 1
                                });
                            }

                            continue;
                        }

                        if (shapeFlags.GetAtIndex(iNeedle).IsDockingLeft() || shapeFlags.GetAtIndex(iNeedle).IsDockingRight())
                        {
                            isOpen = false;
                            list.Add(new Span<int>
                            {
                                Start = startSection,
                                Count = iNeedle - startSection + 1
                            });
                        }

                        continue;
                    }
                }

                if (isOpen)
                {
                    isOpen = false;
                    list.Add(new Span<int>
                    {
                        Start = startSection,
                        Count = iNeedle - startSection
                    });
                }
            }

            // A span still open at the row end runs to the last needle.
            if (isOpen)
            {
                list.Add(new Span<int>
                {
                    Start = startSection,
                    Count = needleActionsFront.Length - startSection
                });
            }

            return list;
        }

        /// <summary>
        /// Returns all shape parts.
        /// </summary>
        public IEnumerable<Span<int>> GetShapePartSpans()
        {
            var list = new List<Span<int>>();
            INeedleDataNeedleActionFront needleActionsFront = GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront);
            if (needleActionsFront.All(action => action == NeedleActionId.None))
            {
                return list;
            }

            INeedleDataShapeFlags shapeFlags = GetOrDefault<INeedleDataShapeFlags>(NeedleDataKind.ShapeFlags);
            int currentSection = 0;
            int currentSectionEnd = 0;
            bool isOpen = false;
            // A part starts at the first needle with a non-None front action and is closed only by
            // a docking-right flag. On a non-None needle the flag ends the part at that needle; on
            // a None needle it ends the part at the last non-None needle seen. None needles
            // without the flag leave the part open.
            for (int iNeedle = 0; iNeedle < needleActionsFront.Length; ++iNeedle)
            {
                if (needleActionsFront.GetAtIndex(iNeedle) != NeedleActionId.None)
                {
                    if (!isOpen)
                    {
                        isOpen = true;
                        currentSection = iNeedle;
                    }

                    if (shapeFlags.GetAtIndex(iNeedle).IsDockingRight())
                    {
                        isOpen = false;
                        list.Add(new Span<int>
                        {
                            Start = currentSection,
                            Count = iNeedle - currentSection + 1
                        });
                    }
                    else
                    {
                        // Tracks the last non-None needle, used as the part's end when a
                        // docking-right flag on a None needle or the row end closes it. For
                        // example, K K None K with the flag on needle 3 gives Start 0, Count 4;
                        // with it on needle 2, it gives Start 0, Count 2, then Start 3, Count 1 at
                        // the row end.
                        currentSectionEnd = iNeedle;
                    }
                }
                else if (isOpen)
                {
                    if (shapeFlags.GetAtIndex(iNeedle).IsDockingRight())
                    {
                        isOpen = false;
                        list.Add(new Span<int>
                        {
                            Start = currentSection,
                            Count = currentSectionEnd - currentSection + 1
                        });
                    }
                }
            }

            if (isOpen)
            {
                list.Add(new Span<int>
                {
                    Start = currentSection,
                    Count = currentSectionEnd - currentSection + 1
                });
            }

            return list;
        }

        /// <summary>
        /// Fills the action cache lazily; true when the OR of all action ids in the row contains
        /// every bit of Transfer.
        /// </summary>
        public bool IsTransferRow
        {
            get
            {
                if (m_attributeRowSignsCache == null)
                {
                    UpdateNeedleActionCache();
                }
                return (m_needleActionFlags & (byte)NeedleActionId.Transfer) == (byte)NeedleActionId.Transfer;
            }
        }

        /// <summary>
        /// Same lazy cache; true when the combined action bits contain every bit of Knitting.
        /// </summary>
        public bool IsKnitRow
        {
            get
            {
                if (m_attributeRowSignsCache == null)
                {
                    UpdateNeedleActionCache();
                }
                return (m_needleActionFlags & (byte)NeedleActionId.Knitting) == (byte)NeedleActionId.Knitting;
            }
        }

        /// <summary>
        /// Same lazy cache; true when the combined action bits contain every bit of
        /// CastOffLoopSinking.
        /// </summary>
        public bool IsCastOffLoopSinkRow
        {
            get
            {
                if (m_attributeRowSignsCache == null)
                {
                    UpdateNeedleActionCache();
                }
                return (m_needleActionFlags & (byte)NeedleActionId.CastOffLoopSinking) == (byte)NeedleActionId.CastOffLoopSinking;
            }
        }

        /// <summary>
        /// Empty means no action on either bed sets any Knitting bit or any Transfer bit.
        /// </summary>
        public bool IsEmptyRow
        {
            get
            {
                if (m_attributeRowSignsCache == null)
                {
                    UpdateNeedleActionCache();
                }
                if ((m_needleActionFlags & (byte)NeedleActionId.Knitting) == 0)
                {
                    return (m_needleActionFlags & (byte)NeedleActionId.Transfer) == 0;
                }
                return false;
            }
        }

        /// <summary>
        /// The mask keeps every bit except those of Not, so the row counts as empty when its
        /// actions combine to nothing but Not bits, or to zero.
        /// </summary>
        public bool IsEmptyOrNANotRow
        {
            get
            {
                if (m_attributeRowSignsCache == null)
                {
                    UpdateNeedleActionCache();
                }
                return (m_needleActionFlags & (byte)~NeedleActionId.Not) == 0;
            }
        }

        /// <summary>
        /// Gets information about given <see cref="NeedleActionId"/> whether it is included in the RowData or not.
        /// </summary>
        public bool IsNeedleActionInRow(NeedleActionId needleAction)
        {
            if (m_attributeRowSignsCache == null)
            {
                UpdateNeedleActionCache();
            }

            // Looks in the set itself, so the exact action id must occur on some needle of either
            // bed; the combined flag byte is not used here.
            return m_attributeRowSignsCache.Contains(needleAction);
        }

        /// <summary>
        /// True when Pull, KickBack, Welt or DropStitch occurs on either bed.
        /// </summary>
        public bool IsAnyAuxNeedleActionInRow()
        {
            if (m_attributeRowSignsCache == null)
            {
                UpdateNeedleActionCache();
            }

            return m_attributeRowSignsCache.Contains(NeedleActionId.Pull) ||
                m_attributeRowSignsCache.Contains(NeedleActionId.KickBack) ||
                m_attributeRowSignsCache.Contains(NeedleActionId.Welt) ||
                m_attributeRowSignsCache.Contains(NeedleActionId.DropStitch);
        }

        /// <summary>
        /// The next query through any row-kind property rebuilds the cache from the current
        /// actions.
        /// </summary>
        private void ResetNeedleActionCache()
        {
            m_attributeRowSignsCache = null;
        }

        private void UpdateNeedleActionCache()
        {
            // Builds the distinct union of front and rear action ids, with defaults standing in
            // for arrays the row does not hold.
            m_attributeRowSignsCache = new HashSet<NeedleActionId>(
                GetOrDefault<NeedleDataNeedleActionFrontSparseArray>(NeedleDataKind.NeedleActionsFront)
                    .Union(GetOrDefault<NeedleDataNeedleActionRearSparseArray>(NeedleDataKind.NeedleActionsRear)));
            // The flag byte is recomputed only when the set is not empty. For example, Knitting
            // and Transfer actions combine into a byte holding both bits, so IsKnitRow and
            // IsTransferRow are both true.
            if (m_attributeRowSignsCache.Count > 0)
            {
                lock (m_attributeRowSignsCache)
                {
                    m_needleActionFlags = (byte)m_attributeRowSignsCache.Aggregate((a, b) => (NeedleActionId)((byte)a | (byte)b));
                }
            }
        }

        /// <summary>
        /// Writes the row below targetNode according to the schema's version for row data.
        /// </summary>
        public XElement Save(IStorageSchema schema, XElement targetNode)
        {
            // Version 0 writes nothing and returns null. Any other version stamps the version
            // attribute and returns the node, and only version 1 adds content.
            int version = schema.GetVersion(StorageComponent.RowData);
            if (version != 0)
            {
                targetNode.SetAttribute(RowDataTag.v, version);
                if (version == 1)
                {
                    // n0 gets one child per control-data kind the row holds itself, named by the
                    // kind; defaults are not saved.
                    XElement controlDataNode = new XElement(RowDataTag.n0.ToString());
                    foreach (var pair in m_controlData)
                    {
                        controlDataNode.Add(pair.Value.Save(schema, new XElement(pair.Key.ToString())));
                    }
                    targetNode.Add(controlDataNode);

                    XElement needleDataNode = new XElement(RowDataTag.n1.ToString());
                    foreach (var pair in m_needleData)
                    {
                        NeedleDataKind kind = pair.Key;
                        // The derived row signs, the allocations and the selection are not stored.
                        // RowNumberOrDescriptionLSF is stored only when the state implements
                        // ITechnicStateData.
                        if (kind == NeedleDataKind.RowSignsRO
                            || kind == NeedleDataKind.NeedleAllocationsFront
                            || kind == NeedleDataKind.NeedleAllocationsRear
                            || kind == NeedleDataKind.NeedleAllocationsAuxFront
                            || kind == NeedleDataKind.NeedleAllocationsAuxRear
                            || kind == NeedleDataKind.Selection
                            || (kind == NeedleDataKind.RowNumberOrDescriptionLSF && !(State is ITechnicStateData)))
                        {
                            continue;
                        }

                        XElement kindNode = new XElement(kind.ToString());
                        // Arrays whose IsDefault reports true are skipped, so Load leaves those
                        // kinds at the default. Each stored array is the Base64 text of
                        // ToStream(true).
                        if (!pair.Value.IsDefault)
                        {
                            byte[] bytes = pair.Value.ToStream(true);
                            kindNode.Add(Convert.ToBase64String(bytes));
                            needleDataNode.Add(kindNode);
                        }
                    }
                    targetNode.Add(needleDataNode);

                    // n2 holds the meta data, saved by KnitInOutRowMetaData itself.
                    targetNode.Add(m_metaData.Save(schema, new XElement(RowDataTag.n2.ToString())));
                }
                return targetNode;
            }
            return null;
        }

        /// <summary>
        /// Reads a node written by Save into this row. Entries from the file are added to what the
        /// row already holds, and nothing is cleared first.
        /// </summary>
        public bool Load(XElement node)
        {
            sbyte racking = 0;
            // A node without the version attribute is rejected with false. An unsupported version
            // is only reported, and the method still returns true.
            int? version = node.GetIntAttribute(RowDataTag.v);
            if (!version.HasValue)
            {
                return false;
            }

            if (version.Value == 1)
            {
                // Children are read in document order. Racking comes from the control data, so it
                // reaches only rear needle arrays read after the n0 element; Save writes n0 first.
                IDefaultNeedleData defaultNeedleData = State.DefaultNeedleData;
                foreach (XElement child in node.Elements())
                {
                    RowDataTag tag;
                    if (!Enum.TryParse(child.Name.LocalName, out tag))
                    {
                        FileReport.AddWarning(node.Name.LocalName, child.Name.LocalName, FileReport.WarningType.UnknownElement);
                        continue;
                    }

                    switch (tag)
                    {
                        case RowDataTag.v:
                            continue;

                        case RowDataTag.n0:
                            foreach (XElement controlDataNode in child.Elements())
                            {
                                ControlDataKind kind;
                                // Control-data names are parsed with EnumParser first; failing
                                // that, Enum.TryParse is tried with the first character dropped.
                                // Names matching neither are reported and skipped.
                                if (!EnumParser<ControlDataKind>.TryParse(controlDataNode.Name.LocalName, out kind))
                                {
                                    if (!Enum.TryParse(controlDataNode.Name.LocalName.Substring(1), out kind))
                                    {
                                        FileReport.AddError(node.Name.LocalName, controlDataNode.Name.LocalName, FileReport.ErrorType.UnknownControlData, false);
                                        continue;
                                    }
                                }

                                // Starts from a writable copy of the state's default, so values
                                // absent from the XML keep their default. A load failure aborts
                                // the whole row with false, and entries set before it stay in the
                                // row.
                                ControlDataBase controlData = (ControlDataBase)State.DefaultControlData.Get(kind).GetWriteable();
                                if (!controlData.Load(controlDataNode))
                                {
                                    return false;
                                }

                                // Stored without another clone, since the copy already belongs to
                                // the row; Set also refreshes the number and uid caches.
                                Set(controlData.Kind, controlData, false);
                                if (controlData.Kind == ControlDataKind.RackingRearValue)
                                {
                                    racking = ((ControlDataRackingRearValue)controlData).Value;
                                }
                            }
                            continue;

                        case RowDataTag.n1:
                            foreach (XElement needleDataNode in child.Elements())
                            {
                                NeedleDataKind kind;
                                // Needle-kind names are matched without regard to case.
                                if (!Enum.TryParse(needleDataNode.Name.LocalName, true, out kind))
                                {
                                    FileReport.AddError(node.Name.LocalName, needleDataNode.Name.LocalName, FileReport.ErrorType.UnknownNeedleData, false);
                                    continue;
                                }

                                // Invalid Base64 text makes Convert.FromBase64String throw
                                // FormatException, which this method does not catch.
                                byte[] bytes = Convert.FromBase64String(needleDataNode.Value);
                                switch (kind)
                                {
                                    case NeedleDataKind.NeedleActionsFront:
                                        // Each kind is decoded with its own array type, using the
                                        // state's default value for that kind.
                                        m_needleData[kind] = NeedleDataNeedleActionFrontSparseArray.FromBytes(bytes, true, (NeedleActionId)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.NeedleActionsRear:
                                        NeedleDataNeedleActionRearSparseArray needleActionsRear = NeedleDataNeedleActionRearSparseArray.FromBytes(bytes, true, (NeedleActionId)defaultNeedleData.GetDefaultValue(kind));
                                        // Rear arrays get the racking read from n0.
                                        needleActionsRear.RackingOffset = racking;
                                        m_needleData[kind] = needleActionsRear;
                                        continue;
                                    case NeedleDataKind.SymbolId:
                                        m_needleData[kind] = NeedleDataSymbolId.ZA(bytes, true, (SymbolId)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex2FrontRO:
                                        m_needleData[kind] = YarnIndex2FrontNeedleData.FromBytes(bytes, true, (FKey16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.TakeDownRearRO:
                                        m_needleData[kind] = TakeDownRearNeedleData.FromBytes(bytes, true, (ushort)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.TakeDownFrontRO:
                                        m_needleData[kind] = TakeDownFrontNeedleData.FromBytes(bytes, true, (ushort)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ColorIndexesFront:
                                        m_needleData[kind] = NeedleDataColorIndexFrontSparseArray.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ColorIndexesRear:
                                        NeedleDataColorIndexRearSparseArray colorIndexRear = NeedleDataColorIndexRearSparseArray.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        colorIndexRear.RackingOffset = racking;
                                        m_needleData[kind] = colorIndexRear;
                                        continue;
                                    case NeedleDataKind.YarnIndex3FrontRO:
                                        m_needleData[kind] = YarnIndex3FrontNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex3RearRO:
                                        YarnIndex3RearNeedleData yarnIndex3Rear = YarnIndex3RearNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        yarnIndex3Rear.RackingOffset = racking;
                                        m_needleData[kind] = yarnIndex3Rear;
                                        continue;
                                    case NeedleDataKind.NeedleRangeMarks:
                                        m_needleData[kind] = NeedleDataRangeMarks.FromBuffer(bytes, true, (NeedleRangeMark)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.StitchLengthSecondFront:
                                        m_needleData[kind] = NeedleDataStitchLengthSecondFront.ZA(bytes, true, (StitchLengthSecondKind)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.StitchLengthSecondRear:
                                        NeedleDataStitchLengthSecondRear stitchLengthSinker = NeedleDataStitchLengthSecondRear.ZA(bytes, true, (StitchLengthSecondKind)defaultNeedleData.GetDefaultValue(kind));
                                        stitchLengthSinker.RackingOffset = racking;
                                        m_needleData[kind] = stitchLengthSinker;
                                        continue;
                                    case NeedleDataKind.YarnIndex2RearRO:
                                        m_needleData[kind] = YarnIndex2RearNeedleData.FromBytes(bytes, true, (FKey16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnCarrierRO:
                                        m_needleData[kind] = YarnCarrierNeedleData.FromBytes(bytes, true, (FKey16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ShapeFlags:
                                        m_needleData[kind] = NeedleDataShapeFlags.FromBuffer(bytes, true, (ShapeFlags)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ShapeFlagsL1:
                                        m_needleData[kind] = NeedleDataShapeFlagsL1.FromBuffer(bytes, true, (ShapeFlags)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ControlFlagsRO:
                                        m_needleData[kind] = ControlFlagsNeedleData.FromBytes(bytes, true, (byte)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ActionFlagsRO:
                                        m_needleData[kind] = ActionFlagsNeedleData.FromBytes(bytes, true, (byte)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ActionFlagsOrSinkerROF:
                                        m_needleData[kind] = ActionFlagsSinkerNeedleData.FromBytes(bytes, true, (byte)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ActionYarnIndex3ROF:
                                        m_needleData[kind] = ActionYarnIndex3NeedleData.FromBytes(bytes, true, (FKey16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ActionControlFlagsRO:
                                        m_needleData[kind] = ActionControlFlagsNeedleData.FromBytes(bytes, true, (byte)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.FabricControlFlagsRO:
                                        m_needleData[kind] = FabricControlFlagsNeedleData.FromBytes(bytes, true, (byte)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.ExpandFlags:
                                        m_needleData[kind] = NeedleDataExpandFlagSparseArray.FromBytes(bytes, true, (ExpandFlags)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex3ROF:
                                        m_needleData[kind] = YarnIndex3NeedleData.FromBytes(bytes, true, (Key32)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.SinkerPositionRO:
                                        m_needleData[kind] = SinkerPositionNeedleData.FromBytes(bytes, true, (ushort)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.Transparency:
                                        m_needleData[kind] = NeedleDataTransparency.ZA(bytes, true, (NeedleTransparency)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex1FrontOrSinkerROF:
                                        m_needleData[kind] = ColorIndexFrontSinkerNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex1RearOrSinkerROF:
                                        m_needleData[kind] = ColorIndexRearSinkerNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex2FrontOrSinkerROF:
                                        m_needleData[kind] = YarnIndex2FrontSinkerNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex2RearOrSinkerROF:
                                        m_needleData[kind] = YarnIndex2RearSinkerNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.SinkerPositionOrSinkerROF:
                                        m_needleData[kind] = SinkerPositionSinkerNeedleData.FromBytes(bytes, true, (ushort)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.YarnIndex3RearROF:
                                        m_needleData[kind] = YarnIndex3RearFNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.AuxNeedleDetailOrSinkerROF:
                                        m_needleData[kind] = AuxNeedleDetailSinkerNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.NeedleActionDetailRO:
                                        m_needleData[kind] = NeedleActionDetailNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    case NeedleDataKind.AuxNeedleDetailRO:
                                        m_needleData[kind] = AuxNeedleDetailNeedleData.FromBytes(bytes, true, (Key16)defaultNeedleData.GetDefaultValue(kind));
                                        continue;
                                    // Allocation arrays in a file are ignored, matching Save,
                                    // which never writes them.
                                    case NeedleDataKind.NeedleAllocationsFront:
                                    case NeedleDataKind.NeedleAllocationsAuxFront:
                                    case NeedleDataKind.NeedleAllocationsRear:
                                    case NeedleDataKind.NeedleAllocationsAuxRear:
                                        continue;
                                    // Kinds without a decoder are reported and skipped.
                                    default:
                                        FileReport.AddError(node.Name.LocalName, kind.ToString(), FileReport.ErrorType.UnsupportedNeedleData, false);
                                        continue;
                                }
                            }
                            continue;

                        case RowDataTag.n2:
                            // A meta-data load failure makes the whole row load fail.
                            if (m_metaData.Load(child))
                            {
                                continue;
                            }
                            return false;
                    }

                    FileReport.AddWarning(node.Name.LocalName, tag.ToString(), FileReport.WarningType.UnhandledElement);
                }
            }
            else
            {
                FileReport.AddError(node.Name.LocalName, RowDataDefaultValues.UNSUPPORTED_VERSION, FileReport.ErrorType.UnsupportedVersion, false);
            }

            // If the file held neither rear actions nor rear color indexes but the row is racked,
            // default rear arrays carrying the offset are created through UpdateNeedleDataRacking.
            if (!m_needleData.ContainsKey(NeedleDataKind.NeedleActionsRear))
            {
                if (!m_needleData.ContainsKey(NeedleDataKind.ColorIndexesRear) && racking != 0)
                {
                    UpdateNeedleDataRacking(racking);
                }
            }
            return true;
        }

        /// <summary>
        /// Loads control data only, from an XML document given as bytes.
        /// </summary>
        public bool LoadFromNative(byte[] xmlArr)
        {
            try
            {
                // Parses the bytes as XML and loads each child into the matching control data. Any
                // exception, malformed XML included, makes the method return false.
                MemoryStream stream = new MemoryStream(xmlArr);
                stream.Position = 0;
                foreach (XElement element in XElement.Load(stream).Elements())
                {
                    ControlDataKind kind;
                    // The control-data kind is the element name without its first character; names
                    // that do not parse are skipped without a report.
                    if (Enum.TryParse(element.Name.LocalName.Substring(1), out kind))
                    {
                        // Edits a writable copy of the row's current value or default and stores
                        // it through Set, which clones it again, refreshes the number and uid
                        // caches and marks the owner modified.
                        var controlData = (ControlDataBase)GetOrDefault(kind).GetWriteable();
                        if (!controlData.Load(element))
                        {
                            return false;
                        }

                        Set(controlData.Kind, controlData);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Element and attribute names of the saved form: Save writes control data under n0, needle
        /// data under n1, meta data under n2 and the version in v, and Load switches on these
        /// names.
        /// </summary>
        private enum RowDataTag
        {
            n0 = 0,
            n1 = 1,
            n2 = 2,
            v = 3,
        }
    }
}
