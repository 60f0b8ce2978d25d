/*
 * Mutable holder pairing a Key16 key with a row range from FromRow to ToRow, each readable and
 * replaceable through its property.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    public sealed class MarkRowRange
    {
        private int fromRow;
        private int toRow;
        private Key16 key;

        /// <summary>
        /// Stores the values as given: nothing checks that fromRow is at most toRow or that either
        /// is non-negative.
        /// </summary>
        public MarkRowRange(Key16 key, int fromRow, int toRow)
        {
            this.key = key;
            this.fromRow = fromRow;
            this.toRow = toRow;
        }

        /// <summary>
        /// Both rows start at -1 rather than 0, so a default instance can be told apart from a
        /// range at row 0; the key is Key16's default value.
        /// </summary>
        public MarkRowRange()
        {
            key = default(Key16);
            fromRow = -1;
            toRow = -1;
        }

        public int FromRow
        {
            get
            {
                return fromRow;
            }
            set
            {
                fromRow = value;
            }
        }

        public int ToRow
        {
            get
            {
                return toRow;
            }
            set
            {
                toRow = value;
            }
        }

        public Key16 Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }
    }
}
