namespace Lanvemex.Components.UI
{
    /// <summary>A command's priority among the commands that stay on the ribbon, lowest first.</summary>
    public enum InputCommandStablePriority
    {
        ExtremelyLow,
        Low,
        Normal,
        VeryHigh,
    }
}
