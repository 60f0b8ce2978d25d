/*
 * Declares tandem operation: availability, enabled and asynchronous switches, coupling widths for
 * both modes, the possible tandem items, and the system distance, bed width and needle count.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribTandem : IDataContract, IDataContractRef
    {
        bool IsAvailable { get; }
        bool IsEnabled { get; set; }
        bool IsAsynchron { get; set; }
        double SysDistance { get; }
        int CouplingWidth { get; set; }
        int AsynchronCouplingWidth { get; set; }
        IEnumerable<IMcAttribTandemItem> PossibleTandemList { get; }
        double NeedleBedWidth { get; }
        int NeedleCount { get; }
    }

    /// <summary>
    /// Names the four settable properties plus client data.
    /// </summary>
    public enum TandemProperties
    {
        HasClientData,
        IsEnabled,
        IsAsynchron,
        CouplingWidth,
        AsynchronCouplingWidth
    }
}
