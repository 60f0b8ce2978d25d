using System;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Pattern data that can't be written or read as asked (an item saved under a version its
    /// class doesn't know).
    /// </summary>
    public class PatternDataException : Exception
    {
        public PatternDataException(string message)
            : base(message)
        {
        }
    }
}
