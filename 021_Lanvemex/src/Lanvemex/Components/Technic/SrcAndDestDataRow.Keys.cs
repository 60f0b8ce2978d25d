using System;
using System.Linq;

namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// The Ke keys of the row as the copy and remove methods write them: the original keys, one per
    /// needle, taken from <see cref="NdKeKey"/> when first asked for, and the extra keys beside them
    /// (palette pair indices), which start unused. The row keeps both, so what a copy writes into the
    /// destination row stays there.
    /// </summary>
    public partial class SrcAndDestDataRow
    {
        private ushort[] keKeys;
        private ushort[] extraKeKeys;

        /// <summary>
        /// The original Ke keys of the row; empty when the row has no <see cref="NdKeKey"/>.
        /// </summary>
        public ushort[] GetKeKeys()
        {
            if (keKeys == null)
                keKeys = NdKeKey == null ? new ushort[0] : NdKeKey.CopyToArray().Select(k => (ushort)k).ToArray();
            return keKeys;
        }

        /// <summary>
        /// The extra Ke keys of the row, as many as the original ones, unused until a copy writes them.
        /// </summary>
        public ushort[] GetExtraKeKeys()
        {
            if (extraKeKeys == null)
                extraKeKeys = Enumerable.Repeat((ushort)BasePalPairIndices.UNUSED, GetKeKeys().Length).ToArray();
            return extraKeKeys;
        }

        /// <summary>
        /// Copies the keys of positions start to start + count - 1 from one row's keys into the other's.
        /// </summary>
        private static void PopulateKeys(ushort[] sourceKeys, ushort[] destKeys, int start, int count)
        {
            Array.Copy(sourceKeys, start, destKeys, start, count);
        }

        /// <summary>
        /// Writes the given invalid value over positions start to start + count - 1.
        /// </summary>
        private static void WriteKeysToInvalid(ushort[] keys, int start, int count, ushort invalidValue)
        {
            for (int i = start; i < start + count; ++i)
                keys[i] = invalidValue;
        }
    }
}
