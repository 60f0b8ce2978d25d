using Lanvemex.Components.Native.Core.Data.PatternData.Tables.Internal;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Reads and builds the keys of table items for the table base's key generation and main/sub
    /// numbers, and the table item readers. A key holds its main number in the low byte and its sub
    /// number in the high byte, as
    /// <see cref="ColorTableKeyExtension.CreateColorKey(Key16, ushort, ushort)"/> builds them.
    /// </summary>
    public static class KeyHelper
    {
        /// <summary>
        /// Parses a stored key.
        /// </summary>
        public static bool Parse(string source, out Key16 key)
        {
            return Key16.TryParse(source, out key);
        }

        /// <summary>
        /// Parses a stored key.
        /// </summary>
        public static bool TryParse(string source, out Key16 key)
        {
            return Key16.TryParse(source, out key);
        }

        /// <summary>
        /// Splits a key into its main and sub number.
        /// </summary>
        public static void GetMainAndSubNumber(Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            mainNumber = key.GetTableMainNumber();
            subNumber = key.GetTableSubNumber();
        }

        /// <summary>
        /// Splits a key of the knitting element set table into its main and sub number.
        /// </summary>
        public static void GetKESetMainAndSubNumber(Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            GetMainAndSubNumber(key, out mainNumber, out subNumber);
        }

        /// <summary>
        /// Splits a key of the vectoring auxiliary fabric table into its main and sub number.
        /// </summary>
        public static void GetVectoringFabricMainAndSubNumber(Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            GetMainAndSubNumber(key, out mainNumber, out subNumber);
        }

        /// <summary>
        /// Gets the index of a key in a table numbered by index (key 1 is index 0).
        /// </summary>
        public static ushort GetTableIndex(Key16 key)
        {
            return (ushort)(key.Key - 1);
        }

        /// <summary>
        /// Gets the key of an index in a table numbered by index; key 0 stays the empty key, as for
        /// the manual tensioning ranges.
        /// </summary>
        public static Key16 GetKeyForTableIndex(ushort tableIndex)
        {
            return new Key16((ushort)(tableIndex + 1));
        }

        /// <summary>
        /// Gets the key of a manual tensioning range (index 0 to 9); key 0 stays the empty key.
        /// </summary>
        public static Key16 GetIdKeyForManualTensioningRange(ushort index)
        {
            return new Key16((ushort)(index + 1));
        }

        /// <summary>
        /// Gets the main number of an automatic shrinking tension value.
        /// </summary>
        public static ushort GetAutomaticShrinkingTensionMainNumber(ushort tensionValue)
        {
            return tensionValue;
        }

        /// <summary>
        /// Gets the main number of a tension value of the table without structure and loop.
        /// </summary>
        public static ushort GetNoStructureNoLoopTensionMainNumber(ushort tensionValue)
        {
            return tensionValue;
        }

        /// <summary>
        /// Gets the selected key of a mapping table. None is selected: the empty key.
        /// </summary>
        internal static Key16 GetSelectedStrickerMappingMainNumber(MappingTsi table)
        {
            return Key16.Empty;
        }

        /// <summary>
        /// Gets the selected key of a sock tension table. None is selected: the empty key.
        /// </summary>
        internal static Key16 GetSelectedSockTensionMainNumber(SockTable table)
        {
            return Key16.Empty;
        }

        /// <summary>
        /// Gets the selected key of a boot tension table. None is selected: the empty key.
        /// </summary>
        internal static Key16 GetSelectedBootTensionMainNumber(BootTable table)
        {
            return Key16.Empty;
        }
    }
}
