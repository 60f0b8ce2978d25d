namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The shift of a jacquard's repeat that the jacquard editor (DesignJacquard) compares and copies
    /// between table items; no caller names a kind, so only the value of a new item is written.
    /// </summary>
    public enum JacquardShiftKind
    {
        None = 0,
    }
}
