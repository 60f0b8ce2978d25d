namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>The way an angle is calculated (a template's, setter 139): counter-clockwise.</summary>
    public enum AngleCalcWay
    {
        CCWAngleCalc = 0
    }
}
