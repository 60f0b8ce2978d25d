namespace Lanvemex.Components.Data
{
    /// <summary>
    /// The factors between the units of the control dimensioning and of the shape calculation:
    /// both are 1, so a distance keeps its unit.
    /// </summary>
    public static class GeometryFactors
    {
        public const double ScaleFactorCdToCalc = 1.0;

        public const double RelevantCalculationUnit = 1.0;
    }
}
