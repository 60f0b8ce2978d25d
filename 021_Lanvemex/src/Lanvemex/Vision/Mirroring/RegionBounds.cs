using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Mirroring
{
    /// <summary>
    /// The needles a knitting element placed in a state covers, and their bounds (resolved through
    /// the binding): from a needle of the element, the needles that carry the same knitting element
    /// key (its lower word) and touch it side by side or above and below.
    /// </summary>
    [Guid("23302E17-6B55-49B7-B806-4D8417544842")]
    public sealed class RegionBounds
    {
        /// <summary>The leftmost needle of the places last found.</summary>
        public int Left { get; private set; }

        /// <summary>The rightmost needle of the places last found.</summary>
        public int Right { get; private set; }

        /// <summary>The first row index of the places last found.</summary>
        public int Up { get; private set; }

        /// <summary>The last row index of the places last found.</summary>
        public int Down { get; private set; }

        /// <summary>
        /// One bit array a row of the state (by row index), a bit a needle, set where the knitting
        /// element found at the needle of the row (its row number, from 1) lies. With
        /// <paramref name="connectedOnly"/> only the needles joined to that one count, else every
        /// needle of the same key.
        /// </summary>
        public BitArray[] GetPlaces(IStateDataBase state, IRegionizedKnittingElementData region, int rowNumber, int needle, bool connectedOnly)
        {
            int width = state.NrOfNeedles;
            int height = state.NrOfRows;
            var keys = new INeedleDataKeKey[height];
            for (int index = 0; index < height; index++)
            {
                keys[index] = state.GetRowByIndex(index).GetOrDefault<INeedleDataKeKey>(NeedleDataKind.KeKeys);
            }

            var places = new BitArray[height];
            for (int index = 0; index < height; index++)
            {
                places[index] = new BitArray(width);
            }

            int startRow = rowNumber - 1;
            int key = keys[startRow].GetAt(needle).Key & 0xFFFF;
            Func<int, int, bool> isOfKey = (row, x) => !keys[row].IsEmptyAt(x) && (keys[row].GetAt(x).Key & 0xFFFF) == key;
            Left = Right = needle;
            Up = Down = startRow;

            var open = new Stack<KeyValuePair<int, int>>();
            if (connectedOnly)
            {
                open.Push(new KeyValuePair<int, int>(startRow, needle));
            }
            else
            {
                for (int row = 0; row < height; row++)
                    for (int x = 0; x < width; x++)
                        if (isOfKey(row, x))
                            open.Push(new KeyValuePair<int, int>(row, x));
            }

            while (open.Count > 0)
            {
                var place = open.Pop();
                int row = place.Key;
                int x = place.Value;
                if (row < 0 || row >= height || x < 0 || x >= width || places[row][x] || !isOfKey(row, x))
                    continue;

                places[row][x] = true;
                Left = Math.Min(Left, x);
                Right = Math.Max(Right, x);
                Up = Math.Min(Up, row);
                Down = Math.Max(Down, row);
                if (connectedOnly)
                {
                    open.Push(new KeyValuePair<int, int>(row, x - 1));
                    open.Push(new KeyValuePair<int, int>(row, x + 1));
                    open.Push(new KeyValuePair<int, int>(row - 1, x));
                    open.Push(new KeyValuePair<int, int>(row + 1, x));
                }
            }

            return places;
        }
    }
}
