namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Power tension settings mode.
    /// </summary>
    public enum PowerTensionSettingsMode : byte
    {
        /// <summary>
        /// Variable is 0 and is the default mode.
        /// </summary>
        Variable = 0,
        Fixed = 1,
        SwingStroke = 2,
        PTSOn = 3,
        AdvancePTS = 4,
        ExtraRowPTS = 5,
        // The main node's default of a new stitch length item (A's TableItemRefStitchLength).
        Off = 6
    }
}
