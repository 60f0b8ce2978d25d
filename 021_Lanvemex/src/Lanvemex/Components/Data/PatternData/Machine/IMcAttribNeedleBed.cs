/*
 * Declares read-only needle bed data: bed count and width, flags for the additional bed and the
 * holding-down sinker, middle racking settings and RR transfer racking.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribNeedleBed : IDataContract
    {
        int Count { get; }
        double Width { get; }
        bool IsAdditionalBedDivisible { get; }
        bool IsHoldingDownSinkerAvailable { get; }
        bool IsHoldingDownSinkerToControl { get; }
        int PscType { get; }
        /// <summary>
        /// Racking limits are split into front and rear, for the main bed and for the additional
        /// bed.
        /// </summary>
        double MaxRackFront { get; }
        double MaxRackRear { get; }
        double MaxRackAdditionalBedFront { get; }
        double MaxRackAdditionalBedRear { get; }

        int SysMiddleRackingType { get; }
        double SysMiddleRackingMinDistance { get; }

        bool HasRRTransferRacking { get; }
    }
}
