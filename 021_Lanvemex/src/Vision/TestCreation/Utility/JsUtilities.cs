using System.Collections;

namespace Vision.TestCreation.Utility
{
    /// <summary>
    /// Index helpers over a selection bit array (a row each, a bit each column): range checks,
    /// indexes wrapped into the array, and the start of the selection.
    /// </summary>
    internal static class JsUtilities
    {
        internal static bool IsPositionWithinArraysRanges(BitArray[] array, int row)
        {
            return row >= 0 && row < array.Length;
        }

        internal static bool IsPositionWithinArraysRanges(BitArray[] array, int row, int column)
        {
            return IsPositionWithinArraysRanges(array, row) && column >= 0 && column < array[row].Count;
        }

        /// <summary>Wraps the row index into the array; false where the array has no row.</summary>
        internal static bool NormalizeRowIndex(BitArray[] array, ref int row)
        {
            if (array.Length == 0)
            {
                return false;
            }
            row = (row % array.Length + array.Length) % array.Length;
            return true;
        }

        /// <summary>Wraps the column index into the row; false where the row has no column.</summary>
        internal static bool NormalizeColumnIndex(BitArray[] array, int row, ref int column)
        {
            var count = array[row].Count;
            if (count == 0)
            {
                return false;
            }
            column = (column % count + count) % count;
            return true;
        }

        /// <summary>The first row holding a set bit, its first set column, and the last row holding one (all 0 without any).</summary>
        internal static void GetSelectionStart(BitArray[] array, out int startRow, out int startColumn, out int endRow)
        {
            startRow = -1;
            startColumn = 0;
            endRow = 0;
            for (var row = 0; row < array.Length; row++)
            {
                for (var column = 0; column < array[row].Count; column++)
                {
                    if (!array[row][column])
                    {
                        continue;
                    }
                    if (startRow < 0)
                    {
                        startRow = row;
                        startColumn = column;
                    }
                    endRow = row;
                    break;
                }
            }
            if (startRow < 0)
            {
                startRow = 0;
            }
        }
    }
}
