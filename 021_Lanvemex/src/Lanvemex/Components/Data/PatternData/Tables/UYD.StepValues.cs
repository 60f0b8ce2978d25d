#pragma warning disable 1591
namespace A
{
    using Lanvemex.Components.Data;

    /// <summary>
    /// The shape line item's step values that the single shape business sets from a line's
    /// predefined steppings (SingleShapeBusiness.StepSublinesAndCopies.cs) and the item holds nowhere else: each keeps what is set.
    /// </summary>
    internal sealed partial class UYD
    {
        public Position<int>[] ShapeLineSteps { get; set; }

        public double RelativeStepAngle { get; set; }

        public double RelativeStepAngleAbs { get; set; }

        public double RelativeStepLength { get; set; }

        public double RelativeStepLengthAbs { get; set; }
    }
}
