namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The type of a dimensioning's large diameter; the templates give it by number.
    /// </summary>
    public enum DimensioningType
    {
        // The template 84's.
        InternalLength
    }
}
