/*
 * Keeps yarn carrier tables in step with machine data. It checks for invalid carrier assignments
 * and moves them to the magazine, returning a Key16-to-Key16 dictionary. It reacts to changed
 * table items.
 */
using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Tables;


namespace Lanvemex.Components.Business
{
    [Guid("A06A35BA-7D2E-4B1B-BA22-9237BD6BEBA6")]
    public interface IYarnCarrierDependencies
    {
        /// <summary>
        /// reloadTemplates is passed with the fabric type to choose whether templates load again.
        /// </summary>
        void UpdateYcTableMachineDependentData(ITableData tables, IMachineData machineData, FabricType fabricType, bool reloadTemplates);

        bool HasInvalidYarnCarrierAssigned(ITableYc tableYc);

        System.Collections.Generic.Dictionary<Key16, Key16> MoveInvalidYarnCarrierToMagazine(ITableYc tableYc);

        void OnYcTableChanged(ITableYc tableYc, System.Collections.Generic.IEnumerable<Key16> changedItems);
    }
}
