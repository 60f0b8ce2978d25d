namespace Lanvemex.Components.Data.PatternData.Shape;

/// <summary>
/// The decimal places a grading point's measures are shown with (P_n: n places). The stepping
/// info shows the positions of points with none or one place in its own format.
/// </summary>
public enum GarmentSP
{
    P_0,
    P_1,
}
