using System;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// A step's angle and length as the single shape business gives them to a line's step sub
    /// lines (SingleShapeBusiness.StepSublinesAndCopies.cs, the predefined steppings), signed and absolute.
    /// </summary>
    public partial interface ILineObject
    {
        double Angle { get; }

        double AngleAbs { get; }

        double LengthAbs { get; }
    }

    /// <summary>
    /// The angle and length of the step, read from its stitches: the angle in degrees from the
    /// stitches across to the rows, the length its rows (<see cref="Length"/>).
    /// </summary>
    public partial class LineObject
    {
        public double Angle
        {
            get { return Math.Atan2(StitchY, StitchX) * 180.0 / Math.PI; }
        }

        public double AngleAbs
        {
            get { return Math.Abs(Angle); }
        }

        public double LengthAbs
        {
            get { return Math.Abs(Length); }
        }
    }
}
