using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Xml.Linq;

using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

using MachineData = Lanvemex.Components.Data.PatternData.Machine.IMachineData;
using ConfigData = Lanvemex.Components.Data.PatternData.Config.IConfigurationData;
using ElementData = Lanvemex.Components.Data.PatternData.KnittingElement.IKnittingElementData;
using IRowData = Lanvemex.Components.Data.PatternData.State.IRowData;
using ISimpleRowData = Lanvemex.Components.Data.PatternData.State.ISimpleRowData;

using Key32 = Lanvemex.Components.Data.Key32;
using StateDataBase = A.StateDataBase;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Collection of knitting rows for a pattern or shape
    /// </summary>
    /// <see cref="IRowData"/>
    /// <see cref="IRegionData"/>
    /// <category name="Data Services" />
    /// <subcategory name="Pattern Data">
    ///  <description>
    /// This area deals with all 
    /// aspects regarding the pattern representation. 
    /// </description>
    /// </subcategory>
    internal sealed partial class StateData : StateDataBase,
        IKnittingElementStateData, 
        IFilter<IRowData>,
        ICleanup
    {
        private LinkedList<IRowData> _nonDesignRows;
        private LinkedList<IRowData> _realRows;
        private List<IRowData> _sortedRows;

        private int _nrTechnicalRows = 0;
        private int _nrDesignRows = 0;

        private SemaphoreSlim _rwLock = new SemaphoreSlim(1);

        public StateData() : base() { }

        #region IPatternDataContract implementation
        public override IPatternData FindPatternData()
        {
            IKnittingElementData kEData = Presenter;

            if (kEData != null && kEData.Presenter != null)
            {
                IPatternData pattern = kEData.Presenter as IPatternData;
                if (pattern != null)
                {
                    return pattern;
                }
                IShapeData shape = kEData.Presenter as IShapeData;
                if (shape != null)
                {
                    return shape.Presenter as IPatternData;
                }
                IPatternElementData patternElement = kEData.Presenter as IPatternElementData;
                if (patternElement != null)
                {
                    return patternElement.Presenter as IPatternData;
                }
            }
            return null;
        }

        public override MachineData FindMachineData()
        {
            IKnittingElementData kEData = Presenter;

            if (kEData != null && kEData.Presenter != null)
            {
                IMachineDataPresenter machine = kEData.Presenter as IMachineDataPresenter;
                if (machine == null)
                {
                    return null;
                }
                return machine.MachineData;
            }
            return null; 
        }

        public override ConfigData FindConfigurationData()
        {
            IKnittingElementData kEData = Presenter;

            if (kEData != null && kEData.Presenter != null)
            {
                IConfigurationDataPresenter config = kEData.Presenter as IConfigurationDataPresenter;
                if (config == null)
                {
                    return null;
                }
                return config.Configuration;
            }
            return null; 
        }

        public override ITableData FindTableData()
        {
            IKnittingElementData kEData = Presenter;

            if (kEData != null)
            {
                if (kEData.Presenter != null)
                {
                    ITableDataPresenter table = kEData.Presenter as ITableDataPresenter;
                    if (table == null)
                    {
                        return null;
                    }
                    return table.Tables;
                }
                // An element without a parent supplies its own table.
                return kEData.Tables;
            }
            return null;
        }

        public override ITableData FindTableData(TableKind kind)
        {
            IKnittingElementData kEData = Presenter;

            if (kEData != null)
            {
                // The edit table always comes from the element itself, even when it has a parent.
                if (kEData.Presenter != null && kind != TableKind.Edit)
                {
                    ITableDataPresenter table = kEData.Presenter as ITableDataPresenter;
                    if (table == null)
                    {
                        return null;
                    }
                    return table.Tables;
                }
                return kEData.Tables;
            }
            return null;
        }

        public override IKnittingElementsDataPresenter FindKnittingElementsDataPresenter()
        {
            // Presenter is not checked for null here, unlike the other Find methods.
            return Presenter.Presenter;
        }


        public override void UpdateVisualRowNumbers(int fromRowIndex)
        {
            if (Presenter == null)
            {
                return;
            }
            // Only patterns and motifs carry visual row numbers; other kinds are left unchanged.
            if (Presenter.Kind != KnittingElementKind.Pattern && Presenter.Kind != KnittingElementKind.Motif)
            {
                return;
            }

            int visualRowDesignIndex = 0;

            // Numbering continues from the visual number of the row before the start; starting at
            // row 0 numbers from 1.
            if (fromRowIndex > 0)
            {
                IControlDataRowNumberVisualRw simpleRowVis = GetRowByIndex(fromRowIndex - 1).GetOrDefault<IControlDataRowNumberVisual>(ControlDataKind.RowNumberVisual).GetWriteable();
                
                if (simpleRowVis != null)
                {
                    visualRowDesignIndex = simpleRowVis.Number;
                }
            }

            // Selects rows by visible index, not by storage position, so the order of rows
            // decides the numbering sequence.
            var vR = rows.Where(row => row.RowIndex >= fromRowIndex).ToList();
            foreach (var row in vR)
            {
                // The stored metadata is cloned and written back only when its number changes, so
                // unchanged rows are left as they are.
                var visMetadata = (IControlDataRowNumberVisualRw)row.GetOrDefault(ControlDataKind.RowNumberVisual).LanvemexClone();
                // Rows that are not visible take the current number without advancing it.
                if (visMetadata.IsDesignRow)
                {
                    visualRowDesignIndex++;
                }
                if (visMetadata.Number != visualRowDesignIndex)
                {
                    visMetadata.Number = visualRowDesignIndex;
                    row.Set(ControlDataKind.RowNumberVisual, visMetadata);
                }
            }
        }

        /// <summary>
        /// After this the lock is null, so any later row access through the properties above
        /// throws.
        /// </summary>
        public void Cleanup()
        {
            _rwLock.Dispose();
            _rwLock = null;
        }
        #endregion IPatternDataContract implementation

        #region IKnittingElementStateDataContract implementation

        public override StateKind StateKind
        {
            get { return StateKind.KnittingElement; }
        }

        /// <summary>
        /// Returns the number of technical rows in this state data.
        /// This includes all non design rows.
        /// </summary>
        public int NrOfTechnicalRows
        {
            get
            {
                // Every count and row access rebuilds both caches under the lock, so the results
                // reflect the rows at the time of the call.
                _ = _rwLock.Wait(Timeout.Infinite);
                RebuildCache();
                int result = _nonDesignRows.Count;
                _ = _rwLock.Release();

                return result;
            }
        }

        /// <summary>
        /// Returns the number of design rows in this state data.
        /// </summary>
        public int NrOfDesignRows
        {
            get
            {
                _ = _rwLock.Wait(Timeout.Infinite);
                RebuildCache();
                int result = _realRows.Count;
                _ = _rwLock.Release();

                return result;
            }
        }

        /// <summary>
        /// Provides a forward enumerator over all technical rows.
        /// Work on a copy to not block other read accesses.
        /// </summary>
        public IEnumerable<IRowData> TechnicalRows
        {
            get
            {
                _ = _rwLock.Wait(Timeout.Infinite);
                RebuildCache();

                // work on a copy
                var rows = _nonDesignRows.ToArray();
                _ = _rwLock.Release();

                return rows;
            }
        }

        /// <summary>
        /// Provides a forward enumerator over all design rows.
        /// Work on a copy to not block other read accesses.
        /// </summary>
        public IEnumerable<IRowData> DesignRows
        {
            get
            {
                _ = _rwLock.Wait(Timeout.Infinite);
                RebuildCache();

                // work on a copy
                var rows = _realRows?.ToArray();
                _ = _rwLock.Release();

                return rows;
            }
        }



        /// <see cref="IKnittingElementStateData.CreateStateData" />
        public override void CreateStateData(int needleCount, int rowCount)
        {
            base.CreateStateData(needleCount, rowCount);
            // create standard region
            lstRegionData.OfType<A.RegionDataBase>().First().SetId(KnittingElementRegions.RegionIdStandardLeft);
        }

        /// <summary>
        /// Create data state from a region.
        /// If Region is all, All is same as this state data.
        /// </summary>
        internal StateData Copy(IRegionDataBase sourceRegion, IKnittingElementData element)
        {
            // The source region's first row is looked up once; the copy loop below reads rows by
            // offset from it, so the region is assumed to be a contiguous run of rows.
            int sourceStartRowIndex = GetRowByUid(sourceRegion.AssociatedStartRowId).RowIndex;
            var rows = GetRowsOfRegion(sourceRegion).ToArray();

            int numberOfNeedlesUsed = 0;
            foreach (IRowData w in rows)
            {
                // FindLastIndex gives the highest needle whose action is not the empty one (None),
                // or -1 when every needle is empty; the maximum over the front, rear and symbol
                // data gives the last used needle.
                numberOfNeedlesUsed = Math.Max(numberOfNeedlesUsed, w.GetOrDefault<INeedleDataNeedleAction>(NeedleDataKind.NeedleActionsFront).FindLastIndex(na => na != NeedleActionId.None));
                numberOfNeedlesUsed = Math.Max(numberOfNeedlesUsed, w.GetOrDefault<INeedleDataNeedleAction>(NeedleDataKind.NeedleActionsRear).FindLastIndex(na => na != NeedleActionId.None));
                numberOfNeedlesUsed = Math.Max(numberOfNeedlesUsed, w.GetOrDefault<INeedleDataSymbolId>(NeedleDataKind.SymbolId).FindLastIndex(sym => sym != SymbolId.EmptyCell));
            }
            // Turns the last used index into a count, e.g. a last used needle of 11 gives 12
            // needles; when no row uses any needle the -1 results leave the count at 1.
            numberOfNeedlesUsed += 1;

            StateData targetState = new StateData();
            // The target keeps the full needle width of this state; needles beyond the used count
            // are cleared further down rather than removed.
            targetState.CreateStateData(NrOfNeedles, rows.Length);
            // Set before the content copy and set again after the presenter is assigned, then
            // reset only once all rows and overlaps are in place.
            targetState.MachineSignalForwarded = true;
            // Rows are not copied here; only the rows of the source region are copied below, by
            // position.
            CopyContent(targetState, false);
            targetState.Presenter = (KnittingElementData)element;
            targetState.SetMetaData(MetaData?.LanvemexClone());
            targetState.MachineSignalForwarded = true;
            targetState.InvalidateSortedRows();

            for (int index = 0; index < rows.Length; index++)
            {
                // Target row index 0 takes the region's first row, e.g. a region starting at row
                // 40 fills target rows 0, 1, 2 from rows 40, 41, 42.
                targetState.SetRow(index, GetRowByIndex(sourceStartRowIndex + index));
            }

            // Only clears when unused needles exist; with 12 used of 20 needles, the 8 needles
            // from index 12 on are cleared.
            if (numberOfNeedlesUsed < NrOfNeedles)
            {
                targetState.MarkClearRowsRW(numberOfNeedlesUsed, NrOfNeedles - numberOfNeedlesUsed, false);
            }

            targetState.lstRegionData.SetOverlaps(sourceRegion.Overlaps);

            targetState.MachineSignalForwarded = false;
            // Marking is done after the signal flag is reset.
            targetState.MarkAll(false);

            return targetState;
        }

        /// <summary>
        /// Creates a region belonging to this state data.
        /// </summary>
        public override A.RegionDataBase CreateRegion()
        {
            return new A.KnittingElementRegionData(this);
        }

        /// <summary>
        /// Provides all regions of this state data.
        /// </summary>
        public IEnumerable<IKnittingElementRegionData> Regions
        {
            get { return lstRegionData.Cast<IKnittingElementRegionData>(); }
        }

        /// <summary>
        /// Returns the region containing the passed row index.
        /// </summary>
        public IKnittingElementRegionData GetRegionByRowIndex(int rowIndex)
        {
            return (IKnittingElementRegionData)base.GetRegionByRowIndex(rowIndex);
        }

        /// <summary>
        /// Adds a region between the passed rows.
        /// </summary>
        public IKnittingElementRegionData AddRegion(Key32 startRowId, Key32 endRowId)
        {
            return (IKnittingElementRegionData)base.AddRegion(startRowId, endRowId);
        }

        /// <summary>
        /// Copies the passed region into this state data.
        /// </summary>
        public IKnittingElementRegionData CopyRegion(IKnittingElementRegionData sourceRegion)
        {
            return (IKnittingElementRegionData)base.CopyRegion(sourceRegion);
        }

        /// <summary>
        /// Copies the region with the passed id; null if there is no such region.
        /// </summary>
        public IKnittingElementRegionData CopyRegion(Guid regionId)
        {
            IRegionDataBase region = lstRegionData.FirstOrDefault(r => r.Id == regionId);
            if (region != null)
            {
                return (IKnittingElementRegionData)base.CopyRegion(region);
            }
            return null;
        }

        /// <summary>
        /// Inserts a region between the passed rows at the passed position.
        /// </summary>
        public IKnittingElementRegionData InsertRegion(int index, Key32 startRowId, Key32 endRowId)
        {
            return (IKnittingElementRegionData)base.InsertRegion(index, startRowId, endRowId);
        }

        public override void UpdateTransactionClient()
        {
            if (Presenter != null)
            {
                MarkAll(false);
            }
            base.UpdateTransactionClient();
        }


        public override void CopyContent(IStateDataBase targetState, bool withRows)
        {
            base.CopyContent(targetState, withRows);

            if (withRows)
                ((StateData)targetState).MarkAll(false);
        }

        #endregion

        #region IKnittingElementStateData implementation

        IKnittingElementData IKnittingElementStateData.Presenter
        {
            get { return base.Presenter as IKnittingElementData; }
        }

        /// <summary>
        /// The rows ordered by their row number (the order their instructions run; rows of one
        /// number keep their stored order), sorted once and kept until InvalidateSortedRows.
        /// </summary>
        public IEnumerable<IRowData> RowsInInstructionOrder
        {
            get
            {
                return _sortedRows ??= Rows.OrderBy(row => row.RowNumber).ToList();
            }
        }

        public void InvalidateSortedRows()
        {
            _sortedRows = null;
        }

        /// <summary>Marks every row as selected or not.</summary>
        public void MarkAll(bool isSelected)
        {
            foreach (IRowData row in Rows)
            {
                row.IsSelected = isSelected;
            }
        }

        /// <summary>
        /// Clears the needles from firstNeedle on, count of them, in every row to their defaults.
        /// The flag tells whether the clearing is recorded as a change of its own; the copy of a
        /// region, its one caller, records none.
        /// </summary>
        public void MarkClearRowsRW(int firstNeedle, int count, bool recordChange)
        {
            foreach (IRowData row in Rows)
            {
                for (int needle = firstNeedle; needle < firstNeedle + count; needle++)
                {
                    row.SetNeedleDataDefaultAt((ushort)needle);
                }
            }
            if (recordChange)
            {
                SetModified();
            }
        }

        #endregion IKnittingElementStateData implementation

        #region Differences to base class StateDataBase

        internal new KnittingElementData Presenter
        {
            get { return base.Presenter as KnittingElementData; }
            set { base.Presenter = value; }
        }

        /// <see cref="StateDataBase.InvalidateAfterNavigation" />
        internal override void InvalidateAfterNavigation()
        {
            // Drops both caches; they are rebuilt on the next locked read.
            _nonDesignRows = null;
            _realRows = null;

            if (PendingChanges != null)
            {
                StateDataChangedMessage msg = PendingChanges;
                // Only adds the design flag to a pending view message; no message is created when
                // none is pending.
                msg.Kind |= StateDataChangedMessage.ChangeKind.Design;
            }
        }

        private void RebuildCache()
        {
            _nonDesignRows = new LinkedList<IRowData>();
            _realRows = new LinkedList<IRowData>();

            var rows = Rows.Cast<IRowData>();
            foreach (var row in rows)
            {
                // A row counts as non-design first; a row matching both tests never enters the
                // design list, and a row matching neither is in neither list.
                if (row.IsTechnicalRow)
                {
                    _ = _nonDesignRows.AddLast(row);
                }
                else if (row.IsDesignRow)
                {
                    _ = _realRows.AddLast(row);
                }
            }
        }
        #endregion Differences to base class StateDataBase

        #region IO

        /// <summary>
        /// Tags used for store/load		
        /// </summary>
        private enum StorageTags
        {
            /// <summary>
            /// content flag, indicates that a rows are associated
            /// </summary>
            b = 0,
            /// <summary>
            /// state version
            /// </summary>
            v = 1
        }

        /// <see cref="IStateDataBase.Save"/>
        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            int storageVersion = schema.GetVersion(StorageComponent.State);

            XElement state = targetNode;

            // The version is always written, even when no row content is saved for it.
            state.SetAttributeValue(StorageTags.v.ToString(), storageVersion.ToString());

            // Row content is written only for the stream version that Load accepts.
            if (storageVersion == StateStorageSchema.StateDataStreamVersion)
            {
                state.Add(base.Save(schema, new XElement(StorageTags.b.ToString())));
            }

            return state;
        }

        /// <see cref="IStateDataBase.Load"/>
        public override bool Load(XElement node)
        {
            // Load Element version
            int? versionAttribute = node.ReadVersion(StorageTags.v);
            // Without a version attribute the load fails without reporting an error.
            if (versionAttribute == null)
            {
                return false;
            }

            int version = (int)versionAttribute;
            if (version != StateStorageSchema.StateDataStreamVersion)
            {
                AddError(node.Name.LocalName, StorageTags.v.ToString(), ErrorType.UnsupportedVersion, false);
                return false;
            }

            // Load state data
            foreach (XElement element in node.Elements())
            {
                StorageTags tag;
                // Unknown child elements only raise a warning and loading goes on.
                if (!Enum.TryParse(element.Name.LocalName, out tag))
                {
                    // Not found, but no error. Equal behaviour (of sub elements) as for PatternData/BusinessObject.
                    AddWarning(node.Name.LocalName, element.Name.LocalName, WarningType.UnknownElementOccurrence);
                }
                else if (tag == StorageTags.b)
                {
                    // Load state data
                    if (!base.Load(element))
                    {
                        return false;   // end load immediately, file cannot be loaded
                    }
                }
                else
                {
                    // A known tag other than the content tag is reported as an error but does not
                    // stop loading.
                    AddError(node.Name.LocalName, element.Name.LocalName, ErrorType.InternalAssertionFailed, false);
                }
            }

            // Marking runs only after every child has loaded successfully.
            MarkAll(false);

            return true;
        }

        #endregion IO

        #region Overrides for Sanity Check

        /// <see cref="StateDataBase.SanityCheckDesign"/>
        protected override string SanityCheckDesign
        {
            get
            {
                // This property always throws for this state kind.
                throw new InvalidOperationException("Machine cannot call SanityCheckDesign");
            }
        }

        /// <summary>
        /// Checks whether the row at the passed index is a design row.
        /// </summary>
        /// <param name="index">index of the row</param>
        private bool IsRowDesign(int index)
        {
            IRowData row = GetRowByIndex(index);
            if (row != null)
            {
                // Sampling rows are not design rows; a missing row is also treated as not design.
                return row.IsDesignRow;
            }
            return false;
        }

        #endregion Overrides for Sanity Check

        private void RemoveRegion(IKnittingElementRegionData region)
        {
            // Removes the region from the presenter's state data list, which need not be this
            // instance.
            ((IKnittingElementData)Presenter).StateData.RemoveRegion(region.Id);
        }
    }
}
