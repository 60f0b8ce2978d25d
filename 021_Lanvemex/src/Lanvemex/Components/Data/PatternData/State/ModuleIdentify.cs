namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Finds the placed module (knitting element) at a needle of the state: the needle's element
    /// key (<see cref="NeedleDataKind.KeKeys"/>) and its offsets in the element
    /// (<see cref="NeedleDataKind.KeOffsetsX"/>/<see cref="NeedleDataKind.KeOffsetsY"/>) give the
    /// placement's origin; its rows are found by walking the needle's column up and down while the
    /// key stays and the Y offset steps by one (a repeated element starts again at offset 0).
    /// </summary>
    internal sealed class ModuleIdentify : IModuleIdentify
    {
        private ushort key;
        private int originNeedle;
        private int originRow;
        private int firstRow = -1;
        private int lastRow = -2;

        public IStateDataBase StateData { get; set; }

        public bool Identify(int needle, int row)
        {
            firstRow = -1;
            lastRow = -2;
            if (!ReadAt(needle, row, out key, out int offsetX, out int offsetY) || key == 0)
            {
                return false;
            }
            originNeedle = needle - offsetX;
            originRow = row - offsetY;
            firstRow = row;
            while (firstRow > originRow && IsAt(needle, firstRow - 1))
            {
                firstRow--;
            }
            lastRow = row;
            while (IsAt(needle, lastRow + 1))
            {
                lastRow++;
            }
            return true;
        }

        public bool IsAt(int needle, int row)
        {
            return ReadAt(needle, row, out ushort keyAt, out int offsetX, out int offsetY)
                && keyAt != 0 && keyAt == key && needle - offsetX == originNeedle && row - offsetY == originRow;
        }

        public bool IsAt(int row)
        {
            return row >= firstRow && row <= lastRow;
        }

        public bool IsBefore(int row)
        {
            return firstRow <= lastRow && row < firstRow;
        }

        public bool IsAfter(int row)
        {
            return firstRow <= lastRow && row > lastRow;
        }

        private bool ReadAt(int needle, int row, out ushort keyAt, out int offsetX, out int offsetY)
        {
            keyAt = 0;
            offsetX = 0;
            offsetY = 0;
            if (StateData == null || row < 0 || row >= StateData.NrOfRows || needle < 0 || needle >= StateData.NrOfNeedles)
            {
                return false;
            }
            ISimpleRowData rowData = StateData.GetRowByIndex(row);
            keyAt = rowData.GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys).GetAt(needle).Key;
            offsetX = rowData.GetOrDefault<INeedleDataKeOffsetX>(NeedleDataKind.KeOffsetsX).GetAt(needle);
            offsetY = rowData.GetOrDefault<INeedleDataKeOffsetY>(NeedleDataKind.KeOffsetsY).GetAt(needle);
            return true;
        }
    }
}
