/*
 * Declares the machine's clamp settings: the configuration in use, by id and as an item, the
 * possible configurations, and flags for clamp delay and clamp availability.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribClamp : IDataContractRef, IDataContract
    {
        int UsedConfigId { get; set; }
        IMcAttribClampItem UsedConfig { get; }
        bool IsClampDelay { get; }

        IEnumerable<IMcAttribClampItem> PossibleConfigurations { get; }
        bool IsClampPossible { get; } 
    }

    public enum ClampProperties
    {
        HasClientData,
        UsedConfigId
    }
}
