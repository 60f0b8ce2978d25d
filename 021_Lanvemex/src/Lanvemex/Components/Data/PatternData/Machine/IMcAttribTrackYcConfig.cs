/*
 * Declares the machine's yarn carrier track configuration: the track count, per-track carrier
 * counts for normal, YcCountPerTrackKaW and clamp use, a carrier count per system, and the config
 * in use chosen from ConfigIds, with items listed per config.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribTrackYcConfig : IDataContract, IDataContractRef
    {
        int TrackCount { get; }
        int YcCountPerTrack { get; }
        int YcCountPerTrackKaW { get; }
        int YcCountPerTrackClamp { get; }
        int YcCountPerSystem { get; }
        bool HighResolution { get; }
        int UsedConfigId { get; set; }
        int[] ConfigIds { get; }
        IEnumerable<IMcAttribTrackYcConfigItem> GetTrackYcConfig(int configId);
    }

    public enum TrackYcConfigProperties
    {
        HasClientData,
        UsedConfigId
    }
}
