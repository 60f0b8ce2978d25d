/*
 * Declares the machine's memory configuration, chosen by MemoryID among the possible upgrade
 * items. Each item carries an upgrade id, an optional CPU type, a RAM size and an optional ident
 * number.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribMemoryUpgrade : IDataContract, IDataContractRef
    {
        int MemoryID { get; set; }
        IEnumerable<IMcAttribMemoryUpgradeItem> PossibleMachineMemoryConfigurations { get; }
    }

    public interface IMcAttribMemoryUpgradeItem
    {
        int UpgradeID { get; set; }
        string? QCPUType { get; set; }
        int Ram { get; set; }
        string? IdentNo { get; set; }
    }

    public enum MemoryUpgradeProperties
    {
        HasClientData,
        UsedUpgradeId
    }
}
