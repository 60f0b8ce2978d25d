namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// A shape line's left bottom position as the stepping info reads it, plain and by grade: each
    /// grade reads the plain one.
    /// </summary>
    public sealed class GradedPosition
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double GradedX(int gradationIndex)
        {
            return X;
        }

        public double GradedY(int gradationIndex)
        {
            return Y;
        }
    }
}
