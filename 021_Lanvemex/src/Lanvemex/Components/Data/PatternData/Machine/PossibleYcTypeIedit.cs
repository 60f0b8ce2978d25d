/*
 * Holds one supported yarn carrier type as read from a SupportedYcType row, with its widths,
 * offsets and drive data; McAttribSupportedYc fills it and exposes it as IMcAttribSupportedYcItem.
 */
using Lanvemex.Components.Data.PatternData.Machine;

namespace Lanvemex.Components.Data.PatternData.Machine
{
    internal sealed class PossibleYcTypeIedit : IMcAttribSupportedYcItem
    {
        private double _width;
        private int _ycTypeId;

        public int YcTypeId
        {
            get { return _ycTypeId; }
            set { _ycTypeId = value; }
        }

        public YcType YcType
        {
            // The type is the id divided by ten with integer division, so ids 30 to 39 all give
            // YcType value 3; for 37, 37 / 10 = 3.
            get { return (YcType)(YcTypeId / 10); }
        }

        /// <summary>
        /// The yarn rate of this carrier entry; the machine database gives none, so it stays below NONE_7.
        /// </summary>
        public YernRateNumber YernRate()
        {
            // Returns default(YernRateNumber) on each call, whatever values are stored.
            return default(YernRateNumber);
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// McAttribSupportedYc sets these nullable values from the database row; Width alone is
        /// non-nullable.
        /// </summary>
        public double? MinWidth { get; set; }
        public double? MaxWidth { get; set; }
        public double? OverRunPathStraight { get; set; }
        public double? OverRunPathSwivel { get; set; }
        public double? WidthOffset { get; set; }
        public double? WidthOffsetNegativ { get; set; }
        public double? WidthOffsetLR { get; set; }

        public int? EngagingWidth { get; set; }
        public int? EngagingWidthMin { get; set; }
        public int? EngagingWidthMax { get; set; }
        public int? BoltDropWidth { get; set; }
        public int? RequiredYcDrive { get; set; }
        public string Comment { get; set; }


        public bool? AutarkicMovementsPossible { get; set; }


        public double? SwivelArea { get; set; }
        public double? SwivelAreaOffsetKnit { get; set; }
        public double? SwivelAreaOffsetSplit { get; set; }
        /// <summary>
        /// McAttribSupportedYc does not set these two, so they keep their default values after
        /// loading.
        /// </summary>
        public McAttribItemType ByteToEnum { get; set; }
        public long AdditionalYgYarnCarriersOnYgRow { get; set; }
    }
}
