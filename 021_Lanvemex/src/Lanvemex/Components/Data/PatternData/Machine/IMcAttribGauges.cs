/*
 * Declares the machine's gauge selection, which is settable by gauge id and by needle hook gauge
 * id. It also exposes the needle count, density, gauge text and NP resolution, along with the
 * possible ids. Three item types describe rows that link machine, gauge and needle hook gauge ids.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribGauges : IDataContract, IDataContractRef
    {
        byte GaugeId { get; set; }
        int NeedleHookGaugeId { get; set; }
        int NeedleCount { get; }
        double Density { get; }
        string Gauge { get; } 
        double NPResolution { get; }
        IEnumerable<IMcAttribGaugesItem> GaugesList { get; }

        IEnumerable<int> PossibleGaugeIds { get; }
        IEnumerable<int> PossibleNeedleHookGaugeIds { get; }
    }

    public interface IMcAttribGaugesDensityItem
    {
        int GaugeId { get; set; }
        string Gauge { get; set; }
        double NeedleDensity { get; set; }
        int SortOrderId { get; set; }
    }

    public interface IMcAttribGaugesItem
    {
        int DalranixMachineId { get; set; }
        int MachineGaugeId { get; set; }
        int GaugeId { get; set; }
        int NeedleCount { get; set; }
        /// <summary>
        /// This is a second needle count, kept next to NeedleCount on each gauge row.
        /// </summary>
        int NeedleCountABLeft { get; set; }
    }

    public interface IMcAttribGaugesNeedleHookItem
    {
        int NeedleHookGaugeId { get; set; }
        int MachineGaugeId { get; set; }
        int GaugeId { get; set; }
        string StitchLength { get; set; }
    }

    /// <summary>
    /// Names the two settable ids plus the client data flag.
    /// </summary>
    public enum GaugeProperties
    {
        HasClientData,
        GaugeId,
        NeedleHookGaugeId
    }
}
