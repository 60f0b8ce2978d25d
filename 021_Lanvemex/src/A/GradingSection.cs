namespace A
{
    /// <summary>
    /// A stretch of a shape between two grading positions (the vision service's needle lookup walks
    /// them): where it starts and ends, the courses it holds and the grading point at its end; kept
    /// as set.
    /// </summary>
    internal sealed class GradingSection
    {
        public double StartXPosition { get; set; }

        public double EndXPosition { get; set; }

        public int CourseCount { get; set; }

        public GradingSectionPoint GradingPoint { get; set; }
    }

    /// <summary>
    /// The grading point of a section: its grading size and its Y position; kept as set.
    /// </summary>
    internal sealed class GradingSectionPoint
    {
        public double GradingSize { get; set; }

        public double YPosition { get; set; }
    }
}
