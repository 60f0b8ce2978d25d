namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The value a new second stitch length row's main node starts with (declared nowhere; the
    /// plain default 0, as the carriage speed and cycle rows start theirs).
    /// </summary>
    internal static class TableItemRefStitchLengthSecondDefaults
    {
        public const short VALUE = 0;
    }
}
