/*
 * Records which parts of a knitting element have changed: three boolean flags for design rows,
 * columns and colour in the technic row, plus sets of modified regions and table kinds. Code in
 * this assembly adds to the sets through the internal getters. Other callers only see them as
 * read-only sequences through the interface.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    internal sealed class KnittingElementModificationInfo : IKnittingElementModificationInfo
    {
        /// <summary>
        /// Plain backing fields; setting one of these flags does not touch IsModified or the sets,
        /// so each must be kept in step by the caller.
        /// </summary>
        private bool isNumberOfDesignRowsModified;

        private bool isNumberOfColumnsModified;

        private bool isColorInTechnicRowModified;

        /// <summary>
        /// A HashSet stores each region once, so recording the same region twice leaves one entry;
        /// equality follows the region type's Equals and GetHashCode.
        /// </summary>
        private readonly HashSet<IKnittingElementRegionData> modifiedRegions = new HashSet<IKnittingElementRegionData>();

        private readonly HashSet<TableKind> modifiedTables = new HashSet<TableKind>();

        /// <summary>
        /// Whether the element counts as modified (a duplicate starts unmodified): kept as set.
        /// </summary>
        public bool IsModified { get; set; }

        public bool IsNumberOfDesignRowsModified
        {
            get
            {
                return isNumberOfDesignRowsModified;
            }
            set
            {
                isNumberOfDesignRowsModified = value;
            }
        }

        public bool IsNumberOfColumnsModified
        {
            get
            {
                return isNumberOfColumnsModified;
            }
            set
            {
                isNumberOfColumnsModified = value;
            }
        }

        public bool IsColorInTechnicRowModified
        {
            get
            {
                return isColorInTechnicRowModified;
            }
            set
            {
                isColorInTechnicRowModified = value;
            }
        }

        /// <summary>
        /// Explicit implementation hides this from the class's own surface, but it hands out the
        /// live set rather than a copy, so adding through GetModifiedRegions while a caller
        /// enumerates this throws InvalidOperationException.
        /// </summary>
        IEnumerable<IKnittingElementRegionData> IKnittingElementModificationInfo.ModifiedRegions
        {
            get
            {
                return modifiedRegions;
            }
        }

        IEnumerable<TableKind> IKnittingElementModificationInfo.ModifiedTables
        {
            get
            {
                return modifiedTables;
            }
        }

        /// <summary>
        /// Returns the same mutable instance, so Add or Clear on the result changes what the
        /// interface properties report.
        /// </summary>
        internal HashSet<IKnittingElementRegionData> GetModifiedRegions()
        {
            return modifiedRegions;
        }

        internal HashSet<TableKind> GetModifiedTables()
        {
            return modifiedTables;
        }
    }
}
