namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// What a dimensioning measures, as the table template 99 sets it: <see cref="RelativeDistance"/>,
    /// the distance between its two grading points.
    /// </summary>
    public enum DimensionMeasurementKind
    {
        RelativeDistance = 0,
    }

    /// <summary>
    /// How a dimensioning's text is shown, as the table template 99 sets it: <see cref="TextOnly"/>,
    /// its text without the value.
    /// </summary>
    public enum DimensionTextKind
    {
        TextOnly = 0,
    }

    /// <summary>
    /// What an annotation line refers to, as the table template 99 sets it: <see cref="LinePoint"/>,
    /// a point of its shape line.
    /// </summary>
    public enum LineReferenceKind
    {
        LinePoint = 0,
    }

    /// <summary>
    /// Whether a dimensioning or grading point of the table template 97 adjusts the shape
    /// (<see cref="Adjusting"/>) or grades it (<see cref="Grading"/>).
    /// </summary>
    public enum GradingType
    {
        Adjusting = 0,
        Grading = 1,
        /// <summary>A grading point that keeps the base size's value (the fabric piece business asks for it).</summary>
        BaseValue = 2,
    }
}
