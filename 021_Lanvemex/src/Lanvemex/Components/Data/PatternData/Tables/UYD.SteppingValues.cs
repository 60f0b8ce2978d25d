namespace A
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The shape line item's stepping info values (SteppingInfoBusiness), which the item holds
    /// nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public GradedPosition LeftBottomPosition { get; set; } = new GradedPosition();

        public bool IsLeftSide { get; set; }

        public bool IsOptional { get; set; }

        public bool IsHemmingLine { get; set; }

        public double ReferenceRowHeight { get; set; }

        public int MinColumnCountApplyed { get; set; }

        public int ReductionCount { get; set; }

        public int ReductionValue { get; set; }

        public int GroupIndex { get; set; }

        public Key16 LastShapeLineKey { get; set; }
    }
}
