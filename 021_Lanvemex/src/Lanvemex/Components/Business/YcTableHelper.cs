using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Carrier table work that the yarn carrier dependencies share.
    /// </summary>
    internal static class YcTableHelper
    {
        /// <summary>
        /// With a fixed knitting position, each used carrier held in place (DoNotMove) keeps its own
        /// slot as its machine coordinates; without one, the table stays as it is.
        /// </summary>
        internal static void UpdateFixedKnittingPositions(bool isFixedKnittingPosSet, ITableYc ycTable)
        {
            if (!isFixedKnittingPosSet)
                return;
            foreach (ITableItemYc item in ycTable)
            {
                ITableItemYcRw row = item.GetWriteable();
                if (!item.IsUsed || !row.DoNotMove || row.MachineCoordinates == item.Key)
                    continue;
                row.MachineCoordinates = item.Key;
                ycTable.Set(row);
            }
        }
    }
}
