namespace Vision.Tables
{
    using Lanvemex.Components.Data;
    using Lanvemex.Components.Data.PatternData.Tables;

    /// <summary>
    /// The keys the colour table files its flat colour presets under (InitializeFlatColors). The
    /// default entry's key is the empty colour key, the others are the colour key definitions'
    /// own values.
    /// </summary>
    internal static class ColorKeys
    {
        /// <summary>
        /// Gets the key of the default (transparent) entry.
        /// </summary>
        public static Key16 Default
        {
            get { return ColorKeyDefinitions.Empty; }
        }

        /// <summary>
        /// Returns the key of a colour key definition.
        /// </summary>
        public static Key16 FromDefinition(ColorKeyDefinitions definition)
        {
            return definition;
        }
    }
}
