namespace A
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// The shape line item's values of the single shape business's line placement (SingleShapeBusiness.LinePlacement.cs); each
    /// keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public Key16 BelongSeg { get; set; }

        public int MinStitchNum { get; set; }

        public int MaxStitchNum { get; set; }

        public int StartStitch { get; set; }

        public int EndStitch { get; set; }

        public bool IsMustOutside { get; set; }

        public Key16 NextMark { get; set; }

        public bool Flag { get; set; }

        public bool IsNice { get; set; }

        public double StartPosRef { get; set; }

        public double EndPosRef { get; set; }
    }
}
