using System;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Thrown where pattern data can't be written as asked, as the Yci table item (YXD) throws it
    /// for a storage schema version it doesn't write.
    /// </summary>
    public class LanvemexPatternDataException : Exception
    {
        public LanvemexPatternDataException(string message)
            : base(message)
        {
        }
    }
}
