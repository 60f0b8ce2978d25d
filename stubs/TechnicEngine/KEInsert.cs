// Stand-in for the technique engine's knitting element insert (IKEInsert): the insert of a knitting
// element's rows, needle data and control data into a state, with its racking and stitch lengths.
// It keeps the settings the caller makes and inserts nothing: the destination state stays as it is.
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class KEInsert : IKEInsert
    {
        public ITableItemColor Color { get; set; }

        public Key16? StitchLengthFront { get; set; }

        public Key16? StitchLengthRear { get; set; }

        public Key16? StitchLengthSecondFront { get; set; }

        public Key16? StitchLengthSecondRear { get; set; }

        public int OffsetMultipleInsert { get; set; }

        public int RackingPriority { get; set; }

        public int LowerBorderRowUid { get; set; }

        public int UpperBorderRowUid { get; set; }

        public bool IsRelativeRacking { get; set; }

        public bool IsKeRacking { get; set; }

        public bool IsTechnicMode { get; set; }

        public bool DoInsertControlData { get; set; }

        public bool AllowTransferForToothNeedles { get; set; }

        /// <summary>No stitch was inserted.</summary>
        public Position<int>[] InsertedList
        {
            get { return new Position<int>[0]; }
        }

        public bool UseTransparency { get; set; }

        public bool UseSrcColorOnEmpty { get; set; }

        public bool HasWriteXYSrcOffsetData { get; set; }

        public void InsertTo(IKEIStruct ikeisData, int insertCount, NeedleDataKind dataKindMask)
        {
        }

        public void InsertTo(IStateDataBase srcStateData, IStateDataBase destStateData, Position<int> xyFrom, Position<int> xyTo, int spanLength, int insertCount, NeedleDataKind dataKindMask, bool fromRightToLeft = false, bool bIdIgnoreNaNotSymbolNot = false)
        {
        }

        public void SetUsedFlagsForNeedleDatas(IStateDataBase stateData)
        {
        }

        public void ReSetUsedFlagsForNeedleDatas()
        {
        }

        public void InsertControlDataTo(ISimpleRowData srcRowData, IRowData destRowData, ControlDataKind[] dataKinds, bool forceWriting, bool bSetUsed = true, bool bSetNotCopiedCDKtoEmpty = false, bool copyVisualRow = false)
        {
        }

        public void InsertControlDataTo(IStateDataBase srcStateData, IStateDataBase destStateData, int srcRow, int destRow, ControlDataKind[] dataKinds, bool forceWriting, bool bSetUsed = true, bool bSetNotCopiedCDKtoEmpty = false, bool copyVisualRow = false)
        {
        }

        public void ClearContent(IRowData rowData, int nxFrom, int nCount, NeedleDataKind dataKindMask, IDefaultNeedleData defaultData, bool bEmpty)
        {
        }

        /// <summary>Finds no rows.</summary>
        public IEnumerable<IRowData> GetVisRowRange(IStateDataBase stateData, uint rowId, RowDataType rowType, out int lastRowIndex)
        {
            lastRowIndex = -1;
            return Enumerable.Empty<IRowData>();
        }

        /// <summary>Finds no rows.</summary>
        public IEnumerable<IRowData> GetVisRowRange(IStateDataBase stateData, int visualRow, RowDataType rowType, out int lastRowIndex)
        {
            lastRowIndex = -1;
            return Enumerable.Empty<IRowData>();
        }

        /// <summary>Calculates no row infos.</summary>
        public IEnumerable<IRowInfoData> CalculateKeRowInfoDataI(IEnumerable<IRowData> rowDataList, IStateDataBase stateData)
        {
            return Enumerable.Empty<IRowInfoData>();
        }

        /// <summary>Calculates no row info.</summary>
        public IRowInfoData GetRowInfoDataI(IRowData iRowData, IStateDataBase stateData)
        {
            return null;
        }
    }
}
