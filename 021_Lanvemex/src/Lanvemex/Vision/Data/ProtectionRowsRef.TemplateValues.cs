#pragma warning disable 1591
namespace Lanvemex.Vision.Data
{
    /// <summary>
    /// The values that the template 83 gives and the protection rows holds nowhere else: each keeps what is set.
    /// </summary>
    sealed partial class ProtectionRowsRef
    {
        /// <summary>
        /// No setter checks or converts its value. Each read returns the last value set, or false,
        /// 0 or null before any set.
        /// </summary>
        public bool ActiveState { get; set; }

        public int TurnProtectionKindKey { get; set; }

        public int TurnProtectionKind2Key { get; set; }

        public bool ProtectTop { get; set; }

        public string UseSeamAllowanceTop { get; set; }

        public string UseWholeSeamAllowanceTop { get; set; }

        public bool IsEnabled { get; set; }

        public int RowCount { get; set; }

        public int RowOffset { get; set; }

        public bool Inherit { get; set; }

        public int DiscriminatingCharacteristic { get; set; }

        public int ConsiderExceptionFlag { get; set; }

        public bool IsValid { get; set; }

        public string ShapeID1 { get; set; }

        public string ShapeID2 { get; set; }

        public int EntityId { get; set; }

        public string LayerName { get; set; }

        /// <summary>
        /// StartRow and EndRow are kept independently; nothing here ties one to the other or puts
        /// them in order.
        /// </summary>
        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId StartRow { get; set; }

        public global::Lanvemex.Components.Data.PatternData.UnionKeyOrId EndRow { get; set; }

        public string GradingPoint { get; set; }

        public string SecondGradingPoint { get; set; }
    }
}
