/*
 * Describes one supported yarn carrier type. It holds the type id and type, a yarn rate, a width
 * with optional limits and offsets, overrun paths, engaging and bolt drop widths, swivel areas and
 * the additional carriers on the carrier's row.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribSupportedYcItem
    {
        int YcTypeId { get; set; }
        YcType YcType { get; }
        YernRateNumber YernRate();
        double Width { get; set; }
        double? MinWidth { get; set; }
        double? MaxWidth { get; set; }
        double? OverRunPathStraight { get; set; }
        double? OverRunPathSwivel { get; set; }
        double? WidthOffset { get; set; }
        double? WidthOffsetNegativ { get; set; }
        double? WidthOffsetLR { get; set; }
        /// <summary>
        /// Engaging, bolt drop and required drive values are optional integers, unlike the double
        /// widths above.
        /// </summary>
        int? EngagingWidth { get; set; }
        int? EngagingWidthMin { get; set; }
        int? EngagingWidthMax { get; set; }
        int? BoltDropWidth { get; set; }
        int? RequiredYcDrive { get; set; }
        string? Comment { get; set; }
        bool? AutarkicMovementsPossible { get; set; }
        double? SwivelArea { get; set; }
        double? SwivelAreaOffsetKnit { get; set; }
        double? SwivelAreaOffsetSplit { get; set; }
        /// <summary>
        /// The kind of the supported carrier item, and the count of additional carriers on the carrier's row.
        /// </summary>
        McAttribItemType ByteToEnum { get; set; }
        long AdditionalYgYarnCarriersOnYgRow { get; set; }
    }
}
