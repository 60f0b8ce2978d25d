/*
 * Replays recorded edits onto a state's rows, columns, regions and default control data, and holds
 * helpers for region order, row numbering and enumerating a span of rows. HandleRedoOperation
 * tests the target of an ITaskItemDataObject against four types, reads its
 * TransactionModification, and pulls each recorded argument out through
 * PXI.J(AXI.J(taskItemObject), ...) with a distinct constant before applying it. Region edits OR
 * extra flags into PendingChanges, while row and column edits first check that the target still
 * belongs to rows or columns. After every call, mapControlValue2Row is rebuilt from rows using
 * im.hik.WH as the key selector. The nested im class supplies methods and static delegate fields,
 * EKD carries a row number for a match test, and ZKD enumerates rows between two indexes.
 */
namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData;
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Data.PatternData.Tables;
    using Pattern = Lanvemex.Components.Data.PatternData.Pattern;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    internal abstract partial class StateDataBase : IStateDataBase, IDataContract, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>, ITransactionClient
    {
        /// <summary>
        /// Applies one recorded task item again. The item may match several of the sections below,
        /// which run in order. The row lookup is rebuilt at the end even when nothing matched.
        /// </summary>
        public virtual void HandleRedoOperation(ITaskItemDataBase taskItemBase)
        {
            // Declared once outside every loop and passed by ref to WEB.J, so its value carries
            // over from one loop step to the next and is never reset here.
            List<Lanvemex.Components.Data.Span<int>> list = null;
            // If the item is not an ITaskItemDataObject, every section is skipped and only the
            // closing rebuild of mapControlValue2Row runs.
            ITaskItemDataObject taskItemObject = taskItemBase as ITaskItemDataObject;
            if (taskItemObject != null)
            {
                TransactionModification kind;
                // The recorded target decides which section below runs. One item is tested as a
                // StateDataBase, a RowData row, a ColumnData column and the state's default control data in turn, so each "as" cast is
                // independent and more than one section could match.
                StateDataBase otherState = DXI.J(taskItemObject) as StateDataBase;
                if (otherState != null)
                {
                    // The switch works on kind minus a constant, so the case labels 0, 1, 2, 5 and
                    // 6 are offsets from that constant, not raw enum values. A kind that matches
                    // none of them still reaches OnCollectionChanged below.
                    kind = VXI.J(taskItemObject);
                    switch ((int)kind - CUJ.J(412772))
                    {
                        case 0:
                            {
                                // At the zero value of SubNodeKind, a region is rebuilt with keys
                                // for its lowest and highest rows. Another recorded value instead
                                // replays a single row operation chosen by a string.
                                SubNodeKind romType = (SubNodeKind)PXI.J(AXI.J(taskItemObject), CUJ.J(412776));
                                if (romType == default(SubNodeKind))
                                {
                                    int highestRow = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412784));
                                    int lowestRow = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412788));
                                    IRegionDataBase region = (IRegionDataBase)PXI.J(AXI.J(taskItemObject), CUJ.J(412792));
                                    // Both bounds are turned into keys by HVB.J and WOT.J against
                                    // this state's rows, while the region itself is added to
                                    // otherState. Lowest goes through MZB.J and highest through
                                    // KZB.J.
                                    MZB.J(region, WOT.J(HVB.J(this, lowestRow)));
                                    KZB.J(region, WOT.J(HVB.J(this, highestRow)));
                                    otherState.AddRegion(region);
                                }
                                else if ((int)romType == CUJ.J(412780))
                                {
                                    string redooperation = (string)PXI.J(AXI.J(taskItemObject), CUJ.J(412796));
                                    // The recorded string is compared through YVY.J with two
                                    // values from HUJ.J. The first branch passes the row through
                                    // QLB.J before QRB.J, and the second hands the row to QRB.J as
                                    // it stands. Any other string does nothing.
                                    if ((YVY.J(redooperation, HUJ.J(187486))))
                                    {
                                        RowData row = (RowData)PXI.J(AXI.J(taskItemObject), CUJ.J(412800));
                                        // rows here is this state's field, not otherState's, so
                                        // the row goes into the state that is running the redo.
                                        QRB.J(rows, (RowData)(object)QLB.J(row));
                                    }
                                    else if ((YVY.J(redooperation, HUJ.J(218509))))
                                    {
                                        RowData row = (RowData)PXI.J(AXI.J(taskItemObject), CUJ.J(412804));
                                        QRB.J(rows, row);
                                    }
                                }
                            }
                            break;
                        case 2:
                            {
                                // Inserts are replayed by kind: a region at a recorded position, a
                                // block of rows, a block of columns, or a carved range that is
                                // shifted within rows.
                                SubNodeKind kind_2 = (SubNodeKind)PXI.J(AXI.J(taskItemObject), CUJ.J(412808));
                                switch (kind_2)
                                {
                                    case SubNodeKind.Regions:
                                        {
                                            int kind_3 = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412812));
                                            int count = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412816));
                                            int sourceIndex = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412820));
                                            IRegionDataBase region_2 = (IRegionDataBase)PXI.J(AXI.J(taskItemObject), CUJ.J(412824));
                                            // As in the add case, the keys come from this state's
                                            // rows through HVB.J, but the region is placed at
                                            // index kind_3 of otherState.lstRegionData.
                                            MZB.J(region_2, WOT.J(HVB.J(this, sourceIndex)));
                                            KZB.J(region_2, WOT.J(HVB.J(this, count)));
                                            FXB.J(otherState.lstRegionData, kind_3, region_2);
                                            Pattern.StateDataChangedMessage radio = this.PendingChanges;
                                            // The constant is ORed into the current ChangeKind, so
                                            // flags already pending survive and repeated redos
                                            // only add bits.
                                            NVB.J(radio, (Pattern.StateDataChangedMessage.ChangeKind)((int)ISN.J(radio) | CUJ.J(412828)));
                                        }
                                        break;
                                    case SubNodeKind.Rows:
                                        {
                                            int index_4 = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412832));
                                            int count_2 = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412836));
                                            bool insertBeforeTarget = (bool)PXI.J(AXI.J(taskItemObject), CUJ.J(412840));
                                            // This local rows shadows the field inside this block,
                                            // so rows[i] is the recorded array and this.rows is
                                            // the state's list.
                                            IRowData[] rows = (IRowData[])PXI.J(AXI.J(taskItemObject), CUJ.J(412844));
                                            for (int i = CUJ.J(412848); i < count_2; i = i + CUJ.J(412856))
                                            {
                                                // Each recorded row i goes to index_4 plus i, with
                                                // an extra constant added when insertBeforeTarget is
                                                // true. The recorded order is kept, and the block
                                                // lands on consecutive positions.
                                                int column = i + (insertBeforeTarget ? index_4 + CUJ.J(412852) : index_4);
                                                GZB.J(this.rows, column, (RowData)(object)rows[i]);
                                            }
                                            // Visual row numbers are refreshed from index_4
                                            // onward, the first position the insert could have
                                            // moved.
                                            this.UpdateVisualRowNumbers(index_4);
                                        }
                                        break;
                                    case SubNodeKind.Columns:
                                        {
                                            int index_5 = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412860));
                                            int count_3 = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(412864));
                                            bool insertBeforeTarget_2 = (bool)PXI.J(AXI.J(taskItemObject), CUJ.J(412868));
                                            bool isChangingColumnMetadata = (bool)PXI.J(AXI.J(taskItemObject), CUJ.J(412872));
                                            bool forceBasedOnRowOwnerOnly = (bool)PXI.J(AXI.J(taskItemObject), CUJ.J(412876));
                                            ColumnData[] columns = (ColumnData[])PXI.J(AXI.J(taskItemObject), CUJ.J(412880));
                                            for (int ix = CUJ.J(412884); ix < count_3; ix = ix + CUJ.J(412892))
                                            {
                                                // Same placement rule as for rows: position index_5
                                                // plus ix, with a constant added when
                                                // insertBeforeTarget_2 is true.
                                                int column_2 = ix + (insertBeforeTarget_2 ? index_5 + CUJ.J(412888) : index_5);
                                                QZB.J(this.columns, column_2, columns[ix]);
                                            }
                                            // The column count is raised before the rows are told
                                            // about the insert, so defaultNeedleData and every row see the new
                                            // width when they adjust their cells.
                                            this.nrOfNeedles += count_3;
                                            this.defaultNeedleData.Initialize(this.nrOfNeedles);
                                            // rows here is the field again, so every row in the
                                            // state gets the same column insert. The recorded
                                            // flags pass straight through to InsertNeedles.
                                            foreach (RowData rowData in rows)
                                            {
                                                rowData.InsertNeedles(index_5, count_3, insertBeforeTarget_2, isChangingColumnMetadata, forceBasedOnRowOwnerOnly);
                                            }
                                            // Renumbering starts at index_5, the first column
                                            // position the insert touched.
                                            this.RenumberRows(index_5);
                                        }
                                        break;
                                    case SubNodeKind.Range:
                                        {
                                            // Range redo replays a shift of carved cells. TEB.J
                                            // turns the recorded per-row selection into bounds and
                                            // two per-row span maps. Only car_2 is read below.
                                            StateDirection direction = (StateDirection)PXI.J(AXI.J(taskItemObject), CUJ.J(412896));
                                            Dictionary<int, List<Lanvemex.Components.Data.Span<int>>> originalCarveSelection = (Dictionary<int, List<Lanvemex.Components.Data.Span<int>>>)PXI.J(AXI.J(taskItemObject), CUJ.J(412900));
                                            Rect bounds;
                                            Dictionary<int, Lanvemex.Components.Data.Span<int>> car_2, btlcarve;
                                            Boolean adfs = TEB.J(this, originalCarveSelection, out bounds, out car_2, out btlcarve);

                                            // id and end are read from bounds through FBE.J and
                                            // SBE.J. The loop below runs while i is at most end,
                                            // so end is inclusive.
                                            Int32 id = (int)FBE.J(ref bounds);
                                            Int32 end = (int)SBE.J(ref bounds);
                                            // The shift is replayed only for the two direction
                                            // values named by these constants. Any other direction
                                            // leaves rows untouched, but the case still ends with
                                            // OnCollectionChanged.
                                            if ((ushort)direction == CUJ.J(412904) || (ushort)direction == CUJ.J(412908))
                                            {
                                                ushort cellshift = (ushort)PXI.J(AXI.J(taskItemObject), CUJ.J(412912));
                                                // One fresh row with default needle data is built
                                                // before the loop and shared by every
                                                // filRowDataInternal call, not rebuilt per row.
                                                RowData kHJ = new RowData(this);
                                                kHJ.CreateDefaultNeedleData();
                                                for (Int32 i = id; i <= end; i = i + CUJ.J(412948))
                                                {
                                                    // A row is shifted only when both the check on
                                                    // originalCarveSelection through WEB.J and the check
                                                    // on car_2 through CEB.J pass for index i. Otherwise
                                                    // the index is skipped.
                                                    if (WEB.J(originalCarveSelection, i, ref list))
                                                    {
                                                        if (CEB.J(car_2, i))
                                                        {
                                                            // ke and adgb both hold the Start of the span that
                                                            // HEB.J returns for i. kt adds that span's Count and
                                                            // subtracts a constant, and kw is the Count alone.
                                                            Lanvemex.Components.Data.Span<Int32> adfz = HEB.J(car_2, i);
                                                            int ke = adfz.Start;
                                                            Lanvemex.Components.Data.Span<Int32> adga = HEB.J(car_2, i);
                                                            Int32 adgb = adga.Start;
                                                            Lanvemex.Components.Data.Span<Int32> adgc = HEB.J(car_2, i);
                                                            Int32 kt = adgb + adgc.Count - CUJ.J(412916);
                                                            Lanvemex.Components.Data.Span<Int32> adgd = HEB.J(car_2, i);
                                                            Int32 kw = adgd.Count;
                                                            Int32 leftStart;
                                                            Int32 leftEnd;
                                                            Int32 rightstart;
                                                            // One direction sets leftStart to the span width kw
                                                            // and takes rightstart from ke, for example ke 10,
                                                            // kw 4, cellshift 2 gives rightstart 8. The other
                                                            // direction places the window after kt and takes
                                                            // rightstart as AHM.WH(this) minus leftEnd.
                                                            if ((ushort)direction == CUJ.J(412920))
                                                            {
                                                                leftStart = kw;
                                                                leftEnd = CUJ.J(412924);
                                                                rightstart = ke - leftStart + cellshift;
                                                            }
                                                            else
                                                            {
                                                                leftStart = kt + CUJ.J(412928);
                                                                leftEnd = leftStart + kw;
                                                                rightstart = AHM.WH(this) - leftEnd;
                                                            }
                                                            // AEB.J receives the three computed bounds for row i
                                                            // before the fill, so the fill below works on the
                                                            // row after the shift.
                                                            AEB.J(VAB.J(rows, i), leftStart, leftEnd, rightstart);
                                                            // Which side gets filled depends on the sign of
                                                            // leftEnd minus leftStart. For example, leftStart 3
                                                            // and leftEnd 7 fill from 3 with length 4, using kHJ
                                                            // as the source row.
                                                            if (leftStart < leftEnd)
                                                            {
                                                                Int32 lcBtl = leftStart;
                                                                Int32 lcBtr = leftEnd - leftStart;
                                                                filRowDataInternal(lcBtl, lcBtl, lcBtr, CUJ.J(412932) != 0, kHJ, VAB.J(rows, i), CUJ.J(412936) != 0);
                                                            }
                                                            else
                                                            {
                                                                // In the reversed case, leftStart 9, leftEnd 4 and
                                                                // rightstart 2 give a length of 5 starting at 6.
                                                                Int32 BtlLeft = leftStart - leftEnd;
                                                                Int32 lcLeft = leftEnd + rightstart;
                                                                filRowDataInternal(lcLeft, lcLeft, BtlLeft, CUJ.J(412940) != 0, kHJ, VAB.J(rows, i), CUJ.J(412944) != 0);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                }
                            }
                            break;
                        case 1:
                            {
                                // Rearrangement is replayed by removing the recorded rows, or the
                                // recorded columns, from this state. Any other recorded value does
                                // nothing here.
                                SubNodeKind rearrangeType = (SubNodeKind)PXI.J(AXI.J(taskItemObject), CUJ.J(412952));
                                if ((int)rearrangeType == CUJ.J(412956))
                                {
                                    List<int> rowIndices_2 = (List<int>)PXI.J(AXI.J(taskItemObject), CUJ.J(412964));
                                    List<IRowData> rows_14 = (List<IRowData>)PXI.J(AXI.J(taskItemObject), CUJ.J(412968));
                                    List<IRegionDataBase> regions_2 = (List<IRegionDataBase>)PXI.J(AXI.J(taskItemObject), CUJ.J(412972));
                                    foreach (var enumerator_7 in rows_14)
                                    {
                                        // Each recorded row is removed from rows by reference; the
                                        // result is not used, so a row that is already absent is
                                        // ignored.
                                        Boolean releasedRow = WFB.J(this.rows, (RowData)(object)enumerator_7);
                                    }
                                    // Region bookkeeping runs only when regions were recorded.
                                    // Rows removed without regions skip the index update, RDB.J
                                    // and the extra PendingChanges flag.
                                    if (System.Linq.Enumerable.Any(regions_2))
                                    {
                                        foreach (var enumerator_8 in regions_2)
                                        {
                                            // Each region is removed by reference through LXB.J,
                                            // and the result is ignored, so a region that is
                                            // already absent does not stop the loop.
                                            Boolean releasedRow = LXB.J(lstRegionData, enumerator_8);
                                        }
                                        this.UpdateRegionRowIndexesAndRowRegionIndexes();
                                        RDB.J(this);
                                        Pattern.StateDataChangedMessage radio = this.PendingChanges;
                                        NVB.J(radio, (Pattern.StateDataChangedMessage.ChangeKind)((int)ISN.J(radio) | CUJ.J(412976)));
                                    }
                                    // Visual numbers are refreshed from a position that KQT.J
                                    // derives from the recorded row indices.
                                    this.UpdateVisualRowNumbers(KQT.J(rowIndices_2, CUJ.J(412980)));
                                }
                                else if ((int)rearrangeType == CUJ.J(412960))
                                {
                                    List<int> colIndices = (List<int>)PXI.J(AXI.J(taskItemObject), CUJ.J(412984));
                                    List<IColumnData> columns_2 = (List<IColumnData>)PXI.J(AXI.J(taskItemObject), CUJ.J(412988));
                                    Boolean clearMetadata = (Boolean)PXI.J(AXI.J(taskItemObject), CUJ.J(412992));
                                    // The width drops by the number of removed columns before defaultNeedleData
                                    // is updated, so the two always agree on the column count.
                                    nrOfNeedles -= ELB.J(columns_2);
                                    defaultNeedleData.Initialize(nrOfNeedles);
                                    // Columns are removed from the field by reference. The result
                                    // is ignored in the same way as for rows.
                                    foreach (var enumerator_9 in columns_2)
                                    {
                                        Boolean releasedColumn = KEB.J(columns, (ColumnData)(object)enumerator_9);
                                    }
                                    foreach (RowData rowData in rows)
                                    {
                                        // Every row gets the same recorded column indices and
                                        // clearMetadata flag. The rows are changed after
                                        // nrOfNeedles has already been lowered.
                                        rowData.DeleteNeedles(colIndices, clearMetadata);
                                    }
                                    this.RenumberRows(KQT.J(colIndices, CUJ.J(412996)));
                                }
                            }
                            break;
                        case 5:
                            {
                                // The region is looked up by its recorded Guid through the DGD
                                // predicate. If none matches, nothing is changed, but
                                // PendingChanges is still flagged.
                                DGD regionid = new DGD();
                                regionid.regionId = (Guid)PXI.J(AXI.J(taskItemObject), CUJ.J(413000));
                                IRegionDataBase region_3 = System.Linq.Enumerable.FirstOrDefault(lstRegionData, regionid.J);
                                SubNodeKind typeid = (SubNodeKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413004));
                                if (region_3 != null)
                                {
                                    // The recorded SubNodeKind picks a single update. The first
                                    // two apply a recorded Key32 through the same MZB.J and KZB.J
                                    // calls used when regions are added. The third moves the
                                    // region to a column order and then re-sorts lstRegionData.
                                    if ((int)typeid == CUJ.J(413008))
                                    {
                                        MZB.J(region_3, (Key32)PXI.J(AXI.J(taskItemObject), CUJ.J(413020)));
                                    }
                                    else if ((int)typeid == CUJ.J(413012))
                                    {
                                        KZB.J(region_3, (Key32)PXI.J(AXI.J(taskItemObject), CUJ.J(413024)));
                                    }
                                    else if ((int)typeid == CUJ.J(413016))
                                    {
                                        int columnOrder = (int)PXI.J(AXI.J(taskItemObject), CUJ.J(413028));
                                        ZLB.J(this, region_3, columnOrder);
                                        this.SortRegions();
                                    }
                                }
                                Pattern.StateDataChangedMessage radio = this.PendingChanges;
                                NVB.J(radio, (Pattern.StateDataChangedMessage.ChangeKind)((int)ISN.J(radio) | CUJ.J(413032)));
                            }
                            break;
                        case 6:
                            {
                                // The region that still carries the old Guid is found through the
                                // JGD predicate and given newId. With no match, only the
                                // PendingChanges flag is set.
                                JGD oldId = new JGD();
                                oldId.oldregionId = (Guid)PXI.J(AXI.J(taskItemObject), CUJ.J(413036));
                                Guid newId = (Guid)PXI.J(AXI.J(taskItemObject), CUJ.J(413040));
                                IRegionDataBase region_4 = System.Linq.Enumerable.FirstOrDefault(lstRegionData, oldId.J);
                                if (region_4 != null)
                                {
                                    PAM.J(region_4, newId);
                                }
                                Pattern.StateDataChangedMessage radio = this.PendingChanges;
                                NVB.J(radio, (Pattern.StateDataChangedMessage.ChangeKind)((int)ISN.J(radio) | CUJ.J(413044)));
                            }
                            break;
                    }
                    // Runs for every StateDataBase target, whichever case ran, and before any row,
                    // column or default-data section below.
                    this.OnCollectionChanged();
                }
                RowData row_10 = DXI.J(taskItemObject) as RowData;
                if (row_10 != null)
                {
                    // Row changes apply only while the row is still in rows, so redo on a row that
                    // has since been removed does nothing.
                    if ((NLB.J(rows, row_10)))
                    {
                        kind = VXI.J(taskItemObject);
                        // Each row kind first tests the type of the recorded value with "is", so
                        // an unexpected value skips the edit instead of throwing. Changed is the
                        // exception: anything that is not a NeedleDataKind is cast to
                        // ControlDataKind.
                        switch (kind)
                        {
                            case TransactionModification.Changed:
                                {
                                    if (PXI.J(AXI.J(taskItemObject), CUJ.J(413048)) is NeedleDataKind)
                                    {
                                        // A NeedleDataKind goes to row_10.Set with recorded needle
                                        // data, while a control kind goes to AAB.J. Removed below
                                        // also calls AAB.J with a recorded value.
                                        row_10.Set((NeedleDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413052)), (VisionApp.UserLibraries.NeedleDataBase)PXI.J(AXI.J(taskItemObject), CUJ.J(413056)));
                                    }
                                    else
                                    {
                                        AAB.J(row_10, (ControlDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413060)), (IControlDataBaseRw)PXI.J(AXI.J(taskItemObject), CUJ.J(413064)));
                                    }
                                }
                                break;
                            case TransactionModification.Removed:
                                {
                                    if (PXI.J(AXI.J(taskItemObject), CUJ.J(413068)) is ControlDataKind)
                                    {
                                        AAB.J(row_10, (ControlDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413072)), (IControlDataBaseRw)PXI.J(AXI.J(taskItemObject), CUJ.J(413076)));
                                    }
                                }
                                break;
                            case TransactionModification.Select:
                                {
                                    if (PXI.J(AXI.J(taskItemObject), CUJ.J(413080)) is ControlDataKind)
                                    {
                                        // Select and Deselect each pass the same control kind,
                                        // with a SelectionKind taken from a constant, to TLB.J and
                                        // XLB.J respectively.
                                        TLB.J(row_10, (ControlDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413084)), (SelectionKind)(byte)CUJ.J(413088));
                                    }
                                }
                                break;
                            case TransactionModification.Deselect:
                                {
                                    if (PXI.J(AXI.J(taskItemObject), CUJ.J(413092)) is ControlDataKind)
                                    {
                                        XLB.J(row_10, (ControlDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413096)), (SelectionKind)(byte)CUJ.J(413100));
                                    }
                                }
                                break;
                        }
                    }
                }
                ColumnData column_3 = DXI.J(taskItemObject) as ColumnData;
                if (column_3 != null)
                {
                    // As with rows, column changes apply only while the column is still in columns.
                    if ((RLB.J(columns, column_3)))
                    {
                        kind = VXI.J(taskItemObject);
                        // At the zero value of TransactionModification, the recorded control data
                        // is applied without a type check. For the other handled kind, it is
                        // applied only when the recorded key is a ControlDataKind.
                        if (kind == default(TransactionModification))
                        {
                            ODB.WH(column_3, (ControlDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413108)), (IControlDataBaseRw)PXI.J(AXI.J(taskItemObject), CUJ.J(413112)));
                        }
                        else if ((int)kind == CUJ.J(413104))
                        {
                            if (PXI.J(AXI.J(taskItemObject), CUJ.J(413116)) is ControlDataKind)
                            {
                                ODB.WH(column_3, (ControlDataKind)PXI.J(AXI.J(taskItemObject), CUJ.J(413120)), (IControlDataBaseRw)PXI.J(AXI.J(taskItemObject), CUJ.J(413124)));
                            }
                        }
                    }
                }
                IDefaultControlDataOfState cellChange = DXI.J(taskItemObject) as IDefaultControlDataOfState;
                if (cellChange != null)
                {
                    kind = VXI.J(taskItemObject);
                    // Default control data changes only at the zero value of
                    // TransactionModification, when the recorded key is a ControlDataKind and the
                    // recorded value is not null. It is then handed to YLB.J together with
                    // TDB.WH(this).
                    if (kind == default(TransactionModification))
                    {
                        if (PXI.J(AXI.J(taskItemObject), CUJ.J(413128)) is ControlDataKind)
                        {
                            if (PXI.J(AXI.J(taskItemObject), CUJ.J(413132)) != null)
                            {
                                YLB.J(TDB.WH(this), (IControlDataBaseRw)PXI.J(AXI.J(taskItemObject), CUJ.J(413136)));
                            }
                        }
                    }
                }
            }
            // The row lookup is rebuilt after every redo, whatever the item held, so it is keyed
            // on the rows as they stand once all changes above are applied. It runs even when the
            // item is not an ITaskItemDataObject. ToDictionary throws if two rows yield the same
            // Key32, so row keys must stay unique across rows.
            mapControlValue2Row = System.Linq.Enumerable.ToDictionary<RowData, Key32>(rows, im.hik.WH);
        }

        /// <summary>
        /// Empty virtual hook. Derived classes may override it, and it does nothing here.
        /// </summary>
        protected virtual void FP()
        {
        }

        /// <summary>
        /// Regions are kept ordered by the position of their row in rows. The list is copied before
        /// clearing, so the sort reads a snapshot. OrderBy is stable, so regions on the same row
        /// keep their previous relative order.
        /// </summary>
        private void SortRegions()
        {
            // The snapshot makes the sort read the old contents after LYB.J has run on
            // lstRegionData. Regions are then added back one by one in row order through DVB.J.
            var regions = System.Linq.Enumerable.ToList(lstRegionData);
            LYB.J(lstRegionData);
            foreach (var region in System.Linq.Enumerable.OrderBy(regions, item => this.GetRegionRowIndex(item)))
            {
                DVB.J(lstRegionData, region);
            }
            // The row and region index maps are rebuilt after the new order is in place, so they
            // match the sorted list.
            UpdateRegionRowIndexesAndRowRegionIndexes();
        }

        /// <summary>
        /// Compares the row's key with the current key nextRowUid; the result depends on what the constant
        /// comparison value is, so callers should not assume a plain less-than.
        /// </summary>
        private bool IsBeforeCurrentKey(RowData a)
        {
            Key32 key = JYB.J(a);
            // The less-than test is turned into 1 or 0 and compared with a constant, so the
            // returned bool is whatever that comparison gives.
            return (key.Key < nextRowUid.Key ? 1 : 0) == CUJ.J(413140);
        }

        /// <summary>
        /// Rewrites the row number stored on row a from its position, as a plus a constant.
        /// </summary>
        private void RefreshRowNumber(int a)
        {
            // The needle data is read before the row number is Set and handed back to the row
            // through LTB.J afterwards. The value written back is the one from before the Set.
            INeedleDataBaseRw needle = YYN.J(VAB.J(rows, a).GetOrDefault<INeedleDataBase>((NeedleDataKind)(long)CUJ.J(413144)));
            IControlDataRowNumberRw rowNumber = WJB.J(VAB.J(rows, a).GetOrDefault<IControlDataRowNumber>((ControlDataKind)CUJ.J(413148)));
            UFB.J(rowNumber, a + CUJ.J(413152));
            // The updated row number object is stored back on the row under a control kind from a
            // constant, with a flag also taken from a constant.
            VAB.J(rows, a).Set((ControlDataKind)CUJ.J(413156), rowNumber, CUJ.J(413160) != 0);
            LTB.J(VAB.J(rows, a), (NeedleDataKind)(long)CUJ.J(413164), (INeedleDataBase)needle);
        }

        /// <summary>
        /// Resolves the region's row key to a row and returns that row's position in rows; this is
        /// the sort key used by SortRegions.
        /// </summary>
        private int GetRegionRowIndex(IRegionDataBase a)
        {
            // The region's row is found through OPB.WH from the key that THT.J gives. Its position
            // in rows is then taken by AYB.J, and that position is the sort key.
            return AYB.J(rows, (RowData)(object)OPB.WH(this, THT.J(a)));
        }

        /// <summary>
        /// Carries rowNo for its J test. The test compares a value that XMT.J reads from the
        /// tuple's control data with rowNo, unless the ZFX.J check holds, in which case it returns
        /// a constant.
        /// </summary>
        private sealed class EKD
        {
            public int rowNo;

            internal bool J(Tuple<IRowData, IControlDataRowNumberVisual> x)
            {
                if (!(ZFX.J(KFHH.J(x))))
                {
                    return XMT.J(KFHH.J(x)) == rowNo;
                }
                else
                {
                    return CUJ.J(451276) != 0;
                }
            }
        }

        [Serializable]
        internal sealed partial class im
        {
            /// <summary>
            /// Single shared instance. Its instance methods serve as delegates, for example WH as
            /// the key selector when HandleRedoOperation rebuilds mapControlValue2Row.
            /// </summary>
            public static readonly StateDataBase.im hik = new StateDataBase.im();

            /// <summary>
            /// Static delegate fields typed to match the methods of this class and other lambdas.
            /// Nothing in this class assigns them.
            /// </summary>
            public static Func<IRowData, Tuple<IRowData, IControlDataRowNumberVisual>> hil;
            public static Func<Tuple<IRowData, IControlDataRowNumberVisual>, IRowData> him;
            public static Func<RowData, Key32> hin;
            public static Func<RowData, Key32> hio;
            public static Func<RowData, IControlDataRackingRearValue> hip;
            public static Func<IControlDataRackingRearValue, bool> hiq;
            public static Func<byte, IControlDataRackingRearValue, byte> hir;
            public static Func<RowData, IControlDataRackingAdditionalLeftValue> his;
            public static Func<IControlDataRackingAdditionalLeftValue, bool> hit;
            public static Func<byte, IControlDataRackingAdditionalLeftValue, byte> hiu;
            public static Func<RowData, IControlDataRackingAdditionalFrontValue> hiv;
            public static Func<IControlDataRackingAdditionalFrontValue, bool> hiw;
            public static Func<byte, IControlDataRackingAdditionalFrontValue, byte> hix;
            public static Func<RowData, IControlDataRackingAdditionalRearValue> hiy;
            public static Func<IControlDataRackingAdditionalRearValue, bool> hiz;
            public static Func<byte, IControlDataRackingAdditionalRearValue, byte> hja;
            public static Func<ControlDataBase, bool> hjb;
            public static Func<ControlDataBase, ControlDataKind> hjc;
            public static Func<ColumnData, bool> hjd;
            public static Func<SelectionKind, bool> hje;
            public static Func<RowData, bool> hjf;
            public static Func<ColumnData, bool> hjg;
            public static Func<RowData, bool> hjh;
            public static Func<SelectionKind, bool> hji;
            public static Func<SelectionKind, bool> hjj;
            public static Func<SelectionKind, bool> hjk;
            public static Func<FKey16, Key16> hjl;
            public static Func<IColumnData, bool> hjm;
            public static Func<Task<Boolean>, bool> hjn;
            public static Func<RowData, Key32> hjo;
            public static Func<RowData, Key32> hjp;
            public static Func<IRowData, Int32> hjq;
            public static Func<IRegionDataBase, IRegionDataBase> hjr;
            public static Func<ITable, Boolean> hjs;
            public static Func<ITable, Boolean> hjt;
            public static Func<ITable, Boolean> hju;
            public static Func<ITable, Boolean> hjv;
            public static Func<RowData, Key32> hjw;
            public static Func<RowData, Key32> hjx;

            /// <summary>
            /// Pairs a row with the IControlDataRowNumberVisual that GetOrDefault returns for a
            /// control kind from a constant. This is the shape that EKD.J tests.
            /// </summary>
            internal Tuple<IRowData, IControlDataRowNumberVisual> J(IRowData ride)
            {
                return new Tuple<IRowData, IControlDataRowNumberVisual>(ride, ride.GetOrDefault<IControlDataRowNumberVisual>((ControlDataKind)CUJ.J(451280)));
            }

            /// <summary>
            /// Maps such a pair back to an IRowData through UFHH.J, the reverse direction of J
            /// above.
            /// </summary>
            internal IRowData WH(Tuple<IRowData, IControlDataRowNumberVisual> ride)
            {
                return UFHH.J(ride);
            }

            /// <summary>
            /// J and WH have the same body, so both give the same Key32 for a row. ToDictionary
            /// with WH therefore needs that key to be distinct for each row.
            /// </summary>
            internal Key32 J(RowData row)
            {
                return JYB.J(row);
            }

            internal Key32 WH(RowData row)
            {
                return JYB.J(row);
            }

            /// <summary>
            /// Reads a control value by a constant kind through OAB.J. The cast through object
            /// checks the interface only at run time, so a value of another type throws
            /// InvalidCastException.
            /// </summary>
            internal IControlDataRackingRearValue adeg(RowData choice)
            {
                return (IControlDataRackingRearValue)(object)OAB.J(choice, (ControlDataKind)CUJ.J(451284));
            }

            internal bool J(IControlDataRackingRearValue x)
            {
                // Tests whether the value that QOT.J reads is below a constant. Its type matches
                // hiq.
                return QOT.J(x) < CUJ.J(451288);
            }

            internal byte J(byte sum, IControlDataRackingRearValue i)
            {
                // Has the accumulator shape Func<byte, T, byte>, matching hir. It combines the
                // running sum with a byte derived from QOT.J of the item through DTB.J and VTB.J.
                return VTB.J((byte)DTB.J(QOT.J(i)), sum);
            }

            internal IControlDataRackingAdditionalLeftValue adeh(RowData choice)
            {
                // Same pattern as adeg, for the additional-left value under another constant kind.
                return (IControlDataRackingAdditionalLeftValue)(object)OAB.J(choice, (ControlDataKind)CUJ.J(451292));
            }
        }

        /// <summary>
        /// Lazy enumerator over the rows of rows from hig to hii inclusive. Rows are read from rows
        /// as they are visited, so changes to rows during enumeration are seen.
        /// </summary>
        private sealed class ZKD : IEnumerable<IRowData>, IEnumerable, IEnumerator<IRowData>, IDisposable, IEnumerator
        {
            /// <summary>
            /// state drives MoveNext, and start and end are the working bounds. hig, hii and hih
            /// are set from outside and are copied into each enumerator by GetEnumerator.
            /// </summary>
            private int state;
            private IRowData current;
            private int initialThreadId;
            private int start;
            public int hig;
            public StateDataBase hih;
            private int end;
            public int hii;
            private int index;

            [DebuggerHidden]
            public ZKD(int initialState)
            {
                // initialThreadId keeps what SGWH.J returns at construction. GetEnumerator
                // compares it again before reusing this object.
                state = initialState;
                initialThreadId = SGWH.J();
            }

            [DebuggerHidden]
            void System.IDisposable.Dispose()
            {
            }

            bool System.Collections.IEnumerator.MoveNext()
            {
                // The literal 0 state sets index to start. The state named by a constant moves
                // index on by a constant step. Any other state returns at once without touching
                // current.
                int currentState = this.state;
                StateDataBase owner = this.hih;
                if (currentState == 0)
                {
                    this.state = CUJ.J(451240);
                    this.index = this.start;
                }
                else if (currentState == CUJ.J(451232))
                {
                    this.state = CUJ.J(451252);
                    this.index = this.index + CUJ.J(451256);
                }
                else
                {
                    return CUJ.J(451236) != 0;
                }
                // The bound is inclusive, and the row is read from owner.rows only at this point.
                // Rows inserted or removed during enumeration change what later steps return.
                if (this.index <= this.end)
                {
                    this.current = VAB.J(owner.rows, this.index);
                    this.state = CUJ.J(451244);
                    return CUJ.J(451248) != 0;
                }
                return CUJ.J(451260) != 0;
            }

            IRowData IEnumerator<IRowData>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }

            [DebuggerHidden]
            void System.Collections.IEnumerator.Reset()
            {
                // Reset is not supported: it always throws the exception that UHX.J returns.
                throw UHX.J();
            }

            object System.Collections.IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }

            [DebuggerHidden]
            IEnumerator<IRowData> System.Collections.Generic.IEnumerable<Lanvemex.Components.Data.PatternData.State.IRowData>.GetEnumerator()
            {
                StateDataBase.ZKD zKD;
                // This object is reused only when its state matches a constant and the calling
                // thread check matches. Otherwise a new ZKD shares hih, so each caller gets
                // separate index and state.
                if (this.state == CUJ.J(451264) && this.initialThreadId == SGWH.J())
                {
                    this.state = CUJ.J(451268);
                    zKD = this;
                }
                else
                {
                    zKD = new StateDataBase.ZKD(CUJ.J(451272));
                    zKD.hih = this.hih;
                }
                // Bounds are copied from hig and hii at this point, so changing those public
                // fields affects only enumerators created afterwards.
                zKD.start = this.hig;
                zKD.end = this.hii;
                return zKD;
            }

            [DebuggerHidden]
            IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                // The non-generic form goes through the generic GetEnumerator, so both follow the
                // same reuse rule.
                return ((IEnumerable<IRowData>)this).GetEnumerator();
            }
        }
    }
}
