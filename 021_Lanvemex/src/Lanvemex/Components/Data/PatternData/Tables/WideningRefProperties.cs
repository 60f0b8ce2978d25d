namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <remarks>
    /// This enum is NOT XTerminal-relevant.
    /// </remarks>
    public enum WideningRefProperties
    {
        /// <summary>
        /// The first three values are passed on when widening, according to their comments.
        /// </summary>
        ShapeOverlapWidthWidening, // Wird bei Zunahme an Geschwindigkeitsmodul übergeben
        Width,// Wird bei Zunahme an Geschwindigkeitsmodul übergeben
        Increase, // Wird bei Zunahme an Geschwindigkeitsmodul übergeben
        FillingUnionKeyOrId,
    }
}
