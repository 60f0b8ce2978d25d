/*
 * Reports what changed in a knitting element: the design row count, the column count, the technic
 * row colour, and which regions and tables were modified.
 */
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    public interface IKnittingElementModificationInfo
    {
        bool IsNumberOfDesignRowsModified { get; }
        bool IsNumberOfColumnsModified { get; }
        bool IsColorInTechnicRowModified { get; }
        IEnumerable<IKnittingElementRegionData> ModifiedRegions { get; }
        IEnumerable<TableKind> ModifiedTables { get; }
    }
}
