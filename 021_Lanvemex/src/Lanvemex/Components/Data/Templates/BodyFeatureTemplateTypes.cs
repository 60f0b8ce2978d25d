namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// A number as the body feature template (setter 80) gives its dimensionings' offsets, angles
    /// and measure values.
    /// </summary>
    public struct DoubleValue
    {
        public DoubleValue(double value)
        {
            this.Value = value;
        }

        public double Value { get; }
    }

    /// <summary>
    /// The body circle a size entry of the body feature template (setter 80) is measured on.
    /// </summary>
    public enum BodyCircle
    {
        MaleG,
        NaturalWaist
    }

    /// <summary>
    /// The measurement type a template (setter 55) gives a dimensioning line: a length, a width
    /// or the standard.
    /// </summary>
    public enum MeasurementType
    {
        G_LENGTH,
        G_WIDTH,
        G_STANDARD,

        // The template 89's: a margin adjustment, a piece path, a stretch mark.
        MarginAdjustment,
        PiecePath,
        StrechMark
    }

    /// <summary>
    /// The text alignment and orientation a template (setter 55) gives a line's text.
    /// </summary>
    public enum AlignmentType
    {
        TOTHERIGHT
    }
}

namespace Lanvemex.Components.Data.PatternData.Shape
{
    /// <summary>
    /// The kind of template a shape was made from: the body feature list (setter 80).
    /// </summary>
    public enum TemplateType
    {
        KorpusMerkmalliste
    }
}

namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// A point of a body feature template's (setter 80) double line: the axis or body line it
    /// lies on (its type) and its offset from it.
    /// </summary>
    public abstract class AxisReference
    {
        protected AxisReference(int offset)
        {
            this.Offset = offset;
        }

        public int Offset { get; }
    }

    public sealed class X1 : AxisReference
    {
        public X1(int offset = 0) : base(offset)
        {
        }
    }

    public sealed class X2 : AxisReference
    {
        public X2(int offset = 0) : base(offset)
        {
        }
    }

    public sealed class Y1 : AxisReference
    {
        public Y1(int offset = 0) : base(offset)
        {
        }
    }

    public sealed class RckVersatzI : AxisReference
    {
        public RckVersatzI(int offset = 0) : base(offset)
        {
        }
    }
}

namespace de.dalranix.disys.axes
{
    using Lanvemex.Components.Data.Templates;

    public sealed class Pcy1V : AxisReference
    {
        public Pcy1V(int offset = 0) : base(offset)
        {
        }
    }

    public sealed class BrustHohe : AxisReference
    {
        public BrustHohe(int offset = 0) : base(offset)
        {
        }
    }
}
