using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Data.TranslationMemory
{
    /// <summary>
    /// What the translation memory integrators ask of a pattern's table items: whether an item is open to the
    /// memory's values, and the item's values written into one of its region nodes.
    /// </summary>
    public static class TranslationMemoryTableDataHelper
    {
        /// <summary>Whether the item's values may be renumbered from the memory: the item is overwritable.</summary>
        public static bool ConstraintsRenumbering(this ITableItemRefParameterBase item)
        {
            return item.IsOverwritable;
        }

        /// <summary>Whether the item takes the memory's values for the yarns it is used with: the item is used in the pattern.</summary>
        public static bool ConstraintsReclaimingYarnIndex(this ITableItemRefParameterBase item)
        {
            return item.IsUsed;
        }

        /// <summary>Writes the item's values (its main node's) into the region node.</summary>
        public static void ToTableItemRefNodeReclaiming(this ITableItemRefReclaiming item, ITableItemRefNodeReclaiming node)
        {
            item.MainNode.CopyTo(node);
        }

        public static void ToTableItemRefNodeCarriageSpeed(this ITableItemRefCarriageSpeed item, ITableItemRefNodeCarriageSpeed node)
        {
            item.MainNode.CopyTo(node);
        }

        public static void ToTableItemRefNodeStitchLengthSecond(this ITableItemRefStitchLengthSecond item, ITableItemRefNodeStitchLengthSecond node)
        {
            item.MainNode.CopyTo(node);
        }
    }
}
