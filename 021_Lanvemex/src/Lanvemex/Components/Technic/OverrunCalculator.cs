namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// Handed to IYarnCarrierCommonFunctions.MoveBackYarnCarriers to optimise its performance
    /// (optional, null by default). Nothing reads a member of it.
    /// </summary>
    public sealed class OverrunCalculator
    {
    }
}
