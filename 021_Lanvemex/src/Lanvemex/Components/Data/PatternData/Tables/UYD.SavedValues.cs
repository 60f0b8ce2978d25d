#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data.PatternData.Shape;

    /// <summary>
    /// The shape line item's values that the single shape business's density correction and sub
    /// line swap (SingleShapeBusiness.DensityCorrection.cs) set and copy and the item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public int DesignStitchesX { get; set; }

        public int DesignStitchesY { get; set; }

        public bool IsLocked { get; set; }

        public int StartStyle { get; set; }

        public int EndStyle { get; set; }

        public double CurveHeight { get; set; }

        public double CurveRatio { get; set; }

        public double CurveOffset { get; set; }

        public ShapeCurveType SavedCurveType { get; set; }

        public int SavedAngle { get; set; }

        public int SavedWeight { get; set; }
    }
}
